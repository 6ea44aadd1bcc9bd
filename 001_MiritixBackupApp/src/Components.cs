/*
 * Shows a backup location's items in a tree with checkboxes, draws a job's source location in a
 * cell, and runs a backup job simulation behind a progress dialog. The tree keeps check state as
 * two sets of item full names, so the state outlives the Item objects and can be saved and
 * restored through CheckedItems and UncheckedItems. Parameterless Connect needs LocationData to be
 * set first; it opens a serializer, crawls the root, applies filters, copies check state to the
 * loaded children and sets DataSource. Folders whose children are not yet loaded are crawled when
 * the control first asks for their rows. Checking or unchecking a cell updates both name sets
 * before the rows are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;

using GalraVex;
using NorreLix;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// A derived VirtualTree control with checkbox selection and filter highlighting of backup location items
    /// </summary>
    public class LocationExplorerVirtualTree : Infralution.Controls.VirtualTree.VirtualTree
    {
        private bool bHideChecked;
        public bool HideChecked
        {
            get
            {
                return this.bHideChecked;
            }
            set
            {
                this.bHideChecked = value;
            }
        }
        
        private bool bHideUnchecked;
        public bool HideUnchecked
        {
            get
            {
                return this.bHideUnchecked;
            }
            set
            {
                this.bHideUnchecked = value;
            }
        }
        
        private bool bHideExcluded;
        public bool HideExcluded
        {
            get
            {
                return this.bHideExcluded;
            }
            set
            {
                this.bHideExcluded = value;
            }
        }
        
        private bool bHideIncluded;
        public bool HideIncluded
        {
            get
            {
                return this.bHideIncluded;
            }
            set
            {
                this.bHideIncluded = value;
            }
        }
        
        /// <summary>
        /// Builds a Style from the given one and sets its foreground to navy; applied to rows and
        /// cells whose filter result is Include.
        /// </summary>
        Infralution.Controls.Style CreateIncludeStyle(Infralution.Controls.Style oldStyle)
        {
            Infralution.Controls.Style newStyle = new Infralution.Controls.Style(oldStyle);
            newStyle.ForeColor = Color.Navy;
            return newStyle;
        }
        
        /// <summary>
        /// Same as the include style but with system gray text; used when the filter result is
        /// Exclude.
        /// </summary>
        Infralution.Controls.Style CreateExcludeStyle(Infralution.Controls.Style oldStyle)
        {
            Infralution.Controls.Style newStyle = new Infralution.Controls.Style(oldStyle);
            newStyle.ForeColor = SystemColors.GrayText;
            return newStyle;
        }
        
        /// <summary>
        /// Gives the same gray as the exclude style, but is chosen on a different condition: the
        /// item has no filter result and its transfer action is NoAction, Exclude or Delete.
        /// </summary>
        Infralution.Controls.Style CreateSkipActionStyle(Infralution.Controls.Style oldStyle)
        {
            Infralution.Controls.Style newStyle = new Infralution.Controls.Style(oldStyle);
            newStyle.ForeColor = SystemColors.GrayText;
            return newStyle;
        }
        
        /// <summary>
        /// Setting Filters tags the whole loaded tree again at once, but only when a data source
        /// exists and EnableFilter is true; otherwise the value is only stored and takes effect on
        /// the next Connect or folder crawl.
        /// </summary>
        private Filter[] filters;
        public Filter[] Filters
        {
            get
            {
                return this.filters;
            }
            set
            {
                this.filters = value;
                if (((this.DataSource == null) 
                            == false) 
                            && (this.EnableFilter == true))
                {
                    Item rootItem = (Item)this.DataSource;
                    rootItem.DoTagFilterRecursively(this.filters);
                    this.UpdateRows();
                }
            }
        }
        
        /// <summary>
        /// Controls whether Filters is applied in the Filters setter, in parameterless Connect and
        /// after each folder crawl; turning it on does not tag already loaded items by itself.
        /// </summary>
        private bool bEnableFilter;
        public bool EnableFilter
        {
            get
            {
                return this.bEnableFilter;
            }
            set
            {
                this.bEnableFilter = value;
            }
        }
        
        private bool bEnableActionColumn;
        public bool EnableActionColumn
        {
            get
            {
                return this.bEnableActionColumn;
            }
            set
            {
                this.bEnableActionColumn = value;
            }
        }
        
        /// <summary>
        /// When false, OnGetCellData gives the checkbox column no editor, so no row can be toggled.
        /// </summary>
        private bool bEnableCheckSelection;
        public bool EnableCheckSelection
        {
            get
            {
                return this.bEnableCheckSelection;
            }
            set
            {
                this.bEnableCheckSelection = value;
            }
        }
        
		/// <summary>
		/// Both dictionaries work as sets keyed by Item.Fullname; the stored value is always true
		/// and only the keys matter. Checking or unchecking through the tree moves a name from one
		/// set to the other.
		/// </summary>
		private Dictionary<string,bool> dictChecked = new Dictionary<string, bool>();
        private Dictionary<string,bool> dictUnchecked = new Dictionary<string, bool>();

        /// <summary>
        /// The getter returns a snapshot of the checked names in the dictionary's enumeration
        /// order. The setter replaces the whole set, and null or an empty array clears it. A
        /// repeated path makes Dictionary.Add throw. Set this before Connect, because Connect looks
        /// up the root's name here.
        /// </summary>
        public string[] CheckedItems
        {
            get
            {
                List<string> listcheck = new List<string>( this.dictChecked.Keys);
                return listcheck.ToArray();
             }
            set
            {
                this.dictChecked.Clear();
                if (((value != null) 
                            && (value.Length > 0)))
                {
                    foreach (string itemPath in value)
                    {
                        this.dictChecked.Add(itemPath, true);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors CheckedItems for the unchecked set, with the same rules on null, empty and
        /// repeated paths. A name in this set blocks inherited checking of that item and its
        /// subtree.
        /// </summary>
        public string[] UncheckedItems
        {
            get
            {
                List<string> listcheck = new List<string>(this.dictUnchecked.Keys);
                return listcheck.ToArray();
               }
            set
            {
                this.dictUnchecked.Clear();
                if (((value != null) 
                            && (value.Length > 0)))
                {
                    foreach (string itemPath in value)
                    {
                        this.dictUnchecked.Add(itemPath, true);
                    }
                }
            }
        }
        
        /// <summary>
        /// Non-null from Connect until Disconnect; Connected also depends on the serializer's own
        /// state, not only on the field being set.
        /// </summary>
        private LocationSerializer Serializer;
        public bool Connected
        {
            get
            {
                if (this.Serializer == null)
                {
                    return false;
                }
                return this.Serializer.Connected;
            }
        }
        
        /// <summary>
        /// Copies check state into the loaded tree before it is shown. If the root's name is
        /// checked, each loaded descendant not already unchecked becomes checked; otherwise every
        /// loaded descendant is added to the unchecked set. It needs no serializer, but without
        /// one, expanding a folder that is not yet loaded only shows a warning.
        /// </summary>
        public void Connect(Item rootItem)
        {
            if (this.dictChecked.ContainsKey(rootItem.Fullname))
            {
                this.CheckAllChildItemsIfNotInUncheckList(rootItem);
            }
            else
            {
                this.AddAllChildItemsToUncheckedList(rootItem);
            }
            this.DataSource = rootItem;
        }
        
        /// <summary>
        /// Throws if a serializer is still connected. It stores the given serializer as is and,
        /// unlike the parameterless overload, does not call Connect on it.
        /// </summary>
        public void Connect(LocationSerializer serializer, Item rootItem)
        {
            if (this.Connected)
            {
                throw new Exception("Still connected");
            }
            this.Serializer = serializer;
            this.Connect(rootItem);
        }
        
        /// <summary>
        /// Requires LocationData; it creates a serializer with the All access role, connects it and
        /// crawls only the root (false is passed for the second Crawl argument), so deeper folders
        /// load on demand.
        /// </summary>
        public void Connect()
        {
            if (this.Connected)
            {
                throw new Exception("Still connected");
            }
            this.Serializer = this.locationData.CreateSerializer(LocationSerializerAccessRole.All);
            this.Serializer.Connect();
            Item rootItem = this.locationData.CreateRootItem();
            // Connect(rootItem) below needs no serializer argument because the field is already
            // set; calling it directly skips the "Still connected" guard. A failed crawl or
            // filtering disconnects again, so a later Connect can retry.
            try
            {
                this.Serializer.Crawl(rootItem, false);
                if (this.EnableFilter == true)
                {
                    rootItem.DoTagFilterRecursively(this.Filters);
                }
            }
            catch
            {
                this.Disconnect();
                throw;
            }
            this.Connect(rootItem);
        }

        /// <summary>
        /// Does nothing when not connected; otherwise closes the serializer and clears the field so
        /// Connect may be called again. DataSource and both check sets are left as they are.
        /// </summary>
        public void Disconnect()
        {
            if (this.Connected)
            {
                if (this.Serializer == null)
                {
                    throw new Exception("Not connected");
                }
                this.Serializer.Disconnect();
                this.Serializer = null;
            }
        }
        
        /// <summary>
        /// Source of the serializer and root item for parameterless Connect, and of the location
        /// type that DeleteSelectedItem checks.
        /// </summary>
        private Location locationData;
        public Location LocationData
        {
            get
            {
                return this.locationData;
            }
            set
            {
                this.locationData = value;
            }
        }
        
        /// <summary>
        /// Works only for FTP locations; other types get a warning and nothing is deleted. With no
        /// selected item nothing happens. For folders the prompt warns that the children go too.
        /// </summary>
        public void DeleteSelectedItem()
        {
            if (this.locationData.LocationType != LocationType.FTPLocation)
            {
                MessageBox.Show("Not supported yet", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Item item = (Item)this.SelectedItem;
            if (item != null)
            {
                string ConfirmationText = "";
                if (item.IsFolderItem == true)
                {
                    ConfirmationText = String.Format("Do you want to delete {0} and all of its children?", item.Fullname);
                }
                else
                {
                    ConfirmationText = String.Format("Do you want to delete {0}?", item.Fullname);
                }
                if ((MessageBox.Show(ConfirmationText, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    this.DoDeleteItem(item);
                }
            }
        }

        /// <summary>
        /// Deletes on the remote side first; if that throws, an error is shown and the tree is not
        /// changed. On success the item is removed from its parent's ChildItems by rebuilding the
        /// array, and the rows are refreshed. Deleting the root clears DataSource. Neither check
        /// set is changed.
        /// </summary>
        private void DoDeleteItem(Item item)
        {
            try
            {
                this.Serializer.Delete(item);
            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format("Unable to delete {0}.\n{1}", item.Fullname, e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Item parent = item.ParentItem;
            if (parent != null)
            {
                List<Item> children = new List<Item>(parent.ChildItems);
                children.Remove(item);
                parent.ChildItems = children.ToArray();
                this.UpdateRows();
            }
            else
            {
                this.DataSource = null;
            }
        }
        
        /// <summary>
        /// Sets the icons, and for folders the open icon, then chooses one style in this order:
        /// Include filter, Exclude filter, then a skip transfer action. For example, an item with
        /// FilterResult.None and action NoAction turns gray, while an Include item stays navy
        /// whatever its action. The new style goes to both even and odd rows, so tagged rows lose
        /// alternate striping.
        /// </summary>
        protected override void OnGetRowData(Infralution.Controls.VirtualTree.Row row, Infralution.Controls.VirtualTree.RowData rowData)
        {
            Item item = (Item)row.Item;
            rowData.Icon = item.ItemIcon;
            if ((row.Item is FolderItem))
            {
                FolderItem folderItem = (FolderItem)row.Item;
                rowData.ExpandedIcon = folderItem.ItemIconFolderOpen;
            }
            if (item.TagFilterResult == FilterResult.Include)
            {
                Infralution.Controls.Style NewStyle = this.CreateIncludeStyle(rowData.EvenStyle);
                rowData.EvenStyle = NewStyle;
                rowData.OddStyle = NewStyle;
            }
            else if (item.TagFilterResult == FilterResult.Exclude)
            {
                Infralution.Controls.Style NewStyle = this.CreateExcludeStyle(rowData.EvenStyle);
                rowData.EvenStyle = NewStyle;
                rowData.OddStyle = NewStyle;
            }
            else if (((item.TagTransferAction == ItemTransferAction.NoAction)
                        || ((item.TagTransferAction == ItemTransferAction.Exclude)
                        || (item.TagTransferAction == ItemTransferAction.Delete))))
            {
                Infralution.Controls.Style NewStyle = this.CreateSkipActionStyle(rowData.EvenStyle);
                rowData.EvenStyle = NewStyle;
                rowData.OddStyle = NewStyle;
            }
        }

        /// <summary>
        /// Loads children lazily: ChildItems of null means the folder has not been crawled yet,
        /// while an empty array means it was crawled and has no children. When a crawl fails or
        /// there is no connection, the method shows a message and returns null. ChildItems then
        /// stays null, so the next request tries again. Non-folders always return null.
        /// </summary>
        protected override System.Collections.IList GetChildrenForRow(Infralution.Controls.VirtualTree.Row row)
        {
            if ((row.Item is Item))
            {
                Item item = (Item)row.Item;
                if (((item.IsFolderItem == true) 
                            && (item.ChildItems == null)))
                {
                    if (this.Connected)
                    {
                        try
                        {
                            this.Serializer.Crawl(item, false);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(String.Format("Unable to get child items of {0}.\n{1}", item.Fullname, e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return null;
                        }
                        // New children take their state from the folder: a checked folder checks
                        // each child not already unchecked, an unchecked folder marks them all
                        // unchecked. Filtering runs after this, so filtered children may still
                        // carry a check name.
                        if (this.dictChecked.ContainsKey(item.Fullname))
                        {
                            this.CheckAllChildItemsIfNotInUncheckList(item);
                        }
                        else
                        {
                            this.AddAllChildItemsToUncheckedList(item);
                        }
                        if (this.EnableFilter == true)
                        {
                            item.DoTagFilterRecursively(this.Filters);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Not connected. Please connect and try again!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return null;
                    }
                }
                if (item.IsFolderItem)
                {
                    return item.ChildItems;
                }
            }
            return null;
        }

        /// <summary>
        /// Lets the control find an item's place by walking ParentItem; anything that is not an
        /// Item has no parent.
        /// </summary>
        protected override object GetParentForItem(object o)
        {
            if ((o is Item))
            {
                Item item = (Item)o;
                return item.ParentItem;
            }
            return null;
        }

        /// <summary>
        /// Returns true only if every loaded descendant's name is in the checked set. A file, an
        /// empty folder or a folder not yet crawled yields true. For example, a folder with
        /// children x (checked) and y (unchecked) returns false as soon as it reaches y.
        /// </summary>
        private bool AllChildItemChecked(Item item)
        {
            if (((item.IsFolderItem == true) 
                        && ((item.ChildItems != null) 
                        && (item.ChildItems.Length > 0))))
            {
                Item[] SubItems = item.ChildItems;
                foreach (Item subItem in SubItems)
                {
                    if ((this.dictChecked.ContainsKey(subItem.Fullname) == false))
                    {
                        return false;
                    }
                    if ((this.AllChildItemChecked(subItem) == false))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Marks every ancestor up to the root as checked and takes it out of the unchecked set.
        /// For example, checking /a/b/c.txt checks /a/b, /a and the root, but leaves the siblings
        /// of c.txt as they were.
        /// </summary>
        private void CheckParentItems(Item item)
        {
            Item p = item.ParentItem;
            while (p != null)
            {    
                if ((this.dictChecked.ContainsKey(p.Fullname) == false))
                {
                    this.dictChecked.Add(p.Fullname, true);
                }
                if ((this.dictUnchecked.ContainsKey(p.Fullname) == true))
                {
                    this.dictUnchecked.Remove(p.Fullname);
                }
                p = p.ParentItem;
            }
        }
        
        /// <summary>
        /// Sets the item and all loaded descendants to bCheck in both sets. Recursion stops at
        /// folders whose ChildItems is null; their children get the folder's state when they are
        /// crawled later. Unchecking never touches ancestors, so a parent stays checked after all
        /// of its children are unchecked.
        /// </summary>
        private void CheckUncheckItemAndChildItems(Item item, bool bCheck)
        {
            if (bCheck == true)
            {
                if ((this.dictChecked.ContainsKey(item.Fullname) == false))
                {
                    this.dictChecked.Add(item.Fullname, true);
                }
                if ((this.dictUnchecked.ContainsKey(item.Fullname) == true))
                {
                    this.dictUnchecked.Remove(item.Fullname);
                }
            }
            else
            {
                if ((this.dictChecked.ContainsKey(item.Fullname) == true))
                {
                    this.dictChecked.Remove(item.Fullname);
                }
                if ((this.dictUnchecked.ContainsKey(item.Fullname) == false))
                {
                    this.dictUnchecked.Add(item.Fullname, true);
                }
            }
            if (((item.IsFolderItem == true) 
                        && ((item.ChildItems != null) 
                        && (item.ChildItems.Length > 0))))
            {
                Item[] SubItems = item.ChildItems;
                foreach (Item subItem in SubItems)
                {
                    if (bCheck == true)
                    {
                        if ((this.dictChecked.ContainsKey(subItem.Fullname) == false))
                        {
                            this.dictChecked.Add(subItem.Fullname, true);
                        }
                        if ((this.dictUnchecked.ContainsKey(subItem.Fullname) == true))
                        {
                            this.dictUnchecked.Remove(subItem.Fullname);
                        }
                    }
                    else
                    {
                        if ((this.dictChecked.ContainsKey(subItem.Fullname) == true))
                        {
                            this.dictChecked.Remove(subItem.Fullname);
                        }
                        if ((this.dictUnchecked.ContainsKey(subItem.Fullname) == false))
                        {
                            this.dictUnchecked.Add(subItem.Fullname, true);
                        }
                    }
                    this.CheckUncheckItemAndChildItems(subItem, bCheck);
                }
            }
        }
        
        /// <summary>
        /// Descends only through children that are not unchecked, so an unchecked child shields its
        /// whole subtree. For example, with the root checked and child B unchecked, nothing under B
        /// is added, even items that were never listed.
        /// </summary>
        private void CheckAllChildItemsIfNotInUncheckList(Item item)
        {
            if (((item.IsFolderItem == true) 
                        && ((item.ChildItems != null) 
                        && (item.ChildItems.Length > 0))))
            {
                Item[] SubItems = item.ChildItems;
                foreach (Item subItem in SubItems)
                {
                    if ((this.dictUnchecked.ContainsKey(subItem.Fullname) == false))
                    {
                        if ((this.dictChecked.ContainsKey(subItem.Fullname) == false))
                        {
                            this.dictChecked.Add(subItem.Fullname, true);
                        }
                        this.CheckAllChildItemsIfNotInUncheckList(subItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds every loaded descendant to the unchecked set without removing any name from the
        /// checked set, so a name may end up in both.
        /// </summary>
        private void AddAllChildItemsToUncheckedList(Item item)
        {
            if (((item.IsFolderItem == true) 
                        && ((item.ChildItems != null) 
                        && (item.ChildItems.Length > 0))))
            {
                Item[] SubItems = item.ChildItems;
                foreach (Item subItem in SubItems)
                {
                    if ((this.dictUnchecked.ContainsKey(subItem.Fullname) == false))
                    {
                        this.dictUnchecked.Add(subItem.Fullname, true);
                    }
                    this.AddAllChildItemsToUncheckedList(subItem);
                }
            }
        }
        
        /// <summary>
        /// For the checkbox column, the value is true when the name is in the checked set. Rows
        /// with any filter result, or all rows when check selection is off, get no editor so they
        /// cannot be toggled. Other columns use the base data. The style then follows the same
        /// order as in OnGetRowData.
        /// </summary>
        protected override void OnGetCellData(Infralution.Controls.VirtualTree.Row row, Infralution.Controls.VirtualTree.Column column, Infralution.Controls.VirtualTree.CellData cellData)
        {
            Item item = (Item)row.Item;
            if (item == null)
            {
                return;
            }
            if (column.Name.Equals("columnChecked"))
            {
				Log.Enter();
                if (this.EnableCheckSelection == true)
                {
                    if (item.TagFilterResult != FilterResult.None)
                    {
                        cellData.Editor = null;
                    }
                    else
                    {
                        if (this.dictChecked.ContainsKey(item.Fullname))
                        {
                            cellData.Value = true;
                        }
                        else
                        {
                            cellData.Value = false;
                        }
                    }
                }
                else
                {
                    cellData.Editor = null;
                }
            }
            else
            {
                base.OnGetCellData(row, column, cellData);
            }
            if (item.TagFilterResult == FilterResult.Include)
            {
                Infralution.Controls.Style NewStyle = this.CreateIncludeStyle(cellData.EvenStyle);
                cellData.EvenStyle = NewStyle;
                cellData.OddStyle = NewStyle;
            }
            else if (item.TagFilterResult == FilterResult.Exclude)
            {
                Infralution.Controls.Style NewStyle = this.CreateExcludeStyle(cellData.EvenStyle);
                cellData.EvenStyle = NewStyle;
                cellData.OddStyle = NewStyle;
            }
            else if (item.TagTransferAction == ItemTransferAction.NoAction
                        || item.TagTransferAction == ItemTransferAction.Exclude
                        || item.TagTransferAction == ItemTransferAction.Delete)
            {
                Infralution.Controls.Style NewStyle = this.CreateSkipActionStyle(cellData.EvenStyle);
                cellData.EvenStyle = NewStyle;
                cellData.OddStyle = NewStyle;
            }
            
        }
        
        /// <summary>
        /// Supplies LocationExplorerVirtualTreeRowWidget for every row of this tree.
        /// </summary>
        protected override Infralution.Controls.VirtualTree.RowWidget CreateRowWidget(Infralution.Controls.VirtualTree.PanelWidget panelWidget, Infralution.Controls.VirtualTree.Row row)
        {
			return new LocationExplorerVirtualTreeRowWidget(panelWidget, row);
        }
        
        /// <summary>
        /// Checking marks the ancestors first and then the item and its loaded descendants.
        /// Unchecking affects only the item and its descendants. Rows with a filter result are
        /// refused with a warning, and false is returned. UpdateRows is needed because the change
        /// also alters rows other than the one edited.
        /// </summary>
        protected override bool SetValueForCell(Infralution.Controls.VirtualTree.Row row, Infralution.Controls.VirtualTree.Column column, object oldValue, object newValue)
        {
            if (column.Name.Equals("columnChecked"))
            {
                Item item = (Item)row.Item;
                if (item.TagFilterResult == FilterResult.None)
                {
                    bool check = (bool)newValue;
                    if (check == true)
                    {
                        this.CheckParentItems(item);
                    }
                    this.CheckUncheckItemAndChildItems(item, check);
                    this.UpdateRows();
                    return true;
                }
                else
                {
                    MessageBox.Show("This item is currently affected by filter and cannot be checked/unchecked", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                return base.SetValueForCell(row, column, oldValue, newValue);
            }
        }
    }
    
    /// <summary>
    /// Custom widget to implement customized drawing of the job source column cell
    /// </summary>
    public class JobCellWidgetSourceColumn : VirtualTreeCellWidgetIconText
    {
        /// <summary>
        /// Draws a job's source location as its image and name; both getters cast Row.Item to Job.
        /// </summary>
        public JobCellWidgetSourceColumn(Infralution.Controls.VirtualTree.RowWidget rowWidget
                    , Infralution.Controls.VirtualTree.Column column) : 
                base(rowWidget, column)
        {
        }

        protected override System.Drawing.Image GetImage()
        {
            Job jobData = (Job)this.Row.Item;
            return jobData.SourceLocationImage;
        }
            
        protected override string GetText()
        {
            Job jobData = (Job)this.Row.Item;
            return jobData.SourceLocationName;
        }

        /// <summary>
        /// Custom drawing is turned on only when the row item is a Job; other rows keep the default
        /// drawing.
        /// </summary>
        protected override bool DoCustomizeDrawing()
        {
            if ((this.Row.Item is Job))
            {
                return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Utilities required by fbackup app
    /// </summary>
    public class FileBackupJobSimulationUtil
    {
        /// <summary>
        /// Both location ids must be set before anything runs; a missing one shows a warning and
        /// returns. The simulation runs inside the progress dialog, and any result other than
        /// Cancel opens the result form modally, disposing it once it closes. On Cancel, an
        /// exception result is shown to the user and an aborted run is only logged. Any other
        /// result throws and ends in the outer catch, like any other failure, where it is logged
        /// and shown as a simulation error.
        /// </summary>
        public static void DoSimulation(Form parentForm, FileBackupJob JobData)
        {
            if (JobData.SourceLocationId == null)
            {
                MessageBox.Show("Source location not selected yet", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (JobData.TargetLocationId == null)
            {
                MessageBox.Show("Target location not selected yet", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                Item rootItem = null;
                NorreLix.LongProcessDialog LongProcessDialog = new NorreLix.LongProcessDialog();
                LongProcessDialog.Message = "Please wait while populating items...";
                LongProcessDialog.Text = "Populating...";
                // The delegate writes rootItem through the closure, and the value is read only
                // after ShowDialog returns.
                LongProcessDialog.DoProc = delegate()
                {
                    rootItem = JobData.Simulation();
                };
                if ((LongProcessDialog.ShowDialog(parentForm) != DialogResult.Cancel))
                {
                    FileBackupJobSimulationForm simulationForm = new FileBackupJobSimulationForm();
                    simulationForm.JobData = JobData;
                    simulationForm.RootItem = rootItem;
                    simulationForm.ShowDialog(parentForm);
                    simulationForm.Dispose();
                }
                else
                {
                    if (LongProcessDialog.Result == LongProcessDialogResult.Exception)
                    {
                        MessageBox.Show(LongProcessDialog.ErrorMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (LongProcessDialog.Result == LongProcessDialogResult.Aborted)
                    {
                        Log.Normal("Aborted File Backup Job Simulation.");
                    }
                    else
                    {
                        throw new Exception("Invalid Long Process Dialog Result.");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                MessageBox.Show("Simulation error: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
    
}
