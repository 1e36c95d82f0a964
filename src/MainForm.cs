/*
 * Main window of the downloader. It loads the saved queue into a file list view and lets the user
 * add, reorder, enable, pause, reset and delete entries. A one-second refresh timer schedules the
 * downloads. The toolbar and tray menu only flip _IsDownloading and _StopAfterCurrentDownload. On
 * each tick, ProcessDownloadFiles reads those flags to start checks, start downloads within the
 * parallel and per-host limits, or stop running ones. Status messages from items are parked in
 * lastLogMessage and written to the log by the next tick. State is saved through Globals on
 * demand, after adding links, on exit, and every 600 ticks while downloading; closing the window
 * only hides it, and exiting goes through SaveAndExit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using RapidDownloader.GUI.Models;
using RapidDownloader.FileDownloaders;
using RapidDownloader.Configuration;

namespace RapidDownloader {
    public class MainForm : Form {
        /// <summary>
        /// Severity tag written upper-cased into each log line by AppendToStatusLog, e.g. INFO or
        /// WARNING.
        /// </summary>
        private enum LogMessageType {
            Info,
            Warning,
            Error
        }

        private Random _randomGenerator = new Random();
        /// <summary>
        /// Master switch read by ProcessDownloadFiles on every tick. While true, queued Verified or
        /// Ready items may start; while false, each item found among the active downloads is
        /// stopped. Set by the play and stop handlers and cleared by SaveAndExit.
        /// </summary>
        private bool _IsDownloading = false;
        /// <summary>
        /// Mirrors the checked state of the stop-after button. While true no new download starts,
        /// and once nothing is active the tick calls tblStopButton_Click, which clears both flags.
        /// </summary>
        private bool _StopAfterCurrentDownload = false;
        /// <summary>
        /// Holds only the newest pending message. If several arrive between two ticks, only the
        /// last one reaches the log; an empty string means nothing is pending.
        /// </summary>
        private String lastLogMessage = "";
        /// <summary>
        /// Counts refresh ticks; at the 1000 ms interval set in InitializeComponent, 600 ticks is
        /// about ten minutes. It resets only after a save, so it keeps counting while idle, and the
        /// first tick after downloading starts can save at once.
        /// </summary>
        private int _autoSaveTicks = 0;

        /// <summary>
        /// Runs once from OnLoad. Saved state is loaded first so the configuration and file list
        /// exist before the controls are filled from them; the context menu and the item status
        /// callback are wired afterwards.
        /// </summary>
        protected void DataBind() {
            this.AppendToStatusLog(LogMessageType.Info, "Application Started.");

            // populate configuration     
            this.LoadState();

            // Play is enabled because _IsDownloading is false at load; this is the same rule as
            // SetToolbarButtonsState.
            tblPlayButton.Enabled = !_IsDownloading;
            tblStopButton.Enabled = _IsDownloading;
            tblStopTimerButton.Enabled = _IsDownloading;

            //populate settings
            udMaxDownloads.Value = Globals.Configuration.MaxiumParallelDownloads;

            // populate download list
            FileListViewItemCollection liBinder = new FileListViewItemCollection(Globals.Configuration.FilesList);

            // The status icons come from the same binder that builds the list items.
            this.lstFileList.SmallImageList = liBinder.GetFileStatusImageList();

            this.lstFileList.Items.AddRange(liBinder.ToArray());

            // With more than 10 rows the first column gives up 16 pixels; MainForm_Resize uses the
            // same 10-row threshold for its scroll bar allowance.
            if (this.lstFileList.Items.Count > 10) {
                this.lstFileList.Columns[0].Width -= 16;
            }

            // create context menu
            this.lstFileContextMenu = new ContextMenuStrip();
            this.lstFileContextMenu.ShowImageMargin = false;
            // Placeholder separator; listboxContextMenu_Opening clears and refills the items every
            // time before the menu shows.
            this.lstFileContextMenu.Items.Add("-");
            this.lstFileContextMenu.Opening += new System.ComponentModel.CancelEventHandler(listboxContextMenu_Opening);
            this.lstFileList.ContextMenuStrip = this.lstFileContextMenu;
            
            // create status callback
            lstFileList.ListItemStatusUpdate += new FileListItemUpdateCallback(ListItemStatusUpdate_Handler);


            // force redraw
            this.MainForm_Resize(null, null);
        }

        /// <summary>
        /// Keeps the newest non-empty message, prefixed with the downloader's file name, e.g.
        /// "File: a.zip - Done". A null or empty message leaves any pending one untouched.
        /// </summary>
        void ListItemStatusUpdate_Handler(FileListViewItem item, string message) {
            // use the timer to update the log, since the files are being changed from different threads
            if (!string.IsNullOrEmpty(message)) {
                lastLogMessage = "File: " + item.FileDownloader.FileName + " - " + message;
            }
        }

        /// <summary>
        /// update the context menu based on the currently selected item.
        /// </summary>
        void listboxContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // With several rows selected, the menu offers only actions that loop over
            // SelectedItems. Each label carries the count, e.g. "Reset (3)".
            if (this.lstFileList.SelectedItems.Count > 1) {
                lstFileContextMenu.Items.Clear();

                string selCount = " (" + this.lstFileList.SelectedItems.Count + ")";
                lstFileContextMenu.Items.Add("Open Parent Folder", null, this.listboxContextMenu_OpenParentFolder_Click);
                lstFileContextMenu.Items.Add("-");

                lstFileContextMenu.Items.Add("Eanble/Disable" + selCount, null, this.listboxContextMenu_Enable_Click);
                lstFileContextMenu.Items.Add("Reset" + selCount, null, this.listboxContextMenu_Reset_Click);
                lstFileContextMenu.Items.Add("Delete" + selCount, null, this.tblDeleteButton_Click);                
                lstFileContextMenu.Items.Add("-");

                lstFileContextMenu.Items.Add("Copy Url" + selCount, null, this.listboxContextMenu_Copy_Click);

                return;
            }

            // A single selection gets entries chosen from the downloader's current status.
            if (this.lstFileList.SelectedItems.Count == 1) {
                lstFileContextMenu.Items.Clear();

                FileListViewItem fileListViewItem = this.lstFileList.SelectedItems[0] as FileListViewItem;
                DownloadStatus status = fileListViewItem.FileDownloader.DownloadStatus;

                lstFileContextMenu.Items.Add("Open Parent Folder", null, this.listboxContextMenu_OpenParentFolder_Click);
                lstFileContextMenu.Items.Add("-");

                // show download button
                if (status == DownloadStatus.Pause || status == DownloadStatus.Init || status == DownloadStatus.Verified|| status == DownloadStatus.Ready)
                    lstFileContextMenu.Items.Add("Download", null, this.listboxContextMenu_Download_Click);

                // One handler toggles both ways; the label only shows which way it will go for
                // this status.
                lstFileContextMenu.Items.Add((fileListViewItem.FileDownloader.DownloadStatus == DownloadStatus.Disabled) ? "Eanble" : "Disable", null, this.listboxContextMenu_Enable_Click);
                // Pausing sets RequestPause on both the downloader and the stored file. Resuming
                // sets Init, so the item is checked again before it can run.
                lstFileContextMenu.Items.Add((fileListViewItem.FileDownloader.DownloadStatus == DownloadStatus.Pause) ? "Resume" : "Pause", null, this.listboxContextMenu_Pause_Click);

                // Retry is offered only for Failed or NotFound items.
                if (status == DownloadStatus.Failed || status == DownloadStatus.NotFound)
                    lstFileContextMenu.Items.Add("Retry", null, this.listboxContextMenu_Retry_Click);

                lstFileContextMenu.Items.Add("Reset", null, this.listboxContextMenu_Reset_Click);
                lstFileContextMenu.Items.Add("Delete", null, this.tblDeleteButton_Click);
                lstFileContextMenu.Items.Add("-");

                lstFileContextMenu.Items.Add("Copy Url", null, this.listboxContextMenu_Copy_Click);

                return;
            }

            // With no selection the menu is cancelled and does not open.
            e.Cancel = true;
        }

        /// <summary>
        /// Works on the first selected row only. It starts Explorer from the WINDIR folder, opening
        /// the parent directory of the item's file, or the configured download folder when the item
        /// has no file name yet. The path is quoted so a folder with spaces stays one argument.
        /// </summary>
        void listboxContextMenu_OpenParentFolder_Click(object sender, EventArgs e) {
            FileListViewItem fileListViewItem = this.lstFileList.SelectedItems[0] as FileListViewItem;
            Process p = new Process();
            // get the windows installlation folder, and open this explore.exe from there.
            string dir = System.Environment.GetEnvironmentVariable("WINDIR");
            p.StartInfo.FileName = dir + "\\explorer.exe";
            string folder;
            if (!string.IsNullOrEmpty(fileListViewItem.DownloadFile.FileName)) {
                folder = Directory.GetParent(fileListViewItem.DownloadFile.FileName).FullName;
            } else {
                folder = Globals.Configuration.DownloadFolder;
            }
            p.StartInfo.Arguments = "\"" + folder + "\"";
            p.Start();
        }

        /// <summary>
        /// Toggles each selected item on its own, so a mixed selection flips both ways: Disabled
        /// items go to Init to be checked again, and every other status goes to Disabled. The
        /// status is written to both the downloader and the stored DownloadFile so the saved list
        /// matches. NeedDataRebind makes the next tick redraw the row.
        /// </summary>
        void listboxContextMenu_Enable_Click(object sender, EventArgs e) {
            foreach (FileListViewItem listViewItem in this.lstFileList.SelectedItems) {
                if (listViewItem.FileDownloader.DownloadStatus != DownloadStatus.Disabled) {
                    listViewItem.FileDownloader.DownloadStatus = listViewItem.DownloadFile.DownloadStatus = DownloadStatus.Disabled;
                } else {
                    listViewItem.FileDownloader.DownloadStatus = listViewItem.DownloadFile.DownloadStatus = DownloadStatus.Init;
                }

                listViewItem.NeedDataRebind = true;
            }
        }

        void listboxContextMenu_Download_Click(object sender, EventArgs e) {
            FileListViewItem listViewItem = this.lstFileList.SelectedItems[0] as FileListViewItem;

            // Ready and Verified items can already be scheduled. Any other state is moved to
            // Init first, so the file is checked again before it starts.
            if (listViewItem.DownloadFile.DownloadStatus != DownloadStatus.Ready && listViewItem.DownloadFile.DownloadStatus != DownloadStatus.Verified)
                listViewItem.FileDownloader.DownloadStatus = listViewItem.DownloadFile.DownloadStatus = DownloadStatus.Init;

            // Turns on downloading the same way the play button does. The item still starts only
            // on a later tick, and only when a slot and its host are free.
            this.tblPlayButton_Click(null,null);

            listViewItem.NeedDataRebind = true;
        }

        void listboxContextMenu_Pause_Click(object sender, EventArgs e) {
            FileListViewItem listViewItem = this.lstFileList.SelectedItems[0] as FileListViewItem;

            if (listViewItem.FileDownloader.DownloadStatus != DownloadStatus.Pause) {
                listViewItem.FileDownloader.DownloadStatus = listViewItem.DownloadFile.DownloadStatus = DownloadStatus.RequestPause;
            } else {
                listViewItem.FileDownloader.DownloadStatus = listViewItem.DownloadFile.DownloadStatus = DownloadStatus.Init;
            }

            listViewItem.NeedDataRebind = true;
        }

        void listboxContextMenu_Retry_Click(object sender, EventArgs e) {
            FileListViewItem listViewItem = this.lstFileList.SelectedItems[0] as FileListViewItem;
            // Retry and the Reset menu differ only in the flag passed to Reset: false here, true
            // for Reset.
            listViewItem.Reset(false);
        }

        void listboxContextMenu_Reset_Click(object sender, EventArgs e) {
            foreach (FileListViewItem listViewItem in this.lstFileList.SelectedItems) {
                listViewItem.Reset(true);
            }
        }

        /// <summary>
        /// Joins the URLs of all selected rows with a newline after each, so two rows give
        /// "u1\nu2\n".
        /// </summary>
        void listboxContextMenu_Copy_Click(object sender, EventArgs e) {
            string urlString = "";
            foreach (FileListViewItem listViewItem in this.lstFileList.SelectedItems) {
                urlString += listViewItem.FileDownloader.FileUrl + "\n";
            }
            Clipboard.SetText(urlString);
        }

        #region Private Events

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            AboutDlg aboutDlg = new AboutDlg();
            aboutDlg.ShowDialog();
        }

        /// <summary>
        /// The order of steps matters. The file list is rebuilt from the list view's current rows,
        /// so deletions and reordering are kept. The "Saving State" line is appended before the log
        /// text is copied, so it is included. Globals then writes everything.
        /// </summary>
        private void SaveState() {
            Globals.Configuration.FilesList = new FileListViewItemCollection(this.lstFileList).GetFilesList();
            this.AppendToStatusLog(LogMessageType.Info, "Saving State");
            Globals.SystemLog = txtStatusLog.Text;
            Globals.SaveState();
        }

        /// <summary>
        /// Load errors are caught and logged, so the form still opens. On success the saved log
        /// replaces the box contents, which overwrites the "Application Started" line DataBind
        /// wrote just before.
        /// </summary>
        private void LoadState() {
            try {
                Globals.LoadState();
                txtStatusLog.Text = Globals.SystemLog;
                this.AppendToStatusLog(LogMessageType.Info, "Loading Complete");
            } catch (Exception ex) {
                this.AppendToStatusLog(LogMessageType.Error, "Loading Failed. Error Reason - " + ex.Message);
            }
        }

    
        /// <summary>
        /// Each refresh tick runs one scheduling pass.
        /// </summary>
        private void RefreshTimer() {
            this.ProcessDownloadFiles();
        }

        /// <summary>
        /// An item counts as active when its stored status is Waiting, WaitingToken or Downloading,
        /// or when the item reports a download in process. GetActiveFileShareServers uses the same
        /// test so the two lists line up.
        /// </summary>
        private DownloadFileCollection GetActiveDownloads() {
            DownloadFileCollection activeDownloads = new DownloadFileCollection();

            foreach (FileListViewItem item in this.lstFileList.Items) {
                if ((item.DownloadFile.DownloadStatus == DownloadStatus.Waiting ||
                     item.DownloadFile.DownloadStatus == DownloadStatus.WaitingToken ||
                     item.DownloadFile.DownloadStatus == DownloadStatus.Downloading) || item.DownloadInProcess) {
                    activeDownloads.Add(item.DownloadFile);
                }
            }
            return activeDownloads;
        }

        /// <summary>
        /// Items in Checking; ProcessDownloadFiles caps these at 3, counting the checks it starts
        /// in the same pass.
        /// </summary>
        private DownloadFileCollection GetCheckingDownloads() {
            DownloadFileCollection checkingDownloads = new DownloadFileCollection();

            foreach (FileListViewItem item in this.lstFileList.Items) {
                if (item.DownloadFile.DownloadStatus == DownloadStatus.Checking) {
                    checkingDownloads.Add(item.DownloadFile);
                }
            }
            return checkingDownloads;
        }

        /// <summary>
        /// Shared by the File menu and the tray Exit. While downloading, the user must confirm. The
        /// flag is then cleared and one ProcessDownloadFiles pass stops each active item before
        /// state is saved and the process ends.
        /// </summary>
        public void SaveAndExit() {
            if (_IsDownloading)
                if (MessageBox.Show("Are you sure you want to stop the current downloads and exit?",
                                "Confirm Exit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;

            if(_IsDownloading) {
                _IsDownloading = false;
                this.ProcessDownloadFiles();
            }
            this.AppendToStatusLog(LogMessageType.Info, "Quiting Application");

            // stop the downloads and save the state
            this.SaveState();
            
            // Environment.Exit ends the process directly and never reaches OnClosing, which would
            // only hide the window.
            System.Environment.Exit(1);
        }

        /// <summary>
        /// Adds the host of each active item. A host appears once per active item, so IndexOf only
        /// tells whether it already has at least one.
        /// </summary>
        private FileShareHostCollection GetActiveFileShareServers() {
            FileShareHostCollection fileShareCollection = new FileShareHostCollection();

            foreach (FileListViewItem item in this.lstFileList.Items) {
                if ((item.DownloadFile.DownloadStatus == DownloadStatus.Waiting ||
                     item.DownloadFile.DownloadStatus == DownloadStatus.WaitingToken ||
                     item.DownloadFile.DownloadStatus == DownloadStatus.Downloading) || item.DownloadInProcess) {
                    fileShareCollection.Add(item.FileHost);
                }
            }
            return fileShareCollection;
        }

        /// <summary>
        /// One scheduling pass, run every second. Active downloads, busy hosts and the checking
        /// count are computed once at the start, then updated by hand as the loop starts things, so
        /// the limits hold within a single pass. For each item the loop logs and clears any
        /// LastError and starts a check for Init items while fewer than 3 are checking. It redraws
        /// rows flagged NeedDataRebind, then starts or stops downloads depending on _IsDownloading.
        /// </summary>
        private void ProcessDownloadFiles() {
            // obtain a list of active downloads
            DownloadFileCollection activeDownloads = this.GetActiveDownloads();
            FileShareHostCollection activeFileShareServers = this.GetActiveFileShareServers();
            int checkingCount = this.GetCheckingDownloads().Count;

            // The message parked by the status callback is logged here on the timer's tick and
            // cleared.
            if (lastLogMessage != "") {
                AppendToStatusLog(LogMessageType.Info, lastLogMessage);
                lastLogMessage = "";
            }

            // stop the download if needed
            if (_StopAfterCurrentDownload && activeDownloads.Count == 0)
                this.tblStopButton_Click(null,null);


            // only allow 3 checking operations to take place at one time
            // if any are completed, they will be removed from the queue
            foreach (FileListViewItem item in this.lstFileList.Items) {
                if (!string.IsNullOrEmpty(item.FileDownloader.LastError)) {
                    AppendToStatusLog(LogMessageType.Warning, "Error Processing File - " + item.FileDownloader.FileName + "\r\n" + item.FileDownloader.LastError);
                    item.FileDownloader.LastError = "";
                }

                // init a checking operation if one is not running
                if (item.FileDownloader.DownloadStatus == DownloadStatus.Init && checkingCount < 3) {
                    item.FileDownloader.Initialize();
                    checkingCount++;
                }

                if (item.NeedDataRebind)
                    item.DataBind();

                if (_IsDownloading) {
                    // A Verified or Ready item starts when fewer than MaxiumParallelDownloads are
                    // active and its host is either not yet busy or has a MaximumDownloads other
                    // than 1. Example: limit 2 and one download active on host A, whose
                    // MaximumDownloads is 1. A Ready item on A is skipped, one on host B starts,
                    // and the count reaches 2, so nothing else starts this pass. Items are visited
                    // in list order, so rows nearer the top win.
                    if (!_StopAfterCurrentDownload && activeDownloads.Count < Globals.Configuration.MaxiumParallelDownloads &&
                        (item.DownloadFile.DownloadStatus == DownloadStatus.Verified ||
                         item.DownloadFile.DownloadStatus == DownloadStatus.Ready) &&
                        (activeFileShareServers.IndexOf(item.FileHost) < 0 || item.FileHost.MaximumDownloads != 1)) {
                        activeDownloads.Add(item.DownloadFile);
                        activeFileShareServers.Add(item.FileHost);
                        this.AppendToStatusLog(LogMessageType.Info, "Downloading File - " + item.FileDownloader.FileName);
                        item.StartDownload();
                    }
                } else {
                    // Each active download is matched to this row by URL. A match is stopped
                    // unless its downloader is still Checking, and is then removed so it cannot
                    // match again.
                    foreach (DownloadFile dwnFile in activeDownloads) {
                        if (dwnFile.FileUrl == item.FileDownloader.FileUrl) {
                            if (item.FileDownloader.DownloadStatus != DownloadStatus.Checking) {
                                this.AppendToStatusLog(LogMessageType.Info, "Downloading Stopped - " + item.FileDownloader.FileName);
                                item.StopDownload();
                            }
                            activeDownloads.Remove(dwnFile);
                            break;
                        }
                    }
                }
            }
        }

        protected void RefreshAdditionalInfo() {
            // The box is set once, so its TextChanged never writes another row's text into the
            // newly selected row.
            if (this.lstFileList.SelectedItems.Count > 0) {
                FileListViewItem selitem = this.lstFileList.SelectedItems[0] as FileListViewItem;
                // Assigning Text raises TextChanged, which writes the same value back to the
                // selected item.
                this.txtFileAddtionalInfo.Text = selitem.DownloadFile.AdditionalInfo;
             }
            else
                this.txtFileAddtionalInfo.Text = "";
        }

        /// <summary>
        /// Runs from the graph timer only while downloading, or from a selection change with
        /// forceRefresh. ProcessGraphData is called on every item, not only on the one shown.
        /// </summary>
        protected void RefreshProgressGraph(bool forceRefresh) {
            if (_IsDownloading || forceRefresh) {
                decimal value = 0;

                // get the graph info for all the items
                foreach (FileListViewItem listViewItem in this.lstFileList.Items) {
                    value += listViewItem.ProcessGraphData();
                }

                // update the graph layout
                FileListViewItem graphItem;
                // With no selection, the collection's package item, looked up with null, is shown
                // instead.
                if (this.lstFileList.SelectedItems.Count > 0) {
                    graphItem = this.lstFileList.SelectedItems[0] as FileListViewItem;
                } else {
                    FileListViewItemCollection itemList = new FileListViewItemCollection(this.lstFileList);
                    graphItem = itemList.GetPackageListViewItem(null);
                }

                // Only the visible detail tab is updated. The speed label is GraphData[0] run
                // through GetFormattedSize plus "/s", or the size of 0 when there are no samples.
                if (tabDownloadDetails.SelectedTab == tabProgress) {
                    this.prgProgress.Data = graphItem.GraphData;
                    this.prgProgress.CurrentValue = graphItem.GetFormattedSize((graphItem.GraphData.Count > 0) ? (long)graphItem.GraphData[0] : 0) + "/s";
                    this.prgProgress.UpdateGraph(_IsDownloading);
                } else if (tabDownloadDetails.SelectedTab == tabInfo) {
                    this.dwnInfo.FileItem = graphItem;
                    this.dwnInfo.Refresh();
                }
            }
        }

        /// <summary>
        /// Appends the message to the status log along with the current date and message type.
        /// </summary>
        /// <param name="statusMessage">The status message.</param>
        private void AppendToStatusLog(LogMessageType type, string statusMessage) {
            // Each line is date, long time, upper-cased type, message, then CRLF. The caret then
            // moves to the end so the box scrolls to the newest line.
            this.txtStatusLog.Text += DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " - " + type.ToString().ToUpper() + " - " + statusMessage + "\r\n";
            this.txtStatusLog.SelectionStart = this.txtStatusLog.Text.Length;
            this.txtStatusLog.ScrollToCaret();
        }

        /// <summary>
        /// Play is enabled exactly when not downloading; stop and stop-after are enabled exactly
        /// when downloading.
        /// </summary>
        private void SetToolbarButtonsState() {
            this.tblPlayButton.Enabled = !_IsDownloading;
            this.tblStopButton.Enabled = _IsDownloading;
            this.tblStopTimerButton.Enabled = _IsDownloading;
        }

        /// <summary>
        /// Shared by the toolbar button and both context menus. Nothing happens without a selection
        /// or if the user cancels. Removed rows are left out of the next SaveState snapshot.
        /// </summary>
        private void tblDeleteButton_Click(object sender, EventArgs e) {
            if (this.lstFileList.SelectedItems.Count > 0) {
                if (MessageBox.Show("Are you sure you want to delete the " + this.lstFileList.SelectedItems.Count + " selected file(s)?",
                                    "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    foreach (FileListViewItem lItem in this.lstFileList.SelectedItems) {
                        this.AppendToStatusLog(LogMessageType.Info, "Removed File - " + lItem.Text);
                        this.lstFileList.Items.RemoveAt(lItem.Index);
                    }
                }
            }
        }

        private void tblMoveUpBtn_Click(object sender, EventArgs e) {
            this.lstFileList.MoveFileSelection(-1);
        }

        private void tblMoveDownBtn_Click(object sender, EventArgs e) {
            this.lstFileList.MoveFileSelection(1);
        }

        private void tblMoveFirstBtn_Click(object sender, EventArgs e) {
            this.lstFileList.MoveFileSelection(0);
        }

        private void tblMoveLastBtn_Click(object sender, EventArgs e) {
            // Passes Items.Count minus SelectedItems.Count, e.g. 10 rows with 3 selected gives 7;
            // the move-first button passes 0.
            this.lstFileList.MoveFileSelection(this.lstFileList.Items.Count - this.lstFileList.SelectedItems.Count);
        }

        /// <summary>
        /// Also clears stop-after mode and unchecks its button so they stay in step. Downloads
        /// actually start on the next refresh tick.
        /// </summary>
        private void tblPlayButton_Click(object sender, EventArgs e) {
            _IsDownloading = true;
            _StopAfterCurrentDownload = false;
            this.tblStopTimerButton.Checked = false;
            this.SetToolbarButtonsState();
        }

        /// <summary>
        /// Only clears the flags; the next ProcessDownloadFiles pass stops the running items.
        /// </summary>
        private void tblStopButton_Click(object sender, EventArgs e) {
            _IsDownloading = false;
            _StopAfterCurrentDownload = false;
            this.tblStopTimerButton.Checked = false;
            this.SetToolbarButtonsState();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveAndExit();
        }

        /// <summary>
        /// Each URL matched by Globals.UrlRegExp in the entered text becomes a new item stamped
        /// with the current time, so text with two links adds two rows and text with none adds
        /// nothing. State is saved either way.
        /// </summary>
        private void tblAddButton_Click(object sender, EventArgs e) {
            AddLinksDlg addDlg = new AddLinksDlg();
            addDlg.ShowDialog();
            addDlg.Dispose();

            if (!string.IsNullOrEmpty(addDlg.SourceLinkText)) {
                MatchCollection matches = Globals.UrlRegExp.Matches(addDlg.SourceLinkText);
                foreach (Match url in matches) {
                    DownloadFile dwn = new DownloadFile();
                    dwn.FileUrl = url.Value;
                    dwn.DateAdded = DateTime.Now;
                    FileListViewItem fileItem = new FileListViewItem(dwn);
                    this.lstFileList.Items.Add(fileItem);
                    this.AppendToStatusLog(LogMessageType.Info, "Added new file in the Queue: " + url.Value);
                }
            }
            this.SaveState();
        }

        /// <summary>
        /// Sizes the first column to fill what the other columns leave. At the designer widths the
        /// other six columns sum to 571, and adding 4 for each gives 595. With over 10 rows, 25
        /// more gives 620, so a form 903 wide gets a first column of 903 - 620 - 1 = 282.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e) {
            int spaceToTheRight = 0;

            // leave room for the vertical scroll bar when the list is long
            if (this.lstFileList.Items.Count > 10) {
                spaceToTheRight = 25;
            }

            // compensate for paddings between columns and columns width
            // 4 pixels for padding + 1px for column boarder
            for (int i = 1; i < this.lstFileList.Columns.Count; i++) {
                spaceToTheRight += this.lstFileList.Columns[i].Width + 4;
            }
            this.lstFileList.Columns[0].Width = Width - spaceToTheRight - 1;
        }

        #region Timers


        /// <summary>
        /// Runs every 1000 ms: one scheduling pass, then the auto-save check.
        /// </summary>
        private void tmrRefresh_Tick(object sender, EventArgs e) {
            RefreshTimer();


            // auto save every 10 minute if download is active
            _autoSaveTicks++;
            if (_autoSaveTicks >= 600 && _IsDownloading) {
                this.AppendToStatusLog(LogMessageType.Info, "Auto Saving State.");
                SaveState();
                _autoSaveTicks = 0;
            }

        }
        #endregion

        /// <summary>
        /// Cancelling leaves the log as it is.
        /// </summary>
        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Clear Status Log?",
                                    "Clear Log", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                this.txtStatusLog.Text = "";
            }
        }

        /// <summary>
        /// Refreshes the graph and the additional info for the selected file.
        /// </summary>
        private void lstFileList_SelectedIndexChanged(object sender, EventArgs e) {
            // forceRefresh updates the graph for the new selection even while downloads are
            // stopped.
            this.RefreshProgressGraph(true);
            this.RefreshAdditionalInfo();
        }

        private void tmrGraph_Tick(object sender, EventArgs e) {
            this.RefreshProgressGraph(false);
        }

        private void dwnInfo_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Written straight into the shared configuration; the next tick uses the new limit.
        /// Nothing in the scheduling pass stops downloads already running above it.
        /// </summary>
        private void udMaxDownloads_ValueChanged(object sender, EventArgs e) {
            RapidDownloader.Configuration.Globals.Configuration.MaxiumParallelDownloads = (int)udMaxDownloads.Value;
        }

        private void picCloseInfoPanelButton_MouseEnter(object sender, EventArgs e) {
            (sender as PictureBox).Image = RapidDownloader.Properties.Resources.Close_Hover;
        }

        private void picCloseInfoPanelButton_MouseLeave(object sender, EventArgs e) {
            (sender as PictureBox).Image = RapidDownloader.Properties.Resources.Close;
        }

        private void picCloseInfoPanelButton_Click(object sender, EventArgs e) {
            this.sptGridStatus.Panel2Collapsed = true;
        }

        /// <summary>
        /// Double-clicking a row reopens the detail panel that the close picture collapses.
        /// </summary>
        private void lstFileList_DoubleClick(object sender, EventArgs e) {
            if (this.lstFileList.SelectedItems.Count >= 1) {
                this.sptGridStatus.Panel2Collapsed = false;
            }
        }

        private void mnuAddFiles_Click(object sender, EventArgs e) {
            tblAddButton_Click(sender, e);
        }

        private void mnuSaveState_Click(object sender, EventArgs e) {
            this.SaveState();
        }

        /// <summary>
        /// Every edit is copied into the first selected item's AdditionalInfo.
        /// </summary>
        private void txtFileAddtionalInfo_TextChanged(object sender, EventArgs e) {
            if (this.lstFileList.SelectedItems.Count > 0) {
                FileListViewItem selitem = this.lstFileList.SelectedItems[0] as FileListViewItem;
                selitem.DownloadFile.AdditionalInfo = this.txtFileAddtionalInfo.Text;
            }
        }

        /// <summary>
        /// Changing Width raises Resize, so the first column is recomputed for the wider form.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e) {
            this.Width += 100;
        }

        /// <summary>
        /// Both click and double-click on the tray icon bring back the hidden window.
        /// </summary>
        private void ntyRapid_Click(object sender, EventArgs e) {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        private void tblSaveState_Click(object sender, EventArgs e) {
            this.SaveState();
        }

        private void tblOpenDownloadFolder_Click(object sender, EventArgs e) {
            Process.Start(Globals.Configuration.DownloadFolder);
        }

        /// <summary>
        /// Items are matched by their display Text, which must equal the designer strings exactly
        /// for an action to run. The separator matches no case.
        /// </summary>
        private void cmsTrayContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            switch (e.ClickedItem.Text) {
                case "Exit":
                    SaveAndExit();
                    break;
                case "Start Download":
                    tblPlayButton_Click(null, null);
                    break;
                case "Stop Download":
                    tblStopButton_Click(null, null);
                    break;
            }

        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e) {
            // scroll the log to the last line if the "Log" tab is on
            if (tabMain.TabPages[tabMain.SelectedIndex].Text == "Log") {
                // Math.Max keeps the caret at 0 when the log is empty.
                this.txtStatusLog.Select(Math.Max(0, this.txtStatusLog.Text.Length - 1), 0);
                this.txtStatusLog.ScrollToCaret();
                this.txtStatusLog.Focus();
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked when this runs, so the flag takes the new
        /// state.
        /// </summary>
        private void tblStopTimerButton_Click(object sender, EventArgs e) {
            _StopAfterCurrentDownload = tblStopTimerButton.Checked;
        }
        #endregion

        #region Windows Designer Components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tblAddButton;
        private System.Windows.Forms.ToolStripButton tblDeleteButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tblMoveUpBtn;
        private System.Windows.Forms.ToolStripButton tblMoveDownBtn;
        private System.Windows.Forms.ToolStripButton tblMoveFirstBtn;
        private System.Windows.Forms.ToolStripButton tblMoveLastBtn;
        private System.Windows.Forms.ErrorProvider errReporter;        
        private ToolStripButton tblPlayButton;
        private ToolStripButton tblStopButton;        
        private ContextMenuStrip lstFileContextMenu;
        private ToolStripSeparator toolStripButton1;
        /// <summary>
        /// Drives ProcessDownloadFiles and the auto-save counter.
        /// </summary>
        private Timer tmrRefresh;
        private ToolStripMenuItem clearLogToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Drives RefreshProgressGraph without forcing, so the graph idles while not downloading.
        /// </summary>
        private Timer tmrGraph;
        private Label label1;
        private NumericUpDown udMaxDownloads;
        private NotifyIcon ntyRapid;
        private ToolStripMenuItem mnuAddFiles;
        private ToolStripMenuItem mnuSaveState;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tblSaveState;
        private ToolStripButton tblOpenDownloadFolder;
        private TabControl tabMain;
        private TabPage tabMainDownload;
        private SplitContainer sptGridStatus;
        private FileListView lstFileList;
        private ColumnHeader FileName;
        private ColumnHeader Status;
        private ColumnHeader FileSize;
        private ColumnHeader Downloaded;
        private ColumnHeader DateAdded;
        private ColumnHeader TimeRemaining;
        private ColumnHeader Host;
        private PictureBox picCloseInfoPanelButton;
        private TabControl tabDownloadDetails;
        private TabPage tabInfo;
        private RapidDownloader.GUI.Controls.DownloadInfo dwnInfo;
        private TabPage tabAddInfo;
        private TextBox txtFileAddtionalInfo;
        private TabPage tabProgress;
        private ProgressGraph.ProgressGraph prgProgress;
        private TabPage tabMainLog;
        private TextBox txtStatusLog;
        private ContextMenuStrip cmsTrayContextMenu;
        private ToolStripMenuItem mnuTrayMenuExit;
        private ToolStripMenuItem mnuTrayMenuStartDownload;
        private ToolStripMenuItem mnuTrayMenuStopDownload;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripButton tblStopTimerButton;


        public MainForm() {
            InitializeComponent();
        }

        /// <summary>
        /// base.OnLoad raises Load first, so MainForm_Load's width change happens before DataBind
        /// fills the list.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.DataBind();
        }

        /// <summary>
        /// Closing is always cancelled and the window hidden, so the app stays in the tray; only
        /// SaveAndExit ends it.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the timers, error provider, tray icon and tray menu created with it
            // in InitializeComponent.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and wires the controls. Both timers are created enabled at 1000 ms, the tray icon
        /// is visible with its own menu, and the list starts in details view with seven columns.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ProgressGraph.GradientBrush gradientBrush3 = new ProgressGraph.GradientBrush();
            ProgressGraph.GradientBrush gradientBrush4 = new ProgressGraph.GradientBrush();
            ProgressGraph.GraphPen graphPen3 = new ProgressGraph.GraphPen();
            ProgressGraph.GraphPen graphPen4 = new ProgressGraph.GraphPen();
            ProgressGraph.GraphPen graphPen5 = new ProgressGraph.GraphPen();
            ProgressGraph.GraphPen graphPen6 = new ProgressGraph.GraphPen();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveState = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tblPlayButton = new System.Windows.Forms.ToolStripButton();
            this.tblStopButton = new System.Windows.Forms.ToolStripButton();
            this.tblStopTimerButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.tblAddButton = new System.Windows.Forms.ToolStripButton();
            this.tblDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tblMoveFirstBtn = new System.Windows.Forms.ToolStripButton();
            this.tblMoveUpBtn = new System.Windows.Forms.ToolStripButton();
            this.tblMoveDownBtn = new System.Windows.Forms.ToolStripButton();
            this.tblMoveLastBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tblSaveState = new System.Windows.Forms.ToolStripButton();
            this.tblOpenDownloadFolder = new System.Windows.Forms.ToolStripButton();
            this.errReporter = new System.Windows.Forms.ErrorProvider(this.components);
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.tmrGraph = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.udMaxDownloads = new System.Windows.Forms.NumericUpDown();
            this.ntyRapid = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTrayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTrayMenuStartDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTrayMenuStopDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTrayMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabMainDownload = new System.Windows.Forms.TabPage();
            this.sptGridStatus = new System.Windows.Forms.SplitContainer();
            this.lstFileList = new RapidDownloader.GUI.Models.FileListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.FileSize = new System.Windows.Forms.ColumnHeader();
            this.Downloaded = new System.Windows.Forms.ColumnHeader();
            this.DateAdded = new System.Windows.Forms.ColumnHeader();
            this.TimeRemaining = new System.Windows.Forms.ColumnHeader();
            this.Host = new System.Windows.Forms.ColumnHeader();
            this.picCloseInfoPanelButton = new System.Windows.Forms.PictureBox();
            this.tabDownloadDetails = new System.Windows.Forms.TabControl();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.dwnInfo = new RapidDownloader.GUI.Controls.DownloadInfo();
            this.tabProgress = new System.Windows.Forms.TabPage();
            this.prgProgress = new ProgressGraph.ProgressGraph();
            this.tabAddInfo = new System.Windows.Forms.TabPage();
            this.txtFileAddtionalInfo = new System.Windows.Forms.TextBox();
            this.tabMainLog = new System.Windows.Forms.TabPage();
            this.txtStatusLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errReporter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxDownloads)).BeginInit();
            this.cmsTrayContextMenu.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabMainDownload.SuspendLayout();
            this.sptGridStatus.Panel1.SuspendLayout();
            this.sptGridStatus.Panel2.SuspendLayout();
            this.sptGridStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCloseInfoPanelButton)).BeginInit();
            this.tabDownloadDetails.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.tabProgress.SuspendLayout();
            this.tabAddInfo.SuspendLayout();
            this.tabMainLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(803, 24);
            this.menuStrip1.Stretch = false;
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddFiles,
            this.mnuSaveState,
            this.toolStripSeparator2,
            this.clearLogToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // mnuAddFiles
            // 
            this.mnuAddFiles.Name = "mnuAddFiles";
            this.mnuAddFiles.Size = new System.Drawing.Size(127, 22);
            this.mnuAddFiles.Text = "Add Files";
            this.mnuAddFiles.Click += new System.EventHandler(this.mnuAddFiles_Click);
            // 
            // mnuSaveState
            // 
            this.mnuSaveState.Name = "mnuSaveState";
            this.mnuSaveState.Size = new System.Drawing.Size(127, 22);
            this.mnuSaveState.Text = "Save State";
            this.mnuSaveState.Click += new System.EventHandler(this.mnuSaveState_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(124, 6);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.clearLogToolStripMenuItem.Text = "Clear Log";
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(124, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tblPlayButton,
            this.tblStopButton,
            this.tblStopTimerButton,
            this.toolStripButton1,
            this.tblAddButton,
            this.tblDeleteButton,
            this.toolStripSeparator1,
            this.tblMoveFirstBtn,
            this.tblMoveUpBtn,
            this.tblMoveDownBtn,
            this.tblMoveLastBtn,
            this.toolStripSeparator3,
            this.tblSaveState,
            this.tblOpenDownloadFolder});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(803, 31);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tblPlayButton
            // 
            this.tblPlayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblPlayButton.Image = ((System.Drawing.Image)(resources.GetObject("tblPlayButton.Image")));
            this.tblPlayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblPlayButton.Name = "tblPlayButton";
            this.tblPlayButton.Size = new System.Drawing.Size(28, 28);
            this.tblPlayButton.Text = "Start download";
            this.tblPlayButton.Click += new System.EventHandler(this.tblPlayButton_Click);
            // 
            // tblStopButton
            // 
            this.tblStopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblStopButton.Image = ((System.Drawing.Image)(resources.GetObject("tblStopButton.Image")));
            this.tblStopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblStopButton.Name = "tblStopButton";
            this.tblStopButton.Size = new System.Drawing.Size(28, 28);
            this.tblStopButton.Text = "Stop all downloads";
            this.tblStopButton.Click += new System.EventHandler(this.tblStopButton_Click);
            // 
            // tblStopTimerButton
            // 
            this.tblStopTimerButton.CheckOnClick = true;
            this.tblStopTimerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblStopTimerButton.Image = ((System.Drawing.Image)(resources.GetObject("tblStopTimerButton.Image")));
            this.tblStopTimerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblStopTimerButton.Name = "tblStopTimerButton";
            this.tblStopTimerButton.Size = new System.Drawing.Size(28, 28);
            this.tblStopTimerButton.Text = "Stop after current downloads";
            this.tblStopTimerButton.Click += new System.EventHandler(this.tblStopTimerButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 31);
            // 
            // tblAddButton
            // 
            this.tblAddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblAddButton.Image = ((System.Drawing.Image)(resources.GetObject("tblAddButton.Image")));
            this.tblAddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblAddButton.Name = "tblAddButton";
            this.tblAddButton.Size = new System.Drawing.Size(28, 28);
            this.tblAddButton.Text = "Add Files";
            this.tblAddButton.Click += new System.EventHandler(this.tblAddButton_Click);
            // 
            // tblDeleteButton
            // 
            this.tblDeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("tblDeleteButton.Image")));
            this.tblDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblDeleteButton.Name = "tblDeleteButton";
            this.tblDeleteButton.Size = new System.Drawing.Size(28, 28);
            this.tblDeleteButton.Text = "Delete Selected File";
            this.tblDeleteButton.Click += new System.EventHandler(this.tblDeleteButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tblMoveFirstBtn
            // 
            this.tblMoveFirstBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblMoveFirstBtn.Image = ((System.Drawing.Image)(resources.GetObject("tblMoveFirstBtn.Image")));
            this.tblMoveFirstBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblMoveFirstBtn.Name = "tblMoveFirstBtn";
            this.tblMoveFirstBtn.Size = new System.Drawing.Size(28, 28);
            this.tblMoveFirstBtn.Text = "Move selected download to Top of List";
            this.tblMoveFirstBtn.Click += new System.EventHandler(this.tblMoveFirstBtn_Click);
            // 
            // tblMoveUpBtn
            // 
            this.tblMoveUpBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblMoveUpBtn.Image = ((System.Drawing.Image)(resources.GetObject("tblMoveUpBtn.Image")));
            this.tblMoveUpBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblMoveUpBtn.Name = "tblMoveUpBtn";
            this.tblMoveUpBtn.Size = new System.Drawing.Size(28, 28);
            this.tblMoveUpBtn.Text = "Move selected download Up";
            this.tblMoveUpBtn.Click += new System.EventHandler(this.tblMoveUpBtn_Click);
            // 
            // tblMoveDownBtn
            // 
            this.tblMoveDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblMoveDownBtn.Image = ((System.Drawing.Image)(resources.GetObject("tblMoveDownBtn.Image")));
            this.tblMoveDownBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblMoveDownBtn.Name = "tblMoveDownBtn";
            this.tblMoveDownBtn.Size = new System.Drawing.Size(28, 28);
            this.tblMoveDownBtn.Text = "Move selected download Down";
            this.tblMoveDownBtn.Click += new System.EventHandler(this.tblMoveDownBtn_Click);
            // 
            // tblMoveLastBtn
            // 
            this.tblMoveLastBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblMoveLastBtn.Image = ((System.Drawing.Image)(resources.GetObject("tblMoveLastBtn.Image")));
            this.tblMoveLastBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblMoveLastBtn.Name = "tblMoveLastBtn";
            this.tblMoveLastBtn.Size = new System.Drawing.Size(28, 28);
            this.tblMoveLastBtn.Text = "Move selected download to Bottom of list";
            this.tblMoveLastBtn.Click += new System.EventHandler(this.tblMoveLastBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tblSaveState
            // 
            this.tblSaveState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblSaveState.Image = ((System.Drawing.Image)(resources.GetObject("tblSaveState.Image")));
            this.tblSaveState.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblSaveState.Name = "tblSaveState";
            this.tblSaveState.Size = new System.Drawing.Size(28, 28);
            this.tblSaveState.Text = "Save State";
            this.tblSaveState.ToolTipText = "Save the current lists and download state";
            this.tblSaveState.Click += new System.EventHandler(this.tblSaveState_Click);
            // 
            // tblOpenDownloadFolder
            // 
            this.tblOpenDownloadFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tblOpenDownloadFolder.Image = ((System.Drawing.Image)(resources.GetObject("tblOpenDownloadFolder.Image")));
            this.tblOpenDownloadFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tblOpenDownloadFolder.Name = "tblOpenDownloadFolder";
            this.tblOpenDownloadFolder.Size = new System.Drawing.Size(28, 28);
            this.tblOpenDownloadFolder.Text = "Open Download Folder";
            this.tblOpenDownloadFolder.Click += new System.EventHandler(this.tblOpenDownloadFolder_Click);
            // 
            // errReporter
            // 
            this.errReporter.ContainerControl = this;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 1000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // tmrGraph
            // 
            this.tmrGraph.Enabled = true;
            this.tmrGraph.Interval = 1000;
            this.tmrGraph.Tick += new System.EventHandler(this.tmrGraph_Tick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(635, 481);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Max Downloads";
            // 
            // udMaxDownloads
            // 
            this.udMaxDownloads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.udMaxDownloads.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udMaxDownloads.Location = new System.Drawing.Point(724, 478);
            this.udMaxDownloads.Name = "udMaxDownloads";
            this.udMaxDownloads.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.udMaxDownloads.Size = new System.Drawing.Size(74, 20);
            this.udMaxDownloads.TabIndex = 7;
            this.udMaxDownloads.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udMaxDownloads.ValueChanged += new System.EventHandler(this.udMaxDownloads_ValueChanged);
            // 
            // ntyRapid
            // 
            this.ntyRapid.ContextMenuStrip = this.cmsTrayContextMenu;
            this.ntyRapid.Icon = ((System.Drawing.Icon)(resources.GetObject("ntyRapid.Icon")));
            this.ntyRapid.Text = "Rapid Downloader";
            this.ntyRapid.Visible = true;
            this.ntyRapid.Click += new System.EventHandler(this.ntyRapid_Click);
            this.ntyRapid.DoubleClick += new System.EventHandler(this.ntyRapid_Click);
            // 
            // cmsTrayContextMenu
            // 
            this.cmsTrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTrayMenuStartDownload,
            this.mnuTrayMenuStopDownload,
            this.toolStripMenuItem3,
            this.mnuTrayMenuExit});
            this.cmsTrayContextMenu.Name = "cmsTrayContextMenu";
            this.cmsTrayContextMenu.Size = new System.Drawing.Size(156, 76);
            this.cmsTrayContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTrayContextMenu_ItemClicked);
            // 
            // mnuTrayMenuStartDownload
            // 
            this.mnuTrayMenuStartDownload.Name = "mnuTrayMenuStartDownload";
            this.mnuTrayMenuStartDownload.Size = new System.Drawing.Size(155, 22);
            this.mnuTrayMenuStartDownload.Text = "Start Download";
            // 
            // mnuTrayMenuStopDownload
            // 
            this.mnuTrayMenuStopDownload.Name = "mnuTrayMenuStopDownload";
            this.mnuTrayMenuStopDownload.Size = new System.Drawing.Size(155, 22);
            this.mnuTrayMenuStopDownload.Text = "Stop Download";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 6);
            // 
            // mnuTrayMenuExit
            // 
            this.mnuTrayMenuExit.Name = "mnuTrayMenuExit";
            this.mnuTrayMenuExit.Size = new System.Drawing.Size(155, 22);
            this.mnuTrayMenuExit.Text = "Exit";
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabMainDownload);
            this.tabMain.Controls.Add(this.tabMainLog);
            this.tabMain.Location = new System.Drawing.Point(2, 58);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(801, 419);
            this.tabMain.TabIndex = 9;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabMainDownload
            // 
            this.tabMainDownload.Controls.Add(this.sptGridStatus);
            this.tabMainDownload.Location = new System.Drawing.Point(4, 22);
            this.tabMainDownload.Name = "tabMainDownload";
            this.tabMainDownload.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainDownload.Size = new System.Drawing.Size(793, 393);
            this.tabMainDownload.TabIndex = 0;
            this.tabMainDownload.Text = "Download";
            this.tabMainDownload.UseVisualStyleBackColor = true;
            // 
            // sptGridStatus
            // 
            this.sptGridStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sptGridStatus.Location = new System.Drawing.Point(-4, -28);
            this.sptGridStatus.Name = "sptGridStatus";
            this.sptGridStatus.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptGridStatus.Panel1
            // 
            this.sptGridStatus.Panel1.Controls.Add(this.lstFileList);
            this.sptGridStatus.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // sptGridStatus.Panel2
            // 
            this.sptGridStatus.Panel2.Controls.Add(this.picCloseInfoPanelButton);
            this.sptGridStatus.Panel2.Controls.Add(this.tabDownloadDetails);
            this.sptGridStatus.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sptGridStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sptGridStatus.Size = new System.Drawing.Size(801, 423);
            this.sptGridStatus.SplitterDistance = 246;
            this.sptGridStatus.TabIndex = 4;
            // 
            // lstFileList
            // 
            this.lstFileList.AllowColumnReorder = true;
            this.lstFileList.AllowDrop = true;
            this.lstFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFileList.AutoArrange = false;
            this.lstFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.Status,
            this.FileSize,
            this.Downloaded,
            this.DateAdded,
            this.TimeRemaining,
            this.Host});
            this.lstFileList.FullRowSelect = true;
            this.lstFileList.GridLines = true;
            this.lstFileList.Location = new System.Drawing.Point(4, 29);
            this.lstFileList.Name = "lstFileList";
            this.lstFileList.ShowGroups = false;
            this.lstFileList.Size = new System.Drawing.Size(792, 214);
            this.lstFileList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstFileList.TabIndex = 0;
            this.lstFileList.UseCompatibleStateImageBehavior = false;
            this.lstFileList.View = System.Windows.Forms.View.Details;
            this.lstFileList.SelectedIndexChanged += new System.EventHandler(this.lstFileList_SelectedIndexChanged);
            this.lstFileList.DoubleClick += new System.EventHandler(this.lstFileList_DoubleClick);
            // 
            // FileName
            // 
            this.FileName.Text = "File Name";
            this.FileName.Width = 218;
            // 
            // Status
            // 
            this.Status.Text = "Status";
            this.Status.Width = 80;
            // 
            // FileSize
            // 
            this.FileSize.Text = "Size";
            this.FileSize.Width = 80;
            // 
            // Downloaded
            // 
            this.Downloaded.Text = "Downloaded";
            this.Downloaded.Width = 110;
            // 
            // DateAdded
            // 
            this.DateAdded.Text = "Date Added";
            this.DateAdded.Width = 91;
            // 
            // TimeRemaining
            // 
            this.TimeRemaining.Text = "Speed/Time";
            this.TimeRemaining.Width = 110;
            // 
            // Host
            // 
            this.Host.Text = "Host";
            this.Host.Width = 100;
            // 
            // picCloseInfoPanelButton
            // 
            this.picCloseInfoPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picCloseInfoPanelButton.Image = global::RapidDownloader.Properties.Resources.Close;
            this.picCloseInfoPanelButton.Location = new System.Drawing.Point(775, 3);
            this.picCloseInfoPanelButton.Name = "picCloseInfoPanelButton";
            this.picCloseInfoPanelButton.Size = new System.Drawing.Size(16, 16);
            this.picCloseInfoPanelButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCloseInfoPanelButton.TabIndex = 3;
            this.picCloseInfoPanelButton.TabStop = false;
            this.picCloseInfoPanelButton.MouseLeave += new System.EventHandler(this.picCloseInfoPanelButton_MouseLeave);
            this.picCloseInfoPanelButton.Click += new System.EventHandler(this.picCloseInfoPanelButton_Click);
            this.picCloseInfoPanelButton.MouseEnter += new System.EventHandler(this.picCloseInfoPanelButton_MouseEnter);
            // 
            // tabDownloadDetails
            // 
            this.tabDownloadDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDownloadDetails.Controls.Add(this.tabInfo);
            this.tabDownloadDetails.Controls.Add(this.tabProgress);
            this.tabDownloadDetails.Controls.Add(this.tabAddInfo);
            this.tabDownloadDetails.Location = new System.Drawing.Point(4, 3);
            this.tabDownloadDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tabDownloadDetails.Name = "tabDownloadDetails";
            this.tabDownloadDetails.SelectedIndex = 0;
            this.tabDownloadDetails.Size = new System.Drawing.Size(792, 169);
            this.tabDownloadDetails.TabIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.dwnInfo);
            this.tabInfo.Location = new System.Drawing.Point(4, 22);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabInfo.Size = new System.Drawing.Size(784, 143);
            this.tabInfo.TabIndex = 2;
            this.tabInfo.Text = "Info";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // dwnInfo
            // 
            this.dwnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dwnInfo.FileItem = null;
            this.dwnInfo.Location = new System.Drawing.Point(-4, 0);
            this.dwnInfo.Name = "dwnInfo";
            this.dwnInfo.Size = new System.Drawing.Size(790, 150);
            this.dwnInfo.TabIndex = 0;
            // 
            // tabProgress
            // 
            this.tabProgress.Controls.Add(this.prgProgress);
            this.tabProgress.Location = new System.Drawing.Point(4, 22);
            this.tabProgress.Name = "tabProgress";
            this.tabProgress.Size = new System.Drawing.Size(784, 143);
            this.tabProgress.TabIndex = 1;
            this.tabProgress.Text = "Graph";
            this.tabProgress.UseVisualStyleBackColor = true;
            // 
            // prgProgress
            // 
            this.prgProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            gradientBrush3.Agnle = 90F;
            gradientBrush3.EndColor = System.Drawing.Color.Black;
            gradientBrush3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.prgProgress.BackgroundBrush = gradientBrush3;
            gradientBrush4.Agnle = 90F;
            gradientBrush4.EndColor = System.Drawing.Color.White;
            gradientBrush4.StartColor = System.Drawing.Color.LawnGreen;
            this.prgProgress.BarBrush = gradientBrush4;
            this.prgProgress.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.prgProgress.CurrentValue = "0 KB/s ";
            this.prgProgress.CurrentValueFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            graphPen3.Color = System.Drawing.Color.Gold;
            graphPen3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphPen3.Width = 1F;
            this.prgProgress.CurrentValuePen = graphPen3;
            this.prgProgress.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            graphPen4.Color = System.Drawing.Color.Black;
            graphPen4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            graphPen4.Width = 0F;
            this.prgProgress.GridLinePen = graphPen4;
            this.prgProgress.GridValueSpacing = 1;
            graphPen5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            graphPen5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphPen5.Width = 1F;
            this.prgProgress.HorizontalGridPen = graphPen5;
            this.prgProgress.Location = new System.Drawing.Point(0, 0);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(784, 144);
            this.prgProgress.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.prgProgress.TabIndex = 0;
            this.prgProgress.Type = ProgressGraph.GraphType.Bar;
            graphPen6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            graphPen6.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphPen6.Width = 1F;
            this.prgProgress.VerticalGridPen = graphPen6;
            // 
            // tabAddInfo
            // 
            this.tabAddInfo.Controls.Add(this.txtFileAddtionalInfo);
            this.tabAddInfo.Location = new System.Drawing.Point(4, 22);
            this.tabAddInfo.Name = "tabAddInfo";
            this.tabAddInfo.Size = new System.Drawing.Size(784, 143);
            this.tabAddInfo.TabIndex = 3;
            this.tabAddInfo.Text = "Additional Info";
            this.tabAddInfo.UseVisualStyleBackColor = true;
            // 
            // txtFileAddtionalInfo
            // 
            this.txtFileAddtionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileAddtionalInfo.Location = new System.Drawing.Point(0, 1);
            this.txtFileAddtionalInfo.Multiline = true;
            this.txtFileAddtionalInfo.Name = "txtFileAddtionalInfo";
            this.txtFileAddtionalInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFileAddtionalInfo.Size = new System.Drawing.Size(784, 143);
            this.txtFileAddtionalInfo.TabIndex = 1;
            this.txtFileAddtionalInfo.TextChanged += new System.EventHandler(this.txtFileAddtionalInfo_TextChanged);
            // 
            // tabMainLog
            // 
            this.tabMainLog.Controls.Add(this.txtStatusLog);
            this.tabMainLog.Location = new System.Drawing.Point(4, 22);
            this.tabMainLog.Name = "tabMainLog";
            this.tabMainLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainLog.Size = new System.Drawing.Size(793, 393);
            this.tabMainLog.TabIndex = 1;
            this.tabMainLog.Text = "Log";
            this.tabMainLog.UseVisualStyleBackColor = true;
            // 
            // txtStatusLog
            // 
            this.txtStatusLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatusLog.Location = new System.Drawing.Point(0, 1);
            this.txtStatusLog.Multiline = true;
            this.txtStatusLog.Name = "txtStatusLog";
            this.txtStatusLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatusLog.Size = new System.Drawing.Size(792, 391);
            this.txtStatusLog.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 502);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.udMaxDownloads);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Rapid Downloader";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errReporter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxDownloads)).EndInit();
            this.cmsTrayContextMenu.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMainDownload.ResumeLayout(false);
            this.sptGridStatus.Panel1.ResumeLayout(false);
            this.sptGridStatus.Panel2.ResumeLayout(false);
            this.sptGridStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCloseInfoPanelButton)).EndInit();
            this.tabDownloadDetails.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabProgress.ResumeLayout(false);
            this.tabAddInfo.ResumeLayout(false);
            this.tabAddInfo.PerformLayout();
            this.tabMainLog.ResumeLayout(false);
            this.tabMainLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
