/*
 * Gets a direct download link for a second file-share host. The constructor takes the file id from
 * the "?d=" query. GetFileInfo posts that id to the link-check endpoint and reads a form-encoded
 * reply for the name and size. GetDownloadTicket shows the page's captcha to the user, posts the
 * answer with the page's hidden fields, and extracts the files link and countdown. Retries work by
 * calling GetDownloadTicket again, so only the innermost call reaches the final status
 * notification.
 */
namespace RapidDownloader.FileDownloaders.Hosts
{
    using RapidDownloader;
    using RapidDownloader.FileDownloaders;
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Web;

    internal class MegauploadCom : BaseFileShareDownloader
    {
        public MegauploadCom()
        {
            base.HostName = "megaupload.com";
        }

        public MegauploadCom(string fileUrl) : this()
        {
            base.FileUrl = fileUrl;
            Regex re = new Regex(@"http://www.megaupload.com/\?d=(.+)");
            MatchCollection mcollection = re.Matches(fileUrl);
            if ((mcollection != null) && (mcollection.Count > 0))
            {
                this.MegauploadFileID = mcollection[0].Groups[1].Value;
            }
            base.UseCaptcha = true;
        }

        protected override void GetDownloadTicket()
        {
            base.NotifyUpdate(RapidDownloader.FileDownloaders.DownloadStatus.Checking);
            string html = base.Browser.GetPage(base.FileUrl);
            string captchaImageUrl = this.ParseRegExp(html, @"<img .*?src=""(http://.*megaupload.com/gencap.php?.+.gif)"" .*?>", 1);
            // When no captcha image is found, the page is searched for the download link directly.
            if (!string.IsNullOrEmpty(captchaImageUrl))
            {
                base.CaptchaImageUrl = captchaImageUrl;
                string captchaCode = base.GetCaptchaText();
                // An empty answer leads to a 5-second wait and a fresh attempt.
                if (!string.IsNullOrEmpty(captchaCode))
                {
                    Hashtable formValues = HttpHelper.ParseHiddenHtmlFields(html);
                    // Posts the hidden "captchacode" and "megavar" values together with the typed
                    // answer, each URL-encoded.
                    string data = "captchacode=" + HttpUtility.UrlEncode((string)formValues["captchacode"]) + "&megavar=" + HttpUtility.UrlEncode((string)formValues["megavar"]) + "&captcha=" + HttpUtility.UrlEncode(captchaCode);
                    html = base.Browser.PostPage(base.FileUrl, data);
                    // No download-link marker together with a new captcha image means the answer
                    // was rejected, so the method sleeps 5 seconds and retries. No marker and no
                    // image falls through to PluginDefect.
                    if (html.IndexOf(" id=\"downloadlink\"") <= 1)
                    {
                        captchaImageUrl = this.ParseRegExp(html, @"<img .*?src=""(http://.*megaupload.com/gencap.php?.+.gif)"" .*?>", 1);
                        if (!string.IsNullOrEmpty(captchaImageUrl))
                        {
                            Thread.Sleep(5000);
                            this.GetDownloadTicket();
                            return;
                        }
                    }
                }
                else
                {
                    this.WaitAndShow(5);
                    base.NotifyUpdate("Captcha not entered by the user. Wait for the 5 seconds");
                    this.GetDownloadTicket();
                    return;
                }
            }
            if (html.IndexOf(" id=\"downloadlink\"") > 0)
            {
                Regex re = new Regex("http://.*?.megaupload.com/files/.*?\"");
                Match m = re.Match(html);
                if (m.Success)
                {
                    // Drops the closing quote that the pattern captures.
                    base.VerifiedFileUrl = m.Value.Remove(m.Value.Length - 1);
                    // "count=N;" gives the wait in seconds. Without it the link is stored but the
                    // status stays unchanged.
                    Match countMatch = Regex.Match(html, @"count=(\d+);");
                    if (countMatch.Success)
                    {
                        base.WaitSeconds = long.Parse(countMatch.Groups[1].Value);
                        this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken;
                        base.NotifyUpdate("Wait for " + base.WaitSeconds + "seconds");
                    }
                }
            }
            else
            {
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.PluginDefect;
            }
            base.NotifyUpdate();
        }

        protected override void GetFileInfo()
        {
            string getFileInfoUrl = "http://www.megaupload.com/mgr_linkcheck.php";
            string response = HttpHelper.PostData(getFileInfoUrl, "id0=" + this.MegauploadFileID, 20000);
            Hashtable fileInfo = HttpHelper.ParseFormEncodedString(response);
            // A reply such as "id0=0&s=1048576&n=file.zip" gives size 1048576 and name "file.zip".
            // A non-"0" id0 or a missing size means NotFound.
            if (((string)fileInfo["id0"] == "0") && !string.IsNullOrEmpty((string)fileInfo["s"]))
            {
                this._fileSize = long.Parse((string)fileInfo["s"]);
                this.FileName = this.MegauploadFileName = (string)fileInfo["n"];
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Verified;
            }
            else
            {
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
            }
            base.NotifyUpdate("file is " + this.DownloadStatus);
        }

        public string MegauploadFileID { get; set; }

        public string MegauploadFileName { get; set; }
    }
}
