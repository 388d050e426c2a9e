using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Calranex.Unity.Connection;
using PortUsageAnalyzer_CUC;

namespace PortUsageAnalyzer.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, where a timer answers every message
    /// box (and About box) with No, keeping its text in Messages, so no test waits on a modal dialog.
    /// </summary>
    internal static class Ui
    {
        private static Control _marshal;
        internal static readonly List<string> Messages = new List<string>();

        [DllImport("libc")]
        private static extern void _exit(int status);

        private static void Start()
        {
            if (_marshal != null) return;
            var ready = new ManualResetEvent(false);
            Control marshal = null;
            var thread = new Thread(() =>
            {
                marshal = new Control();
                var handle = marshal.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            _marshal = marshal;
            // At the end of the run the windows are disposed on the UI thread, then the process ends
            // with the runner's exit code: Mono's own shutdown, which finalizes libgdiplus objects
            // while the UI thread is torn down, can abort after all tests have passed.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                var closed = marshal.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) form.Dispose();
                }));
                closed.AsyncWaitHandle.WaitOne(10000);
                Console.Out.Flush();
                _exit(Environment.ExitCode);
            };
        }

        private static void AnswerDialogs()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
            {
                var type = form.GetType();
                if (type.Name != "MessageBoxForm" && type.Name != "AboutBox") continue;
                var text = type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (Messages) Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                form.DialogResult = DialogResult.No;
            }
        }

        internal static void Run(Action action)
        {
            Exception failure = null;
            lock (Messages) Start();
            _marshal.Invoke((MethodInvoker)(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            }));
            if (failure != null) throw new Exception("failed on the UI thread", failure);
        }

        internal static string[] TakeMessages()
        {
            lock (Messages)
            {
                var all = Messages.ToArray();
                Messages.Clear();
                return all;
            }
        }

        /// <summary>Calls a private or internal method of the program's own code.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }
    }

    /// <summary>
    /// Puts the program's shared state back as at its start, so each test opens its own windows.
    /// </summary>
    internal static class App
    {
        internal static void Reset()
        {
            foreach (var type in new[] { typeof(Page1_MainForm), typeof(FormChart), typeof(FormSummary) })
            {
                type.GetField("_defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            GlobalItems.IsLoadDataFromBackup = false;
            GlobalItems.CurrentConnectionServer = new ConnectionServer();
            GlobalItems.PubdbConnection = null;
            GlobalItems.SubdbConnection = null;
            GlobalItems.LPortIdNameCollection = null;
        }

        /// <summary>Signs in through the sign-in window; returns the main window it opens.</summary>
        internal static Page1_MainForm SignIn(string server)
        {
            Reset();
            var login = new RemoteLoginForm();
            login.textBoxServerName.Text = server;
            login.textBoxLoginName.Text = "admin";
            login.textBoxPassword.Text = "secret";
            Ui.Call(login, "ButtonSignIn_Click", null, EventArgs.Empty);
            return Page1_MainForm.Default;
        }

        /// <summary>Loads the whole of one day for the chosen port group, as the Load button does.</summary>
        internal static void Load(Page1_MainForm main, DateTime day)
        {
            Ui.Field<DateTimePicker>(main, "datePicker").Value = day;
            Ui.Call(main, "ButtonLoad_Click", null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Stand-in servers for the Informix stand-in: one folder per host under a temporary root that
    /// INFORMIX_STANDIN_ROOT names, each database made from the scripts in stubs/standin-server.
    /// </summary>
    internal static class StandIn
    {
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "pua-standin-" + Guid.NewGuid().ToString("N"));

        static StandIn()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("INFORMIX_STANDIN_ROOT", Root);
        }

        /// <summary>Makes an empty server named host, replacing one of the same name.</summary>
        internal static void Server(string host)
        {
            var folder = Path.Combine(Root, host);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            foreach (var database in new[] { "CUCXNDB", "UNITYRPTDB" })
            {
                var script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-server", database + ".sql"));
                Execute(host, database, script);
            }
        }

        /// <summary>
        /// Makes the hosts one cluster, members in the order given: each server gets a version, a
        /// primary location, the port group "Group A" with the ports "Port 1" and "Port 2", and a
        /// vw_vmsserver row for every member.
        /// </summary>
        internal static void Cluster(params string[] hosts)
        {
            foreach (var host in hosts)
            {
                Server(host);
                Execute(host, "CUCXNDB", "INSERT INTO vw_version VALUES ('12.5.1.10000-1'); INSERT INTO vw_location (ObjectId, IsPrimary) VALUES ('loc-1', 1);" +
                    " INSERT INTO vw_mediaportgroup VALUES ('pg-1', 'Group A');" +
                    " INSERT INTO vw_mediaport VALUES ('p-1', 'Port 1', 'Group A', 'pg-1'), ('p-2', 'Port 2', 'Group A', 'pg-1');");
                for (int member = 0; member < hosts.Length; member++)
                {
                    Execute(host, "CUCXNDB", "INSERT INTO vw_vmsserver VALUES (?, ?, 1, ?, ?)", "vms-" + member, member, hosts[member], hosts[member] == "localhost" ? "127.0.0.1" : hosts[member]);
                }
            }
        }

        /// <summary>Adds one call on a port: its start row and its hang-up row (call type 0).</summary>
        internal static void Call(string host, string callGuid, int callType, string port, string start, string hangUp)
        {
            Execute(host, "UNITYRPTDB", "INSERT INTO vw_portactivity VALUES (?, ?, ?, '', ?, 1, 1), (?, 0, ?, '', ?, 2, 0)",
                callGuid, callType, start, port, callGuid, hangUp, port);
        }

        internal static void Execute(string host, string database, string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(Root, host, database + ".db")))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    foreach (var value in values) command.Parameters.Add(new SQLiteParameter { Value = value });
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
