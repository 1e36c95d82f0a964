/*
 * Tests of the download queue, driven through the main window's toolbar, menu and row context menu
 * against the file hosts' server fixture. Each test adds links, waits for the refresh timer to
 * check them, then presses buttons or menu items. It then waits on row statuses, file lengths in
 * the download folder and lines of the status log. The tests share one FileHostsFixture through
 * the FileHosts collection, and each gets a fresh working folder and main window from
 * MainFormTest.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RapidDownloader.Configuration;
using RapidDownloader.FileDownloaders;
using RapidDownloader.GUI.Models;
using Xunit;

namespace RapidDownloader.Tests
{
    [Collection("FileHosts")]
    public class QueueTests : MainFormTest
    {
        public QueueTests(FileHostsFixture hosts) : base(hosts) { }

        [Fact]
        public void AddFilesMakesARowForEachLinkInThePastedTextAndSavesTheState()
        {
            // The first link sits among other words and the second is on its own line, so the
            // dialog must pick links out of free text across lines to give exactly two rows.
            AddLinks("get " + Http("sample.bin") + " and\r\n" + FileHosts.FileHostServer.Link("rapidshare", "second.bin"));
            Assert.Equal(2, List.Items.Count);
            Assert.Equal(new[] { "sample.bin", "second.bin" }, new[] { Row(0).Text, Row(1).Text });
            // Sub-item 6 is compared with the host name and sub-item 4 with today's short date.
            Assert.Equal(new[] { "HTTP", "Rapidshare.com" }, new[] { Row(0).SubItems[6].Text, Row(1).SubItems[6].Text });
            Assert.Equal(DateTime.Now.ToShortDateString(), Row(0).SubItems[4].Text);
            Assert.Equal(2, Log.Split('\n').Count(l => l.Contains("Added new file in the Queue")));
            // Adding rows must write Configuration.xml into the folder that NewWorkFolder made
            // current.
            Assert.True(File.Exists(Path.Combine(Folder, "Configuration.xml")));

            // Text with no link must add no row, and the Cancel case is armed with a real link so
            // that only the button choice keeps the count at two.
            AddLinks("no link here");
            // WhenOpen polls on its own thread, so it must be armed before the click that shows
            // the modal dialog; the menu item covers the second way in.
            Ui.WhenOpen<AddLinksDlg>(d => { Ui.Type(d, "txtLinks", Http("sample.bin")); Ui.Click(d, "Cancel"); });
            Ui.Get<ToolStripMenuItem>(Form, "mnuAddFiles").PerformClick();
            Assert.Equal(2, List.Items.Count);
        }

        [Fact]
        public void NewRowsAreCheckedWithTheirSizeAndAMissingFileEndsNotFoundWithItsErrorLoggedOnce()
        {
            AddChecked(Http("sample.bin"), Http("missing.bin"));
            Assert.Equal(DownloadStatus.Ready, Row(0).DownloadFile.DownloadStatus);
            Assert.Equal(Hosts.Sample.Length, Row(0).DownloadFile.FileSize);
            Assert.Equal(DownloadStatus.NotFound, Row(1).DownloadFile.DownloadStatus);
            // The pause lets the timer run more passes and the list repaint, so the single log
            // line shows the error is not logged again.
            Ui.WaitFor(() => false, 2500);
            Assert.Equal("NotFound", Row(1).SubItems[1].Text);
            Assert.Equal(Color.FromArgb(255, 220, 220), Row(1).BackColor);
            Assert.Equal(1, Log.Split('\n').Count(l => l.Contains("Error Processing File - ")));
        }

        [Fact]
        public void StartDownloadsTheRowsToDoneWithTheWholeFile()
        {
            AddChecked(Http("sample.bin"), Http("second.bin"));
            Press("tblPlayButton");
            Assert.True(WaitFor(0, DownloadStatus.Done) && WaitFor(1, DownloadStatus.Done));
            Assert.Equal(Hosts.Sample, File.ReadAllBytes(DownloadPath("sample.bin")));
            Assert.Equal(Hosts.Sample, File.ReadAllBytes(DownloadPath("second.bin")));
            Assert.StartsWith("100%", Row(0).SubItems[3].Text);
            Assert.Contains("Downloading File - sample.bin", Log);
        }

        [Fact]
        public void StopHaltsTheRunningTransfer()
        {
            AddChecked(Http("large.bin"));
            Press("tblPlayButton");
            // A received size above zero means bytes have arrived, so Stop hits a transfer in
            // flight.
            Assert.True(Ui.WaitFor(() => Row(0).FileDownloader.RecievedSize > 0));
            Press("tblStopButton");
            Assert.True(WaitFor(0, DownloadStatus.Ready, 5000));
            // The length is read as soon as the row is Ready and again 1.5 seconds later; equal
            // lengths below LargeSize show the transfer stopped part way.
            long stopped = new FileInfo(DownloadPath("large.bin")).Length;
            Ui.WaitFor(() => false, 1500);
            Assert.Equal(stopped, new FileInfo(DownloadPath("large.bin")).Length);
            Assert.True(stopped < FileHostsFixture.LargeSize);
            Assert.Contains("Downloading Stopped - large.bin", Log);
        }

        [Fact]
        public void StopAfterCurrentLetsTheTransferFinishAndThenStopsTheQueue()
        {
            AddChecked(Http("large.bin"), Http("sample.bin"));
            Press("tblPlayButton");
            Assert.True(WaitFor(0, DownloadStatus.Downloading));
            // Pressed while row 0 downloads, the row is expected to finish, while row 1, never
            // started, stays Ready and Play is enabled again.
            Press("tblStopTimerButton");
            Assert.True(WaitFor(0, DownloadStatus.Done, 90000));
            Ui.WaitFor(() => false, 2500);
            Assert.Equal(DownloadStatus.Ready, Row(1).DownloadFile.DownloadStatus);
            Assert.True(Ui.Get<ToolStripButton>(Form, "tblPlayButton").Enabled);
        }

        [Fact]
        public void PauseHaltsTheTransferAndResumeGoesOnFromTheBytesOnDisk()
        {
            AddChecked(Http("large.bin"));
            Press("tblPlayButton");
            Assert.True(Ui.WaitFor(() => Row(0).FileDownloader.RecievedSize > 0));
            RowMenu("Pause", 0);
            Assert.True(WaitFor(0, DownloadStatus.Pause, 5000));
            // The extra second lets any last write land before the paused length is read.
            Ui.WaitFor(() => false, 1000);
            long paused = new FileInfo(DownloadPath("large.bin")).Length;
            Assert.True(paused < FileHostsFixture.LargeSize);

            RowMenu("Resume", 0);
            Assert.True(WaitFor(0, DownloadStatus.Done, 90000));
            Assert.Equal(FileHostsFixture.LargeSize, new FileInfo(DownloadPath("large.bin")).Length);
            Assert.Contains("Resuming download from", Log);
        }

        [Fact]
        public void RowMenuDownloadRetryResetAndDisable()
        {
            AddChecked(Http("sample.bin"), Http("missing.bin"), Http("second.bin"));
            RowMenu("Disable", 2);
            Assert.Equal(DownloadStatus.Disabled, Row(2).DownloadFile.DownloadStatus);
            // Pause then Download on row 0 shows Download starts a paused row; the disabled row
            // must stay Disabled and grey through later passes.
            RowMenu("Pause", 0);
            RowMenu("Download", 0);
            Assert.True(WaitFor(0, DownloadStatus.Done));
            Ui.WaitFor(() => false, 2500);
            Assert.Equal(DownloadStatus.Disabled, Row(2).DownloadFile.DownloadStatus);
            Assert.Equal(Color.FromArgb(220, 220, 220), Row(2).BackColor);

            // Reset must set the row back to Ready at once and delete its downloaded file, after
            // which the row is downloaded again.
            RowMenu("Reset", 0);
            Assert.Equal(DownloadStatus.Ready, Row(0).DownloadFile.DownloadStatus);
            Assert.False(File.Exists(DownloadPath("sample.bin")));
            Assert.True(WaitFor(0, DownloadStatus.Done));

            // Putting a file under the missing name into the server folder lets Retry succeed; the
            // finally removes it so other tests still find it missing.
            File.WriteAllBytes(Path.Combine(Hosts.Folder, "missing.bin"), Hosts.Sample);
            try
            {
                RowMenu("Retry", 1);
                Assert.True(WaitFor(1, DownloadStatus.Done));
            }
            finally { File.Delete(Path.Combine(Hosts.Folder, "missing.bin")); }

            // The menu item is matched by prefix, so the text is spelled as the menu shows it.
            RowMenu("Eanble", 2);
            Assert.True(WaitFor(2, DownloadStatus.Done));
        }

        /// <summary>One pass of the refresh timer, as the queue starts rows.</summary>
        void OnePass()
        {
            // With the timer off, only the direct call to the private ProcessDownloadFiles starts
            // rows, so each call is exactly one pass.
            Ui.Get<System.Windows.Forms.Timer>(Form, "tmrRefresh").Enabled = false;
            Ui.Call(Form, "ProcessDownloadFiles");
        }

        [Fact]
        public void StartBeginsRowsInListOrderUpToMaxDownloadsAndOneAtATimeOnASingleDownloadHost()
        {
            AddChecked(Http("sample.bin"), Http("second.bin"), Http("large.bin"),
                FileHosts.FileHostServer.Link("rapidshare", "sample.bin"), FileHosts.FileHostServer.Link("rapidshare", "second.bin"));
            // Takes the text after "File - " on every "Downloading File - " line, in log order.
            Func<string[]> started = () => Log.Split('\n').Where(l => l.Contains("Downloading File - ")).Select(l => l.Substring(l.IndexOf("File - ") + 7).Trim()).ToArray();
            Ui.Get<NumericUpDown>(Form, "udMaxDownloads").Value = 2;
            Press("tblPlayButton");
            OnePass();
            // With the limit at 2, one pass starts only the first two rows, in list order.
            Assert.Equal(new[] { "sample.bin", "second.bin" }, started());

            Ui.Get<NumericUpDown>(Form, "udMaxDownloads").Value = 10;
            OnePass();
            // After the limit rises, the next pass starts large.bin and one rapidshare row, logged
            // with an empty name; the second rapidshare row is expected to wait.
            Assert.Equal(new[] { "sample.bin", "second.bin", "large.bin", "" }, started());
            // Stop and one more pass end the queue before the base class disposes the form.
            Press("tblStopButton");
            OnePass();
        }

        [Fact]
        public void RestoredRowsPauseDownloadsAndRecheckUnfinishedOnes()
        {
            var saved = new DownloadFileCollection();
            // One file per status value 0 to 12, cast from int.
            foreach (int status in Enumerable.Range(0, 13))
                saved.Add(new DownloadFile { FileUrl = Http("a.bin"), DownloadStatus = (DownloadStatus)status });
            // Only the constructor's effect on the saved files is checked, not the collection it
            // builds.
            new FileListViewItemCollection(saved);
            // Entry i is the status that the file saved with value i must hold after restore.
            var expected = new[] {
                DownloadStatus.New, DownloadStatus.Disabled, DownloadStatus.Verified, DownloadStatus.Verified, DownloadStatus.Verified,
                DownloadStatus.Verified, DownloadStatus.Verified, DownloadStatus.Pause, DownloadStatus.Pause, DownloadStatus.Done,
                DownloadStatus.Verified, DownloadStatus.Verified, DownloadStatus.NotFound };
            Assert.Equal(expected.Select(s => (int)s).ToArray(), saved.Select(f => (int)f.DownloadStatus).ToArray());
        }
    }
}
