/*
 * Builds a fixed registry of file-share hosts once in the static constructor and maps a URL to a
 * host. Each host pairs a regex pattern with a downloader type. GetFileShareHost tests the
 * patterns in insertion order and returns the first match, or entry 0 when none matches.
 * FileShareHost.GetFileDownloader then creates that type through reflection, passing the URL to
 * its constructor. All callers share the one static collection.
 */
using System;
using System.Collections.Generic;

namespace RapidDownloader.FileDownloaders
{
    public static class FileShareHosts
    {
        private static FileShareHostCollection _supportedFileShareHosts;

        static FileShareHosts()
        {
            _supportedFileShareHosts = new FileShareHostCollection();

            // http url support
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "HTTP", HostUrl = "http://HTTP/", Version = "1.0", MaximumDownloads = -1, FileDownloader = typeof(HttpFileDownloader) });
            
            // http urls
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Rapidshare.com", HostUrl = @"http://(www.)?rapidshare.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.RapidshareCom) });
            // The patterns are unanchored, so Match succeeds wherever the pattern occurs in the
            // URL. The unescaped dots match any character. When two patterns overlap, the entry
            // added earlier wins.
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Megaupload.com", HostUrl = @"http://(www.)?megaupload.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.MegauploadCom) });
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Hotfile.com", HostUrl = @"http://(www.)?hotfile.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.HotfileCome) });
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Mediafire.com", HostUrl = @"http://(www.)?mediafire.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.MediafireCom) });
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "4Shared.com", HostUrl = @"http://(www.)?4shared.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.FourSharedCom) });
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Fileserve.com", HostUrl = @"http://(www.)?fileserve.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.FileServeCom) });
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "EasyShare.com", HostUrl = @"http://(www.)?easy-share.com/.*", Version = "1.0", MaximumDownloads = 1, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.EasyShareCom) });

            // http video urls
            _supportedFileShareHosts.Add(new FileShareHost() { Name = "Youtube.com", HostUrl = @"http://(www.)?youtube.com/watch\?v=.*", Version = "1.0", MaximumDownloads = 5, FileDownloader = typeof(RapidDownloader.FileDownloaders.Hosts.YoutubeCom) });

            // new plugins needs to be added here

        }

        /// <summary>
        /// Returns the live shared instance, not a copy, so adding or removing hosts changes
        /// GetFileShareHost's results for every caller.
        /// </summary>
        public static FileShareHostCollection Get()
        {
            return _supportedFileShareHosts;
        }

        /// <summary>
        /// if no host match found, default to http.
        /// </summary>
        public static FileShareHost GetFileShareHost(string fileUrl)
        {
            foreach (FileShareHost host in _supportedFileShareHosts)
            {
                if (System.Text.RegularExpressions.Regex.Match(fileUrl, host.HostUrl).Success) return host;
            }

            //if no match found, default to http
            return _supportedFileShareHosts[0];
        }
    }

    public class FileShareHost
    {
        public string Name { get; set; }
        public string HostUrl { get; set; }
        public string Version { get; set; }
        public int MaximumDownloads { get; set; }
        /// <summary>
        /// Holds a Type rather than an instance, so each GetFileDownloader call builds a fresh
        /// downloader.
        /// </summary>
        public Type FileDownloader { get; set; }

        public IHttpFileDownloader GetFileDownloader(string fileUrl)
        {
            // Needs a public constructor that accepts one string. Otherwise CreateInstance throws
            // MissingMethodException, and the cast throws InvalidCastException if the type does
            // not implement IHttpFileDownloader.
            return (IHttpFileDownloader)Activator.CreateInstance(this.FileDownloader, fileUrl);
        }
    }

    public class FileShareHostCollection : List<FileShareHost>
    {
    }
}
