/*
 * Downloader for a plain HTTP link, with all behaviour taken from the base class.
 */
using RapidDownloader.FileDownloaders;


namespace RapidDownloader.FileDownloaders
{
    class HttpFileDownloader : BaseHttpFileDownloader
    {
        public HttpFileDownloader(string fileUrl) : base(fileUrl)
        {

        }
    }
}
