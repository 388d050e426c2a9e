using System.Windows.Forms;

namespace PortUsageAnalyzer_CUC
{
    /// <summary>
    /// Shows the program's name and version; OK closes it.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
