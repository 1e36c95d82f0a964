/*
 * Runs the program's link checks and downloads against FileHostServer, a local server that
 * FileHostsFixture starts once for the FileHosts collection and points the proxy settings at. Each
 * test gets a fresh work folder. It checks a link through a FileListViewItem in a new
 * FileListView, then starts the download and polls DownloadStatus until it reaches one of a set of
 * ending statuses. Captcha and format dialogs are answered by handlers registered with Ui.WhenOpen
 * before the step that opens them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FileHosts;
using RapidDownloader.Configuration;
using RapidDownloader.FileDownloaders;
using RapidDownloader.GUI;
using RapidDownloader.GUI.Models;
using Xunit;

namespace RapidDownloader.Tests
{
    /// <summary>The file hosts' stand-in, reached as the program reaches it: through http_proxy.</summary>
    public class FileHostsFixture : IDisposable
    {
        public readonly FileHostServer Server;
        public readonly string Folder;
        public readonly byte[] Sample = new byte[150000];
        /// <summary>A file that takes some seconds to transfer, so a download can be caught running.</summary>
        public const long LargeSize = 150000000;
        /// <summary>Past 2 GB, left sparse, for sizes and offsets beyond an int.</summary>
        public const long HugeSize = 3L << 30;

        public FileHostsFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "rd-hosts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The fixed seed gives the same sample bytes on every run, and the same bytes go into
            // all three small files.
            new Random(7).NextBytes(Sample);
            File.WriteAllBytes(Path.Combine(Folder, "sample.bin"), Sample);
            File.WriteAllBytes(Path.Combine(Folder, "second.bin"), Sample);
            // This is the name the hotfile case downloads, to check that a name with a space and
            // brackets survives.
            File.WriteAllBytes(Path.Combine(Folder, "sample (1).bin"), Sample);
            using (var large = File.Create(Path.Combine(Folder, "large.bin")))
                large.SetLength(LargeSize);
            using (var huge = File.Create(Path.Combine(Folder, "huge.bin")))
                huge.SetLength(HugeSize);
            // Binding port 0 lets the system pick a free port, and its number is kept for the
            // server once the probe is released.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new FileHostServer(Folder, 1);
            Server.Start(port);
            // Both are set so that requests made with the default proxy in this process and
            // anything that reads http_proxy reach the server.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port + "/");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            Server.Stop();
        }

        /// <summary>
        /// Types the stand-in's answer into the next captcha dialog, or cancels it; a first answer
        /// is typed before it, into the dialog before.
        /// </summary>
        public void AnswerCaptcha(bool cancel = false, string first = null)
        {
            Ui.WhenOpen<CaptchaForm>(f =>
            {
                if (cancel) { Ui.Click(f, "Cancel"); return; }
                Ui.Type(f, "txtCaptcha", first ?? Server.CaptchaAnswer(f.CaptchaImageUrl));
                Ui.Click(f, "OK");
                // After a given first answer, one more handler is registered, so the dialog that
                // opens again gets the server's right answer. With first = "wrong", "wrong" is
                // typed, then the next dialog gets CaptchaAnswer of its image.
                if (first != null) AnswerCaptcha();
            });
        }
    }

    /// <summary>
    /// xUnit creates one FileHostsFixture for every class in this collection and runs those classes
    /// one after another.
    /// </summary>
    [CollectionDefinition("FileHosts")]
    public class FileHostsCollection : ICollectionFixture<FileHostsFixture> { }

    [Collection("FileHosts")]
    public class HostTests
    {
        /// <summary>
        /// These are the statuses that end a check; Ready and Verified mean the link is usable.
        /// </summary>
        static readonly DownloadStatus[] Checked = { DownloadStatus.Ready, DownloadStatus.Verified, DownloadStatus.NotFound, DownloadStatus.PluginDefect, DownloadStatus.Failed };
        /// <summary>
        /// These are the statuses that end a download. Done appears only here, and Ready and
        /// Verified are absent, so a checked row keeps Download waiting until it finishes or fails.
        /// </summary>
        static readonly DownloadStatus[] Ended = { DownloadStatus.Done, DownloadStatus.NotFound, DownloadStatus.PluginDefect, DownloadStatus.Failed, DownloadStatus.Disabled };
        readonly FileHostsFixture _hosts;
        /// <summary>
        /// The list is locked because the status handler and the test thread both touch it.
        /// </summary>
        readonly List<string> _messages = new List<string>();

        public HostTests(FileHostsFixture hosts)
        {
            _hosts = hosts;
            // xUnit builds this class anew for each test, so each test starts in its own work
            // folder, and DownloadFolder is read from its configuration.
            Ui.NewWorkFolder();
        }

        /// <summary>A row checked as MainForm's refresh timer checks a new one.</summary>
        FileListViewItem Check(string url)
        {
            var list = new FileListView();
            list.ListItemStatusUpdate += (item, message) => { lock (_messages) _messages.Add(message); };
            var row = new FileListViewItem(new DownloadFile { FileUrl = url, DateAdded = DateTime.Now });
            list.Items.Add(row);
            // Initialize starts the check; Check then polls for up to 30 seconds, and the failure
            // message names the status the row was stuck in.
            row.Initialize();
            Assert.True(Ui.WaitFor(() => Array.IndexOf(Checked, row.DownloadFile.DownloadStatus) >= 0, 30000), "still " + row.DownloadFile.DownloadStatus);
            return row;
        }

        void Download(FileListViewItem row)
        {
            row.StartDownload();
            Assert.True(Ui.WaitFor(() => Array.IndexOf(Ended, row.DownloadFile.DownloadStatus) >= 0, 60000), "still " + row.DownloadFile.DownloadStatus);
        }

        void AssertDownloaded(FileListViewItem row, string fileName)
        {
            Assert.Equal(DownloadStatus.Done, row.DownloadFile.DownloadStatus);
            // The whole file on disk is compared byte for byte with what the server holds.
            Assert.Equal(_hosts.Sample, File.ReadAllBytes(Path.Combine(Globals.Configuration.DownloadFolder, fileName)));
        }

        [Theory]
        [InlineData("http", false)]
        [InlineData("rapidshare", false)]
        [InlineData("megaupload", true)]
        [InlineData("hotfile", true, "sample (1).bin")]
        [InlineData("4shared", false)]
        [InlineData("fileserve", true)]
        [InlineData("easyshare", true)]
        public void ChecksTheLinkThenDownloadsTheFile(string host, bool captcha, string name = "sample.bin")
        {
            FileListViewItem row = Check(FileHostServer.Link(host, name));
            Assert.Contains(row.DownloadFile.DownloadStatus, new[] { DownloadStatus.Ready, DownloadStatus.Verified });
            Assert.Equal(_hosts.Sample.Length, row.DownloadFile.FileSize);
            row.DataBind();
            Assert.Equal(name, row.Text);

            // The handler goes in before Download, since the captcha dialog opens during the
            // download, not during the check.
            if (captcha) _hosts.AnswerCaptcha();
            Download(row);
            AssertDownloaded(row, name);
        }

        [Fact]
        public void A4sharedPageThatStartsTheDownloadByScriptIsDownloaded()
        {
            // The /document/ form of the link gets the page whose download starts by script, as
            // the test name says.
            FileListViewItem row = Check(FileHostServer.Link("4shared", "second.bin").Replace("/file/", "/document/"));
            Download(row);
            AssertDownloaded(row, "second.bin");
        }

        [Fact]
        public void ChecksReadSizesPastTwoGigabytesAndPostLinksWithAccentedNames()
        {
            FileListViewItem row = Check(FileHostServer.Link("mediafire", "huge.bin"));
            Assert.Equal(DownloadStatus.Verified, row.DownloadFile.DownloadStatus);
            Assert.Equal("huge.bin", row.DownloadFile.FileName);
            // HugeSize is 3L << 30 = 3221225472, above int.MaxValue 2147483647, so the size must
            // come through as a long.
            Assert.Equal(FileHostsFixture.HugeSize, row.DownloadFile.FileSize);

            row = Check(FileHostServer.Link("fileserve", "sample.bin") + "/Fotó.bin");
            Assert.Equal(DownloadStatus.Verified, row.DownloadFile.DownloadStatus);
            // The check reports the host's name, sample.bin, not the accented segment appended to
            // the link.
            Assert.Equal("sample.bin", row.DownloadFile.FileName);
        }

        [Fact]
        public void VideoIsCheckedInTheFormatChosenInTheDialogAndDownloaded()
        {
            // The format list opens during the check, so the second row (index 1) is chosen before
            // Check runs.
            Ui.WhenOpen<ListOptions>(d => { Ui.Get<ListBox>(d, "lstOptions").SelectedIndex = 1; Ui.Click(d, "OK"); });
            FileListViewItem row = Check(FileHostServer.Link("youtube", "sample.bin"));
            Assert.Equal(DownloadStatus.Verified, row.DownloadFile.DownloadStatus);
            // This is the value the check stores for the second option.
            Assert.Equal("18", row.DownloadFile.PluginInfo);
            Assert.Equal(_hosts.Sample.Length, row.DownloadFile.FileSize);

            Download(row);
            // The file is saved under a name that adds the chosen format's label to "sample", not
            // under sample.bin.
            AssertDownloaded(row, "sample - iPod MP4 H.264 AAC.mp4");
        }

        [Fact]
        public void AnIdThatNamesNoFileIsNotFoundAndAFileGoneAfterItsCheckFailsWithTheHostsError()
        {
            // Id 123 names no file on the server, so the row ends its check as NotFound.
            FileListViewItem row = Check("http://rapidshare.com/files/123/missing.bin");
            Assert.Equal(DownloadStatus.NotFound, row.DownloadFile.DownloadStatus);

            string gone = Path.Combine(_hosts.Folder, "gone.bin");
            File.WriteAllBytes(gone, _hosts.Sample);
            row = Check(FileHostServer.Link("rapidshare", "gone.bin"));
            // The file exists for the check but is gone before the download, so the check passes
            // and the download gets the host's error text.
            File.Delete(gone);
            Download(row);
            Assert.Equal(DownloadStatus.PluginDefect, row.DownloadFile.DownloadStatus);
            Assert.Equal("ERROR: File not found.", row.FileDownloader.LastError);
        }

        [Fact]
        public void ACancelledCaptchaFailsTheRowWithThePluginsMessage()
        {
            FileListViewItem row = Check(FileHostServer.Link("megaupload", "sample.bin"));
            _hosts.AnswerCaptcha(cancel: true);
            Download(row);
            Assert.Equal(DownloadStatus.Failed, row.DownloadFile.DownloadStatus);
            Assert.Equal("Captcha entry cancelled by the user.", row.FileDownloader.LastError);
        }

        [Fact]
        public void AWrongCaptchaAnswerSentWithTheDownloadFailsTheRowAndKeepsTheFileOnDisk()
        {
            FileListViewItem row = Check(FileHostServer.Link("easyshare", "sample.bin"));
            string onDisk = Path.Combine(Globals.Configuration.DownloadFolder, "sample.bin");
            // The earlier copy is expected to survive the failed download unchanged.
            File.WriteAllBytes(onDisk, _hosts.Sample);
            Ui.WhenOpen<CaptchaForm>(f => { Ui.Type(f, "txtCaptcha", "wrong"); Ui.Click(f, "OK"); });
            Download(row);
            Assert.Equal(DownloadStatus.Failed, row.DownloadFile.DownloadStatus);
            Assert.Equal(_hosts.Sample, File.ReadAllBytes(onDisk));
        }

        [Theory]
        [InlineData("wrong")]
        [InlineData("")]
        public void AWrongOrEmptyCaptchaAnswerIsAskedAgainAndTheRightOneDownloads(string first)
        {
            FileListViewItem row = Check(FileHostServer.Link("megaupload", "second.bin"));
            _hosts.AnswerCaptcha(first: first);
            Download(row);
            AssertDownloaded(row, "second.bin");
        }

        [Fact]
        public void APlainHttpTransferResumesFromTheBytesOnDisk()
        {
            // Only the first 50000 bytes are on disk, and the check takes that length as
            // RecievedSize.
            File.WriteAllBytes(Path.Combine(Globals.Configuration.DownloadFolder, "sample.bin"), _hosts.Sample.Take(50000).ToArray());
            FileListViewItem row = Check(FileHostServer.Link("http", "sample.bin"));
            Assert.Equal(50000, row.FileDownloader.RecievedSize);
            Download(row);
            AssertDownloaded(row, "sample.bin");
            Assert.Contains("Resuming download from 50000 bytes", _messages);

            string huge = Path.Combine(Globals.Configuration.DownloadFolder, "huge.bin");
            // 3221225472 - 100000 = 3221125472 bytes on disk, so the resume offset itself is past
            // the int range.
            long onDisk = FileHostsFixture.HugeSize - 100000;
            using (var partial = File.Create(huge))
                partial.SetLength(onDisk);
            row = Check(FileHostServer.Link("http", "huge.bin"));
            Download(row);
            Assert.Equal(DownloadStatus.Done, row.DownloadFile.DownloadStatus);
            Assert.Equal(FileHostsFixture.HugeSize, new FileInfo(huge).Length);
            Assert.Contains("Resuming download from " + onDisk + " bytes", _messages);
            // The file of about 3 GB is removed so it does not stay in the download folder.
            File.Delete(huge);
        }
    }
}
