using System;
using System.Reflection;
using System.Windows.Forms;

namespace RapidDownloader
{
    /// <summary>
    /// Shows the program's name and version, read from the assembly.
    /// </summary>
    public partial class AboutDlg : Form
    {
        public AboutDlg()
        {
            InitializeComponent();
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            lblProduct.Text = assemblyName.Name;
            lblVersion.Text = "Version " + assemblyName.Version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
