/*
 * A list view for the download queue that sorts on column clicks and lets the user reorder rows by
 * dragging or by moving the selection. The column sorter is created with the control and set to no
 * order before any manual move. Rows are moved by removing and reinserting them. MoveFileRow does
 * the clamping, and both the drop handler and MoveFileSelection go through it. The list also
 * relays row status messages to subscribers of its update event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RapidDownloader.GUI.Models
{
    public class FileListView : ListView
    {
        #region Events

        /// <summary>
        /// Backing delegate for the event; FileListItemUpdate raises it only when someone has
        /// subscribed.
        /// </summary>
        private FileListItemUpdateCallback listItemStatusUpdate;

        public event FileListItemUpdateCallback ListItemStatusUpdate
        {
            add { listItemStatusUpdate += value; }
            remove { listItemStatusUpdate -= value; }
        }

        #endregion

        #region Members

        private FileListViewSorter lvwColumnSorter;

        #endregion


        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The sorter exists only once the control is created, so column clicks and moves rely
            // on that having happened.
            lvwColumnSorter = new FileListViewSorter();

            ListViewItemSorter = lvwColumnSorter;
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);

            // Within this namespace SortOrder names the local enum, not the Windows Forms one,
            // because the enclosing namespace wins over using directives.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            Sort();

        }




        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);

            if (SelectedItems.Count > 0)
            {
                lvwColumnSorter.Order = SortOrder.None;
                DoDragDrop(SelectedItems[0], DragDropEffects.Move);
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            // Only drags carrying a file list row accept a move.
            if (drgevent.Data.GetDataPresent(typeof(FileListViewItem)))

                drgevent.Effect = DragDropEffects.Move;

        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            if (drgevent.Data.GetDataPresent(typeof(FileListViewItem)))
            {
                FileListViewItem itemDragged = (FileListViewItem)(drgevent.Data.GetData(typeof(FileListViewItem)));

                Point cp = this.PointToClient(new Point(drgevent.X, drgevent.Y));
                ListViewItem dragToItem = GetItemAt(cp.X, cp.Y);

                if (dragToItem == null)
                    dragToItem = Items[Items.Count - 1]; //If the user drags the item beyond the last item in the list


                // Both indexes come from the current list. MoveFileRow removes the dragged row
                // before inserting it at the target's old index.
                MoveFileRow(Items.IndexOf(itemDragged), Items.IndexOf(dragToItem));
            }
        }

        public void FileListItemUpdate(FileListViewItem item, string message)
        {

            if (listItemStatusUpdate != null)
                listItemStatusUpdate(item, message);
        }


        public void MoveFileSelection(int newIndex)
        {


            if (SelectedItems.Count > 0)
            {
                lvwColumnSorter.Order = SortOrder.None;

                // Moves toward the end walk the selection from last to first, so each row moves
                // out before the row above it lands on its slot. Example: rows 5 and 6 moved by
                // +1: 6 goes to 7, then 5 goes to 6. Zero and -1 walk from first to last.
                if (newIndex > 0)
                {
                    for (int i = SelectedItems.Count - 1; i >= 0; i--)
                    {
                        if (newIndex == 1 || newIndex == -1)
                        {

                            // A value of 1 or -1 is a one-step nudge. Any other value places the
                            // i-th selected row at newIndex + i, so newIndex 0 stacks the
                            // selection at the top.
                            MoveFileRow(SelectedItems[i].Index, SelectedItems[i].Index + newIndex);
                        }
                        else
                        {
                            MoveFileRow(SelectedItems[i].Index, newIndex + i);
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < SelectedItems.Count; i++)
                    {
                        if (newIndex == 1 || newIndex == -1)
                        {
                            MoveFileRow(SelectedItems[i].Index, SelectedItems[i].Index + newIndex);
                        }
                        else
                        {
                            MoveFileRow(SelectedItems[i].Index, newIndex + i);
                        }
                    }
                }

            }
        }

        public void MoveFileRow(int currentIndex, int newIndex)
        {
            if (newIndex < 0)
                newIndex = 0;

            if (currentIndex == newIndex)
                return;

            ListViewItem currentItem = Items[currentIndex];
            // Removing first shifts later rows up by one, so moving row 2 to 3 puts it after the
            // row that was at 3.
            Items.RemoveAt(currentIndex);

            // The clamp is checked after removal, against the shorter list: with 5 rows, moving
            // row 4 to 10 removes it, clamps to 4 and reinserts it at the end.
            if (newIndex > Items.Count)
                newIndex = Items.Count;

            Items.Insert(newIndex, currentItem);
        }
    }
}
