/*
 * Host plug-in that reads a file's name and size from its page and obtains a download request that
 * sits behind a wait and a reCAPTCHA. GetDownloadTicket turns known error texts into
 * DownloaderException and waits the seconds the page gives. It then loads the captcha fragment,
 * posts the answer through a request prepared in Browser, and marks VerifiedFileUrl so the base
 * download sends that request.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace RapidDownloader.FileDownloaders.Hosts
{
    class EasyShareCom:BaseFileShareDownloader
    {
        public string EasyShareFileId {get;set;}
        public EasyShareCom() : base()
        {
            HostName = "EasyShare.com";            
        }

        public EasyShareCom(string fileUrl)
            : this()
        {
            FileUrl = fileUrl;
            // The match is greedy up to the last slash: for a URL ending in /123/name.zip the id
            // is 123, and with no slash after the id the result is null.
            EasyShareFileId = ParseRegExp(FileUrl, @"easy-share.com/(.*)/", 1);
            UseCaptcha = true;
        }

        protected override void GetFileInfo()
        {
            string result = Browser.GetPage(FileUrl);

            Match mt = Regex.Match(result, "You are requesting:</span>\\s*(.*?)<span class=\"txtgray\">.*?\\((.*?)\\)", RegexOptions.Multiline);

            if (mt.Success)
            {
                FileName = mt.Groups[1].Value.Trim();
                FileSize = FileSizeStringToBytes(mt.Groups[2].Value);
            }

            // A page that did not match leaves the name or size unset, which gives NotFound.
            if (!string.IsNullOrEmpty(FileName) && FileSize > 0)
            {
                DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Verified;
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

            string response = Browser.GetPage(FileUrl);            

            if (response.Contains("Requested file is deleted"))
            {
                throw new DownloaderException(LinkStatus.FileNotFound);
            }

            if (response.Contains("You need a premium membership to download this file"))
            {
                throw new DownloaderException(LinkStatus.Custom, "You need a premium membership to download this file");
            }

            if (response.Contains("There is another download in progress from your IP"))
            {
                throw new DownloaderException(LinkStatus.Custom, "There is another download in progress from your IP");
            }

            // Wait seconds come from w='NN' in the page; if that text is absent, there is no wait.
            string waitTime = ParseRegExp(response, "w='(\\d+)'", 1);

            if (!string.IsNullOrEmpty(waitTime))
            {
                WaitAndShow(int.Parse(waitTime));
            }

            var captchaDivLink = ParseRegExp(response, "u='(/file_contents/captcha/.*)'", 1);

            if (!string.IsNullOrEmpty(captchaDivLink))
            {
                // Later parsing reads this captcha fragment, not the file page.
                response = Browser.GetPage("http://www.easy-share.com" + captchaDivLink);
            }

            string googleChallengeKey = ParseRegExp(response, "Recaptcha\\.create\\(\"(.*?)\"", 1);
            string captchaImageChallenge="";
            string captchaResultText = GetGoogleCaptchaCode(googleChallengeKey, out captchaImageChallenge);

            if (!string.IsNullOrEmpty(captchaResultText))
            {
                string downloadUrl = ParseRegExp(response, "action=\"(http://.*.easy-share.com/file_contents/file/id/.*)\"", 1);
                // Only the answer is URL-encoded; the challenge and the id are appended as found.
                string downloadContent = "recaptcha_challenge_field=" + captchaImageChallenge + "&recaptcha_response_field=" + HttpUtility.UrlEncode(captchaResultText) + "&id=" + EasyShareFileId;

                Browser.CreateWebRequest(downloadUrl, downloadContent);
                HTTPWebRequest = Browser.WebRequest;
                // The marker makes the base DownloadThread send this prepared POST instead of
                // building a new GET.
                VerifiedFileUrl = "USE_WEB_REQUEST";
            }
            else
            {
                // An empty answer waits and reruns the whole ticket step recursively; WaitingToken
                // below is still set after that call returns.
                RetryGetDownloadTicket();
            }

            // WaitingToken lets DownloadThread spend any WaitSeconds left by WaitAndShow and then
            // start the download.
            DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken;

            NotifyUpdate();
        }         
    }
}
