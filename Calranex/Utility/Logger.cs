/*
 * Appends text lines to one log file per process in the temp folder and can also echo them to
 * debug output, the console or a message box. All shared state sits behind LockObject. Log counts
 * lines that start with "(error)" or "(warning)" and writes them, opening the file on demand
 * through StartLogging, which the CurrentLogFileName getter also calls. FlushLogging and
 * StopLogging act on the open writer, and after StopLogging the next write reopens the same file
 * for appending.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Calranex.Utility
{
    /// <summary>
    /// Writes the program's log file, which starts on first use; safe to call from any thread.
    /// </summary>
    public static class Logger
    {
        #region Private Variables
        /// <summary>
        /// Guards the writer, the file name and both counters; every member that touches them takes
        /// this lock.
        /// </summary>
        private static readonly object LockObject = new object();
        private static StreamWriter _logWriter;
        /// <summary>
        /// Set on the first open and never cleared, so reopening after StopLogging appends to the
        /// same file.
        /// </summary>
        private static string _currentLogFileName;
        private static int _errorCount;
        private static int _warningCount;
        #endregion

        #region External Properties

        /// <summary>
        /// When off, lines passed with pDebugOnly are skipped.
        /// </summary>
        public static bool DebugMode { get; set; }

        /// <summary>
        /// A change takes effect on the file name only if made before the name is first built.
        /// GetEntryAssembly can be null when there is no managed entry point, hence the fallback.
        /// </summary>
        public static string ApplicationName { get; set; } = Assembly.GetEntryAssembly() == null ? "Calranex" : Assembly.GetEntryAssembly().GetName().Name;

        public static string CurrentLogFileName
        {
            get
            {
                lock (LockObject)
                {
                    // Reading the name opens the log file if needed, so the file exists even
                    // before the first line is written.
                    StartLogging();
                    return _currentLogFileName;
                }
            }
        }

        public static int ErrorCount
        {
            get { lock (LockObject) { return _errorCount; } }
        }

        public static int WarningCount
        {
            get { lock (LockObject) { return _warningCount; } }
        }

        #endregion

        /// <summary>
        /// Logs one line. pDebugOnly lines are written only while DebugMode is on; pShowMessageBox
        /// also shows the text to the user.
        /// </summary>
        public static void Log(string pText, bool pIncludeTimeStamp = true, bool pWriteToDebugOutput = true, bool pFlushNow = false,
            bool pDebugOnly = false, bool pShowMessageBox = false, bool pWriteToConsole = false, bool pIncludeThreadId = false)
        {
            // Debug-only lines are dropped before counting, so an "(error)" line marked debug-only
            // is not counted while DebugMode is off.
            if (pDebugOnly && !DebugMode)
            {
                return;
            }
            if (pText == null)
            {
                pText = "";
            }

            // The timestamp is taken before the lock, so lines from different threads can reach
            // the file slightly out of time order.
            var line = new StringBuilder();
            if (pIncludeTimeStamp)
            {
                line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(" ");
            }
            if (pIncludeThreadId)
            {
                line.Append("[").Append(Thread.CurrentThread.ManagedThreadId).Append("] ");
            }
            line.Append(pText);

            lock (LockObject)
            {
                // Matching ignores case, and lines are counted even when the file cannot be
                // opened.
                if (pText.StartsWith("(error)", StringComparison.OrdinalIgnoreCase))
                {
                    _errorCount++;
                }
                else if (pText.StartsWith("(warning)", StringComparison.OrdinalIgnoreCase))
                {
                    _warningCount++;
                }

                // If opening fails, this line is lost from the file, and each later call tries to
                // open the file again.
                if (StartLogging())
                {
                    _logWriter.WriteLine(line.ToString());
                    if (pFlushNow)
                    {
                        _logWriter.Flush();
                    }
                }
            }

            // These outputs run outside the lock, so a message box waiting for the user does not
            // stop other threads from logging.
            if (pWriteToDebugOutput)
            {
                Debug.WriteLine(line.ToString());
            }
            if (pWriteToConsole)
            {
                Console.WriteLine(line.ToString());
            }
            if (pShowMessageBox)
            {
                MessageBox.Show(pText, ApplicationName);
            }
        }

        public static void FlushLogging()
        {
            lock (LockObject)
            {
                if (_logWriter != null)
                {
                    _logWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Closes the log file; a later line opens the same file again.
        /// </summary>
        public static void StopLogging()
        {
            lock (LockObject)
            {
                if (_logWriter == null)
                {
                    return;
                }
                _logWriter.Flush();
                _logWriter.Dispose();
                _logWriter = null;
            }
        }

        // Called under LockObject. The file goes to the temp folder, which can be written under Windows and Mono alike.
        private static bool StartLogging()
        {
            if (_logWriter != null)
            {
                return true;
            }

            if (_currentLogFileName == null)
            {
                // For ApplicationName "App" and process id 4120 this gives App_<start time to the
                // second>_4120.log; the process id keeps apart two instances started in the same
                // second.
                _currentLogFileName = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1:yyyy-MM-dd_HH-mm-ss}_{2}.log", ApplicationName, DateTime.Now, Process.GetCurrentProcess().Id));
            }

            try
            {
                // Append mode lets a reopen continue the same file, and FileShare.ReadWrite lets
                // other programs read it while it is being written.
                _logWriter = new StreamWriter(new FileStream(_currentLogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("(error) opening log file " + _currentLogFileName + ":" + ex.Message);
                return false;
            }
        }
    }
}
