/*
 * Downloader for the Mediafire host. GetFileInfo fetches the file page once and takes the name and
 * size from two hidden form fields. GetDownloadTicket instead loads the page in an embedded
 * browser environment, lets it run, and scans its links for a visible start-download link, which
 * becomes VerifiedFileUrl. A found link sets WaitingToken with a five-second wait; with none the
 * file is left Disabled.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace RapidDownloader.FileDownloaders.Hosts
{
    class MediafireCom : BaseFileShareDownloader
    {
        public MediafireCom()
        {
            base.HostName = "Mediafire.com";
        }

        public MediafireCom(string fileUrl)
            : this()
        {
            FileUrl = fileUrl;
            // Only a '?' after the first character counts, and the id keeps the '?' itself, so a
            // link ending in /?abc gives ?abc.
            if (fileUrl.IndexOf('?') > 0)
            {
                MediafireId = fileUrl.Substring(fileUrl.IndexOf('?'));
            }
            UseCaptcha = true;
        }



        public string MediafireId { get; set; }

        protected override void GetFileInfo()
        {
            string result = HttpHelper.GetResponseAsString(FileUrl, 20000);

            Hashtable hiddenFields = HttpHelper.ParseHiddenHtmlFields(result);
            // Both hidden fields must be present. The size text is turned into bytes by the base
            // class's converter.
            if (hiddenFields[@"sharedtabsfileinfo1-fs"] != null
                && hiddenFields[@"sharedtabsfileinfo1-fn"] != null)
            {
                String FileSizeStr = (String)hiddenFields[@"sharedtabsfileinfo1-fs"];
                _fileSize = FileSizeStringToBytes(FileSizeStr);
                FileName = (string)hiddenFields[@"sharedtabsfileinfo1-fn"];
                DownloadStatus = FileDownloaders.DownloadStatus.Verified;
            }
            else
                DownloadStatus = FileDownloaders.DownloadStatus.NotFound;



            NotifyUpdate("file is " + DownloadStatus.ToString());
        }

        protected override void GetDownloadTicket()
        {
            NotifyUpdate(DownloadStatus.Checking);
            WaitSeconds = 0; //mediafire not known

            DownloadStatus = FileDownloaders.DownloadStatus.Waiting;
            NotifyUpdate("Wait for 20 seconds to downlod page to load.");

            WebBrowserEnv webBrowserEnv = new WebBrowserEnv();
            webBrowserEnv.Open(FileUrl, 20);//Give it 20 sec


            bool success = false;
            if (webBrowserEnv.HtmlDocument != null)
            {
                for (int i = 0; i < webBrowserEnv.HtmlDocument.Links.Count; i++)
                {
                    // The lowercased markup is used only for the text test, so that test ignores
                    // case.
                    string link = webBrowserEnv.HtmlDocument.Links[i].OuterHtml.ToLower();
                    HtmlElement element = webBrowserEnv.HtmlDocument.Links[i];

                    if (link.Contains("start download"))
                    {
                        // The link is taken from the page's own text, whose case the path needs.
                        Match m = System.Text.RegularExpressions.Regex.Match(element.OuterHtml, @"http://.*?/[a-z0-9]+/[a-z0-9]+/.*?""", RegexOptions.IgnoreCase);
                        // Only a link whose parent element's markup carries the exact text
                        // DISPLAY: block is taken, and this test is case-sensitive. If several
                        // links qualify, the last one wins because the loop keeps going.
                        if (m.Success && element.Parent.OuterHtml.Contains(@"style=""DISPLAY: block"""))
                        {
                            // The match ends with the closing quote, which is cut off: a match of
                            // .../b1/c2/f.zip" yields .../b1/c2/f.zip.
                            VerifiedFileUrl = m.Value.Substring(0, m.Length - 1);
                            success = true;
                        }
                    }
                }
            }

            // The embedded browser is closed before the outcome is reported, whether or not a link
            // was found.
            webBrowserEnv.Close();

            if (success)
            {
                WaitSeconds = 5;
                DownloadStatus = FileDownloaders.DownloadStatus.WaitingToken;
                NotifyUpdate("Download link found. Starting downlod in 5 seconds");
            }
            else
            {
                DownloadStatus = FileDownloaders.DownloadStatus.Disabled;
            }

            NotifyUpdate();
        }
    }
}
