/*
 * Keeps a working list of filters, shown by name in a list box, and passes each change to
 * FilterFactory as it happens. New creates an exclude filter of FormFilterType; Modify edits the
 * selected filter in place inside a transaction; Delete removes the filter after the user
 * confirms. List box positions line up with listFilters because RefreshList rebuilds the box from
 * the list after every change. Filters copies the list on both get and set, so callers never share
 * the working list; the Filter objects inside it are shared. FormMode switches the bottom buttons
 * between a single Close and OK/Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Lists Filters and creates, modifies and deletes them in the filter store through
    /// FileFilterModifyForm. Filters holds the list as it is when the dialog closes.
    /// </summary>
    public class FilterForm : BaseForm
    {
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonModify;
        private ToolStripButton toolStripButtonDelete;
        private ListBox listBoxFilters;

        /// <summary>
        /// Its order matches the list box's item order, so SelectedIndex is used directly as an
        /// index into this list.
        /// </summary>
        private List<Filter> listFilters = new List<Filter>();

        public FilterForm()
        {
            InitializeComponent();
            this.FormMode = FilterFormMode.Normal;
        }

        private FilterFormMode formMode;
        /// <summary>
        /// Normal leaves only a Close button; Selector keeps OK and Cancel.
        /// </summary>
        public FilterFormMode FormMode
        {
            get { return this.formMode; }
            set
            {
                this.formMode = value;
                this.btnOk.Visible = (value == FilterFormMode.Selector);
                this.btnCancel.Text = (value == FilterFormMode.Selector) ? "Cancel" : "Close";
            }
        }

        private FilterType formFilterType;
        /// <summary>
        /// The type of the filters that New creates.
        /// </summary>
        public FilterType FormFilterType
        {
            get { return this.formFilterType; }
            set { this.formFilterType = value; }
        }

        public Filter[] Filters
        {
            get { return this.listFilters.ToArray(); }
            set
            {
                // A null value gives an empty list instead of an exception from the List
                // constructor.
                this.listFilters = new List<Filter>(value == null ? new Filter[0] : value);
                RefreshList();
            }
        }

        private void RefreshList()
        {
            // Clearing the items drops the selection, so UpdateButtons disables Modify and Delete
            // until a row is selected again.
            this.listBoxFilters.Items.Clear();
            foreach (Filter filter in this.listFilters)
            {
                this.listBoxFilters.Items.Add(filter.Name);
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool selected = this.listBoxFilters.SelectedIndex >= 0;
            this.toolStripButtonModify.Enabled = selected;
            this.toolStripButtonDelete.Enabled = selected;
        }

        private bool EditFilter(Filter filter, string title)
        {
            FileFilterModifyForm form = new FileFilterModifyForm();
            form.Text = title;
            form.FilterData = filter;
            // Returns true only for DialogResult.OK; closing the dialog any other way counts as a
            // cancel.
            return form.ShowDialog(this) == DialogResult.OK;
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            // AddFilter runs only after OK, so a cancelled New adds nothing to the store or to the
            // list.
            Filter filter = FilterFactory.CreateFilter(this.formFilterType, FilterMethod.Exclude);
            if (EditFilter(filter, "New Filter"))
            {
                FilterFactory.AddFilter(filter);
                this.listFilters.Add(filter);
                RefreshList();
                // The new filter was appended last, so Count - 1 selects it.
                this.listBoxFilters.SelectedIndex = this.listFilters.Count - 1;
            }
        }

        private void toolStripButtonModify_Click(object sender, EventArgs e)
        {
            int index = this.listBoxFilters.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            Filter filter = this.listFilters[index];
            // The filter is edited in place, so Cancel restores it from the transaction.
            filter.BeginTransaction();
            if (EditFilter(filter, "Modify Filter"))
            {
                filter.CommitTransaction();
                FilterFactory.ModifyFilter(filter);
                RefreshList();
                // Selects the same row again, because RefreshList cleared the selection.
                this.listBoxFilters.SelectedIndex = index;
            }
            else
            {
                filter.RollbackTransaction();
            }
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            int index = this.listBoxFilters.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            Filter filter = this.listFilters[index];
            if (MessageBox.Show("Would you like to delete filter: " + filter.Name + "?", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The filter is removed from the store by FilterId, then from the list at the same
                // index, so the two stay in step.
                FilterFactory.DeleteFilter(filter.FilterId);
                this.listFilters.RemoveAt(index);
                RefreshList();
            }
        }

        private void listBoxFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void listBoxFilters_DoubleClick(object sender, EventArgs e)
        {
            // A double-click runs Modify, which does nothing when no row is selected.
            toolStripButtonModify_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.toolStripButtonNew = new ToolStripButton();
            this.toolStripButtonModify = new ToolStripButton();
            this.toolStripButtonDelete = new ToolStripButton();
            this.listBoxFilters = new ListBox();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonModify,
            this.toolStripButtonDelete});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = global::Miritix.Backup.App.Properties.Resources.add_16;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonModify
            // 
            this.toolStripButtonModify.Image = global::Miritix.Backup.App.Properties.Resources.pencil_16;
            this.toolStripButtonModify.Name = "toolStripButtonModify";
            this.toolStripButtonModify.Text = "Modify";
            this.toolStripButtonModify.Click += new EventHandler(this.toolStripButtonModify_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::Miritix.Backup.App.Properties.Resources.delete_16;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new EventHandler(this.toolStripButtonDelete_Click);
            // 
            // listBoxFilters
            // 
            this.listBoxFilters.Dock = DockStyle.Fill;
            this.listBoxFilters.IntegralHeight = false;
            this.listBoxFilters.Name = "listBoxFilters";
            this.listBoxFilters.TabIndex = 0;
            this.listBoxFilters.SelectedIndexChanged += new EventHandler(this.listBoxFilters_SelectedIndexChanged);
            this.listBoxFilters.DoubleClick += new EventHandler(this.listBoxFilters_DoubleClick);
            // 
            // panelBottom
            // 
            this.panelBottom.Padding = new Padding(8);
            // 
            // FilterForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 320);
            this.Controls.Add(this.listBoxFilters);
            this.Controls.Add(this.toolStrip);
            this.Controls.SetChildIndex(this.listBoxFilters, 0);
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Filters";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
