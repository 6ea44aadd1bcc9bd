/*
 * Wraps a LocationExplorerVirtualTree that lists Item objects as a tree, finding each row's
 * children and parent through the ChildItems and ParentItem properties. Most members pass straight
 * through to the tree. The filter and action flags also show or hide their matching column, and
 * Disconnect clears the tree's data source first. A selection change in the tree is copied into
 * SelectedItem, which raises SelectedItemChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Miritix.Backup.App.Properties;
using GalraVex;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Location Explorer View (hierarchy tree view of items).
    /// </summary>
    public class LocationExplorerView : UserControl
    {
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Last item selected in the tree; it is set only through the SelectedItem property.
        /// </summary>
        private Item selectedItem;
        
        private System.ComponentModel.IContainer components;

        private LocationExplorerVirtualTree virtualTree;
        private Column columnName;
        private Column columnUnixLink;
        private Column columnSize;
        private Column columnLastModified;
        private Column columnUnixPermission;
        private Column columnMD5;
        private ObjectRowBinding objectRowBindingItem;
        private CellEditor cellEditorChecked;
        private CheckBox checkBox1;
        private Column columnChecked;
        private Column columnItemFilteredResult;
        private Column columnAction;

        #region Constructors
        
        public LocationExplorerView()
        {
            InitializeComponent();

            // The Filtered? column stays hidden until EnableFilter turns it on.
            this.columnItemFilteredResult.Active = false;
        }
        #endregion

        #region Members : Properties

        public Item SelectedItem
        {
            get { return this.selectedItem; }
            set 
            {
                this.selectedItem = value;
                // Raised on every assignment, even when the same item is set again, with this
                // control as sender and a null argument.
                EventUtil.FireEventSync(SelectedItemChanged, new object[] { this, null });
            }
        }

        public Filter[] Filters
        {
            get { return this.virtualTree.Filters; }
            set { this.virtualTree.Filters = value; }
        }

        public bool EnableFilter
        {
            get { return this.virtualTree.EnableFilter; }
            set 
            { 
                this.virtualTree.EnableFilter = value;
                // The Filtered? column is shown exactly when filtering is on.
                this.columnItemFilteredResult.Active = value;
            }
        }

        public void DeleteSelectedItem()
        {
            this.virtualTree.DeleteSelectedItem();
        }

        public bool EnableActionColumn
        {
            get { return this.virtualTree.EnableActionColumn; }
            set 
            {
                this.virtualTree.EnableActionColumn = value;
                // The Action column follows this flag in the same way; both columns start hidden.
                this.columnAction.Active = value;
            }
        }

        public bool EnableCheckSelection
        {
            get { return this.virtualTree.EnableCheckSelection; }
            set { this.virtualTree.EnableCheckSelection = value; }
        }

        #endregion

        #region Members : Methods

        public bool Connected
        {
            get { return this.virtualTree.Connected; }
        }

        public void Connect()
        {
            this.virtualTree.Connect();
        }

        public void Connect(LocationSerializer serializer, Item rootItem)
        {
            this.virtualTree.Connect(serializer, rootItem);
        }

        public void Connect(Item rootItem)
        {
            this.virtualTree.Connect(rootItem);
        }

        public void Disconnect()
        {
            // The data source is detached before the tree's own Disconnect runs.
            this.virtualTree.DataSource = null;
            this.virtualTree.Disconnect();
        }

        public Location LocationData
        {
            get { return this.virtualTree.LocationData; }
            set { this.virtualTree.LocationData = value; }
        }

        public string[] CheckedItems
        {
            get { return this.virtualTree.CheckedItems; }
            set { this.virtualTree.CheckedItems = value; }
        }

        public string[] UncheckedItems
        {
            get { return this.virtualTree.UncheckedItems; }
            set { this.virtualTree.UncheckedItems = value; }
        }
        #endregion

        #region Events

        private void virtualTree_SelectionChanged(object sender, EventArgs e)
        {
            // Casting null yields null, so a cleared selection sets SelectedItem to null and still
            // raises the event.
            this.SelectedItem = (Item)this.virtualTree.SelectedItem;
        }
        #endregion

        #region designer component

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added in display order, with the check column as the prefix and Name as the
        /// main column. The Size binding uses the format {0:###,###}, so 1234567 shows as 1,234,567
        /// and 0 shows as an empty cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingName = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingSymbolicLink = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingSize = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingLastModified = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingPermissions = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingEtag = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingFilteredResult = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBindingAction = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            this.virtualTree = new Miritix.Backup.App.LocationExplorerVirtualTree();
            this.columnChecked = new Infralution.Controls.VirtualTree.Column();
            this.cellEditorChecked = new Infralution.Controls.VirtualTree.CellEditor();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.columnName = new Infralution.Controls.VirtualTree.Column();
            this.columnAction = new Infralution.Controls.VirtualTree.Column();
            this.columnItemFilteredResult = new Infralution.Controls.VirtualTree.Column();
            this.columnUnixLink = new Infralution.Controls.VirtualTree.Column();
            this.columnUnixPermission = new Infralution.Controls.VirtualTree.Column();
            this.columnSize = new Infralution.Controls.VirtualTree.Column();
            this.columnLastModified = new Infralution.Controls.VirtualTree.Column();
            this.columnMD5 = new Infralution.Controls.VirtualTree.Column();
            this.objectRowBindingItem = new Infralution.Controls.VirtualTree.ObjectRowBinding();
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).BeginInit();
            this.SuspendLayout();
            // 
            // virtualTree
            // 
            this.virtualTree.AllowDrop = true;
            this.virtualTree.CheckedItems = new string[0];
            this.virtualTree.Columns.Add(this.columnChecked);
            this.virtualTree.Columns.Add(this.columnName);
            this.virtualTree.Columns.Add(this.columnAction);
            this.virtualTree.Columns.Add(this.columnItemFilteredResult);
            this.virtualTree.Columns.Add(this.columnUnixLink);
            this.virtualTree.Columns.Add(this.columnUnixPermission);
            this.virtualTree.Columns.Add(this.columnSize);
            this.virtualTree.Columns.Add(this.columnLastModified);
            this.virtualTree.Columns.Add(this.columnMD5);
            this.virtualTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualTree.Editors.Add(this.cellEditorChecked);
            this.virtualTree.EnableActionColumn = false;
            this.virtualTree.EnableCheckSelection = false;
            this.virtualTree.EnableFilter = false;
            this.virtualTree.Filters = null;
            this.virtualTree.HideChecked = false;
            this.virtualTree.HideExcluded = false;
            this.virtualTree.HideIncluded = false;
            this.virtualTree.HideUnchecked = false;
            this.virtualTree.LineColor = System.Drawing.SystemColors.GrayText;
            this.virtualTree.LineStyle = Infralution.Controls.VirtualTree.LineStyle.Horizontal;
            this.virtualTree.Location = new System.Drawing.Point(0, 0);
            this.virtualTree.LocationData = null;
            this.virtualTree.MainColumn = this.columnName;
            this.virtualTree.Name = "virtualTree";
            this.virtualTree.PrefixColumn = this.columnChecked;
            this.virtualTree.RowBindings.Add(this.objectRowBindingItem);
            this.virtualTree.Size = new System.Drawing.Size(571, 417);
            this.virtualTree.TabIndex = 0;
            this.virtualTree.UncheckedItems = new string[0];
            this.virtualTree.SelectionChanged += new System.EventHandler(this.virtualTree_SelectionChanged);
            // 
            // columnChecked
            // 
            this.columnChecked.Caption = "Checked";
            this.columnChecked.CellEditor = this.cellEditorChecked;
            this.columnChecked.MinWidth = 18;
            this.columnChecked.Movable = false;
            this.columnChecked.Name = "columnChecked";
            this.columnChecked.Resizable = false;
            this.columnChecked.Sortable = false;
            this.columnChecked.Width = 18;
            // 
            // cellEditorChecked
            // 
            this.cellEditorChecked.Control = this.checkBox1;
            this.cellEditorChecked.DisplayMode = Infralution.Controls.VirtualTree.CellEditorDisplayMode.Always;
            this.cellEditorChecked.UseCellHeight = false;
            this.cellEditorChecked.UseCellWidth = false;
            // 
            // checkBox1
            // 
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBox1.Location = new System.Drawing.Point(0, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(13, 13);
            this.checkBox1.TabIndex = 0;
            // 
            // columnName
            // 
            this.columnName.Caption = "Name";
            this.columnName.MinWidth = 100;
            this.columnName.Movable = false;
            this.columnName.Name = "columnName";
            this.columnName.Sortable = false;
            this.columnName.Width = 400;
            // 
            // columnAction
            // 
            this.columnAction.Active = false;
            this.columnAction.Caption = "Action";
            this.columnAction.Name = "columnAction";
            this.columnAction.Sortable = false;
            this.columnAction.Width = 200;
            // 
            // columnItemFilteredResult
            // 
            this.columnItemFilteredResult.Active = false;
            this.columnItemFilteredResult.Caption = "Filtered?";
            this.columnItemFilteredResult.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.columnItemFilteredResult.Name = "columnItemFilteredResult";
            this.columnItemFilteredResult.Sortable = false;
            this.columnItemFilteredResult.Width = 60;
            // 
            // columnUnixLink
            // 
            this.columnUnixLink.Caption = "Symbolic Link";
            this.columnUnixLink.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.columnUnixLink.Name = "columnUnixLink";
            this.columnUnixLink.Sortable = false;
            this.columnUnixLink.Width = 80;
            // 
            // columnUnixPermission
            // 
            this.columnUnixPermission.Caption = "Permissions";
            this.columnUnixPermission.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.columnUnixPermission.Name = "columnUnixPermission";
            this.columnUnixPermission.Sortable = false;
            this.columnUnixPermission.Width = 80;
            // 
            // columnSize
            // 
            this.columnSize.Caption = "Size";
            this.columnSize.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            this.columnSize.CellStyle.BorderSide = System.Windows.Forms.Border3DSide.All;
            this.columnSize.CellStyle.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.columnSize.CellStyle.BorderWidth = 0;
            this.columnSize.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Far;
            this.columnSize.Name = "columnSize";
            this.columnSize.Sortable = false;
            this.columnSize.Width = 99;
            // 
            // columnLastModified
            // 
            this.columnLastModified.Caption = "Last Modified";
            this.columnLastModified.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Far;
            this.columnLastModified.Name = "columnLastModified";
            this.columnLastModified.Sortable = false;
            this.columnLastModified.Width = 120;
            // 
            // columnMD5
            // 
            this.columnMD5.Caption = "ETag";
            this.columnMD5.CellStyle.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.columnMD5.Name = "columnMD5";
            this.columnMD5.Sortable = false;
            this.columnMD5.Width = 200;
            // 
            // objectCellBindingName
            // 
            objectCellBindingName.Column = this.columnName;
            objectCellBindingName.Field = "Name";
            // 
            // objectCellBindingSymbolicLink
            // 
            objectCellBindingSymbolicLink.Column = this.columnUnixLink;
            objectCellBindingSymbolicLink.Field = "UnixLink";
            // 
            // objectCellBindingSize
            // 
            objectCellBindingSize.Column = this.columnSize;
            objectCellBindingSize.Field = "Size";
            objectCellBindingSize.Format = "{0:###,###}";
            // 
            // objectCellBindingLastModified
            // 
            objectCellBindingLastModified.Column = this.columnLastModified;
            objectCellBindingLastModified.Field = "LastModifiedDate";
            objectCellBindingLastModified.FormatField = "DateTimeFormat";
            // 
            // objectCellBindingPermissions
            // 
            objectCellBindingPermissions.Column = this.columnUnixPermission;
            objectCellBindingPermissions.Field = "UnixPermissions";
            // 
            // objectCellBindingEtag
            // 
            objectCellBindingEtag.Column = this.columnMD5;
            objectCellBindingEtag.Field = "MD5";
            // 
            // objectCellBindingFilteredResult
            // 
            objectCellBindingFilteredResult.Column = this.columnItemFilteredResult;
            objectCellBindingFilteredResult.Field = "TagFilterResultDisplay";
            // 
            // objectCellBindingAction
            // 
            objectCellBindingAction.Column = this.columnAction;
            objectCellBindingAction.Field = "TagTransferActionDisplay";
            // 
            // objectRowBindingItem
            // 
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingName);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingSymbolicLink);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingSize);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingLastModified);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingPermissions);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingEtag);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingFilteredResult);
            this.objectRowBindingItem.CellBindings.Add(objectCellBindingAction);
            this.objectRowBindingItem.ChildProperty = "ChildItems";
            this.objectRowBindingItem.Name = "objectRowBindingItem";
            this.objectRowBindingItem.ParentProperty = "ParentItem";
            this.objectRowBindingItem.TypeName = "Miritix.Backup.Core.Item, Miritix.Backup.Core";
            // 
            // LocationExplorerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.virtualTree);
            this.Name = "LocationExplorerView";
            this.Size = new System.Drawing.Size(571, 417);
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
