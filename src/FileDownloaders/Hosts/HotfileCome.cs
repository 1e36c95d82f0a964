/*
 * Gets a direct download link for one file-share host. The URL constructor takes an id and key
 * from the link. GetFileInfo asks the host's link-check API for the file name and size.
 * GetDownloadTicket then loads the download page, waits, posts its hidden form, passes an optional
 * captcha and searches the reply for the final link. The final link is matched against FileName,
 * which GetFileInfo fills in. Results go back through DownloadStatus, WaitSeconds, VerifiedFileUrl
 * and NotifyUpdate.
 */
namespace RapidDownloader.FileDownloaders.Hosts
{
using System;
using System.Text.RegularExpressions;
using System.Web;
using RapidDownloader;
using RapidDownloader.FileDownloaders;

internal class HotfileCome : BaseFileShareDownloader
{
    public HotfileCome()
    {
        base.HostName = "hotfile.com";
    }

    public HotfileCome(string fileUrl) : this()
    {
        base.FileUrl = fileUrl;
        string[] parts = fileUrl.Split('/');
        if ((parts.Length > 5) && (parts[3] == "dl"))
        {
            this.HotfileId = parts[4];
            this.HotfileKey = parts[5];
        }
        base.UseCaptcha = true;
    }

    protected override void GetDownloadTicket()
    {
        MatchCollection mcollection;
        base.NotifyUpdate(RapidDownloader.FileDownloaders.DownloadStatus.Checking);
        string html = base.Browser.GetPage(base.FileUrl);
        if (html.IndexOf("You reached your hourly traffic limit.") > 0)
        {
            // The second timer assignment on the page is taken as the wait in milliseconds, so
            // 1800000 becomes 1800 seconds. If fewer than two match, the 300-second default
            // stands.
            mcollection = Regex.Matches(html, @"timerend=d.getTime\(\)\+(\d+);");
            base.WaitSeconds = 300;
            if (mcollection.Count > 1)
            {
                base.WaitSeconds = long.Parse(mcollection[1].Groups[1].Value) / 1000;
            }
            // With a positive wait the method returns in the Waiting state without posting the
            // form. A parsed value under 1000 ms divides to 0 and falls through to the form. For
            // example, 1800 seconds is shown as "30 minutes".
            if (base.WaitSeconds > 0)
            {
                base.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Waiting;
                base.NotifyUpdate("You reached your hourly traffic limit. Please wait for " + (base.WaitSeconds / 60.0).ToString("#####.##") + " minutes.");
                return;
            }
        }
        System.Collections.Hashtable formValues = HttpHelper.ParseHiddenHtmlFields(html);
        // Nothing happens unless the page's hidden fields include "wait". Without it the method
        // returns with no status change and no notification.
        if (formValues["wait"] != null)
        {
            base.WaitSeconds = long.Parse((string) formValues["wait"]);
            this.WaitAndShow((int) base.WaitSeconds);
            string hotfilePostData = "";
            // Builds "key=value&..." in Hashtable order, which is arbitrary. Only values are
            // URL-encoded. "wait" guarantees at least one pair, so removing the trailing '&' is
            // safe.
            foreach (object key in formValues.Keys)
            {
                hotfilePostData = hotfilePostData + key + "=" + HttpUtility.UrlEncode((string) formValues[key]) + "&";
            }
            hotfilePostData = hotfilePostData.Substring(0, hotfilePostData.Length - 1);
            html = base.Browser.PostPage(base.FileUrl, hotfilePostData);
            // If the reply has no captcha link, the reply itself is searched for the final link.
            string recapchaUrl = base.ParseRegExp(html, "(http://api.recaptcha.net/noscript\\?k=.*?)\"", 1);
            bool captchaEntered = false;
            if (!string.IsNullOrEmpty(recapchaUrl))
            {
                html = base.Browser.GetPage(recapchaUrl);
                string captchaImgUrl = base.ParseRegExp(html, "(image\\?c=.*)\"", 1);
                base.CaptchaImageUrl = "http://www.google.com/recaptcha/api/" + captchaImgUrl;
                string captchaCode = base.GetCaptchaText();
                // The hidden fields are parsed again from the captcha page so that its challenge
                // value is posted back.
                formValues = HttpHelper.ParseHiddenHtmlFields(html);
                // The typed captcha is form-encoded, so spaces become '+'.
                string recapchaPostData = "action=checkcaptcha&recaptcha_challenge_field=" + formValues["recaptcha_challenge_field"] + "&recaptcha_response_field=" + HttpUtility.UrlEncode(captchaCode);
                html = base.Browser.PostPage(base.FileUrl, recapchaPostData);
                captchaEntered = true;
            }
            // The final link is a get path that ends in the escaped file name.
            Regex re = new Regex("http://hotfile.com/get/.*?/" + Regex.Escape(base.FileName));
            Match m = re.Match(html);
            if (m.Success)
            {
                base.VerifiedFileUrl = m.Value;
                // The link found is used after a fixed 5-second wait in the WaitingToken state.
                base.WaitSeconds = 5;
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken;
                base.NotifyUpdate("Wait for " + base.WaitSeconds + "seconds");
            }
            else if (captchaEntered)
            {
                // The captcha was answered but no link came back, so the whole sequence starts
                // over from loading the page, which brings a new captcha.
                this.GetDownloadTicket();
            }
            else
            {
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Disabled;
            }
            base.NotifyUpdate();
        }
    }

    protected override void GetFileInfo()
    {
        // The reply is comma-separated in the order of "fields": [1] status, [2] name, [3] size.
        // Status "0" means not found.
        string formData = "action=checklinks&keys=" + this.HotfileKey + "&ids=" + this.HotfileId + "&fields=id,status,name,size,md5,sha1";
        string response = HttpHelper.PostData("http://api.hotfile.com", formData, 20000);
        string[] responseParams = response.Split(',');
        // The length check ensures index 3 exists. For "123,1,name.zip,1048576,..." the size
        // becomes 1048576 and the name becomes "name.zip". long.Parse throws on a size that is not
        // numeric.
        if (responseParams.Length > 3 && responseParams[1] != "0")
        {
            this._fileSize = long.Parse(responseParams[3]);
            base.FileName = responseParams[2];
            this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Verified;
        }
        else
        {
            this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
        }
        base.NotifyUpdate("file is " + this.DownloadStatus);
    }

    public string HotfileId { get; set; }

    public string HotfileKey { get; set; }
}
}
