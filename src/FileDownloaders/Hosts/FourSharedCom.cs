/*
 * Downloader for the 4shared file host, built on the shared base downloader and its Browser
 * session. GetFileInfo reads the file page for a name and size and marks the file Verified or
 * NotFound. GetDownloadTicket reloads the page, follows its download link to a second page, and
 * pulls the final file link and any countdown from it. It leaves the link in VerifiedFileUrl with
 * status WaitingToken. Both steps use the same Browser, so cookies and referer from the first page
 * travel to the second.
 */
using System;
using System.Text.RegularExpressions;


namespace RapidDownloader.FileDownloaders.Hosts
{
    class FourSharedCom : BaseFileShareDownloader
    {
        public FourSharedCom() 
        {
            base.HostName = "FourShared.com";
        }

        /// <summary>
        /// Chains to the parameterless constructor so HostName is set before the link is stored.
        /// </summary>
        public FourSharedCom(string fileUrl)
            : this()
        {
            FileUrl = fileUrl;
            UseCaptcha = true;
        }

        public string FourSharedFileID { get; set; }

        protected override void GetFileInfo()
        {
            string result = Browser.GetPage(FileUrl);

            if (result.Contains("The file link that you requested is not valid"))
                throw new DownloaderException(LinkStatus.FileNotFound);

            // The name comes from the page's name span, with the meta title as a fallback when the
            // span is absent.
            FileName = ParseRegExp(result, " id=\"fileNameTextSpan\">(.*?)</span>", 1);

            if (String.IsNullOrEmpty(FileName))
                FileName = ParseRegExp(result, "<meta name=\"title\" content=\"(.*?)\"", 1);


            string FileSizeStr = ParseRegExp(result, "<span title=\"Size: (.*?)\">", 1);

            // Both the name and the size text must be found; a page missing either counts as
            // NotFound rather than throwing.
            if (!String.IsNullOrEmpty(FileName) && !String.IsNullOrEmpty(FileSizeStr))
            {
                _fileSize = FileSizeStringToBytes(FileSizeStr);
                DownloadStatus = FileDownloaders.DownloadStatus.Verified;
            }
            else
                DownloadStatus = FileDownloaders.DownloadStatus.NotFound;
            
                NotifyUpdate("file is " + DownloadStatus.ToString());
        }

        protected override void GetDownloadTicket()
        {
            NotifyUpdate(DownloadStatus.Checking);
            string result = Browser.GetPage(FileUrl);

            // A page without the download button link falls back to the script's link; with neither
            // the file counts as not found.
            string DownloadLinkOffers = ParseRegExp(result, "<a href=\"(http://[\\w\\.]*?4shared(-china)?\\.com/get[^\\;\"]*).*?\" class=\".*?dbtn.*?\" tabindex=\"1\"", 1);

            if (String.IsNullOrEmpty(DownloadLinkOffers))
            {
                DownloadLinkOffers = ParseRegExp(result, @"startDownload.*?window\.location.*?(http://.*?)""", 1);
                if (String.IsNullOrEmpty(DownloadLinkOffers))
                    throw new DownloaderException(LinkStatus.FileNotFound);
            }

            result = Browser.GetPage(DownloadLinkOffers);

            String FinalDownloadLink = ParseRegExp(result, @"id='divDLStart'>\s*?<a href='(.*?)'", 1);

            if (String.IsNullOrEmpty(FinalDownloadLink))
                FinalDownloadLink = ParseRegExp(result, @"('|"")(http://dc[0-9]+\.4shared(-china)?\.com/download/[a-zA-Z0-9_]+/.*?\?tsid=\d+-\d+-[a-z0-9]+)('|"")", 2);
            
            if (result.Contains("linkerror.jsp"))
            {
            	throw new DownloaderException(LinkStatus.FileNotFound);	
            }
            
            Match m = System.Text.RegularExpressions.Regex.Match(result, "var c = (\\d+?);");
            if (m.Success)
            {
            	
            	// The page's countdown gets five extra seconds: var c = 20; gives a wait of 25.
            	WaitSeconds = long.Parse(m.Groups[1].Value) + 5;
            	NotifyUpdate("Wait for " + WaitSeconds + "seconds before download");
            }

            // The download reuses the session's user agent, so it matches the one the pages were
            // fetched with.
            UserAgent = Browser.UserAgent;
            
            VerifiedFileUrl = FinalDownloadLink;
            DownloadStatus = FileDownloaders.DownloadStatus.WaitingToken;
            NotifyUpdate();
        }
    }
}
