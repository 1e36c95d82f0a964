/*
 * A user control that displays one FileListViewItem. DataBind copies its URL, name, status, size,
 * percentage, speed and remaining time into labels and the progress bar, and passes GraphData to
 * the graph. GraphData[0] is read as the current speed. Refresh simply rebinds.
 */
using System;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using RapidDownloader.GUI.Models;
using ProgressGraph;

namespace RapidDownloader.GUI.Controls
{
    public partial class DownloadInfo : UserControl
    {
        public DownloadInfo()
        {
            InitializeComponent();
        }

        public FileListViewItem FileItem { get; set; }

        public void DataBind()
        {
            // Clears the speed and time labels so that old values do not stay when no speed is
            // known.
            lblTimeRemaining.Text = lblSpeed.Text = "";

            if (FileItem != null)
            {
                // For example, 512 bytes received of 2048 gives 25. A size of 0 is treated as 1 to
                // avoid dividing by zero.
                int progress = (int)(((double)FileItem.DownloadFile.RecievedSize / (FileItem.DownloadFile.FileSize == 0 ? 1 : FileItem.DownloadFile.FileSize)) * 100);

                lnkFileUrl.Text = FileItem.DownloadFile.FileUrl;
                lblFileName.Text = FileItem.DownloadFile.FileName;
                lblStatus.Text = String.IsNullOrEmpty(FileItem.DownloadFile.FileUrl) ? "" : FileItem.DownloadFile.DownloadStatus.ToString();
                lblSize.Text = FileItem.GetFormattedSize(FileItem.DownloadFile.FileSize);
                lblDownloaded.Text = String.Format("{0:0}% [{1}]", progress, FileItem.GetFormattedSize(FileItem.DownloadFile.RecievedSize));

                // The progress bar's default maximum is 100, so any higher value is capped.
                if (progress > 100)
                    progress = 100;

                // A positive speed is required here, which also prevents division by zero below.
                // For example, 10485760 bytes left at 1048576 bytes/s gives 10 seconds.
                if (FileItem.GraphData.Count > 0 && FileItem.GraphData[0] > 0)
                {
                    lblTimeRemainingDisplay.Visible = lblSpeedDisplay.Visible = true;
                    long averageSpeed = (long)FileItem.GraphData[0];
                    lblSpeed.Text = FileItem.GetFormattedSize(averageSpeed) + "/s";
                    lblTimeRemaining.Text = FileItem.GetTimeRemainingString((FileItem.DownloadFile.FileSize - FileItem.DownloadFile.RecievedSize) / averageSpeed);
                }

                // A negative value would be rejected by ProgressBar.Value, so it is skipped.
                if (progress >= 0)
                    DownloadProgressInfo.Value = progress;

                ProgressGraphInfo.Data = FileItem.GraphData;
                ProgressGraphInfo.CurrentValue = FileItem.GetFormattedSize(FileItem.GraphData.Count > 0 ? (long)FileItem.GraphData[0] : 0) + "/s";
                ProgressGraphInfo.UpdateGraph(true);
            }
        }

        public override void Refresh()
        {
            this.DataBind();
        }

        private void lnkFileUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(lnkFileUrl.Text);
        }
    }
}
