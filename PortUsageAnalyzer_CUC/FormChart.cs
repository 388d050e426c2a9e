/*
 * Shows four charts of port and call activity read from a local SQLite store, each on its own tab
 * page. On load the form reads which report tab is selected on the main form and builds only that
 * chart, and each check box on a tab rebuilds that tab's chart with the chosen series. Each
 * charting method first counts the rows in its summary table. When the table is empty, it starts a
 * background task that derives rows from RawPortData and inserts them, while a modal splash holds
 * the UI thread until the task closes it. The chart is then bound to the read-back table, and the
 * report name remembered at load also picks the chart for JPEG saving and printing. A static
 * reference hands out one shared instance through Default.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Calranex.Utility;
using System.Threading.Tasks;
using PortUsageAnalyzer_CUC.Properties;

namespace PortUsageAnalyzer_CUC
{
    //This form generates chart based on the requested data onto the form

    public class FormChart : Form
    {
        #region private members

        /// <summary>
        /// Shared instance returned by Default. It is set by the first constructor call or by
        /// Default. It is cleared by FormClosed (only when that handler was attached through
        /// Default), by Exit and by DisposeChartForm.
        /// </summary>
        private static FormChart _defaultInstance;
        /// <summary>
        /// Splash shown modally while a Generate method runs on a background task. The task closes
        /// it through CloseSplashOnMainThread, and that is what lets ShowDialog return. A form
        /// shown with ShowDialog is hidden rather than disposed on Close, so later calls can show
        /// this same instance again. Each charting method recreates it only if it is null.
        /// </summary>
        private FrmSplashScreen _splashScreenChart = new FrmSplashScreen();
        /// <summary>
        /// Name of the main form's tab selected at load, set once in FormChart_Load. It picks the
        /// chart for loading, saving and printing, and the check boxes never change it.
        /// </summary>
        private string _reportName;
        /// <summary>
        /// Long date string from the main form's date picker at load. It is used only in chart
        /// titles; the charted data is whatever the SQLite tables hold.
        /// </summary>
        private string _reportDate;
        #endregion

        #region designer members

        /// <summary>
        /// InitializeComponent here never assigns this container, so Dispose finds it null and
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        /// <summary>
        /// FormChart_Load selects tab pages by their Name strings through SelectTab. Renaming a
        /// page breaks that lookup without any compile error.
        /// </summary>
        private TabPage TPPortAvailability;
        /// <summary>
        /// The charting methods use each chart's Series by index. The order in which
        /// InitializeComponent adds the series therefore decides which column each index is bound
        /// to.
        /// </summary>
        private Chart chartPortAvailability;
        private TabPage TPCallDistribution;
        private Chart chartCallDistribution;
        private TabPage TPPortUsageTime;
        private Chart chartPortTimeUsage;
        private TabPage TPCallTraffic;
        private Chart chartCallTraffic;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private SplitContainer splitContainer1;
        /// <summary>
        /// This box and checkBoxBusyPorts are both checked at design time. Together they decide
        /// which of the two port availability series are enabled.
        /// </summary>
        private CheckBox checkBoxPortAvailable;
        private CheckBox checkBoxBusyPorts;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer4;
        /// <summary>
        /// Each of the four check boxes with this suffix toggles one series of
        /// chartCallDistribution. Its CheckedChanged rebuilds only that chart.
        /// </summary>
        private CheckBox ckbInboundCallCD;
        private CheckBox ckbTRAPDialoutsCD;
        private CheckBox ckbNotificationDialoutsCD;
        private CheckBox ckbMWIDialoutsCD;
        private SplitContainer splitContainer5;
        private SplitContainer splitContainer6;
        /// <summary>
        /// Each of the four check boxes with this suffix toggles one series of chartPortTimeUsage.
        /// Its CheckedChanged rebuilds only that chart.
        /// </summary>
        private CheckBox ckbInboundCallPUT;
        private CheckBox ckbTRAPDialoutsPUT;
        private SplitContainer splitContainer7;
        private CheckBox ckbNotificationDialoutsPUT;
        private CheckBox ckbMWIDialoutsPUT;
        private SplitContainer splitContainer8;
        private SplitContainer splitContainer9;
        /// <summary>
        /// Each of the four check boxes with this suffix toggles one series of chartCallTraffic.
        /// Its CheckedChanged rebuilds only that chart.
        /// </summary>
        private CheckBox ckbInboundCallCT;
        private CheckBox ckbTRAPDialoutsCT;
        private SplitContainer splitContainer10;
        private CheckBox ckbNotificationDialoutsCT;
        private CheckBox ckbMWIDialoutsCT;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveChartToJpegToolStripMenuItem;
        private ToolStripMenuItem printChartToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem1;
        /// <summary>
        /// The title, filter, file name and folder are set on every save, so only the dialog object
        /// comes from the designer.
        /// </summary>
        private SaveFileDialog saveJpegChartReport;
        private PrintDialog printDialog1;
        private ToolStripMenuItem showSummaryToolStripMenuItem;
        private StatusStrip statusStrip1;
        /// <summary>
        /// FormChart_Load fills this from the current server. The whole status strip is hidden when
        /// the server name is empty.
        /// </summary>
        private ToolStripStatusLabel ToolStripStatusLabelServerName;
        private ToolStripStatusLabel ToolStripStatusLabelVersion;

        #endregion

        //The requested data is generated and chart, then form is shown on the screen
        public FormChart()
        {
            // InitializeComponent attaches Load, so the chart work in FormChart_Load starts when
            // the form is first shown, not here.
            InitializeComponent();

            // A form created with new rather than through Default becomes the shared instance here
            // but gets no FormClosed handler. Closing it therefore leaves the reference set,
            // unless it is closed through Exit.
            if (_defaultInstance == null) _defaultInstance = this;
        }

        //Creates a singolton instance of the form
        public static FormChart Default
        {
            get
            {
                // The form is built lazily on first access, and again after any of the paths that
                // clear the reference.
                if (_defaultInstance == null)
                {
                    _defaultInstance = new FormChart();
                    // The handler is attached only to forms that Default creates. It clears the
                    // reference on close, so the next access gets a new, undisposed form.
                    _defaultInstance.FormClosed += DefaultInstanceFormClosed;

                }
                // The same object is returned on every access until something clears the
                // reference.
                return _defaultInstance;
            }

        }

        // the form is disposed when it is closed
        private static void DefaultInstanceFormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the static reference is cleared here; a form shown modelessly is disposed by
            // Close itself.
            _defaultInstance = null;
        }

        //The existing instance of the form is disposd
        public void DisposeChartForm()
        {
            // Only the static reference is cleared. The form is neither closed nor disposed here,
            // and the next Default call builds a new form.
            _defaultInstance = null;
        }

        //Chart is generated for the requested data for the requested chart.
        private void FormChart_Load(object sender, EventArgs e)
        {
            // The status strip shows the server name and version only when a server name is set.
            // Otherwise the strip is hidden instead of showing its designer placeholder text.
            if (!string.IsNullOrEmpty(GlobalItems.CurrentConnectionServer.DatabaseServerName))
            {
                ToolStripStatusLabelServerName.Text = GlobalItems.CurrentConnectionServer.DatabaseServerName;
                ToolStripStatusLabelVersion.Text = GlobalItems.CurrentConnectionServer.UnityVersionString;
            }
            else
                statusStrip1.Visible = false;

            // Keys on the main form's selected tab, not on this form's tab control. The tab is kept
            // for saving and printing, and the main form's day for the chart titles. The main-form
            // names match the local tab pages except TPPortTimeUse, which selects the local page
            // TPPortUsageTime.
            _reportName = Page1_MainForm.Default.TCMain.SelectedTab.Name;
            // ToLongDateString formats with the current culture, so the chart titles follow the
            // machine's date settings.
            _reportDate = Page1_MainForm.Default.datePicker.Value.ToLongDateString();
            // Only one chart is built on load. The other three tabs stay empty until a check box
            // on that tab is toggled and calls its charting method.
            switch (_reportName)
            {
                case "TPCallDistribution":
                    Logger.Log("    *** Generating chart for call distribution. ***", true, true, false, false, false, false, false);
                    ChartingCallDistribution();

                    //Select the respective tab page
                    tabControl1.SelectTab("TPCallDistribution");

                    break;

                case "TPPortTimeUse":
                    Logger.Log("    *** Generating chart for port time usage. ***", true, true, false, false, false, false, false);
                    ChartingPortTimeUsage();

                    //Select the respective tab page
                    tabControl1.SelectTab("TPPortUsageTime");

                    break;

                case "TPCallTraffic":
                    Logger.Log("    *** Generating chart for call traffic. ***", true, true, false, false, false, false, false);
                    ChartingCallTraffic();

                    //Select the respective tab page
                    tabControl1.SelectTab("TPCallTraffic");

                    break;

                case "TPPortAvailability":
                    Logger.Log("    *** Generating chart for port availability. ***", true, true, false, false, false, false, false);
                    ChartingPortAvailability();

                    //Select the respective tab page
                    tabControl1.SelectTab("TPPortAvailability");

                    break;

                default:
                    // An unknown tab name builds no chart and leaves the first designer tab
                    // selected. The completion line below is still logged.
                    Logger.Log(
                        "(error) invalid option selection for generating" +
                        " chart at the time of load in FormChart on FormChart.cs", true, true, false, false, true, false, false);
                    break;
            }

            Logger.Log("    *** Complete chart creation. ***", true, true, false, false, false, false, false);
        }
        
        //Chart is save as a JPEG image.
        private void SaveChartToJpegToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log("    *** Starting process to save chart as a JPEG image. ***", true, true, false, false, false, false, false);
            //Set path for saving the port availability report
            saveJpegChartReport.Title = "Select Location to Store Chart Image";
            // Only .jpg is offered, matching the ChartImageFormat.Jpeg used when writing the file.
            saveJpegChartReport.Filter = @"jpeg Image|*.jpg";
            saveJpegChartReport.DefaultExt = ".jpg";
            // The folder comes from the last save that got past the dialog, stored in settings
            // further down.
            saveJpegChartReport.InitialDirectory = Settings.Default.JpegFileLoation;

            string jpegFileName;
            // The timestamp makes each proposed name unique to the second. The format gives eight
            // date digits, then hour, minute and second as two digits each, joined by underscores.
            var timestamp = String.Format("{0:yyyyMMdd_HH_mm_ss}", DateTime.Now);

            // Saving, like printing, picks the chart from the main form's tab selected when this form
            // loaded. The file holds that chart whatever tab is showing on either form.
            switch (_reportName)
            {
                case "TPCallDistribution":
                    // The proposed name always uses the live server's DatabaseServerName, even
                    // when the chart title was built from PubServerName for backup data.
                    jpegFileName = "CallDistribution_" + GlobalItems.CurrentConnectionServer.DatabaseServerName + "_" + timestamp;
                    saveJpegChartReport.FileName = jpegFileName;
                    break;

                case "TPPortTimeUse":
                    jpegFileName = "PortTimeUse_" + GlobalItems.CurrentConnectionServer.DatabaseServerName + "_" + timestamp;
                    saveJpegChartReport.FileName = jpegFileName;
                    break;

                case "TPCallTraffic":
                    jpegFileName = "CallTraffic_" + GlobalItems.CurrentConnectionServer.DatabaseServerName + "_" + timestamp;
                    saveJpegChartReport.FileName = jpegFileName;
                    break;

                case "TPPortAvailability":
                    jpegFileName = "PortAvailability_" + GlobalItems.CurrentConnectionServer.DatabaseServerName + "_" + timestamp;
                    saveJpegChartReport.FileName = jpegFileName;
                    break;

                // With an unknown report name no file name is proposed, but the dialog still
                // opens. The write switch below then logs again and saves nothing.
                default:
                    Logger.Log("(error) invalid option selection while saving chart" +
                        " as a JPEG image in saveChartToJpegToolStripMenuItem_Click on FormChart.cs.", true, true, false, false, true, false, false);
                    break;
            }


            //Get the user input
            if (saveJpegChartReport.ShowDialog() == DialogResult.Cancel)
                return;

            // A dialog result other than Cancel that carries no file name is logged, and the save
            // ends before any setting is changed.
            if (string.IsNullOrEmpty(saveJpegChartReport.FileName))
            {
                Logger.Log("(error) empty file name passed." +
                           " Invalid file name for JPEG image.", true, true, false, false, true, false, false);
                return;
            }

            //Save jpeg file raw data location for future use
            var fileInfo = new System.IO.FileInfo(saveJpegChartReport.FileName);
            var directoryName = fileInfo.DirectoryName;
            Settings.Default.JpegFileLoation = directoryName;
            // Save writes the changed setting, so the dialog opens in this folder on later runs as
            // well.
            Settings.Default.Save();

            // A write error is shown to the user and ends the process without the completion line.
            try
            {
                // This switch repeats the one above, so the chart written matches the prefix of
                // the proposed file name.
                switch (_reportName)
                {
                    case "TPCallDistribution":
                        Logger.Log("    Storing call distribution chart as a JPEG image: " + saveJpegChartReport.FileName,
                            true, true, false, false, false, false, false);
                        // SaveImage renders the chart with the series its check boxes currently
                        // enable. If all boxes on that tab are unchecked, an empty chart is
                        // written.
                        chartCallDistribution.SaveImage(saveJpegChartReport.FileName, ChartImageFormat.Jpeg);
                        break;
                    case "TPPortTimeUse":
                        Logger.Log("    Storing port time usage chart as a JPEG image: " + saveJpegChartReport.FileName,
                            true, true, false, false, false, false, false);
                        chartPortTimeUsage.SaveImage(saveJpegChartReport.FileName, ChartImageFormat.Jpeg);
                        break;
                    case "TPCallTraffic":
                        Logger.Log("    Storing call traffic chart as a JPEG image: " + saveJpegChartReport.FileName,
                            true, true, false, false, false, false, false);
                        chartCallTraffic.SaveImage(saveJpegChartReport.FileName, ChartImageFormat.Jpeg);
                        break;
                    case "TPPortAvailability":
                        Logger.Log("    Storing port availabbility chart as a JPEG image: " + saveJpegChartReport.FileName,
                            true, true, false, false, false, false, false);
                        chartPortAvailability.SaveImage(saveJpegChartReport.FileName, ChartImageFormat.Jpeg);
                        break;
                    default:
                        Logger.Log("(error) invalid option selection while saving chart" +
                            " as a JPEG image in saveChartToJpegToolStripMenuItem_Click on FormChart.cs.", true, true, false, false, true, false, false);
                        break;
                }

            }
            catch (Exception exception)
            {
                Logger.Log("(error) while saivng chart as a JPEG image. Error: " + exception.Message, true, true, false, false, true, false, false);
                return;
            }
            Logger.Log("    *** Complete process for storing chart as a JPEG image.***", true, true, false, false, false, false, false);
        }

        //Chart for port availablity is refreshed based when port availability check is clicked.
        private void CheckBoxPortAvailable_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortAvailability();
        }

        //Chart for port availablity is refreshed based when busy ports check is clicked.
        private void CheckBoxBusyPorts_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortAvailability();
        }

        //Chart for call distribution is refreshed based when "inbound call" check is clicked.
        private void CkbInboundCallCd_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallDistribution();
        }

        //Chart for call distribution call is refreshed based when "Trap dialouts" check is clicked.
        private void CkbTrapDialoutsCd_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallDistribution();
        }

        //Chart for call distribution call is refreshed based when "notification dialouts" check is clicked.
        private void CkbNotificationDialoutsCd_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallDistribution();
        }

        //Chart for call distribution call is refreshed based when "mwi dialouts" check is clicked.
        private void CkbMwiDialoutsCd_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallDistribution();
        }

        //Chart for port time usage is refreshed based when "inbound call" check is clicked.
        private void CkbInboundCallPut_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortTimeUsage();
        }

        //Chart for port time usage is refreshed based when "Trap dialouts" check is clicked.
        private void CkbTrapDialoutsPut_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortTimeUsage();
        }

        //Chart for port time usage is refreshed based when "notification dialouts" check is clicked.
        private void CkbNotificationDialoutsPut_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortTimeUsage();
        }

        //Chart for port time usage is refreshed based when "mwi dialouts" check is clicked.
        private void CkbMwiDialoutsPut_CheckedChanged(object sender, EventArgs e)
        {
            ChartingPortTimeUsage();
        }

        //Chart for call traffic is refreshed based when "inbound call" check is clicked.
        private void CkbInboundCallCt_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallTraffic();
        }

        //Chart for call traffic is refreshed based when "trap dialouts" check is clicked.
        private void CkbTrapDialoutsCt_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallTraffic();
        }

        //Chart for call traffic is refreshed based when "notification dialouts" check is clicked.
        private void CkbNotificationDialoutsCt_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallTraffic();
        }

        //Chart for call traffic is refreshed based when "MWI dialouts" check is clicked.
        private void CkbMwiDialoutsCt_CheckedChanged(object sender, EventArgs e)
        {
            ChartingCallTraffic();
        }

        //Sends out the selected chart to the printer.
        private void PrintChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log("    *** Starting chart printing process. ***", true, true, false, false, false, false, false);

            //This creates PrintDocument object using the chart report
            var pd = new PrintDocument {DocumentName = "Prinitng chart report."};
            // The document uses the default printer and page settings. The PrintPage handler
            // decides which chart is drawn.
            try
            {
                // PrintPage is raised once per page. The handler never sets HasMorePages, which
                // defaults to false, so one page is printed.
                pd.PrintPage += PrintChartReport_PrintPage;

                //This executes the print document
                pd.Print();
            }
            catch (Exception exception)
            {
                // Errors from starting the job, such as no printer being installed, are logged
                // here. The completion line below is still written after them.
                Logger.Log("(error) while printing chart report in printChartToolStripMenuItem_Click on FormChart.cs. Error: " + exception.Message,
                    true, true, false, false, true, false, false);
            }

            Logger.Log("    *** Complete chart printing process. ***", true, true, false, false, false, false, false);
        }

        //printing process forwarded to chart object
        private void PrintChartReport_PrintPage(object sender, PrintPageEventArgs ev)
        {
            //setting page size
            var rectangle = new Rectangle(ev.MarginBounds.X, ev.MarginBounds.Y, ev.MarginBounds.Width, ev.MarginBounds.Height);


            // The chart is chosen from the main form's tab selected when this form loaded, as when saving.
            try
            {
                // PrintPaint draws the chart scaled into the page's margin bounds, so the printout
                // keeps the page margins whatever the chart's size on screen.
                switch (_reportName)
                {
                    case "TPCallDistribution":
                        Logger.Log("    Printing call distribution chart.", true, true, false, false, false, false, false);
                        chartCallDistribution.Printing.PrintPaint(ev.Graphics, rectangle);

                        break;

                    case "TPPortTimeUse":
                        Logger.Log("    Printing port time usage chart.", true, true, false, false, false, false, false);
                        chartPortTimeUsage.Printing.PrintPaint(ev.Graphics, rectangle);

                        break;

                    case "TPCallTraffic":
                        Logger.Log("    Printing call traffic chart.", true, true, false, false, false, false, false);
                        chartCallTraffic.Printing.PrintPaint(ev.Graphics, rectangle);

                        break;

                    case "TPPortAvailability":
                        Logger.Log("    Printing port availability chart.", true, true, false, false, false, false, false);
                        chartPortAvailability.Printing.PrintPaint(ev.Graphics, rectangle);

                        break;
                    // For an unknown report name nothing is drawn on the page; only this line is
                    // logged.
                    default:
                        Logger.Log("(error) invalid chart selection for printing report in PortAvailabilityChart_Load on PortAvailability.cs",
                            true, true, false, false, true, false, false);
                        break;
                }

            }
            catch (Exception exception)
            {
                // An error while drawing is caught here and does not reach the caller's catch, so
                // the print job still ends normally.
                Logger.Log("(error) while printing chart report in pd_PrintPage on FormChart.cs. Error: " + exception.Message,
                    true, true, false, false, true, false, false);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exit closes and so disposes the form. The reference is cleared here as well, so
            // Default builds a fresh form next time.
            _defaultInstance = null;
            Close();
        }

        //Show the About form when the user click on the About button
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show the About message
            using (var aboutBox = new AboutBox()) aboutBox.ShowDialog();
        }

        //Opens help file on Help button click"
        private void HelpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            GlobalItems.OpenHelpFile();
        }

        //Shows summary form when the user clicks on the summary button.
        private void ShowSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current summary form is hidden and its DisposeFormSummary is called before
            // Default is shown again. The summary goes through that reset each time this item is
            // chosen.
            if (FormSummary.Default != null)
            {
                FormSummary.Default.Hide();
                FormSummary.Default.DisposeFormSummary();
            }

            FormSummary.Default.Show();

        }

        #region generate chart functions

        //Generate the chart based on the selected report type. The chart is generated in its separate chart area.
        internal void ChartingPortAvailability()
        {
            // Runs on the UI thread, from Load and from both check boxes on its tab. Every return
            // path re-enables the controls that DisableAllControls turns off. The Y axis is capped
            // at the number of ports in LPortIdNameCollection, which is also the height of a full
            // stacked column: with 24 ports the axis runs to 24.
            Logger.Log("[debug] Entering ChartingPortAvailablity on 'Chart' page.", true, true, false, true, false, false, false);

            //Disable all controls
            DisableAllControls();

            //Connect the chart object to the database
            chartPortAvailability.DataSource = null;

            // IsLoadDataFromBackup only picks which server name the title shows. The data comes
            // from the same table either way.
            if (GlobalItems.IsLoadDataFromBackup)
            {
                chartPortAvailability.Titles["ChartTitle"].Text = "Connection Server: " + GlobalItems.PubServerName +
                   ". Port Availability Report for " + _reportDate;
            }
            else
            {
                chartPortAvailability.Titles["ChartTitle"].Text = "Connection Serve: " +
                    GlobalItems.CurrentConnectionServer.DatabaseServerName +
                   ". Port Availability Report for " + _reportDate;
            }


            //Setting the Y axis maximum value to an value found in the database
            chartPortAvailability.ChartAreas[0].AxisY.Maximum =
                Convert.ToDouble(GlobalItems.LPortIdNameCollection.Count);

            //Checking if the download data is present
            //there might be some differences in the data present in RawPortData and 
            //CaalDistribution tables, but not making any checks.

            int count;
            // A nonzero count means the table was filled by an earlier run. That table is charted
            // as it is, with no comparison against RawPortData.
            var sql = "Select Count(*) from PortAvailability";
            try
            {
                // Get total number of lines collected for this day
                count = SettingsSqliteDatabaseFunctions.GetCount(sql);
            }
            catch (Exception sqLite_exc)
            {
                Logger.Log("(error) while getting count from PortAvailability table in ChartingPortAvailablity on FormChart.cs. " +
                    "Error: " + sqLite_exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            // An empty table triggers generation. The Generate method runs on a thread-pool task
            // while ShowDialog keeps this method waiting and pumps messages for the splash. ret is
            // a captured local, and the task sets it before closing the splash, so ret holds the
            // task's result when ShowDialog returns.
            if (count < 1)
            {
                var ret = false;
                // The splash is recreated only if it was set to null. Otherwise the instance made
                // with the form is reused.
                if (_splashScreenChart == null) _splashScreenChart = new FrmSplashScreen();
                _splashScreenChart.SplashLabelText = "Generating Chart";
                Task.Factory.StartNew(() => GeneratePortAvailabilityData(out ret));

                _splashScreenChart.ShowDialog(this);

                // A false result means the task logged a failure. Rows it inserted before failing
                // stay in the table, so the next call's count finds them and charts them without
                // generating again.
                if (!ret)
                {
                    Logger.Log("(error) while generating port data in ChattingPortAvailability on FormChart.cs.",
                              true, true, false, false, true, false, false);
                    EnableAllControls();
                    return;
                }

            }

            // MINUTE is read as a count of minutes and turned into an hour and minute label below.
            // The two value columns feed the two stacked series.
            sql =
                "Select MINUTE, MinLinesAvailableToTakeCalls, MaxLinesInUse from PortAvailability";
            DataTable dt;
            DbFetchResultSqlLite res;
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out dt);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading port availability data from PortAvailabilty table in ChartingPortAvailablity on FormChart.cs. " +
                    "Error: " + exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            // FillDataTable can fail by throwing, handled above, or by returning an unsuccessful
            // result, handled here. Both paths return before dt is used.
            if (!res.Successful)
            {
                Logger.Log("(error) while fetching port availability data from PortAvailability table" +
                           $" in ChartingPortAvailablity on Chart page. Error: {res.ErrorDetails}",
                    true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading port availability data from PortAvailability table in ChartingPortAvailablity on Chart page. Query={res.SQLQuery}\n" +
                    $"Error={res.ErrorDetails}", true, true, false, true, false, false, false);
                EnableAllControls();
                return;
            }

            //verify if the collection of data is present
            if (dt.Rows.Count == 0)
            {
                Logger.Log("(error) no data found under PortAvailability table in ChartingPortAvailablity on FormChart.cs.",
                    true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Adding a column called Time to the datatable:
            //Time column contains the time in the format of Hours:Minutes
            var timeColumn = new DataColumn
            {
                ColumnName = "Time",
                DefaultValue = "",
                DataType = typeof(string)
            };
            // The added string column carries the X axis labels. Its default of an empty string
            // gives every row a value before the loop fills it in.
            dt.Columns.Add(timeColumn);

            //Loop Through each row of the data table and Calculate the Hour and Minute using the total Minutes

            foreach (DataRow dr in dt.Rows)
            {
                //Calculate the time in Hour:Minutes format
                dr.BeginEdit();
                
                // The row is read as "Minute" although the query names the column MINUTE; a
                // DataTable column lookup falls back to a case-insensitive match. A value of 7
                // becomes 0:07 and 1439 becomes 23:59, because only the minute part is padded.
                var ts = TimeSpan.FromMinutes(Convert.ToInt32(dr["Minute"].ToString()));
                var hour = ts.Hours.ToString();
                string minute;

                // Padding depends on the digit count: 5 minutes becomes 05, while 45 stays 45.
                if (ts.Minutes.ToString().Length == 1)
                    minute = "0" + ts.Minutes.ToString().Trim();
                else
                    minute = ts.Minutes.ToString();

                // BeginEdit and EndEdit bracket the change, so it is committed as one edit of the
                // row.
                dr["Time"] = hour + ":" + minute;
                dr.EndEdit();
            }

            //Connect the chart to the datatable
            chartPortAvailability.DataSource = dt;


            //Show the data in the graph for the checked data sets, for all unchecked hide the data

            //when ports available is true
            if (!checkBoxBusyPorts.Checked && checkBoxPortAvailable.Checked)
            {
                // Series 0 is Available Ports and series 1 is Busy Ports, in the order
                // InitializeComponent adds them.
                chartPortAvailability.Series[1].Enabled = false;  //busy ports is false
                chartPortAvailability.Series[0].Enabled = true; //value in XAXIS to indicate ports available
            }
            else
            {
                if (!checkBoxPortAvailable.Checked && checkBoxBusyPorts.Checked)
                {
                    chartPortAvailability.Series[0].Enabled = false;  //port available is false
                    chartPortAvailability.Series[1].Enabled = true; //value in XAXIS to indicate busy ports
                }
                else if (checkBoxBusyPorts.Checked && checkBoxPortAvailable.Checked)
                {
                    chartPortAvailability.Series[0].Enabled = true; //value in XAXIS to indicate ports available
                    chartPortAvailability.Series[1].Enabled = true; //value in XAXIS to indicate busy ports
                }
                else
                {
                    // With neither box checked, both series are hidden and the data source is
                    // dropped. The method returns before DataBind, leaving the chart empty.
                    chartPortAvailability.Series[0].Enabled = false; //value in XAXIS to indicate ports available
                    chartPortAvailability.Series[1].Enabled = false; //value in XAXIS to indicate busy ports
                    chartPortAvailability.DataSource = null;

                    //Enable all contols
                    EnableAllControls();
                    return;
                }
            }


            //Bind the value the chart series
            chartPortAvailability.Series[0].XValueMember = "Time";
            // Binding is by column name, so renaming a column in the SELECT, or the Time column
            // added above, breaks the bind.
            chartPortAvailability.Series[0].YValueMembers = "MinLinesAvailableToTakeCalls";
            chartPortAvailability.Series[1].XValueMember = "Time";
            chartPortAvailability.Series[1].YValueMembers = "MaxLinesInUse";

            //Setting names for the X and Y axis labels
            chartPortAvailability.ChartAreas[0].AxisX.Title = "Time";
            chartPortAvailability.ChartAreas[0].AxisY.Title = "Ports Available Or In Use";

            // Enables Zoom
            chartPortAvailability.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            // Zoom and cursor selection let the user drag a range on either axis to zoom into it.
            chartPortAvailability.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            chartPortAvailability.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartPortAvailability.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            //Fills up the graph
            chartPortAvailability.DataBind();

            //Enable all contols
            EnableAllControls();
        }

        //Generates data required to fill the chart for port availability
        private void GeneratePortAvailabilityData(out bool ret)
        {
            // Runs on a thread-pool task started from ChartingPortAvailability. It touches no
            // control except the splash, and closes that only through CloseSplashOnMainThread.
            // Every return path must call it, or the modal splash stays open and the caller never
            // resumes.
            ret = false;
            // ret starts false and becomes true only after the last minute is inserted, so any
            // early return reports failure to the caller.
            Logger.Log("[debug] Entering GeneratePortAvailabilityData on 'Chart' page.", true, true, false, true, false, false, false);

            DataTable dt;
            DbFetchResultSqlLite res;
            string sql;
            try
            {
                //Getting data from the RawPortData table
                sql = "Select PORT,CALLTYPE,SECONDS,STARTMINUTE,ENDMINUTE,LinesAvailableToTakeCalls," +
                    "LinesInUse from RawPortData";
                // All raw records are loaded into memory at once, and the minute loop below works
                // only on this table.
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out dt);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while getting data from RawPortData table in GeneratePortAvailabilityData" +
                    $" on Chart page. Error: {exc.Message}", true, true, false, false, true, false, false);

                //Loading of the splash form is always set to show before trigers this function
                //there has to be a means to turn of the loading form, in case of a failure on 
                //the data
                CloseSplashOnMainThread();
                return;
            }

            if (!res.Successful)
            {
                Logger.Log("(error) while fetching data from RawPortData table" +
                           $" in GeneratePortAvailabilityData on Chart page. Error: {res.ErrorDetails}",
                    true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading port availability data from RawPortData table in GeneratePortAvailabilityData on Chart page. Query={res.SQLQuery}\n" +
                    $"Error={res.ErrorDetails}", true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }

            // Without raw records there is no minute range, so the method stops before computing
            // MIN and MAX and inserts nothing.
            if (dt.Rows.Count == 0)
            {
                Logger.Log("(error) no port data found under RawPortData table in GeneratePortAvailabilityData on Chart page.",
                    true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }

            //Get the minimum value
            var start = Convert.ToInt16(dt.Compute("MIN(startminute)", string.Empty));
            // The range runs from the earliest start minute to the latest end minute, inclusive,
            // and each minute in it gets exactly one inserted row. If records start at 480 and the
            // last ends at 1020, minutes 480 through 1020 give 541 rows. Both values are converted
            // to Int16, so the loop counter i is a short.
            var end = Convert.ToInt16(dt.Compute("MAX(endminute)", string.Empty));

            // Select runs on this copy, and the rows imported into minuteTable come from it.
            var srd = dt.Copy();

            for (var i = start; i <= end; i++)
            {

                //Get the number of port in the summary
                var availablePortFinal = GlobalItems.LPortIdNameCollection.Count.ToString();
                // Each minute starts with availablePortFinal at the full port count and
                // busyPortFinal at 0. A minute without records keeps these values, so it is
                // charted as every port available and none busy.
                var busyPortFinal = "0";

                //Get the number of ports that satisfy the minute condition
                var minuteRows = srd.Select("STARTMINUTE ='" + i + "'");


                // Select compares STARTMINUTE with the quoted minute. A record is therefore
                // counted only in the minute it starts, and later minutes it spans find no row for
                // it.
                if (minuteRows.Length != 0)
                {
                    // Clone copies only the schema. ImportRow then fills minuteTable with this minute's
                    // records alone, so the tests and the distinct-port count below see one minute
                    // at a time.
                    var minuteTable = srd.Clone();
                    for (var k = 0; k <= minuteRows.Length - 1; k++)
                        minuteTable.ImportRow(minuteRows[k]);

                    //Get all the lines which has a status of 0 = lines not available
                    var notAvailableRows = minuteTable.Select("LinesAvailableToTakeCalls=0");
                    //Get all the lines which has a status of 0 = lines not in use
                    var notInUseRows = minuteTable.Select("LinesInUse=0");

                    // Both tests compare how many of the minute's records hold zero in a column
                    // with the minute's record count. Together the four branches cover every
                    // combination of the two equalities, so exactly one of them runs.
                    if (notAvailableRows.Length == minuteTable.Rows.Count && notInUseRows.Length == minuteTable.Rows.Count)
                    {
                        // 1. Both conditions are dead hence we create emtpy values here
                        availablePortFinal = "0";
                        busyPortFinal = "0";
                    }
                    else if (notAvailableRows.Length != minuteTable.Rows.Count && notInUseRows.Length == minuteTable.Rows.Count)
                    {
                        // 2. You got a case where there are no calls in use but the lines available is fluctuating
                        //Get all the number of ports used based on the port numbrs
                        var dtAnalogPorts = minuteTable.DefaultView.ToTable(true, "PORT");
                        // ToTable with distinct set to true keeps one row per PORT, so several
                        // records from the same port count once. With 24 ports and records from
                        // ports 2, 2 and 5, two ports are distinct and 22 are charted as
                        // available.
                        availablePortFinal = (GlobalItems.LPortIdNameCollection.Count - dtAnalogPorts.Rows.Count).ToString();
                        busyPortFinal = "0";
                    }
                    else if (notAvailableRows.Length == minuteTable.Rows.Count && notInUseRows.Length != minuteTable.Rows.Count)
                    {
                        // 3. You got a case where there are no lines available but the calls in use is fluctuating
                        var dtAnalogPorts = minuteTable.DefaultView.ToTable(true, "PORT");
                        // Here every record has zero lines available, so no port is charted as
                        // available and each distinct port counts as busy.
                        busyPortFinal = dtAnalogPorts.Rows.Count.ToString();
                        availablePortFinal = "0";
                    }
                    else if (notAvailableRows.Length != minuteTable.Rows.Count && notInUseRows.Length != minuteTable.Rows.Count)
                    {
                        // 4. You got a case where there are lines available and also calls in use
                        //Get all the number of ports used based on the port numbrs
                        var dtAnalogPorts = minuteTable.DefaultView.ToTable(true, "PORT");

                        // In this case the two values always add up to the port count, so the
                        // stacked column reaches the Y axis maximum. With 24 ports and 3 distinct
                        // ports, 21 are charted as available and 3 as busy.
                        availablePortFinal = (GlobalItems.LPortIdNameCollection.Count - dtAnalogPorts.Rows.Count).ToString();
                        busyPortFinal = dtAnalogPorts.Rows.Count.ToString();
                    }
                    //First = lines available to take outsider, Second = In use

                    // Insert into the PORTAVAILABILITY TABLE
                    try
                    {
                        //Inserting port availability data into the PortAvailablity table
                        sql = "INSERT INTO PORTAVAILABILITY (MINUTE, MinLinesAvailableToTakeCalls, " +
                              "MaxLinesInUse) VALUES (?,?,?)";
                        // The values fill the ? placeholders in column order: minute, then the
                        // available count, then the busy count.
                        res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql,
                            i.ToString(),
                            availablePortFinal, busyPortFinal);
                    }
                    catch (Exception sqLite_exc)
                    {
                        Logger.Log("(error) while adding port data into PortAvailabilty table" +
                            $" in GeneratePortAvailabilityData on Chart page. Error:{sqLite_exc.Message}", true, true, false, false, true, false, false);

                        //Loading of the splash form is always set to show before trigers this function
                        //there has to be a means to turn of the loading form, in case of a failure on 
                        //the data
                        CloseSplashOnMainThread();
                        return;
                    }

                    // A failed insert ends the run with ret still false. Minutes inserted before
                    // it stay in the table.
                    if (!res.Successful)
                    {
                        Logger.Log("(error) while inserting data into PortAvailabilty table" +
                                   $" in GeneratePortAvailabilityData on Chart page. Error: {res.ErrorDetails}" , true, true, false, false, true, false, false);
                        Logger.Log(
                            $"[debug] Inserting port availability data into PortAvailabilty table in GeneratePortAvailabilityData" +
                            $" on Chart page. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                            true, true, false, true, false, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }

                }
                else
                {
                    // No records found for this minute so enter default 0 values
                    try
                    {
                        sql = "INSERT INTO PORTAVAILABILITY (MINUTE, MinLinesAvailableToTakeCalls, " +
                              "MaxLinesInUse) VALUES (?,?,?)";
                        // This insert writes the values set at the top of the loop: the full port
                        // count as available and zero busy.
                        res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql,
                            i.ToString(), availablePortFinal, busyPortFinal);
                    }
                    catch (Exception sqLite_exc)
                    {
                        Logger.Log("(error) while adding port data into PortAvailabilty table in" +
                            $" GeneratePortAvailabilityData on Chart page. Error:{sqLite_exc.Message}", true, true, false, false, true, false, false);

                        CloseSplashOnMainThread();
                        return;
                    }

                    if (!res.Successful)
                    {
                        Logger.Log("(error) while inserting data in PortAvailabilty table in" +
                                   $" GeneratePortAvailabilityData on Chart page. Error:{res.ErrorDetails}",
                            true, true, false, false, true, false, false);
                        Logger.Log($"[debug] Inserting port availability default data into PortAvailabilty table in" +
                                   $" GeneratePortAvailabilityData on Chart page. Query={res.SQLQuery}\nError={res.ErrorDetails}", true, true, false, true, false, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }
                }
            }

            // Reached only after every minute from start to end has been inserted.
            ret = true;
            CloseSplashOnMainThread();
        }

        //Generate the chart based on the selected data. The chart is generated in its separate chart area.
        private void ChartingCallDistribution()
        {
            // Same cache-then-bind flow as ChartingPortAvailability, but with one bar stack per
            // port and no Time column.
            Logger.Log("[debug] Entering ChartingCallDistribution on 'Chart' page.", true, true, false, true, false, false, false);

            // Unlike ChartingPortAvailability, the title is set before the controls are disabled,
            // and the Y axis is left to scale itself.
            if (GlobalItems.IsLoadDataFromBackup)
            {
                chartCallDistribution.Titles["ChartTitle"].Text = "Connection Serve: " + GlobalItems.PubServerName +
                                                                  ". Call Distribution Report for " +
                                                                  _reportDate;
            }
            else
            {
                chartCallDistribution.Titles["ChartTitle"].Text = "Connection Serve: " + 
                    GlobalItems.CurrentConnectionServer.DatabaseServerName +
                                                                  ". Call Distribution Report for " +
                                                                  _reportDate;
            }

            //Disable all controls
            DisableAllControls();

            //Connect the chart object to the database
            chartCallDistribution.DataSource = null;

            int count;
            // Rows found here come from an earlier GenerateCallDistribution run and are charted
            // without generating again.
            var sql = "Select Count(*) from CallDistribution";
            try
            {
                // Check if data already present in CallDistribution table
                count = SettingsSqliteDatabaseFunctions.GetCount(sql);
            }
            catch (Exception sqLite_exc)
            {
                Logger.Log("(error) while getting count from CallDistribution table in ChartingCallDistribution on FormChart.cs. " +
                    "Error: " + sqLite_exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Get data and generate call distribution table
            if (count < 1)
            {
                var ret = false;
                if (_splashScreenChart == null) _splashScreenChart = new FrmSplashScreen();
                _splashScreenChart.SplashLabelText = "Generating Chart";
                // Same wait as in ChartingPortAvailability: ShowDialog returns only when the task
                // closes the splash, and ret then holds the task's result.
                Task.Factory.StartNew(() => GenerateCallDistribution(out ret));
                _splashScreenChart.ShowDialog(this);

                if (!ret)
                {
                    Logger.Log("(error) while generating call distribution data in ChartingCallDistribution on Chart page.",
                        true, true, false, false, true, false, false);
                    EnableAllControls();
                    return;
                }

            }

            // Port here is the 1-based position of the port in LPortIdNameCollection, as written
            // by GenerateCallDistribution. It is used as the X value.
            sql = "Select Port, PortName, InboundCalls, MWIDialouts, NotificationDialouts," +
                    "TRAPDialouts from CallDistribution";
            DataTable dt;
            DbFetchResultSqlLite res;
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out dt);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading call distribution data from CallDistribution table  " +
                    "in ChartingCallDistribution on Chart page. Error: " + exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            if (!res.Successful)
            {
                Logger.Log($"(error) while fetching call distribution data in ChartingCallDistribution on Chart page. Error: {res.ErrorDetails}",
                     true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading call distribution data in ChartingCallDistribution on Chart page. Query={res.SQLQuery}\n" +
                    $"Error={res.ErrorDetails}", true, true, false, true, false, false, false);
                EnableAllControls();
                return;
            }

            if (dt.Rows.Count == 0)
            {
                // The table is empty when no port in the collection had raw records. The method
                // then stops before binding.
                Logger.Log("(error) no call distribution data found under CallDistribution table.", true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Connect the chart to the datatable
            chartCallDistribution.DataSource = dt;

            //Show the data in the graph for the checked data sets, for all unchecked hide the data
            // Four series are added to the graph in the following order: Inbound Calls, MWI Dialouts
            // Notification Dialouts, Trap Dialouts

            if (ckbInboundCallCD.Checked) chartCallDistribution.Series[0].Enabled = true;
            else chartCallDistribution.Series[0].Enabled = false;

            // Series 1 is MWI Dialouts and series 3 is TRAP Dialouts, by the order
            // InitializeComponent adds them, although the check boxes sit in a different order on
            // the tab.
            if (ckbMWIDialoutsCD.Checked) chartCallDistribution.Series[1].Enabled = true;
            else chartCallDistribution.Series[1].Enabled = false;

            if (ckbNotificationDialoutsCD.Checked) chartCallDistribution.Series[2].Enabled = true;
            else chartCallDistribution.Series[2].Enabled = false;

            if (ckbTRAPDialoutsCD.Checked) chartCallDistribution.Series[3].Enabled = true;
            else chartCallDistribution.Series[3].Enabled = false;

            //There is no need to generate table if all the checkboxes are unchecked
            if (!ckbInboundCallCD.Checked && !ckbMWIDialoutsCD.Checked &&
            !ckbNotificationDialoutsCD.Checked && !ckbTRAPDialoutsCD.Checked)
            {
                // With no series checked, the method clears the data source and returns before
                // DataBind, leaving the chart empty.
                chartCallDistribution.Series[0].Enabled = false;
                chartCallDistribution.Series[1].Enabled = false;
                chartCallDistribution.Series[2].Enabled = false;
                chartCallDistribution.Series[3].Enabled = false;

                //Connect the chart object to the database
                chartCallDistribution.DataSource = null;

                //Enable all controls
                EnableAllControls();
                return;
            }

            //Bind the chart series against appropriate data
            chartCallDistribution.Series[0].XValueMember = "Port";
            // Every series uses Port as X, so a port's four counts stack in a single column.
            chartCallDistribution.Series[0].YValueMembers = "InboundCalls";
            chartCallDistribution.Series[1].XValueMember = "Port";
            chartCallDistribution.Series[1].YValueMembers = "MWIDialouts";
            chartCallDistribution.Series[2].XValueMember = "Port";
            chartCallDistribution.Series[2].YValueMembers = "NotificationDialouts";
            chartCallDistribution.Series[3].XValueMember = "Port";
            chartCallDistribution.Series[3].YValueMembers = "TRAPDialouts";

            //Setting names for the X and Y axis labels
            chartCallDistribution.ChartAreas[0].AxisX.Title = "Ports";
            chartCallDistribution.ChartAreas[0].AxisY.Title = "Number of calls";

            // Enables Zoom
            chartCallDistribution.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartCallDistribution.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            chartCallDistribution.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartCallDistribution.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            //Starting the X axis from 1
            chartCallDistribution.ChartAreas[0].AxisX.Minimum = 1;
            // The maximum is the highest port position read back; ports without records have no row.
            chartCallDistribution.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(dt.Compute("MAX(Port)", ""));

            // DataBind pulls values from the DataTable set as DataSource into the series, through
            // the members bound above.
            chartCallDistribution.DataBind();

            //Enable all controls
            EnableAllControls();

        }

        //Generates data required to fill the chart for call distribution
        private void GenerateCallDistribution(out bool ret)
        {
            // Runs on a thread-pool task started by ChartingCallDistribution. Like
            // GeneratePortAvailabilityData, it must call CloseSplashOnMainThread on every return
            // so the caller's modal splash closes. ret becomes true only after every port has been
            // processed.
            ret = false;
            Logger.Log("[debug] Entering GenerateCallDistribution on 'Chart' page.", true, true, false, true, false, false, false);

            DataTable sqr;
            DbFetchResultSqlLite res;
            var sql = "Select PORT,CALLTYPE,SECONDS,STARTMINUTE,ENDMINUTE,LinesAvailableToTakeCalls," +
                      "LinesInUse from RawPortData";
            try
            {
                //Getting data from the RawPortData table
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out sqr);
            }
            catch (Exception exc)
            {
                Logger.Log($"(error) while getting data from RawPortData table in GenerateCallDistribution on Chart page. Error: {exc.Message}",
                    true, true, false, false, true, false, false);

                CloseSplashOnMainThread();
                return;
            }

            if (!res.Successful)
            {
                Logger.Log("(error) while fetching data from RawPortData table" +
                           $" in GenerateCallDistribution on Chart page. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading call distribution into CALLDISTRIBUTION table in GenerateCallDistribution" +
                    $" on Chart page.. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                    true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }

            // With no raw records nothing is inserted and CallDistribution stays empty, so the
            // caller's next count check runs generation again.
            if (sqr.Rows.Count == 0)
            {
                Logger.Log("(error) no port data found under RawPortData table in GenerateCallDistribution on Chart page.",
                    true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }

            //Process RawPortData to extract data for inserting into the CallDistribution table
            sql = "INSERT INTO CALLDISTRIBUTION (Port, PortName, InboundCalls, MWIDialouts, NotificationDialouts," +
                      "TRAPDialouts) VALUES (?,?,?,?,?,?)";
            // The loop walks the port collection rather than the raw rows, so only ports listed
            // there can appear in the chart. The inserted Port value is the loop position plus
            // one, not the port number used for filtering.
            for (var i = 0; GlobalItems.LPortIdNameCollection.Count > i; i++)
            {
                //Variables to record the number of occurances of each call type
                var countNotification = 0;
                var countMWI = 0;
                var countInboundCalls = 0;
                var countTRAP = 0;

                //Get port name
                var portName = GlobalItems.LPortIdNameCollection[i].PortName;

                // Rows are matched on the collection entry's PortNumber. A port with no raw
                // records gets no CallDistribution row at all.
                var portRows = sqr.Select("Port=" + GlobalItems.LPortIdNameCollection[i].PortNumber);
                if (portRows.Length != 0)
                {
                    //Accumulate total for each call type
                    foreach (var sdr in portRows)
                    {
                        // Find CALLTYPE 1 - Inbound Call, 3 - Notification Dialout, 4 - MWI Dialout, 5 - TRAP Dialout
                        switch (Convert.ToInt16(sdr["CallType"]))
                        {
                            // Only types 1, 3, 4 and 5 are counted; types 0 and 2 are skipped
                            // without logging. For a port whose rows have types 1, 1, 4 and 2, the
                            // inserted counts are 2 inbound, 1 MWI, 0 notification and 0 TRAP.
                            case 0:
                                break; // Unknown
                            case 2:
                                break; // Ignored
                            case 1:
                                countInboundCalls += 1;
                                break; // Inbound
                            case 3:
                                countNotification += 1;
                                break; // Notification
                            case 4:
                                countMWI += 1;
                                break; // MWI
                            case 5:
                                countTRAP += 1;
                                break; // Trap Dialout
                            // An unknown call type is logged without failing the run, so the
                            // port's other records still count.
                            default:
                                Logger.Log("(error) invalid call type found in GenerateCallDistribution on Chart page.",
                                    true, true, false, false, false, false, false);
                                break;
                        }
                    }

                    // Insert into the CALLDISTRIBUTION TABLE
                    //Inserting call distribution data into the CallDistribution table
                    try
                    {

                        // Values follow the INSERT column order: position, name, then the inbound,
                        // MWI, notification and TRAP counts. This is the same order the chart's
                        // series use.
                        res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql, i + 1, portName,
                            countInboundCalls.ToString(), countMWI.ToString(), countNotification.ToString(),
                            countTRAP.ToString());
                    }
                    catch (Exception sqLite_exc)
                    {
                        Logger.Log("(error) while inserting call distribution data into CALLDISTRIBUTION table" +
                            $" in GenerateCallDistribution on Chart page. Error:{sqLite_exc.Message}" , true, true, false, false, true, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }

                    // An unsuccessful insert ends the run with ret false. Rows already written for
                    // earlier ports remain in the table.
                    if (!res.Successful)
                    {
                        Logger.Log("(error) while inserting call distribution data into CALLDISTRIBUTION table" +
                                   $" in GenerateCallDistribution on Chart page. Error:{res.ErrorDetails}" , true, true, false, false, true, false, false);
                        Logger.Log("[debug] Inserting call distribution data into CALLDISTRIBUTION table" +
                                   $" in GenerateCallDistribution on Chart page. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                            true, true, false, true, false, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }
                }

            }

            ret = true;
            CloseSplashOnMainThread();
        }

        //Generate the chart based on the requested data type. The chart is generated in its separate chart area.
        private void ChartingPortTimeUsage()
        {
            // Same flow as ChartingCallDistribution but against PortTimeUsage, charting total
            // seconds per call type instead of call counts.
            Logger.Log("[debug] Entering ChartingPortTimeUsage on 'Chart' page.", true, true, false, true, false, false, false);

            //Disable all controls
            DisableAllControls();

            if (GlobalItems.IsLoadDataFromBackup)
            {
                chartPortTimeUsage.Titles["ChartTitle"].Text = "Connection Server " + GlobalItems.PubServerName +
                   ". Port Time Usage Report for " + _reportDate;
            }
            else
            {
                chartPortTimeUsage.Titles["ChartTitle"].Text = "Connection Serve: " +
                    GlobalItems.CurrentConnectionServer.DatabaseServerName +
                                                               ". Port Time Usage Report for " +
                                                               _reportDate;
            }

            //Connect the chart object to the database
            chartPortTimeUsage.DataSource = null;

            int count;
            // A populated PortTimeUsage table is reused as it is; only an empty one triggers
            // GeneratePortTimeUsage.
            var sql = "Select Count(*) from PortTimeUsage";
            try
            {
                // Check if data already present in PortTimeUsage table
                count = SettingsSqliteDatabaseFunctions.GetCount(sql);
            }
            catch (Exception sqLite_exc)
            {
                Logger.Log("(error) while getting count from PortTimeUsage table in ChartingPortTimeUsage on FormChart.cs. " +
                    "Error: " + sqLite_exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }
            
            //Get data and generate port time usage table
            if (count < 1)
            {
                //Get port time usage data and insert into table
                var ret = false;
                if (_splashScreenChart == null) _splashScreenChart = new FrmSplashScreen();
                _splashScreenChart.SplashLabelText = "Generating Chart";
                // The task writes ret through the captured local. It sets ret before closing the
                // splash, so the check below sees its final value.
                Task.Factory.StartNew(() => GeneratePortTimeUsage(out ret));
                _splashScreenChart.ShowDialog(this);

                if (!ret)
                {
                    Logger.Log("(error) while generating port time usage data in ChartingPortTimeUsage on Chart page.",
                              true, true, false, false, true, false, false);
                    EnableAllControls();
                    return;
                }
            }
            // The count columns are read along with the seconds columns, but only the seconds
            // columns are bound to series below.
            sql = "Select Port, PortName, InboundCalls, MWIDialouts, NotificationDialouts," +
                    "TRAPDialouts, InboundCallSeconds, MWIDialoutSeconds, NotificationDialoutSeconds, TRAPDialoutSeconds " +
                    " from PortTimeUsage";
            DataTable dt;
            DbFetchResultSqlLite res;
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out dt);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading port time usage data from PortTimeUsage table" +
                    " in ChartingPortTimeUsage on Chart. Error: " + exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            if (!res.Successful)
            {
                Logger.Log("(error) while fetching port time usage data from PortTimeUsage table" +
                           $" in ChartingPortTimeUsage on Chart. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading port time usage data from PortTimeUsage table" +
                    $" in ChartingPortTimeUsage on Chart. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                    true, true, false, true, false, false, false);
                EnableAllControls();
                return;
            }

            if (dt.Rows.Count == 0)
            {
                Logger.Log("(error) no port time usage data found under PortTimeUsage table.", true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Connect the chart to the datatable
            chartPortTimeUsage.DataSource = dt;

            //Show the data in the graph for the checked data sets, for all unchecked hide the data
            // Four series are added to the graph in the following order: Inbound Calls, MWI Dialouts
            // Notification Dialouts, Trap Dialouts

            if (ckbInboundCallPUT.Checked) chartPortTimeUsage.Series[0].Enabled = true;
            else chartPortTimeUsage.Series[0].Enabled = false;
            // Series 1 is MWI, 2 is Notification and 3 is TRAP, by the order InitializeComponent
            // adds them.
            if (ckbMWIDialoutsPUT.Checked) chartPortTimeUsage.Series[1].Enabled = true;
            else chartPortTimeUsage.Series[1].Enabled = false;
            if (ckbNotificationDialoutsPUT.Checked) chartPortTimeUsage.Series[2].Enabled = true;
            else chartPortTimeUsage.Series[2].Enabled = false;
            if (ckbTRAPDialoutsPUT.Checked) chartPortTimeUsage.Series[3].Enabled = true;
            else chartPortTimeUsage.Series[3].Enabled = false;

            //There is no need to generate table if all the checkboxes are unchecked
            if (!ckbInboundCallPUT.Checked && !ckbMWIDialoutsPUT.Checked &&
            !ckbNotificationDialoutsPUT.Checked && !ckbTRAPDialoutsPUT.Checked)
            {
                chartPortTimeUsage.Series[0].Enabled = false;
                chartPortTimeUsage.Series[1].Enabled = false;
                chartPortTimeUsage.Series[2].Enabled = false;
                chartPortTimeUsage.Series[3].Enabled = false;

                //Connect the chart object to the database
                chartPortTimeUsage.DataSource = null;

                //Enable all controls
                EnableAllControls();
                return;
            }

            //Bind the chart series againt approrpiate data
            chartPortTimeUsage.Series[0].XValueMember = "Port";
            // The Y values are the summed Seconds per call type. Each column's height is the
            // port's total seconds across the checked types.
            chartPortTimeUsage.Series[0].YValueMembers = "InboundCallSeconds";
            chartPortTimeUsage.Series[1].XValueMember = "Port";
            chartPortTimeUsage.Series[1].YValueMembers = "MWIDialoutSeconds";
            chartPortTimeUsage.Series[2].XValueMember = "Port";
            chartPortTimeUsage.Series[2].YValueMembers = "NotificationDialoutSeconds";
            chartPortTimeUsage.Series[3].XValueMember = "Port";
            chartPortTimeUsage.Series[3].YValueMembers = "TRAPDialoutSeconds";

            //Setting names for the X and Y axis labels
            chartPortTimeUsage.ChartAreas[0].AxisX.Title = "Ports";
            chartPortTimeUsage.ChartAreas[0].AxisY.Title = "Time (Seconds)";

            // Enables Zoom
            chartPortTimeUsage.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartPortTimeUsage.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            chartPortTimeUsage.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartPortTimeUsage.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            //Starting the X axis from 1
            chartPortTimeUsage.ChartAreas[0].AxisX.Minimum = 1;
            // The maximum is the highest port position read back; ports without records have no row.
            chartPortTimeUsage.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(dt.Compute("MAX(Port)", ""));

            chartPortTimeUsage.DataBind();

            //Enable all controls
            EnableAllControls();
        }

        //Generates data required to fill the chart for port time usage
        private void GeneratePortTimeUsage(out bool ret)
        {
            // Same per-port walk as GenerateCallDistribution, with a seconds total kept for each
            // counted call type. Every return closes the splash so the caller's ShowDialog ends.
            ret = false;
            Logger.Log("[debug] Entering GeneratePortTimeUsage on 'Chart' page.", true, true, false, true, false, false, false);

            //Get data from RawPortData table
            DataTable sqr;
            DbFetchResultSqlLite res;
            var sql = "Select PORT,CALLTYPE,SECONDS,STARTMINUTE,ENDMINUTE,LinesAvailableToTakeCalls," +
                      "LinesInUse from RawPortData";
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out sqr);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading data from RawPortData table" +
                    $" in GeneratePortTimeUsage on Chart page. Error: {exc.Message}" , true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (!res.Successful)
            {
                Logger.Log("(error) while getting data from RawPortData table" +
                           $" in GeneratePortTimeUsage on Chart page. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading port time usage data from RawPortData table" +
                    $" in GeneratePortTimeUsage on Chart page. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                    true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }

            // With no raw records nothing is inserted, so the empty PortTimeUsage table makes the
            // next charting call generate again.
            if (sqr.Rows.Count == 0)
            {
                Logger.Log("(error) no port data found under RawPortData table in GeneratePortTimeUsage on Chart.",
                    true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            //Process RawPortData to extract data for inserting into the PortTimeUsage table
            sql = "INSERT INTO PortTimeUsage (Port, PortName, InboundCalls, MWIDialouts, NotificationDialouts," +
                      "TRAPDialouts, InboundCallSeconds, MWIDialoutSeconds, NotificationDialoutSeconds, TRAPDialoutSeconds) VALUES (?,?,?,?,?,?,?,?,?,?)";
            // The inserted Port is the collection position plus one. Ports without raw records are
            // skipped, so the chart's X range can have gaps.
            for (var i = 0; GlobalItems.LPortIdNameCollection.Count > i; i++)
            {
                //Variables to record the number of occurances of each call type
                var countNotification = 0;
                var countMWI = 0;
                var countInboundCalls = 0;
                var countTRAP = 0;
                var countSecInboundCalls = 0;
                var countSecNotification = 0;
                var countSecMWI = 0;
                var countSecTRAP = 0;

                //Get port name
                var portName = GlobalItems.LPortIdNameCollection[i].PortName;

                var portRows = sqr.Select("Port=" + GlobalItems.LPortIdNameCollection[i].PortNumber);
                if (portRows.Length != 0)
                {
                    //Accumulate total for each call type
                    foreach (var sdr in portRows)
                    {
                        // Find CALLTYPE 1 - Inbound Call, 3 - Notification Dialout, 4 - MWI Dialout, 5 - TRAP Dialout
                        switch (Convert.ToInt16(sdr["CallType"]))
                        {
                            // For a port with two type 1 records of 30 and 45 seconds,
                            // InboundCalls is 2 and InboundCallSeconds is 75. Types 0 and 2 add to
                            // neither the counts nor the seconds.
                            case 0:
                                break; // Unknown
                            case 2:
                                break; // Ignored
                            case 1:
                                countInboundCalls += 1;
                                // Seconds are summed as Int32, one total per port and call type.
                                countSecInboundCalls += Convert.ToInt32(sdr["Seconds"]);
                                break; // Inbound
                            case 3:
                                countNotification += 1;
                                countSecNotification += Convert.ToInt32(sdr["Seconds"]);
                                break; // Notification
                            case 4:
                                countMWI += 1;
                                countSecMWI += Convert.ToInt32(sdr["Seconds"]);
                                break; // MWI
                            case 5:
                                countTRAP += 1;
                                countSecTRAP += Convert.ToInt32(sdr["Seconds"]);
                                break; // Trap Dialout
                            default:
                                Logger.Log("(error) invalid call type found in GeneratePortTimeUsage on Chart page.",
                                    true, true, false, false, false, false, false);
                                break;
                        }
                    }

                    // Insert into the PortTimeUsage TABLE
                    try
                    {
                        // Ten values fill the ten placeholders: position, name, four counts, then
                        // four second totals. Each group is in inbound, MWI, notification, TRAP
                        // order.
                        res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql, i + 1,
                            portName, countInboundCalls.ToString(), countMWI.ToString(), countNotification.ToString(),
                            countTRAP.ToString(), countSecInboundCalls.ToString(), countSecMWI.ToString(),
                            countSecNotification.ToString(), countSecTRAP.ToString());
                    }
                    catch (Exception sqLite_exc)
                    {
                        Logger.Log(
                            $"(error) while inserting data in PortTimeUsage table in GeneratePortTimeUsage on Chart. Error: {sqLite_exc.Message}",
                            true, true, false, false, true, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }

                    if (!res.Successful)
                    {
                        Logger.Log("(error) while adding data in PortTimeUsage table" +
                                   $" in GeneratePortTimeUsage on Chart. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                        Logger.Log($"[debug] Inserting port time usage data into PortTimeUsage table in GeneratePortTimeUsage on Chart." +
                            $" Query={res.SQLQuery}\nError={res.ErrorDetails}",
                            true, true, false, true, false, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }
                }
            }

            ret = true;
            CloseSplashOnMainThread();
        }

        //Generate the chart based on the requested headers. The chart is generated in its separate chart area.
        private void ChartingCallTraffic()
        {
            // Same flow as ChartingPortAvailability on a per-minute X axis, but with four
            // call-type series instead of two port series and no fixed Y maximum.
            Logger.Log("[debug] Entering ChartingCallTraffic on 'Chart' page.", true, true, false, true, false, false, false);
            if (GlobalItems.IsLoadDataFromBackup)
            {
                chartCallTraffic.Titles["ChartTitle"].Text = "Connection Serve: " + GlobalItems.PubServerName +
                           ". Call Traffic Report for " + _reportDate;
            }
            else
            {
                chartCallTraffic.Titles["ChartTitle"].Text = "Connection Serve: " +                                                              GlobalItems.CurrentConnectionServer.DatabaseServerName +
                           ". Call Traffic Report for " +
                           _reportDate;
            }
            //Disable all controls
            DisableAllControls();

            //Connect the chart object to the database
            chartCallTraffic.DataSource = null;

            int count;
            // A populated CallTraffic table is charted as it is; GenerateCallTraffic runs only
            // when the table is empty.
            var sql = "Select Count(*) from CallTraffic";
            try
            {
                // Check if data already present in CallTraffic table
                count = SettingsSqliteDatabaseFunctions.GetCount(sql);
            }
            catch (Exception sqLite_exc)
            {
                Logger.Log("(error) while getting count from CallTraffic table in ChartingCallTraffic on FormChart.cs. " +
                    "Error: " + sqLite_exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Get call traffic data and insert into table
            if (count < 1)
            {
                var ret = false;
                if (_splashScreenChart == null) _splashScreenChart = new FrmSplashScreen();
                _splashScreenChart.SplashLabelText = "Generating Chart";
                // Same modal wait as the other charting methods: this method resumes only when the
                // task closes the splash.
                Task.Factory.StartNew(() => GenerateCallTraffic(out ret));
                _splashScreenChart.ShowDialog(this);

                if (!ret)
                {
                    Logger.Log("(error) while generating call traffic data in ChartingCallTraffic on Chart page.",
                        true, true, false, false, true, false, false);
                    EnableAllControls();
                    return;
                }
            }

            //Get data from the table
            sql = "Select Minute, InboundCalls, MWIDialouts, NotificationDialouts," +
                    "TRAPDialouts from CallTraffic";
            DataTable dt;
            DbFetchResultSqlLite res;
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out dt);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading call traffic data from CallTraffic table " +
                    "in ChartingCallTraffic on Chart. Error: " + exc.Message, true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            if (!res.Successful)
            {
                Logger.Log("(error) while fetching call traffic data from CallTraffic table" +
                           $" in ChartingCallTraffic on Chart. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                Logger.Log($"[debug] Reading call traffic data from CallTraffic table" +
                    $" in ChartingCallTraffic on Chart. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                    true, true, false, true, false, false, false);
                EnableAllControls();
                return;
            }

            if (dt.Rows.Count == 0)
            {
                Logger.Log("(error) no call traffic data found under CallTraffic table.", true, true, false, false, true, false, false);
                EnableAllControls();
                return;
            }

            //Create a new column called "Time" and Add it to the dataset.

            var timeColumn = new DataColumn
            {
                ColumnName = "Time",
                DefaultValue = "",
                DataType = typeof(string)
            };
            // The labels are added after the read, so CallTraffic itself stores only the minute
            // number.
            dt.Columns.Add(timeColumn);

            //Loop Through each row of the data table and Calculate the Hour and Minute using the total Minutes

            foreach (DataRow dr in dt.Rows)
            {
                //Calculate the time in Hour:Minutes format
                dr.BeginEdit();

                // Same Hour:Minute conversion as in ChartingPortAvailability: 605 becomes "10:05",
                // and minutes of 1440 or more wrap because Hours drops whole days.
                var ts = TimeSpan.FromMinutes(Convert.ToInt32(dr["Minute"].ToString()));
                var hour = ts.Hours.ToString();
                string minute;

                if (ts.Minutes.ToString().Length == 1)
                    minute = "0" + ts.Minutes.ToString().Trim();
                else
                    minute = ts.Minutes.ToString();

                dr["Time"] = hour + ":" + minute;
                dr.EndEdit();
            }

            //Connect the chart to the datatable
            chartCallTraffic.DataSource = dt;

            //Show the data in the graph for the checked data sets, for all unchecked hide the data
            // Four series are added to the graph in the following order: Inbound Calls, MWI Dialouts
            // Notification Dialouts, Trap Dialouts

            if (ckbInboundCallCT.Checked) chartCallTraffic.Series[0].Enabled = true;
            else chartCallTraffic.Series[0].Enabled = false;
            // The index order is Inbound, MWI, Notification, TRAP, as InitializeComponent adds the
            // series.
            if (ckbMWIDialoutsCT.Checked) chartCallTraffic.Series[1].Enabled = true;
            else chartCallTraffic.Series[1].Enabled = false;
            if (ckbNotificationDialoutsCT.Checked) chartCallTraffic.Series[2].Enabled = true;
            else chartCallTraffic.Series[2].Enabled = false;
            if (ckbTRAPDialoutsCT.Checked) chartCallTraffic.Series[3].Enabled = true;
            else chartCallTraffic.Series[3].Enabled = false;

            //There is no need to generate table if all the checkboxes are unchecked
            if (!ckbInboundCallCT.Checked && !ckbMWIDialoutsCT.Checked &&
            !ckbNotificationDialoutsCT.Checked && !ckbTRAPDialoutsCT.Checked)
            {
                chartCallTraffic.Series[0].Enabled = false;
                chartCallTraffic.Series[1].Enabled = false;
                chartCallTraffic.Series[2].Enabled = false;
                chartCallTraffic.Series[3].Enabled = false;

                //Connect the chart object to the database
                chartCallTraffic.DataSource = null;

                //Enable all controls
                EnableAllControls();
                return;
            }


            //Bind the chart series against appropriate data
            chartCallTraffic.Series[0].XValueMember = "Time";
            // All four series share the Time label as X, giving one point per stored minute.
            chartCallTraffic.Series[0].YValueMembers = "InboundCalls";
            chartCallTraffic.Series[1].XValueMember = "Time";
            chartCallTraffic.Series[1].YValueMembers = "MWIDialouts";
            chartCallTraffic.Series[2].XValueMember = "Time";
            chartCallTraffic.Series[2].YValueMembers = "NotificationDialouts";
            chartCallTraffic.Series[3].XValueMember = "Time";
            chartCallTraffic.Series[3].YValueMembers = "TRAPDialouts";

            //Setting names for the X and Y axis labels
            chartCallTraffic.ChartAreas[0].AxisX.Title = "Time";
            chartCallTraffic.ChartAreas[0].AxisY.Title = "Number of calls";

            // Enables Zoom
            chartCallTraffic.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartCallTraffic.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            chartCallTraffic.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartCallTraffic.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // The X values are strings, so the chart places points in the order of the table rows
            // rather than by numeric value.
            chartCallTraffic.DataBind();

            //Enable all controls
            EnableAllControls();
        }

        //Generates data required to fill the chart for call traffic
        private void GenerateCallTraffic(out bool ret)
        {
            // Runs on a thread-pool task started by ChartingCallTraffic. It writes one CallTraffic
            // row for each minute from the earliest start minute to the latest end minute,
            // counting records by the minute they start. It closes the splash on every return.
            ret = false;
            Logger.Log("[debug] Entering GenerateCallTraffic on 'Chart' page.", true, true, false, true, false, false, false);

            //Get data from RawPortData table
            DataTable sqr;
            DbFetchResultSqlLite res;
            var sql = "Select PORT,CALLTYPE,SECONDS,STARTMINUTE,ENDMINUTE,LinesAvailableToTakeCalls," +
                      "LinesInUse from RawPortData";
            try
            {
                res = SettingsSqliteDatabaseFunctions.FillDataTable(sql, out sqr);
            }
            catch (Exception exc)
            {
                Logger.Log("(error) while reading data from RawPortData table" +
                    $" in GenerateCallTraffic on Chart page. Error: {exc.Message}" , true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            if (!res.Successful)
            {
                Logger.Log("(error) while reading data from RawPortData table" +
                           $" in GenerateCallTraffic on Chart page. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                Logger.Log( $"[debug] Reading call traffic data from RawPortData table" +
                    $" in GenerateCallTraffic on Chart page. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                    true, true, false, true, false, false, false);
                CloseSplashOnMainThread();
                return;
            }

            // With no raw records nothing is inserted, so the empty CallTraffic table makes the
            // next charting call generate again.
            if (sqr.Rows.Count == 0)
            {
                Logger.Log("(error) no port data found under RawPortData table in GenerateCallTraffic on Chart page.",
                    true, true, false, false, true, false, false);
                CloseSplashOnMainThread();
                return;
            }
            //Get the minimum value
            int start = Convert.ToInt16(sqr.Compute("MIN(startminute)", string.Empty));
            // The Int16 results are widened to int here, unlike in GeneratePortAvailabilityData,
            // where the loop counter stays a short. Records from 480 with a last end of 1020 give
            // 541 inserted minutes.
            int end = Convert.ToInt16(sqr.Compute("MAX(endminute)", string.Empty));

            //Process RawPortData to extract data for inserting into the CallTraffic table
            sql = "INSERT INTO CallTraffic (MINUTE, InboundCalls, MWIDialouts, NotificationDialouts," +
                      "TRAPDialouts) VALUES (?,?,?,?,?)";
            // The counters reset at the top of each minute, so each inserted row holds only that
            // minute's records.
            for (var i = start; i <= end; i++)
            {
                //Variables to record the number of occurances of each call type
                var countNotification = 0;
                var countMWI = 0;
                var countInboundCalls = 0;
                var countTRAP = 0;

                // A fresh copy of all raw rows is made for every minute before Select runs on it.
                var srd = sqr.Copy();

                // The minute is matched as a quoted value. A record is counted in the minute it
                // starts and not in later minutes it spans.
                var minuteRows = srd.Select("STARTMINUTE ='" + i + "'");


                if (minuteRows.Length != 0)
                {
                    foreach (var sdr in minuteRows)
                    {
                        // Find CALLTYPE 1 - Inbound Call, 3 - Notification Dialout, 4 - MWI Dialout, 5 - TRAP Dialout
                        switch (Convert.ToInt16(sdr["CallType"]))
                        {
                            // For a minute with records of types 1, 1 and 3, the row written is
                            // inbound 2, MWI 0, notification 1 and TRAP 0. Types 0 and 2 change no
                            // count.
                            case 1:
                                countInboundCalls += 1;
                                break; // Inbound
                            case 3:
                                countNotification += 1;
                                break; // Notification
                            case 4:
                                countMWI += 1;
                                break; // MWI
                            case 5:
                                countTRAP += 1;
                                break; // Trap Dialout
                            case 0:
                                break; // Unknown
                            case 2:
                                break; // Ignored
                            default:
                                Logger.Log("(error) invalid call type found in GenerateCallTraffic on Chart page.",
                                    true, true, false, false, false, false, false);
                                break;
                        }

                        // Only the minute's last record inserts the row, so it holds the minute's full totals.
                        if (sdr != minuteRows[minuteRows.Length - 1]) continue;

                        // Insert into the CALLTRAFFIC TABLE
                        //Inserting call traffic data

                        try
                        {
                            // The test above compares row references, so the insert runs once per
                            // minute, after the last matched record, even when that record's type
                            // is not counted.
                            res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql,
                                i.ToString(), countInboundCalls.ToString(), countMWI.ToString(),
                                countNotification.ToString(), countTRAP.ToString());
                        }
                        catch (Exception sqLite_exc)
                        {
                            Logger.Log($"(error) while inserting data in CallTraffic table in GenerateCallTraffic on Chart. Error: {sqLite_exc.Message}",
                                true, true, false, false, true, false, false);
                            CloseSplashOnMainThread();
                            return;
                        }
                        if (!res.Successful)
                        {
                            Logger.Log($"(error) while inserting data in CallTraffic table in GenerateCallTraffic on Chart. Error: {res.ErrorDetails}",
                                true, true, false, false, true, false, false);
                            Logger.Log($"[debug] Inserting call traffic data into CallTraffic table in GenerateCallTraffic on Chart. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                                true, true, false, true, false, false, false);
                            CloseSplashOnMainThread();
                            return;
                        }
                    }
                }
                else
                {
                    // No records found for this minute so enter default 0 values
                    try
                    {
                        // The counters are still zero here, so a minute without starting records
                        // is stored with all four counts at 0.
                        res = SettingsSqliteDatabaseFunctions.ExecuteNonQuery(sql, 
                            i.ToString(), countInboundCalls.ToString(), countMWI.ToString(),
                            countNotification.ToString(), countTRAP.ToString());
                     }
                    catch (Exception sqLite_exc)
                    {
                        Logger.Log("(error) while inserting data in CallTraffic table" +
                            $" in GenerateCallTraffic on Chart page. Error: {sqLite_exc.Message}" , true, true, false, false, true, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }
                    if(!res.Successful)
                    {
                        Logger.Log("(error) while inserting data in CallTraffic table" +
                                   $" in GenerateCallTraffic on Chart page. Error: {res.ErrorDetails}", true, true, false, false, true, false, false);
                        Logger.Log($"[debug] Inserting call traffic default data into CallTraffic table" +
                            $" in GenerateCallTraffic on Chart. Query={res.SQLQuery}\nError={res.ErrorDetails}",
                            true, true, false, true, false, false, false);
                        CloseSplashOnMainThread();
                        return;
                    }
                }

            }

            // Reached only after every minute in the range has been inserted.
            ret = true;
            CloseSplashOnMainThread();
        }

        /// <summary>
        /// Lets a background Generate method close the splash. From another thread, Invoke runs
        /// this same method on the splash's UI thread and waits for it to finish. That call finds
        /// InvokeRequired false and closes the form, which ends the ShowDialog the charting method
        /// is waiting on.
        /// </summary>
        private void CloseSplashOnMainThread()
        {
            if (_splashScreenChart.InvokeRequired)
            {
                MethodInvoker d = CloseSplashOnMainThread;
                _splashScreenChart.Invoke(d);
            }
            else
            {
                _splashScreenChart.Close();
            }
        }

        //Disables all controls on the form
        private void DisableAllControls()
        {
            // Turns off the menu items and every series check box on all four tabs. No second
            // rebuild, save, print or summary can then start while a chart is built, even though
            // ShowDialog keeps pumping messages during generation.
            saveChartToJpegToolStripMenuItem.Enabled = false;
            printChartToolStripMenuItem.Enabled = false;
            showSummaryToolStripMenuItem.Enabled = false;
            checkBoxBusyPorts.Enabled = false;
            checkBoxPortAvailable.Enabled = false;
            ckbInboundCallCD.Enabled = false;
            ckbTRAPDialoutsCD.Enabled = false;
            ckbNotificationDialoutsCD.Enabled = false;
            ckbMWIDialoutsCD.Enabled = false;
            ckbInboundCallCT.Enabled = false;
            ckbNotificationDialoutsCT.Enabled = false;
            ckbTRAPDialoutsCT.Enabled = false;
            ckbMWIDialoutsCT.Enabled = false;
            ckbInboundCallPUT.Enabled = false;
            ckbMWIDialoutsPUT.Enabled = false;
            ckbNotificationDialoutsPUT.Enabled = false;
            ckbTRAPDialoutsPUT.Enabled = false;

            // Refresh repaints at once, so the disabled state shows before the long work that
            // follows.
            Refresh();
        }

        //Enables all controls on the form
        private void EnableAllControls()
        {
            // Re-enables the same controls that DisableAllControls turns off. Each charting method
            // calls it on every return path, the early ones included.
            saveChartToJpegToolStripMenuItem.Enabled = true;
            printChartToolStripMenuItem.Enabled = true;
            showSummaryToolStripMenuItem.Enabled = true;
            checkBoxBusyPorts.Enabled = true;
            checkBoxPortAvailable.Enabled = true;
            ckbInboundCallCD.Enabled = true;
            ckbTRAPDialoutsCD.Enabled = true;
            ckbNotificationDialoutsCD.Enabled = true;
            ckbMWIDialoutsCD.Enabled = true;
            ckbInboundCallCT.Enabled = true;
            ckbNotificationDialoutsCT.Enabled = true;
            ckbTRAPDialoutsCT.Enabled = true;
            ckbMWIDialoutsCT.Enabled = true;
            ckbInboundCallPUT.Enabled = true;
            ckbMWIDialoutsPUT.Enabled = true;
            ckbNotificationDialoutsPUT.Enabled = true;
            ckbTRAPDialoutsPUT.Enabled = true;
        }

        #endregion

        #region designer code

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists; base.Dispose then disposes the form and
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Each chart gets one area named ChartArea1, one legend and a
        /// title named ChartTitle, which the charting methods look up by that name. Series are
        /// added in the index order the charting methods rely on. The port availability, call
        /// distribution and port time usage series use stacked columns, while the call traffic
        /// series set no chart type. Every check box is set to checked before its CheckedChanged
        /// handler is attached, so building the form starts no chart work.
        /// </summary>
        private void InitializeComponent()
        {
            var chartArea1 = new ChartArea();
            var legend1 = new Legend();
            var series1 = new Series();
            var series2 = new Series();
            var title1 = new Title();
            var chartArea2 = new ChartArea();
            var legend2 = new Legend();
            var series3 = new Series();
            var series4 = new Series();
            var series5 = new Series();
            var series6 = new Series();
            var title2 = new Title();
            var chartArea3 = new ChartArea();
            var legend3 = new Legend();
            var series7 = new Series();
            var series8 = new Series();
            var series9 = new Series();
            var series10 = new Series();
            var title3 = new Title();
            var chartArea4 = new ChartArea();
            var legend4 = new Legend();
            var series11 = new Series();
            var series12 = new Series();
            var series13 = new Series();
            var series14 = new Series();
            var title4 = new Title();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChart));
            tabControl1 = new TabControl();
            TPPortAvailability = new TabPage();
            groupBox1 = new GroupBox();
            splitContainer1 = new SplitContainer();
            checkBoxPortAvailable = new CheckBox();
            checkBoxBusyPorts = new CheckBox();
            chartPortAvailability = new Chart();
            TPCallDistribution = new TabPage();
            groupBox2 = new GroupBox();
            splitContainer2 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            ckbInboundCallCD = new CheckBox();
            ckbTRAPDialoutsCD = new CheckBox();
            splitContainer4 = new SplitContainer();
            ckbNotificationDialoutsCD = new CheckBox();
            ckbMWIDialoutsCD = new CheckBox();
            chartCallDistribution = new Chart();
            TPPortUsageTime = new TabPage();
            groupBox3 = new GroupBox();
            splitContainer5 = new SplitContainer();
            splitContainer6 = new SplitContainer();
            ckbInboundCallPUT = new CheckBox();
            ckbTRAPDialoutsPUT = new CheckBox();
            splitContainer7 = new SplitContainer();
            ckbNotificationDialoutsPUT = new CheckBox();
            ckbMWIDialoutsPUT = new CheckBox();
            chartPortTimeUsage = new Chart();
            TPCallTraffic = new TabPage();
            groupBox4 = new GroupBox();
            splitContainer8 = new SplitContainer();
            splitContainer9 = new SplitContainer();
            ckbInboundCallCT = new CheckBox();
            ckbTRAPDialoutsCT = new CheckBox();
            splitContainer10 = new SplitContainer();
            ckbNotificationDialoutsCT = new CheckBox();
            ckbMWIDialoutsCT = new CheckBox();
            chartCallTraffic = new Chart();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveChartToJpegToolStripMenuItem = new ToolStripMenuItem();
            printChartToolStripMenuItem = new ToolStripMenuItem();
            showSummaryToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem1 = new ToolStripMenuItem();
            saveJpegChartReport = new SaveFileDialog();
            printDialog1 = new PrintDialog();
            statusStrip1 = new StatusStrip();
            ToolStripStatusLabelServerName = new ToolStripStatusLabel();
            ToolStripStatusLabelVersion = new ToolStripStatusLabel();
            tabControl1.SuspendLayout();
            TPPortAvailability.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartPortAvailability).BeginInit();
            TPCallDistribution.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer4).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartCallDistribution).BeginInit();
            TPPortUsageTime.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer5).BeginInit();
            splitContainer5.Panel1.SuspendLayout();
            splitContainer5.Panel2.SuspendLayout();
            splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer6).BeginInit();
            splitContainer6.Panel1.SuspendLayout();
            splitContainer6.Panel2.SuspendLayout();
            splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer7).BeginInit();
            splitContainer7.Panel1.SuspendLayout();
            splitContainer7.Panel2.SuspendLayout();
            splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartPortTimeUsage).BeginInit();
            TPCallTraffic.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer8).BeginInit();
            splitContainer8.Panel1.SuspendLayout();
            splitContainer8.Panel2.SuspendLayout();
            splitContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer9).BeginInit();
            splitContainer9.Panel1.SuspendLayout();
            splitContainer9.Panel2.SuspendLayout();
            splitContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer10).BeginInit();
            splitContainer10.Panel1.SuspendLayout();
            splitContainer10.Panel2.SuspendLayout();
            splitContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartCallTraffic).BeginInit();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(TPPortAvailability);
            tabControl1.Controls.Add(TPCallDistribution);
            tabControl1.Controls.Add(TPPortUsageTime);
            tabControl1.Controls.Add(TPCallTraffic);
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(656, 444);
            tabControl1.TabIndex = 1;
            // 
            // TPPortAvailability
            // 
            TPPortAvailability.Controls.Add(groupBox1);
            TPPortAvailability.Controls.Add(chartPortAvailability);
            TPPortAvailability.Location = new Point(4, 22);
            TPPortAvailability.Name = "TPPortAvailability";
            TPPortAvailability.Padding = new Padding(3);
            TPPortAvailability.Size = new Size(648, 418);
            TPPortAvailability.TabIndex = 0;
            TPPortAvailability.Text = "Port Availability";
            TPPortAvailability.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(splitContainer1);
            groupBox1.Location = new Point(4, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(638, 53);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select data in chart";
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(4, 19);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(checkBoxPortAvailable);
            splitContainer1.Panel2.Controls.Add(checkBoxBusyPorts);
            splitContainer1.Size = new Size(631, 27);
            splitContainer1.SplitterDistance = 271;
            splitContainer1.TabIndex = 3;
            // 
            // checkBoxPortAvailable
            // 
            checkBoxPortAvailable.AutoSize = true;
            checkBoxPortAvailable.Checked = true;
            checkBoxPortAvailable.CheckState = CheckState.Checked;
            checkBoxPortAvailable.Location = new Point(18, 5);
            checkBoxPortAvailable.Name = "checkBoxPortAvailable";
            checkBoxPortAvailable.Size = new Size(155, 17);
            checkBoxPortAvailable.TabIndex = 1;
            checkBoxPortAvailable.Text = "Ports available to take calls";
            checkBoxPortAvailable.UseVisualStyleBackColor = true;
            checkBoxPortAvailable.CheckedChanged += CheckBoxPortAvailable_CheckedChanged;
            // 
            // checkBoxBusyPorts
            // 
            checkBoxBusyPorts.AutoSize = true;
            checkBoxBusyPorts.Checked = true;
            checkBoxBusyPorts.CheckState = CheckState.Checked;
            checkBoxBusyPorts.Location = new Point(13, 5);
            checkBoxBusyPorts.Name = "checkBoxBusyPorts";
            checkBoxBusyPorts.Size = new Size(76, 17);
            checkBoxBusyPorts.TabIndex = 2;
            checkBoxBusyPorts.Text = "Busy Ports";
            checkBoxBusyPorts.UseVisualStyleBackColor = true;
            checkBoxBusyPorts.CheckedChanged += CheckBoxBusyPorts_CheckedChanged;
            // 
            // chartPortAvailability
            // 
            chartPortAvailability.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartPortAvailability.BackSecondaryColor = Color.White;
            chartArea1.Name = "ChartArea1";
            chartPortAvailability.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            chartPortAvailability.Legends.Add(legend1);
            chartPortAvailability.Location = new Point(5, 65);
            chartPortAvailability.Name = "chartPortAvailability";
            series1.BorderColor = Color.CornflowerBlue;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.StackedColumn;
            series1.Legend = "Legend1";
            series1.Name = "Available Ports";
            series1.YValuesPerPoint = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.StackedColumn;
            series2.Legend = "Legend1";
            series2.Name = "Busy Ports";
            series2.YValuesPerPoint = 2;
            chartPortAvailability.Series.Add(series1);
            chartPortAvailability.Series.Add(series2);
            chartPortAvailability.Size = new Size(637, 350);
            chartPortAvailability.TabIndex = 0;
            chartPortAvailability.Text = "chart1";
            title1.Name = "ChartTitle";
            chartPortAvailability.Titles.Add(title1);
            // 
            // TPCallDistribution
            // 
            TPCallDistribution.Controls.Add(groupBox2);
            TPCallDistribution.Controls.Add(chartCallDistribution);
            TPCallDistribution.Location = new Point(4, 22);
            TPCallDistribution.Name = "TPCallDistribution";
            TPCallDistribution.Padding = new Padding(3);
            TPCallDistribution.Size = new Size(648, 418);
            TPCallDistribution.TabIndex = 1;
            TPCallDistribution.Text = "Call Distribution";
            TPCallDistribution.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(splitContainer2);
            groupBox2.Location = new Point(4, 6);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(638, 53);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Select data in chart";
            // 
            // splitContainer2
            // 
            splitContainer2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.Location = new Point(5, 13);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(splitContainer3);
            splitContainer2.Panel2.Controls.Add(splitContainer4);
            splitContainer2.Size = new Size(620, 34);
            splitContainer2.SplitterDistance = 304;
            splitContainer2.TabIndex = 4;
            // 
            // splitContainer3
            // 
            splitContainer3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(ckbInboundCallCD);
            splitContainer3.Panel2.Controls.Add(ckbTRAPDialoutsCD);
            splitContainer3.Size = new Size(304, 34);
            splitContainer3.SplitterDistance = 141;
            splitContainer3.TabIndex = 0;
            // 
            // ckbInboundCallCD
            // 
            ckbInboundCallCD.AutoSize = true;
            ckbInboundCallCD.Checked = true;
            ckbInboundCallCD.CheckState = CheckState.Checked;
            ckbInboundCallCD.Location = new Point(11, 9);
            ckbInboundCallCD.Name = "ckbInboundCallCD";
            ckbInboundCallCD.Size = new Size(85, 17);
            ckbInboundCallCD.TabIndex = 1;
            ckbInboundCallCD.Text = "Inbound Call";
            ckbInboundCallCD.UseVisualStyleBackColor = true;
            ckbInboundCallCD.CheckedChanged += CkbInboundCallCd_CheckedChanged;
            // 
            // ckbTRAPDialoutsCD
            // 
            ckbTRAPDialoutsCD.AutoSize = true;
            ckbTRAPDialoutsCD.Checked = true;
            ckbTRAPDialoutsCD.CheckState = CheckState.Checked;
            ckbTRAPDialoutsCD.Location = new Point(9, 9);
            ckbTRAPDialoutsCD.Name = "ckbTRAPDialoutsCD";
            ckbTRAPDialoutsCD.Size = new Size(96, 17);
            ckbTRAPDialoutsCD.TabIndex = 2;
            ckbTRAPDialoutsCD.Text = "TRAP Dialouts";
            ckbTRAPDialoutsCD.UseVisualStyleBackColor = true;
            ckbTRAPDialoutsCD.CheckedChanged += CkbTrapDialoutsCd_CheckedChanged;
            // 
            // splitContainer4
            // 
            splitContainer4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer4.IsSplitterFixed = true;
            splitContainer4.Location = new Point(0, 0);
            splitContainer4.Name = "splitContainer4";
            splitContainer4.Panel1.Controls.Add(ckbNotificationDialoutsCD);
            splitContainer4.Panel2.Controls.Add(ckbMWIDialoutsCD);
            splitContainer4.Size = new Size(312, 34);
            splitContainer4.SplitterDistance = 148;
            splitContainer4.TabIndex = 0;
            // 
            // ckbNotificationDialoutsCD
            // 
            ckbNotificationDialoutsCD.AutoSize = true;
            ckbNotificationDialoutsCD.Checked = true;
            ckbNotificationDialoutsCD.CheckState = CheckState.Checked;
            ckbNotificationDialoutsCD.Location = new Point(7, 9);
            ckbNotificationDialoutsCD.Name = "ckbNotificationDialoutsCD";
            ckbNotificationDialoutsCD.Size = new Size(120, 17);
            ckbNotificationDialoutsCD.TabIndex = 3;
            ckbNotificationDialoutsCD.Text = "Notification Dialouts";
            ckbNotificationDialoutsCD.UseVisualStyleBackColor = true;
            ckbNotificationDialoutsCD.CheckedChanged += CkbNotificationDialoutsCd_CheckedChanged;
            // 
            // ckbMWIDialoutsCD
            // 
            ckbMWIDialoutsCD.AutoSize = true;
            ckbMWIDialoutsCD.Checked = true;
            ckbMWIDialoutsCD.CheckState = CheckState.Checked;
            ckbMWIDialoutsCD.Location = new Point(8, 9);
            ckbMWIDialoutsCD.Name = "ckbMWIDialoutsCD";
            ckbMWIDialoutsCD.Size = new Size(90, 17);
            ckbMWIDialoutsCD.TabIndex = 4;
            ckbMWIDialoutsCD.Text = "MWI Dialouts";
            ckbMWIDialoutsCD.UseVisualStyleBackColor = true;
            ckbMWIDialoutsCD.CheckedChanged += CkbMwiDialoutsCd_CheckedChanged;
            // 
            // chartCallDistribution
            // 
            chartCallDistribution.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea2.Name = "ChartArea1";
            chartCallDistribution.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            chartCallDistribution.Legends.Add(legend2);
            chartCallDistribution.Location = new Point(5, 65);
            chartCallDistribution.Name = "chartCallDistribution";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.StackedColumn;
            series3.Legend = "Legend1";
            series3.Name = "Inbound Calls";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = SeriesChartType.StackedColumn;
            series4.Legend = "Legend1";
            series4.Name = "MWI Dialouts";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = SeriesChartType.StackedColumn;
            series5.Legend = "Legend1";
            series5.Name = "Notification Dialouts";
            series6.ChartArea = "ChartArea1";
            series6.ChartType = SeriesChartType.StackedColumn;
            series6.Legend = "Legend1";
            series6.Name = "TRAP Dialouts";
            chartCallDistribution.Series.Add(series3);
            chartCallDistribution.Series.Add(series4);
            chartCallDistribution.Series.Add(series5);
            chartCallDistribution.Series.Add(series6);
            chartCallDistribution.Size = new Size(637, 350);
            chartCallDistribution.TabIndex = 0;
            chartCallDistribution.Text = "chart1";
            title2.Name = "ChartTitle";
            chartCallDistribution.Titles.Add(title2);
            // 
            // TPPortUsageTime
            // 
            TPPortUsageTime.Controls.Add(groupBox3);
            TPPortUsageTime.Controls.Add(chartPortTimeUsage);
            TPPortUsageTime.Location = new Point(4, 22);
            TPPortUsageTime.Name = "TPPortUsageTime";
            TPPortUsageTime.Padding = new Padding(3);
            TPPortUsageTime.Size = new Size(648, 418);
            TPPortUsageTime.TabIndex = 2;
            TPPortUsageTime.Text = "Port Usage Time";
            TPPortUsageTime.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(splitContainer5);
            groupBox3.Location = new Point(4, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(638, 53);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Select data in chart";
            // 
            // splitContainer5
            // 
            splitContainer5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer5.IsSplitterFixed = true;
            splitContainer5.Location = new Point(5, 13);
            splitContainer5.Name = "splitContainer5";
            splitContainer5.Panel1.Controls.Add(splitContainer6);
            splitContainer5.Panel2.Controls.Add(splitContainer7);
            splitContainer5.Size = new Size(626, 34);
            splitContainer5.SplitterDistance = 306;
            splitContainer5.TabIndex = 6;
            // 
            // splitContainer6
            // 
            splitContainer6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer6.IsSplitterFixed = true;
            splitContainer6.Location = new Point(0, 0);
            splitContainer6.Name = "splitContainer6";
            splitContainer6.Panel1.Controls.Add(ckbInboundCallPUT);
            splitContainer6.Panel2.Controls.Add(ckbTRAPDialoutsPUT);
            splitContainer6.Size = new Size(306, 34);
            splitContainer6.SplitterDistance = 141;
            splitContainer6.TabIndex = 0;
            // 
            // ckbInboundCallPUT
            // 
            ckbInboundCallPUT.AutoSize = true;
            ckbInboundCallPUT.Checked = true;
            ckbInboundCallPUT.CheckState = CheckState.Checked;
            ckbInboundCallPUT.Location = new Point(11, 9);
            ckbInboundCallPUT.Name = "ckbInboundCallPUT";
            ckbInboundCallPUT.Size = new Size(85, 17);
            ckbInboundCallPUT.TabIndex = 1;
            ckbInboundCallPUT.Text = "Inbound Call";
            ckbInboundCallPUT.UseVisualStyleBackColor = true;
            ckbInboundCallPUT.CheckedChanged += CkbInboundCallPut_CheckedChanged;
            // 
            // ckbTRAPDialoutsPUT
            // 
            ckbTRAPDialoutsPUT.AutoSize = true;
            ckbTRAPDialoutsPUT.Checked = true;
            ckbTRAPDialoutsPUT.CheckState = CheckState.Checked;
            ckbTRAPDialoutsPUT.Location = new Point(9, 9);
            ckbTRAPDialoutsPUT.Name = "ckbTRAPDialoutsPUT";
            ckbTRAPDialoutsPUT.Size = new Size(96, 17);
            ckbTRAPDialoutsPUT.TabIndex = 2;
            ckbTRAPDialoutsPUT.Text = "TRAP Dialouts";
            ckbTRAPDialoutsPUT.UseVisualStyleBackColor = true;
            ckbTRAPDialoutsPUT.CheckedChanged += CkbTrapDialoutsPut_CheckedChanged;
            // 
            // splitContainer7
            // 
            splitContainer7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer7.IsSplitterFixed = true;
            splitContainer7.Location = new Point(0, 0);
            splitContainer7.Name = "splitContainer7";
            splitContainer7.Panel1.Controls.Add(ckbNotificationDialoutsPUT);
            splitContainer7.Panel2.Controls.Add(ckbMWIDialoutsPUT);
            splitContainer7.Size = new Size(316, 34);
            splitContainer7.SplitterDistance = 149;
            splitContainer7.TabIndex = 0;
            // 
            // ckbNotificationDialoutsPUT
            // 
            ckbNotificationDialoutsPUT.AutoSize = true;
            ckbNotificationDialoutsPUT.Checked = true;
            ckbNotificationDialoutsPUT.CheckState = CheckState.Checked;
            ckbNotificationDialoutsPUT.Location = new Point(7, 9);
            ckbNotificationDialoutsPUT.Name = "ckbNotificationDialoutsPUT";
            ckbNotificationDialoutsPUT.Size = new Size(120, 17);
            ckbNotificationDialoutsPUT.TabIndex = 3;
            ckbNotificationDialoutsPUT.Text = "Notification Dialouts";
            ckbNotificationDialoutsPUT.UseVisualStyleBackColor = true;
            ckbNotificationDialoutsPUT.CheckedChanged += CkbNotificationDialoutsPut_CheckedChanged;
            // 
            // ckbMWIDialoutsPUT
            // 
            ckbMWIDialoutsPUT.AutoSize = true;
            ckbMWIDialoutsPUT.Checked = true;
            ckbMWIDialoutsPUT.CheckState = CheckState.Checked;
            ckbMWIDialoutsPUT.Location = new Point(8, 9);
            ckbMWIDialoutsPUT.Name = "ckbMWIDialoutsPUT";
            ckbMWIDialoutsPUT.Size = new Size(90, 17);
            ckbMWIDialoutsPUT.TabIndex = 4;
            ckbMWIDialoutsPUT.Text = "MWI Dialouts";
            ckbMWIDialoutsPUT.UseVisualStyleBackColor = true;
            ckbMWIDialoutsPUT.CheckedChanged += CkbMwiDialoutsPut_CheckedChanged;
            // 
            // chartPortTimeUsage
            // 
            chartPortTimeUsage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea3.Name = "ChartArea1";
            chartPortTimeUsage.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            chartPortTimeUsage.Legends.Add(legend3);
            chartPortTimeUsage.Location = new Point(6, 65);
            chartPortTimeUsage.Name = "chartPortTimeUsage";
            series7.ChartArea = "ChartArea1";
            series7.ChartType = SeriesChartType.StackedColumn;
            series7.Legend = "Legend1";
            series7.Name = "Inbound Calls";
            series8.ChartArea = "ChartArea1";
            series8.ChartType = SeriesChartType.StackedColumn;
            series8.Legend = "Legend1";
            series8.Name = "MWI Dialouts";
            series9.ChartArea = "ChartArea1";
            series9.ChartType = SeriesChartType.StackedColumn;
            series9.Legend = "Legend1";
            series9.Name = "Notification Dialouts";
            series10.ChartArea = "ChartArea1";
            series10.ChartType = SeriesChartType.StackedColumn;
            series10.Legend = "Legend1";
            series10.Name = "TRAP Dialouts";
            chartPortTimeUsage.Series.Add(series7);
            chartPortTimeUsage.Series.Add(series8);
            chartPortTimeUsage.Series.Add(series9);
            chartPortTimeUsage.Series.Add(series10);
            chartPortTimeUsage.Size = new Size(637, 350);
            chartPortTimeUsage.TabIndex = 0;
            chartPortTimeUsage.Text = "chart1";
            title3.Name = "ChartTitle";
            chartPortTimeUsage.Titles.Add(title3);
            // 
            // TPCallTraffic
            // 
            TPCallTraffic.Controls.Add(groupBox4);
            TPCallTraffic.Controls.Add(chartCallTraffic);
            TPCallTraffic.Location = new Point(4, 22);
            TPCallTraffic.Name = "TPCallTraffic";
            TPCallTraffic.Padding = new Padding(3);
            TPCallTraffic.Size = new Size(648, 418);
            TPCallTraffic.TabIndex = 3;
            TPCallTraffic.Text = "Call Traffic";
            TPCallTraffic.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(splitContainer8);
            groupBox4.Location = new Point(4, 6);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(638, 53);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            groupBox4.Text = "Select data in chart";
            // 
            // splitContainer8
            // 
            splitContainer8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer8.IsSplitterFixed = true;
            splitContainer8.Location = new Point(5, 13);
            splitContainer8.Name = "splitContainer8";
            splitContainer8.Panel1.Controls.Add(splitContainer9);
            splitContainer8.Panel2.Controls.Add(splitContainer10);
            splitContainer8.Size = new Size(620, 34);
            splitContainer8.SplitterDistance = 304;
            splitContainer8.TabIndex = 7;
            // 
            // splitContainer9
            // 
            splitContainer9.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer9.IsSplitterFixed = true;
            splitContainer9.Location = new Point(0, 0);
            splitContainer9.Name = "splitContainer9";
            splitContainer9.Panel1.Controls.Add(ckbInboundCallCT);
            splitContainer9.Panel2.Controls.Add(ckbTRAPDialoutsCT);
            splitContainer9.Size = new Size(304, 34);
            splitContainer9.SplitterDistance = 141;
            splitContainer9.TabIndex = 0;
            // 
            // ckbInboundCallCT
            // 
            ckbInboundCallCT.AutoSize = true;
            ckbInboundCallCT.Checked = true;
            ckbInboundCallCT.CheckState = CheckState.Checked;
            ckbInboundCallCT.Location = new Point(11, 9);
            ckbInboundCallCT.Name = "ckbInboundCallCT";
            ckbInboundCallCT.Size = new Size(85, 17);
            ckbInboundCallCT.TabIndex = 1;
            ckbInboundCallCT.Text = "Inbound Call";
            ckbInboundCallCT.UseVisualStyleBackColor = true;
            ckbInboundCallCT.CheckedChanged += CkbInboundCallCt_CheckedChanged;
            // 
            // ckbTRAPDialoutsCT
            // 
            ckbTRAPDialoutsCT.AutoSize = true;
            ckbTRAPDialoutsCT.Checked = true;
            ckbTRAPDialoutsCT.CheckState = CheckState.Checked;
            ckbTRAPDialoutsCT.Location = new Point(9, 9);
            ckbTRAPDialoutsCT.Name = "ckbTRAPDialoutsCT";
            ckbTRAPDialoutsCT.Size = new Size(96, 17);
            ckbTRAPDialoutsCT.TabIndex = 2;
            ckbTRAPDialoutsCT.Text = "TRAP Dialouts";
            ckbTRAPDialoutsCT.UseVisualStyleBackColor = true;
            ckbTRAPDialoutsCT.CheckedChanged += CkbTrapDialoutsCt_CheckedChanged;
            // 
            // splitContainer10
            // 
            splitContainer10.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer10.IsSplitterFixed = true;
            splitContainer10.Location = new Point(0, 0);
            splitContainer10.Name = "splitContainer10";
            splitContainer10.Panel1.Controls.Add(ckbNotificationDialoutsCT);
            splitContainer10.Panel2.Controls.Add(ckbMWIDialoutsCT);
            splitContainer10.Size = new Size(312, 34);
            splitContainer10.SplitterDistance = 148;
            splitContainer10.TabIndex = 0;
            // 
            // ckbNotificationDialoutsCT
            // 
            ckbNotificationDialoutsCT.AutoSize = true;
            ckbNotificationDialoutsCT.Checked = true;
            ckbNotificationDialoutsCT.CheckState = CheckState.Checked;
            ckbNotificationDialoutsCT.Location = new Point(7, 9);
            ckbNotificationDialoutsCT.Name = "ckbNotificationDialoutsCT";
            ckbNotificationDialoutsCT.Size = new Size(120, 17);
            ckbNotificationDialoutsCT.TabIndex = 3;
            ckbNotificationDialoutsCT.Text = "Notification Dialouts";
            ckbNotificationDialoutsCT.UseVisualStyleBackColor = true;
            ckbNotificationDialoutsCT.CheckedChanged += CkbNotificationDialoutsCt_CheckedChanged;
            // 
            // ckbMWIDialoutsCT
            // 
            ckbMWIDialoutsCT.AutoSize = true;
            ckbMWIDialoutsCT.Checked = true;
            ckbMWIDialoutsCT.CheckState = CheckState.Checked;
            ckbMWIDialoutsCT.Location = new Point(8, 9);
            ckbMWIDialoutsCT.Name = "ckbMWIDialoutsCT";
            ckbMWIDialoutsCT.Size = new Size(90, 17);
            ckbMWIDialoutsCT.TabIndex = 4;
            ckbMWIDialoutsCT.Text = "MWI Dialouts";
            ckbMWIDialoutsCT.UseVisualStyleBackColor = true;
            ckbMWIDialoutsCT.CheckedChanged += CkbMwiDialoutsCt_CheckedChanged;
            // 
            // chartCallTraffic
            // 
            chartCallTraffic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea4.Name = "ChartArea1";
            chartCallTraffic.ChartAreas.Add(chartArea4);
            legend4.Name = "Legend1";
            chartCallTraffic.Legends.Add(legend4);
            chartCallTraffic.Location = new Point(5, 65);
            chartCallTraffic.Name = "chartCallTraffic";
            series11.ChartArea = "ChartArea1";
            series11.Legend = "Legend1";
            series11.Name = "Inbound Calls";
            series12.ChartArea = "ChartArea1";
            series12.Legend = "Legend1";
            series12.Name = "MWI Dialouts";
            series13.ChartArea = "ChartArea1";
            series13.Legend = "Legend1";
            series13.Name = "Notification Dialouts";
            series14.ChartArea = "ChartArea1";
            series14.Legend = "Legend1";
            series14.Name = "TRAP Dialouts";
            chartCallTraffic.Series.Add(series11);
            chartCallTraffic.Series.Add(series12);
            chartCallTraffic.Series.Add(series13);
            chartCallTraffic.Series.Add(series14);
            chartCallTraffic.Size = new Size(637, 350);
            chartCallTraffic.TabIndex = 0;
            chartCallTraffic.Text = "chart1";
            title4.Name = "ChartTitle";
            chartCallTraffic.Titles.Add(title4);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(654, 24);
            menuStrip1.TabIndex = 3;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveChartToJpegToolStripMenuItem, printChartToolStripMenuItem, showSummaryToolStripMenuItem, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // saveChartToJpegToolStripMenuItem
            // 
            saveChartToJpegToolStripMenuItem.Image = Resources.music_24;
            saveChartToJpegToolStripMenuItem.Name = "saveChartToJpegToolStripMenuItem";
            saveChartToJpegToolStripMenuItem.Size = new Size(178, 22);
            saveChartToJpegToolStripMenuItem.Text = "Save Chart to Jpeg";
            saveChartToJpegToolStripMenuItem.Click += SaveChartToJpegToolStripMenuItem_Click;
            // 
            // printChartToolStripMenuItem
            // 
            printChartToolStripMenuItem.Image = Resources.data_transport_24;
            printChartToolStripMenuItem.Name = "printChartToolStripMenuItem";
            printChartToolStripMenuItem.Size = new Size(178, 22);
            printChartToolStripMenuItem.Text = "Print Chart";
            printChartToolStripMenuItem.Click += PrintChartToolStripMenuItem_Click;
            // 
            // showSummaryToolStripMenuItem
            // 
            showSummaryToolStripMenuItem.Image = Resources.history_32;
            showSummaryToolStripMenuItem.Name = "showSummaryToolStripMenuItem";
            showSummaryToolStripMenuItem.Size = new Size(178, 22);
            showSummaryToolStripMenuItem.Text = "Show Summary";
            showSummaryToolStripMenuItem.Click += ShowSummaryToolStripMenuItem_Click;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Image = Resources.x_24;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(178, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += ExitToolStripMenuItem_Click;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutToolStripMenuItem, helpToolStripMenuItem1 });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(51, 20);
            helpToolStripMenuItem.Text = "Option";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = Resources.info_24;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(114, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += AboutToolStripMenuItem_Click;
            // 
            // helpToolStripMenuItem1
            // 
            helpToolStripMenuItem1.Image = Resources.help_24;
            helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            helpToolStripMenuItem1.Size = new Size(114, 22);
            helpToolStripMenuItem1.Text = "Help";
            helpToolStripMenuItem1.Click += HelpToolStripMenuItem1_Click;
            // 
            // printDialog1
            // 
            printDialog1.UseEXDialog = true;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { ToolStripStatusLabelServerName, ToolStripStatusLabelVersion });
            statusStrip1.Location = new Point(0, 425);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(654, 22);
            statusStrip1.TabIndex = 35;
            statusStrip1.Text = "statusStrip1";
            // 
            // ToolStripStatusLabelServerName
            // 
            ToolStripStatusLabelServerName.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            ToolStripStatusLabelServerName.Name = "ToolStripStatusLabelServerName";
            ToolStripStatusLabelServerName.Size = new Size(81, 17);
            ToolStripStatusLabelServerName.Text = "Server Name";
            // 
            // ToolStripStatusLabelVersion
            // 
            ToolStripStatusLabelVersion.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            ToolStripStatusLabelVersion.ForeColor = Color.Blue;
            ToolStripStatusLabelVersion.Name = "ToolStripStatusLabelVersion";
            ToolStripStatusLabelVersion.Size = new Size(49, 17);
            ToolStripStatusLabelVersion.Text = "Version";
            // 
            // FormChart
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(654, 447);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            Controls.Add(tabControl1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(662, 481);
            Name = "FormChart";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Chart";
            Load += FormChart_Load;
            tabControl1.ResumeLayout(false);
            TPPortAvailability.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartPortAvailability).EndInit();
            TPCallDistribution.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel1.PerformLayout();
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel1.PerformLayout();
            splitContainer4.Panel2.ResumeLayout(false);
            splitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer4).EndInit();
            splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartCallDistribution).EndInit();
            TPPortUsageTime.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            splitContainer5.Panel1.ResumeLayout(false);
            splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer5).EndInit();
            splitContainer5.ResumeLayout(false);
            splitContainer6.Panel1.ResumeLayout(false);
            splitContainer6.Panel1.PerformLayout();
            splitContainer6.Panel2.ResumeLayout(false);
            splitContainer6.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer6).EndInit();
            splitContainer6.ResumeLayout(false);
            splitContainer7.Panel1.ResumeLayout(false);
            splitContainer7.Panel1.PerformLayout();
            splitContainer7.Panel2.ResumeLayout(false);
            splitContainer7.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer7).EndInit();
            splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartPortTimeUsage).EndInit();
            TPCallTraffic.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            splitContainer8.Panel1.ResumeLayout(false);
            splitContainer8.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer8).EndInit();
            splitContainer8.ResumeLayout(false);
            splitContainer9.Panel1.ResumeLayout(false);
            splitContainer9.Panel1.PerformLayout();
            splitContainer9.Panel2.ResumeLayout(false);
            splitContainer9.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer9).EndInit();
            splitContainer9.ResumeLayout(false);
            splitContainer10.Panel1.ResumeLayout(false);
            splitContainer10.Panel1.PerformLayout();
            splitContainer10.Panel2.ResumeLayout(false);
            splitContainer10.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer10).EndInit();
            splitContainer10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartCallTraffic).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

}
