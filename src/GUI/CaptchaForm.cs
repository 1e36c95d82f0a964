/*
 * Shows a captcha image loaded from CaptchaImageUrl and collects the text the user types, with a
 * countdown. The caller sets HostName, CaptchaImageUrl and WaitTime before showing the form, then
 * reads CaptchaText and CaptchaCancelled after it closes. The countdown starts only when the image
 * load completes and stops on any keypress. Reaching zero closes the form with CaptchaText not
 * updated from the text box and CaptchaCancelled false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RapidDownloader.GUI
{
    public partial class CaptchaForm : Form
    {
        public CaptchaForm()
        {
            InitializeComponent();
        }

        #region Properties

        public int WaitTime { get; set; }
        public string HostName { get; set; }
        public string CaptchaImageUrl { get; set; }

        public string CaptchaText { get; set; }

        public bool CaptchaCancelled { get; set; }
        #endregion

        #region WinForms Events

        private void Captcha_Load(object sender, EventArgs e)
        {
            this.Text = string.IsNullOrEmpty(HostName) ? "Please Enter:" : HostName;
            imgCaptcha.ImageLocation = CaptchaImageUrl;

            //if no wait time count down seconds supplied, set to default 20 seconds
            if (WaitTime == 0) WaitTime = 20;
            // When the load started by setting ImageLocation completes, imgCaptcha_LoadCompleted
            // enables the timer.
            tmrCountDown.Enabled = false; //the timer will start after the image is downloaded
            CaptchaCancelled = false; //setting for first time
            lblCountDown.Text = "Loading Captcha...";
        }

        private void tmrCountDown_Tick(object sender, EventArgs e)
        {
            // Example: with WaitTime 20 the label shows "19s" after one second, and the form
            // closes on the twentieth tick. A negative WaitTime closes it on the first tick.
            WaitTime -= 1;
            lblCountDown.Text = WaitTime + "s"; //display time left
            if (WaitTime <= 0) Close();
        }

        private void txtCaptcha_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Nothing here restarts the timer, so once the user types, the form stays open until
            // OK or Cancel.
            tmrCountDown.Enabled = false; //stop the timer
            lblCountDown.ForeColor = Color.Gray;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK leaves CaptchaCancelled false, as set in Captcha_Load.
            CaptchaText = txtCaptcha.Text;
            Close(); //close the form
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CaptchaText = "";
            CaptchaCancelled = true;
            Close(); //close the form
        }

        private void imgCaptcha_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // e.Error is not checked, so the countdown starts even after a failed load. This
            // handler also re-enables the timer if the user typed before the image arrived.
            tmrCountDown.Enabled = true; //start the timer count down
        }

        #endregion

        private void CaptchaForm_Shown(object sender, EventArgs e)
        {
            // Re-asserts TopMost and activation so the text box receives keyboard input even when
            // another window has focus.
            TopMost = true;
            this.Focus();
            this.BringToFront();
            this.Activate();
            txtCaptcha.Focus();
        }
    }
}
