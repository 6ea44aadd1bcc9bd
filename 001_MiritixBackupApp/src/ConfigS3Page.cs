/*
 * An S3 location page that edits the S3Location held in LocationData. Load copies every field into
 * the controls, and Validating writes them all back without cancelling. The Buckets button lists
 * the account's buckets with the keys currently typed on the page. The bucket naming combo holds
 * the boxed S3LocationBucketCompatibleMode values, so the selection maps straight to and from the
 * enum.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Page of an Amazon S3 location: account keys, bucket (typed, or picked from the account's
    /// buckets in S3BucketForm), folder and creation options.
    /// </summary>
    public class ConfigS3Page : BaseFsLocationPage
    {
        private GroupBox groupBoxS3;
        private Label labelAccessKeyId;
        private TextBox textBoxAccessKeyId;
        private Label labelSecretAccessKey;
        private TextBox textBoxSecretAccessKey;
        private Label labelBucket;
        private TextBox textBoxBucket;
        private Button buttonBuckets;
        private CheckBox checkBoxDontPrefixBucketName;
        private Label labelFolderName;
        private TextBox textBoxFolderName;
        private CheckBox checkBoxAutoCreateTargetBucket;
        private CheckBox checkBoxAutoCreateTargetFolder;
        private Label labelBucketCompatibleMode;
        private ComboBox comboBoxBucketCompatibleMode;

        public ConfigS3Page()
        {
            this.InitializeComponent();
            // The items are boxed enum values, so setting SelectedItem in Page_Load matches by
            // value and the cast in Page_Validating unboxes it.
            foreach (object mode in Enum.GetValues(typeof(S3LocationBucketCompatibleMode)))
            {
                this.comboBoxBucketCompatibleMode.Items.Add(mode);
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The cast requires LocationData to be an S3Location; any other location type throws
            // InvalidCastException here.
            S3Location data = (S3Location)this.LocationData;
            this.textBoxAccessKeyId.Text = data.AccessKeyId;
            this.textBoxSecretAccessKey.Text = data.SecretAccessKey;
            this.textBoxBucket.Text = data.Bucket;
            this.checkBoxDontPrefixBucketName.Checked = data.DontPrefixBucketName;
            this.textBoxFolderName.Text = data.FolderName;
            this.checkBoxAutoCreateTargetBucket.Checked = data.AutoCreateTargetBucket;
            this.checkBoxAutoCreateTargetFolder.Checked = data.AutoCreateTargetFolder;
            // If the stored mode is not among the listed values, nothing becomes selected.
            this.comboBoxBucketCompatibleMode.SelectedItem = data.BucketCompatibleMode;
        }

        private void Page_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            S3Location data = (S3Location)this.LocationData;
            data.AccessKeyId = this.textBoxAccessKeyId.Text;
            data.SecretAccessKey = this.textBoxSecretAccessKey.Text;
            data.Bucket = this.textBoxBucket.Text;
            data.DontPrefixBucketName = this.checkBoxDontPrefixBucketName.Checked;
            data.FolderName = this.textBoxFolderName.Text;
            data.AutoCreateTargetBucket = this.checkBoxAutoCreateTargetBucket.Checked;
            data.AutoCreateTargetFolder = this.checkBoxAutoCreateTargetFolder.Checked;
            // Unboxing needs a selected item, which Page_Load provides when the stored mode is one
            // of the enum's values.
            data.BucketCompatibleMode = (S3LocationBucketCompatibleMode)this.comboBoxBucketCompatibleMode.SelectedItem;
        }

        /// <summary>
        /// The buckets are listed with the keys typed on the page; a picked bucket is taken by its
        /// full name, so no prefix is added to it.
        /// </summary>
        private void buttonBuckets_Click(object sender, EventArgs e)
        {
            S3BucketForm form = new S3BucketForm();
            form.AccessKeyID = this.textBoxAccessKeyId.Text;
            form.SecretAccessKey = this.textBoxSecretAccessKey.Text;
            // Selector mode lets the dialog return a chosen bucket in SelectedBucketName.
            form.FormMode = S3BucketFormMode.Selector;
            try
            {
                if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    this.textBoxBucket.Text = form.SelectedBucketName;
                    // The name comes back whole, so prefixing is switched off. Otherwise the
                    // access key ID would be added to a name that is already complete.
                    this.checkBoxDontPrefixBucketName.Checked = true;
                }
            }
            catch (Exception ex)
            {
                // On failure the bucket field and the checkbox stay as they were.
                MessageBox.Show("Unable to list buckets: " + ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The label is placed 3 pixels below y so its text lines up with the text box at the same
        /// y. For example, y 22 puts the label at 25.
        /// </summary>
        private Label AddLabel(string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(9, y + 3);
            label.Text = text;
            this.groupBoxS3.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// AddLabel adds to groupBoxS3, so the group box must be created before the AddLabel calls.
        /// The labels are kept only through the returned references.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxS3 = new GroupBox();
            this.textBoxAccessKeyId = new TextBox();
            this.textBoxSecretAccessKey = new TextBox();
            this.textBoxBucket = new TextBox();
            this.buttonBuckets = new Button();
            this.checkBoxDontPrefixBucketName = new CheckBox();
            this.textBoxFolderName = new TextBox();
            this.checkBoxAutoCreateTargetBucket = new CheckBox();
            this.checkBoxAutoCreateTargetFolder = new CheckBox();
            this.comboBoxBucketCompatibleMode = new ComboBox();
            this.groupBoxS3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxS3
            // 
            this.groupBoxS3.Location = new System.Drawing.Point(0, 72);
            this.groupBoxS3.Name = "groupBoxS3";
            this.groupBoxS3.Size = new System.Drawing.Size(767, 220);
            this.groupBoxS3.TabIndex = 20;
            this.groupBoxS3.TabStop = false;
            this.groupBoxS3.Text = "Amazon S3";
            this.labelAccessKeyId = AddLabel("Access key ID", 22);
            this.labelSecretAccessKey = AddLabel("Secret access key", 48);
            this.labelBucket = AddLabel("Bucket", 74);
            this.labelFolderName = AddLabel("Folder", 126);
            this.labelBucketCompatibleMode = AddLabel("Bucket naming", 178);
            // 
            // textBoxAccessKeyId
            // 
            this.textBoxAccessKeyId.Location = new System.Drawing.Point(130, 22);
            this.textBoxAccessKeyId.Name = "textBoxAccessKeyId";
            this.textBoxAccessKeyId.Size = new System.Drawing.Size(260, 20);
            this.textBoxAccessKeyId.TabIndex = 21;
            // 
            // textBoxSecretAccessKey
            // 
            this.textBoxSecretAccessKey.Location = new System.Drawing.Point(130, 48);
            this.textBoxSecretAccessKey.Name = "textBoxSecretAccessKey";
            this.textBoxSecretAccessKey.Size = new System.Drawing.Size(260, 20);
            this.textBoxSecretAccessKey.TabIndex = 22;
            this.textBoxSecretAccessKey.UseSystemPasswordChar = true;
            // 
            // textBoxBucket
            // 
            this.textBoxBucket.Location = new System.Drawing.Point(130, 74);
            this.textBoxBucket.Name = "textBoxBucket";
            this.textBoxBucket.Size = new System.Drawing.Size(260, 20);
            this.textBoxBucket.TabIndex = 23;
            // 
            // buttonBuckets
            // 
            this.buttonBuckets.Location = new System.Drawing.Point(395, 72);
            this.buttonBuckets.Name = "buttonBuckets";
            this.buttonBuckets.Size = new System.Drawing.Size(90, 23);
            this.buttonBuckets.TabIndex = 24;
            this.buttonBuckets.Text = "Buckets...";
            this.buttonBuckets.Click += new EventHandler(this.buttonBuckets_Click);
            // 
            // checkBoxDontPrefixBucketName
            // 
            this.checkBoxDontPrefixBucketName.AutoSize = true;
            this.checkBoxDontPrefixBucketName.Location = new System.Drawing.Point(130, 100);
            this.checkBoxDontPrefixBucketName.Name = "checkBoxDontPrefixBucketName";
            this.checkBoxDontPrefixBucketName.TabIndex = 25;
            this.checkBoxDontPrefixBucketName.Text = "Don't prefix the bucket name with the access key ID";
            // 
            // textBoxFolderName
            // 
            this.textBoxFolderName.Location = new System.Drawing.Point(130, 126);
            this.textBoxFolderName.Name = "textBoxFolderName";
            this.textBoxFolderName.Size = new System.Drawing.Size(260, 20);
            this.textBoxFolderName.TabIndex = 26;
            // 
            // checkBoxAutoCreateTargetBucket
            // 
            this.checkBoxAutoCreateTargetBucket.AutoSize = true;
            this.checkBoxAutoCreateTargetBucket.Location = new System.Drawing.Point(130, 152);
            this.checkBoxAutoCreateTargetBucket.Name = "checkBoxAutoCreateTargetBucket";
            this.checkBoxAutoCreateTargetBucket.TabIndex = 27;
            this.checkBoxAutoCreateTargetBucket.Text = "Create a missing bucket";
            // 
            // checkBoxAutoCreateTargetFolder
            // 
            this.checkBoxAutoCreateTargetFolder.AutoSize = true;
            this.checkBoxAutoCreateTargetFolder.Location = new System.Drawing.Point(330, 152);
            this.checkBoxAutoCreateTargetFolder.Name = "checkBoxAutoCreateTargetFolder";
            this.checkBoxAutoCreateTargetFolder.TabIndex = 28;
            this.checkBoxAutoCreateTargetFolder.Text = "Create a missing folder";
            // 
            // comboBoxBucketCompatibleMode
            // 
            this.comboBoxBucketCompatibleMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBucketCompatibleMode.Location = new System.Drawing.Point(130, 178);
            this.comboBoxBucketCompatibleMode.Name = "comboBoxBucketCompatibleMode";
            this.comboBoxBucketCompatibleMode.Size = new System.Drawing.Size(160, 21);
            this.comboBoxBucketCompatibleMode.TabIndex = 29;
            this.groupBoxS3.Controls.Add(this.textBoxAccessKeyId);
            this.groupBoxS3.Controls.Add(this.textBoxSecretAccessKey);
            this.groupBoxS3.Controls.Add(this.textBoxBucket);
            this.groupBoxS3.Controls.Add(this.buttonBuckets);
            this.groupBoxS3.Controls.Add(this.checkBoxDontPrefixBucketName);
            this.groupBoxS3.Controls.Add(this.textBoxFolderName);
            this.groupBoxS3.Controls.Add(this.checkBoxAutoCreateTargetBucket);
            this.groupBoxS3.Controls.Add(this.checkBoxAutoCreateTargetFolder);
            this.groupBoxS3.Controls.Add(this.comboBoxBucketCompatibleMode);
            // 
            // ConfigS3Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxS3);
            this.Name = "ConfigS3Page";
            this.Size = new System.Drawing.Size(767, 442);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxS3, 0);
            this.groupBoxS3.ResumeLayout(false);
            this.groupBoxS3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
