/*
 * Shows the child items of a tree of backup items in a list. The user can double-click a folder to
 * open it and use the navigation toolbar to go back up to its parent. Setting RootItem also sets
 * the current item, and each change of current item rebuilds the list. Rebuilds happen only after
 * the Load handler has set the initialized flag and done the first build.
 */
using System;
using System.Windows.Forms;

namespace Miritix.Backup.App
{
	public partial class ItemView : UserControl
	{
        public ItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays false until Load runs. Both list rebuilds and toolbar repositioning check it.
        /// </summary>
        bool bInitialized = false;
        Miritix.Backup.Core.Item rootItem;
        public Miritix.Backup.Core.Item RootItem
        {
            get
            {
                return rootItem;
            }
            set
            {
                rootItem = value;
                CurrentItem = value;
            }
        }

        Miritix.Backup.Core.Item currentItem;
        private Miritix.Backup.Core.Item CurrentItem
        {
            get
            {
                return currentItem;
            }
            set
            {
                currentItem = value;
                // Before Load, the value is only stored; Load then rebuilds the list.
                if (bInitialized)
                {
                    UpdateListView();
                }
            }
        }

        private void ItemView_Load(object sender, EventArgs e)
        {
            bInitialized = true;
            UpdateListView();
        }

        private void UpdateListView()
        {
            if (bInitialized)
            {
                // Clearing first also removes the sample rows the designer adds, so only real
                // children are shown.
                listViewItems.Items.Clear();
                if (CurrentItem != null)
                {
                    foreach (Miritix.Backup.Core.Item childItem in CurrentItem.ChildItems)
                    {
                        listViewItems.Items.Add(CreateListViewItem(childItem));
                    }
                }
            }
        }

        private ListViewItem CreateListViewItem(Miritix.Backup.Core.Item item)
        {
            ListViewItem listViewItem = new ListViewItem();
            listViewItem.Name = item.Name;
            listViewItem.SubItems[0].Text = item.Name;
            // These are indexes in the small image list: 5 is the closed-folder image, and 14 is
            // used for every non-folder item.
            if (item.IsFolderItem)
            {
                listViewItem.ImageIndex = 5;
            }
            else
            {
                listViewItem.ImageIndex = 14;
            }
            // Tag keeps the item so the double-click handler can get it back from the row.
            listViewItem.Tag = item;

            return listViewItem;
        }

        private void panelTop_SizeChanged(object sender, EventArgs e)
        {
            if (bInitialized)
            {
                // Keeps the filter toolbar against the right edge. For example, a panel 549 wide
                // and a toolbar 185 wide give Left = 364.
                toolBarViewFilter.Left = panelTop.Width - toolBarViewFilter.Width;
            }
        }

        private void toolBarNav_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // With no current item, or at the root where there is no parent, the click does
            // nothing.
            if ((CurrentItem != null) && (CurrentItem.ParentItem != null))
            {
                CurrentItem = CurrentItem.ParentItem;
            }
        }

        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listViewItems_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is used, and double-clicking a non-folder item does
            // nothing.
            if ((listViewItems.SelectedItems != null) && (listViewItems.SelectedItems.Count > 0))
            {
                ListViewItem listViewItem = listViewItems.SelectedItems[0];
                Miritix.Backup.Core.Item item = listViewItem.Tag as Miritix.Backup.Core.Item;
                if ((item != null) && item.IsFolderItem)
                {
                    CurrentItem = item;
                }
            }
        }
    }
}
