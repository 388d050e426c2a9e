using System;
using System.Windows.Forms;
using Calranex.Utility;

namespace PortUsageAnalyzer_CUC
{
    /// <summary>
    /// Sign-in window: logs in to a Connection server, or starts the work from backup report
    /// files, then opens the main window and hides itself.
    /// </summary>
    public partial class RemoteLoginForm : Form
    {
        public RemoteLoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Buttons the sign in_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonSignIn_Click(object sender, EventArgs e)
        {
            string serverName = textBoxServerName.Text.Trim();
            string loginName = textBoxLoginName.Text.Trim();
            string password = textBoxPassword.Text;
            if (serverName == "" || loginName == "" || password == "")
            {
                MessageBox.Show("Please enter server name, login name and password.", "Sign in", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Logger.Log("Signing in to Connection server " + serverName + " as " + loginName, true, true, false, false, false, false, false);
            Cursor = Cursors.WaitCursor;
            bool bRet = GlobalItems.CurrentConnectionServer.LoginDatabaseBlocking(loginName, password, serverName, "", "");
            Cursor = Cursors.Default;
            if (!bRet)
            {
                Logger.Log("(error) sign in to Connection server " + serverName + " failed: " + GlobalItems.CurrentConnectionServer.DatabaseLastError, true, true, false, false, false, false, false);
                MessageBox.Show("Unable to sign in to " + serverName + ": " + GlobalItems.CurrentConnectionServer.DatabaseLastError, "Sign in", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowMainForm();
        }

        /// <summary>
        /// Buttons the load from backup_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonLoadFromBackup_Click(object sender, EventArgs e)
        {
            Logger.Log("Loading data from backup report files", true, true, false, false, false, false, false);
            GlobalItems.IsLoadDataFromBackup = true;
            ShowMainForm();
        }

        /// <summary>
        /// Buttons the exit_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            GlobalItems.FinalExit(false);
        }

        /// <summary>
        /// Opens the local working database, then shows the main window in place of this one.
        /// </summary>
        private void ShowMainForm()
        {
            if (!SettingsSqliteDatabaseFunctions.ConnectToSqliteDb())
            {
                Logger.Log("(error) unable to open the local working database. Please review log file for more details.", true, true, false, false, true, false, false);
                return;
            }

            Page1_MainForm.Default.Show();
            Hide();
        }
    }
}
