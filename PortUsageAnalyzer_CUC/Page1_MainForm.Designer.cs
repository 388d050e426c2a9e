namespace PortUsageAnalyzer_CUC
{
    partial class Page1_MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page1_MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TPWelcomePage = new System.Windows.Forms.TabPage();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabelServerName = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonOption = new System.Windows.Forms.Button();
            this.buttonRunReport = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.TCMain = new System.Windows.Forms.TabControl();
            this.TPPortAvailability = new System.Windows.Forms.TabPage();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.TPCallDistribution = new System.Windows.Forms.TabPage();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.TPPortTimeUse = new System.Windows.Forms.TabPage();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.TPCallTraffic = new System.Windows.Forms.TabPage();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxSelectPortGroup = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxPortGroup = new System.Windows.Forms.ComboBox();
            this.GBSelectDate = new System.Windows.Forms.GroupBox();
            this.checkBoxWholeDay = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.EndTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.groupBoxCount = new System.Windows.Forms.GroupBox();
            this.labelTRAPDialouts = new System.Windows.Forms.Label();
            this.labelNotificationDialouts = new System.Windows.Forms.Label();
            this.labelMWIDialouts = new System.Windows.Forms.Label();
            this.labelInboundCalls = new System.Windows.Forms.Label();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.TPSelectionSqlite = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSqlite2 = new System.Windows.Forms.TextBox();
            this.textBoxSqlite1 = new System.Windows.Forms.TextBox();
            this.buttonbrowse2 = new System.Windows.Forms.Button();
            this.buttonbrowse1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RBDoubleDBFile = new System.Windows.Forms.RadioButton();
            this.RBSingleDBFile = new System.Windows.Forms.RadioButton();
            this.buttonNext = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fetchRawDataFromToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.includeDebugInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.TPWelcomePage.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.TCMain.SuspendLayout();
            this.TPPortAvailability.SuspendLayout();
            this.TPCallDistribution.SuspendLayout();
            this.TPPortTimeUse.SuspendLayout();
            this.TPCallTraffic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxSelectPortGroup.SuspendLayout();
            this.GBSelectDate.SuspendLayout();
            this.groupBoxCount.SuspendLayout();
            this.TPSelectionSqlite.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.TPWelcomePage);
            this.tabControl1.Controls.Add(this.TPSelectionSqlite);
            this.tabControl1.Location = new System.Drawing.Point(-7, -24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(642, 537);
            this.tabControl1.TabIndex = 0;
            // 
            // TPWelcomePage
            // 
            this.TPWelcomePage.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPWelcomePage.Controls.Add(this.buttonPrevious);
            this.TPWelcomePage.Controls.Add(this.labelDescription);
            this.TPWelcomePage.Controls.Add(this.statusStrip1);
            this.TPWelcomePage.Controls.Add(this.buttonOption);
            this.TPWelcomePage.Controls.Add(this.buttonRunReport);
            this.TPWelcomePage.Controls.Add(this.buttonExit);
            this.TPWelcomePage.Controls.Add(this.TCMain);
            this.TPWelcomePage.Controls.Add(this.splitContainer1);
            this.TPWelcomePage.Location = new System.Drawing.Point(4, 22);
            this.TPWelcomePage.Name = "TPWelcomePage";
            this.TPWelcomePage.Padding = new System.Windows.Forms.Padding(3);
            this.TPWelcomePage.Size = new System.Drawing.Size(634, 511);
            this.TPWelcomePage.TabIndex = 0;
            this.TPWelcomePage.Text = "Welcome Page";
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrevious.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.left_2_arrow_24;
            this.buttonPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrevious.Location = new System.Drawing.Point(307, 447);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(101, 36);
            this.buttonPrevious.TabIndex = 12;
            this.buttonPrevious.Text = "&Previous";
            this.buttonPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Visible = false;
            this.buttonPrevious.Click += new System.EventHandler(this.ButtonPrevious_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(4, 6);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(316, 24);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Welcome to Port Usage Analyzer";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabelServerName,
            this.ToolStripStatusLabelVersion});
            this.statusStrip1.Location = new System.Drawing.Point(3, 486);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(628, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ToolStripStatusLabelServerName
            // 
            this.ToolStripStatusLabelServerName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.ToolStripStatusLabelServerName.Name = "ToolStripStatusLabelServerName";
            this.ToolStripStatusLabelServerName.Size = new System.Drawing.Size(81, 17);
            this.ToolStripStatusLabelServerName.Text = "Server Name";
            // 
            // ToolStripStatusLabelVersion
            // 
            this.ToolStripStatusLabelVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.ToolStripStatusLabelVersion.ForeColor = System.Drawing.Color.Blue;
            this.ToolStripStatusLabelVersion.Name = "ToolStripStatusLabelVersion";
            this.ToolStripStatusLabelVersion.Size = new System.Drawing.Size(49, 17);
            this.ToolStripStatusLabelVersion.Text = "Version";
            // 
            // buttonOption
            // 
            this.buttonOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOption.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.gear_24;
            this.buttonOption.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOption.Location = new System.Drawing.Point(9, 447);
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.Size = new System.Drawing.Size(101, 36);
            this.buttonOption.TabIndex = 11;
            this.buttonOption.Text = "&Option";
            this.buttonOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOption.UseVisualStyleBackColor = true;
            this.buttonOption.Click += new System.EventHandler(this.ButtonOption_Click);
            // 
            // buttonRunReport
            // 
            this.buttonRunReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRunReport.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.history_32;
            this.buttonRunReport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRunReport.Location = new System.Drawing.Point(416, 446);
            this.buttonRunReport.Name = "buttonRunReport";
            this.buttonRunReport.Size = new System.Drawing.Size(101, 36);
            this.buttonRunReport.TabIndex = 13;
            this.buttonRunReport.Text = "&Run Report";
            this.buttonRunReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRunReport.UseVisualStyleBackColor = true;
            this.buttonRunReport.Click += new System.EventHandler(this.ButtonRunReport_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.door_back_24;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(525, 447);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(101, 36);
            this.buttonExit.TabIndex = 14;
            this.buttonExit.Text = "E&xit       ";
            this.buttonExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // TCMain
            // 
            this.TCMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TCMain.Controls.Add(this.TPPortAvailability);
            this.TCMain.Controls.Add(this.TPCallDistribution);
            this.TCMain.Controls.Add(this.TPPortTimeUse);
            this.TCMain.Controls.Add(this.TPCallTraffic);
            this.TCMain.ItemSize = new System.Drawing.Size(161, 25);
            this.TCMain.Location = new System.Drawing.Point(1, 223);
            this.TCMain.Name = "TCMain";
            this.TCMain.Padding = new System.Drawing.Point(44, 5);
            this.TCMain.SelectedIndex = 0;
            this.TCMain.Size = new System.Drawing.Size(633, 217);
            this.TCMain.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.TCMain.TabIndex = 10;
            // 
            // TPPortAvailability
            // 
            this.TPPortAvailability.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPPortAvailability.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TPPortAvailability.Controls.Add(this.textBox8);
            this.TPPortAvailability.Controls.Add(this.textBox1);
            this.TPPortAvailability.Location = new System.Drawing.Point(4, 29);
            this.TPPortAvailability.Name = "TPPortAvailability";
            this.TPPortAvailability.Padding = new System.Windows.Forms.Padding(3);
            this.TPPortAvailability.Size = new System.Drawing.Size(625, 184);
            this.TPPortAvailability.TabIndex = 4;
            this.TPPortAvailability.Text = "Port Availability";
            // 
            // textBox8
            // 
            this.textBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox8.Location = new System.Drawing.Point(6, 17);
            this.textBox8.Multiline = true;
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            this.textBox8.Size = new System.Drawing.Size(604, 56);
            this.textBox8.TabIndex = 0;
            this.textBox8.TabStop = false;
            this.textBox8.Text = resources.GetString("textBox8.Text");
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 78);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(607, 55);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // TPCallDistribution
            // 
            this.TPCallDistribution.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPCallDistribution.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TPCallDistribution.Controls.Add(this.textBox3);
            this.TPCallDistribution.Controls.Add(this.textBox2);
            this.TPCallDistribution.Location = new System.Drawing.Point(4, 29);
            this.TPCallDistribution.Name = "TPCallDistribution";
            this.TPCallDistribution.Padding = new System.Windows.Forms.Padding(3);
            this.TPCallDistribution.Size = new System.Drawing.Size(625, 184);
            this.TPCallDistribution.TabIndex = 1;
            this.TPCallDistribution.Text = "Call Distribution";
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(3, 78);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(598, 29);
            this.textBox3.TabIndex = 0;
            this.textBox3.TabStop = false;
            this.textBox3.Text = resources.GetString("textBox3.Text");
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(6, 17);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(596, 46);
            this.textBox2.TabIndex = 0;
            this.textBox2.TabStop = false;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // TPPortTimeUse
            // 
            this.TPPortTimeUse.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPPortTimeUse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TPPortTimeUse.Controls.Add(this.textBox5);
            this.TPPortTimeUse.Controls.Add(this.textBox4);
            this.TPPortTimeUse.Location = new System.Drawing.Point(4, 29);
            this.TPPortTimeUse.Name = "TPPortTimeUse";
            this.TPPortTimeUse.Padding = new System.Windows.Forms.Padding(3);
            this.TPPortTimeUse.Size = new System.Drawing.Size(625, 184);
            this.TPPortTimeUse.TabIndex = 2;
            this.TPPortTimeUse.Text = "Port Time Usage";
            // 
            // textBox5
            // 
            this.textBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Location = new System.Drawing.Point(3, 78);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(598, 29);
            this.textBox5.TabIndex = 0;
            this.textBox5.TabStop = false;
            this.textBox5.Text = resources.GetString("textBox5.Text");
            // 
            // textBox4
            // 
            this.textBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(6, 17);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(598, 55);
            this.textBox4.TabIndex = 0;
            this.textBox4.TabStop = false;
            this.textBox4.Text = resources.GetString("textBox4.Text");
            // 
            // TPCallTraffic
            // 
            this.TPCallTraffic.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPCallTraffic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TPCallTraffic.Controls.Add(this.textBox7);
            this.TPCallTraffic.Controls.Add(this.textBox6);
            this.TPCallTraffic.Location = new System.Drawing.Point(4, 29);
            this.TPCallTraffic.Name = "TPCallTraffic";
            this.TPCallTraffic.Padding = new System.Windows.Forms.Padding(3);
            this.TPCallTraffic.Size = new System.Drawing.Size(625, 184);
            this.TPCallTraffic.TabIndex = 3;
            this.TPCallTraffic.Text = "Call Traffic";
            // 
            // textBox7
            // 
            this.textBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox7.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox7.Location = new System.Drawing.Point(3, 78);
            this.textBox7.Multiline = true;
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            this.textBox7.Size = new System.Drawing.Size(601, 45);
            this.textBox7.TabIndex = 0;
            this.textBox7.TabStop = false;
            this.textBox7.Text = resources.GetString("textBox7.Text");
            // 
            // textBox6
            // 
            this.textBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Location = new System.Drawing.Point(6, 17);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(598, 60);
            this.textBox6.TabIndex = 0;
            this.textBox6.TabStop = false;
            this.textBox6.Text = resources.GetString("textBox6.Text");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 40);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxSelectPortGroup);
            this.splitContainer1.Panel1.Controls.Add(this.GBSelectDate);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxCount);
            this.splitContainer1.Panel2.Controls.Add(this.buttonLoad);
            this.splitContainer1.Size = new System.Drawing.Size(627, 177);
            this.splitContainer1.SplitterDistance = 408;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // groupBoxSelectPortGroup
            // 
            this.groupBoxSelectPortGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelectPortGroup.Controls.Add(this.label7);
            this.groupBoxSelectPortGroup.Controls.Add(this.comboBoxPortGroup);
            this.groupBoxSelectPortGroup.Location = new System.Drawing.Point(2, 121);
            this.groupBoxSelectPortGroup.Name = "groupBoxSelectPortGroup";
            this.groupBoxSelectPortGroup.Size = new System.Drawing.Size(403, 54);
            this.groupBoxSelectPortGroup.TabIndex = 0;
            this.groupBoxSelectPortGroup.TabStop = false;
            this.groupBoxSelectPortGroup.Text = "Select media port group";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Media port group";
            // 
            // comboBoxPortGroup
            // 
            this.comboBoxPortGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPortGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxPortGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxPortGroup.FormattingEnabled = true;
            this.comboBoxPortGroup.Location = new System.Drawing.Point(112, 19);
            this.comboBoxPortGroup.MaxDropDownItems = 10;
            this.comboBoxPortGroup.Name = "comboBoxPortGroup";
            this.comboBoxPortGroup.Size = new System.Drawing.Size(283, 21);
            this.comboBoxPortGroup.Sorted = true;
            this.comboBoxPortGroup.TabIndex = 5;
            this.comboBoxPortGroup.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPortGroup_SelectedIndexChanged);
            // 
            // GBSelectDate
            // 
            this.GBSelectDate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GBSelectDate.Controls.Add(this.checkBoxWholeDay);
            this.GBSelectDate.Controls.Add(this.label3);
            this.GBSelectDate.Controls.Add(this.label2);
            this.GBSelectDate.Controls.Add(this.label1);
            this.GBSelectDate.Controls.Add(this.EndTimePicker);
            this.GBSelectDate.Controls.Add(this.StartTimePicker);
            this.GBSelectDate.Controls.Add(this.datePicker);
            this.GBSelectDate.Location = new System.Drawing.Point(2, 2);
            this.GBSelectDate.Name = "GBSelectDate";
            this.GBSelectDate.Size = new System.Drawing.Size(403, 113);
            this.GBSelectDate.TabIndex = 0;
            this.GBSelectDate.TabStop = false;
            this.GBSelectDate.Text = "Select date and time ";
            // 
            // checkBoxWholeDay
            // 
            this.checkBoxWholeDay.AutoSize = true;
            this.checkBoxWholeDay.Location = new System.Drawing.Point(290, 95);
            this.checkBoxWholeDay.Name = "checkBoxWholeDay";
            this.checkBoxWholeDay.Size = new System.Drawing.Size(107, 17);
            this.checkBoxWholeDay.TabIndex = 4;
            this.checkBoxWholeDay.Text = "Select whole day";
            this.checkBoxWholeDay.UseVisualStyleBackColor = true;
            this.checkBoxWholeDay.CheckedChanged += new System.EventHandler(this.CheckBoxWholeDay_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "End time";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Start time";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date";
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.EndTimePicker.Location = new System.Drawing.Point(112, 67);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.ShowUpDown = true;
            this.EndTimePicker.Size = new System.Drawing.Size(285, 20);
            this.EndTimePicker.TabIndex = 3;
            this.EndTimePicker.Value = new System.DateTime(2013, 6, 11, 23, 59, 59, 0);
            this.EndTimePicker.ValueChanged += new System.EventHandler(this.EndTimePicker_ValueChanged);
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartTimePicker.Location = new System.Drawing.Point(112, 41);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.ShowUpDown = true;
            this.StartTimePicker.Size = new System.Drawing.Size(285, 20);
            this.StartTimePicker.TabIndex = 2;
            this.StartTimePicker.Value = new System.DateTime(2013, 7, 2, 0, 0, 0, 0);
            this.StartTimePicker.ValueChanged += new System.EventHandler(this.StartTimePicker_ValueChanged);
            // 
            // datePicker
            // 
            this.datePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Location = new System.Drawing.Point(112, 15);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(285, 20);
            this.datePicker.TabIndex = 1;
            this.datePicker.ValueChanged += new System.EventHandler(this.DatePicker_ValueChanged);
            // 
            // groupBoxCount
            // 
            this.groupBoxCount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCount.Controls.Add(this.labelTRAPDialouts);
            this.groupBoxCount.Controls.Add(this.labelNotificationDialouts);
            this.groupBoxCount.Controls.Add(this.labelMWIDialouts);
            this.groupBoxCount.Controls.Add(this.labelInboundCalls);
            this.groupBoxCount.Location = new System.Drawing.Point(3, 2);
            this.groupBoxCount.Name = "groupBoxCount";
            this.groupBoxCount.Size = new System.Drawing.Size(219, 113);
            this.groupBoxCount.TabIndex = 0;
            this.groupBoxCount.TabStop = false;
            this.groupBoxCount.Text = "Counts";
            // 
            // labelTRAPDialouts
            // 
            this.labelTRAPDialouts.AutoSize = true;
            this.labelTRAPDialouts.Location = new System.Drawing.Point(27, 80);
            this.labelTRAPDialouts.Name = "labelTRAPDialouts";
            this.labelTRAPDialouts.Size = new System.Drawing.Size(92, 13);
            this.labelTRAPDialouts.TabIndex = 0;
            this.labelTRAPDialouts.Text = "TRAP Dialouts : 0";
            // 
            // labelNotificationDialouts
            // 
            this.labelNotificationDialouts.AutoSize = true;
            this.labelNotificationDialouts.Location = new System.Drawing.Point(27, 61);
            this.labelNotificationDialouts.Name = "labelNotificationDialouts";
            this.labelNotificationDialouts.Size = new System.Drawing.Size(116, 13);
            this.labelNotificationDialouts.TabIndex = 0;
            this.labelNotificationDialouts.Text = "Notification Dialouts : 0";
            // 
            // labelMWIDialouts
            // 
            this.labelMWIDialouts.AutoSize = true;
            this.labelMWIDialouts.Location = new System.Drawing.Point(27, 39);
            this.labelMWIDialouts.Name = "labelMWIDialouts";
            this.labelMWIDialouts.Size = new System.Drawing.Size(86, 13);
            this.labelMWIDialouts.TabIndex = 0;
            this.labelMWIDialouts.Text = "MWI Dialouts : 0";
            // 
            // labelInboundCalls
            // 
            this.labelInboundCalls.AutoSize = true;
            this.labelInboundCalls.Location = new System.Drawing.Point(27, 17);
            this.labelInboundCalls.Name = "labelInboundCalls";
            this.labelInboundCalls.Size = new System.Drawing.Size(86, 13);
            this.labelInboundCalls.TabIndex = 0;
            this.labelInboundCalls.Text = "Inbound Calls : 0";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLoad.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.ok_24;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.Location = new System.Drawing.Point(113, 131);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(101, 36);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "&Load";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // TPSelectionSqlite
            // 
            this.TPSelectionSqlite.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.TPSelectionSqlite.Controls.Add(this.label4);
            this.TPSelectionSqlite.Controls.Add(this.groupBox2);
            this.TPSelectionSqlite.Controls.Add(this.groupBox1);
            this.TPSelectionSqlite.Controls.Add(this.buttonNext);
            this.TPSelectionSqlite.Controls.Add(this.button2);
            this.TPSelectionSqlite.Location = new System.Drawing.Point(4, 22);
            this.TPSelectionSqlite.Name = "TPSelectionSqlite";
            this.TPSelectionSqlite.Padding = new System.Windows.Forms.Padding(3);
            this.TPSelectionSqlite.Size = new System.Drawing.Size(634, 511);
            this.TPSelectionSqlite.TabIndex = 1;
            this.TPSelectionSqlite.Text = "Selection Sqlite";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 24);
            this.label4.TabIndex = 0;
            this.label4.Text = "Select SQLite database files";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textBoxSqlite2);
            this.groupBox2.Controls.Add(this.textBoxSqlite1);
            this.groupBox2.Controls.Add(this.buttonbrowse2);
            this.groupBox2.Controls.Add(this.buttonbrowse1);
            this.groupBox2.Location = new System.Drawing.Point(6, 218);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(622, 110);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select SQLite database files";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            this.label6.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Selct single report file";
            // 
            // textBoxSqlite2
            // 
            this.textBoxSqlite2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSqlite2.Location = new System.Drawing.Point(134, 69);
            this.textBoxSqlite2.Name = "textBoxSqlite2";
            this.textBoxSqlite2.ReadOnly = true;
            this.textBoxSqlite2.Size = new System.Drawing.Size(400, 20);
            this.textBoxSqlite2.TabIndex = 5;
            this.textBoxSqlite2.Visible = false;
            // 
            // textBoxSqlite1
            // 
            this.textBoxSqlite1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSqlite1.Location = new System.Drawing.Point(134, 26);
            this.textBoxSqlite1.Name = "textBoxSqlite1";
            this.textBoxSqlite1.ReadOnly = true;
            this.textBoxSqlite1.Size = new System.Drawing.Size(400, 20);
            this.textBoxSqlite1.TabIndex = 3;
            // 
            // buttonbrowse2
            // 
            this.buttonbrowse2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonbrowse2.Location = new System.Drawing.Point(540, 67);
            this.buttonbrowse2.Name = "buttonbrowse2";
            this.buttonbrowse2.Size = new System.Drawing.Size(75, 23);
            this.buttonbrowse2.TabIndex = 6;
            this.buttonbrowse2.Text = "browse...";
            this.buttonbrowse2.UseVisualStyleBackColor = true;
            this.buttonbrowse2.Visible = false;
            this.buttonbrowse2.Click += new System.EventHandler(this.Buttonbrowse2_Click);
            // 
            // buttonbrowse1
            // 
            this.buttonbrowse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonbrowse1.Location = new System.Drawing.Point(540, 24);
            this.buttonbrowse1.Name = "buttonbrowse1";
            this.buttonbrowse1.Size = new System.Drawing.Size(75, 23);
            this.buttonbrowse1.TabIndex = 4;
            this.buttonbrowse1.Text = "browse...";
            this.buttonbrowse1.UseVisualStyleBackColor = true;
            this.buttonbrowse1.Click += new System.EventHandler(this.Buttonbrowse1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.RBDoubleDBFile);
            this.groupBox1.Controls.Add(this.RBSingleDBFile);
            this.groupBox1.Location = new System.Drawing.Point(7, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(622, 130);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select SQLite database server type";
            // 
            // RBDoubleDBFile
            // 
            this.RBDoubleDBFile.AutoSize = true;
            this.RBDoubleDBFile.Location = new System.Drawing.Point(37, 76);
            this.RBDoubleDBFile.Name = "RBDoubleDBFile";
            this.RBDoubleDBFile.Size = new System.Drawing.Size(315, 17);
            this.RBDoubleDBFile.TabIndex = 2;
            this.RBDoubleDBFile.Text = "Select SQLite database for Connection server in cluster mode";
            this.RBDoubleDBFile.UseVisualStyleBackColor = true;
            this.RBDoubleDBFile.CheckedChanged += new System.EventHandler(this.RbDoubleDbFile_CheckedChanged);
            // 
            // RBSingleDBFile
            // 
            this.RBSingleDBFile.AutoSize = true;
            this.RBSingleDBFile.Checked = true;
            this.RBSingleDBFile.Location = new System.Drawing.Point(37, 36);
            this.RBSingleDBFile.Name = "RBSingleDBFile";
            this.RBSingleDBFile.Size = new System.Drawing.Size(336, 17);
            this.RBSingleDBFile.TabIndex = 1;
            this.RBSingleDBFile.TabStop = true;
            this.RBSingleDBFile.Text = "Select SQLite database for Connection server in standalone mode";
            this.RBSingleDBFile.UseVisualStyleBackColor = true;
            this.RBSingleDBFile.CheckedChanged += new System.EventHandler(this.RbSingleDbFile_CheckedChanged);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.arrow_24;
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.Location = new System.Drawing.Point(418, 442);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(101, 36);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = "&Next";
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.door_back_24;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(525, 442);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(101, 36);
            this.button2.TabIndex = 8;
            this.button2.Text = "E&xit       ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.ButtonExit1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.help_24;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fetchRawDataFromToolStripMenuItem,
            this.includeDebugInfoToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(231, 114);
            // 
            // fetchRawDataFromToolStripMenuItem
            // 
            this.fetchRawDataFromToolStripMenuItem.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.database_down_24;
            this.fetchRawDataFromToolStripMenuItem.Name = "fetchRawDataFromToolStripMenuItem";
            this.fetchRawDataFromToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.fetchRawDataFromToolStripMenuItem.Text = "Fetch raw servers report data";
            this.fetchRawDataFromToolStripMenuItem.Click += new System.EventHandler(this.FetchRawDataFromToolStripMenuItem_Click);
            // 
            // includeDebugInfoToolStripMenuItem
            // 
            this.includeDebugInfoToolStripMenuItem.Name = "includeDebugInfoToolStripMenuItem";
            this.includeDebugInfoToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.includeDebugInfoToolStripMenuItem.Text = "Include Debug Info";
            this.includeDebugInfoToolStripMenuItem.Click += new System.EventHandler(this.IncludeDebugModeToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.info_24;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // Page1_MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(635, 508);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(643, 542);
            this.Name = "Page1_MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to Port Usage Analyzer";
            this.Load += new System.EventHandler(this.Page1_MainForm_Load);
            this.Click += new System.EventHandler(this.Page1_MainForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.TPWelcomePage.ResumeLayout(false);
            this.TPWelcomePage.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.TCMain.ResumeLayout(false);
            this.TPPortAvailability.ResumeLayout(false);
            this.TPPortAvailability.PerformLayout();
            this.TPCallDistribution.ResumeLayout(false);
            this.TPCallDistribution.PerformLayout();
            this.TPPortTimeUse.ResumeLayout(false);
            this.TPPortTimeUse.PerformLayout();
            this.TPCallTraffic.ResumeLayout(false);
            this.TPCallTraffic.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxSelectPortGroup.ResumeLayout(false);
            this.groupBoxSelectPortGroup.PerformLayout();
            this.GBSelectDate.ResumeLayout(false);
            this.GBSelectDate.PerformLayout();
            this.groupBoxCount.ResumeLayout(false);
            this.groupBoxCount.PerformLayout();
            this.TPSelectionSqlite.ResumeLayout(false);
            this.TPSelectionSqlite.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TPWelcomePage;
        private System.Windows.Forms.TabPage TPSelectionSqlite;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fetchRawDataFromToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxSelectPortGroup;
        private System.Windows.Forms.GroupBox GBSelectDate;
        private System.Windows.Forms.CheckBox checkBoxWholeDay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.DateTimePicker EndTimePicker;
        internal System.Windows.Forms.DateTimePicker StartTimePicker;
        internal System.Windows.Forms.DateTimePicker datePicker;
        private System.Windows.Forms.GroupBox groupBoxCount;
        private System.Windows.Forms.Label labelTRAPDialouts;
        private System.Windows.Forms.Label labelNotificationDialouts;
        private System.Windows.Forms.Label labelMWIDialouts;
        private System.Windows.Forms.Label labelInboundCalls;
        private System.Windows.Forms.Button buttonLoad;
        internal System.Windows.Forms.TabControl TCMain;
        internal System.Windows.Forms.TabPage TPPortAvailability;
        internal System.Windows.Forms.TextBox textBox8;
        internal System.Windows.Forms.TextBox textBox1;
        internal System.Windows.Forms.TabPage TPCallDistribution;
        internal System.Windows.Forms.TextBox textBox3;
        internal System.Windows.Forms.TextBox textBox2;
        internal System.Windows.Forms.TabPage TPPortTimeUse;
        internal System.Windows.Forms.TextBox textBox5;
        internal System.Windows.Forms.TextBox textBox4;
        internal System.Windows.Forms.TabPage TPCallTraffic;
        internal System.Windows.Forms.TextBox textBox7;
        internal System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Button buttonOption;
        private System.Windows.Forms.Button buttonRunReport;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelServerName;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelVersion;
        internal System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton RBDoubleDBFile;
        private System.Windows.Forms.RadioButton RBSingleDBFile;
        private System.Windows.Forms.TextBox textBoxSqlite2;
        private System.Windows.Forms.TextBox textBoxSqlite1;
        private System.Windows.Forms.Button buttonbrowse2;
        private System.Windows.Forms.Button buttonbrowse1;
        internal System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxPortGroup;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem includeDebugInfoToolStripMenuItem;
    }
}
