/*
 * Host plug-in that checks a link through the host's link-checker form and gets a download request
 * through a series of form posts. GetDownloadTicket sets an English locale and asks whether a
 * download may start. On a time limit, it returns Waiting with the host's seconds so
 * DownloadThread retries later. Otherwise it solves a reCAPTCHA, posts the answer as an
 * XMLHttpRequest, waits the host's delay, and prepares the final POST for the base download.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace RapidDownloader.FileDownloaders.Hosts
{
    class FileServeCom:BaseFileShareDownloader
    {
        public string FileServeFileId { get; set; }
        public FileServeCom()
            : base() 
        {
            this.HostName = "fileserve.com";        
        }

        public FileServeCom(string fileUrl)
            : this()
        {
            FileUrl = fileUrl;
            // For /file/abc/name.zip the greedy group stops at the last slash and gives abc; for
            // /file/abc the fallback pattern gives abc.
            FileServeFileId = ParseRegExp(FileUrl, @"/file/(.+)/.*", 1);
            if (string.IsNullOrEmpty(FileServeFileId))
                FileServeFileId = ParseRegExp(FileUrl, @"/file/(.+)", 1);
            UseCaptcha = true;
        }

        protected override void GetFileInfo()
        {
            Browser.KeepAlive = false;
            string postData = "submit=Check+Urls&urls=" + FileUrl;
            var result = Browser.PostPage("http://fileserve.com/link-checker.php", postData);

            // The URL is escaped, so characters such as '.' or '?' in it match only themselves.
            Match mt = Regex.Match(result, "<td>" + Regex.Escape(FileUrl) + "\\s*</td>\\s*" +
            "<td>(.*?)</td>\\s*" +
            "<td>(.*?)</td>\\s*" +
            "<td>(Available|Not available)(\\&nbsp;)?(<img|</td>)", RegexOptions.Multiline);

            // Group 1 is the name, group 2 the size text and group 3 the availability.
            if (mt.Success)
            {
                FileName = mt.Groups[1].Value;
                FileSize = FileSizeStringToBytes(mt.Groups[2].Value);
                string availability = mt.Groups[3].Value;
                // A "Not available" row sets NotFound.
                if (availability == "Available")
                {
                    DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Verified;
                }
                else
                    DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
            }
            else
            {
                DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
            }
            NotifyUpdate("file is " + DownloadStatus.ToString());
        }

        protected override void GetDownloadTicket()
        {
            NotifyUpdate(DownloadStatus.Checking);

            //send locale setting
            Browser.KeepAlive = false;

            var result = Browser.PostPage(FileUrl, "locale=en-us");
            var checkResult = Browser.PostPage(FileUrl, "checkDownload=check");



            // A JSON timeLimit reply means a wait: "You need to wait 441 seconds" sets WaitSeconds
            // to 441 and Waiting, and DownloadThread counts it down and calls again. Without that
            // text, the code goes on to the captcha.
            if (checkResult.Contains("\"fail\":\"timeLimit\""))
            {
                result = Browser.PostPage(FileUrl, "checkDownload=showError&errorType=timeLimit");
                
                //"You need to wait 441 seconds to start another download"
                var waitTime = ParseRegExp(result, "You need to wait (\\d+) seconds to start another download", 1);

                if (!string.IsNullOrEmpty(waitTime))
                { 
                    WaitSeconds = int.Parse(waitTime);
                    DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Waiting;
                    return;
                }
            }

            var captchaJs = ParseRegExp(result, "\"(/landing/.*?/download_captcha\\.js)\"", 1);
            captchaJs = "http://fileserve.com" + captchaJs;
            // Only the request itself matters here; the script body is not used. The key is then
            // read from result, which is the locale page, or the time-limit page when no wait was
            // found.
            Browser.GetPage(captchaJs);

            string googleChallengeKey = ParseRegExp(result, "var reCAPTCHA_publickey='(.*?)';", 1);
            if (!string.IsNullOrEmpty(googleChallengeKey))
            {
                string captchaRedirectUrl = "http://api.recaptcha.net/noscript?k=" + googleChallengeKey;
                result = HttpHelper.GetResponseAsString(captchaRedirectUrl, RequestTimeOut);
                string captchaImageChallenge = ParseRegExp(result, "image\\?c=(.*)\"", 1);

                CaptchaImageUrl = "http://www.google.com/recaptcha/api/image?c=" + captchaImageChallenge;

                var captchaResultText = GetCaptchaText();

                // An empty answer is treated like a cancel.
                if (string.IsNullOrEmpty(captchaResultText))
                {
                    throw new DownloaderException(LinkStatus.Custom, "Captha canclled by the user");
                }

                var formContent = @"recaptcha_shortencode_field=" + FileServeFileId +
                                 "&recaptcha_response_field=" + HttpUtility.UrlEncode(captchaResultText) +
                                 "&recaptcha_challenge_field=" + captchaImageChallenge;

                // Browser.Headers is cleared right after this post, so later posts carry no extra
                // headers.
                Browser.Headers["X-Requested-With"]="XMLHttpRequest";
                result = Browser.PostPage("http://www.fileserve.com/checkReCaptcha.php", formContent);
                Browser.Headers.Clear();

                if (result.Contains("\"success\":1"))
                {
                    Browser.Referer = FileUrl;
                    result = Browser.PostPage(FileUrl, "downloadLink=wait");

                    // Any reply other than "fail404" is read for its first number, plus a 5-second
                    // margin, so "30" gives WaitAndShow(35).
                    if (result != "fail404")
                    {
                        var waitTime = ParseRegExp(result, "(\\d+)", 1);
                        WaitAndShow(int.Parse(waitTime) + 5);
                    }

                    result = Browser.PostPage(FileUrl, "downloadLink=show");

                    WaitAndShow(3);
                    
                    // The final request is a POST of download=normal to the file page, sent later
                    // by the base DownloadThread.
                    Browser.CreateWebRequest(FileUrl, "download=normal");
                    HTTPWebRequest = Browser.WebRequest;
                    VerifiedFileUrl = "USE_WEB_REQUEST";
                }
                else
                {
                    // A rejected answer waits and starts the whole ticket step over. The return
                    // keeps this call from overwriting the status the retry set.
                    WaitAndShow(5);
                    NotifyUpdate("Captcha not entered by the user. Wait for the 5 seconds");
                    GetDownloadTicket();
                    return;
                }
            }
            else
                throw new DownloaderException(LinkStatus.PluginDefect, "Captcha Challenge key not found");
            // Reached only after a request has been prepared.
            DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken;
            NotifyUpdate();
        }  
    }
}
