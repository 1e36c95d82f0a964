/*
 * Holds the application's settings: the name of the local settings file, the download folder, the
 * parallel download limit and the list of queued files. The folder getter checks itself on each
 * read and falls back to a Downloads folder beside the executable, creating it. The limit getter
 * turns an unset zero into one.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using RapidDownloader.Configuration;

namespace RapidDownloader.Configuration
{
    public class Configuration
    {
        /// <summary>
        /// Local configuration file
        /// </summary>
        public string ConfigurationFile
        {
            get
            {
                // A relative name, so a caller opening it gets a path under the process's current
                // directory.
                return "Configuration.xml";
            }
        }

        private string _downloadFolder;
        public string DownloadFolder
        {
            get
            {
                if (String.IsNullOrEmpty(_downloadFolder) || !Directory.Exists(_downloadFolder))
                {
                    // The fallback overwrites the stored value, so a folder that was set and later
                    // deleted is replaced. Example: an executable at C:\App\run.exe gives C:\App,
                    // then C:\App\Downloads. For a drive root the parent already ends in a
                    // backslash, so none is added.
                    _downloadFolder = Directory.GetParent(Application.ExecutablePath).FullName;
                    _downloadFolder += (_downloadFolder.EndsWith("\\") ? "" : "\\") + "Downloads";
                    if (!Directory.Exists(_downloadFolder))
                        Directory.CreateDirectory(_downloadFolder);
                }
                return _downloadFolder;
            }
            set { _downloadFolder = value; }
        }

        private int _maximumDownloads;
        /// <summary>
        /// Limited how many downloads can be downloaidng at same time
        /// </summary>
        public int MaxiumParallelDownloads
        {
            // Zero, the unset default, reads as 1. Any other value, negative included, passes
            // through unchanged.
            get { return _maximumDownloads == 0 ? 1 : _maximumDownloads; }
            set { _maximumDownloads = value; }
        }

        
        
        private DownloadFileCollection _downloadFilesList;
        public DownloadFileCollection FilesList
        {
            get { return _downloadFilesList; }
            set { _downloadFilesList = value; }
        }
    }
}
