/*
 * Shows a minimized helper browser that suppresses script errors, cancels every pop-up window and
 * flags when a page finishes loading. It can also hide itself after a countdown. Auto-hide is
 * armed only if AutoCloseSeconds is already positive when Load runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RapidDownloader.GUI
{
    /// <summary>
    /// A basic browser control for any form application.
    /// </summary>
    public partial class BrowserExt : Form
    {
        /// <summary>
        /// Set only in BrowserExt_Load, and it gates the countdown in tmrAutoClose_Tick.
        /// </summary>
        private bool _autoCloseForm = false;

        public BrowserExt()
        {
            InitializeComponent();
        }

        #region Properties

        public WebBrowser Browser { get { return webControl; } }
        public bool DocumentLoaded { get; set; }
        public int AutoCloseSeconds { get; set; }
        #endregion

        #region WinForms Methods
        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            if (_autoCloseForm)
            {
                // The timer ticks every 1000 ms, so AutoCloseSeconds = 3 hides the form on the
                // third tick. The form is only hidden, not closed, and the timer keeps running.
                AutoCloseSeconds -= 1;
                if (AutoCloseSeconds <= 0)
                {
                    this.Visible = false;
                }
            }
        }

        #endregion

        #region WinForms Events


        private void webControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            DocumentLoaded = true;
        }

        private void BrowserExt_Load(object sender, EventArgs e)
        {
            this.Browser.ScriptErrorsSuppressed = true;
            if (AutoCloseSeconds > 0)
            {
                _autoCloseForm = true;
                tmrAutoClose.Enabled = true; // start auto close timer           
            }
        }

        #endregion

        private void webControl_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true; // cancel all popups
        }

    }
}
