namespace RapidDownloader.GUI.Controls
{
    partial class DownloadInfo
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTimeRemainingDisplay = new System.Windows.Forms.Label();
            this.lblSpeedDisplay = new System.Windows.Forms.Label();
            this.DownloadProgressInfo = new System.Windows.Forms.ProgressBar();
            this.lnkFileUrl = new System.Windows.Forms.LinkLabel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblDownloaded = new System.Windows.Forms.Label();
            this.lblTimeRemaining = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.ProgressGraphInfo = new ProgressGraph.ProgressGraph();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "File Url";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Name";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Status";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Size";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "Downloaded";
            // 
            // lblTimeRemainingDisplay
            // 
            this.lblTimeRemainingDisplay.Location = new System.Drawing.Point(3, 79);
            this.lblTimeRemainingDisplay.Name = "lblTimeRemainingDisplay";
            this.lblTimeRemainingDisplay.Size = new System.Drawing.Size(88, 15);
            this.lblTimeRemainingDisplay.TabIndex = 5;
            this.lblTimeRemainingDisplay.Text = "Time Remaining";
            // 
            // lblSpeedDisplay
            // 
            this.lblSpeedDisplay.Location = new System.Drawing.Point(4, 94);
            this.lblSpeedDisplay.Name = "lblSpeedDisplay";
            this.lblSpeedDisplay.Size = new System.Drawing.Size(87, 14);
            this.lblSpeedDisplay.TabIndex = 6;
            this.lblSpeedDisplay.Text = "Speed";
            // 
            // DownloadProgressInfo
            // 
            this.DownloadProgressInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DownloadProgressInfo.Location = new System.Drawing.Point(187, 38);
            this.DownloadProgressInfo.Name = "DownloadProgressInfo";
            this.DownloadProgressInfo.Size = new System.Drawing.Size(315, 20);
            this.DownloadProgressInfo.Step = 1;
            this.DownloadProgressInfo.TabIndex = 7;
            // 
            // lnkFileUrl
            // 
            this.lnkFileUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkFileUrl.Location = new System.Drawing.Point(91, 4);
            this.lnkFileUrl.Name = "lnkFileUrl";
            this.lnkFileUrl.Size = new System.Drawing.Size(408, 15);
            this.lnkFileUrl.TabIndex = 9;
            this.lnkFileUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileUrl_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(91, 34);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(90, 15);
            this.lblStatus.TabIndex = 10;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(91, 49);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(90, 15);
            this.lblSize.TabIndex = 11;
            // 
            // lblDownloaded
            // 
            this.lblDownloaded.Location = new System.Drawing.Point(91, 64);
            this.lblDownloaded.Name = "lblDownloaded";
            this.lblDownloaded.Size = new System.Drawing.Size(90, 15);
            this.lblDownloaded.TabIndex = 12;
            // 
            // lblTimeRemaining
            // 
            this.lblTimeRemaining.Location = new System.Drawing.Point(91, 79);
            this.lblTimeRemaining.Name = "lblTimeRemaining";
            this.lblTimeRemaining.Size = new System.Drawing.Size(90, 15);
            this.lblTimeRemaining.TabIndex = 13;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(91, 93);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(90, 15);
            this.lblSpeed.TabIndex = 14;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.Location = new System.Drawing.Point(91, 19);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(408, 15);
            this.lblFileName.TabIndex = 15;
            // 
            // ProgressGraphInfo
            // 
            this.ProgressGraphInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressGraphInfo.BackgroundBrush = new ProgressGraph.GradientBrush { Agnle = 90F, EndColor = System.Drawing.Color.Black, StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))) };
            this.ProgressGraphInfo.BarBrush = new ProgressGraph.GradientBrush { Agnle = 90F, EndColor = System.Drawing.Color.White, StartColor = System.Drawing.Color.LawnGreen };
            this.ProgressGraphInfo.CurrentValue = "";
            this.ProgressGraphInfo.CurrentValueFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgressGraphInfo.CurrentValuePen = new ProgressGraph.GraphPen { Color = System.Drawing.Color.Gold, DashStyle = System.Drawing.Drawing2D.DashStyle.Solid, Width = 1F };
            this.ProgressGraphInfo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.ProgressGraphInfo.GridLinePen = new ProgressGraph.GraphPen { Color = System.Drawing.Color.Lime, DashStyle = System.Drawing.Drawing2D.DashStyle.Solid, Width = 0F };
            this.ProgressGraphInfo.GridLinesSpacing = 10;
            this.ProgressGraphInfo.GridValueSpacing = 1;
            this.ProgressGraphInfo.HorizontalGridPen = new ProgressGraph.GraphPen { Color = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80))))), DashStyle = System.Drawing.Drawing2D.DashStyle.Solid, Width = 1F };
            this.ProgressGraphInfo.Location = new System.Drawing.Point(187, 64);
            this.ProgressGraphInfo.Name = "ProgressGraphInfo";
            this.ProgressGraphInfo.Size = new System.Drawing.Size(315, 42);
            this.ProgressGraphInfo.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.ProgressGraphInfo.TabIndex = 16;
            this.ProgressGraphInfo.Type = ProgressGraph.GraphType.Line;
            this.ProgressGraphInfo.VerticalGridPen = new ProgressGraph.GraphPen { Color = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80))))), DashStyle = System.Drawing.Drawing2D.DashStyle.Solid, Width = 1F };
            // 
            // DownloadInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProgressGraphInfo);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblTimeRemaining);
            this.Controls.Add(this.lblDownloaded);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lnkFileUrl);
            this.Controls.Add(this.DownloadProgressInfo);
            this.Controls.Add(this.lblSpeedDisplay);
            this.Controls.Add(this.lblTimeRemainingDisplay);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "DownloadInfo";
            this.Size = new System.Drawing.Size(510, 114);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTimeRemainingDisplay;
        private System.Windows.Forms.Label lblSpeedDisplay;
        private System.Windows.Forms.ProgressBar DownloadProgressInfo;
        private System.Windows.Forms.LinkLabel lnkFileUrl;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblDownloaded;
        private System.Windows.Forms.Label lblTimeRemaining;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblFileName;
        private ProgressGraph.ProgressGraph ProgressGraphInfo;

    }
}
