/*
 * Drives the application's forms end to end: sign-in through RemoteLoginForm, port-group and
 * status setup in the main window, loading a day's calls, exporting per-node SQLite files,
 * reloading those files in backup mode, and the exit and menu handlers. Each test places its data
 * with StandIn first. Form handlers are then invoked by name through Click, and private controls
 * are read through F. Because of this, the tests depend on the exact handler and field names in
 * the forms. Ui.TakeMessages is compared after a step to see which messages that step raised.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Unity.Connection;
using Calranex.Utility;
using PortUsageAnalyzer_CUC;
using Xunit;

namespace PortUsageAnalyzer.Tests
{
    /// <summary>Jobs 1-3 and 12-14: sign-in, main window, load, export, backup mode, exit and log.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// The one day that every load and most seeded calls use; a call on the previous day and
        /// one running past midnight test the day's bounds.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 5);

        /// <summary>Cluster localhost + 127.0.0.2: one call of each type on the day (split over the nodes),
        /// a call the day before and one hung up after the day's end.</summary>
        private static void SeedCluster()
        {
            StandIn.Cluster("localhost", "127.0.0.2");
            StandIn.Call("localhost", "g1", 1, "Port 1", "2024-03-05 10:00:00", "2024-03-05 10:02:05");
            StandIn.Call("localhost", "g2", 4, "Port 2", "2024-03-05 11:00:00", "2024-03-05 11:00:30");
            // Previous-day call: it is left out of the day's counts but still appears among the
            // first host's exported port rows (g1,g2,g5).
            StandIn.Call("localhost", "g5", 1, "Port 1", "2024-03-04 10:00:00", "2024-03-04 10:01:00");
            StandIn.Call("127.0.0.2", "g3", 3, "Port 1", "2024-03-05 12:00:00", "2024-03-05 12:01:00");
            StandIn.Call("127.0.0.2", "g4", 5, "Port 2", "2024-03-05 13:00:00", "2024-03-05 13:00:10");
            // Starts on the day but ends after midnight; the load counts only one inbound call, so
            // this second inbound call is not counted.
            StandIn.Call("127.0.0.2", "g6", 1, "Port 2", "2024-03-05 23:58:00", "2024-03-06 00:00:30");
            // Only g1 and g3 get call-activity rows, so each exported vw_CallActivity holds one
            // GUID; the 125 seconds match g1's 2m05s length.
            StandIn.Execute("localhost", "UNITYRPTDB", "INSERT INTO vw_callactivity VALUES ('g1', 125, '2024-03-05 10:00:00')");
            StandIn.Execute("127.0.0.2", "UNITYRPTDB", "INSERT INTO vw_callactivity VALUES ('g3', 60, '2024-03-05 12:00:00')");
        }

        /// <summary>
        /// Passes the handler name with a null sender and EventArgs.Empty to Ui.Call, the same
        /// arguments a control's event would carry.
        /// </summary>
        private static void Click(object form, string handler)
        {
            Ui.Call(form, handler, null, EventArgs.Empty);
        }

        private static T F<T>(object form, string name)
        {
            return Ui.Field<T>(form, name);
        }

        /// <summary>
        /// Reads the private static _defaultInstance by reflection rather than through a property,
        /// so a test can observe null when no main window exists; the field name must match the
        /// form's code.
        /// </summary>
        private static Page1_MainForm MainOrNull()
        {
            return (Page1_MainForm)typeof(Page1_MainForm).GetField("_defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static string Counts(Page1_MainForm main)
        {
            // Label texts are joined with '|' in the fixed order inbound, MWI, notification, TRAP,
            // so a whole set of counts compares as one string.
            return string.Join("|", new[] { "labelInboundCalls", "labelMWIDialouts", "labelNotificationDialouts", "labelTRAPDialouts" }.Select(l => F<Label>(main, l).Text));
        }

        /// <summary>Runs GenerateReport behind the splash screen as FetchRawDataFromToolStripMenuItem_Click does.</summary>
        private static bool Export(Page1_MainForm main, string folder)
        {
            GlobalItems.RawServerDataFileLocation = folder + "\\";
            if (main.SplashScreen == null) main.SplashScreen = new FrmSplashScreen();
            // The result is read back from args[0] after the reflective call, so GenerateReport's
            // single parameter carries its outcome back through the boxed false placed here.
            var args = new object[] { false };
            Exception failure = null;
            // GenerateReport runs on a worker task while ShowDialog below holds the calling thread
            // in the splash screen's modal loop. On failure the catch closes the splash so that
            // ShowDialog returns. On success the generation path must close it, or ShowDialog
            // never returns.
            Task.Factory.StartNew(() =>
            {
                try { Ui.Call(main, "GenerateReport", args); }
                catch (Exception ex) { failure = ex; main.CloseSplashOnMainThread(); }
            });
            main.SplashScreen.ShowDialog(main);
            // The worker's exception is rethrown on the calling thread, so the test fails with it
            // instead of the exception staying on the task.
            if (failure != null) throw failure;
            return (bool)args[0];
        }

        private static object Scalar(string file, string sql)
        {
            // FailIfMissing=True makes opening a missing file throw instead of creating an empty
            // database, so a wrong path fails the check.
            using (var connection = new SQLiteConnection("Data Source=" + file + ";FailIfMissing=True"))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection)) return command.ExecuteScalar();
            }
        }

        /// <summary>Picks the files as the browse buttons would, then clicks Next.</summary>
        private static string[] Next(Page1_MainForm main, string publisher, string subscriber)
        {
            // Single-file mode when no subscriber is given; the subscriber box is then set empty
            // so a value from an earlier call cannot carry over.
            F<RadioButton>(main, subscriber == null ? "RBSingleDBFile" : "RBDoubleDBFile").Checked = true;
            F<TextBox>(main, "textBoxSqlite1").Text = publisher;
            F<TextBox>(main, "textBoxSqlite2").Text = subscriber ?? "";
            // Enabled directly because the browse buttons, which the file picks stand in for here,
            // are not clicked.
            F<Button>(main, "buttonNext").Enabled = true;
            // Earlier messages are taken first, so the returned array holds only what this Next
            // click raised; an empty array means the files were accepted.
            Ui.TakeMessages();
            Click(main, "ButtonNext_Click");
            return Ui.TakeMessages();
        }

        [Fact]
        public void Job1_SignIn_OpensMainWindowWithPortGroupsAndStatus()
        {
            StandIn.Cluster("localhost");
            Ui.Run(() =>
            {
                App.Reset();
                var login = new RemoteLoginForm();
                login.Show();
                login.textBoxServerName.Text = "localhost";
                login.textBoxLoginName.Text = "admin";
                login.textBoxPassword.Text = "secret";
                Click(login, "ButtonSignIn_Click");
                // A non-null main window right after the click shows that this sign-in created it.
                var main = MainOrNull();
                Assert.NotNull(main);
                Assert.True(main.Visible);
                Assert.False(login.Visible);
                // The server's single port group (pg-1 Group A) is preselected in the combo box
                // and mirrored in SelectedPortGroup; Run Report stays disabled until a load
                // succeeds.
                Assert.Equal("Group A", F<ComboBox>(main, "comboBoxPortGroup").Text);
                Assert.Equal("Group A", main.SelectedPortGroup);
                Assert.Equal("localhost", F<ToolStripStatusLabel>(main, "ToolStripStatusLabelServerName").Text);
                Assert.Equal("12.5.1.10000-1", F<ToolStripStatusLabel>(main, "ToolStripStatusLabelVersion").Text);
                Assert.True(F<Button>(main, "buttonLoad").Enabled);
                Assert.False(F<Button>(main, "buttonRunReport").Enabled);
                login.Dispose();
            });
        }

        [Theory]
        [InlineData("", "Please enter server name, login name and password.")]
        [InlineData("nohost", "Unable to sign in to nohost: connecting to server nohost")]
        public void Job1_SignIn_RefusedWithMessageAndWindowStays(string server, string message)
        {
            Ui.Run(() =>
            {
                App.Reset();
                var login = new RemoteLoginForm();
                login.Show();
                login.textBoxServerName.Text = server;
                login.textBoxLoginName.Text = "admin";
                login.textBoxPassword.Text = "secret";
                Ui.TakeMessages();
                Click(login, "ButtonSignIn_Click");
                var shown = Ui.TakeMessages();
                // In both cases exactly one message is raised, and no main window exists
                // afterwards.
                Assert.Single(shown);
                Assert.StartsWith(message, shown[0]);
                // For the unknown host the whole message must equal the prefix plus
                // DatabaseLastError of GlobalItems.CurrentConnectionServer, so the failed sign-in
                // must have stored its server there.
                if (server != "") Assert.Equal("Unable to sign in to nohost: " + GlobalItems.CurrentConnectionServer.DatabaseLastError, shown[0]);
                Assert.Null(MainOrNull());
                Assert.True(login.Visible);
                login.Dispose();
            });
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void Job2_ClusterNodesFound_EachWithReportDatabase(int nodes)
        {
            // Take(nodes) picks one or both hosts, and each gets one call with its own GUID so
            // that each node's report database can be told apart.
            var hosts = new[] { "localhost", "127.0.0.2" }.Take(nodes).ToArray();
            StandIn.Cluster(hosts);
            foreach (var host in hosts) StandIn.Call(host, "c-" + host, 1, "Port 1", "2024-03-05 10:00:00", "2024-03-05 10:01:00");
            Ui.Run(() =>
            {
                var main = App.SignIn("localhost");
                // ClusterNodes is keyed by node index as a string ("0", "1"), in the order the
                // hosts were set up.
                Assert.Equal(hosts.Select((h, i) => i.ToString()), main.ClusterNodes.Keys.OrderBy(k => k));
                for (int i = 0; i < nodes; i++)
                {
                    var node = main.ClusterNodes[i.ToString()];
                    ConnectionServer report;
                    Assert.Equal(hosts[i], node.ServerName);
                    Assert.True(node.ReportDb.TryGetValue("ReportDB", out report));
                    Assert.Equal(ConnectionStatus.Connected, report.DatabaseConnectionStatus);
                    // Each StandIn.Call gives two vw_portactivity rows with its GUID, which also
                    // matches the export count of six rows for three calls.
                    Assert.Equal(2, report.DatabaseFunctions.GetCount("SELECT COUNT(*) FROM vw_portactivity WHERE CallGuid = ?", "c-" + hosts[i]));
                }
            });
        }

        [Fact]
        public void Job2_NoPortGroup_GivesMessageAndDisablesControls()
        {
            StandIn.Cluster("localhost");
            // Deleting every port group from the configuration database sends sign-in down the
            // no-port-group path, which disables load, port-group choice and options.
            StandIn.Execute("localhost", "CUCXNDB", "DELETE FROM vw_mediaportgroup");
            Ui.Run(() =>
            {
                Ui.TakeMessages();
                var main = App.SignIn("localhost");
                Assert.Contains("No port group configured on Connection server.", Ui.TakeMessages());
                Assert.False(F<Button>(main, "buttonLoad").Enabled);
                Assert.False(F<ComboBox>(main, "comboBoxPortGroup").Enabled);
                Assert.False(F<Button>(main, "buttonOption").Enabled);
            });
        }

        [Fact]
        public void Job3_Load_CountsCallsOfBothNodesAndWritesRawPortData()
        {
            SeedCluster();
            Ui.Run(() =>
            {
                var main = App.SignIn("localhost");
                App.Load(main, Day);
                // g5 (previous day) and g6 (ends after the day) are left out, which leaves one
                // call of each of the four types across both hosts.
                Assert.Equal("Inbound Calls : 1|MWI Dialouts : 1|Notification Dialouts : 1|TRAP Dialouts : 1", Counts(main));
                Assert.True(F<Button>(main, "buttonRunReport").Enabled);
                // Four RawPortData rows, one for each counted call.
                Assert.Equal(4, SettingsSqliteDatabaseFunctions.GetCount("SELECT COUNT(*) FROM RawPortData"));
                System.Data.DataTable inbound;
                Assert.True(SettingsSqliteDatabaseFunctions.FillDataTable("SELECT PORT, SECONDS, STARTMINUTE, ENDMINUTE FROM RawPortData WHERE CALLTYPE = ?", out inbound, 1).Successful);
                // Inbound row worked through: g1 on Port 1 runs from 10:00:00 to 10:02:05, giving
                // 125 seconds and start and end minutes 600 and 602 (10×60 and 10×60+2).
                Assert.Equal("1|125|600|602", string.Join("|", inbound.Rows.Cast<System.Data.DataRow>().Single().ItemArray));
            });
        }

        [Fact]
        public void Job3_Load_NoMatchingCall_GivesMessageAndRunReportStaysDisabled()
        {
            StandIn.Cluster("localhost");
            // Only a previous-day call exists, so the day's load finds nothing, and Load stays
            // enabled for another try.
            StandIn.Call("localhost", "g1", 1, "Port 1", "2024-03-04 10:00:00", "2024-03-04 10:01:00");
            Ui.Run(() =>
            {
                var main = App.SignIn("localhost");
                Ui.TakeMessages();
                App.Load(main, Day);
                Assert.Contains("No call or port data found.", Ui.TakeMessages());
                Assert.False(F<Button>(main, "buttonRunReport").Enabled);
                Assert.True(F<Button>(main, "buttonLoad").Enabled);
            });
        }

        [Fact]
        public void Job12_Export_WritesOneFilePerNodeWithTheServersRows()
        {
            SeedCluster();
            // A fresh folder for each run, so the two files counted below can only come from this
            // export.
            var folder = Path.Combine(StandIn.Root, "export-" + Guid.NewGuid().ToString("N"));
            Ui.Run(() => Assert.True(Export(App.SignIn("localhost"), folder)));
            var files = Directory.GetFiles(folder, "*.sqlite").OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            // Sorted by name, the numeric host's file comes before the localhost file. Each file
            // holds every port-activity GUID of its own host, including the previous-day and
            // past-midnight calls. It holds only the call-activity row seeded on that host.
            var expected = new[] { new[] { "127.0.0.2", "g3,g4,g6", "g3" }, new[] { "localhost", "g1,g2,g5", "g1" } };
            for (int i = 0; i < 2; i++)
            {
                Assert.StartsWith(expected[i][0] + "_", Path.GetFileName(files[i]));
                Assert.Equal(expected[i][0], Scalar(files[i], "SELECT Name FROM Server"));
                Assert.Equal("12.5.1.10000-1", Scalar(files[i], "SELECT Version FROM Server"));
                Assert.Equal("Port 1,Port 2", Scalar(files[i], "SELECT group_concat(DisplayName) FROM (SELECT DisplayName FROM vw_MediaPort WHERE MediaPortGroupDisplayName = 'Group A' ORDER BY 1)"));
                Assert.Equal("pg-1 Group A", Scalar(files[i], "SELECT group_concat(ObjectId || ' ' || DisplayName) FROM vw_MediaPortGroup"));
                // Six port-activity rows in each file: two for each of the host's three calls.
                Assert.Equal(6L, Scalar(files[i], "SELECT COUNT(*) FROM vw_PortActivity"));
                Assert.Equal(expected[i][1], Scalar(files[i], "SELECT group_concat(CALLGUID) FROM (SELECT DISTINCT CALLGUID FROM vw_PortActivity ORDER BY 1)"));
                Assert.Equal(expected[i][2], Scalar(files[i], "SELECT group_concat(CallGUID) FROM vw_CallActivity"));
            }
            // g1's inbound row keeps its start time exactly as it was seeded.
            Assert.Equal("2024-03-05 10:00:00", Scalar(files[1], "SELECT CREATEDDATETIME FROM vw_PortActivity WHERE CALLGUID = 'g1' AND CALLTYPE = 1"));
        }

        [Fact]
        public void Job13_Backup_ChecksTheFilesThenLoadsBothFiles()
        {
            SeedCluster();
            var folder = Path.Combine(StandIn.Root, "backup-" + Guid.NewGuid().ToString("N"));
            Ui.Run(() => Assert.True(Export(App.SignIn("localhost"), folder)));
            var files = Directory.GetFiles(folder, "*.sqlite").OrderBy(f => f).ToArray();
            // The sorted order puts the second host's file first, so it serves as subscriber and
            // the first host's file as publisher.
            string subscriber = files[0], publisher = files[1];
            var exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            // working.db3 is a copy of the application's own database, which lacks
            // vw_CallActivity. other.db3 copies RawServerData_clean.db3 and is given a second port
            // group (pg-9 Group B), so its port groups differ from the export's.
            var noTables = Path.Combine(folder, "working.db3");
            File.Copy(Path.Combine(exeFolder, "PortUsageAnalyzer_CUC.db3"), noTables);
            var otherCluster = Path.Combine(folder, "other.db3");
            File.Copy(Path.Combine(exeFolder, "RawServerData_clean.db3"), otherCluster);
            using (var connection = new SQLiteConnection("Data Source=" + otherCluster))
            {
                connection.Open();
                new SQLiteCommand("INSERT INTO vw_MediaPortGroup VALUES ('pg-9', 'Group B')", connection).ExecuteNonQuery();
            }

            Ui.Run(() =>
            {
                App.Reset();
                var login = new RemoteLoginForm();
                login.Show();
                // Backup mode sets GlobalItems.IsLoadDataFromBackup and opens the main window on
                // the file-selection tab without any sign-in.
                Click(login, "ButtonLoadFromBackup_Click");
                var main = MainOrNull();
                Assert.True(GlobalItems.IsLoadDataFromBackup);
                Assert.True(main.Visible && !login.Visible);
                Assert.Equal("TPSelectionSqlite", F<TabControl>(main, "tabControl1").SelectedTab.Name);

                // Four refusals in turn: a missing table, the same file twice, files from
                // different clusters, and a path that cannot be opened. The selection tab stays
                // shown after all of them.
                Assert.Equal(new[] { "Unable to find table vw_CallActivity under the selected report file " + noTables }, Next(main, noTables, null));
                Assert.Equal(new[] { "Selected files are same. Please select separate files for publisher and subscriber." }, Next(main, publisher, publisher));
                Assert.Equal(new[] { "Please select SQLite database report files for a same culster setup." }, Next(main, publisher, otherCluster));
                // A file whose folder is gone cannot be opened: refused with the open error.
                Assert.StartsWith("(error) Failed to open local settings Sqlite file", Next(main, Path.Combine(folder, "gone", "report.sqlite"), null)[0]);
                Assert.Equal("TPSelectionSqlite", F<TabControl>(main, "tabControl1").SelectedTab.Name);

                // The accepted pair raises no message, moves to the welcome tab and takes the port
                // group from the files.
                Assert.Empty(Next(main, publisher, subscriber));
                Assert.Equal("TPWelcomePage", F<TabControl>(main, "tabControl1").SelectedTab.Name);
                Assert.Equal("Group A", F<ComboBox>(main, "comboBoxPortGroup").Text);

                App.Load(main, Day);
                Assert.Equal("Inbound Calls : 1|MWI Dialouts : 1|Notification Dialouts : 1|TRAP Dialouts : 1", Counts(main));
                // The publisher name comes out as the first host, the host of the file passed as
                // publisher.
                Assert.Equal("localhost", GlobalItems.PubServerName);
                Assert.Equal(125, SettingsSqliteDatabaseFunctions.GetCount("SELECT SECONDS FROM RawPortData WHERE CALLTYPE = 1"));

                // From 12:00 only the subscriber file has calls; they are loaded all the same.
                F<DateTimePicker>(main, "StartTimePicker").Value = Day.AddHours(12);
                // Same day from 12:00: g1 and g2, at 10:00 and 11:00, drop out, leaving g3
                // (notification) and g4 (TRAP), both from the subscriber file.
                Click(main, "ButtonLoad_Click");
                Assert.Equal("Inbound Calls : 0|MWI Dialouts : 0|Notification Dialouts : 1|TRAP Dialouts : 1", Counts(main));
                login.Dispose();
            });
        }

        [Fact]
        public void Job14_Exit_ShowsLogCounts_AboutDebugToggleHelpAndLogFile()
        {
            Ui.Run(() =>
            {
                App.Reset();
                var login = new RemoteLoginForm();
                // The login form is never shown; the backup button alone creates the main window.
                Click(login, "ButtonLoadFromBackup_Click");
                var main = MainOrNull();

                // The first click turns DebugMode on and the second turns it off again.
                Click(main, "IncludeDebugModeToolStripMenuItem_Click");
                Assert.True(Logger.DebugMode);
                Click(main, "IncludeDebugModeToolStripMenuItem_Click");
                Assert.False(Logger.DebugMode);

                Ui.TakeMessages();
                Click(main, "AboutToolStripMenuItem_Click");
                Assert.Equal(new[] { "About Port Usage Analyzer" }, Ui.TakeMessages());

                Logger.Log("(error) exit test");
                // Logs warnings until the warning count exceeds the error count, so the two
                // numbers in the summary line differ and a swapped order would fail the check.
                for (int i = Logger.WarningCount; i <= Logger.ErrorCount; i++) Logger.Log("(warning) exit test");
                Click(main, "ButtonExit_Click");
                // Exit raises the log summary first and the exit confirmation second; the main
                // window is still visible after the click.
                Assert.Equal(new[]
                {
                    string.Format("Completed. {0} error(s) and {1} warning(s) encountered.  Review the log file now?", Logger.ErrorCount, Logger.WarningCount),
                    "Are you sure you want to exit?"
                }, Ui.TakeMessages());
                Assert.True(main.Visible);

                // The help page must sit next to the executable, in its Help folder.
                Assert.True(File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\Help\\PortUsageAnalyzer_CUC.htm"));
                using (var reader = new StreamReader(new FileStream(Logger.CurrentLogFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    var log = reader.ReadToEnd();
                    Assert.Contains("Loading data from backup report files", log);
                    Assert.Contains("Running Port Usage Analyzer version:", log);
                    Assert.Contains("(warning) exit test", log);
                }
                login.Dispose();
            });
        }
    }
}
