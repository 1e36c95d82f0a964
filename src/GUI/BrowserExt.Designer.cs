namespace RapidDownloader.GUI
{
    partial class BrowserExt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webControl = new System.Windows.Forms.WebBrowser();
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // webControl
            // 
            this.webControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webControl.IsWebBrowserContextMenuEnabled = false;
            this.webControl.Location = new System.Drawing.Point(0, 0);
            this.webControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.webControl.Name = "webControl";
            this.webControl.Size = new System.Drawing.Size(347, 110);
            this.webControl.TabIndex = 0;
            this.webControl.Url = new System.Uri("http://google.com", System.UriKind.Absolute);
            this.webControl.NewWindow += new System.ComponentModel.CancelEventHandler(this.webControl_NewWindow);
            this.webControl.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webControl_DocumentCompleted);
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Interval = 1000;
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            // 
            // BrowserExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 110);
            this.Controls.Add(this.webControl);
            this.Name = "BrowserExt";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Browser";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.BrowserExt_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webControl;
        private System.Windows.Forms.Timer tmrAutoClose;
    }
}
