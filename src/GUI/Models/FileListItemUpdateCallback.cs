/*
 * Callback shape for reporting a message about one file list row.
 */
namespace RapidDownloader.GUI.Models
{
    public delegate void FileListItemUpdateCallback(FileListViewItem item, string Message);
}
