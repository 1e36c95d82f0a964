using System;
using System.Windows.Forms;

namespace RapidDownloader
{
    /// <summary>
    /// Modal box for pasted text that holds links. Read SourceLinkText after it closes; it stays
    /// empty unless OK was pressed.
    /// </summary>
    public partial class AddLinksDlg : Form
    {
        public AddLinksDlg()
        {
            InitializeComponent();
        }

        public string SourceLinkText { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SourceLinkText = txtLinks.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SourceLinkText = "";
            Close();
        }
    }
}
