/*
 * Main window of the analyzer. It either works against a live Connection server or opens one or
 * two SQLite report files, lets the user pick a day, a time window and a media port group, then
 * copies the matching port activity into the local SQLite store that the chart form reads. Long
 * steps (building the port list, clearing the store, writing rows, exporting raw server files) run
 * on a Task while the UI thread waits in SplashScreen.ShowDialog; each worker sets its out flag
 * and then calls CloseSplashOnMainThread, which ends the dialog so the handler can read the flag.
 * ClusterNodes, DtPortActivityData, SelectedPortGroup and GlobalItems.LPortIdNameCollection are
 * shared between the handlers and the workers. ButtonLoad_Click needs GeneratePortIdNamePair and
 * ClearSqliteDb to succeed before it queries, and Run Report is enabled only after a load that
 * finished.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Unity.Connection;
using Calranex.Utility;

namespace PortUsageAnalyzer_CUC
{
    public partial class Page1_MainForm : Form
    {
        /// <summary>
        /// Single default instance. It is set by the first constructor call or created lazily by
        /// Default, and it is cleared when a form created by Default closes.
        /// </summary>
        private static Page1_MainForm _defaultInstance;
        /// <summary>
        /// Connection servers keyed by ClusterMemberId. Load adds the current server first and
        /// PopulateClusterList may add one peer. ButtonLoad_Click and GenerateReport look keys up
        /// as "0", "1", and so on up to Count - 1, so they depend on members being numbered that
        /// way.
        /// </summary>
        internal ConcurrentDictionary<string, ClusterNode> ClusterNodes = new ConcurrentDictionary<string, ClusterNode>();
        /// <summary>
        /// Holds the rows merged from every source queried by ButtonLoad_Click. It is reset to null
        /// at the start of each load and read afterward by UpdateSqliteDbWithRawPortData and by the
        /// count labels.
        /// </summary>
        internal DataTable DtPortActivityData = null;
        /// <summary>
        /// Created on first use and reused for every background step. A modal form closed with
        /// Close is hidden rather than disposed, so ShowDialog can be called on the same instance
        /// again.
        /// </summary>
        internal FrmSplashScreen SplashScreen = null;

        public Page1_MainForm()
        {
            InitializeComponent();

            // Registers this form as the default instance only if none exists yet. A form
            // constructed directly does not get the FormClosed handler that Default attaches.
            if (_defaultInstance == null)
            {
                _defaultInstance = this;
            }
        }

        /// <summary>
        /// Gets or sets the selected port group.
        /// </summary>
        /// <value>The selected port group.</value>
        internal string SelectedPortGroup { get; set; }

        /// <summary>
        /// Gets the default <see cref="Page1_MainForm" />
        /// </summary>
        public static Page1_MainForm Default
        {
            get
            {
                // Creates the form lazily on first access. The constructor also stores the new
                // form in _defaultInstance, so the assignment here and the one in the constructor
                // refer to the same object.
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page1_MainForm();
                    // The handler is attached only to instances created here; closing one resets
                    // the field and ends the program.
                    _defaultInstance.FormClosed += DefaultInstanceFormClosed;
                }

                return _defaultInstance;
            }
        }

        /// <summary>
        /// Defaults the instance form closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs" /> instance containing the event data.</param>
        private static void DefaultInstanceFormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field first means a later call to Default builds a fresh form instead
            // of returning the closed one.
            _defaultInstance = null;
            GlobalItems.FinalExit(false);
        }

        /// <summary>
        /// Runs when the form loads. In backup mode it stops on the SQLite file tab. Otherwise it
        /// checks the server version, records this server and its cluster peer, checks that at
        /// least one media port group exists and fills the group dropdown. A failed check either
        /// exits the program or leaves the selection controls disabled.
        /// </summary>
        private void Page1_MainForm_Load(object sender, EventArgs e)
        {
            //Setting default date
            datePicker.MaxDate = DateTime.Today;

            // The header lines mark the start of a run in the log file and record the version, the
            // login name and the local time before any query runs.
            Logger.Log("================================================================", false, false, true, false, false, false, false);
            Logger.Log("Running Port Usage Analyzer version:" + Application.ProductVersion, false, false, true, false, false, false, false);
            Logger.Log("Remote Connection login name=" + GlobalItems.CurrentConnectionServer.DatabaseLoginName, false, false, true, false, false, false, false);
            Logger.Log("Local time=" + DateTime.Now, false, false, true, false, false, false, false);
            Logger.Log("================================================================", false, false, true, false, false, false, false);
            Logger.Log("**Search for '(error)' or '(warning)' strings in the log for problems**", false, false, true, false, false, false, false);

            // Backup mode needs no live server: the status strip with server name and version is
            // hidden, Next stays disabled until a file is browsed, and the rest of this method,
            // which queries the server, is skipped.
            if (GlobalItems.IsLoadDataFromBackup)
            {
                statusStrip1.Visible = false;
                buttonNext.Enabled = false;
                tabControl1.SelectTab("TPSelectionSqlite");
                return;
            }

            //check is the connection version is equal or greater than 7.1.0
            if (!GlobalItems.CurrentConnectionServer.IsConnectionVersionAtLeast(7, 1, 0, 0, 0))
            {
                // Stops the program when the server reports a version below 7.1.0, before any
                // other query is made against it.
                MessageBox.Show("(error) The version of Connection is less than 7.1 - PUA requires 7.1 or later to work properly.  Exiting.",
                                "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                GlobalItems.FinalExit(false);
                return;
            }

            //setting default selected tab
            tabControl1.SelectTab("TPWelcomePage");

            //set default enable/disable buttons
            buttonRunReport.Enabled = false;
            // Run Report and Option start disabled; Option is turned on at the end of this method
            // once the group list is filled, and Run Report only after a completed load.
            buttonOption.Enabled = false;
            
            // The status strip shows the name and version string of the server the tool is
            // connected to.
            ToolStripStatusLabelServerName.Text = GlobalItems.CurrentConnectionServer.DatabaseServerName;
            ToolStripStatusLabelVersion.Text = GlobalItems.CurrentConnectionServer.UnityVersionString;

            //update status
            ClusterNode cn = new ClusterNode(GlobalItems.CurrentConnectionServer);
            // The current server goes into ClusterNodes first, under its own ClusterMemberId;
            // PopulateClusterList then reads only servers with a different IP address.
            UpdateConnectionServerStatus(cn);

            //find cluster info
            if (!PopulateClusterList())
            {
                // Without the cluster list neither the load nor the raw export can visit the
                // nodes, so the program exits here.
                MessageBox.Show("(error) unable to get Connection severs detail in cluster. Please look log file for error details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalItems.FinalExit(false);
                return;
            }

            // Counts media port groups first, so an empty system is reported with a message
            // instead of an empty dropdown. A failed count only disables the selection controls
            // and leaves the form open.
            int iCount;
            try
            {
                //check number of port group exist
                iCount = GlobalItems.CurrentConnectionServer.DatabaseFunctions.GetCount("Select count(*) from vw_mediaportgroup");
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while getting count of media port groups on Connection. Error: " + ex.Message, true, true, false, false, false, false, false);
                //disable all controls
                DisableAllControls();
                return;
            }

            //check if there is at least one port group
            if (iCount == 0)
            {
                MessageBox.Show("No port group configured on Connection server.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //disable all controls
                DisableAllControls();
                return;
            }

            //populate port group dropdown
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillComboBoxWithObjects(comboBoxPortGroup, "vw_mediaportgroup", "DisplayName", "ObjectId", false, "", "", true);

            //enable media port group dropdown
            buttonOption.Enabled = true;

            //store default item in the dropdown as default selected option
            SelectedPortGroup = comboBoxPortGroup.Text.Trim();
        }

        /// <summary>
        /// Comboes the box port group_ selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ComboBoxPortGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            //update selected port group
            SelectedPortGroup = comboBoxPortGroup.Text.Trim();

            // Stores the trimmed text as the group GeneratePortIdNamePair will query. Data already
            // loaded no longer matches the selection, so Run Report stays off until the next Load.
            buttonRunReport.Enabled = false;
        }
        
        /// <summary>
        /// Buttons the exit_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            //flush logger
            string logfile = Logger.CurrentLogFileName;
            // The file name is read before flushing so the same file can be opened afterward, and
            // flushing first makes the error and warning counts and the file content complete when
            // shown.
            Logger.FlushLogging();
            if (MessageBox.Show(String.Format("Completed. {0} error(s) and {1} warning(s) encountered.  Review the log file now?", Logger.ErrorCount, Logger.WarningCount), "Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Opens the log with the program the system associates with its file type.
                Process.Start(logfile);
            }
            GlobalItems.FinalExit(true);

        }

        /// <summary>
        /// Buttons the load_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            //disabling all controls
            DisableAllControls();

            // Discards rows from a previous load so that only the sources queried now are merged
            // below.
            DtPortActivityData = null;

            //generate port id name pair
            bool bRet = false;
            // Step 1 builds the port list for the selected group. ShowDialog blocks this handler
            // until the worker closes the splash, and bRet is a captured local the worker writes
            // through its out parameter before closing it, so it holds the result when ShowDialog
            // returns.
            if (SplashScreen == null)
            {
                SplashScreen = new FrmSplashScreen();
            }
            SplashScreen.SplashLabelText = "Loading...";
            Task.Factory.StartNew(() => GeneratePortIdNamePair(out bRet));
            SplashScreen.ShowDialog(this);
            // On failure the controls come back but Run Report stays off; every failure path below
            // follows the same pattern.
            if (!bRet)
            {
                Logger.Log("(error) while fetching media port details from Connection. Plase have a look on log file for more details.",
                                          true, true, false, false, true,
                                          false, false);
                //Enable all controls
                EnableAllControls();
                buttonRunReport.Enabled = false;
                return;
            }

            //clear sqlite database tables
            bRet = false;
            if (SplashScreen == null)
            {
                SplashScreen = new FrmSplashScreen();
            }
            SplashScreen.SplashLabelText = "Loading...";
            // Step 2 empties the local SQLite tables so rows from an earlier load are not mixed
            // with the ones written in step 4.
            Task.Factory.StartNew(() => ClearSqliteDb(out bRet));
            SplashScreen.ShowDialog(this);
            if (!bRet)
            {
                Logger.Log("(error) while cleaning Sqlite database in buttonLoad_Click on Page1_MainForm.cs",
                                          true, true, false, false, true,
                                          false, false);
                //Enable all controls
                EnableAllControls();
                buttonRunReport.Enabled = false;
                return;
            }

            // Getting date in UTC
            var startTime = string.Format("{0:yyyy-MM-dd HH:mm:ss}", StartTimePicker.Value.ToUniversalTime());

            // Both bounds are sent to the database as UTC text in yyyy-MM-dd HH:mm:ss form; for
            // example a local 08:30:00 in a zone two hours ahead of UTC becomes 06:30:00. The full
            // picker values are used, so their date part, set by DatePicker_ValueChanged or the
            // whole-day box, decides the day.
            var endTime = string.Format("{0:yyyy-MM-dd HH:mm:ss}", EndTimePicker.Value.ToUniversalTime());
            Logger.Log("**** Start loading data. ****", true, true, false, false, false, false, false);
            Logger.Log("    Selected date: " + datePicker.Value.ToLongDateString(), true, true, false, false, false, false, false);

            //Log the local start time
            Logger.Log("    Selected start time: " + StartTimePicker.Value.ToLongTimeString(), true, true, false, false, false, false, false);

            //Log the local end time
            Logger.Log("    selected end time: " + EndTimePicker.Value.ToLongTimeString(), true, true, false, false, false, false, false);
            Logger.Log("    Selected media port group: " + SelectedPortGroup, true, true, false, false, false, false, false);

            // Builds one ? placeholder per port and a matching argument array. For three ports the
            // filter becomes " IN (? , ? , ?)" and portNames holds their three display names in
            // list order. GeneratePortIdNamePair only reports success with at least one port, so
            // index 0 exists when this runs.
            var sbPortIdNameFilter = new StringBuilder();
            var portNames = new object[GlobalItems.LPortIdNameCollection.Count];

            //Get PortIDName pair
            sbPortIdNameFilter.Append(" IN (?");
            portNames[0] = GlobalItems.LPortIdNameCollection[0].PortName;
            if (GlobalItems.LPortIdNameCollection.Count != 1)
            {
                for (int i = 1; i < GlobalItems.LPortIdNameCollection.Count; i++)
                {
                    sbPortIdNameFilter.Append(" , ?");
                    portNames[i] = GlobalItems.LPortIdNameCollection[i].PortName;
                }
            }

            // The closing bracket completes the list started above, for one port as well as for
            // many.
            sbPortIdNameFilter.Append(")");

            // Pairs each call row c (calltype not 0) with the row h of the same callguid and port
            // whose calltype is 0, and takes h's time as HangupTime. Both times must fall inside
            // the window, so a call that began before the start or ended after the end is left
            // out. The bounds are inlined as text while the port names are bound as parameters.
            var sqlQuery = "SELECT c.callguid, c.calltype, c.createddatetime, c.portid, c.portsavailabletotakecalls,c.portsinuse, h.createddatetime as HangupTime FROM vw_portactivity as c INNER JOIN vw_portactivity as h ON c.callguid=h.callguid" +
                             " " + "WHERE c.createddatetime <= '" + endTime + "' AND c.createddatetime >= '" +
                             startTime + "' AND h.createddatetime <= '" + endTime + "' AND h.createddatetime >= '" +
                             startTime + "' AND c.CallType <> 0 and h.calltype=0 AND c.PortID=h.PortID AND c.PortID" +
                             sbPortIdNameFilter;

            // Backup mode reads the publisher file and, in cluster mode, also the subscriber file;
            // live mode queries the report database of each node in ClusterNodes.
            if (GlobalItems.IsLoadDataFromBackup) // If user is loading raw data from backup then query into diferent sqlitedb file
            {
                DataTable dtdata;
                try
                {
                    // A query exception aborts the load and names the file in the log.
                    GlobalItems.PubdbConnection.FillDataTable(sqlQuery, out dtdata, portNames);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching port activity data from Sqlite database: " + textBoxSqlite1.Text + ". Error:" + ex.Message, true, true, false, false, true, false, false);
                    //Enable all controls
                    EnableAllControls();
                    buttonRunReport.Enabled = false;
                    return;
                }
                // With two files an empty publisher file is checked together with the subscriber's below.
                if (dtdata.Rows.Count == 0 && !RBDoubleDBFile.Checked)
                {
                    Logger.Log("No port activity data found.", true, true, false, false, true, false, false);
                    //Enable all controls
                    EnableAllControls();
                    buttonRunReport.Enabled = false;
                    return;
                }
                // Clone copies only the columns, giving an empty table with the source's schema
                // that Merge then fills; the first source queried sets the schema for the rest.
                if (DtPortActivityData == null)
                {
                    DtPortActivityData = dtdata.Clone();
                }
                DtPortActivityData.Merge(dtdata);

                if (RBDoubleDBFile.Checked)
                {
                    try
                    {
                        // The same query and port names run against the subscriber file, and its
                        // rows are merged after the publisher's.
                        GlobalItems.SubdbConnection.FillDataTable(sqlQuery, out dtdata, portNames);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) while fetching port activity data from Sqlite database: " + textBoxSqlite2.Text + ". Error:" + ex.Message, true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    if (dtdata.Rows.Count == 0 && DtPortActivityData.Rows.Count==0)
                    {
                        Logger.Log("No port activity data found.", true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    DtPortActivityData.Merge(dtdata);
                }
            }
            else
            {
                // Visits nodes by the keys "0" upward, one per entry in ClusterNodes; a missing
                // key leaves a null node, which ends the load with an error.
                for (int i = 0; i < ClusterNodes.Count; i++)
                {
                    ClusterNode cn;
                    try
                    {
                        ClusterNodes.TryGetValue(i.ToString(), out cn);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) while getting Connection server details out of cluster list. Error: " + ex.Message, true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    if (cn == null)
                    {
                        Logger.Log("(error) ClusterNodes returned null cluster object in ButtonLoad_Click method on Page1_MainForm.cs", true, true, false, false, false, false, false);
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }

                    ConnectionServer cs;
                    try
                    {
                        // Each node holds its report database connection under the key "ReportDB";
                        // a missing entry leaves cs null and ends the load.
                        cn.ReportDb.TryGetValue("ReportDB", out cs);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) while getting report database details for Connection server. Error: " + ex.Message, true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    if (cs == null)
                    {
                        Logger.Log("(error) null ReportDB returned in ButtonLoad_Click method on Page1_MainForm.cs", true, true, false, false, false, false, false);
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }

                    DbFetchResult result;
                    DataTable dtdata;
                    try
                    {
                        // A thrown exception and a result with Successful false both abort the
                        // whole load, even when earlier nodes already returned rows.
                        result = cs.DatabaseFunctions.FillDataTableBlocking(sqlQuery, out dtdata, false, portNames);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) while getting port activity data. Error: " + ex.Message, true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    if (!result.Successful)
                    {
                        Logger.Log("(error) fetching port activity data in buttonLoad_Click on Welcome page: " + result,
                                  true, true, false, false, true, false, false);
                        //Enable all controls
                        EnableAllControls();
                        buttonRunReport.Enabled = false;
                        return;
                    }
                    // Same schema setup as in backup mode, so the rows of every node end up
                    // appended to one table.
                    if (DtPortActivityData == null)
                    {
                        DtPortActivityData = dtdata.Clone();
                    }
                    DtPortActivityData.Merge(dtdata);
                }
            }

			if (DtPortActivityData == null || DtPortActivityData.Rows.Count == 0)
			{
				// No data found so no need to proceed further
				MessageBox.Show("No call or port data found.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// With nothing to show, the controls return and Run Report stays off so the chart
				// is not opened on empty data.
				EnableAllControls();
				buttonRunReport.Enabled = false;
				return;
			}

			//update Sqlitedb
			bool rawPortDataSaved = false;
            // Step 4 writes every merged row to the local RAWPORTDATA table; the counts below are
            // shown only when this succeeds.
            if (SplashScreen == null)
            {
                SplashScreen = new FrmSplashScreen();
            }
            SplashScreen.SplashLabelText = "Loading...";
            Task.Factory.StartNew(() => UpdateSqliteDbWithRawPortData(out rawPortDataSaved));
            SplashScreen.ShowDialog(this);
            if (!rawPortDataSaved)
            {
                Logger.Log("(error) while updating port data into Sqlite database. Plase have a look on log file for more error details",
                                          true, true, false, false, true,
                                          false, false);
                //Enable all controls
                EnableAllControls();
                buttonRunReport.Enabled = false;
                return;
            }

			//show call info
			DataRow[] drCalltype = DtPortActivityData.Select("calltype=1");
            // The counts are taken from the merged rows by calltype value: 1 for inbound, 4 for
            // MWI, 3 for notification and 5 for TRAP, as the label texts name them.
            labelInboundCalls.Text = "Inbound Calls : " + drCalltype.Length;
            drCalltype = DtPortActivityData.Select("calltype=4");
            labelMWIDialouts.Text = "MWI Dialouts : " + drCalltype.Length;
            drCalltype = DtPortActivityData.Select("calltype=3");
            labelNotificationDialouts.Text = "Notification Dialouts : " + drCalltype.Length;
            drCalltype = DtPortActivityData.Select("calltype=5");
            labelTRAPDialouts.Text = "TRAP Dialouts : " + drCalltype.Length;
            
            //Enable all controls
            EnableAllControls();
            // Run Report is enabled only here, after a completed load; any later change of date,
            // time or group turns it off again.
            buttonRunReport.Enabled = true;

            Logger.Log("**** Complete loading data. ****", true, true, false, false, false, false, false);
        }

        /// <summary>
        /// Buttons the run report_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonRunReport_Click(object sender, EventArgs e)
        {
            // If a chart form exists it is hidden and DisposeChartForm is called on it before Show
            // is called again.
            if (FormChart.Default != null)
            {
                FormChart.Default.Hide();
                FormChart.Default.DisposeChartForm();
            }
            FormChart.Default.Show();
        }
        
        /// <summary>
        /// Datepickers the value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            //update end time and start time
            StartTimePicker.Value = datePicker.Value;
            // Resets the window to the picked day: the start takes the picker value and the end
            // 1439 minutes later, so a value at 00:00 gives 00:00 to 23:59 of that day. The time
            // pickers also take this date, which the load query uses.
            EndTimePicker.Value = datePicker.Value.AddMinutes(1439);

            buttonRunReport.Enabled = false;
        }

        /// <summary>
        /// Starttimes the picker_ value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void StartTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Any edit of the start time invalidates the data already loaded.
            buttonRunReport.Enabled = false;
        }

        /// <summary>
        /// Endtimes the picker_ value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void EndTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Any edit of the end time invalidates the data already loaded.
            buttonRunReport.Enabled = false;
        }

        /// <summary>
        /// Checkboxes the whole day_ checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CheckBoxWholeDay_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box sets the full day; unchecking leaves the current times.
            // Setting the pickers raises their ValueChanged handlers, which turn Run Report off
            // when a value actually changes.
            if (checkBoxWholeDay.Checked)
            {
                StartTimePicker.Value = datePicker.Value;
                EndTimePicker.Value = datePicker.Value.AddMinutes(1439);
            }
        }

        private void ButtonOption_Click(object sender, EventArgs e)
        {
            // Shows the options menu at the pointer, which is over the button when it is clicked
            // with the mouse.
            contextMenuStrip1.Show(Control.MousePosition);
        }


        /// <summary>
        /// Handles the Click event of the fetchRawDataFromToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FetchRawDataFromToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Written by GenerateReport on the worker thread before it closes the splash.
            bool res = false;

            //disabling all controls
            DisableAllControls();

            // The using block disposes the dialog on every exit, including the early returns after
            // a cancel or a failed export.
            using (var myFolderBrowserDialog = new FolderBrowserDialog())
            {
                myFolderBrowserDialog.SelectedPath = Properties.Settings.Default.RawServerReportLocation;
                myFolderBrowserDialog.Description = "Select SQLite file destination";
                if (myFolderBrowserDialog.ShowDialog() == DialogResult.Cancel)
                {
                    //enabling all controls
                    EnableAllControls();
                    return;
                }

                // Ensures a trailing backslash so GenerateReport can append file names directly:
                // C:\Reports becomes C:\Reports\ while C:\ stays unchanged.
                if (myFolderBrowserDialog.SelectedPath.EndsWith("\\"))
                {
                    GlobalItems.RawServerDataFileLocation = myFolderBrowserDialog.SelectedPath;
                }
                else
                {
                    GlobalItems.RawServerDataFileLocation = myFolderBrowserDialog.SelectedPath + "\\";
                }

                // The chosen folder is saved in the user settings and offered as the start folder
                // next time.
                Properties.Settings.Default.RawServerReportLocation = GlobalItems.RawServerDataFileLocation;
                Properties.Settings.Default.Save();

                Logger.Log("    *** Starting SQLite database report creating. ***", true, true, false, false, false, false, false);

                //Generate SQLite report files
                if (SplashScreen == null)
                {
                    SplashScreen = new FrmSplashScreen();
                }
                SplashScreen.SplashLabelText = "Generating Report";
                // One file per node in ClusterNodes is created in the chosen folder.
                Task.Factory.StartNew(() => GenerateReport(out res));
                SplashScreen.ShowDialog(this);
                if (!res)
                {
                    Logger.Log("(error) while generating raw server data reports. Please review log file for more details.",true, true, false, false, true,
                                              false, false);
                    //Enable all controls
                    EnableAllControls();
                    return;
                }

                // The question is asked only after every node's file was written.
                if (MessageBox.Show("View Raw Server Report File?", "Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // Opens the folder itself, not a single file, in the system shell; a
                        // failure here is only logged.
                        Process.Start(GlobalItems.RawServerDataFileLocation);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error - unable to open raw server report file location: " + GlobalItems.RawServerDataFileLocation + ", error=" + ex, true, true, false, false, false, false, false);
                    }
                }

                //enabling all controls
                EnableAllControls();
                // Controls are re-enabled, but Run Report stays off after an export because
                // DisableAllControls turned it off and nothing here turns it on.
                Logger.Log("    *** Complete SQLite database report creation. ***", true, true, false, false, false, false, false);
            }
        }

        /// <summary>
        /// Helps the tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobalItems.OpenHelpFile();

        }
        /// <summary>
        /// Abouts the tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about window is modal and disposed by the using block when it closes.
            using (var MyAboutWindow = new AboutBox())
            {
                MyAboutWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Radiobuttons the single db checked change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void RbSingleDbFile_CheckedChanged(object sender, EventArgs e)
        {
            // Standalone mode takes one file, so the second path row is hidden and both paths are
            // cleared; no file chosen under the other mode carries over, and Next waits for a new
            // browse.
            label5.Text = "Selct single report file:";
            textBoxSqlite1.Text = string.Empty;
            textBoxSqlite2.Text = string.Empty;
            textBoxSqlite2.Visible = false;
            label6.Visible = false;
            buttonNext.Enabled = false;
            buttonbrowse2.Visible = false;
        }

        /// <summary>
        /// Radiobuttons the double db checked change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void RbDoubleDbFile_CheckedChanged(object sender, EventArgs e)
        {
            // Cluster mode uses the first row for the publisher and the second, now shown, for the
            // subscriber; both paths are cleared and Next waits until both are chosen.
            label5.Text = "Select file for Publisher:";
            label6.Text = "Select file for Subscriber:";
            textBoxSqlite1.Text = string.Empty;
            textBoxSqlite2.Text = string.Empty;
            textBoxSqlite2.Visible = true;
            label6.Visible = true;
            buttonNext.Enabled = false;
            buttonbrowse2.Visible = true;
        }

        /// <summary>
        /// Handles the Click event of the buttonbrowse1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Buttonbrowse1_Click(object sender, EventArgs e)
        {
            // Only *.sqlite files are offered; cancelling keeps the previous path and the state of
            // Next.
            var mySqliteBrowserDialog = new OpenFileDialog();
            mySqliteBrowserDialog.Filter = "Sqlite|*.sqlite";
            mySqliteBrowserDialog.Title = "Select Sqlite backup file";
            if (mySqliteBrowserDialog.ShowDialog() == DialogResult.Cancel)
                return;

            textBoxSqlite1.Text = mySqliteBrowserDialog.FileName;
            // In standalone mode this file alone enables Next; in cluster mode Next is decided in
            // Buttonbrowse2_Click, which checks both paths.
            if (RBSingleDBFile.Checked)
            {
                if (!String.IsNullOrEmpty(textBoxSqlite1.Text))
                    buttonNext.Enabled = true;
                else
                    buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonbrowse2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Buttonbrowse2_Click(object sender, EventArgs e)
        {
            var mySqliteBrowserDialog = new OpenFileDialog();
            mySqliteBrowserDialog.Filter = "Sqlite|*.sqlite";
            mySqliteBrowserDialog.Title = "Select Sqlite backup file";
            if (mySqliteBrowserDialog.ShowDialog() == DialogResult.Cancel)
                return;

            textBoxSqlite2.Text = mySqliteBrowserDialog.FileName;
            if (RBDoubleDBFile.Checked)
            {
                // Next is enabled only when both paths are set, and only from this handler, so in
                // cluster mode choosing the subscriber file is the step that completes the
                // selection.
                if (!String.IsNullOrEmpty(textBoxSqlite1.Text) && !String.IsNullOrEmpty(textBoxSqlite2.Text))
                    buttonNext.Enabled = true;
                else
                    buttonNext.Enabled = false;
            }
        }
        
        /// <summary>
        /// Handles the Click event of the buttonNext control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonNext_Click(object sender, EventArgs e)
        {
            //disable menu item
            fetchRawDataFromToolStripMenuItem.Enabled = false;
            // Once files are accepted the raw-data export is turned off and Previous appears on
            // the main page to return here.
            buttonPrevious.Visible = true;

            //connect to publisher
            if (GlobalItems.PubdbConnection == null)
                GlobalItems.PubdbConnection = new RawServerDataFunctions();
            GlobalItems.PubdbConnection.CloseDatabase();

            // The connection object is created once and reused; it is closed first, so it opens
            // the file chosen now even after an earlier file was refused.
            if (!GlobalItems.PubdbConnection.ConnectToSqliteDb(textBoxSqlite1.Text.Trim()))
            {
                Logger.Log("(error) while connecting to SQLite report database " + textBoxSqlite1.Text, true, true, false, false, true, false, false);
                // Every failure in this handler disables Next, so the user has to browse again
                // before retrying.
                buttonNext.Enabled = false;
                return;
            }

            //Check is table exist or not
            foreach (string stablename in GlobalItems.ORawServerDataDbTables)
            {

                // Every table listed in ORawServerDataDbTables must exist in the file; the first
                // missing one stops the step.
                if (!GlobalItems.PubdbConnection.DoesTableExist(stablename))
                {
                    MessageBox.Show("Unable to find table " + stablename + " under the selected report file " + textBoxSqlite1.Text, "Invalid report file selection !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonNext.Enabled = false;
                    return;
                }
            }

            //connect subscriber
            if (RBDoubleDBFile.Checked)
            {
                // Compares the paths as they appear in the boxes with a case-sensitive string
                // comparison, so the same file chosen twice is refused.
                if (textBoxSqlite1.Text.Equals(textBoxSqlite2.Text))
                {
                    MessageBox.Show("Selected files are same. Please select separate files for publisher and subscriber.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    buttonNext.Enabled = false;
                    return;
                }
                if (GlobalItems.SubdbConnection == null)
                    GlobalItems.SubdbConnection = new RawServerDataFunctions();
                // The subscriber object is reused the same way as the publisher's: created once,
                // closed, then opened on the file chosen now.
                GlobalItems.SubdbConnection.CloseDatabase();

                if (!GlobalItems.SubdbConnection.ConnectToSqliteDb(textBoxSqlite2.Text.Trim()))
                {
                    Logger.Log("(error) while connecting to SQLite report database " + textBoxSqlite2.Text, true, true, false, false, true, false, false);
                    buttonNext.Enabled = false;
                    return;
                }

                //Check is table exist or not
                foreach (string stablename in GlobalItems.ORawServerDataDbTables)
                {
                    if (!GlobalItems.SubdbConnection.DoesTableExist(stablename))
                    {
                        MessageBox.Show("Unable to find table " + stablename + " under the selected report file " + textBoxSqlite2.Text, "Invalid report file selection !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        buttonNext.Enabled = false;
                        return;
                    }
                }
                //Check is same clcuster or not
                DataTable dtPubMediaPortGroup;
                try
                {
                    // Both files are read in full from vw_MediaPortGroup so their port groups can
                    // be compared below.
                    GlobalItems.PubdbConnection.FillDataTable("Select * from vw_MediaPortGroup", out dtPubMediaPortGroup);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching media port group data from Sqlite database: " + textBoxSqlite1.Text + ". Error: " + ex.Message, true, true, false, false, true, false, false);
                    buttonNext.Enabled = false;
                    return;
                }
                DataTable dtSubMediaPortGroup;
                try
                {
                    GlobalItems.SubdbConnection.FillDataTable("Select * from vw_MediaPortGroup", out dtSubMediaPortGroup);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching media port group data from Sqlite database: " + textBoxSqlite2.Text + ". Error: " + ex.Message, true, true, false, false, true, false, false);
                    buttonNext.Enabled = false;
                    return;
                }
                // Both files must describe the same port groups: equal row counts, and every
                // publisher row must match exactly one subscriber row on ObjectId and DisplayName.
                // Quotes are doubled for the DataTable.Select filter, so a name such as Main's is
                // searched as 'Main''s'.
                if (dtPubMediaPortGroup.Rows.Count == dtSubMediaPortGroup.Rows.Count)
                {
                    foreach (DataRow dr in dtPubMediaPortGroup.Rows)
                    {
                        DataRow[] matchingRows = dtSubMediaPortGroup.Select("ObjectId='" + dr["ObjectId"].ToString().Replace("'", "''") + "' AND DisplayName='" + dr["DisplayName"].ToString().Replace("'", "''") + "'");
                        if (matchingRows.Length != 1)
                        {
                            MessageBox.Show("Please select SQLite database report files for a same culster setup.", "Invalid file selection!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            buttonNext.Enabled = false;
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select SQLite database report files for a same culster setup.", "Invalid file selection!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonNext.Enabled = false;
                    return;
                }
            }
            
            {
                //populate media port group dropdown
                DataTable dt;
                try
                {
                    // The dropdown is filled from the publisher file only.
                    GlobalItems.PubdbConnection.FillDataTable("Select DisplayName from vw_MediaPortGroup", out dt);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching media port group data from Sqlite database: " + textBoxSqlite1.Text + ". Error: " + ex.Message, true, true, false, false, true, false, false);
                    buttonNext.Enabled = false;
                    return;
                }
                // A file with no port groups cannot supply a selection, so the wizard stays on
                // this page.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No media port group data found under vw_MediaPortGroup table in Sqlite database: " + textBoxSqlite1.Text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    buttonNext.Enabled = false;
                    return;
                }

                // DisplayName serves as both text and value, and GeneratePortIdNamePair later
                // matches the selected name against vw_MediaPort.
                comboBoxPortGroup.DataSource = dt;
                comboBoxPortGroup.DisplayMember = "DisplayName";
                comboBoxPortGroup.ValueMember = "DisplayName";

                //store default item in the dropdown as default selected option
                SelectedPortGroup = comboBoxPortGroup.Text.Trim();

                // Moves to the main page, where Load queries through these open connections.
                tabControl1.SelectTab("TPWelcomePage");
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonExit1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonExit1_Click(object sender, EventArgs e)
        {
            GlobalItems.FinalExit(true);
        }

        /// <summary>
        /// Handles the Click event of the buttonPrevious control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonPrevious_Click(object sender, EventArgs e)
        {
            // Going back clears both paths and drops the connection objects, so ButtonNext_Click
            // creates new ones for the next selection.
            textBoxSqlite1.Text = string.Empty;
            textBoxSqlite2.Text = string.Empty;
            GlobalItems.PubdbConnection = null;
            GlobalItems.SubdbConnection = null;
            buttonNext.Enabled = false;
            tabControl1.SelectTab("TPSelectionSqlite");
        }

        private void IncludeDebugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item has no CheckOnClick in the designer, so the handler flips Checked itself
            // and copies the new state to Logger.DebugMode.
            includeDebugInfoToolStripMenuItem.Checked =
                !(includeDebugInfoToolStripMenuItem.Checked);
            Logger.DebugMode = includeDebugInfoToolStripMenuItem.Checked;
        }

        #region Additional methods
        /// <summary>
        /// Disables all controls.
        /// </summary>
        internal void DisableAllControls()
        {
            //Disable controls
            buttonLoad.Enabled = false;
            datePicker.Enabled = false;
            StartTimePicker.Enabled = false;
            EndTimePicker.Enabled = false;
            buttonRunReport.Enabled = false;
            checkBoxWholeDay.Enabled = false;
            comboBoxPortGroup.Enabled = false;
            // Refresh repaints at once so the disabled state shows before the handler blocks on
            // the work that follows.
            Refresh();
        }
        /// <summary>
        /// Enables all controls.
        /// </summary>
        internal void EnableAllControls()
        {
            //Enable controls
            comboBoxPortGroup.Enabled = true;
            // Restores the selection controls only; callers set Run Report themselves, off after a
            // failure and on after a completed load.
            checkBoxWholeDay.Enabled = true;
            buttonLoad.Enabled = true;
            datePicker.Enabled = true;
            StartTimePicker.Enabled = true;
            EndTimePicker.Enabled = true;
        }
        /// <summary>
        /// Updates the connection server status.
        /// </summary>
        /// <param name="pNode"></param>
        internal void UpdateConnectionServerStatus(ClusterNode pNode)
        {
            // An existing entry for the same ClusterMemberId is kept and the new node ignored.
            if (!ClusterNodes.ContainsKey(pNode.ClusterMemberId))
            {
                ClusterNodes.TryAdd(pNode.ClusterMemberId, pNode);
            }
        }
        /// <summary>
        /// Populates the cluster list.
        /// </summary>
        /// <returns></returns>
        internal bool PopulateClusterList()
        {
            Logger.Log("[debug] Entering PopulateClusterList on 'Welcome Port Usage Analyzer' page.",
                                  true, true, false, true, false,
                                  false, false);
            // Finds the other server of a cluster. The server count tells standalone from cluster,
            // then servers whose IP differs from the current one are read, and exactly one such
            // row becomes a ClusterNode keyed by its ClusterMemberId. Returns false on a query
            // failure or on any count other than 1 or 2.
            int iService;
            string strQuery = "Select Count(*) from vw_vmsserver";

            try
            {
                //lookup the type of connected Connection server
                iService = GlobalItems.CurrentConnectionServer.DatabaseFunctions.GetCount(strQuery);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    "(error) while checking is the system is a standalone or cluster. Error: " + ex.Message,
                    true, true, false, false, false, false, false);
                return false;
            }
            // One server means standalone and two a cluster; any other count is treated as an
            // error and the Load handler exits the program.
            switch (iService)
            {
                case 1:

                    Logger.Log("It is a standalone system.",
                                          true, true, false, false, false,
                                          false, false);
                    break;

                case 2:
                    Logger.Log("It is a cluster system.",
                                          true, true, false, false, false,
                                          false, false);
                    break;
                default:
                    Logger.Log("(error) invalid Connection server type, its neither a standalone system non a cluster setup.",
                                          true, true, false, false, false,
                                          false, false);
                    return false;
            }

            DataTable dt;
            ClusterNode cn;

            // Excludes the current server by its IP address, which is bound as the single
            // parameter.
            strQuery = "Select ObjectId, ClusterMemberId, ClusterState, HostName, IpAddress from vw_vmsserver where IpAddress <> ?";

            DbFetchResult res;
            try
            {
                res = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataTableBlocking(strQuery, out dt, false, GlobalItems.CurrentConnectionServer.DatabaseServerIpAddress);
            }
            catch (Exception ex)
            {
                Logger.Log("(error) while fetching data in PopulateClusterList on Welcome page. Error:" + ex.Message, true, true, false, false, false, false, false);
                return false;
            }
            // The failed query and its error details go to the debug log as well as the error
            // line.
            if (!res.Successful)
            {
                Logger.Log("(error) fetching Connection servers in PopulateClusterList on Welcome page:" + res.ErrorDetails,
                                          true, true, false, false, false,
                                          false, false);
                Logger.Log(String.Format("[debug] Populating list of Connection servers in cluster. Query={0}\nError={1}", res.SqlQuery, res.ErrorDetails), true, true, false, true, false,
                      false, false);
                return false;
            }

            // Only exactly one other server is added; with none, as on a standalone system,
            // ClusterNodes keeps just the current server and true is still returned.
            if (dt.Rows.Count == 1)
            {
                DataRow dr = dt.Rows[0];
                try
                {
                    // The peer node uses the same login name and password as the current
                    // connection.
                    cn = new ClusterNode(dr["objectid"].ToString(),
                                                         dr["ClusterMemberId"].ToString(),
                                                         dr["ClusterState"].ToString(),
                                                         dr["HostName"].ToString(),
                                                         dr["Ipaddress"].ToString(),
                                                         GlobalItems.CurrentConnectionServer.DatabaseLoginName,
                                                         GlobalItems.CurrentConnectionServer.DatabaseLoginPassword);
                    ClusterNodes.TryAdd(dr["ClusterMemberId"].ToString(), cn);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching cluster details. Error:" + ex.Message, true, true, false, false, false, false, false);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Generates the port id name pair.
        /// </summary>
        /// <param name="resflag"></param>
        internal void GeneratePortIdNamePair(out bool resflag)
        {
            // Runs on a worker thread under the splash. It rebuilds the shared port list for
            // SelectedPortGroup from the publisher file in backup mode or from the current server
            // otherwise, numbering ports in DisplayName order. resflag becomes true only after
            // every port is added, and each exit path closes the splash.
            resflag = false;

            DataTable dtMediaPorts;
            int portNumber = 0;

            Logger.Log("[debug] Entering GeneratePortIDNamePair on 'Welcome Port Usage Analyzer' page.", true, true, false, true, false, false, false);

            //Generate portId Name pair
            if (GlobalItems.LPortIdNameCollection == null)
            {
                // The list is reused between loads; clearing it first keeps the ports of a
                // previously selected group out.
                GlobalItems.LPortIdNameCollection = new List<PortIdNameCollection>();
            }
            else
            {
                GlobalItems.LPortIdNameCollection.Clear();
            }

            string strMediaPortGroup = SelectedPortGroup;
            // ORDER BY fixes the numbering: ports named A, B and C get numbers 1, 2 and 3, and the
            // same set of ports gives the same numbers on every load.
            string sqlQuery = "Select DisplayName FROM vw_MediaPort where mediaportgroupdisplayname=? ORDER BY DisplayName";

            // In backup mode only the publisher file is read for the port list, even when two
            // files are open.
            if (GlobalItems.IsLoadDataFromBackup)
            {
                DbFetchResultSqlLite result;
                try
                {
                    result = GlobalItems.PubdbConnection.FillDataTable(sqlQuery, out dtMediaPorts, strMediaPortGroup);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching media ports in GeneratePortIDNamePair on Welcome page. Error: " + ex.Message, true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                // A thrown exception and a failed result both end the method with resflag false;
                // the query and details go to the debug log.
                if (!result.Successful)
                {
                    Logger.Log("(error) while fetching port's display name in GeneratePortIDNamePair on Welcome page. Error: " + result.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(String.Format("[debug] Generating portId and name pair list from SQLite database. Query={0}\nError={1}", result.SQLQuery, result.ErrorDetails), true, true, false, true, false,
                      false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                if (dtMediaPorts.Rows.Count == 0)
                {
                    // Message boxes are raised through Invoke on the form's thread because this
                    // method runs on a worker.
                    Invoke((MethodInvoker)(() => MessageBox.Show("No media port group data found in report file: " + textBoxSqlite1.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    CloseSplashOnMainThread();
                    return;
                }
                // Backup mode also reads the Server table, which must have at least one row.
                sqlQuery = "Select Name from Server";
                DataTable dtServer;
                try
                {
                    result = GlobalItems.PubdbConnection.FillDataTable(sqlQuery, out dtServer);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching media ports in GeneratePortIDNamePair on Welcome page. Error: " + ex.Message, true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                if (!result.Successful)
                {
                    Logger.Log("(error) while fetching server name from server table in GeneratePortIDNamePair on Welcome page. Error: " + result.ErrorDetails, true, true, false, false, true, false, false);
                    Logger.Log(String.Format("[debug] Generating portId and name pair list from SQLite database while get media port group. Query={0}\nError={1}", result.SQLQuery, result.ErrorDetails), true, true,
                          false, true, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                if (dtServer.Rows.Count == 0)
                {
                    Invoke((MethodInvoker)(() => MessageBox.Show("Server data not found in report file: " + textBoxSqlite1.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    CloseSplashOnMainThread();
                    return;
                }
                // The Name of the first row is kept as GlobalItems.PubServerName.
                GlobalItems.PubServerName = dtServer.Rows[0]["Name"].ToString();
            }
            else
            {
                DbFetchResult result;
                try
                {
                    // Live mode binds the group name as the single parameter and queries the
                    // current server only.
                    result = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataTableBlocking(sqlQuery, out dtMediaPorts, false, strMediaPortGroup);
                }
                catch (Exception ex)
                {
                    Logger.Log(
                        "(error) while fetching media ports in GeneratePortIDNamePair on Welcome page. Error: " + ex.Message,
                        true, true, false, false, false,
                        false, false);
                    CloseSplashOnMainThread();
                    return;
                }

                if (!result.Successful)
                {
                    Logger.Log("(error) while fetching port's display name in GeneratePortIDNamePair on Welcome page. Error: " + result.ErrorDetails,
                                          true, true, false, false, false,
                                          false, false);
                    
                    Logger.Log(String.Format("[debug] Generating portId and name pair list from Connection server. Query={0}\nError={1}", result.SqlQuery, result.ErrorDetails), true, true, false, true, false,
                      false, false);
                    CloseSplashOnMainThread();
                    return;
                }

                if (dtMediaPorts.Rows.Count == 0)
                {
                    // Asks the user to choose another group; the Load handler then re-enables the
                    // controls with Run Report off.
                    Invoke((MethodInvoker)(() => MessageBox.Show(
                        "No port configurated with media port group: " + strMediaPortGroup +
                        " on Connection server: " + GlobalItems.CurrentConnectionServer.DatabaseServerName +
                        ". Please try with another media port group.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    CloseSplashOnMainThread();
                    return;
                }
            }

            foreach (DataRow oRow in dtMediaPorts.Rows)
            {
                var portIdName = new PortIdNameCollection();
                // portNumber is pre-incremented, so the first row gets 1.
                portIdName.PortNumber = ++portNumber;
                portIdName.PortName = oRow["DisplayName"].ToString().Trim();

                try
                {
                    // An exception while adding leaves a partly filled list, but resflag stays
                    // false so the load does not use it.
                    GlobalItems.LPortIdNameCollection.Add(portIdName);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding port data into port list on GeneratePortIDNamePair in Welcome page. Error: " + ex.Message, true, true, false, false, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
            }
            // The flag is set before the splash closes, because closing it lets the waiting
            // handler read the flag.
            resflag = true;
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Updates the sqlite database with raw port data.
        /// </summary>
        /// <param name="ret"></param>
        private void UpdateSqliteDbWithRawPortData(out bool ret)
        {
            // Runs on a worker. For each merged row it finds the port number whose name equals the
            // row's PortID, derives local start and end times, minutes of the day and the
            // duration, and inserts one RAWPORTDATA row. The first unknown port or failed insert
            // stops the loop, and rows inserted before it stay in the table.
            ret = false;

            Logger.Log("[debug] Entering UpdateSqliteDBWithRawPortData on 'Welcome Port Usage Analyzer' page.", true, true, false, true, false, false, false);

            foreach (DataRow oRow in DtPortActivityData.Rows)
            {
                //Get the lnePortNumber from  LPortIDNameCollection as per our DisplayName
                PortIdNameCollection portIdName = GlobalItems.LPortIdNameCollection.Find(x => x.PortName.Equals(oRow["PortID"].ToString()));

                // A row whose port is not in the list stops the whole write with ret still false.
                if (portIdName == null)
                {
                    Logger.Log("(error) unable to found port details for '" + oRow["PortID"] + "' under port list on UpdateSqliteDBWithRawPortData in Welcome page.", true, true, false, false, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                int lnePortNumber = portIdName.PortNumber;

                //convert into local time
                string lStartTime = Convert.ToDateTime(oRow["createddatetime"].ToString()).ToLocalTime().ToString();

                //convert into local time
                string lEndTime = Convert.ToDateTime(oRow["HangupTime"].ToString()).ToLocalTime().ToString();

                //convert into local time
                string lStartMinute = ((Convert.ToInt16(Convert.ToDateTime(oRow["createddatetime"].ToString()).ToLocalTime().Hour) * 60) + Convert.ToInt16(Convert.ToDateTime(oRow["createddatetime"].ToString()).ToLocalTime().Minute)).ToString();


                //convert into local time
                string lEndMinute = ((Convert.ToInt16(Convert.ToDateTime(oRow["HangupTime"].ToString()).ToLocalTime().Hour) * 60) + Convert.ToInt16(Convert.ToDateTime(oRow["HangupTime"].ToString()).ToLocalTime().Minute)).ToString();

                // Database times are parsed with no zone, which ToLocalTime treats as UTC,
                // matching the UTC bounds of the load query. Minutes count from local midnight:
                // 13:45 gives 13 * 60 + 45 = 825. The duration is hangup minus start in whole
                // seconds, truncated, so 90.7 seconds is stored as 90.
                string lseconds = ((int)Convert.ToDateTime(oRow["HangupTime"].ToString()).Subtract(Convert.ToDateTime(oRow["createddatetime"].ToString())).TotalSeconds).ToString();
                // The port counters taken at the call's start row are stored as integers with the
                // call.
                int linesInUse = Convert.ToInt32(oRow["portsinuse"]);
                int linesAvailableTotakecalls = Convert.ToInt32(oRow["portsavailabletotakecalls"]);

                DbFetchResultSqlLite res;
                try
                {
                    // PORT receives the port's sequence number from the list, not its name.
                    res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery("INSERT INTO RAWPORTDATA (PORT, CALLTYPE, STARTTIME, ENDTIME, SECONDS, STARTMINUTE, ENDMINUTE, LinesAvailableToTakeCalls, LinesInUse) VALUES (?,?,?,?,?,?,?,?,?)", lnePortNumber, oRow["calltype"].ToString(), lStartTime, lEndTime, lseconds, lStartMinute, lEndMinute, linesAvailableTotakecalls, linesInUse);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while adding port activity data in to sqlite database on UpdateSqliteDBWithRawPortData in Welcome page. Error: " + ex.Message, true, true, false, false, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                // A failed result stops the loop like an exception does, with the query written to
                // the debug log.
                if (!res.Successful)
                {
                    Logger.Log(
                        "(error) while inserting port data in UpdateSqliteDBWithRawPortData on Page1.MainForm.cs. Error: " +
                        res.ErrorDetails, true, true, false, false, false,
                        false, false);
                    Logger.Log(String.Format("[debug] Updating SQLite database with raw port data. Query={0}\nError={1}", res.SQLQuery, res.ErrorDetails), true, true, false, true, false,
                      false, false);
                    CloseSplashOnMainThread();
                    return;
                }
            }
            ret = true;
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Cleaning the sqlite db
        /// </summary>
        /// <param name="ret"></param>
        private void ClearSqliteDb(out bool ret)
        {
            // Runs on a worker and deletes all rows from each table in GlobalItems.OSqLiteTables
            // of the local settings database. It stops at the first failure with ret still false;
            // tables emptied before that stay empty.
            ret = false;

            Logger.Log("[debug] Entering ClearSqliteDB on 'Welcome Port Usage Analyzer' page.", true, true, false, true, false, false, false);

            foreach (string tableName in GlobalItems.OSqLiteTables)
            {
                // Table names are trimmed and inlined into the statement, since a table name
                // cannot be a bound parameter.
                string sqlQuery = "Delete from " + tableName.Trim();
                DbFetchResultSqlLite res;
                try
                {
                    res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sqlQuery);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while cleasing database table name: " + tableName + " on ClearSqliteDB in Welcome page. Error: " + ex.Message, true, true, false, false, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                // A failed delete is reported with the table name so the log shows which table
                // kept its rows.
                if (!res.Successful)
                {
                    Logger.Log("(error) unable to delete all rows from table " + tableName + " on ClearSqliteDB in Welcome page. Error: " + res.ErrorDetails, true, true, false, false, false, false, false);
                    Logger.Log(String.Format("[debug] Clearing SQLite database. Query={0}\nError={1}", res.SQLQuery, res.ErrorDetails), true, true, false, true, false,
                      false, false);
                    CloseSplashOnMainThread();
                    return;
                }
            }
            ret = true;
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Generating report of raw server data
        /// </summary>
        /// <param name="res"></param>
        private void GenerateReport(out bool res)
        {
            // Runs on a worker and writes one raw data SQLite file per entry in ClusterNodes into
            // GlobalItems.RawServerDataFileLocation. For each node it creates a clean file,
            // connects, pulls port, group, server and call data and writes them. Missing port
            // groups or ports stop the export, while missing server or call data is only logged.
            res = false;

            Logger.Log("[debug] Entering GenerateReport on 'Welcome Port Usage Analyzer' page.", true, true, false, true, false, false, false);

            for (int i = 0; ClusterNodes.Count > i; i++)
            {
                // Each node gets its own RawServerDataFunctions, so each file has its own
                // connection, closed at the end of the iteration or on any failure after data
                // fetching starts.
                var raw = new RawServerDataFunctions();

                // The folder is re-read for each node so every file name is appended to the plain
                // folder path.
                string sSqliteDbLocation = GlobalItems.RawServerDataFileLocation;
                ClusterNode cn;
                try
                {
                    ClusterNodes.TryGetValue(i.ToString(), out cn);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) while fetching connection server details in GenerateReport on Welcome page. Error: " + ex.Message, true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                if (cn == null)
                {
                    Logger.Log("(error) null cluster returned in GenerateReport", true, true,
                                              false, false, false, false, false);
                    CloseSplashOnMainThread();
                    return;
                }

                // The file name is the server name plus the local time to the second, in the form
                // <server>_yyyyMMdd_HH_mm_ss.sqlite, appended to the folder path that ends in a
                // backslash.
                var sDbFileName = cn.ConnectionServer.DatabaseServerName + "_" +
                                  String.Format("{0:yyyyMMdd_HH_mm_ss}", DateTime.Now) + ".sqlite";
                sSqliteDbLocation += sDbFileName;
                Logger.Log("    Generating SQLite database report file name: " + sDbFileName, true, true, false, false, false, false, false);
                Logger.Log("    SQLite database report file location: " + sSqliteDbLocation, true, true, false, false, false, false, false);

                // The clean file must be created before connecting; a failure in either step ends
                // the export for all remaining nodes.
                if (!raw.CreateCleanRawServerDb(sSqliteDbLocation))
                {
                    Logger.Log("(error) while connection to " + sDbFileName + " database in GenerateReport on Welcome page.", true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
                if (!raw.ConnectToSqliteDb(sSqliteDbLocation))
                {
                    Logger.Log("(error) while connection to " + sDbFileName + " database in GenerateReport on Welcome page.", true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }

                DataTable dtServerData, dtMediaPortGrp, dtMediaPortData, dtCallsData;
                // Fills four tables from the node's server in one call; any failure there closes
                // the file and ends the export.
                if (!raw.GetDataFromServer(cn, out dtMediaPortData, out dtMediaPortGrp, out dtServerData, out dtCallsData))
                {
                    Logger.Log("(error) while fetching data from Connection server: " + cn.ConnectionServer.DatabaseServerName + ".", true, true, false, false, true, false, false);
                    raw.CloseDatabase();
                    CloseSplashOnMainThread();
                    return;
                }
                if (dtMediaPortGrp.Rows.Count == 0)
                {
                    Logger.Log("(error) no media port group data found from Connection server: " + cn.ConnectionServer.DatabaseServerName, true, true, false, false, true, false, false);
                    raw.CloseDatabase();
                    CloseSplashOnMainThread();
                    return;
                }
                if (dtMediaPortData.Rows.Count == 0)
                {
                    Logger.Log("(error) no media port data found from Connection server: " + cn.ConnectionServer.DatabaseServerName, true, true, false, false, true, false, false);
                    raw.CloseDatabase();
                    CloseSplashOnMainThread();
                    return;
                }
                if (dtServerData.Rows.Count == 0)
                {
                    // Missing server or call data is logged as an error but does not stop the
                    // export.
                    Logger.Log("(error) no port data found from Connection server: " + cn.ConnectionServer.DatabaseServerName, true, true, false, false, false, false, false);
                }
                if (dtCallsData.Rows.Count == 0)
                {
                    Logger.Log("(error) no call data found from Connection server: " + cn.ConnectionServer.DatabaseServerName, true, true, false, false, false, false, false);
                }
                // Raw data is written when either server or call data has rows; with both empty
                // the file keeps only what CreateCleanRawServerDb put there.
                if (dtServerData.Rows.Count != 0 || dtCallsData.Rows.Count != 0)
                {
                    if (!raw.GenerateRawData(cn.ConnectionServer.DatabaseServerName, cn.ConnectionServer.DatabaseServerIpAddress, cn.ConnectionServer.UnityVersionString, dtMediaPortData, dtMediaPortGrp, dtServerData, dtCallsData))
                    {
                        Logger.Log("(error) while generating raw server data for Connection server: " + cn.ConnectionServer.DatabaseServerName, true, true, false, false, true, false,
                                              false);
                        raw.CloseDatabase();
                        CloseSplashOnMainThread();
                        return;
                    }
                }
                raw.CloseDatabase();
            }
            // res becomes true only after every node's file was written and closed, and before the
            // splash closes so the handler reads the final value.
            res = true;
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Closes the splash screen on the UI thread.
        /// </summary>
        internal void CloseSplashOnMainThread()
        {
            // Called from workers. When off the splash's thread it calls itself again through
            // Invoke, which waits until Close has run on that thread. Closing the modal splash
            // ends ShowDialog, so the waiting handler resumes right after.
            if (SplashScreen.InvokeRequired)
            {
                MethodInvoker oMethodInvoker = CloseSplashOnMainThread;
                SplashScreen.Invoke(oMethodInvoker);
                return;
            }
            SplashScreen.Close();
        }
        #endregion
    }
}
