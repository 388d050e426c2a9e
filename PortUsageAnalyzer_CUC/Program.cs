/*
 * Starts the Windows Forms application by running RemoteLoginForm, which blocks until that form
 * closes. Any exception escaping the form's message loop is caught here, logged, and followed by a
 * closing console message.
 */
using System;
using System.Diagnostics;
using Calranex.Utility;
using System.Windows.Forms;

namespace PortUsageAnalyzer_CUC
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                #region Check for Conditions and proceed accordingly
                Application.Run(new RemoteLoginForm());
                #endregion
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    // Pauses only when a debugger is attached, before the error is logged.
                    Debugger.Break();
                }
                Logger.Log("(error) unhandled exception at Main:" + ex + " For more details please review log file.", true, true, false, false, true, false, false);
            }
            Console.WriteLine("Exiting");
        }
    }
}
