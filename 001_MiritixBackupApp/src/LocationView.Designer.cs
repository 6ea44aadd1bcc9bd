namespace Miritix.Backup.App
{
    partial class LocationView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding1 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationView));
            this.columnName = new Infralution.Controls.VirtualTree.Column();
            this.virtualTree = new Infralution.Controls.VirtualTree.VirtualTree();
            this.contextMenuStripLocations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newLocationFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLocationFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameLocationFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objectRowBindingLocation = new Infralution.Controls.VirtualTree.ObjectRowBinding();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewLocationGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBrowse = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).BeginInit();
            this.contextMenuStripLocations.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnName
            // 
            this.columnName.Caption = "Name";
            this.columnName.HeaderStyle.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.columnName.Name = "columnName";
            this.columnName.Width = 400;
            // 
            // virtualTree
            // 
            this.virtualTree.AllowDrop = true;
            this.virtualTree.Columns.Add(this.columnName);
            this.virtualTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualTree.LineStyle = Infralution.Controls.VirtualTree.LineStyle.Solid;
            this.virtualTree.Location = new System.Drawing.Point(0, 25);
            this.virtualTree.MainColumn = this.columnName;
            this.virtualTree.Name = "virtualTree";
            this.virtualTree.RowBindings.Add(this.objectRowBindingLocation);
            this.virtualTree.RowHeight = 20;
            this.virtualTree.ShowRootRow = false;
            this.virtualTree.Size = new System.Drawing.Size(424, 245);
            this.virtualTree.TabIndex = 0;
            this.virtualTree.GetAllowedRowDropLocations += new Infralution.Controls.VirtualTree.GetAllowedRowDropLocationsHandler(this.virtualTree_GetAllowedRowDropLocations);
            this.virtualTree.RowCollapse += new Infralution.Controls.VirtualTree.RowEventHandler(this.virtualTree_RowCollapse);
            this.virtualTree.DoubleClick += new System.EventHandler(this.virtualTree_DoubleClick);
            this.virtualTree.RowDrop += new Infralution.Controls.VirtualTree.RowDropHandler(this.virtualTree_RowDrop);
            this.virtualTree.SelectionChanged += new System.EventHandler(this.virtualTree_SelectionChanged);
            this.virtualTree.GetAllowRowDrag += new Infralution.Controls.VirtualTree.GetAllowRowDragHandler(this.virtualTree_GetAllowRowDrag);
            this.virtualTree.SizeChanged += new System.EventHandler(this.virtualTree_SizeChanged);
            this.virtualTree.RowExpand += new Infralution.Controls.VirtualTree.RowEventHandler(this.virtualTree_RowExpand);
            this.virtualTree.GetRowDropEffect += new Infralution.Controls.VirtualTree.GetRowDropEffectHandler(this.virtualTree_GetRowDropEffect);
            // 
            // contextMenuStripLocations
            // 
            this.contextMenuStripLocations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLocationFolderToolStripMenuItem,
            this.deleteLocationFolderToolStripMenuItem,
            this.renameLocationFolderToolStripMenuItem});
            this.contextMenuStripLocations.Name = "contextMenuStripLocations";
            this.contextMenuStripLocations.Size = new System.Drawing.Size(203, 70);
            // 
            // newLocationFolderToolStripMenuItem
            // 
            this.newLocationFolderToolStripMenuItem.Name = "newLocationFolderToolStripMenuItem";
            this.newLocationFolderToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.newLocationFolderToolStripMenuItem.Text = "New Location Folder";
            // 
            // deleteLocationFolderToolStripMenuItem
            // 
            this.deleteLocationFolderToolStripMenuItem.Name = "deleteLocationFolderToolStripMenuItem";
            this.deleteLocationFolderToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteLocationFolderToolStripMenuItem.Text = "Delete Location Folder";
            // 
            // renameLocationFolderToolStripMenuItem
            // 
            this.renameLocationFolderToolStripMenuItem.Name = "renameLocationFolderToolStripMenuItem";
            this.renameLocationFolderToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.renameLocationFolderToolStripMenuItem.Text = "Rename Location Folder";
            // 
            // objectRowBindingLocation
            // 
            this.objectRowBindingLocation.AllowDrag = true;
            this.objectRowBindingLocation.AllowDropAboveRow = true;
            this.objectRowBindingLocation.AllowDropBelowRow = true;
            this.objectRowBindingLocation.AllowDropOnRow = true;
            objectCellBinding1.Column = this.columnName;
            objectCellBinding1.Field = "Name";
            this.objectRowBindingLocation.CellBindings.Add(objectCellBinding1);
            this.objectRowBindingLocation.ChildProperty = "Childs";
            this.objectRowBindingLocation.Name = "objectRowBindingLocation";
            this.objectRowBindingLocation.ParentProperty = "Parent";
            this.objectRowBindingLocation.TypeName = "Miritix.Backup.Core.Location, Miritix.Backup.Core";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButtonDelete,
            this.toolStripButtonModify,
            this.toolStripButtonNew,
            this.toolStripButtonNewLocationGroup,
            this.toolStripSeparator1,
            this.toolStripButtonBrowse});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(424, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::Miritix.Backup.App.Properties.Resources.location_16x16;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(74, 22);
            this.toolStripLabel1.Text = "Locations";
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = global::Miritix.Backup.App.Properties.Resources.delete_16;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.ToolTipText = "Delete selected location";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonModify
            // 
            this.toolStripButtonModify.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonModify.Enabled = false;
            this.toolStripButtonModify.Image = global::Miritix.Backup.App.Properties.Resources.pencil_16;
            this.toolStripButtonModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonModify.Name = "toolStripButtonModify";
            this.toolStripButtonModify.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonModify.Text = "Modify";
            this.toolStripButtonModify.Click += new System.EventHandler(this.toolStripButtonModify_Click);
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Image = global::Miritix.Backup.App.Properties.Resources.add_16;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonNewLocationGroup
            // 
            this.toolStripButtonNewLocationGroup.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonNewLocationGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewLocationGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewLocationGroup.Image")));
            this.toolStripButtonNewLocationGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewLocationGroup.Name = "toolStripButtonNewLocationGroup";
            this.toolStripButtonNewLocationGroup.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNewLocationGroup.Text = "New folder";
            this.toolStripButtonNewLocationGroup.Click += new System.EventHandler(this.toolStripButtonNewLocationGroup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Click += new System.EventHandler(this.toolStripSeparator1_Click);
            // 
            // toolStripButtonBrowse
            // 
            this.toolStripButtonBrowse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonBrowse.Enabled = false;
            this.toolStripButtonBrowse.Image = global::Miritix.Backup.App.Properties.Resources.browse_16;
            this.toolStripButtonBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrowse.Name = "toolStripButtonBrowse";
            this.toolStripButtonBrowse.Size = new System.Drawing.Size(74, 22);
            this.toolStripButtonBrowse.Text = "Browse...";
            this.toolStripButtonBrowse.ToolTipText = "Browse selected location";
            this.toolStripButtonBrowse.Click += new System.EventHandler(this.toolStripButtonBrowse_Click);
            // 
            // LocationView
            // 
            this.Controls.Add(this.virtualTree);
            this.Controls.Add(this.toolStrip1);
            this.Name = "LocationView";
            this.Size = new System.Drawing.Size(424, 270);
            this.Load += new System.EventHandler(this.LocationView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).EndInit();
            this.contextMenuStripLocations.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infralution.Controls.VirtualTree.VirtualTree virtualTree;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonBrowse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Infralution.Controls.VirtualTree.Column columnName;
        private Infralution.Controls.VirtualTree.ObjectRowBinding objectRowBindingLocation;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLocations;
        private System.Windows.Forms.ToolStripMenuItem newLocationFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteLocationFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameLocationFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewLocationGroup;
    }
}
