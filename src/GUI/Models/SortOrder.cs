/*
 * Sort directions for the file list, including no sort at all.
 */
namespace RapidDownloader.GUI.Models
{
    public enum SortOrder
    {
        None,
        Ascending,
        Descending
    }
}
