/*
 * Defines the contract each downloader offers the rest of the program: link, file and progress
 * fields, captcha and wait data, a progress event, and Initialize, Download and Abort. It also
 * declares the status values the host downloaders move through and the progress callback shape.
 * The exception they throw carries a LinkStatus that tells a missing file apart from a page the
 * parser no longer matches.
 */
using System;
using RapidDownloader.Configuration;

namespace RapidDownloader.FileDownloaders
{
    public interface IHttpFileDownloader
    {
        string FileUrl { get; set; }
        string VerifiedFileUrl { get; set; }
        string LocalFilePath { get; set; }
        string FileName { get; set; }
        bool CanResume { get; }
        long FileSize { get; set; }
        long RecievedSize { get; set; }
        bool UseCaptcha { get; set; }
        string CaptchaImageUrl { get; set; }
        string CaptchaText { get; set; }
        long WaitSeconds { get; set; }
        string LastError { get; set; }
        long Speed { get; set; }
        DownloadStatus DownloadStatus { get; set; }
        DownloadFile DownloadFile { get; set; }
        void Initialize();
        event UpdateProgessCallback ProgressUpdate;
        bool Download();

        void Abort();
    }

    public delegate void UpdateProgessCallback(DownloadStatus Status, string Message);
    public enum DownloadStatus
    {
        New = 0,
        Disabled = 1,
        Checking = 2,
        Verified = 3,
        Waiting = 4,
        WaitingToken = 5,
        Ready = 6,
        Downloading = 7,
        Pause = 8,
        Done = 9,
        PluginDefect = 10,
        Failed = 11,
        NotFound = 12,
        /// <summary>
        /// Init and RequestPause are aliases that share the values of New and Pause. They compare
        /// equal, so a stored status can't tell them apart.
        /// </summary>
        Init = New,
        RequestPause = Pause,
    }

    public class DownloaderException : System.Exception
    {
        public DownloaderException(LinkStatus status)
            : base()
        {
            Status = status;
        }

        public DownloaderException(LinkStatus status, string message)
            : base(message)
        {
            Status = status;
            // Message hides the base Exception.Message; both carry the given text.
            Message = message;
        }

        /// <summary>
        /// Tells the catcher whether the file is gone or the page no longer matched the host
        /// parser.
        /// </summary>
        public LinkStatus Status { get; set; }

        public string Message { get; set; }

    }

    public enum LinkStatus
    {
        /// <summary>
        /// page not matched so plugin most be wrong
        /// </summary>
        PluginDefect,
        FileNotFound,
        Custom
    }
}
