/*
 * Drives the main window's file list through toolbar buttons, the row menu, drag and drop and
 * column clicks, and checks the row order after each step by reading the row texts. Rows are added
 * as links built from file names on the shared file hosts. Some tests save state, close the window
 * and start a new one in the same folder to check what comes back. The log, the clipboard, the
 * details panel and the saved files serve as the visible results.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RapidDownloader.Configuration;
using RapidDownloader.FileDownloaders;
using RapidDownloader.GUI.Controls;
using RapidDownloader.GUI.Models;
using Xunit;

namespace RapidDownloader.Tests
{
    /// <summary>
    /// Sharing the FileHosts collection gives these tests one fixture and keeps them from running
    /// in parallel with each other.
    /// </summary>
    [Collection("FileHosts")]
    public class WindowTests : MainFormTest
    {
        public WindowTests(FileHostsFixture hosts) : base(hosts) { }

        /// <summary>
        /// Reads the row texts in display order, which is what the order assertions compare
        /// against.
        /// </summary>
        string[] Names() { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        void AddNamed(params string[] names)
        {
            // All links go in as one space-separated text, so a single add covers several files.
            AddLinks(string.Join(" ", names.Select(Http)));
        }

        [Fact]
        public void DeleteAsksThenRemovesTheSelectedRows()
        {
            AddNamed("a.bin", "b.bin", "c.bin");
            Select(0, 2);
            Ui.AnswerMessageBox("Cancel");
            Press("tblDeleteButton");
            Assert.Equal(3, List.Items.Count);

            Ui.AnswerMessageBox("OK");
            RowMenu("Delete", 0, 2);
            Assert.Equal(new[] { "b.bin" }, Names());
            // The log is expected to hold one Removed File line per deleted row. Deleting rows 0
            // and 2 gives two lines and leaves only b.bin.
            Assert.Equal(2, Log.Split('\n').Count(l => l.Contains("Removed File")));
        }

        [Fact]
        public void CopyUrlPutsTheSelectedLinksOnTheClipboard()
        {
            AddNamed("a.bin", "b.bin", "c.bin");
            RowMenu("Copy Url", 0, 2);
            // Every link is followed by a newline, the last one included.
            Assert.Equal(Http("a.bin") + "\n" + Http("c.bin") + "\n", Clipboard.GetText());
        }

        [Fact]
        public void MoveButtonsMoveOneOrSeveralRowsAndTheRefreshStartsRowsInTheNewOrder()
        {
            AddNamed("a.bin", "b.bin", "c.bin", "d.bin");
            Select(2);
            // Moving c.bin up from index 2 gives a, c, b, d. The selection follows the moved row,
            // so the two down presses take it to index 2 and then to index 3.
            Press("tblMoveUpBtn");
            Assert.Equal(new[] { "a.bin", "c.bin", "b.bin", "d.bin" }, Names());
            Press("tblMoveDownBtn");
            Press("tblMoveDownBtn");
            Assert.Equal(new[] { "a.bin", "b.bin", "d.bin", "c.bin" }, Names());
            Select(1, 2);
            // With b.bin and d.bin selected, moving to the top keeps their relative order and
            // gives b, d, a, c. Moving them to the bottom then gives a, c, b, d.
            Press("tblMoveFirstBtn");
            Assert.Equal(new[] { "b.bin", "d.bin", "a.bin", "c.bin" }, Names());
            Press("tblMoveLastBtn");
            Assert.Equal(new[] { "a.bin", "c.bin", "b.bin", "d.bin" }, Names());
            Select(3);
            Press("tblMoveFirstBtn");
            Assert.Equal(new[] { "d.bin", "a.bin", "c.bin", "b.bin" }, Names());
        }

        [Fact]
        public void DroppingARowOnAnotherMovesItThere()
        {
            AddNamed("a.bin", "b.bin", "c.bin");
            Rectangle target = List.Items[2].Bounds;
            // DragEventArgs carries screen coordinates, so a point just inside row 2's bounds is
            // converted from list space to screen space.
            Point screen = List.PointToScreen(new Point(target.X + 5, target.Y + 3));
            var drop = new DragEventArgs(new DataObject(List.Items[0]), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
            Ui.Call(List, "OnDragDrop", drop);
            // Row a.bin, dropped on the third row, takes that row's place, giving b, c, a.
            Assert.Equal(new[] { "b.bin", "c.bin", "a.bin" }, Names());
        }

        [Fact]
        public void ColumnClicksSortSizesAsNumbersDatesAsDatesAndReverseOnTheSecondClick()
        {
            // A 900-byte file is written so that the sizes run from small to large. It is deleted
            // as soon as AddChecked returns.
            File.WriteAllBytes(Path.Combine(Hosts.Folder, "tiny.bin"), new byte[900]);
            try
            {
                AddChecked(Http("sample.bin"), Http("tiny.bin"), Http("large.bin"));
            }
            finally { File.Delete(Path.Combine(Hosts.Folder, "tiny.bin")); }
            // Column 2 holds the sizes. The first click sorts smallest first and the second click
            // reverses that.
            Ui.Call(List, "OnColumnClick", new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "tiny.bin", "sample.bin", "large.bin" }, Names());
            Ui.Call(List, "OnColumnClick", new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "large.bin", "sample.bin", "tiny.bin" }, Names());
            // large.bin, now first, is dated a day ahead and tiny.bin a day back. Sorting column 4
            // ascending therefore gives tiny, sample, large.
            Row(0).DownloadFile.DateAdded = DateTime.Now.AddDays(1);
            Row(2).DownloadFile.DateAdded = DateTime.Now.AddDays(-1);
            Ui.Call(List, "OnColumnClick", new ColumnClickEventArgs(4));
            Assert.Equal(new[] { "tiny.bin", "sample.bin", "large.bin" }, Names());
            // Column 0 sorts by name, again ascending on the first click.
            Ui.Call(List, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "large.bin", "sample.bin", "tiny.bin" }, Names());

            Select(0);
            // Moving works on the displayed order, so large.bin at index 0 moves down past
            // sample.bin.
            Press("tblMoveDownBtn");
            Assert.Equal(new[] { "sample.bin", "large.bin", "tiny.bin" }, Names());
        }

        [Fact]
        public void DetailsPanelShowsTheSelectedRowItsGraphAndKeepsItsAdditionalInfo()
        {
            AddChecked(Http("sample.bin"), Http("second.bin"));
            var split = Ui.Get<SplitContainer>(Form, "sptGridStatus");
            Ui.Call(Ui.Get<PictureBox>(Form, "picCloseInfoPanelButton"), "OnClick", EventArgs.Empty);
            // The close button collapses the details panel, and double-clicking a row opens it
            // again for that row.
            Assert.True(split.Panel2Collapsed);
            Select(1);
            Ui.Call(List, "OnDoubleClick", EventArgs.Empty);
            Assert.False(split.Panel2Collapsed);

            DownloadInfo info = Ui.Get<DownloadInfo>(Form, "dwnInfo");
            // The panel is bound to the double-clicked row and shows its name, link, Ready status
            // and formatted size.
            Assert.Same(Row(1), info.FileItem);
            Assert.Equal("second.bin", Ui.Get<Label>(info, "lblFileName").Text);
            Assert.Equal(Http("second.bin"), Ui.Get<LinkLabel>(info, "lnkFileUrl").Text);
            Assert.Equal("Ready", Ui.Get<Label>(info, "lblStatus").Text);
            Assert.Equal("146.48 KB", Ui.Get<Label>(info, "lblSize").Text);

            var tabs = Ui.Get<TabControl>(Form, "tabDownloadDetails");
            tabs.SelectedTab = Ui.Get<TabPage>(Form, "tabProgress");
            var graph = Ui.Get<ProgressGraph.ProgressGraph>(Form, "prgProgress");
            Ui.Call(Form, "RefreshProgressGraph", true);
            // With one row selected, the graph shows that row's own GraphData object. With none
            // selected, it holds other data whose count matches row 0's.
            Assert.Same(Row(1).GraphData, graph.Data);
            Select();
            Ui.Call(Form, "RefreshProgressGraph", true);
            Assert.NotSame(Row(1).GraphData, graph.Data);
            Assert.Equal(Row(0).GraphData.Count, graph.Data.Count);

            Select(0);
            Ui.Get<TextBox>(Form, "txtFileAddtionalInfo").Text = "mirror of the manual";
            Select(1);
            // Each row keeps its own additional info text, and a row without any shows an empty
            // box.
            Assert.Equal("", Ui.Get<TextBox>(Form, "txtFileAddtionalInfo").Text);
            Select(0);
            Assert.Equal("mirror of the manual", Ui.Get<TextBox>(Form, "txtFileAddtionalInfo").Text);
            Select(1);
            Ui.Get<TextBox>(Form, "txtFileAddtionalInfo").Text = "second copy";
            Select(0, 1);
            // With two rows selected, the box shows the first row's text, while row 1 keeps its
            // own.
            Assert.Equal("mirror of the manual", Ui.Get<TextBox>(Form, "txtFileAddtionalInfo").Text);
            Assert.Equal("second copy", Row(1).DownloadFile.AdditionalInfo);
            Press("tblSaveState");
            // Saving writes the additional info into Configuration.xml.
            Assert.Contains("mirror of the manual", File.ReadAllText(Path.Combine(Folder, "Configuration.xml")));
        }

        [Fact]
        public void LogTabScrollsToTheEndAndClearLogAsksFirst()
        {
            var log = Ui.Get<TextBox>(Form, "txtStatusLog");
            var tabs = Ui.Get<TabControl>(Form, "tabMain");
            tabs.SelectedIndex = 1;
            Ui.WaitFor(() => false, 200);
            // After the log tab opens, the caret is expected one character before the end of the
            // text.
            Assert.Equal(log.Text.Length - 1, log.SelectionStart);

            Ui.AnswerMessageBox("Cancel");
            Ui.Get<ToolStripMenuItem>(Form, "clearLogToolStripMenuItem").PerformClick();
            // Clearing the log asks first: Cancel keeps the text and OK empties it.
            Assert.NotEqual("", log.Text);
            Ui.AnswerMessageBox("OK");
            Ui.Get<ToolStripMenuItem>(Form, "clearLogToolStripMenuItem").PerformClick();
            Assert.Equal("", log.Text);
        }

        [Fact]
        public void SavedStateRestoresRowsStatusesMaxDownloadsFolderAndLogAtTheNextStart()
        {
            // missing.bin is expected to fail the check, so after the restart it comes back as
            // NotFound, after the Disabled row.
            AddChecked(Http("sample.bin"), Http("missing.bin"));
            RowMenu("Disable", 0);
            Ui.Get<NumericUpDown>(Form, "udMaxDownloads").Value = 3;
            string downloads = Globals.Configuration.DownloadFolder;
            Press("tblSaveState");
            // Saving state also writes log.txt into the work folder.
            Assert.True(File.Exists(Path.Combine(Folder, "log.txt")));
            Ui.Close(Form);

            Ui.NewWorkFolder();
            // The next window starts in the same folder so that it reads the state just saved.
            Directory.SetCurrentDirectory(Folder);
            MainForm next = Ui.StartMainForm();
            try
            {
                var rows = Ui.Get<FileListView>(next, "lstFileList").Items.Cast<FileListViewItem>().ToArray();
                Assert.Equal(new[] { "Disabled", "NotFound" }, rows.Select(r => r.DownloadFile.DownloadStatus.ToString()));
                Assert.Equal(3, Ui.Get<NumericUpDown>(next, "udMaxDownloads").Value);
                Assert.Equal(downloads, Globals.Configuration.DownloadFolder);
                Assert.Contains("Added new file in the Queue: " + Http("missing.bin"), Ui.Get<TextBox>(next, "txtStatusLog").Text);
            }
            finally { Ui.Close(next); }
        }

        [Fact]
        public void ClosingHidesTheWindowTheTrayIconShowsItAndAboutOpens()
        {
            Form.Close();
            Assert.False(Form.Visible);
            // Closing only hides the window and leaves it undisposed, so clicking the tray icon
            // can show it again.
            Assert.False(Form.IsDisposed);
            Ui.Call(Form, "ntyRapid_Click", null, EventArgs.Empty);
            Assert.True(Form.Visible);

            string about = null;
            Ui.WhenOpen<AboutDlg>(d => { about = string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text)); Ui.Click(d, "OK"); });
            Ui.Get<ToolStripMenuItem>(Form, "aboutToolStripMenuItem").PerformClick();
            Assert.Contains("RapidDownloader", about);
            // The about text is gathered from the dialog's controls before OK closes it.
            Assert.Contains("Version 1.0.0", about);
        }

        [Fact]
        public void SystemLogDropsItsOldestMegabyteOncePastTwo()
        {
            string log = new string('a', 1024 * 1024) + new string('b', 1151424);
            Globals.SystemLog = log;
            // 1,048,576 a's plus 1,151,424 b's make 2,200,000 characters, which is above the
            // 2,097,152 of two megabytes. The first megabyte, all the a's, is dropped and only the
            // b's are kept.
            Assert.Equal(new string('b', 1151424), Globals.SystemLog);
            Globals.SystemLog = "short";
            // A value under the limit is stored unchanged.
            Assert.Equal("short", Globals.SystemLog);
        }
    }
}
