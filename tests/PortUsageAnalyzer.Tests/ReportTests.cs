/*
 * Runs each of the four chart reports from the main window over a fixed set of calls. It checks
 * three layers: the SQLite table that report generation fills, the points bound into the chart
 * series, and the window's side outputs. Those outputs are check boxes hiding series, the JPEG
 * save, the print page, the summary grid and its CSV file. ReportOn seeds one host, signs in,
 * loads the day and clicks Run Report with the chosen tab selected; FormChart.Default is then the
 * window under test. Tables are flattened into strings so that a whole result compares at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Calranex.Utility;
using PortUsageAnalyzer_CUC;
using Xunit;

namespace PortUsageAnalyzer.Tests
{
    /// <summary>Jobs 4 to 11: the four reports run from the main window, their chart, JPEG, print, summary and CSV.</summary>
    public class ReportTests
    {
        private const string Host = "localhost";

        // Port 1 (number 1): an inbound call of 2m05s from minute 610 and a notification at 613.
        // Port 2 (number 2): MWI at 611, TRAP at 614, inbound at 616. No call starts at 612 or 615.
        private static readonly (int Type, string Port, string Start, string End)[] Calls =
        {
            (1, "Port 1", "10:10:00", "10:12:05"),
            (4, "Port 2", "10:11:00", "10:11:30"),
            (3, "Port 1", "10:13:00", "10:13:10"),
            (5, "Port 2", "10:14:00", "10:14:20"),
            (1, "Port 2", "10:16:00", "10:16:40"),
        };

        /// <summary>Signs in to a server holding the calls, loads their day and runs the report of the tab.</summary>
        private static FormChart Report(string tab, params (int, string, string, string)[] extra)
        {
            // Extra calls go after the base five, so their GUIDs continue from call-6.
            return ReportOn(tab, Calls.Concat(extra));
        }

        private static FormChart ReportOn(string tab, IEnumerable<(int, string, string, string)> calls)
        {
            StandIn.Cluster(Host);
            // GUIDs are numbered call-1 upward in the order given, so each call on the host is
            // unique.
            var n = 0;
            foreach (var call in calls)
            {
                StandIn.Call(Host, "call-" + ++n, call.Item1, call.Item2, "2024-03-05 " + call.Item3, "2024-03-05 " + call.Item4);
            }
            FormChart chart = null;
            Ui.Run(() =>
            {
                var main = App.SignIn(Host);
                App.Load(main, new DateTime(2024, 3, 5));
                Ui.TakeMessages();
                // Which report runs depends only on the main window's selected tab at the moment
                // Run Report is clicked.
                main.TCMain.SelectedTab = main.TCMain.TabPages[tab];
                Ui.Call(main, "ButtonRunReport_Click", null, EventArgs.Empty);
                chart = FormChart.Default;
            });
            return chart;
        }

        private static string Table(string sql)
        {
            DataTable table;
            Assert.True(SettingsSqliteDatabaseFunctions.FillDataTable(sql, out table).Successful);
            // Rows are joined with '|' and cells with ',', for example a per-minute row 610,1,1.
            return string.Join("|", table.Rows.Cast<DataRow>().Select(row => string.Join(",", row.ItemArray)));
        }

        // The points each series of the chart holds after DataBind: X values of the first series, then each series' Y values.
        private static string Points(Chart chart)
        {
            // Reads each series' XValues and YValues lists through Ui.Field; the X values are
            // taken from the first series only.
            return string.Join(" ", Ui.Field<List<object>>(chart.Series[0], "XValues")) + "|" +
                string.Join("|", chart.Series.Select(series => string.Join(",", Ui.Field<List<double>>(series, "YValues"))));
        }

        // Pixels of a strong colour, as the series are drawn in (axes, text and background are grey, white or pale).
        private static int Colored(Bitmap bitmap, Rectangle area)
        {
            var count = 0;
            for (var x = area.Left; x < area.Right; x++)
                for (var y = area.Top; y < area.Bottom; y++)
                {
                    var pixel = bitmap.GetPixel(x, y);
                    // Counted when the spread between the strongest and weakest channel is above
                    // 90: pure red (255,0,0) spreads 255 and counts, while mid grey (128,128,128)
                    // spreads 0 and does not.
                    if (Math.Max(pixel.R, Math.Max(pixel.G, pixel.B)) - Math.Min(pixel.R, Math.Min(pixel.G, pixel.B)) > 90) count++;
                }
            return count;
        }

        [Fact]
        public void Job4_PortAvailability_AvailableAndBusyPortsPerMinute_CheckBoxesHideSeries()
        {
            // Minute 614 gets two more calls on Port 1: three records on two distinct ports.
            var form = Report("TPPortAvailability", (1, "Port 1", "10:14:30", "10:14:50"), (3, "Port 1", "10:14:40", "10:14:45"));
            // Worked through with two ports: minute 612 has no call, giving 2 available and 0
            // busy. Minute 614 has Port 2's TRAP plus two Port 1 calls, giving 0 available and 2
            // busy, so busy counts ports and not call records.
            Assert.Equal("610,1,1|611,1,1|612,2,0|613,1,1|614,0,2|615,2,0|616,1,1",
                Table("Select MINUTE, MinLinesAvailableToTakeCalls, MaxLinesInUse from PORTAVAILABILITY"));
            Ui.Run(() =>
            {
                var chart = Ui.Field<Chart>(form, "chartPortAvailability");
                // X labels are the hour and minute of each minute number (610 is 10:10), and the Y
                // axis maximum equals the port count, 2.
                Assert.Equal("10:10 10:11 10:12 10:13 10:14 10:15 10:16|1,1,2,1,0,2,1|1,1,0,1,2,0,1", Points(chart));
                Assert.Equal(2, chart.ChartAreas[0].AxisY.Maximum);
                Assert.StartsWith("Connection Serve: " + Host + ". Port Availability Report", chart.Titles["ChartTitle"].Text);

                // A day chosen in the main window since the report ran leaves the title's day.
                Ui.Field<DateTimePicker>(Page1_MainForm.Default, "datePicker").Value = new DateTime(2024, 3, 6);
                Ui.Field<CheckBox>(form, "checkBoxBusyPorts").Checked = false;
                Assert.EndsWith(new DateTime(2024, 3, 5).ToLongDateString(), chart.Titles["ChartTitle"].Text);
                Assert.True(chart.Series[0].Enabled);
                Assert.False(chart.Series[1].Enabled);
                Ui.Field<CheckBox>(form, "checkBoxBusyPorts").Checked = true;
                Ui.Field<CheckBox>(form, "checkBoxPortAvailable").Checked = false;
                Assert.False(chart.Series[0].Enabled);
                Assert.True(chart.Series[1].Enabled);
                Ui.Field<CheckBox>(form, "checkBoxBusyPorts").Checked = false;
                // With both series hidden, the chart's DataSource is cleared and nothing stays
                // bound.
                Assert.False(chart.Series[0].Enabled || chart.Series[1].Enabled);
                Assert.Null(chart.DataSource);
            });
            Assert.Empty(Ui.TakeMessages());
        }

        /// <summary>
        /// CALLDISTRIBUTION counts calls per port by type: inbound, MWI, notification, TRAP.
        /// PORTTIMEUSAGE adds each type's seconds per port: Port 1 inbound 125 and notification 10;
        /// Port 2 inbound 40, MWI 30, TRAP 20. CallTraffic counts calls starting in each minute.
        /// The last value is the index of the series that the named check box hides.
        /// </summary>
        [Theory]
        [InlineData("TPCallDistribution", "chartCallDistribution", "CALLDISTRIBUTION", "1,Port 1,1,0,1,0|2,Port 2,1,1,0,1",
            "1 2|1,1|0,1|1,0|0,1", "ckbMWIDialoutsCD", 1)]
        [InlineData("TPPortTimeUse", "chartPortTimeUsage", "PORTTIMEUSAGE", "1,Port 1,1,0,1,0,125,0,10,0|2,Port 2,1,1,0,1,40,30,0,20",
            "1 2|125,40|0,30|10,0|0,20", "ckbTRAPDialoutsPUT", 3)]
        [InlineData("TPCallTraffic", "chartCallTraffic", "CallTraffic", "610,1,0,0,0|611,0,1,0,0|612,0,0,0,0|613,0,0,1,0|614,0,0,0,1|615,0,0,0,0|616,1,0,0,0",
            "10:10 10:11 10:12 10:13 10:14 10:15 10:16|1,0,0,0,0,0,1|0,1,0,0,0,0,0|0,0,0,1,0,0,0|0,0,0,0,1,0,0", "ckbNotificationDialoutsCT", 2)]
        public void Jobs5to7_CallTypeReports_TableAndChartPerPortOrMinute_CheckBoxHidesItsSeries(
            string tab, string chartField, string table, string rows, string points, string checkBox, int hidden)
        {
            var form = Report(tab);
            Assert.Equal(rows, Table("Select * from " + table));
            Ui.Run(() =>
            {
                var chart = Ui.Field<Chart>(form, chartField);
                Assert.Equal(points, Points(chart));
                Assert.All(chart.Series, series => Assert.True(series.Enabled));
                Ui.Field<CheckBox>(form, checkBox).Checked = false;
                // Only the series at index hidden turns off; the other three stay enabled.
                Assert.Equal(Enumerable.Range(0, 4).Select(i => i != hidden), chart.Series.Select(series => series.Enabled));
            });
            Assert.Empty(Ui.TakeMessages());
        }

        [Theory]
        [InlineData("TPCallDistribution", "chartCallDistribution", 1)]
        [InlineData("TPPortTimeUse", "chartPortTimeUsage", 36030)]
        public void PerPortReports_FirstPortWithoutCalls_LaterPortStaysOnTheAxis(string tab, string chartField, double inbound)
        {
            // The one call lasts over nine hours.
            var form = ReportOn(tab, new[] { (1, "Port 2", "00:10:00", "10:10:30") });
            Ui.Run(() =>
            {
                var chart = Ui.Field<Chart>(form, chartField);
                // Only port 2 appears as an X value, with no zero point for the callless Port 1,
                // yet the X axis still reaches 2.
                Assert.Equal("2", string.Join(" ", Ui.Field<List<object>>(chart.Series[0], "XValues")));
                Assert.Equal(inbound, Ui.Field<List<double>>(chart.Series[0], "YValues")[0]);
                Assert.Equal(2, chart.ChartAreas[0].AxisX.Maximum);
            });
        }

        [Fact]
        public void Job8_SaveChart_WritesJpegOfShownReport()
        {
            var form = Report("TPCallDistribution");
            var path = Path.Combine(StandIn.Root, "chart.jpg");
            // The menu item asks for the file in a SaveFileDialog (never opened here), then calls SaveImage on the chart of the main window's tab.
            Ui.Run(() => Ui.Field<Chart>(form, "chartCallDistribution").SaveImage(path, ChartImageFormat.Jpeg));
            var bytes = File.ReadAllBytes(path);
            // 0xFF 0xD8 is the JPEG start-of-image marker.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, bytes.Take(2));
            using (var image = new Bitmap(path))
            {
                // At least a twentieth of the pixels must be strongly coloured, so the file holds
                // a drawn chart and not a blank image.
                Assert.True(Colored(image, new Rectangle(Point.Empty, image.Size)) > image.Width * image.Height / 20);
            }
        }

        [Fact]
        public void Job9_PrintPage_DrawsShownChartInsideMargins()
        {
            var form = Report("TPPortTimeUse");
            using (var page = new Bitmap(500, 400))
            {
                // A 400×300 margin box at (50,40) on a 500×400 page: the chart must cover at least
                // a twentieth of the box and draw nothing outside it.
                var margin = new Rectangle(50, 40, 400, 300);
                Ui.Run(() =>
                {
                    // A tab chosen in the main window since the report ran leaves the printed chart.
                    Page1_MainForm.Default.TCMain.SelectedTab = Page1_MainForm.Default.TCMain.TabPages["TPCallDistribution"];
                    using (var graphics = Graphics.FromImage(page))
                    {
                        graphics.Clear(Color.White);
                        // The handler is invoked directly with the bitmap's graphics, so whatever
                        // it prints lands on page.
                        Ui.Call(form, "PrintChartReport_PrintPage", null, new PrintPageEventArgs(graphics, margin, new Rectangle(0, 0, 500, 400), null));
                    }
                });
                Assert.True(Colored(page, margin) > margin.Width * margin.Height / 20);
                // Counts every pixel outside the margin that is not pure white; any such pixel
                // means the drawing spilled past the margin.
                var outside = Enumerable.Range(0, 500).SelectMany(x => Enumerable.Range(0, 400).Select(y => new Point(x, y)))
                    .Where(p => !margin.Contains(p)).Count(p => page.GetPixel(p.X, p.Y).ToArgb() != Color.White.ToArgb());
                Assert.Equal(0, outside);
            }
        }

        /// <summary>
        /// CallDistribution gives one summary row per port (2); CallTraffic gives one row per hour
        /// (24). Hour rows are labelled from 1, so the base calls of the 10:00 hour land on the row
        /// labelled 11: two inbound, one MWI, one notification and one TRAP.
        /// </summary>
        [Theory]
        [InlineData("TPCallDistribution", 2, "Port 1,1,0,1,0|Port 2,1,1,0,1")]
        [InlineData("TPCallTraffic", 24, "11,2,1,1,1")]
        public void Job10_ShowSummary_GridHoldsRowsPerPortOrHour(string tab, int count, string nonZeroRows)
        {
            var form = Report(tab);
            Ui.Run(() =>
            {
                var rows = SummaryRows(form);
                Assert.Equal(count, rows.Length);
                // Keeps the rows whose values after the first cell are not all zero, so empty
                // hours drop out.
                Assert.Equal(nonZeroRows, string.Join("|", rows.Where(row => row.Split(',').Skip(1).Any(value => value != "0"))));
            });
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void CallTraffic_CallsStartingInOneMinuteAndAtHourEdges_CountedOnceInTheirHour()
        {
            // Two inbound calls start at 11:00 (minute 660) and one at 11:59 (minute 719).
            var form = Report("TPCallTraffic", (1, "Port 1", "11:00:00", "11:00:20"), (1, "Port 2", "11:00:30", "11:00:50"), (1, "Port 1", "11:59:00", "11:59:10"));
            // Minute 660 holds both 11:00 calls in one row. The 11:00 hour (labelled 12) adds
            // those two to 719's one, giving 3, and the 10:00 hour row is unchanged.
            Assert.Equal("660,2,0,0,0", Table("Select * from CallTraffic where MINUTE=660"));
            Ui.Run(() => Assert.Equal(new[] { "11,2,1,1,1", "12,3,0,0,0" }, SummaryRows(form).Skip(10).Take(2)));
        }

        // The summary window's grid rows for the chart's report, as comma-separated cells.
        private static string[] SummaryRows(FormChart form)
        {
            Ui.Call(form, "ShowSummaryToolStripMenuItem_Click", null, EventArgs.Empty);
            // The summary window is read as FormSummary.Default after the menu handler has filled
            // its grid.
            var grid = Ui.Field<DataGridView>(FormSummary.Default, "GridSummary");
            return grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))).ToArray();
        }

        [Fact]
        public void Job11_SummaryCsv_HeaderAndLinePerRow_FileNamePerReport()
        {
            var form = Report("TPCallDistribution");
            var folder = StandIn.Root + Path.DirectorySeparatorChar;
            var file = folder + "summary.csv";
            Ui.Run(() =>
            {
                Ui.Call(form, "ShowSummaryToolStripMenuItem_Click", null, EventArgs.Empty);
                var summary = FormSummary.Default;
                // GenerateCSVReport takes the path, the summary's data table and a success flag,
                // which is read back from args[2].
                var args = new object[] { file, Ui.Field<DataTable>(summary, "pCallDistributionData"), false };
                Ui.Call(summary, "GenerateCSVReport", args);
                Assert.True((bool)args[2]);

                var main = Page1_MainForm.Default;
                foreach (var report in new[] { "TPCallDistribution/Call_Distribution", "TPPortTimeUse/Port_Time_Use", "TPCallTraffic/Call_Traffic", "TPPortAvailability/Port_Availability" })
                {
                    // The tab selected before opening the summary fixes the CSV name prefix:
                    // Call_Distribution, Port_Time_Use, Call_Traffic or Port_Availability.
                    main.TCMain.SelectedTab = main.TCMain.TabPages[report.Split('/')[0]];
                    Ui.Call(form, "ShowSummaryToolStripMenuItem_Click", null, EventArgs.Empty);
                    // A tab chosen in the main window since the summary opened leaves its file name.
                    main.TCMain.SelectedTab = main.TCMain.TabPages["TPPortAvailability"];
                    var name = (string)Ui.Call(FormSummary.Default, "GenerateCSVFileName", folder);
                    // The name is the folder, the prefix, _Summary_, the time as
                    // yyyyMMdd_HH_mm_ss, and .csv.
                    Assert.Matches("^" + Regex.Escape(folder + report.Split('/')[1]) + @"_Summary_\d{8}_\d\d_\d\d_\d\d\.csv$", name);
                }
            });
            // A header row, then one line for each port, with cells in the table's column order.
            Assert.Equal(new[] { "PortName,InboundCalls,MWIDialouts,NotificationDialouts,TRAPDialouts", "Port 1,1,0,1,0", "Port 2,1,1,0,1" },
                File.ReadAllLines(file));
        }

        [Fact]
        public void CsvFileName_ExistingFileNotOverwritten_GivesNoName()
        {
            var folder = Directory.CreateDirectory(Path.Combine(StandIn.Root, "existing")).FullName + Path.DirectorySeparatorChar;
            // The name holds the time to the second: the files of this second and the next two already exist.
            for (var second = 0; second < 3; second++)
            {
                File.WriteAllText(string.Format("{0}Call_Traffic_Summary_{1:yyyyMMdd_HH_mm_ss}.csv", folder, DateTime.Now.AddSeconds(second)), "");
            }
            Ui.Run(() =>
            {
                App.Reset();
                // _whichSelected is set by reflection to pick the Call_Traffic prefix without
                // running a report.
                typeof(FormSummary).GetField("_whichSelected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(FormSummary.Default, "TPCallTraffic");
                // With a file of that name already present, the overwrite question is raised and
                // the result is an empty name.
                Assert.Equal("", Ui.Call(FormSummary.Default, "GenerateCSVFileName", folder));
            });
            Assert.Equal(new[] { "CSV file already exists. Do you want to over write it?" }, Ui.TakeMessages());
        }

        [Fact]
        public void EmptyRawPortData_NoChartData_AndErrorMessages()
        {
            StandIn.Cluster(Host);
            Ui.Run(() =>
            {
                var main = App.SignIn(Host);
                // One host with no calls: the load raises only the no-data message.
                App.Load(main, new DateTime(2024, 3, 5));
                Assert.Equal(new[] { "No call or port data found." }, Ui.TakeMessages());
                // That load emptied RawPortData; its Run Report click (button left disabled) opens the chart window on it.
                main.TCMain.SelectedTab = main.TCMain.TabPages["TPPortAvailability"];
                Ui.Call(main, "ButtonRunReport_Click", null, EventArgs.Empty);
                var chart = Ui.Field<Chart>(FormChart.Default, "chartPortAvailability");
                Assert.Null(chart.DataSource);
                // Three empty parts joined: no X values, and no Y values in either series.
                Assert.Equal("||", Points(chart));
                // The failed generation gives the controls back.
                Assert.True(Ui.Field<CheckBox>(FormChart.Default, "checkBoxBusyPorts").Enabled);
            });
            // PORTAVAILABILITY stays empty, and two errors are raised in order: the generator's
            // first, then the chart window's.
            Assert.Equal("", Table("Select * from PORTAVAILABILITY"));
            Assert.Equal(new[]
            {
                "(error) no port data found under RawPortData table in GeneratePortAvailabilityData on Chart page.",
                "(error) while generating port data in ChattingPortAvailability on FormChart.cs."
            }, Ui.TakeMessages());
        }

        [Fact]
        public void CallTypeOutsideZeroToFive_LoggedAsError_CountedNowhere()
        {
            var errors = Logger.ErrorCount;
            // Call type 7 adds exactly one logged error and is left out, so the distribution table
            // matches the base calls alone.
            Report("TPCallDistribution", (7, "Port 1", "10:20:00", "10:20:10"));
            Assert.Equal(errors + 1, Logger.ErrorCount);
            Assert.Equal("1,Port 1,1,0,1,0|2,Port 2,1,1,0,1", Table("Select * from CALLDISTRIBUTION"));
        }
    }
}
