/*
 * Lists the buckets of an S3 account in a tree and lets the user create, delete and browse them,
 * or pick one when the form is in Selector mode. The caller sets AccessKeyID and SecretAccessKey
 * before the form loads, because the Load handler builds the S3BucketUtil from them and fills
 * BucketList, which the tree displays. Selection changes flow into SelectedBucketName, which turns
 * the OK button on or off. Create and delete call S3 first and change BucketList and refresh the
 * rows only if that call returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;
using GalraVex;
using Infralution.Controls.VirtualTree;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Summary description for S3BucketForm.
    /// </summary>
    public class S3BucketForm : BaseForm
    {
        /// <summary>
        /// Holds the designer components; it is disposed with the form when Dispose is called with
        /// disposing set to true.
        /// </summary>
        private IContainer components;

        #region Designer

        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripButton toolStripButtonModify;
        private ToolStripButton toolStripButtonNew;
        private VirtualTree virtualTree;
        private Column columnBucketName;
        private Column columnCreationDate;
        private ObjectRowBinding objectRowBinding1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonBrowse;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK, Delete and Browse start disabled until a bucket is selected, and Modify is hidden;
        /// the row binding maps the BucketEntry fields BucketName and CreationDateString onto the
        /// two columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding1 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding2 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            this.columnBucketName = new Infralution.Controls.VirtualTree.Column();
            this.columnCreationDate = new Infralution.Controls.VirtualTree.Column();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBrowse = new System.Windows.Forms.ToolStripButton();
            this.virtualTree = new Infralution.Controls.VirtualTree.VirtualTree();
            this.objectRowBinding1 = new Infralution.Controls.VirtualTree.ObjectRowBinding();
            this.panelBottom.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            // 
            // columnBucketName
            // 
            this.columnBucketName.Caption = "Bucket Name";
            this.columnBucketName.Name = "columnBucketName";
            this.columnBucketName.Width = 300;
            // 
            // columnCreationDate
            // 
            this.columnCreationDate.Caption = "Creation Date";
            this.columnCreationDate.Name = "columnCreationDate";
            this.columnCreationDate.Width = 150;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButtonDelete,
            this.toolStripButtonModify,
            this.toolStripButtonNew,
            this.toolStripSeparator1,
            this.toolStripButtonBrowse});
            this.toolStrip1.Location = new System.Drawing.Point(8, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(479, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::Miritix.Backup.App.Properties.Resources.location_s3;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel1.Text = "Buckets";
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
            this.toolStripButtonDelete.Text = "toolStripButton1";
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
            this.toolStripButtonModify.Text = "toolStripButton2";
            this.toolStripButtonModify.Visible = false;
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
            this.toolStripButtonNew.Text = "toolStripButton3";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBrowse
            // 
            this.toolStripButtonBrowse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonBrowse.Enabled = false;
            this.toolStripButtonBrowse.Image = global::Miritix.Backup.App.Properties.Resources.browse_16;
            this.toolStripButtonBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrowse.Name = "toolStripButtonBrowse";
            this.toolStripButtonBrowse.Size = new System.Drawing.Size(65, 22);
            this.toolStripButtonBrowse.Text = "Browse";
            this.toolStripButtonBrowse.Click += new System.EventHandler(this.toolStripButtonBrowse_Click);
            // 
            // virtualTree
            // 
            this.virtualTree.AllowDrop = true;
            this.virtualTree.Columns.AddRange(new Infralution.Controls.VirtualTree.Column[] {
            this.columnBucketName,
            this.columnCreationDate});
            this.virtualTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualTree.IndentWidth = 0;
            this.virtualTree.Location = new System.Drawing.Point(8, 25);
            this.virtualTree.Name = "virtualTree";
            this.virtualTree.RowBindings.AddRange(new Infralution.Controls.VirtualTree.RowBinding[] {
            this.objectRowBinding1});
            this.virtualTree.ShowRootRow = false;
            this.virtualTree.Size = new System.Drawing.Size(479, 339);
            this.virtualTree.TabIndex = 3;
            this.virtualTree.DoubleClick += new System.EventHandler(this.virtualTree_DoubleClick);
            this.virtualTree.SelectionChanged += new System.EventHandler(this.virtualTree_SelectionChanged);
            // 
            // objectRowBinding1
            // 
            objectCellBinding1.Column = this.columnBucketName;
            objectCellBinding1.Field = "BucketName";
            objectCellBinding2.Column = this.columnCreationDate;
            objectCellBinding2.Field = "CreationDateString";
            this.objectRowBinding1.CellBindings.AddRange(new Infralution.Controls.VirtualTree.CellBinding[] {
            objectCellBinding1,
            objectCellBinding2});
            this.objectRowBinding1.Name = "objectRowBinding1";
            this.objectRowBinding1.TypeName = "Miritix.Backup.App.BucketEntry, valrenor";
            // 
            // S3BucketForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 402);
            this.Controls.Add(this.virtualTree);
            this.Controls.Add(this.toolStrip1);
            this.Name = "S3BucketForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buckets Form";
            this.Load += new System.EventHandler(this.S3BucketForm_Load);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.virtualTree, 0);
            this.panelBottom.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelOkButton.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #region Data

        /// <summary>
        /// Must be set before the form loads; the credentials are also used for the default
        /// bucket-name prefix and for the location opened by Browse.
        /// </summary>
        public String AccessKeyID;
        public String SecretAccessKey;

        /// <summary>
        /// List of available S3 buckets.
        /// </summary>
        private List<BucketEntry> BucketList;

        /// <summary>
        /// Backs SelectedBucketName; null or empty means nothing is selected.
        /// </summary>
        private String selectedBucketName;
        public String SelectedBucketName
        {
            set
            {
                selectedBucketName = value;
                // OK is enabled exactly when a non-empty name is set; the comparison skips writing
                // Enabled when it would not change.
                if (btnOk.Enabled != !String.IsNullOrEmpty(selectedBucketName))
                {
                    btnOk.Enabled = !String.IsNullOrEmpty(selectedBucketName);
                }
            }
            get
            {
                return selectedBucketName;
            }
        }

        private S3BucketFormMode formMode;
        public S3BucketFormMode FormMode
        {
            set
            {
                formMode = value;
                // Only Selector keeps OK visible; any other mode hides OK and relabels Cancel as
                // Close, and a later switch back to Selector does not show OK again.
                if (formMode == S3BucketFormMode.Selector)
                {
                    Text = "Select Bucket";
                }
                else
                {
                    // hide OK button
                    btnOk.Visible = false;
                    btnCancel.Text = "Close";
                }
            }
            get
            {
                return formMode;
            }
        }

        /// <summary>
        /// Amazon S3 specific utility operations.
        /// </summary>
        private S3BucketUtil s3BucketUtil;

        #endregion

        #region Constructors

        public S3BucketForm()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Add a new bucket.
        /// </summary>
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            RenameForm renameForm = new RenameForm();
            renameForm.TextTitle = "New Bucket name";
            renameForm.Text = "Add a new bucket";
            renameForm.Width = 400;
            renameForm.Height = 160;
            renameForm.CheckBoxVisible = true;
            renameForm.CheckBoxTitle = "Don't Prefix Bucket Name";
            // A dialog result other than OK leaves S3 and the list untouched.
            renameForm.CheckBoxVisible = true;

            if (renameForm.ShowDialog(this) == DialogResult.OK)
            {
                String bucketName = "";
                // Unless the box is checked, the name gets the access key ID and a hyphen in
                // front, e.g. key "ABC" and text "photos" give "ABC-photos".
                if (renameForm.CheckBoxChecked == true)
                {
                    bucketName = renameForm.TextValue;
                }
                else
                {
                    bucketName = AccessKeyID + "-" + renameForm.TextValue;
                }

                // Add the bucket over on S3.
                try
                {
                    s3BucketUtil.CreateBucket(bucketName);

                    // Add the entry to the UI
                    BucketEntry bucketEntry = new BucketEntry();
                    bucketEntry.BucketName = bucketName;
                    // The local time of creation is shown instead of the date S3 reports, until
                    // the list is loaded again.
                    bucketEntry.CreationDate = DateTime.Now;
                    BucketList.Add(bucketEntry);
                    this.virtualTree.UpdateRows();
                }
                catch (Exception ex)
                {
                    // The text inside the "Message" element of the exception message is what the
                    // user sees and what is logged.
                    String message = XMLUtil.ExtractString(ex.Message, "Message");
                    MessageBox.Show("Unable to create bucket:" + bucketName + "\n" +
                                    "Message: " + message,
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.Debug("Unable to create bucket:" + bucketName + "\n" +
                                                   "Message: " + message);
                    Log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// Modify an existing bucket.
        /// </summary>
        private void toolStripButtonModify_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Delete a bucket.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // The handler leaves without doing anything when the selected row has no bucket item.
            BucketEntry bucketEntry = (BucketEntry)this.virtualTree.SelectedRow.Item;
            if (bucketEntry == null)
            {
                return;
            }
            DialogResult dialogResult = MessageBox.Show("Do you want to delete bucket: " +
                                                       bucketEntry.BucketName + "?",
                                                       "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                // If DeleteBucket throws, the entry stays in BucketList, so the tree still matches
                // what S3 holds.
                try
                {
                    // Try to delete the bucket.
                    s3BucketUtil.DeleteBucket(bucketEntry.BucketName);
                    // Remove the bucket from the UI list.
                    BucketList.Remove(bucketEntry);
                    virtualTree.UpdateRows();
                }
                catch (Exception ex)
                {
                    String message = XMLUtil.ExtractString(ex.Message, "Message");

                    MessageBox.Show("Unable to delete bucket: " + bucketEntry.BucketName + "\n" +
                                    "Message: " + message,
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.Debug("Unable to delete bucket: " + bucketEntry.BucketName + "\n" +
                                                   "Message: " + message);
                    Log.Debug(ex);
                }
            }
        }

        private void S3BucketForm_Load(object sender, EventArgs e)
        {
            // A new list is built on each load and then becomes the tree's data source.
            BucketList = new List<BucketEntry>();
            // Get the list of available buckets on the S3 account.

            s3BucketUtil = new S3BucketUtil(AccessKeyID, SecretAccessKey);
            // Maps each bucket name to its creation date; every pair becomes one BucketEntry, in
            // the dictionary's key order.
            Dictionary<String, DateTime> bucketList = s3BucketUtil.ListBuckets();

            BucketEntry bucketEntry;

            foreach (String bucketName in bucketList.Keys)
            {
                bucketEntry = new BucketEntry();
                bucketEntry.BucketName = bucketName;
                bucketEntry.CreationDate = bucketList[bucketName];
                BucketList.Add(bucketEntry);
            }

            virtualTree.DataSource = BucketList;
        }

        private void virtualTree_DoubleClick(object sender, EventArgs e)
        {
            // A double-click closes the dialog with OK only when a bucket name is selected and the
            // form is a selector; in other modes it does nothing.
            if (!String.IsNullOrEmpty(SelectedBucketName))
            {
                if (formMode == S3BucketFormMode.Selector)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void virtualTree_SelectionChanged(object sender, EventArgs e)
        {

            // When there is no row, or the row has no bucket item, the selected name is cleared,
            // which disables OK.
            if (virtualTree.SelectedRow != null)
            {
                BucketEntry bucketEntry = (BucketEntry)this.virtualTree.SelectedRow.Item;
                toolStripButtonDelete.Enabled = (bucketEntry == null) ? false : true;
                toolStripButtonBrowse.Enabled = (bucketEntry == null) ? false : true;
                if (bucketEntry == null)
                {
                    SelectedBucketName = null;
                    return;
                }

                SelectedBucketName = bucketEntry.BucketName;
            }
            else
            {
                SelectedBucketName = null;
            }
        }

        private void toolStripButtonBrowse_Click(object sender, EventArgs e)
        {
            if (virtualTree.SelectedItem == null)
            {
                return;
            }

            // Uses SelectedItem, while the other handlers read SelectedRow.Item.
            BucketEntry bucketEntry = (BucketEntry)this.virtualTree.SelectedItem;
            S3Location locData = (S3Location)LocationFactory.CreateNewLocation(LocationType.S3);
            // DontPrefixBucketName is set because the listed name is already the full bucket name;
            // the explorer opens at the root folder "/" with write access and the form's
            // credentials.
            locData.DontPrefixBucketName = true;
            locData.Bucket = bucketEntry.BucketName;
            locData.FolderName = "/";
            locData.ReadOnly = false;
            locData.AccessKeyId = AccessKeyID;
            locData.SecretAccessKey = SecretAccessKey;

            LocationExplorerForm locExplorerForm = new LocationExplorerForm();
            locExplorerForm.LocationData = locData;
            locExplorerForm.ShowDialog(this);
        }
    }

}
