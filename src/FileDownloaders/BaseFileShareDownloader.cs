/*
 * Base for host plug-ins whose links lead to a web page instead of to the file itself. Initialize
 * starts a thread running the host's GetFileInfo, which sets Verified or NotFound. Download then
 * starts an STA thread that calls GetDownloadTicket until it reports WaitingToken or a failure,
 * counting down WaitSeconds between tries, and then hands over to the inherited HTTP download.
 * Plug-ins share one SimpleBrowser and report trouble by throwing DownloaderException, which
 * HandleException turns into a status and a LastError text.
 */
using System;
using System.Threading;
using System.Web;
using System.IO;
using System.Text.RegularExpressions;

namespace RapidDownloader.FileDownloaders
{
    class BaseFileShareDownloader:BaseHttpFileDownloader
    {
        /// <summary>
        /// One browser per downloader, used by the info check, every ticket step and the final
        /// prepared request.
        /// </summary>
        protected SimpleBrowser Browser;

        protected Thread _thrDownloadTicket;   

        protected BaseFileShareDownloader():base()
        {
            Browser = new SimpleBrowser();
            HostName = "filesharebase";
        }

        /// <summary>
        /// Overridden by each host to walk the host's pages up to a ready request. DownloadThread
        /// calls it repeatedly, so it should end by setting WaitingToken, by setting Waiting with
        /// WaitSeconds, or by throwing.
        /// </summary>
        protected virtual void GetDownloadTicket()
        {
        }

        protected virtual void GetFileInfo()
        {
        }

        public int RequestTimeOut
        {
            get { return 200 * 1000; }
        }

        protected long FileSizeStringToBytes(string fileSize)
        {
            // Spaces and commas are removed, so "1,024 KB" becomes "1024kb"; the unit is then the
            // last two characters.
            fileSize = fileSize.ToLower().Replace(" ", "").Replace(",","");

            long mult = 1;
            string unit = fileSize.Substring(fileSize.Length - 2);

            if (unit == "kb")
            {
                mult = 1024;
            }
            else if (unit == "mb")
            {
                mult = 1024 * 1024;
            }
            else if (unit == "gb")
            {
                mult = 1024 * 1024 * 1024;
            }

            // Without a known unit, the whole string must parse as a number, which is taken as
            // bytes.
            if (mult > 1)
            {
                fileSize = fileSize.Replace(unit, "");
            }

            // Example: "1.5 MB" gives 1.5 * 1048576 = 1572864 bytes; any fraction of a byte is cut
            // off by the cast.
            return (long)(double.Parse(fileSize) * mult);
        }

        /// <summary>
        /// Counts down in one-second steps, setting Waiting and notifying after each step. The loop
        /// stops when WaitSeconds reaches 1, so WaitAndShow(5) sleeps four seconds and leaves
        /// WaitSeconds at 1, which DownloadThread's own countdown later spends.
        /// </summary>
        protected void WaitAndShow(int waitSeconds)
        {            
            WaitSeconds = waitSeconds;
            
            while (WaitSeconds > 1)
            {
                DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Waiting;
                Thread.Sleep(1000);

                WaitSeconds -=1;

                NotifyUpdate();               
            }
        }

        /// <summary>
        /// Returns the text of group groupIndex from the first match, or null when there is no
        /// match or that group took no part. For example, pattern w='(\d+)' on "w='30'" with index
        /// 1 gives "30".
        /// </summary>
        protected string ParseRegExp(string input, string pattern, int groupIndex)
        {
            string result = null;
            Match mc = Regex.Match(input, pattern);

            if (mc.Success && mc.Groups.Count > groupIndex && mc.Groups[groupIndex].Success)
            {
                result = mc.Groups[groupIndex].Value;                
            }

            return result;
        }

        public void HandleException(Exception exc)
        {
            // DownloaderException statuses map to fixed messages, except Custom, whose own message
            // is kept. A status outside these three cases leaves DownloadStatus and LastError
            // unchanged.
            if (exc is DownloaderException)
            {
                DownloaderException downloaderException = exc as DownloaderException;
                switch (downloaderException.Status)
                {
                    case LinkStatus.PluginDefect:
                        DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.PluginDefect;
                        _lastError = "Downloader plug-in is out of date. Please report the bug to the developer";
                        break;
                    case LinkStatus.FileNotFound:
                        DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
                        _lastError = "File link is no longer available at the host.";
                        break;
                    case LinkStatus.Custom:
                        DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Failed;
                        _lastError = downloaderException.Message;
                        break;
                }
            }
            else if (exc.Message.StartsWith("The operation has timed out"))
            {
                // A timeout is matched by its message text and treated as a two-minute pause:
                // Waiting with WaitSeconds 120 makes DownloadThread count down and call
                // GetDownloadTicket again.
                DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Waiting;
                WaitSeconds = 120;
                _lastError = "Server is not responding. Wait for 2 minute";
            }
            else
            {
                DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.PluginDefect;
                _lastError = exc.Message;
            }
            NotifyUpdate();
        }

        public void RetryGetDownloadTicket()
        {
            WaitAndShow(5);
            GetDownloadTicket();      
        }

        /// <summary>
        /// Fetches the reCAPTCHA no-script page for the key and takes the challenge after
        /// "image?c=" up to the last quote on that line. It points CaptchaImageUrl at the challenge
        /// image, asks for the answer and returns the challenge through the out parameter for the
        /// form post. A missing key throws PluginDefect; a cancelled prompt throws Custom.
        /// </summary>
        public string GetGoogleCaptchaCode(string challengeKey, out string captchaImageChallenge)
        {
            string captchaResultText = null;
            if (!string.IsNullOrEmpty(challengeKey))
            {
                string captchaRedirectUrl = "http://api.recaptcha.net/noscript?k=" + challengeKey;
                string result = HttpHelper.GetResponseAsString(captchaRedirectUrl, RequestTimeOut);
                captchaImageChallenge = ParseRegExp(result, "image\\?c=(.*)\"", 1);

                CaptchaImageUrl = "http://www.google.com/recaptcha/api/image?c=" + captchaImageChallenge;

                captchaResultText = GetCaptchaText();

                if (CaptchaHelper.CaptchaCancelled)
                {
                    throw new DownloaderException(LinkStatus.Custom, "Captha canclled by the user");
                }
            }
            else
            {
                throw new DownloaderException(LinkStatus.PluginDefect, "Captcha Challenge key not found");
            }
            return captchaResultText;
        }

        [STAThread]
        protected override void InitializeThread()
        {
            // Any exception from GetFileInfo is turned into a status and a message by
            // HandleException.
            try
            {
                Browser.KeepAlive = false;
                GetFileInfo();
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        [STAThread]
        protected override void DownloadThread()
        {
            // Waiting counts down WaitSeconds and loops. WaitingToken counts down what is left and
            // leaves the loop. PluginDefect, NotFound and Failed end the thread without
            // downloading, and any other status loops again at once.
            bool ticketPending=true;
            while(ticketPending)
            {
                try
                {
                    GetDownloadTicket();
                }
                catch (Exception exc)
                {
                    HandleException(exc);
                    NotifyUpdate();
                }
                
                if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken || DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.Waiting)
                {
                    while (WaitSeconds>0)
                    {
                        Thread.Sleep(1000);
                        WaitSeconds -= 1;
                        NotifyUpdate();
                    }

                    if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.WaitingToken)
                    {
                        ticketPending = false;
                    }
                }
                else if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.PluginDefect ||
                    DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.NotFound||
                    DownloadStatus==RapidDownloader.FileDownloaders.DownloadStatus.Failed)
                {
                    return;
                }
            }
            base.DownloadThread();
        }

        public override void Initialize()
        {
            DownloadStatus = DownloadStatus.Checking;
            NotifyUpdate();
            _thrDownloadTicket = new Thread(new ThreadStart(InitializeThread));
            _thrDownloadTicket.Start();
        }

        public override bool Download()
        {
            // Verified, set by the host's GetFileInfo, counts as ready here too. Initialize only
            // starts a thread, so a call that has to initialize, or one made while Checking,
            // returns false and Download must be called again later.
            if (DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Ready && DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Verified && DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Checking)
            {
                Initialize();
            }

            if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.Ready || DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.Verified)
            {
                _thrDownload = new Thread(new ThreadStart(DownloadThread));
				// Apartment state can only be set before Start. STA is required for any Windows
				// Forms UI shown from this thread.
				_thrDownload.SetApartmentState(ApartmentState.STA);
                _thrDownload.Start();
                return true;
            }
            return false;
        }
    }  
}
