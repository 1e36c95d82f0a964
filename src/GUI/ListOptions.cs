using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RapidDownloader.GUI
{
    /// <summary>
    /// Modal list of options. Read SelectedIndex after it closes: the selected row after OK or the
    /// countdown, -1 after Cancel.
    /// </summary>
    public partial class ListOptions : Form
    {
        public ListOptions()
        {
            InitializeComponent();
            SelectedIndex = -1;
        }

        #region Properties

        public List<string> Options { get; set; }
        public string OptionLable { get; set; }
        public string FormTitle { get; set; }
        public int WaitTime { get; set; }
        public int SelectedIndex { get; set; }
        #endregion

        #region WinForms Events

        private void ListOptions_Load(object sender, EventArgs e)
        {
            this.Text = FormTitle;
            lblOption.Text = OptionLable;
            if (Options != null)
                lstOptions.Items.AddRange(Options.ToArray());
            if (lstOptions.Items.Count > 0)
                lstOptions.SelectedIndex = 0;

            //if no wait time count down seconds supplied, set to default 20 seconds
            if (WaitTime == 0) WaitTime = 20;
            lblCountDown.Text = WaitTime + "s";
            tmrCountDown.Enabled = true;
        }

        private void tmrCountDown_Tick(object sender, EventArgs e)
        {
            WaitTime -= 1;
            lblCountDown.Text = WaitTime + "s"; //display time left
            // A timeout takes the selected row, as OK does.
            if (WaitTime <= 0) btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            tmrCountDown.Enabled = false;
            SelectedIndex = lstOptions.SelectedIndex;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            tmrCountDown.Enabled = false;
            SelectedIndex = -1;
            Close();
        }

        #endregion
    }
}
