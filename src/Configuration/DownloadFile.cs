/*
 * Plain record of one queued download: its source and verified links, name, sizes, date, status
 * and host-specific extra text. A list type holds the queue.
 */
using System;
using RapidDownloader.FileDownloaders;
using System.Collections.Generic;

namespace RapidDownloader.Configuration
{
    public class DownloadFile
    {
        public string FileUrl { get; set; }

        public string VerifiedFileUrl { get; set; }

        public string FileName { get; set; }
        
        public long FileSize { get; set; }
        
        public long RecievedSize { get; set; }
        
        public DateTime DateAdded { get; set; }
        
        public DownloadStatus DownloadStatus { get; set; }
        
        public String AdditionalInfo { get; set; }

        /// <summary>
        /// Host downloaders may keep their own state here; the video host stores the chosen format
        /// code as text.
        /// </summary>
        public string PluginInfo { get; set; } 
    }

    public class DownloadFileCollection  : List<DownloadFile>
    {
 
    }
}
