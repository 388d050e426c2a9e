/*
 * Shows one summary table, picked by the main form's selected tab, and saves it as a CSV file.
 * Summary_Load starts one of four summary methods on a worker task and then blocks on the modal
 * splash screen; the worker reads a SQLite table, fills one of the four DataTable fields, binds
 * the grid through BeginInvoke and closes the splash through CloseSplashOnMainThread, which lets
 * Summary_Load go on. Two summaries copy the query result as it is, and two fold per-minute rows
 * into 24 hourly rows. Saving follows the same pattern: pick a folder, build a timestamped file
 * name, write the file on a worker task while the splash is shown, then offer to open it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Utility;
using PortUsageAnalyzer_CUC.Properties;
namespace PortUsageAnalyzer_CUC
{
    public partial class FormSummary
    {

        /// <summary>
        /// Shared form instance handed out by Default; it is cleared when that form closes, on Exit
        /// and by DisposeFormSummary.
        /// </summary>
        private static FormSummary _defaultInstance;
        /// <summary>
        /// Creates a form on first use or after the reference was cleared, and hooks FormClosed so
        /// that closing it lets the next call create a new form.
        /// </summary>
        public static FormSummary Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new FormSummary();
                    // Only forms created here get this handler; a form that became the default
                    // through the constructor does not clear the reference when it closes.
                    _defaultInstance.FormClosed += DefaultInstanceFormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstanceFormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }

        /// <summary>
        /// Drops the shared reference without closing or disposing the form, so the next Default
        /// call builds a new one.
        /// </summary>
        public void DisposeFormSummary()
        {
            _defaultInstance = null;
        }
        /// <summary>
        /// Modal progress form shown while a worker task runs; the worker closes it to end
        /// ShowDialog, so it must be set before any task starts.
        /// </summary>
        internal FrmSplashScreen _splashScreen;
        /// <summary>
        /// Filled from the PortTimeUsage query through FillDataTable's out parameter, which
        /// replaces the table made in PortTimeUsageSummary.
        /// </summary>
        private DataTable pPortTimeUsageData;
        private DataTable pCallDistributionData;
        /// <summary>
        /// Built by InitializedCallTrafficDT and the hourly loop in CallTrafficSummary; every
        /// column holds strings.
        /// </summary>
        private DataTable pCallTrafficData;
        /// <summary>
        /// Built by InitializedPortAvailabilityDT and the hourly loop in PortActivitySummary; every
        /// column holds strings.
        /// </summary>
        private DataTable pPortActivityData;
        /// <summary>
        /// Tab name read in Summary_Load; it chooses both the table to copy and the file name
        /// prefix when saving.
        /// </summary>
        private string _whichSelected;

        /// <summary>
        /// Unlike Default, the constructor only claims the shared slot when it is empty and never
        /// hooks FormClosed.
        /// </summary>
        public FormSummary()
        {
            InitializeComponent();
            if (_defaultInstance == null)
                _defaultInstance = this;
        }
        private void Summary_Load(object sender, EventArgs e)
        {
            // The name of the main form's selected tab picks the summary and is kept for the save
            // handler and GenerateCSVFileName, which match the same four names, so a renamed tab
            // falls to the default branch in all three.
            _whichSelected = Page1_MainForm.Default.TCMain.SelectedTab.Name;

            // The splash is made once and reused for the load and for every later CSV save.
            if(_splashScreen == null)
            _splashScreen = new FrmSplashScreen();

            _splashScreen.SplashLabelText = "Loading...";
            switch (_whichSelected)
            {
                case "TPCallDistribution":
                    Logger.Log("    *** Generating summary report for call distribution. ***", true, true, false, false, false, false, false);
                    labelSummaryDescription.Text = "Call Distribution Summary";
                    // The summary runs on a thread-pool task so that the UI thread is free to pump
                    // the modal splash; the task ends by closing the splash, which returns control
                    // from ShowDialog below.
                    Task.Factory.StartNew(() =>
                        CallDistributionSummary()
                        );
                    // Blocks Summary_Load until the worker calls CloseSplashOnMainThread, on
                    // success and on every error path.
                    _splashScreen.ShowDialog(this);
                    break;
                case "TPPortTimeUse":
                    Logger.Log("    *** Generating summary report for port time usage. ***", true, true, false, false, false, false, false);
                    labelSummaryDescription.Text = "Port Time Usage Summary";
                    Task.Factory.StartNew(() =>
                        PortTimeUsageSummary());
                    _splashScreen.ShowDialog(this);
                    break;
                case "TPCallTraffic":
                    Logger.Log("    *** Generating summary report for call traffic. ***", true, true, false, false, false, false, false);
                    labelSummaryDescription.Text = "Call Traffic Summary";
                    Task.Factory.StartNew(() => CallTrafficSummary());
                    _splashScreen.ShowDialog(this);
                    break;
                case "TPPortAvailability":
                    Logger.Log("    *** Generating summary report for port availability. ***", true, true, false, false, false, false, false);
                    labelSummaryDescription.Text = "Port Availability Summary";
                    Task.Factory.StartNew(() =>
                        PortActivitySummary());
                    _splashScreen.ShowDialog(this);
                    break;
                default:
                    Logger.Log("(error) invalid chart selection for generating data summary in Summary_Load on FormSummary.cs", true, true, false, false, true, false, false);
                    // Nothing was started and the splash was never shown, so it is closed directly
                    // on the UI thread.
                    CloseSplashOnMainThread();

                    break;
            }
            // Reached only after ShowDialog has returned, so it is logged after the worker has
            // finished or failed.
            Logger.Log("    *** Complete summary report creating. ***", true, true, false, false, false, false, false);
        }
        private void saveAsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log("    *** Starting process to save summary as a CSV file. ***", true, true, false, false, false, false, false);
            string pCSVLocation = string.Empty;
            string oCSVFileName = string.Empty;
            DataTable dtSummary = new DataTable();
            folderBrowserDialog1.Description = "Select location to store summary in CSV file";
            // The dialog opens at the folder saved last time.
            folderBrowserDialog1.SelectedPath = Settings.Default.CSVFolderLocation;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            pCSVLocation = folderBrowserDialog1.SelectedPath.Trim();
            // Folder paths are given a trailing backslash so that a file name can be appended; for
            // example C:\Reports becomes C:\Reports\ and that value is saved for the next dialog.
            if (!folderBrowserDialog1.SelectedPath.EndsWith(@"\"))
            {
                pCSVLocation = pCSVLocation + @"\";
            }
            Settings.Default.CSVFolderLocation = pCSVLocation;
            Settings.Default.Save();
            // The worker disables Save as CSV at its start and enables it only after the grid is
            // bound, so the chosen table is filled whenever this menu item can be clicked.
            switch (_whichSelected)
            {
                case "TPCallDistribution":
                    Logger.Log("    Generating CSV file for call distribution", true, true, false, false, false, false, false);
                    // A copy is written, so the grid's bound table is not touched by the writer
                    // task.
                    dtSummary = pCallDistributionData.Copy();
                    break;
                case "TPPortTimeUse":
                    Logger.Log("    Generating CSV file for port time usage", true, true, false, false, false, false, false);
                    dtSummary = pPortTimeUsageData.Copy();
                    break;
                case "TPCallTraffic":
                    Logger.Log("    Generating CSV file for call traffic", true, true, false, false, false, false, false);
                    dtSummary = pCallTrafficData.Copy();
                    break;
                case "TPPortAvailability":
                    Logger.Log("    Generating CSV file for port availability", true, true, false, false, false, false, false);
                    dtSummary = pPortActivityData.Copy();
                    break;
                default:
                    Logger.Log("(error) invalid selection for CSV file generation for summary in GenerateCSVFileName on FormSummary.cs", true, true, false, false, true, false, false);
                    return;
            }
            // An empty name means an unknown tab, a declined overwrite or a failed delete, and the
            // save stops.
            oCSVFileName = GenerateCSVFileName(pCSVLocation);
            if (string.IsNullOrEmpty(oCSVFileName))
            {
                Logger.Log("(error) empty CSV file name passed in saveAsCSVToolStripMenuItem_Click on FormSummary.cs. Invailed file name.", true, true, false, false, true, false, false);
                return;
            }
            // The lambda writes res through the out parameter; it is read only after ShowDialog
            // returns, and GenerateCSVReport sets it to true before closing the splash, so a false
            // value here means the write failed.
            bool res = false;
            if (_splashScreen == null)
                _splashScreen = new FrmSplashScreen();

            _splashScreen.SplashLabelText = "Generating CSV";
            // Writing runs on a worker while the splash blocks this handler, as in Summary_Load.
            Task.Factory.StartNew(() =>
                GenerateCSVReport(oCSVFileName, dtSummary, out res));
            _splashScreen.ShowDialog(this);
            if (!res)
            {
                Logger.Log("(error) while generating CSV file. Please review log file for more details.", true, true, false, false, true, false, false);
                return;
            }
            if (MessageBox.Show("Complete - view CSV file now?", "Complete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Opens the CSV with whatever program the shell links to the .csv extension.
                Process.Start(oCSVFileName);
            }
            Logger.Log("    *** Complete process to save summary as a CSV file. ***", true, true, false, false, false, false, false);
        }
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobalItems.OpenHelpFile();
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box is disposed as soon as its dialog closes.
            using (AboutBox AboutForm = new AboutBox())
            {
                AboutForm.ShowDialog();
            }
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close disposes the form; the reference is cleared here as well to make Default
            // create a new form next time.
            _defaultInstance = null;
            Close();
        }
        /// <summary>
        /// Runs on a worker task: loads CallDistribution rows as they are into
        /// pCallDistributionData and binds them to the grid. Every exit path closes the splash so
        /// that Summary_Load can go on.
        /// </summary>
        private void CallDistributionSummary()
        {
            Logger.Log("[debug] Entering CallDistributionSummary on 'Summary' page.", true, true, false, true, false, false, false);
            // UI controls are changed only through BeginInvoke because this method runs off the UI
            // thread.
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = false));
            if (pCallDistributionData == null)
                pCallDistributionData = new DataTable();
            string SQLQuery = "Select PortName, InboundCalls, MWIDialouts, NotificationDialouts, TRAPDialouts from CallDistribution";
            DbFetchResultSqlLite dbFetchResult;
            try
            {
                // The out parameter replaces pCallDistributionData with the table from the query,
                // so the empty table made above is not what gets bound.
                dbFetchResult = SettingsSqliteDatabaseFunctions.FillDataTable(SQLQuery, out pCallDistributionData);
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while loading call distribution data from CallDistribution table in CallDistributionSummary om FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            // Failures come in two forms: a thrown exception, caught above, and a result flagged
            // as unsuccessful, whose query and error text are logged at debug level.
            if (!dbFetchResult.Successful)
            {
                Logger.Log("(error) while fetchng call distribution data from table CallDistribution in CallDistributionSummary on Summary page. Error: " + dbFetchResult.ErrorDetails, true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading call distribution data from table CallDistribution in CallDistributionSummary on Summary page. Query={0}\nError={1}", dbFetchResult.SQLQuery, dbFetchResult.ErrorDetails), true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }
            // No rows means the grid stays empty and Save as CSV stays disabled.
            if (pCallDistributionData.Rows.Count == 0)
            {
                Logger.Log("No data found for call distribution", true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            // Grid binding is queued on the UI thread; enabling the menu item below is queued
            // after it.
            UpdateGridForCallDistribution();
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = true));
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Same flow as CallDistributionSummary, loading PortTimeUsage seconds per port into
        /// pPortTimeUsageData.
        /// </summary>
        private void PortTimeUsageSummary()
        {
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = false));
            Logger.Log("[debug] Entering PortTimeUsageSummary on 'Summary' page.", true, true, false, true, false, false, false);
            if (pPortActivityData == null)
                pPortTimeUsageData = new DataTable();
            string SQLQuery = "Select PortName, InboundCallSeconds, MWIDialoutSeconds, NotificationDialoutSeconds, TRAPDialoutSeconds from PortTimeUsage";
            DbFetchResultSqlLite dbFetchResult;
            try
            {
                // pPortTimeUsageData is replaced by the query result here.
                dbFetchResult = SettingsSqliteDatabaseFunctions.FillDataTable(SQLQuery, out pPortTimeUsageData);
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while loading port time usage data from PortTimeUsage table in PortTimeUsageSummary on FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (!dbFetchResult.Successful)
            {
                Logger.Log("(error) while fetchng port time usage data from table PortTimeUsage in PortTimeUsageSummary on Summary page. Error: " + dbFetchResult.ErrorDetails, true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading port time usage data from table PortTimeUsage in PortTimeUsageSummary on Summary page. Query={0}\nError={1}", dbFetchResult.SQLQuery, dbFetchResult.ErrorDetails), true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (pPortTimeUsageData.Rows.Count == 0)
            {
                Logger.Log("No data found for port time usage.", true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            UpdateGridForPortTimeUsage();
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = true));
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Folds per-minute CallTraffic rows into 24 hourly totals in pCallTrafficData, then binds
        /// that table; the query result itself is kept only in a local table.
        /// </summary>
        private void CallTrafficSummary()
        {
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = false));
            // Local table holding the raw minute rows; only the hourly totals survive the method.
            DataTable dtCallTraffic = new DataTable();
            Logger.Log("[debug] Entering CallTrafficSummary on 'Summary' page.", true, true, false, true, false, false, false);
            string SQLQuery = "Select Minute, InboundCalls, MWIDialouts, NotificationDialouts, TRAPDialouts from CallTraffic";
            DbFetchResultSqlLite dbFetchResult;
            try
            {
                dbFetchResult = SettingsSqliteDatabaseFunctions.FillDataTable(SQLQuery, out dtCallTraffic);
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while loading call traffic data from CallTraffic table in CallTrafficSummary on FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (!dbFetchResult.Successful)
            {
                Logger.Log("(error) while fetchng call traffic data from table CallTraffic in CallTrafficSummary on Summary page. Error: " + dbFetchResult.ErrorDetails, true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading call traffic data from table CallTraffic in CallTrafficSummary on Summary page. Query={0}\nError={1}", dbFetchResult.SQLQuery, dbFetchResult.ErrorDetails), true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (dtCallTraffic.Rows.Count == 0)
            {
                Logger.Log("No data found for call traffic.", true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            // Adds the five string columns that the hourly rows below fill.
            InitializedCallTrafficDT();
            for (int i = 0; i < 24; i++)
            {
                int mwiDialouts = 0;
                int notificationDialouts = 0;
                int inboundCalls = 0;
                int trapDialouts = 0;
                // Hour i+1 takes every row whose Minute lies from i*60 to i*60+59 inclusive. For
                // example, i=0 selects minutes 0 to 59 and i=23 selects 1380 to 1439.
                int startMinute = i * 60;
                // The bounds go into a DataTable.Select filter as quoted text, and each matching
                // row is summed into the four counters.
                DataRow[] rowsSelected = dtCallTraffic.Select("Minute >='" + startMinute.ToString().Trim() + "' AND Minute <='" + (startMinute + 59).ToString().Trim() + "'");
                if (rowsSelected.Length > 0)
                {
                    foreach (DataRow drHourData in rowsSelected)
                    {
                        // Each cell is turned to text and parsed as an int, so a cell that is not
                        // a whole number throws here, outside the try below.
                        mwiDialouts = mwiDialouts + Convert.ToInt32(drHourData["MWIDialouts"].ToString());
                        notificationDialouts = notificationDialouts + Convert.ToInt32(drHourData["NotificationDialouts"].ToString());
                        inboundCalls = inboundCalls + Convert.ToInt32(drHourData["InboundCalls"].ToString());
                        trapDialouts = trapDialouts + Convert.ToInt32(drHourData["TRAPDialouts"].ToString());
                    }
                }
                DataRow hourRow;
                try
                {
                    // Hours with no matching rows still get a row with zero counts, so the table
                    // always receives 24 rows, Hour 1 to 24. For example, minute rows 5 and 40
                    // with InboundCalls 2 and 3 give Hour 1 an InboundCalls value of 5.
                    hourRow = pCallTrafficData.NewRow();
                    hourRow["Hour"] = i + 1;
                    hourRow["InboundCalls"] = inboundCalls.ToString();
                    hourRow["MWIDialouts"] = mwiDialouts.ToString();
                    hourRow["NotificationDialouts"] = notificationDialouts.ToString();
                    hourRow["TRAPDialouts"] = trapDialouts.ToString();
                    pCallTrafficData.Rows.Add(hourRow);
                }
                catch (Exception exp)
                {
                    Logger.Log("(error) while adding call traffic data into datatable in CallTrafficSummary on FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
            }
            UpdateGridForCallTraffic();
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = true));
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Folds per-minute PortAvailability rows into 24 hourly rows in pPortActivityData: the
        /// lowest MinLinesAvailableToTakeCalls and the highest MaxLinesInUse seen in each hour.
        /// </summary>
        private void PortActivitySummary()
        {
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = false));
            DataTable dtPortActivity = new DataTable();
            Logger.Log("[debug] Entering PortActivitySummary on 'Summary' page.", true, true, false, true, false, false, false);
            string SQLQuery = "Select Minute, MinLinesAvailableToTakeCalls, MaxLinesInUse from PortAvailability";
            DbFetchResultSqlLite dbFetchResult;
            try
            {
                dbFetchResult = SettingsSqliteDatabaseFunctions.FillDataTable(SQLQuery, out dtPortActivity);
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while loading port availability data from PortAvailability table in PortActivitySummary on FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (!dbFetchResult.Successful)
            {
                Logger.Log("(error) while fetchng port activity data from table PortAvailability in PortActivitySummary on Summary page. Error: " + dbFetchResult.ErrorDetails, true, true, false, false, true, false, false);
                Logger.Log(string.Format("[debug] Reading port availability data from table PortAvailability in PortActivitySummary on Summary page. Query={0}\nError={1}", dbFetchResult.SQLQuery, dbFetchResult.ErrorDetails), true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (dtPortActivity.Rows.Count == 0)
            {
                Logger.Log("No data found for port activity.", true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            InitializedPortAvailabilityDT();
            for (int i = 0; i < 24; i++)
            {
                // The minimum starts at 1000 and is lowered by each row, and the maximum starts at
                // 0 and is raised, so an hour with no rows shows 1000 and 0.
                int minLinesAvailableToTakeCalls = 1000;
                int maxLinesInUse = 0;
                int startMinute = i * 60;
                // Uses the same hourly minute window as CallTrafficSummary; for example, i=1
                // selects minutes 60 to 119.
                DataRow[] rowsSelected = dtPortActivity.Select("Minute >='" + startMinute.ToString().Trim() + "' AND Minute <='" + (startMinute + 59).ToString().Trim() + "'");
                if (rowsSelected.Length > 0)
                {
                    foreach (DataRow drHourData in rowsSelected)
                    {
                        // For example, rows with MinLinesAvailableToTakeCalls 4, 2 and 6 leave 2,
                        // and rows with MaxLinesInUse 1, 5 and 3 leave 5.
                        int currentMinLines = Convert.ToInt32(drHourData["minLinesAvailableToTakeCalls"].ToString());
                        if (currentMinLines < minLinesAvailableToTakeCalls)
                            minLinesAvailableToTakeCalls = currentMinLines;

                        int currentMaxLines = Convert.ToInt32(drHourData["MaxLinesInUse"].ToString());
                        if (currentMaxLines > maxLinesInUse)
                            maxLinesInUse = currentMaxLines;
                    }
                }
                DataRow hourRow;
                try
                {
                    // One row is added per hour whether or not any minute rows matched.
                    hourRow = pPortActivityData.NewRow();
                    hourRow["Hour"] = i + 1;
                    hourRow["MinLinesAvailableToTakeCalls"] = minLinesAvailableToTakeCalls.ToString();
                    hourRow["MaxLinesInUse"] = maxLinesInUse.ToString();
                    pPortActivityData.Rows.Add(hourRow);
                }
                catch (Exception exp)
                {
                    Logger.Log("(error) while adding port activity data into datatable in PortActivitySummary on FormSummary.cs. Error: " + exp.Message, true, true, false, false, true, false, false);
                    CloseSplashOnMainThread();
                    return;
                }
            }
            UpdateGridForPortActivity();
            BeginInvoke(new MethodInvoker(() => saveAsCSVToolStripMenuItem.Enabled = true));
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Binds pCallDistributionData to the grid and sets readable header text; if the form's
        /// handle does not exist yet, nothing is queued and the grid stays empty.
        /// </summary>
        private void UpdateGridForCallDistribution()
        {
            // This is called from the worker task, so the grid is changed on the UI thread through
            // BeginInvoke (under Mono InvokeRequired is false there while the form loads).
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                   {
                       // The data source is cleared first so that the grid is rebound to the table
                       // and regenerates its columns before the headers are renamed.
                       if (GridSummary.DataSource != null)
                       {
                           GridSummary.DataSource = null;
                       }
                       GridSummary.DataSource = pCallDistributionData;
                       // Column lookups by name need the query's column names; a missing column
                       // gives null here and throws.
                       GridSummary.Columns["PortName"].HeaderText = "Port Name";
                       GridSummary.Columns["InboundCalls"].HeaderText = "Inbound Calls";
                       GridSummary.Columns["MWIDialouts"].HeaderText = "MWI Dialouts";
                       GridSummary.Columns["NotificationDialouts"].HeaderText = "Notification Dialouts";
                       GridSummary.Columns["TRAPDialouts"].HeaderText = "TRAP Dialouts";
                       GridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                       GridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                       GridSummary.ColumnHeadersDefaultCellStyle.Font = new Font(GridSummary.Font, FontStyle.Bold);
                       GridSummary.ForceResize();
                   }));
        }
        /// <summary>
        /// Binds pPortTimeUsageData and sets its header text, in the same way as
        /// UpdateGridForCallDistribution.
        /// </summary>
        private void UpdateGridForPortTimeUsage()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                   {
                       if (GridSummary.DataSource != null)
                       {
                           GridSummary.DataSource = null;
                       }
                       GridSummary.DataSource = pPortTimeUsageData;
                       GridSummary.Columns["PortName"].HeaderText = "Port Name";
                       GridSummary.Columns["InboundCallSeconds"].HeaderText = "Inbound Call Seconds";
                       GridSummary.Columns["MWIDialoutSeconds"].HeaderText = "MWI Dialout Seconds";
                       GridSummary.Columns["NotificationDialoutSeconds"].HeaderText = "Notification Dialout Seconds";
                       GridSummary.Columns["TRAPDialoutSeconds"].HeaderText = "TRAP Dialout Seconds";
                       GridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                       GridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                       GridSummary.ColumnHeadersDefaultCellStyle.Font = new Font(GridSummary.Font, FontStyle.Bold);
                       GridSummary.ForceResize();
                   }));
        }
        /// <summary>
        /// Binds the hourly pCallTrafficData table, in the same way as the other grid updates.
        /// </summary>
        private void UpdateGridForCallTraffic()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                   {
                       if (GridSummary.DataSource != null)
                       {
                           GridSummary.DataSource = null;
                       }
                       GridSummary.DataSource = pCallTrafficData;
                       // The Hour column keeps its column name as header text.
                       GridSummary.Columns["InboundCalls"].HeaderText = "Inbound Calls";
                       GridSummary.Columns["MWIDialouts"].HeaderText = "MWI Dialouts";
                       GridSummary.Columns["NotificationDialouts"].HeaderText = "Notification Dialouts";
                       GridSummary.Columns["TRAPDialouts"].HeaderText = "TRAP Dialouts";
                       GridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                       GridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                       GridSummary.ColumnHeadersDefaultCellStyle.Font = new Font(GridSummary.Font, FontStyle.Bold);
                       GridSummary.ForceResize();
                   }));
        }
        /// <summary>
        /// Binds the hourly pPortActivityData table; only its two count columns are renamed.
        /// </summary>
        private void UpdateGridForPortActivity()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                   {
                       if (GridSummary.DataSource != null)
                       {
                           GridSummary.DataSource = null;
                       }
                       GridSummary.DataSource = pPortActivityData;
                       GridSummary.Columns["MinLinesAvailableToTakeCalls"].HeaderText = "Minimum Port Available To Take Calls";
                       GridSummary.Columns["MaxLinesInUse"].HeaderText = "Maximum Port In Use";
                       GridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                       GridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                       GridSummary.ColumnHeadersDefaultCellStyle.Font = new Font(GridSummary.Font, FontStyle.Bold);
                       GridSummary.ForceResize();
                   }));
        }
        /// <summary>
        /// Builds the full CSV path from the folder, a prefix chosen by _whichSelected and the
        /// current time, and returns an empty string when the save must stop.
        /// </summary>
        private string GenerateCSVFileName(string pCSVLocation)
        {
            StringBuilder csvFileName = new StringBuilder(pCSVLocation);
            string timeStamp;
            Logger.Log("[debug] Entering GenerateCSVFileName on 'Summary' page.", true, true, false, true, false, false, false);
            switch (_whichSelected)
            {
                case "TPCallDistribution":
                    csvFileName.Append("Call_Distribution_Summary_");
                    break;
                case "TPPortTimeUse":
                    csvFileName.Append("Port_Time_Use_Summary_");
                    break;
                case "TPCallTraffic":
                    csvFileName.Append("Call_Traffic_Summary_");
                    break;
                case "TPPortAvailability":
                    csvFileName.Append("Port_Availability_Summary_");
                    break;
                default:
                    Logger.Log("(error) invalid selection for CSV file generation for summary in GenerateCSVFileName on FormSummary.cs", true, true, false, false, true, false, false);
                    return string.Empty;
            }
            // The stamp has one-second resolution, giving names such as
            // Call_Traffic_Summary_yyyyMMdd_HH_mm_ss.csv; two saves within the same second produce
            // the same name and reach the overwrite prompt.
            timeStamp = string.Format("{0:yyyyMMdd_HH_mm_ss}", DateTime.Now);
            csvFileName.Append(timeStamp + ".csv");
            string fileName = Convert.ToString(csvFileName);
            // An existing file is deleted only after the user agrees; declining or a failed delete
            // returns an empty name.
            if (File.Exists(fileName))
            {
                if (MessageBox.Show("CSV file already exists. Do you want to over write it?", "CSV File Exists!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return string.Empty;
                }
                else
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception exp)
                    {
                        Logger.Log(string.Format("(error) unable to delete existing CSV file. File Name= [{0}], Error={1}", fileName, exp.Message), true, true, false, false, true, false, false);
                        return string.Empty;
                    }
                }
            }
            Logger.Log("CSV file: " + fileName, true, true, false, false, false, false, false);
            return fileName;
        }
        /// <summary>
        /// Runs on a worker task: writes a header line of column names, then one line per row with
        /// values joined by commas in column order. res becomes true only after every line was
        /// written and the writers were closed, and the splash is closed on every path.
        /// </summary>
        private void GenerateCSVReport(string pCSVFileName, DataTable dtSummary, out bool res)
        {
            res = false;
            StreamWriter csvFile = null;
            // Wraps the StreamWriter so that every write goes through a synchronized TextWriter.
            TextWriter textWriterThreadSafe = null;
            Logger.Log("[debug] Entering GenerateCSVReport on 'Summary' page.", true, true, false, true, false, false, false);
            try
            {
                // The false argument makes the StreamWriter overwrite any existing file instead of
                // appending to it.
                csvFile = new StreamWriter(pCSVFileName, false);
                textWriterThreadSafe = TextWriter.Synchronized(csvFile);
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while writing data to CSV file: " + pCSVFileName + "Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            string delimiter = "";
            StringBuilder csvLine = new StringBuilder();
            // The delimiter is empty before the first column and a comma after it, so no line
            // starts or ends with a comma.
            foreach (DataColumn col in dtSummary.Columns)
            {
                csvLine.Append(delimiter).Append(col.ColumnName);
                delimiter = ",";
            }
            try
            {
                textWriterThreadSafe.WriteLine(csvLine.ToString());
            }
            catch (Exception exp)
            {
                Logger.Log("(error) while writing data in to CSV file: " + pCSVFileName + ". Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            try
            {
                // Each value is appended through its string form, with no quoting or escaping.
                foreach (DataRow r in dtSummary.Rows)
                {
                    delimiter = "";
                    csvLine = new StringBuilder();
                    foreach (DataColumn col in dtSummary.Columns)
                    {
                        csvLine.Append(delimiter).Append(r[col.ColumnName]);
                        delimiter = ",";
                    }
                    textWriterThreadSafe.WriteLine(csvLine.ToString());
                }

            }
            catch (Exception exp)
            {
                Logger.Log("(error) while writing data to CSV file :" + pCSVFileName + " Error: " + exp.Message, true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            finally
            {
                // Closing the synchronized writer and then the StreamWriter flushes the buffered
                // lines to disk.
                if (textWriterThreadSafe != null)
                    textWriterThreadSafe.Close();
                if (csvFile != null)
                    csvFile.Close();
            }
            // Set before the splash is closed, so the save handler sees true as soon as ShowDialog
            // returns.
            res = true;
            CloseSplashOnMainThread();
        }
        /// <summary>
        /// Adds the five hourly columns, all typed as string, to pCallTrafficData; the table is
        /// created on first use.
        /// </summary>
        private void InitializedCallTrafficDT()
        {
            if (pCallTrafficData == null)
                pCallTrafficData = new DataTable();
            pCallTrafficData.Columns.Add("Hour", typeof(string));
            pCallTrafficData.Columns.Add("InboundCalls", typeof(string));
            pCallTrafficData.Columns.Add("MWIDialouts", typeof(string));
            pCallTrafficData.Columns.Add("NotificationDialouts", typeof(string));
            pCallTrafficData.Columns.Add("TRAPDialouts", typeof(string));
        }
        /// <summary>
        /// Adds the three hourly columns, all typed as string, to pPortActivityData; the table is
        /// created on first use.
        /// </summary>
        private void InitializedPortAvailabilityDT()
        {
            if (pPortActivityData == null)
                pPortActivityData = new DataTable();
            pPortActivityData.Columns.Add("Hour", typeof(string));
            pPortActivityData.Columns.Add("MinLinesAvailableToTakeCalls", typeof(string));
            pPortActivityData.Columns.Add("MaxLinesInUse", typeof(string));
        }
        /// <summary>
        /// Closes the splash on the thread that owns it, which ends the ShowDialog call in
        /// Summary_Load or in the save handler.
        /// </summary>
        private void CloseSplashOnMainThread()
        {
            // From a worker thread the method sends itself through Invoke and waits for it to run
            // on the splash's thread; on that thread it takes the else branch.
            if (_splashScreen.InvokeRequired)
            {
                MethodInvoker del = CloseSplashOnMainThread;
                _splashScreen.Invoke(del);
            }
            else
            {
                // Also reached from Summary_Load's default branch, where the splash was never
                // shown.
                _splashScreen.Close();
            }
        }
    }
}
