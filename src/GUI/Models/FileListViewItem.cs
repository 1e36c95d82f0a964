using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using RapidDownloader.FileDownloaders;
using ProgressGraph;

namespace RapidDownloader.GUI.Models
{
    /// <summary>
    /// This class represents the main entity of file list.
    /// </summary>
    public class FileListViewItem : ListViewItem
    {
        #region Members

        private Configuration.DownloadFile _downlodFile;
        private IHttpFileDownloader _fileDownloader;
        private bool _needDataRebind;

        GraphData _dowloadProgressGraphData;
        Queue<decimal> _waitingGraphDataQueue;
        #endregion

        #region Constructors
        public FileListViewItem()
        {
            _downlodFile = new RapidDownloader.Configuration.DownloadFile();
            SetDefaultProprties();
        }

        public FileListViewItem(string fileUrl)
        {
            _downlodFile = new RapidDownloader.Configuration.DownloadFile();
            _downlodFile.FileUrl = fileUrl;
            SetDefaultProprties();
            DataBind();
        }

        public FileListViewItem(RapidDownloader.Configuration.DownloadFile file)
        {
            this._downlodFile = file;
            SetDefaultProprties();
            DataBind();
        }
        #endregion

        #region Properties

        public bool DownloadInProcess { get; set; }

        /// <summary>
        /// Flag to recognize when the file object has data that needs to be updated to UI.
        /// File_ProgressChanged() will check this flag and perform data bind if neccessary.
        /// </summary>
        public bool NeedDataRebind
        {
            get { return _needDataRebind; }
            set { _needDataRebind = value; }
        }

        /// <summary>
        /// returns the actual file object
        /// </summary>
        public Configuration.DownloadFile DownloadFile
        {
            get { return _downlodFile; }
        }

        /// <summary>
        /// returns the file share host of this file
        /// </summary>
        public FileShareHost FileHost { get; set; }

        /// <summary>
        /// provides the data that is used to draw the download progress graph on UI.
        /// values are added after each ProcessGraphData() call.
        /// </summary>
        public GraphData GraphData
        {
            get { return _dowloadProgressGraphData; }
            set { _dowloadProgressGraphData = value; }
        }

        #endregion

        #region Our Methods

        /// <summary>
        /// Set default properties for the download graph.
        /// </summary>
        private void SetDefaultProprties()
        {
            // Speeds wait in this queue between ProcessGraphData calls.
            _waitingGraphDataQueue = new Queue<decimal>();
            _dowloadProgressGraphData = new GraphData();
            _dowloadProgressGraphData.MaximumValues = 1024; //keeping the count track maximum.
        }

        /// <summary>
        /// This method helps to refresh the data on List View UI.
        /// It uses the file attribute for data source.
        /// </summary>
        public void DataBind()
        {
            //bind file name 
            if (!string.IsNullOrEmpty(_downlodFile.FileName))
            {
                this.Text = _downlodFile.FileName;
            }
            else
            {
                this.Text = _downlodFile.FileUrl.Substring(_downlodFile.FileUrl.LastIndexOf("/") + 1);
            }

            // bind status icon
            this.ImageIndex = (int)_downlodFile.DownloadStatus;

            // bind data related to other columns
            string[] columnValues = new string[7];
            columnValues[1] = _downlodFile.DownloadStatus.ToString();
            columnValues[2] = GetFormattedSize(_downlodFile.FileSize);
            // A size of 0 is treated as 1 so the division is never by zero. Example: 512 of 2048
            // bytes gives "25% [512 B]".
            columnValues[3] = string.Format("{0:0}%", ((double)_downlodFile.RecievedSize / (_downlodFile.FileSize == 0 ? 1 : _downlodFile.FileSize)) * 100) + " [" + GetFormattedSize(_downlodFile.RecievedSize) + "]";
            columnValues[4] = _downlodFile.DateAdded.ToShortDateString();
            string timeRemaining = "";
            string speed = "";
            if (_downlodFile.DownloadStatus == DownloadStatus.Waiting || _downlodFile.DownloadStatus == DownloadStatus.WaitingToken)
            {
                //get the timeremaining with wait seconds
                timeRemaining = GetTimeRemainingString(FileDownloader.WaitSeconds);
                columnValues[5] = timeRemaining;
            }
            long currentSpeed = FileDownloader.Speed; //current speed
            // The speed > 0 check keeps the remaining-time division from dividing by zero.
            if (_downlodFile.DownloadStatus == DownloadStatus.Downloading && currentSpeed > 0)
            {
                speed = GetFormattedSize(currentSpeed) + "/s";
                // Example: 3 MB left at 100 KB/s is 30 seconds, shown as "00:30".
                timeRemaining = GetTimeRemainingString((FileDownloader.FileSize - FileDownloader.RecievedSize) / currentSpeed);
                columnValues[5] = speed + "; " + timeRemaining;
            }
            else columnValues[5] = timeRemaining;
            columnValues[6] = FileShareHosts.GetFileShareHost(_downlodFile.FileUrl).Name;


            // SubItems[0] is the row text, so columnValues[0] is never used. The first bind
            // creates subitems 1-6, and later binds overwrite them.
            if (this.SubItems != null && this.SubItems.Count > 1)
            {
                this.SubItems[1].Text = columnValues[1];
                this.SubItems[2].Text = columnValues[2];
                this.SubItems[3].Text = columnValues[3];
                this.SubItems[4].Text = columnValues[4];
                this.SubItems[5].Text = columnValues[5];
                this.SubItems[6].Text = columnValues[6];
            }
            else
            {
                // This item's own collection, so Add appends straight to its subitems.
                ListViewSubItemCollection lvsc = this.SubItems;
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[1])); //status
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[2])); // size
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[3])); // progress
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[4])); // added on
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[5])); // speed
                lvsc.Add(new ListViewItem.ListViewSubItem(this, columnValues[6])); // host
            }

            //bind row background
            switch (this.DownloadFile.DownloadStatus)
            {
                case DownloadStatus.Disabled:
                    this.BackColor = Color.FromArgb(220, 220, 220); //gray
                    break;
                case DownloadStatus.Checking:
                case DownloadStatus.Waiting:
                case DownloadStatus.WaitingToken:
                case DownloadStatus.Downloading:
                    this.BackColor = Color.FromArgb(220, 255, 220); //green
                    break;
                case DownloadStatus.PluginDefect:
                case DownloadStatus.Failed:
                case DownloadStatus.NotFound:
                    this.BackColor = Color.FromArgb(255, 220, 220); //red
                    break;
                default:
                    this.BackColor = Color.White;
                    break;
            }

            // Cleared last so a refresh that checks the flag sees the fully bound row.
            this.NeedDataRebind = false;
        }

        /// <summary>
        /// Under 3600 seconds the format is mm:ss, for example 70 gives "01:10". Otherwise it is
        /// hh:mm:ss, for example 3725 gives "01:02:05".
        /// </summary>
        public string GetTimeRemainingString(long seconds)
        {
            //return in seconds only i.e. 25 seconds, min:sec  1:10 and hours:min:sec 69:1:30
            if (seconds < Math.Pow(60, 2)) return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60); // min:sec
            else return string.Format("{0:00}:{1:00}:{2:00}", seconds / (long)Math.Pow(60, 2), (seconds / 60) % 60, seconds % 60); // hours:min:sec
        }

        /// <summary>
        /// Uses binary units and at most two decimals. Example: 1536 gives "1.5 KB", and 1048576
        /// gives "1 MB".
        /// </summary>
        public string GetFormattedSize(long fileSize)
        {
            string formattedSize;

            if (fileSize < 1024) formattedSize = string.Format("{0:0.##} B", (fileSize));
            else if (fileSize < Math.Pow(1024, 2)) formattedSize = string.Format("{0:0.##} KB", (fileSize / 1024d));
            else if (fileSize < Math.Pow(1024, 3)) formattedSize = string.Format("{0:0.##} MB", (fileSize / Math.Pow(1024, 2)));
            else formattedSize = string.Format("{0:0.##} GB", (fileSize / Math.Pow(1024, 3)));

            return formattedSize;
        }

        /// <summary>
        /// Puts the file back to ready state so that the downloader can start from the beginning.
        /// </summary>
        public void Reset(bool bRemoveDiskFile)
        {
            //stop download if in progress
            if (this.FileDownloader.DownloadStatus == DownloadStatus.Downloading || this.DownloadInProcess)
            {
                // This runs before the sizes are zeroed. StopDownload also sets the file's status
                // back to Ready.
                StopDownload();
            }

            //reset to ready state
            this.FileDownloader.RecievedSize = this.DownloadFile.RecievedSize = 0;
            this.DownloadFile.DownloadStatus = this.FileDownloader.DownloadStatus = DownloadStatus.Ready;

            //delete disk file if required
            if (bRemoveDiskFile)
            {
                // A backslash is added only when missing. Example: "C:\Downloads" and "a.zip" give
                // "C:\Downloads\a.zip".
                string diskFilePath = FileDownloader.LocalFilePath + (FileDownloader.LocalFilePath.EndsWith("\\") ? "" : "\\") + FileDownloader.FileName;
                if (System.IO.File.Exists(diskFilePath)) System.IO.File.Delete(diskFilePath);
            }
            this.NeedDataRebind = true; //this file needs data refreshing on UI
        }

        /// <summary>
        /// Provides a File Downloader based on the Host. 
        /// </summary>
        public IHttpFileDownloader FileDownloader
        {
            get
            {
                // Created once per item, so the ProgressUpdate handler is attached only once.
                if (_fileDownloader == null)
                {
                    //create a downloader according to host type
                    // FileHost is set as a side effect of this first access.
                    this.FileHost = FileShareHosts.GetFileShareHost(_downlodFile.FileUrl);
                    _fileDownloader = FileHost.GetFileDownloader(_downlodFile.FileUrl);
                    _fileDownloader.ProgressUpdate += new UpdateProgessCallback(OnProgressUpdate);

                    // The new downloader starts from the saved file's state, so a restored item
                    // carries on from its recorded status and sizes.
                    _fileDownloader.LocalFilePath = Configuration.Globals.Configuration.DownloadFolder;
                    _fileDownloader.DownloadStatus = _downlodFile.DownloadStatus;
                    _fileDownloader.RecievedSize = _downlodFile.RecievedSize;
                    _fileDownloader.FileSize = _downlodFile.FileSize;
                    _fileDownloader.FileName = _downlodFile.FileName;
                    _fileDownloader.DownloadFile = _downlodFile;
                }
                return _fileDownloader;
            }
        }

        /// <summary>
        /// Call this method before refreshing the file progress.
        /// The process will take collected data from speed changes 
        /// and add an average data point to the graph source class
        /// to support the file download progress graph UI.
        /// </summary>
        public decimal ProcessGraphData()
        {
            // Each call adds exactly one point to the graph.
            decimal totalSpeed = 0;
            decimal avgSpeed = 0;

            if (this._waitingGraphDataQueue.Count > 0)
            {
                int counts = 0;
                // Takes every queued speed and averages them. Example: 100, 200 and 300 give 200.
                while (this._waitingGraphDataQueue.Count > 0)
                {
                    totalSpeed += this._waitingGraphDataQueue.Dequeue();
                    counts++;
                }
                avgSpeed = totalSpeed / (counts > 0 ? counts : 1);
            }
            else if (this._dowloadProgressGraphData.Count > 0 && this.FileDownloader.DownloadStatus == DownloadStatus.Downloading)
            {
                avgSpeed = this._dowloadProgressGraphData[0];
            }
            this._dowloadProgressGraphData.AddValue(avgSpeed);
            return avgSpeed;
        }
        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Copies the downloader's state back into the saved file. The UI reads it later through
        /// NeedDataRebind rather than binding here.
        /// </summary>
        private void OnProgressUpdate(DownloadStatus status, string message)
        {
            _downlodFile.DownloadStatus = status;
            _downlodFile.RecievedSize = FileDownloader.RecievedSize;
            _downlodFile.FileSize = FileDownloader.FileSize;
            _downlodFile.FileName = FileDownloader.FileName;
            if (_waitingGraphDataQueue != null) _waitingGraphDataQueue.Enqueue(FileDownloader.Speed); // collect current speed data point

            //if failed, done or paused mark for being in-active.
            if (status == DownloadStatus.Done || status == DownloadStatus.Failed || status == DownloadStatus.PluginDefect || status == DownloadStatus.NotFound || status == DownloadStatus.Pause)
            {
                this.DownloadInProcess = false; //file is no more active 
            }

            this.NeedDataRebind = true; //flag a bind marker so on the UI refresh, this data will be used

            //send message packet to the list-view o display it in the log window
            if (!string.IsNullOrEmpty(message))
            {
                (this.ListView as FileListView).FileListItemUpdate(this, message);
            }
        }

        #endregion

        /// <summary>
        /// Initialize the plugin downloader for this file.
        /// Checks file availibilty, fetch meta data, and set file status to ready or failed.
        /// </summary>
        public void Initialize()
        {
            // Set before the downloader runs, so its own progress reports can replace it.
            _downlodFile.DownloadStatus = DownloadStatus.Checking;
            FileDownloader.Initialize();
        }

        /// <summary>
        /// Start Downloading is a async call that will be launched on its own thread.
        /// </summary>
        public void StartDownload()
        {
            // DownloadInProcess becomes true only when Download() reports that it started.
            if (FileDownloader.Download())
            {
                this.DownloadInProcess = true;
            }
        }

        /// <summary>
        /// Stop download of this file, if it is downloading.
        /// </summary>
        public void StopDownload()
        {
            // The FileDownloader getter creates a downloader if none exists yet. Aborting is still
            // followed by forcing the saved status to Ready.
            if (FileDownloader != null) FileDownloader.Abort();
            this.DownloadInProcess = false;
            _downlodFile.DownloadStatus = DownloadStatus.Ready;
        }
    }

    /// <summary>
    /// This class represents a list of file of list view.
    /// </summary>
    class FileListViewItemCollection : List<FileListViewItem>
    {
        #region Constructors

        public FileListViewItemCollection()
        {
        }

        /// <summary>
        /// Builds a file list from the supplied configuration file list.
        /// </summary>
        /// <param name="filesList"></param>
        public FileListViewItemCollection(Configuration.DownloadFileCollection filesList)
        {
            if (filesList == null) return;

            foreach (Configuration.DownloadFile file in filesList)
            {
                //if file is downloading, set it to pause first. The download process is prenotan type that we can not know 
                //if it got successfully aborted or not when the application was closed.
                if (file.DownloadStatus == DownloadStatus.Downloading) file.DownloadStatus = DownloadStatus.Pause;
                else if (file.DownloadStatus >= DownloadStatus.Checking && file.DownloadStatus <= DownloadStatus.Downloading
                    || file.DownloadStatus == DownloadStatus.PluginDefect || file.DownloadStatus == DownloadStatus.Failed)
                {
                    //if disabled, waiting, checking, pausing - set this to Verified so that it only checks for the file availibilty for download
                    file.DownloadStatus = DownloadStatus.Verified;
                }
                this.Add(new FileListViewItem(file));
            }
        }

        /// <summary>
        /// Every item in the ListView must be a FileListViewItem, or the foreach cast throws.
        /// </summary>
        public FileListViewItemCollection(ListView lstItems)
        {
            foreach (FileListViewItem itm in lstItems.Items)
            {
                this.Add(itm);
            }
        }
        #endregion

        /// <summary>
        /// Returns Configuration.DownloadFileCollection
        /// </summary>
        public Configuration.DownloadFileCollection GetFilesList()
        {
            Configuration.DownloadFileCollection filesList = new Configuration.DownloadFileCollection();
            foreach (FileListViewItem fileItem in this)
            {
                filesList.Add(fileItem.DownloadFile);
            }

            return filesList;
        }

        /// <summary>
        /// One image per status value, in enum order, because DataBind uses the status value as the
        /// index. Several statuses share an image.
        /// </summary>
        public ImageList GetFileStatusImageList()
        {
            ImageList imgList = new ImageList();
            imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_New);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Disabled);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Waiting);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Waiting);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Waiting);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Waiting);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Waiting);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Downloading);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Pause);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Done);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Disabled);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Invalid);
            imgList.Images.Add(RapidDownloader.Properties.Resources.Status_Invalid);

            return imgList;
        }

        /// <summary>
        /// Builds a one-off summary row that does not update later. With no files it shows "0
        /// Files" and zero sizes.
        /// </summary>
        public FileListViewItem GetPackageListViewItem(string PackageName)
        {
            //merge/aggregate data of all files - no need to keep updating in real-time. 
            FileListViewItem lvItem = new FileListViewItem();
            lvItem.DownloadFile.FileName = this.Count + " Files";
            if (this.Count > 0)
            {
                foreach (FileListViewItem fileItem in this)
                {
                    lvItem.DownloadFile.FileSize += fileItem.DownloadFile.FileSize;
                    lvItem.DownloadFile.RecievedSize += fileItem.DownloadFile.RecievedSize;
                    lvItem.GraphData.MergeGraphData(fileItem.GraphData);
                }
            }

            return lvItem;
        }
    }
}
