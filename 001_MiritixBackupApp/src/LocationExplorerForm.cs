/*
 * A dialog that hosts a location explorer view. Most of its properties pass straight through to
 * the view, while the setters also update the caption and toolbar to match. On load, DoConnect
 * runs under a progress dialog: it connects the location's writeable serializer, crawls the whole
 * item tree, optionally tags filters, and then hands the serializer and root item to the view. The
 * toolbar and OK/Cancel handlers connect, disconnect and delete through the view, and report
 * failures in message boxes or the log. LocationData must be set before the form loads, because
 * DoConnect calls methods on it.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Miritix.Backup.Core;
using Miritix.Backup.App.Properties;
using GalraVex;
using NorreLix;

namespace Miritix.Backup.App {
    public partial class LocationExplorerForm : BaseForm {
        /// <summary>
        /// The setter shows the delete button only for a directory location that is not read-only.
        /// Assigning null changes only the caption and leaves the delete button's visibility as it
        /// was.
        /// </summary>
        public Location LocationData {
            get {
                return this.locationExplorerView.LocationData;
            }
            set {
                this.locationExplorerView.LocationData = value;
                if (value != null) {
                    this.Text = string.Format("Location Explorer - {0}", value.Name);
                    if (!value.ReadOnly && value.LocationType == LocationType.Directory) {
                        toolStripButtonDelete.Visible = true;
                    }
                    else {
                        toolStripButtonDelete.Visible = false;
                    }
                }
                else {
                    this.Text = string.Format("Location Explorer - no location attached");
                }
            }
        }

        /// <summary>
        /// Turning the filter on shows the filter button and rewrites its caption from the current
        /// filter count; null filters count as zero, so three filters read "3 filter(s)".
        /// </summary>
        public bool EnableFilter {
            get {
                return this.locationExplorerView.EnableFilter;
            }
            set {
                this.locationExplorerView.EnableFilter = value;
                toolStripButtonFilter.Visible = value;
                if (value)
                    toolStripButtonFilter.Text = string.Format("{0} filter(s)", (this.Filters == null) ? 0 : this.Filters.Length);
            }
        }

        public bool EnableActionColumn {
            get {
                return this.locationExplorerView.EnableActionColumn;
            }
            set {
                this.locationExplorerView.EnableActionColumn = value;
            }
        }

        public bool EnableCheckSelection {
            get {
                return this.locationExplorerView.EnableCheckSelection;
            }
            set {
                this.locationExplorerView.EnableCheckSelection = value;
            }
        }

        /// <summary>
        /// The caption is refreshed only while filtering is enabled. Otherwise the count catches up
        /// the next time EnableFilter is set to true.
        /// </summary>
        public Filter[] Filters {
            get {
                return this.locationExplorerView.Filters;
            }
            set {
                this.locationExplorerView.Filters = value;
                if (this.EnableFilter)
                    toolStripButtonFilter.Text = string.Format("{0} filter(s)", (this.Filters == null) ? 0 : this.Filters.Length);
            }
        }

        public string[] CheckedItems {
            get {
                return this.locationExplorerView.CheckedItems;
            }
            set {
                this.locationExplorerView.CheckedItems = value;
            }
        }

        public string[] UncheckedItems {
            get {
                return this.locationExplorerView.UncheckedItems;
            }
            set {
                this.locationExplorerView.UncheckedItems = value;
            }
        }

        /// <summary>
        /// The filter button and first separator start hidden here. Only the EnableFilter setter
        /// makes the button visible again.
        /// </summary>
        public LocationExplorerForm() {
            InitializeComponent();
            toolStripButtonFilter.Visible = false;
            toolStripSeparator1.Visible = false;
        }

        /// <summary>
        /// The button caption flips to "Disconnect" only after Connect returns. If Connect throws,
        /// the error is logged and shown, and the caption stays "Connect" so the user can retry.
        /// </summary>
        private void toolStripButtonConnect_Click(object sender, EventArgs e) {
            ToolStripButton tsb = (ToolStripButton)sender;
            if (!this.locationExplorerView.Connected) {
                try {
                    this.locationExplorerView.Connect();
                    tsb.Text = "Disconnect";
                }
                catch (Exception exc) {
                    Log.Error(exc);
                    MessageBox.Show(exc.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else {
                tsb.Text = "Connect";
                this.locationExplorerView.Disconnect();
            }
        }

        /// <summary>
        /// The Abort button is wired to this handler. It disconnects without checking Connected
        /// first.
        /// </summary>
        private void toolStripButtonDisconnect_Click(object sender, EventArgs e) {
            this.locationExplorerView.Disconnect();
        }

        private void toolStripComboBox2_Paint(object sender, PaintEventArgs e) {
            this.LocationData.DrawLocation(e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, this.BackColor);
        }

        /// <summary>
        /// Filters are read back from the dialog however it was closed. Assigning them through the
        /// Filters property also refreshes the button's count.
        /// </summary>
        private void toolStripButtonFilter_Click(object sender, EventArgs e) {
            FilterForm dlg = new FilterForm();
            dlg.FormMode = FilterFormMode.Normal;
            dlg.FormFilterType = FilterType.Explorer;
            dlg.Filters = this.Filters;
            dlg.ShowDialog(this.ParentForm);
            this.Filters = dlg.Filters;
        }

        /// <summary>
        /// Does nothing when no item is selected. The item is captured before deletion so that a
        /// failure message can still name its full path.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e) {
            Item item = this.locationExplorerView.SelectedItem;
            if (item != null) {
                try {
                    this.locationExplorerView.DeleteSelectedItem();
                }
                catch (Exception exc) {
                    Log.Error(exc);
                    MessageBox.Show("Unable to delete " + item.Fullname
                                    + "\nMessage: " + exc.Message,
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Keeps the delete button enabled only while an item is selected; the button starts
        /// disabled. Enabled is written only when the value actually changes.
        /// </summary>
        private void locationExplorerView_SelectedItemChanged(object sender, EventArgs e) {
            Item item = this.locationExplorerView.SelectedItem;
            bool hasItem = (item != null);
            if (toolStripButtonDelete.Enabled != hasItem)
                toolStripButtonDelete.Enabled = hasItem;
        }

        /// <summary>
        /// Disconnect errors are logged, the message at error level and the full exception at debug
        /// level, and are not rethrown, so the handler always returns normally.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            try {
                if (this.locationExplorerView.Connected) {
                    this.locationExplorerView.Disconnect();
                }
            }
            catch (Exception exc) {
                Log.Error(exc.Message);
                Log.Debug(exc);
            }
        }

        /// <summary>
        /// Mirrors the OK handler, so the view is disconnected on either way out of the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                if (this.locationExplorerView.Connected) {
                    this.locationExplorerView.Disconnect();
                }
            }
            catch (Exception exc) {
                Log.Error(exc.Message);
                Log.Debug(exc);
            }
        }

        /// <summary>
        /// Connect is called before the try block, so if it fails there is no connection to undo.
        /// The final hand-off goes through Invoke, which runs it on the thread that owns the form
        /// and waits for it to finish, because the view is a control.
        /// </summary>
        private void DoConnect() {
            Location loc = this.LocationData;
            LocationSerializer serializer = loc.CreateSerializer(LocationSerializerAccessRole.Writeable);
            serializer.Connect();
            Item rootItem = loc.CreateRootItem();
            // The whole tree is crawled before the view sees it, which is why loading sits behind
            // a progress dialog; filter tagging must follow the crawl so every item exists to be
            // tagged. A failure or abort before the view takes the serializer disconnects it.
            try {
                serializer.Crawl(rootItem, false);
                if (this.EnableFilter)
                    rootItem.DoTagFilterRecursively(this.Filters);
            }
            catch {
                serializer.Disconnect();
                throw;
            }

            LocationExplorerFormProc proc =
                new LocationExplorerFormProc(
                    delegate() {
                        this.locationExplorerView.Connect(serializer, rootItem);
                    }
                );
            this.Invoke(proc);
        }

        /// <summary>
        /// Only a Cancel result from the progress dialog is examined. Error shows the message,
        /// Aborted is logged, and any other result paired with Cancel throws. In each handled case
        /// DialogResult is set to Cancel, which closes the form when it was opened with ShowDialog.
        /// </summary>
        private void LocationExplorerForm_Load(object sender, EventArgs e) {
            LongProcessDialog dlg = new LongProcessDialog();
            dlg.DoProc = new LongProcessDialogProc(DoConnect);
            dlg.Message = "Please wait while Location Explorer populating items...";
            dlg.Text = "Populating...";
            if (dlg.ShowDialog(this) == DialogResult.Cancel) {
                if (dlg.Result == LongProcessDialogResult.Error) {
                    MessageBox.Show(dlg.ErrorMessage,
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (dlg.Result == LongProcessDialogResult.Aborted) {
                    Log.Normal("Aborted Location Explorer.");
                }
                else {
                    throw (new Exception("Invalid Long Process Dialog Result."));
                }
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
