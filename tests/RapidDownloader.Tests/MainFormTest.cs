using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RapidDownloader.FileDownloaders;
using RapidDownloader.GUI.Models;
using Xunit;

namespace RapidDownloader.Tests
{
    /// <summary>
    /// The main window as Program opens it, in a new working folder, with the file hosts'
    /// stand-in behind the proxy; driven through its own controls.
    /// </summary>
    public abstract class MainFormTest : IDisposable
    {
        protected static readonly DownloadStatus[] Checked = { DownloadStatus.Ready, DownloadStatus.Verified, DownloadStatus.NotFound };
        protected readonly FileHostsFixture Hosts;
        protected readonly string Folder;
        protected readonly MainForm Form;

        protected MainFormTest(FileHostsFixture hosts)
        {
            Hosts = hosts;
            Folder = Ui.NewWorkFolder();
            Form = Ui.StartMainForm();
        }

        public void Dispose()
        {
            Ui.Close(Form);
        }

        protected FileListView List { get { return Ui.Get<FileListView>(Form, "lstFileList"); } }
        protected FileListViewItem Row(int index) { return (FileListViewItem)List.Items[index]; }
        protected string Log { get { return Ui.Get<TextBox>(Form, "txtStatusLog").Text; } }
        protected string DownloadPath(string name) { return Path.Combine(Configuration.Globals.Configuration.DownloadFolder, name); }
        protected static string Http(string name) { return FileHosts.FileHostServer.Link("http", name); }

        protected void Press(string button)
        {
            Ui.Get<ToolStripButton>(Form, button).PerformClick();
        }

        /// <summary>Pastes the text into the Add Files dialog and presses OK.</summary>
        protected void AddLinks(string text)
        {
            Ui.WhenOpen<AddLinksDlg>(d => { Ui.Type(d, "txtLinks", text); Ui.Click(d, "OK"); });
            Press("tblAddButton");
        }

        /// <summary>Adds the links and lets the refresh timer check them.</summary>
        protected void AddChecked(params string[] links)
        {
            int first = List.Items.Count;
            AddLinks(string.Join("\r\n", links));
            Assert.True(Ui.WaitFor(() => Enumerable.Range(first, links.Length).All(i => Checked.Contains(Row(i).DownloadFile.DownloadStatus))));
        }

        protected void Select(params int[] rows)
        {
            List.SelectedItems.Clear();
            foreach (int row in rows) List.Items[row].Selected = true;
            Ui.WaitFor(() => false, 100);
        }

        /// <summary>Opens the row menu over the selected rows and clicks the item that starts with the text.</summary>
        protected void RowMenu(string item, params int[] rows)
        {
            Select(rows);
            var menu = Ui.Get<ContextMenuStrip>(Form, "lstFileContextMenu");
            menu.Show(List, new Point(20, 20));
            ToolStripItem menuItem = menu.Items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(item));
            menu.Close();
            menuItem.PerformClick();
        }

        protected bool WaitFor(int row, DownloadStatus status, int milliseconds = 30000)
        {
            return Ui.WaitFor(() => Row(row).DownloadFile.DownloadStatus == status, milliseconds);
        }
    }
}
