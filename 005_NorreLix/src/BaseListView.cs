/*
 * Shows a single-selection list of arbitrary data objects, each kept in its item's Tag, and lets
 * the host plug in creation, editing and deletion through three delegate fields. A toolbar click
 * calls the matching delegate and, on success, adds, rebuilds or removes the item, then reselects
 * it through SelectedData. A double-click can run the same modify path. Selection changes and
 * double-clicks are passed on as SelectedDataChanged and SelectedDataDoubleClick with this control
 * as sender, and most remaining properties read and write the header, toolbar and list controls
 * directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// List of data objects under an optional header, with a toolbar whose New, Modify and Delete
    /// buttons run NewProc, ModifyProc and DeleteProc. Each item shows its data's ToString();
    /// a derived view can add columns to listView and override CreateListViewItem.
    /// </summary>
    public class BaseListView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.PictureBox pictureBoxHeader;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        protected System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeaderName;

        /// <summary>
        /// When true, a double-click on a selected item runs the Modify button's handler right
        /// after SelectedDataDoubleClick is raised.
        /// </summary>
        private bool bDoModifyButtonClickWhenDoubleClick = true;

        /// <summary>
        /// If one of these is left null, its toolbar button does nothing. For the two
        /// bool-returning procs, the list changes only on a true result.
        /// </summary>
        public BaseListViewNewProc NewProc;
        public BaseListViewModifyProc ModifyProc;
        public BaseListViewDeleteProc DeleteProc;

        public event EventHandler SelectedDataChanged;
        public event EventHandler SelectedDataDoubleClick;

        public BaseListView()
        {
            InitializeComponent();
            // Without this style, assigning a transparent BackColor to the control throws.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Appends one item per data object.
        /// </summary>
        public void InitialLoad(object[] data)
        {
            // Begin/EndUpdate hold repainting until the whole array is added. Existing items are
            // kept, so a second call appends duplicates, and a null array throws in the foreach.
            this.listView.BeginUpdate();
            foreach (object o in data)
            {
                this.listView.Items.Add(this.CreateListViewItem(o));
            }
            this.listView.EndUpdate();
        }

        public void ClearSelection()
        {
            this.listView.SelectedItems.Clear();
        }

        /// <summary>
        /// Tag must keep the data, because SelectedData and every toolbar handler read it back; an
        /// override that skips Tag breaks selection and modify/delete.
        /// </summary>
        protected virtual ListViewItem CreateListViewItem(object data)
        {
            ListViewItem item = new ListViewItem(Convert.ToString(data));
            item.Tag = data;
            return item;
        }

        /// <summary>
        /// The data of the selected item, or null. Setting it selects the item holding that data.
        /// </summary>
        [Browsable(false)]
        public object SelectedData
        {
            get
            {
                // MultiSelect is off, so at most one item is selected and index 0 is that item.
                if (this.listView.SelectedItems.Count == 0)
                {
                    return null;
                }
                return this.listView.SelectedItems[0].Tag;
            }
            set
            {
                // Every item is visited so any previous selection is cleared, and a null value
                // clears the selection entirely. Matching uses object.Equals, so a type that
                // overrides Equals can match an equal but distinct instance.
                foreach (ListViewItem item in this.listView.Items)
                {
                    item.Selected = (value != null && object.Equals(item.Tag, value));
                    if (item.Selected)
                    {
                        item.EnsureVisible();
                    }
                }
            }
        }

        public bool DoModifyButtonClickWhenDoubleClick
        {
            get { return bDoModifyButtonClickWhenDoubleClick; }
            set { bDoModifyButtonClickWhenDoubleClick = value; }
        }

        public bool ToolbarVisible
        {
            get { return this.toolStrip.Visible; }
            set { this.toolStrip.Visible = value; }
        }

        public bool HeaderVisible
        {
            get { return this.panelHeader.Visible; }
            set { this.panelHeader.Visible = value; }
        }

        public string HeaderText
        {
            get { return this.labelHeader.Text; }
            set { this.labelHeader.Text = value; }
        }

        public Image HeaderImage
        {
            get { return this.pictureBoxHeader.Image; }
            set { this.pictureBoxHeader.Image = value; }
        }

        public BorderStyle InnerListViewBorderStyle
        {
            get { return this.listView.BorderStyle; }
            set { this.listView.BorderStyle = value; }
        }

        /// <summary>
        /// The button properties below forward to the toolbar items and store nothing themselves.
        /// </summary>
        public bool NewButtonVisible
        {
            get { return this.toolStripButtonNew.Visible; }
            set { this.toolStripButtonNew.Visible = value; }
        }

        public string NewButtonText
        {
            get { return this.toolStripButtonNew.Text; }
            set { this.toolStripButtonNew.Text = value; }
        }

        public string NewButtonTooltipText
        {
            get { return this.toolStripButtonNew.ToolTipText; }
            set { this.toolStripButtonNew.ToolTipText = value; }
        }

        public Image NewButtonImage
        {
            get { return this.toolStripButtonNew.Image; }
            set { this.toolStripButtonNew.Image = value; }
        }

        public bool ModifyButtonVisible
        {
            get { return this.toolStripButtonModify.Visible; }
            set { this.toolStripButtonModify.Visible = value; }
        }

        public string ModifyButtonText
        {
            get { return this.toolStripButtonModify.Text; }
            set { this.toolStripButtonModify.Text = value; }
        }

        public string ModifyButtonTooltipText
        {
            get { return this.toolStripButtonModify.ToolTipText; }
            set { this.toolStripButtonModify.ToolTipText = value; }
        }

        public Image ModifyButtonImage
        {
            get { return this.toolStripButtonModify.Image; }
            set { this.toolStripButtonModify.Image = value; }
        }

        public bool DeleteButtonVisible
        {
            get { return this.toolStripButtonDelete.Visible; }
            set { this.toolStripButtonDelete.Visible = value; }
        }

        public string DeleteButtonText
        {
            get { return this.toolStripButtonDelete.Text; }
            set { this.toolStripButtonDelete.Text = value; }
        }

        public string DeleteButtonToolTipText
        {
            get { return this.toolStripButtonDelete.ToolTipText; }
            set { this.toolStripButtonDelete.ToolTipText = value; }
        }

        public Image DeleteButtonImage
        {
            get { return this.toolStripButtonDelete.Image; }
            set { this.toolStripButtonDelete.Image = value; }
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            if (this.NewProc == null)
            {
                return;
            }
            // A null result means nothing was created, and the list is left unchanged.
            object o = this.NewProc();
            if (o != null)
            {
                // The new item goes at the end, then is selected and scrolled into view.
                this.listView.Items.Add(this.CreateListViewItem(o));
                this.SelectedData = o;
            }
        }

        private void toolStripButtonModify_Click(object sender, EventArgs e)
        {
            object o = this.SelectedData;
            if (this.ModifyProc == null || o == null)
            {
                return;
            }
            if (this.ModifyProc(o))
            {
                // The item is rebuilt in place so its texts follow the modified data.
                int index = this.listView.SelectedItems[0].Index;
                // The replacement item starts unselected, so the next line restores the selection
                // by matching the same data object.
                this.listView.Items[index] = this.CreateListViewItem(o);
                this.SelectedData = o;
            }
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            object o = this.SelectedData;
            if (this.DeleteProc == null || o == null)
            {
                return;
            }
            if (this.DeleteProc(o))
            {
                // Only the list item is removed here; what happens to the data object itself is
                // left to DeleteProc.
                this.listView.SelectedItems[0].Remove();
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectedDataChanged != null)
            {
                // The list raises this both when the old item is deselected and when the new one
                // is selected, so a handler may briefly see SelectedData as null.
                this.SelectedDataChanged(this, e);
            }
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            // Nothing is raised and nothing is modified unless an item is selected.
            if (this.SelectedData == null)
            {
                return;
            }
            if (this.SelectedDataDoubleClick != null)
            {
                this.SelectedDataDoubleClick(this, e);
            }
            if (this.bDoModifyButtonClickWhenDoubleClick)
            {
                this.toolStripButtonModify_Click(sender, e);
            }
        }

        private void listView_Resize(object sender, EventArgs e)
        {
            if (this.listView.Columns.Count == 1)
            {
                // Stretches the lone column to 4 pixels less than the client width, never under
                // 50: a 300-wide client gives 296, and a 40-wide one gives 50. Once a derived view
                // adds columns, their widths are left alone.
                this.columnHeaderName.Width = Math.Max(this.listView.ClientSize.Width - 4, 50);
            }
        }

        #region component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added list, toolbar, header. Docking places the last-added control first,
        /// so the header takes the top, the toolbar sits below it and the list fills the rest.
        /// HeaderStyle None hides the column header, and HideSelection false keeps the selected row
        /// highlighted after focus leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.panelHeader.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelHeader);
            this.panelHeader.Controls.Add(this.pictureBoxHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(300, 22);
            // 
            // pictureBoxHeader
            // 
            this.pictureBoxHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxHeader.Name = "pictureBoxHeader";
            this.pictureBoxHeader.Size = new System.Drawing.Size(22, 22);
            this.pictureBoxHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeader.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonModify,
            this.toolStripButtonDelete});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonModify
            // 
            this.toolStripButtonModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonModify.Name = "toolStripButtonModify";
            this.toolStripButtonModify.Text = "Modify";
            this.toolStripButtonModify.Click += new System.EventHandler(this.toolStripButtonModify_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.Resize += new System.EventHandler(this.listView_Resize);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 200;
            // 
            // BaseListView
            // 
            this.Controls.Add(this.listView);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.panelHeader);
            this.Name = "BaseListView";
            this.Size = new System.Drawing.Size(300, 200);
            this.panelHeader.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
