/*
 * Shows backup locations as a tree in which folders (LocationGroup) hold other locations, and lets
 * the user add, rename or edit, delete, browse and drag them. Top-level locations live in
 * listLocations, which is the tree's data source, while nested ones live in their parent's child
 * collection; the row binding reads Name, Childs and Parent from each item. Ordinary locations are
 * created, edited and deleted through the host-supplied NewProc, ModifyProc and DeleteProc
 * delegates, while folders are handled here through LocationGroupForm and stored with
 * LocationFactory. After each change the affected list is re-sorted and UpdateRows is called so
 * the tree shows it. InitialLoad builds the tree, LoadRowExpandStatus then restores the saved
 * expand state, and SaveRowExpandStatus writes it back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.App;
using Miritix.Backup.Core;
using GalraVex;

namespace Miritix.Backup.App
{
    #region LocationView
    public partial class LocationView : UserControl
    {
        /// <summary>
        /// Host-supplied callbacks: NewProc returns the new Location or null when nothing was
        /// created, and ModifyProc and DeleteProc return true when the change was made. If one is
        /// left null, the matching action does nothing for non-folder locations.
        /// </summary>
        public LocationViewNewProc NewProc;
        public LocationViewModifyProc ModifyProc;
        public LocationViewDeleteProc DeleteProc;
        /// <summary>
        /// These three events are raised only from the callback paths: adding, renaming or deleting
        /// a folder raises none of them.
        /// </summary>
        public event LocationViewEventHandler Modified;
        public event LocationViewEventHandler Deleted;
        public event LocationViewEventHandler Added;
        /// <summary>
        /// SelectedDataChanged fires on every tree selection change and SelectedDataDoubleClick on
        /// a double click with a selection; both pass null as the event args.
        /// </summary>
        public event EventHandler SelectedDataChanged;
        public event EventHandler SelectedDataDoubleClick;

        /// <summary>
        /// Holds only the top-level locations and is the tree's DataSource; children are held in
        /// their parent's collection, not here. Changes to this list show in the tree only after
        /// UpdateRows.
        /// </summary>
        private List<Location> listLocations;

        private bool bDoModifyButtonClickWhenDoubleClick = true;

        /// <summary>
        /// Do the modify button click method if the ContentView was 
        /// double clicked. Default is true.
        /// </summary>
        public bool DoModifyButtonClickWhenDoubleClick
        {
            get { return bDoModifyButtonClickWhenDoubleClick; }
            set { bDoModifyButtonClickWhenDoubleClick = value; }
        }

        /// <summary>
        /// Mirrors the tree selection and is refreshed in virtualTree_SelectionChanged; the setter
        /// only stores the value and does not move the tree selection, which
        /// EnsureSelectedDataSelectedAndVisible does.
        /// </summary>
        Location selectedData;
        /// <summary>
        /// Gets or sets the selected Location object
        /// </summary>
        public Location SelectedData
        {
            get { return selectedData; }
            set { selectedData = value; }
        }

        public LocationView()
        {
            InitializeComponent();

            // Routes cell creation through CreateCellWidget so the Name column gets its own widget
            // type.
            virtualTree.CellWidgetCreator = new CellWidgetCreator(CreateCellWidget);
            listLocations = new List<Location>();
            virtualTree.DataSource = listLocations;
        }

        /// <summary>
        /// The tree calls this for each cell; the column is matched by its designer Name
        /// "columnName", so renaming that column in the designer makes it fall back to a plain
        /// CellWidget.
        /// </summary>
        CellWidget CreateCellWidget(RowWidget rowWidget, Column column)
        {
            if (column.Name.Equals("columnName"))
            {
                return new LocationCellWidgetNameColumn(rowWidget, column);
            }
            return new CellWidget(rowWidget, column);
        }


        /// <summary>
        /// Links the given locations to their parents through LocationFactory, checks that each
        /// link agrees with ParentLocationId, then puts roots into listLocations and children into
        /// their parent's collection. Throws if a location names a parent id but got no Parent
        /// object, or has a Parent but no parent id; for example ParentLocationId "A" with Parent
        /// null throws.
        /// </summary>
        public void InitialLoad(Location[] locations)
        {
            // build parent-child relationship
            LocationFactory.BuildLocationRelationship(locations);

            Location loc;

            foreach (Location location in locations)
            {
                if (!string.IsNullOrEmpty(location.ParentLocationId) && location.Parent == null)
                {
                    throw new Exception("Internal error: ParnetLocationId != null, but Parenet is null. parent LocationId=" + location.ParentLocationId);
                }

                if (string.IsNullOrEmpty(location.ParentLocationId) && location.Parent != null)
                {
                    throw new Exception("Internal error: ParnetLocationId == null, but Parenet is not null. parent LocationId=" + location.Parent.ParentLocationId);
                }

                // Each list is sorted after every add, so it is in order once the loop ends
                // whatever order the input had.
                if (location.Parent == null)
                {
                    listLocations.Add(location);
                    listLocations.Sort();
                }
                else
                {
                    loc = location.Parent;
                    loc.Add(location);
                    loc.Sort();
                }
            }

            virtualTree.UpdateRows();
        }

        /// <summary>
        /// Asks the host for a new location; if a folder is selected the new location is nested in
        /// it and its parent link is stored, otherwise it goes to the top level. It then raises
        /// Added and selects the new item.
        /// </summary>
        public void NewLocationWizard()
        {
            if (NewProc != null)
            {
                Location newLocation = NewProc();
                if (newLocation != null)
                {
                    // A selected non-folder location does not count as a parent: the new location
                    // then goes to the top level.
                    if (virtualTree.SelectedItem != null
                        && virtualTree.SelectedItem is LocationGroup)
                    {
                        Location p = ((Location)virtualTree.SelectedItem);
                        newLocation.Parent = p;
                        newLocation.ParentLocationId = p.LocationId;
                        newLocation.Parent.Add(newLocation);
                        newLocation.Parent.Sort();
                        // NewProc has already stored the row, so the folder is stored here.
                        LocationFactory.UpdateLocation(newLocation);
                    }
                    else
                    {
                        listLocations.Add(newLocation);
                        listLocations.Sort();
                    }

                    virtualTree.UpdateRows();
                    OnAdded(newLocation);
                    // Selection is set after UpdateRows so the tree already has a row for the new
                    // item.
                    virtualTree.SelectedItem = newLocation;
                }
            }
        }

        /// <summary>
        /// Prompts for a folder name; on OK creates a group through LocationFactory, nests it under
        /// the selected folder if there is one, stores it, and sorts the list it landed in. Cancel
        /// leaves everything unchanged.
        /// </summary>
        public void NewLocationGroup()
        {
            LocationGroupForm dlg = new LocationGroupForm();
            dlg.Text = "New folder...";

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                LocationGroup newLocationGroup = (LocationGroup)LocationFactory.CreateNewLocation(LocationType.LocationGroup);
                newLocationGroup.CustomizedName = dlg.FolderName;

                if (virtualTree.SelectedItem != null
                    && virtualTree.SelectedItem is LocationGroup)
                {
                    LocationGroup p = (LocationGroup)virtualTree.SelectedItem;
                    newLocationGroup.ParentLocationId = p.LocationId;
                    newLocationGroup.Parent = p;

                    // The parent link and parent id are set before AddLocation, so the folder is
                    // stored already pointing at its parent.
                    p.Add(newLocationGroup);
                }

                LocationFactory.AddLocation(newLocationGroup);

                // An empty parent id means the folder was created at the top level and must go
                // into listLocations.
                if (string.IsNullOrEmpty(newLocationGroup.ParentLocationId))
                {
                    listLocations.Add(newLocationGroup);
                    listLocations.Sort();
                }
                else
                {
                    newLocationGroup.Parent.Sort();
                }
                
                virtualTree.UpdateRows();

                // FindRow is called after UpdateRows so the new folder has a row; EnsureVisible
                // brings it into view even when created inside a collapsed parent.
                Row expandRow = virtualTree.FindRow(newLocationGroup);
                expandRow.EnsureVisible();

                virtualTree.SelectedItem = newLocationGroup;
            }
        }

        /// <summary>
        /// Folders are renamed here with LocationGroupForm; any other location is passed to
        /// ModifyProc. Nothing happens when there is no selection.
        /// </summary>
        public void ModifyLocation()
        {
            if (virtualTree.SelectedItem == null)
                return;

            if (virtualTree.SelectedItem is LocationGroup)
            {
                LocationGroup group = (LocationGroup)virtualTree.SelectedItem;
                LocationGroupForm dlg = new LocationGroupForm();
                dlg.Text = "Rename folder...";
                dlg.FolderName = group.CustomizedName;

                // The transaction is opened before the dialog so each outcome closes it: OK
                // commits and then stores the group, Cancel rolls it back.
                group.BeginTransaction();

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    group.CustomizedName = dlg.FolderName;

                    group.CommitTransaction();

                    LocationFactory.UpdateLocation(group);

                    // The renamed item is re-sorted within whichever list holds it, its parent's
                    // children or the top-level list, since the new name can change its place.
                    if (group.Parent != null)
                    {
                        group.Parent.Sort();
                    }
                    else
                    {
                        listLocations.Sort();
                    }

                    virtualTree.UpdateRows();
                    Row expandRow = virtualTree.FindRow(group);
                    expandRow.EnsureVisible();
                    virtualTree.SelectedItem = group;
                }
                else
                {
                    group.RollbackTransaction();
                }
            }
            else if (ModifyProc != null)
            {
                // Uses SelectedData rather than the tree's SelectedItem; the two agree after each
                // SelectionChanged.
                Location modifiedLocation = SelectedData;
                if (modifiedLocation != null)
                {
                    bool bModified = ModifyProc(modifiedLocation);

                    // When ModifyProc returns false, nothing is re-sorted and Modified is not
                    // raised.
                    if (bModified)
                    {
                        if (modifiedLocation.Parent != null)
                        {
                            modifiedLocation.Parent.Sort();
                        }
                        else
                        {
                            listLocations.Sort();
                        }

                        virtualTree.UpdateRows();
                        OnModified(modifiedLocation);
                    }
                }
            }
        }

        /// <summary>
        /// A folder is deleted only when it has no children; a non-empty folder gets a warning and
        /// nothing changes. An empty folder is removed from storage by id first, then from its
        /// list. Other locations are passed to DeleteProc.
        /// </summary>
        public void DeleteLocation()
        {
            if (virtualTree.SelectedItem == null)
                return;

            if (virtualTree.SelectedItem is LocationGroup)
            {
                LocationGroup group = (LocationGroup)virtualTree.SelectedItem;
                if (group.Childs.Count == 0)
                {
                    LocationFactory.DeleteLocation(group.LocationId);
                }
                else
                {
                    MessageBox.Show("The folder is not empty. Please delete all of its contents and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (group.Parent == null)
                {
                    // The index is taken before removal so the next selection is chosen relative
                    // to where the removed item was; a result of -1 leaves no new selection.
                    int index = listLocations.IndexOf(group);
                    listLocations.Remove(group);
                    virtualTree.UpdateRows();

                    // auto selected the next item
                    int nextIndex = ListUtil.GetNextSelectedIndex(index, listLocations.Count);

                    if (nextIndex != -1)
                    {
                        virtualTree.SelectedItem = listLocations[nextIndex];
                    }
                }
                else
                {
                    group.Parent.Remove(group);
                    virtualTree.UpdateRows();
                    // After removal from a folder, that parent folder becomes the selection.
                    virtualTree.SelectedItem = group.Parent;
                }
            }
            else if (DeleteProc != null)
            {
                Location deletedLocation = SelectedData;
                if (deletedLocation != null)
                {
                    bool bDeleted = DeleteProc(deletedLocation);

                    if (bDeleted)
                    {
                        if (deletedLocation.Parent == null)
                        {
                            int index = listLocations.IndexOf(deletedLocation);
                            listLocations.Remove(deletedLocation);
                            virtualTree.UpdateRows();
                            // Deleted is raised after the tree is refreshed and before the next
                            // item is selected.
                            OnDeleted(deletedLocation);

                            // auto selected the next item
                            int nextIndex = ListUtil.GetNextSelectedIndex(index, listLocations.Count);

                            if (nextIndex != -1)
                            {
                                virtualTree.SelectedItem = listLocations[nextIndex];
                            }
                        }
                        else
                        {
                            deletedLocation.Parent.Remove(deletedLocation);
                            virtualTree.UpdateRows();

                            OnDeleted(deletedLocation);

                            virtualTree.SelectedItem = deletedLocation.Parent;
                        }
                    }
                }
            }
        }

        #region Button Events
        /// <summary>
        /// Opens LocationExplorerForm modally over the parent form for the selected location; the
        /// button is only enabled for non-folder selections.
        /// </summary>
        private void toolStripButtonBrowse_Click(object sender, EventArgs e)
        {
            if (virtualTree.SelectedItem != null)
            {
                Location p = ((Location)virtualTree.SelectedItem);

                LocationExplorerForm explorerForm = new LocationExplorerForm();
                explorerForm.LocationData = p;
                explorerForm.ShowDialog(this.ParentForm);
            }
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            NewLocationWizard();
        }

        private void toolStripButtonModify_Click(object sender, EventArgs e)
        {
            ModifyLocation();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteLocation();
        }

        #endregion

        #region VirtualTree Events
        /// <summary>
        /// The selected item is cast to Location, giving null when nothing is selected. Delete and
        /// Modify enable for any selection; Browse only for a location that is not a folder.
        /// </summary>
        private void virtualTree_SelectionChanged(object sender, EventArgs e)
        {
            selectedData = (Location)virtualTree.SelectedItem;

            if (this.SelectedDataChanged != null)
            {
                this.SelectedDataChanged(this, null);                
            }

            // update button enable/disable status
            toolStripButtonDelete.Enabled = (selectedData != null);
            toolStripButtonModify.Enabled = (selectedData != null);
            toolStripButtonBrowse.Enabled = ((selectedData != null) && !(selectedData is LocationGroup));
        }

        /// <summary>
        /// SelectedDataDoubleClick is raised first; then, for non-folders only and when
        /// DoModifyButtonClickWhenDoubleClick is true, ModifyLocation runs as if Modify were
        /// clicked.
        /// </summary>
        private void virtualTree_DoubleClick(object sender, EventArgs e)
        {
            if (this.SelectedData != null)
            {
                if (this.SelectedDataDoubleClick != null)
                {
                    this.SelectedDataDoubleClick(this, null);
                }

                if (!(SelectedData is LocationGroup))
                {
                    if (bDoModifyButtonClickWhenDoubleClick)
                    {
                        ModifyLocation();
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handlers receive this view and the affected Location, in that order.
        /// </summary>
        protected void OnAdded(Location data)
        {
            EventUtil.FireEventSync(Added, new object[] { this, data });
        }

        protected void OnModified(Location data)
        {
            EventUtil.FireEventSync(Modified, new object[] { this, data });
        }

        protected void OnDeleted(Location data)
        {
            EventUtil.FireEventSync(Deleted, new object[] { this, data });
        }
        #endregion

        /// <summary>
        /// Keeps the single Name column 24 pixels narrower than the control: at the designer width
        /// of 424 this gives 400, the column's initial width.
        /// </summary>
        private void virtualTree_SizeChanged(object sender, EventArgs e)
        {
            columnName.Width = this.Width - 24;
        }

        /// <summary>
        /// Gives the tree input focus when the control first loads.
        /// </summary>
        private void LocationView_Load(object sender, EventArgs e)
        {
            virtualTree.Focus();
        }

        private void toolStripSeparator1_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonNewLocationGroup_Click(object sender, EventArgs e)
        {
            NewLocationGroup();
        }

        /// <summary>
        /// Expanded tracks the live tree state. ExpandedStatus is written from it only by
        /// SaveRowExpandStatus.
        /// </summary>
        private void virtualTree_RowCollapse(object sender, RowEventArgs e)
        {
            // Only folders record their state; plain location rows are ignored.
            if ((e.Row.Item != null)
                && (e.Row.Item is LocationGroup))
            {
                Location group = (Location)e.Row.Item;
                group.Expanded = false;
            }
        }

        private void virtualTree_RowExpand(object sender, RowEventArgs e)
        {
            if ((e.Row.Item != null)
                && (e.Row.Item is LocationGroup))
            {
                Location group = (Location)e.Row.Item;
                group.Expanded = true;
            }
        }

        /// <summary>
        /// Every drag reports Move; where it may land is decided in
        /// virtualTree_GetAllowedRowDropLocations.
        /// </summary>
        private void virtualTree_GetRowDropEffect(object sender, GetRowDropEffectEventArgs e)
        {
            e.DropEffect = DragDropEffects.Move;
        }

        private void virtualTree_GetAllowRowDrag(object sender, GetAllowRowDragEventArgs e)
        {
            e.AllowDrag = true;
        }

        /// <summary>
        /// Only the first dragged row is checked. Dropping onto the item itself or onto any of its
        /// descendants is refused, since either would make the item its own ancestor. Folders
        /// accept a drop on the row or above it, plain locations only above; below-row drops are
        /// never offered here.
        /// </summary>
        private void virtualTree_GetAllowedRowDropLocations(object sender, GetAllowedRowDropLocationsEventArgs e)
        {
            Row[] rows = (Row[])e.Data.GetData(typeof(Row[]));
            if ((rows != null) && (rows.Length > 0))
            {
                Row draggingrow = rows[0];
                if ((draggingrow.Item is Location)
                    && (e.Row.Item is Location))
                {
                    Location dropLocation = (Location)e.Row.Item;
                    Location draggingLocation = (Location)draggingrow.Item;

                    // can't drop into self
                    if (Object.ReferenceEquals(draggingLocation, dropLocation))
                    {
                        e.AllowedDropLocations = RowDropLocation.None;
                        return;
                    }

                    // can't drop into own child or any deeper descendant
                    for (Location ancestor = dropLocation.Parent; ancestor != null; ancestor = ancestor.Parent)
                    {
                        if (Object.ReferenceEquals(draggingLocation, ancestor))
                        {
                            e.AllowedDropLocations = RowDropLocation.None;
                            return;
                        }
                    }

                    if (dropLocation.IsLocationGroup)
                    {
                        e.AllowedDropLocations = RowDropLocation.OnRow | RowDropLocation.AboveRow;
                    }
                    else
                    {
                        e.AllowedDropLocations = RowDropLocation.AboveRow;
                    }

                    return;
                }
            }

            // Drags that are not a Location over a Location row get no drop location.
            e.AllowedDropLocations = RowDropLocation.None;
        }

        /// <summary>
        /// Re-parents the dragged location by target and position, stores the change with
        /// UpdateLocation, re-sorts, refreshes, and selects the moved item. Dropping on a folder
        /// makes it the parent; dropping above or below takes the target's parent, or the top level
        /// when the target has none.
        /// </summary>
        private void virtualTree_RowDrop(object sender, RowDropEventArgs e)
        {
            Row[] rows = (Row[])e.Data.GetData(typeof(Row[]));
            if ((rows != null) && (rows.Length > 0))
            {
                Row draggingrow = rows[0];
                if ((draggingrow.Item is Location)
                    && (e.Row.Item is Location))
                {
                    Location dropLocation = (Location)e.Row.Item;
                    Location draggingLocation = (Location)draggingrow.Item;

                    if (dropLocation is LocationGroup)
                    {
                        if (e.DropLocation == RowDropLocation.OnRow)
                        {
                            // A top-level item is taken out of listLocations first because it will
                            // either be nested or added back further down.
                            if (draggingLocation.Parent == null)
                            {
                                listLocations.Remove(draggingLocation);
                            }
                            draggingLocation.Parent = dropLocation;
                            draggingLocation.ParentLocationId = dropLocation.LocationId;
                            LocationFactory.UpdateLocation(draggingLocation);
                        }
                        else if ((e.DropLocation == RowDropLocation.AboveRow) || (e.DropLocation == RowDropLocation.BelowRow))
                        {
                            if (draggingLocation.Parent == null)
                            {
                                listLocations.Remove(draggingLocation);
                            }
                            draggingLocation.Parent = dropLocation.Parent;
                            if (dropLocation.Parent != null)
                            {
                                draggingLocation.ParentLocationId = dropLocation.Parent.LocationId;
                                draggingLocation.Parent = dropLocation.Parent;
                            }
                            else
                            {
                                // A target at the top level puts the item back into listLocations
                                // with a null parent id.
                                draggingLocation.ParentLocationId = null;
                                draggingLocation.Parent = null;
                                listLocations.Add(draggingLocation);
                            }

                            LocationFactory.UpdateLocation(draggingLocation);
                        }
                        else
                        {
                            throw new Exception("Internal error: DropLocation=" + e.DropLocation);
                        }

                    }
                    else
                    {
                        if (e.DropLocation == RowDropLocation.OnRow)
                        {
                            // Drop locations for plain locations never include OnRow, so this
                            // branch is not expected to run.
                            throw new Exception("Internal error: only LocationGroup can accept drops");
                        }
                        else if ((e.DropLocation == RowDropLocation.AboveRow) || (e.DropLocation == RowDropLocation.BelowRow))
                        {
                            if (draggingLocation.Parent == null)
                            {
                                listLocations.Remove(draggingLocation);
                            }
                            if (dropLocation.Parent != null)
                            {
                                draggingLocation.ParentLocationId = dropLocation.Parent.LocationId;
                                draggingLocation.Parent = dropLocation.Parent;
                            }
                            else
                            {
                                listLocations.Add(draggingLocation);
                                draggingLocation.ParentLocationId = null;
                                draggingLocation.Parent = null;
                            }

                            LocationFactory.UpdateLocation(draggingLocation);
                        }
                        else
                        {
                            throw new Exception("Internal error: DropLocation=" + e.DropLocation);
                        }
                    }

                    // Both the top-level list and the target's parent list are sorted, and the
                    // tree refreshed before FindRow so the moved item has a row.
                    listLocations.Sort();
                    if (dropLocation.Parent != null)
                    {
                        dropLocation.Parent.Sort();
                    }
                    virtualTree.UpdateRows();
                    Row expandRow = virtualTree.FindRow(draggingLocation);
                    expandRow.EnsureVisible();
                    virtualTree.SelectedItem = draggingLocation;
                }
            }
        }

        /// <summary>
        /// Recursively expands the rows of folders whose Expanded flag is set, descending only
        /// through sub-folders. The rows must already exist, so UpdateRows must have run.
        /// </summary>
        private void ExpandRow(Location g)
        {
            if (g is LocationGroup)
            {
                if (g.Expanded)
                {
                    virtualTree.FindRow(g).Expand();
                }

                if (g.Childs.Count > 0)
                {
                    foreach (Location gx in g.Childs)
                    {
                        if (gx is LocationGroup)
                        {
                            ExpandRow(gx);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies expand state between the stored ExpandedStatus and the live Expanded flag for a
        /// folder and all nested folders. With bReverse false, ExpandedStatus is copied into
        /// Expanded; with true, Expanded is copied into ExpandedStatus, and with updateDb each
        /// folder whose value actually changed is stored, so unchanged folders cause no write.
        /// </summary>
        private void ExpandStatusToExpanded(Location g, bool bReverse, bool updateDb)
        {
            if (!(g is LocationGroup))
            {
                return;
            }

            if (!bReverse)
            {
                g.Expanded = g.ExpandedStatus;
            }
            else
            {
                if (g.ExpandedStatus != g.Expanded)
                {
                    g.ExpandedStatus = g.Expanded;

                    if (updateDb)
                    {
                        LocationFactory.UpdateLocation(g);
                    }
                }
            }

            if (g.Childs.Count > 0)
            {
                Location loc;
                foreach (Object obj in g.Childs)
                {
                    if (obj is Location)
                    {
                        loc = (Location)obj;

                        if (loc is LocationGroup)
                        {
                            ExpandStatusToExpanded(loc, bReverse, updateDb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies SelectedData to the tree by selecting its row and scrolling it into view;
        /// does nothing when SelectedData is null.
        /// </summary>
        public void EnsureSelectedDataSelectedAndVisible()
        {
            if (selectedData != null)
            {
                Row row = virtualTree.FindRow(selectedData);
                row.Selected = true;
                row.EnsureVisible();
            }
        }

        /// <summary>
        /// For each top-level folder, first restores Expanded from the stored status for the whole
        /// subtree, then expands the matching rows; needs the rows built by InitialLoad.
        /// </summary>
        public void LoadRowExpandStatus()
        {
            Location loc;

            foreach (Object obj in listLocations)
            {
                if (obj is Location)
                {
                    loc = (Location)obj;

                    if (loc is LocationGroup)
                    {
                        ExpandStatusToExpanded(loc, false,false);
                        ExpandRow(loc);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the live expand state of every folder tree under the top level into
        /// ExpandedStatus, storing only the folders whose state changed.
        /// </summary>
        public void SaveRowExpandStatus()
        {
            Location loc;

            foreach (Object obj in listLocations)
            {
                if (obj is Location)
                {
                    loc = (Location)obj;

                    if (loc is LocationGroup)
                    {
                        ExpandStatusToExpanded(loc, true, true);
                    }
                }
            }
        }
    }
    #endregion
}
