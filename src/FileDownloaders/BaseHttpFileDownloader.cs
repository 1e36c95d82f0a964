/*
 * Downloads one HTTP resource to a local file on worker threads, with resume and progress
 * reporting. Initialize starts InitializeThread, which probes the URL for size, range support, a
 * file name and any partial file on disk, and then sets Ready. Download then starts
 * DownloadThread, which requests the remaining bytes, appends to or rewrites the file, and ends as
 * Done, Failed or Pause. The caller and both threads share DownloadStatus, the size counters and
 * the request and response fields, and they report through ProgressUpdate. A VerifiedFileUrl of
 * "USE_WEB_REQUEST" makes DownloadThread send the request a subclass left in HTTPWebRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using RapidDownloader.Configuration;

namespace RapidDownloader.FileDownloaders
{
    public abstract class BaseHttpFileDownloader : IHttpFileDownloader
    {
        protected bool _canResumeDownload = false;
        /// <summary>
        /// Total size in bytes; it stays 0 until a probe or a response reports a positive length.
        /// </summary>
        protected long _fileSize = 0;
        /// <summary>
        /// Full target path, built once as the folder, a backslash and FileName.
        /// </summary>
        protected string _localfullFilePath = null;
        protected string _fileName = "";
        protected string _lastError = null;

        /// <summary>
        /// Request, response and both streams are kept in fields so the finally block in
        /// DownloadThread can close whatever was opened.
        /// </summary>
        protected Stream _webResponseStream = null;
        protected FileStream _localFileStream = null;
        protected HttpWebRequest _webRequest = null;
        protected HttpWebResponse _webResponse = null;

        public string FileUrl { get; set; }

        public string LocalFilePath { get; set; }

        public string VerifiedFileUrl { get; set; }

        /// <summary>
        /// Null or empty gives ""; any other value is cleaned by ToFileName, which can itself
        /// return "".
        /// </summary>
        public string FileName { get { return _fileName; } set { _fileName = string.IsNullOrEmpty(value) ? "" : ToFileName(value); } }

        private static string ToFileName(string value)
        {
            // Keeps only characters from space to 'z'. Everything outside that range is dropped,
            // including letters with accents and the characters '{', '|', '}' and '~'. The
            // characters Windows forbids in names go too, on every system, since the name is
            // joined to the folder with a backslash.
            string name = Regex.Replace(value, @"[^\u0020-\u007A]", "");
            // Example: "a:b?.zip" loses ':' and '?' and becomes "ab.zip".
            foreach (char c in Path.GetInvalidFileNameChars().Union(@"\/:*?""<>|"))
            {
                name = name.Replace(c.ToString(), "");
            }
            // A name made only of dots and spaces, such as " .. ", becomes ""; any other name is
            // returned untrimmed.
            return name.Trim('.', ' ').Length == 0 ? "" : name;
        }

        public bool CanResume { get { return _canResumeDownload; } }

        public long FileSize { get { return _fileSize; } set { _fileSize = value; } }

        /// <summary>
        /// Bytes already on disk: set from an existing file by the probe and advanced by
        /// DownloadThread.
        /// </summary>
        public long RecievedSize { get; set; }

        public bool UseCaptcha { get; set; }

        public string CaptchaImageUrl { get; set; }

        public string CaptchaText { get; set; }

        public long WaitSeconds { get; set; }

        /// <summary>
        /// Bytes per second, averaged over recent one-second samples.
        /// </summary>
        public long Speed { get; set; }

        public string HostName { get ; set ; }

        public string LastError { get { return _lastError; } set { _lastError = value; } }

        public DownloadStatus DownloadStatus { get; set; }

        /// <summary>
        /// A subclass can leave a ready request here for DownloadThread to send when
        /// VerifiedFileUrl is "USE_WEB_REQUEST".
        /// </summary>
        public HttpWebRequest HTTPWebRequest { get { return _webRequest; } set { _webRequest = value; } }

        public HttpWebResponse HTTPWebResponse { get { return _webResponse; } set { _webResponse = value; } }

        public string UserAgent { get; set; }

        public DownloadFile DownloadFile { get; set; }

        /// <summary>
        /// Raised with the status and an optional message on whichever thread calls NotifyUpdate,
        /// usually a worker thread. Handlers that touch controls must therefore marshal to the UI
        /// thread.
        /// </summary>
        public event UpdateProgessCallback ProgressUpdate;

        /// <summary>
        /// The download thread and the probe thread; Abort aborts both.
        /// </summary>
        protected Thread _thrDownload;
        protected Thread _thrInitialize;

        public BaseHttpFileDownloader()
        {
            
        }

        public BaseHttpFileDownloader(string fileUrl)
        {
            FileUrl = fileUrl;
        }

        protected virtual void InitializeThread()
        {
            HttpWebResponse probeResponse = null;
            try
            {
                _webRequest = (HttpWebRequest)WebRequest.Create(FileUrl);
                // A plain GET; only its headers are read before finally closes the response.
                _webResponse = probeResponse = (HttpWebResponse)_webRequest.GetResponse();
                
                NotifyUpdate("Connecting with sever: " + _webRequest.RequestUri.Host);

                _fileSize = _webResponse.ContentLength;                
                // ContentLength is -1 when the server sends no length, so an unknown or zero
                // length fails here and the link is marked NotFound.
                if (_fileSize <= 0)
                {
                    _fileSize = 0;
                    throw new Exception("Link is not valid.");
                }


                // Resume support is judged by whether the Accept-Ranges header is present and not
                // "none". Its value is not compared with "bytes".
                _canResumeDownload = !string.IsNullOrEmpty(_webResponse.Headers["Accept-Ranges"]) && _webResponse.Headers["Accept-Ranges"] != "none";

                if (string.IsNullOrEmpty(FileName))
                {
                    // Asks HttpHelper for a name from the response only when none was given.
                    FileName = HttpHelper.GetAttachmentNameFromUrl(_webResponse);
                }

                _localfullFilePath = LocalFilePath + (LocalFilePath.EndsWith(@"\") ? "" : @"\") + FileName;

                if (System.IO.File.Exists(_localfullFilePath))
                {
                    // A file already at the target path counts as partly received, so
                    // DownloadThread asks for a range starting at its length.
                    RecievedSize = new FileInfo(_localfullFilePath).Length;
                }

                DownloadStatus = DownloadStatus.Ready;

                NotifyUpdate("File found on server.");
            }
            catch (Exception exc)
            {
                // Any probe failure ends as NotFound, with the stack trace included in the
                // message.
                this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.NotFound;
                _lastError = exc.Message;
                NotifyUpdate("Failed to download with error: " + exc.Message + "\n" + exc.StackTrace);
            }
            finally
            {
                // Only the probe's own response is closed; a download started once Ready was set
                // may already hold _webResponse.
                if (probeResponse != null)
                {
                    probeResponse.Close();
                }
            }
        }

        protected virtual void DownloadThread()
        {
            try
            {
                int bufferSize = 2048;
                DateTime dt;

                DownloadStatus = DownloadStatus.Downloading;

                NotifyUpdate();

                // When VerifiedFileUrl is set, it replaces FileUrl. The marker value skips
                // building a request and uses the one already in _webRequest.
                string realUrl = string.IsNullOrEmpty(VerifiedFileUrl) ? FileUrl : VerifiedFileUrl;

                if (realUrl != "USE_WEB_REQUEST")
                {
                    _webRequest = (HttpWebRequest)WebRequest.Create(realUrl);

                    // A file already complete on disk asks for no range, so it is fetched again
                    // from byte 0 instead of asking for a range past its end.
                    if (RecievedSize > 0 && RecievedSize < _fileSize)
                    {
                        _webRequest.AddRange(RecievedSize);
                    }
                }

                // Credentials and the user agent are applied to a prepared request too.
                _webRequest.Credentials = CredentialCache.DefaultCredentials;
                
                if (!string.IsNullOrEmpty(UserAgent))
                {
                    _webRequest.UserAgent = UserAgent;
                }

                _webResponse = (HttpWebResponse)_webRequest.GetResponse();

                // A page in answer to a plug-in's prepared request, such as the host's reply to a
                // rejected captcha, is not the file: it fails before the file on disk is touched.
                if (realUrl == "USE_WEB_REQUEST" && _webResponse.ContentType.StartsWith("text/html"))
                {
                    throw new Exception("The host sent a page instead of the file.");
                }

                // For a ranged reply, ContentLength counts only the bytes still to come; the
                // resume branch adds the start offset back.
                if (_webResponse.ContentLength > 0)
                {
                    _fileSize = _webResponse.ContentLength;
                }

                if (string.IsNullOrEmpty(FileName))
                {
                    FileName = HttpHelper.GetAttachmentNameFromUrl(_webResponse);
                }

                if (string.IsNullOrEmpty(_localfullFilePath))
                {
                    _localfullFilePath = LocalFilePath + (LocalFilePath.EndsWith(@"\") ? "" : @"\") + FileName;
                }

                // Starts over when nothing was received, when the file is missing, or when the
                // reply has no Content-Range, which means the server ignored the range and sends
                // the whole file.
                if (RecievedSize == 0 || _webResponse.Headers["Content-Range"] == null ||
                    !File.Exists(_localfullFilePath)) //create new file and overwrite if file exist
                {
                    _localFileStream = new FileStream(_localfullFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
                    RecievedSize = 0;
                }
                else //resuming download
                {
                    _localFileStream = new FileStream(_localfullFilePath, FileMode.Open, FileAccess.Write, FileShare.Read);
                    long start = 0;
                    // Example: a 1000-byte file with 400 bytes on disk gets the reply "bytes
                    // 400-999/1000" with ContentLength 600. Start is 400, _fileSize becomes 600 +
                    // 400 = 1000, and writing resumes at offset 400.
                    var m = Regex.Match(_webResponse.Headers["Content-Range"], @"bytes (\d+)\-(\d+)");
                    if (m.Success)
                    {
                        RecievedSize = start = long.Parse(m.Groups[1].Value);
                    }
                    _fileSize += start;
                    if (_localFileStream.CanSeek)
                    {
                        _localFileStream.Seek(start, SeekOrigin.Begin);
                    }
                    NotifyUpdate("Resuming download from " + start + " bytes");
                }

                DownloadStatus = DownloadStatus.Downloading;

                int realRead = 0;
                byte[] buffer = new byte[bufferSize];
                _webResponseStream = _webResponse.GetResponseStream();
                dt = DateTime.Now;
                long tempSize = 0;

                // Speed samples. One is removed only when more than five are held, so the average
                // covers the last six.
                Queue<long> lastsizes = new Queue<long>(5);
                while ((realRead = _webResponseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    _localFileStream.Write(buffer, 0, realRead);
                    RecievedSize += realRead;
                    tempSize += realRead;
                    var timespan = DateTime.Now - dt;
                    // A sample is taken once more than a second has passed; for example, 3000
                    // bytes in 1500 ms gives 2000 bytes per second.
                    if (timespan.TotalMilliseconds > 1000)
                    {
                        long lastSpeed = (long)(tempSize / timespan.TotalMilliseconds * 1000.0);
                        if (lastsizes.Count > 5)
                        {
                            lastsizes.Dequeue();
                        }
                        lastsizes.Enqueue(lastSpeed);
                        Speed = (long)lastsizes.Average();

                        dt = DateTime.Now;
                        tempSize = 0;
                        NotifyUpdate();
                    }
                    // Abort sets Pause, which is checked after each buffer, so the loop can end on
                    // its own before the thread is aborted.
                    if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.Pause)
                        break;
                }

                if (DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Pause)
                {
                    // The stream has ended: reaching the expected size is Done, and anything short
                    // of it is Failed.
                    if (RecievedSize >= FileSize)
                    {
                        DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Done;
                    }
                    else
                    {
                        DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Failed;
                    }                    
                }
                NotifyUpdate("Downloading " + DownloadStatus.ToString());
            }
            catch (Exception exc)
            {
                // Thread.Abort from Abort is recorded as Pause, not Failed.
                if (exc is ThreadAbortException)
                {
                    this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Pause;
                }
                else
                {
                    this.DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Failed;
                }
                NotifyUpdate("Downloading failed with error message: " + exc.Message);
            }
            finally
            {
                // Every path closes the response, its stream and the local file, including Pause
                // and thread abort.
                if (_webResponse != null)
                {
                    _webResponse.Close();
                }
                if (_webResponseStream != null)
                {
                    _webResponseStream.Close();
                }
                if (_localFileStream != null)
                {
                    _localFileStream.Close();
                }
            }
        }

        protected virtual void NotifyUpdate()
        {
            NotifyUpdate(null);
        }

        /// <summary>
        /// Sets the status before raising the event, so handlers see the new value.
        /// </summary>
        protected virtual void NotifyUpdate(DownloadStatus status)
        {
            DownloadStatus = status;
            NotifyUpdate(null);
        }

        protected virtual void NotifyUpdate(string message)
        {
            if (ProgressUpdate != null)
                ProgressUpdate(DownloadStatus, message);
        }

        /// <summary>
        /// Stores the answer in CaptchaText; a cancellation reported by CaptchaHelper becomes a
        /// Custom DownloaderException.
        /// </summary>
        public virtual string GetCaptchaText()
        {
            CaptchaText = CaptchaHelper.GetCaptchaText(HostName, CaptchaImageUrl);

            if (CaptchaHelper.CaptchaCancelled)
            {
                throw new DownloaderException(LinkStatus.Custom, "Captcha entry cancelled by the user.");
            }

            return CaptchaText;
        }

        public virtual void Initialize()
        {
            // Returns at once; the status stays Checking until the probe thread sets Ready or
            // NotFound.
            DownloadStatus = DownloadStatus.Checking;
            NotifyUpdate();
            _thrInitialize = new Thread(new ThreadStart(InitializeThread));
            _thrInitialize.Start();
        }

        public virtual bool Download()
        {
            // Initialize only starts the probe, so a call that needs one returns false and must be
            // repeated once the status is Ready. A call made during Checking neither probes again
            // nor downloads.
            if (DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Ready && 
                DownloadStatus != RapidDownloader.FileDownloaders.DownloadStatus.Checking)
            {
                Initialize();
            }

            if (DownloadStatus == RapidDownloader.FileDownloaders.DownloadStatus.Ready)
            {
                _thrDownload = new Thread(new ThreadStart(DownloadThread));
                _thrDownload.Start();
                return true;
            }

            return false;
        }

        public virtual void Abort()
        {
            // Pause is set first and given 500 ms, so the read loop can stop by itself. The
            // threads are then aborted, and DownloadThread records the abort as Pause.
            DownloadStatus = RapidDownloader.FileDownloaders.DownloadStatus.Pause;
            Thread.Sleep(500);
            if (_thrInitialize != null)
                _thrInitialize.Abort();
            if (_thrDownload != null)
                _thrDownload.Abort();
        }
    }
}
