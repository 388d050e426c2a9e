using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortUsageAnalyzer_CUC.Properties;
namespace PortUsageAnalyzer_CUC
{
    public partial class FormSummary : Form
    {
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveAsCSVToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem optionToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private CustomDataGridView GridSummary;
        internal Label labelSummaryDescription;
        private FolderBrowserDialog folderBrowserDialog1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSummary));
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            optionToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            labelSummaryDescription = new Label();
            folderBrowserDialog1 = new FolderBrowserDialog();
            GridSummary = new CustomDataGridView();
            saveAsCSVToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            ((ISupportInitialize)GridSummary).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, optionToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(650, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveAsCSVToolStripMenuItem, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // optionToolStripMenuItem
            // 
            optionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutToolStripMenuItem, helpToolStripMenuItem });
            optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            optionToolStripMenuItem.Size = new Size(51, 20);
            optionToolStripMenuItem.Text = "Option";
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.Image = Resources.help_24;
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(152, 22);
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.Click += new System.EventHandler(helpToolStripMenuItem_Click);
            // 
            // labelSummaryDescription
            // 
            labelSummaryDescription.AutoSize = true;
            labelSummaryDescription.BackColor = Color.Transparent;
            labelSummaryDescription.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSummaryDescription.Location = new Point(4, 31);
            labelSummaryDescription.Name = "labelSummaryDescription";
            labelSummaryDescription.Size = new Size(97, 24);
            labelSummaryDescription.TabIndex = 0;
            labelSummaryDescription.Text = "Summary";
            // 
            // GridSummary
            // 
            GridSummary.AllowUserToAddRows = false;
            GridSummary.AllowUserToDeleteRows = false;
            GridSummary.AllowUserToResizeColumns = false;
            GridSummary.AllowUserToResizeRows = false;
            GridSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            GridSummary.BackgroundColor = Color.White;
            GridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridSummary.EditMode = DataGridViewEditMode.EditProgrammatically;
            GridSummary.Location = new Point(4, 60);
            GridSummary.MultiSelect = false;
            GridSummary.Name = "GridSummary";
            GridSummary.ReadOnly = true;
            GridSummary.RowHeadersVisible = false;
            GridSummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridSummary.Size = new Size(642, 355);
            GridSummary.TabIndex = 1;
            // 
            // saveAsCSVToolStripMenuItem
            // 
            saveAsCSVToolStripMenuItem.Image = Resources.script_editor_24;
            saveAsCSVToolStripMenuItem.Name = "saveAsCSVToolStripMenuItem";
            saveAsCSVToolStripMenuItem.Size = new Size(145, 22);
            saveAsCSVToolStripMenuItem.Text = "Save as CSV";
            saveAsCSVToolStripMenuItem.Click += new System.EventHandler(saveAsCSVToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Image = Resources.x_24;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(145, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = Resources.info_24;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(152, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
            // 
            // FormSummary
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(650, 420);
            Controls.Add(labelSummaryDescription);
            Controls.Add(GridSummary);
            Controls.Add(menuStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(658, 454);
            Name = "FormSummary";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Summary";
            Load += new System.EventHandler(Summary_Load);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ((ISupportInitialize)GridSummary).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
