/*
 * Lets the user choose and order the job list's visible columns in a checked list. On load, the
 * current VisibleColumns come first and ticked, followed by the rest of AllColumns unticked. Move
 * Up and Move Down shift the selected entry, and Default reloads the list from DefaultColumns. On
 * an OK close, the ticked entries in list order become NewVisibleColumnNames and
 * NewVisibleColumnWidths, and VisibleColumnChanged compares that name sequence with
 * VisibleColumns. VisibleColumns and AllColumns must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Chooses the job list's visible columns and their order: ticked entries are shown, in the
    /// list's order. After OK, VisibleColumnChanged tells whether the choice differs from
    /// VisibleColumns.
    /// </summary>
    public class JobViewColumnManageForm : BaseForm
    {
        private CheckedListBox checkedListBoxColumns;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonDefault;

        public JobViewColumnEntry[] VisibleColumns;
        public JobViewColumnEntry[] AllColumns;
        public JobViewColumnEntry[] DefaultColumns;

        /// <summary>
        /// Stays false, and both arrays stay null, unless the dialog closes with OK and at least
        /// one column ticked.
        /// </summary>
        private bool visibleColumnChanged;
        private string[] newVisibleColumnNames;
        private int[] newVisibleColumnWidths;

        public bool VisibleColumnChanged { get { return visibleColumnChanged; } }
        public string[] NewVisibleColumnNames { get { return newVisibleColumnNames; } }
        public int[] NewVisibleColumnWidths { get { return newVisibleColumnWidths; } }

        public JobViewColumnManageForm()
        {
            InitializeComponent();
        }

        private void JobViewColumnManageForm_Load(object sender, EventArgs e)
        {
            FillList(VisibleColumns);
        }

        /// <summary>
        /// The visible entries come first and ticked, then the other columns unticked.
        /// </summary>
        private void FillList(JobViewColumnEntry[] visible)
        {
            this.checkedListBoxColumns.Items.Clear();
            List<string> visibleNames = new List<string>();
            foreach (JobViewColumnEntry entry in visible)
            {
                visibleNames.Add(entry.Name);
                this.checkedListBoxColumns.Items.Add(new ColumnItem(entry), true);
            }
            // Columns are matched by name, so no column is listed twice: visible {Name, Result}
            // with all {Name, Status, Result} gives Name and Result ticked, then Status unticked.
            foreach (JobViewColumnEntry entry in AllColumns)
            {
                if (!visibleNames.Contains(entry.Name))
                {
                    this.checkedListBoxColumns.Items.Add(new ColumnItem(entry), false);
                }
            }
        }

        private void Move(int offset)
        {
            int index = this.checkedListBoxColumns.SelectedIndex;
            int newIndex = index + offset;
            // Does nothing when no row is selected or the move would leave the list; for example,
            // Up on row 0 gives -1.
            if (index < 0 || newIndex < 0 || newIndex >= this.checkedListBoxColumns.Items.Count)
            {
                return;
            }
            object item = this.checkedListBoxColumns.Items[index];
            // The check state is read before RemoveAt because removing the item loses it, and it
            // is set again at the new index.
            bool isChecked = this.checkedListBoxColumns.GetItemChecked(index);
            this.checkedListBoxColumns.Items.RemoveAt(index);
            this.checkedListBoxColumns.Items.Insert(newIndex, item);
            this.checkedListBoxColumns.SetItemChecked(newIndex, isChecked);
            // Keeps the moved entry selected, so repeated clicks keep moving the same entry.
            this.checkedListBoxColumns.SelectedIndex = newIndex;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            Move(1);
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // Replaces the current ticks and order with DefaultColumns; nothing is stored until
            // the dialog closes with OK.
            FillList(DefaultColumns);
        }

        private void JobViewColumnManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            List<string> names = new List<string>();
            List<int> widths = new List<int>();
            // CheckedItems follows list order, so the names and widths come out in the order
            // shown.
            foreach (ColumnItem item in this.checkedListBoxColumns.CheckedItems)
            {
                names.Add(item.Entry.Name);
                widths.Add(item.Entry.Width);
            }
            if (names.Count == 0)
            {
                MessageBox.Show("At least one column must be visible.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling the close keeps the dialog open so the user can tick a column.
                e.Cancel = true;
                return;
            }
            newVisibleColumnNames = names.ToArray();
            newVisibleColumnWidths = widths.ToArray();
            // The choice counts as changed if the counts differ or any name differs at the same
            // position, so swapping two columns counts as a change. Widths are not compared.
            visibleColumnChanged = names.Count != VisibleColumns.Length;
            for (int i = 0; !visibleColumnChanged && i < names.Count; i++)
            {
                visibleColumnChanged = names[i] != VisibleColumns[i].Name;
            }
        }

        private class ColumnItem
        {
            public JobViewColumnEntry Entry;

            public ColumnItem(JobViewColumnEntry entry)
            {
                Entry = entry;
            }

            public override string ToString()
            {
                return Entry.Text;
            }
        }

        private void InitializeComponent()
        {
            this.checkedListBoxColumns = new CheckedListBox();
            this.buttonUp = new Button();
            this.buttonDown = new Button();
            this.buttonDefault = new Button();
            this.SuspendLayout();
            this.checkedListBoxColumns.CheckOnClick = true;
            this.checkedListBoxColumns.IntegralHeight = false;
            this.checkedListBoxColumns.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxColumns.Name = "checkedListBoxColumns";
            this.checkedListBoxColumns.Size = new System.Drawing.Size(220, 260);
            this.checkedListBoxColumns.TabIndex = 0;
            this.buttonUp.Location = new System.Drawing.Point(240, 12);
            this.buttonUp.Size = new System.Drawing.Size(80, 24);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.Text = "Move Up";
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            this.buttonDown.Location = new System.Drawing.Point(240, 42);
            this.buttonDown.Size = new System.Drawing.Size(80, 24);
            this.buttonDown.TabIndex = 2;
            this.buttonDown.Text = "Move Down";
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            this.buttonDefault.Location = new System.Drawing.Point(240, 84);
            this.buttonDefault.Size = new System.Drawing.Size(80, 24);
            this.buttonDefault.TabIndex = 3;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.Click += new EventHandler(this.buttonDefault_Click);
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(332, 324);
            this.Controls.Add(this.checkedListBoxColumns);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonDefault);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobViewColumnManageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Display Columns";
            this.Load += new EventHandler(this.JobViewColumnManageForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.JobViewColumnManageForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
