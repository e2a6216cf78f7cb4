/*
 * Column clicks flip the job list between descending and ascending order. Removing a row first
 * detaches its embedded progress bar and hide button, then raises the idle event once the list is
 * empty.
 */
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC
{
    public partial class StatusControl
    {
        private void OnListView1ColumnClick(object sender, ColumnClickEventArgs e)
        {
            switch (listView1.Sorting)
            {
                default:
                    break;

                // None is handled like Ascending, so the first click on an unsorted list sorts it
                // descending.
                case SortOrder.Ascending:
                case SortOrder.None:
                    listView1.Sorting = SortOrder.Descending;
                    break;

                case SortOrder.Descending:
                    listView1.Sorting = SortOrder.Ascending;
                    break;
            }
        }

        private void RemoveItemsAt(int index)
        {
            // Both sub-items are read through Items[index], so their embedded controls must be
            // detached before RemoveAt drops the row.
            listView1.RemoveEmbeddedControl(listView1.Items[index].SubItems[3]);
            listView1.RemoveEmbeddedControl(listView1.Items[index].SubItems[1]);
            listView1.Items.RemoveAt(index);
            if (listView1.Items.Count <= 0)
            {
                OnIdle();
            }
        }
    }
}
