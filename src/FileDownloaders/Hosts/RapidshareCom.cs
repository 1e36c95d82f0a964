/*
 * Downloader for the Rapidshare host, which talks to the host's text API rather than scraping
 * pages. The constructor splits the link into a numeric file id and a name. GetFileInfo checks the
 * file through the API. GetDownloadTicket asks for a download server and an auth token and builds
 * VerifiedFileUrl from them. Error replies that ask the caller to wait set Waiting and a wait
 * time; other errors throw.
 */
using System;
using System.Text.RegularExpressions;
using RapidDownloader.FileDownloaders;

namespace RapidDownloader.FileDownloaders.Hosts
{
    class RapidshareCom : BaseFileShareDownloader
    {
        public RapidshareCom() { }

        public string RapdishareFileID { get; set; }

        public string RapdishareFileName { get; set; }


        public RapidshareCom(string fileUrl)
        {
            FileUrl = fileUrl;
            // Example: a link .../rapidshare.com/files/123/a.zip gives id 123 and name a.zip; a
            // link that doesn't match leaves both null.
            Regex r = new Regex(@"rapidshare\.com/files/(\d+)/(.+)");
            System.Text.RegularExpressions.MatchCollection matches = r.Matches(fileUrl);
            if (matches != null && matches.Count > 0)
            {
                this.RapdishareFileID = matches[0].Groups[1].Value;
                this.RapdishareFileName = matches[0].Groups[2].Value;
            }
            UseCaptcha = false;
        }

        protected override void GetFileInfo()
        {
            string url = "http://api.rapidshare.com/cgi-bin/rsapi.cgi?sub=checkfiles_v1&files=" + RapdishareFileID + "&filenames=" + RapdishareFileName + "&incmd5=1";
            string result = HttpHelper.GetResponseAsString(url, 20000);

            string[] resultArray = result.Split(',');

            // The reply is comma-separated: the fifth field must be 1, and the third is used as
            // the size. Example: 123,a.zip,1048576,x,1 gives 1048576 bytes and Verified.
            if (resultArray.Length > 4 && resultArray[4] == "1")
            {
                _fileSize = long.Parse(resultArray[2]);
                DownloadStatus = FileDownloaders.DownloadStatus.Verified;
            }
            else
                DownloadStatus = FileDownloaders.DownloadStatus.NotFound;

                NotifyUpdate("file is " + DownloadStatus.ToString());
        }

        protected override void GetDownloadTicket()
        {
            NotifyUpdate(DownloadStatus.Checking);
            string url = "http://api.rapidshare.com/cgi-bin/rsapi.cgi?sub=download_v1&try=1&fileid=" + RapdishareFileID + "&filename=" + RapdishareFileName;
            string result = HttpHelper.GetResponseAsString(url, 20000);
            if (result.StartsWith("ERROR: "))
            {
                // Only the first line of the reply is matched against the known errors.
                string info = result.Split('\n')[0];

                if (info.StartsWith("All free download slots are full. Please try again later"))
                {
                    // A full-slots reply waits a fixed 300 seconds. The wait case below takes its
                    // number from the text, so "You need to wait 90 seconds" gives 90.
                    WaitSeconds = 300;
                    DownloadStatus = DownloadStatus.Waiting;
                    NotifyUpdate("All free download slots are full. Please wait.");
                }
                else if (Regex.IsMatch(info, @"ERROR: You need to wait \d+ seconds until you can download.*"))
                {
                    WaitSeconds = long.Parse(Regex.Match(info, @"ERROR: You need to wait (\d+) seconds .*").Groups[1].Value);
                    DownloadStatus = DownloadStatus.Waiting;
                    NotifyUpdate(info);
                }
                else
                    throw new Exception(info);
                // These cases end with Waiting and no VerifiedFileUrl, and they skip the closing
                // NotifyUpdate.
                return;
            }
            else if (!result.StartsWith("DL:"))
            {
                throw new Exception("Invalid Response from the Rapidshare API Server \n\r" + result);
            }
            else
            {
                result = result.Remove(0, 3);
                string[] resultArray = result.Split(',');
                // Example: DL:srv1,ABC,30 gives a link on server srv1 with dlauth=ABC and a
                // 30-second wait.
                VerifiedFileUrl = "http://" + resultArray[0] + "/cgi-bin/rsapi.cgi?sub=download_v1&dlauth=" + resultArray[1] + "&bin=1&fileid=" + RapdishareFileID + "&filename=" + RapdishareFileName;
                WaitSeconds = long.Parse(resultArray[2]);
                DownloadStatus = FileDownloaders.DownloadStatus.WaitingToken;
                NotifyUpdate("Wait for " + WaitSeconds + "seconds");

            }
            NotifyUpdate();
        }
    }
}
