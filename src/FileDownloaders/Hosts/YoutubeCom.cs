/*
 * Downloader for YouTube videos, whose page offers one link per format code. GetFileInfo reads the
 * title and the page's doubly URL-encoded flash variables and builds a list of links. It picks a
 * format, either the one saved in DownloadFile.PluginInfo or one the user chooses in a dialog, and
 * sizes it with a HEAD request. The chosen code is saved back to PluginInfo, so GetDownloadTicket,
 * which reruns GetFileInfo for a fresh link, reuses it without asking again. It then hands the
 * download over as a prepared web request.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Web;

namespace RapidDownloader.FileDownloaders.Hosts
{
    /// <summary>
    /// One offered video link with its format code; the two lookups map known codes to a label and
    /// a file extension.
    /// </summary>
    class YoutubeLink
    {
        public string Link { get; set; }

        public int FormatCode { get; set; }

        public string GetCodeDescription()
        {
            // Codes outside the table keep this label. Code 6 has an extension but no label.
            string CodeDescription = "UknownFormat";

            switch (FormatCode)
            {
                case 45: CodeDescription = "WebM 1280x720 Vorbis";
                    break;

                case 44: CodeDescription = "WebM 854x480 Vorbis";
                    break;

                case 43: CodeDescription = "WebM 640x360 Vorbis";
                    break;

                case 38: CodeDescription = "Original MP4 H.264 AAC";
                    break;

                case 37: CodeDescription = "HD1080p MP4 H.264 AAC";
                    break;

                case 35: CodeDescription = "HQ FLV H.264 AAC";
                    break;

                case 34: CodeDescription = "LQ FLV H.264 AAC";
                    break;

                case 22: CodeDescription = "HD720p MP4 H.264 AAC";
                    break;

                case 18: CodeDescription = "iPod MP4 H.264 AAC";
                    break;

                case 8: CodeDescription = "Lmobile/3GP/H.263/AMR";
                    break;

                case 7: CodeDescription = "Hmobile 3GP MPEG4 AAC";
                    break;

                case 5: CodeDescription = "OldLQ FLV H.263 MP3";
                    break;
            }

            return CodeDescription;
        }

        public string GetFileExtension()
        {
            // Codes outside the table fall back to flv.
            string extension = "flv";

            switch (FormatCode)
            {
                case 5: case 6: extension = "flv"; break;
                case 8: case 7: extension = "3gp"; break;
                case 18: extension = "mp4"; break;
                case 43: case 44: case 45: extension = "webm"; break;
                case 22: extension = "mp4"; break;
                case 37: extension = "mp4"; break;
                case 38: extension = "mp4"; break;
                case 34: case 35: extension = "flv"; break;

            }

            return extension;
        }

    }

    class YoutubeLinkCollection : List<YoutubeLink>
    {
        /// <summary>
        /// Returns the first link with the code, or null when none has it.
        /// </summary>
        public YoutubeLink GetYoutubeLinkByCode(int code)
        {
            foreach (YoutubeLink link in this)
            {
                if (link.FormatCode == code)
                {
                    return link;
                }
            }

            return null;
        }

    }

    class YoutubeCom : BaseFileShareDownloader
    {
        public YoutubeCom()
        {
            base.HostName = "Youtube.com";
        }

        public YoutubeCom(string fileUrl)
            : this()
        {
            FileUrl = fileUrl;
            // The id is everything after v=, so watch?v=abc&feature=x gives abc&feature=x.
            YoutubeFileId = ParseRegExp(FileUrl, "youtube\\.com/watch\\?v=(.*)", 1);
            UseCaptcha = true;
        }



        public string YoutubeFileId { get; set; }

        public YoutubeLink SelectedLink { get; set; }
        

        protected override void GetFileInfo()
        {
            Browser.KeepAlive = true;
            string FullPage = Browser.GetPage(FileUrl);
            // Set before parsing, so a throw from the parsing below leaves the file NotFound.
            DownloadStatus = FileDownloaders.DownloadStatus.NotFound;

            FileName = ParseRegExp(FullPage, "<meta name=\"title\" content=\"(.*)\">", 1);
            // Strips ?, & and * from the title, which becomes the file name.
            FileName = FileName.Replace("?", "").Replace("&", "").Replace("*", "");
            
            string fmtsMap = ParseRegExp(FullPage, @"flashvars=\\""(.*)""\\", 1);
            
            // Decoded twice, so text encoded two levels deep comes out plain before the itag and
            // url pairs are matched.
            fmtsMap = HttpUtility.UrlDecode(fmtsMap);
            fmtsMap = HttpUtility.UrlDecode(fmtsMap);

            // Each match pairs a format code with the link text that runs up to the next
            // &quality=.
            MatchCollection links = System.Text.RegularExpressions.Regex.Matches(fmtsMap, "&itag=(\\d+),url=(.*?)&quality=");

            if (links == null || links.Count ==0)
                throw new DownloaderException(LinkStatus.PluginDefect, "Links not found. Plug in out of date.");

            YoutubeLinkCollection LinksCollection = new YoutubeLinkCollection();

            for (int i = 0; i < links.Count; i++)
            {
                YoutubeLink link = new YoutubeLink();
                link.FormatCode = int.Parse(links[i].Groups[1].Value);
                link.Link = links[i].Groups[2].Value;
                LinksCollection.Add(link);
            }


            //Check selected code of file if exists ok
            int FileCode;
            // A missing or non-numeric value parses as 0, which forces the dialog below.
            int.TryParse(DownloadFile.PluginInfo, out FileCode);

            if (FileCode == 0 || LinksCollection.GetYoutubeLinkByCode(FileCode) == null)
            {
                List<string> optList = new List<string>();
                foreach (YoutubeLink l in LinksCollection)
                {
                    optList.Add(l.GetCodeDescription());
                }

                int selectedIndex = DialogHelper.ShowOptionsDlg(optList, "Select the Vidoe format to download", "Select Format", 20);
                // A selected index above zero picks that link; zero or a negative return falls
                // back to the first link.
                FileCode = selectedIndex > 0 ? LinksCollection[selectedIndex].FormatCode : LinksCollection[0].FormatCode;
            }

            SelectedLink = LinksCollection.GetYoutubeLinkByCode(FileCode);
            SelectedLink.Link = SelectedLink.Link.Replace("\\u0026", "&");

            Browser.TimeOut = 10000;
            Browser.KeepAlive = false;
            // A HEAD request with a 10-second timeout and no keep-alive fetches only the headers,
            // and their Content-Length becomes the size. A missing length reads as -1 and marks
            // the file NotFound.
            Browser.GetHeader(SelectedLink.Link);

            // Example: code 22 turns a title T into T - HD720p MP4 H.264 AAC.mp4. The title is
            // reread from the page first, so reruns don't stack suffixes.
            FileName += " - " + SelectedLink.GetCodeDescription() + "." + SelectedLink.GetFileExtension() ;
            FileSize = Browser.WebResponse.ContentLength;
            DownloadFile.PluginInfo = FileCode.ToString();

            if (FileSize > 0)
            {
                DownloadStatus = FileDownloaders.DownloadStatus.Verified;
            }
            else
            {
                DownloadStatus = FileDownloaders.DownloadStatus.NotFound;
            }

            NotifyUpdate("file is " + DownloadStatus.ToString());
        }

        protected override void GetDownloadTicket()
        {
            NotifyUpdate(DownloadStatus.Checking);


            // Rerun to take the link fresh from the page and to redo the HEAD check.
            GetFileInfo();


            if (SelectedLink != null)
            {
                VerifiedFileUrl = SelectedLink.Link;
                WaitSeconds = 2;
                DownloadStatus = FileDownloaders.DownloadStatus.WaitingToken;
                Browser.CreateWebRequest(VerifiedFileUrl);
                HTTPWebRequest = Browser.WebRequest;
                // The request built from the real link, with the session's cookies and headers,
                // stays in HTTPWebRequest; VerifiedFileUrl then holds only this marker.
                VerifiedFileUrl = "USE_WEB_REQUEST";
            }
            else
                throw new DownloaderException(LinkStatus.FileNotFound, "File is no longer available");
            
                        
            NotifyUpdate();
        }
    }
}
