/*
 * Orders list view rows of download files for a ListView sort: SortColumn picks the key and Order
 * sets the direction.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace RapidDownloader.GUI.Models
{
    public class FileListViewSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }
        CaseInsensitiveComparer ObjectCompare;

        public FileListViewSorter()
        {
            // Initialize the column to '0'.
            SortColumn = 0;

            // Initialize the sort order to 'none'.
            Order = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object.
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(Object x, Object y)
        {
            int compareResult;
            // Items that are not FileListViewItem throw InvalidCastException here.
            FileListViewItem itemx = (FileListViewItem)x;
            FileListViewItem itemy = (FileListViewItem)y;

            // Columns 2, 3 and 4 compare total size, received bytes and date added as values, so
            // 900 sorts before 1000; a text comparison would reverse that.
            switch (SortColumn)
            {
                case 2:
                    compareResult = itemx.FileDownloader.FileSize.CompareTo(itemy.FileDownloader.FileSize);
                    break;
                case 3:
                    compareResult = itemx.FileDownloader.RecievedSize.CompareTo(itemy.FileDownloader.RecievedSize);
                    break;
                case 4:
                    compareResult = itemx.DownloadFile.DateAdded.CompareTo(itemy.DownloadFile.DateAdded);
                    break;
                default:
                    // Other columns compare the sub-item text at that index, ignoring case.
                    compareResult = ObjectCompare.Compare(itemx.SubItems[SortColumn].Text, itemy.SubItems[SortColumn].Text);
                    break;
            }
            

            if (Order == SortOrder.Ascending)
            {
                // Return Comparison result.
                return compareResult;
            }
            else if (Order == SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                // With Order None, every pair compares equal.
                return 0;
            }
        }
    }
}
