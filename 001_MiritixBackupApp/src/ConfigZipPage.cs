/*
 * Edits the settings of a ZIP-file backup location. On Load, the page copies fields from the
 * ZipLocation held in LocationData into its controls, and on Validating it writes them back.
 * Editing the filename writes it straight to the location, refreshes the name control and previews
 * the expanded filename, showing any expansion error in red. Insert Fields and Browse change the
 * filename only through the text box, so both reach that preview through the same TextChanged
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Miritix.Backup.Core;
using System.Drawing;
using NorreLix;

namespace Miritix.Backup.App
{
    public class ConfigZipPage : BaseFsLocationPage
    {
        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBoxDirectory;
        private ComboBox comboBoxCompressionMethod;
        private Label labelCompressionMethod;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private ComboBox comboBoxCompressionLevel;
        private Label labelCompressionLevel;
        private Label labelFilename;
        private Label labelReplacePrompt;
        private Label labelReplaceValue;
        private Button buttonInsertField;
        private TextBox textBoxFilename;
        private Label labelVersionKept;
        private CheckBox checkBoxPreserveOldVersion;
        private NumericUpDown numericUpDownPreserveOldVersion;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private CheckBox checkBoxEncryption;
        private Label labelPasswordOptional;
        private Button buttonBrowse;
        private CheckBox checkBoxOverrideDefaultEncoding;
        private CodePageSelector codePageSelectorCodePage;

        public ConfigZipPage()
        {
            this.InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }
        /// <summary>
        /// Load data into UI controls
        /// </summary>
        private void LoadData()
        {
            // The cast throws InvalidCastException if LocationData holds any type other than
            // ZipLocation.
            ZipLocation data = (ZipLocation)this.LocationData;


            this.textBoxFilename.Text = data.Filename;

            this.textBoxPassword.Text = data.Password;

            // The list holds "0" to "9" in order, so the index equals the level; a level outside 0
            // to 9 makes the setter throw.
            this.comboBoxCompressionLevel.SelectedIndex = data.CompressionLevel;

            this.checkBoxOverrideDefaultEncoding.Checked = data.EnableCustomEncoding;
            // Setting Checked to its current value raises no CheckedChanged, so the selector's
            // enabled state is synced here directly.
            this.codePageSelectorCodePage.Enabled = this.checkBoxOverrideDefaultEncoding.Checked;
            this.codePageSelectorCodePage.SelectedCodePage = data.CustomEncodingCodePage;
        }
        /// <summary>
        /// Save data from UI controls
        /// </summary>
        private void SaveData()
        {
            ZipLocation data = (ZipLocation)this.LocationData;

            data.Filename = this.textBoxFilename.Text;

            data.Password = this.textBoxPassword.Text;

            // The index is stored as the level, e.g. picking the third item saves level 2.
            data.CompressionLevel = this.comboBoxCompressionLevel.SelectedIndex;

            data.EnableCustomEncoding = this.checkBoxOverrideDefaultEncoding.Checked;
            data.CustomEncodingCodePage = this.codePageSelectorCodePage.SelectedCodePage;
            
        }



        private void Page_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Never cancels, so focus can always leave the page once the values are saved.
            this.SaveData();
        }

        private void textBoxFilename_TextChanged(object sender, EventArgs e)
        {
            ZipLocation loc = (ZipLocation)this.LocationData;
            loc.Filename = this.textBoxFilename.Text;
            // The typed name is stored as CustomizedName before the next line overwrites the
            // control text with Name.
            if (this.nameControl1.CheckBoxChecked)
            {
                loc.CustomizedName = this.nameControl1.Text;
            }
            this.nameControl1.Text = this.LocationData.Name;

            try
            {
                // Resets the colour so that an earlier red error does not stay on a valid preview.
                this.labelReplaceValue.ForeColor = this.ForeColor;

                // FilenameT may throw on a bad pattern; the message is then shown in place of the
                // preview.
                this.labelReplaceValue.Text = loc.FilenameT;
            }
            catch (Exception ex)
            {
                this.labelReplaceValue.ForeColor = Color.Red;
                this.labelReplaceValue.Text = ex.Message;
            }
        }

        private void buttonInsertField_Click(object sender, EventArgs e)
        {
            FieldForm fieldForm = new FieldForm();
            fieldForm.Mode = FieldMode.Selector;
            if (fieldForm.ShowDialog() == DialogResult.OK)
            {
                FieldData d = fieldForm.SelectedField;
                // The field goes in at the caret without replacing any selection, e.g.
                // "backup.zip" with caret 6 and "{YYYY}" gives "backup{YYYY}.zip". The assignment
                // raises TextChanged.
                this.textBoxFilename.Text = this.textBoxFilename.Text.Insert(this.textBoxFilename.SelectionStart, d.Name);
            }
            // A form shown with ShowDialog is not disposed on close, so it is released here.
            fieldForm.Dispose();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            // Expands to "ZIP files(*.zip)|*.zip|All files(*.*)|*.*".
            fd.Filter = string.Format("ZIP files(*.{0})|*.{0}|All files(*.*)|*.*", "zip");
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxFilename.Text = fd.FileName;
            }
        }

        private void checkBoxOverrideDefaultEncoding_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            this.codePageSelectorCodePage.Enabled = cb.Checked;
            
        }

        private void comboBoxCompressionLevel_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics gr = e.Graphics;

            // The label is built from the index, not the item text, e.g. index 0 draws "0 -
            // Fastest (No compression)".
            string text = e.Index + "";
            if(e.Index==0)
            {
                text += " - Fastest (No compression)";
            }
            else if(e.Index==9)
            {
                text += " - Slowest (Best compression)";
            }

            Brush brush;
            // DrawBackground paints the highlight for a selected item, so its text must use the
            // highlight text colour.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                brush = SystemBrushes.WindowText;
            }

            e.DrawBackground();

            gr.DrawString(text, e.Font, brush, e.Bounds.Location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// groupBoxOptions, groupBoxLocationName and nameControl1 are inherited and only filled or
        /// resized here. The TextChanged handler is attached after the default filename is set, so
        /// that text does not trigger a preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxDirectory = new System.Windows.Forms.GroupBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelPasswordOptional = new System.Windows.Forms.Label();
            this.comboBoxCompressionMethod = new System.Windows.Forms.ComboBox();
            this.labelCompressionMethod = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.comboBoxCompressionLevel = new System.Windows.Forms.ComboBox();
            this.labelCompressionLevel = new System.Windows.Forms.Label();
            this.labelFilename = new System.Windows.Forms.Label();
            this.labelReplacePrompt = new System.Windows.Forms.Label();
            this.labelReplaceValue = new System.Windows.Forms.Label();
            this.buttonInsertField = new System.Windows.Forms.Button();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.labelVersionKept = new System.Windows.Forms.Label();
            this.checkBoxPreserveOldVersion = new System.Windows.Forms.CheckBox();
            this.numericUpDownPreserveOldVersion = new System.Windows.Forms.NumericUpDown();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.checkBoxEncryption = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideDefaultEncoding = new System.Windows.Forms.CheckBox();
            this.codePageSelectorCodePage = new NorreLix.CodePageSelector();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxLocationName.SuspendLayout();
            this.groupBoxDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreserveOldVersion)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.codePageSelectorCodePage);
            this.groupBoxOptions.Controls.Add(this.checkBoxOverrideDefaultEncoding);
            this.groupBoxOptions.Controls.Add(this.labelVersionKept);
            this.groupBoxOptions.Controls.Add(this.checkBoxPreserveOldVersion);
            this.groupBoxOptions.Controls.Add(this.numericUpDownPreserveOldVersion);
            this.groupBoxOptions.Controls.Add(this.radioButton3);
            this.groupBoxOptions.Controls.Add(this.radioButton2);
            this.groupBoxOptions.Controls.Add(this.radioButton1);
            this.groupBoxOptions.Controls.Add(this.checkBoxEncryption);
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 278);
            this.groupBoxOptions.Size = new System.Drawing.Size(767, 164);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxEncryption, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.radioButton1, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.radioButton2, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.radioButton3, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.numericUpDownPreserveOldVersion, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxPreserveOldVersion, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.labelVersionKept, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxOverrideDefaultEncoding, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.codePageSelectorCodePage, 0);
            // 
            // groupBoxLocationName
            // 
            this.groupBoxLocationName.Size = new System.Drawing.Size(767, 63);
            // 
            // nameControl1
            // 
            this.nameControl1.Size = new System.Drawing.Size(767, 50);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBoxDirectory
            // 
            this.groupBoxDirectory.Controls.Add(this.buttonBrowse);
            this.groupBoxDirectory.Controls.Add(this.labelPasswordOptional);
            this.groupBoxDirectory.Controls.Add(this.comboBoxCompressionMethod);
            this.groupBoxDirectory.Controls.Add(this.labelCompressionMethod);
            this.groupBoxDirectory.Controls.Add(this.textBoxPassword);
            this.groupBoxDirectory.Controls.Add(this.labelPassword);
            this.groupBoxDirectory.Controls.Add(this.comboBoxCompressionLevel);
            this.groupBoxDirectory.Controls.Add(this.labelCompressionLevel);
            this.groupBoxDirectory.Controls.Add(this.labelFilename);
            this.groupBoxDirectory.Controls.Add(this.labelReplacePrompt);
            this.groupBoxDirectory.Controls.Add(this.labelReplaceValue);
            this.groupBoxDirectory.Controls.Add(this.buttonInsertField);
            this.groupBoxDirectory.Controls.Add(this.textBoxFilename);
            this.groupBoxDirectory.Location = new System.Drawing.Point(0, 72);
            this.groupBoxDirectory.Name = "groupBoxDirectory";
            this.groupBoxDirectory.Size = new System.Drawing.Size(767, 187);
            this.groupBoxDirectory.TabIndex = 20;
            this.groupBoxDirectory.TabStop = false;
            this.groupBoxDirectory.Text = "ZIP";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.FlatAppearance.BorderSize = 0;
            this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse.Image = global::Miritix.Backup.App.Properties.Resources.folder_closed_16;
            this.buttonBrowse.Location = new System.Drawing.Point(395, 24);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(25, 23);
            this.buttonBrowse.TabIndex = 34;
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelPasswordOptional
            // 
            this.labelPasswordOptional.AutoSize = true;
            this.labelPasswordOptional.Location = new System.Drawing.Point(196, 96);
            this.labelPasswordOptional.Name = "labelPasswordOptional";
            this.labelPasswordOptional.Size = new System.Drawing.Size(272, 13);
            this.labelPasswordOptional.TabIndex = 28;
            this.labelPasswordOptional.Text = "(if you don't need pasword pretection, just leave it blank)";
            // 
            // comboBoxCompressionMethod
            // 
            this.comboBoxCompressionMethod.FormattingEnabled = true;
            this.comboBoxCompressionMethod.Items.AddRange(new object[] {
            "Fast",
            "Normal",
            "Extremely"});
            this.comboBoxCompressionMethod.Location = new System.Drawing.Point(501, 149);
            this.comboBoxCompressionMethod.Name = "comboBoxCompressionMethod";
            this.comboBoxCompressionMethod.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCompressionMethod.TabIndex = 32;
            this.comboBoxCompressionMethod.Text = "Deflate";
            this.comboBoxCompressionMethod.Visible = false;
            // 
            // labelCompressionMethod
            // 
            this.labelCompressionMethod.AutoSize = true;
            this.labelCompressionMethod.Location = new System.Drawing.Point(501, 133);
            this.labelCompressionMethod.Name = "labelCompressionMethod";
            this.labelCompressionMethod.Size = new System.Drawing.Size(105, 13);
            this.labelCompressionMethod.TabIndex = 31;
            this.labelCompressionMethod.Text = "Compression method";
            this.labelCompressionMethod.Visible = false;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(69, 93);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(121, 20);
            this.textBoxPassword.TabIndex = 27;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(10, 96);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 26;
            this.labelPassword.Text = "Password";
            // 
            // comboBoxCompressionLevel
            // 
            this.comboBoxCompressionLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxCompressionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompressionLevel.FormattingEnabled = true;
            this.comboBoxCompressionLevel.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBoxCompressionLevel.Location = new System.Drawing.Point(13, 153);
            this.comboBoxCompressionLevel.Name = "comboBoxCompressionLevel";
            this.comboBoxCompressionLevel.Size = new System.Drawing.Size(177, 21);
            this.comboBoxCompressionLevel.TabIndex = 30;
            this.comboBoxCompressionLevel.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxCompressionLevel_DrawItem);
            // 
            // labelCompressionLevel
            // 
            this.labelCompressionLevel.AutoSize = true;
            this.labelCompressionLevel.Location = new System.Drawing.Point(10, 134);
            this.labelCompressionLevel.Name = "labelCompressionLevel";
            this.labelCompressionLevel.Size = new System.Drawing.Size(288, 13);
            this.labelCompressionLevel.TabIndex = 29;
            this.labelCompressionLevel.Text = "Compression level (applicable when used as target location)";
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(8, 28);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(49, 13);
            this.labelFilename.TabIndex = 21;
            this.labelFilename.Text = "Filename";
            // 
            // labelReplacePrompt
            // 
            this.labelReplacePrompt.AutoSize = true;
            this.labelReplacePrompt.Location = new System.Drawing.Point(72, 50);
            this.labelReplacePrompt.Name = "labelReplacePrompt";
            this.labelReplacePrompt.Size = new System.Drawing.Size(281, 13);
            this.labelReplacePrompt.TabIndex = 24;
            this.labelReplacePrompt.Text = "During execution, the above filename will be replaced with";
            // 
            // labelReplaceValue
            // 
            this.labelReplaceValue.AutoSize = true;
            this.labelReplaceValue.Location = new System.Drawing.Point(72, 71);
            this.labelReplaceValue.Name = "labelReplaceValue";
            this.labelReplaceValue.Size = new System.Drawing.Size(77, 13);
            this.labelReplaceValue.TabIndex = 25;
            this.labelReplaceValue.Text = "20060713.zip  ";
            // 
            // buttonInsertField
            // 
            this.buttonInsertField.Location = new System.Drawing.Point(426, 25);
            this.buttonInsertField.Name = "buttonInsertField";
            this.buttonInsertField.Size = new System.Drawing.Size(82, 21);
            this.buttonInsertField.TabIndex = 23;
            this.buttonInsertField.Text = "Insert Fields...";
            this.buttonInsertField.UseVisualStyleBackColor = true;
            this.buttonInsertField.Click += new System.EventHandler(this.buttonInsertField_Click);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Location = new System.Drawing.Point(69, 25);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(320, 20);
            this.textBoxFilename.TabIndex = 22;
            this.textBoxFilename.Text = "{YYYY}{MM}{DD}.zip";
            this.textBoxFilename.TextChanged += new System.EventHandler(this.textBoxFilename_TextChanged);
            // 
            // labelVersionKept
            // 
            this.labelVersionKept.AutoSize = true;
            this.labelVersionKept.Location = new System.Drawing.Point(342, 99);
            this.labelVersionKept.Name = "labelVersionKept";
            this.labelVersionKept.Size = new System.Drawing.Size(73, 13);
            this.labelVersionKept.TabIndex = 105;
            this.labelVersionKept.Text = "versions kept.";
            this.labelVersionKept.Visible = false;
            // 
            // checkBoxPreserveOldVersion
            // 
            this.checkBoxPreserveOldVersion.AutoSize = true;
            this.checkBoxPreserveOldVersion.Location = new System.Drawing.Point(9, 98);
            this.checkBoxPreserveOldVersion.Name = "checkBoxPreserveOldVersion";
            this.checkBoxPreserveOldVersion.Size = new System.Drawing.Size(279, 17);
            this.checkBoxPreserveOldVersion.TabIndex = 103;
            this.checkBoxPreserveOldVersion.Text = "Automatically preserve old version zip files.  Maximum ";
            this.checkBoxPreserveOldVersion.UseVisualStyleBackColor = true;
            this.checkBoxPreserveOldVersion.Visible = false;
            // 
            // numericUpDownPreserveOldVersion
            // 
            this.numericUpDownPreserveOldVersion.Location = new System.Drawing.Point(294, 97);
            this.numericUpDownPreserveOldVersion.Name = "numericUpDownPreserveOldVersion";
            this.numericUpDownPreserveOldVersion.Size = new System.Drawing.Size(42, 20);
            this.numericUpDownPreserveOldVersion.TabIndex = 104;
            this.numericUpDownPreserveOldVersion.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(210, 138);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(85, 17);
            this.radioButton3.TabIndex = 109;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(119, 138);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(85, 17);
            this.radioButton2.TabIndex = 108;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(30, 138);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(85, 17);
            this.radioButton1.TabIndex = 107;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // checkBoxEncryption
            // 
            this.checkBoxEncryption.AutoSize = true;
            this.checkBoxEncryption.Location = new System.Drawing.Point(9, 121);
            this.checkBoxEncryption.Name = "checkBoxEncryption";
            this.checkBoxEncryption.Size = new System.Drawing.Size(76, 17);
            this.checkBoxEncryption.TabIndex = 106;
            this.checkBoxEncryption.Text = "Encryption";
            this.checkBoxEncryption.UseVisualStyleBackColor = true;
            this.checkBoxEncryption.Visible = false;
            // 
            // checkBoxOverrideDefaultEncoding
            // 
            this.checkBoxOverrideDefaultEncoding.AutoSize = true;
            this.checkBoxOverrideDefaultEncoding.Location = new System.Drawing.Point(9, 44);
            this.checkBoxOverrideDefaultEncoding.Name = "checkBoxOverrideDefaultEncoding";
            this.checkBoxOverrideDefaultEncoding.Size = new System.Drawing.Size(631, 17);
            this.checkBoxOverrideDefaultEncoding.TabIndex = 102;
            this.checkBoxOverrideDefaultEncoding.Text = "Enable custom encoding for this location(you usually don't have to enable this option, unless you are in a mulingual environment )";
            this.checkBoxOverrideDefaultEncoding.UseVisualStyleBackColor = true;
            this.checkBoxOverrideDefaultEncoding.CheckedChanged += new System.EventHandler(this.checkBoxOverrideDefaultEncoding_CheckedChanged);
            // 
            // codePageSelectorCodePage
            // 
            this.codePageSelectorCodePage.Location = new System.Drawing.Point(27, 66);
            this.codePageSelectorCodePage.Margin = new System.Windows.Forms.Padding(0);
            this.codePageSelectorCodePage.Name = "codePageSelectorCodePage";
            this.codePageSelectorCodePage.SelectedCodePage = 1252;
            this.codePageSelectorCodePage.Size = new System.Drawing.Size(344, 21);
            this.codePageSelectorCodePage.TabIndex = 103;
            // 
            // ConfigZipPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxDirectory);
            this.Name = "ConfigZipPage";
            this.Size = new System.Drawing.Size(767, 442);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxDirectory, 0);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxLocationName.ResumeLayout(false);
            this.groupBoxDirectory.ResumeLayout(false);
            this.groupBoxDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreserveOldVersion)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
