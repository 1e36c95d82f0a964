/*
 * Starts the main window twice. The first start, with no saved state, should log a loading failure
 * and use default settings. After saving state, a second start in the same folder should load it
 * without error. The dialog tests set up the typing and clicking for each dialog before showing
 * it, then read what the dialog leaves behind after OK, Cancel or its own countdown.
 */
using System.IO;
using System.Windows.Forms;
using RapidDownloader.Configuration;
using RapidDownloader.GUI;
using RapidDownloader.GUI.Models;
using Xunit;

namespace RapidDownloader.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartLogsTheLoadingFailureAndASavedStateLoadsOnTheNext()
        {
            string folder = Ui.NewWorkFolder();
            MainForm form = Ui.StartMainForm();
            TextBox log = Ui.Get<TextBox>(form, "txtStatusLog");
            // Even when loading fails, the window is expected to have seven list columns and a
            // limit of one download.
            Assert.Contains("ERROR - Loading Failed", log.Text);
            Assert.Equal(7, Ui.Get<FileListView>(form, "lstFileList").Columns.Count);
            Assert.Equal(1, Ui.Get<NumericUpDown>(form, "udMaxDownloads").Value);

            Ui.Get<ToolStripMenuItem>(form, "mnuSaveState").PerformClick();
            Ui.Close(form);
            Assert.True(File.Exists(Path.Combine(folder, "Configuration.xml")));

            // The current directory is set back to the first folder so the next start finds the
            // Configuration.xml written there.
            Ui.NewWorkFolder();
            Directory.SetCurrentDirectory(folder);
            form = Ui.StartMainForm();
            log = Ui.Get<TextBox>(form, "txtStatusLog");
            // The Saving State line from before the close shows up again, so the log text is
            // expected to carry over to the second start.
            Assert.Contains("Saving State", log.Text);
            Assert.Contains("INFO - Loading Complete", log.Text);
            Ui.Close(form);
        }
    }

    public class DialogTests
    {
        [Fact]
        public void AddLinksDlgHoldsThePastedTextAfterOkAndNothingAfterCancel()
        {
            var dialog = new AddLinksDlg();
            // ShowDialog blocks until the dialog closes, so the typing and clicking must be
            // arranged before it is called.
            Ui.WhenOpen<AddLinksDlg>(d => { Ui.Type(d, "txtLinks", "see http://a.example/f.zip"); Ui.Click(d, "OK"); });
            dialog.ShowDialog();
            Assert.Equal("see http://a.example/f.zip", dialog.SourceLinkText);

            dialog = new AddLinksDlg();
            Ui.WhenOpen<AddLinksDlg>(d => { Ui.Type(d, "txtLinks", "http://a.example/f.zip"); Ui.Click(d, "Cancel"); });
            dialog.ShowDialog();
            // Cancel discards the typed text, so the property is left null or empty.
            Assert.True(string.IsNullOrEmpty(dialog.SourceLinkText));
        }

        static ListOptions NewOptions(int waitTime)
        {
            return new ListOptions { Options = new System.Collections.Generic.List<string> { "A", "B", "C" }, OptionLable = "Pick", FormTitle = "Select Format", WaitTime = waitTime };
        }

        [Fact]
        public void ListOptionsGivesTheSelectedRowAfterOkOrTheCountdownAndMinusOneAfterCancel()
        {
            ListOptions dialog = NewOptions(20);
            Ui.WhenOpen<ListOptions>(d => { Assert.Equal("Select Format", d.Text); Ui.Get<ListBox>(d, "lstOptions").SelectedIndex = 2; Ui.Click(d, "OK"); });
            dialog.ShowDialog();
            Assert.Equal(2, dialog.SelectedIndex);

            dialog = NewOptions(20);
            Ui.WhenOpen<ListOptions>(d => Ui.Click(d, "Cancel"));
            dialog.ShowDialog();
            Assert.Equal(-1, dialog.SelectedIndex);

            // With a short wait and no handler, the dialog is expected to close by itself with the
            // first row, index 0, chosen.
            dialog = NewOptions(2);
            dialog.ShowDialog();
            Assert.Equal(0, dialog.SelectedIndex);
        }
    }
}
