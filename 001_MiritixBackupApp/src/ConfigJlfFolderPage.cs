/*
 * Settings page, built on BaseLocationPage, that edits a JlfLocation taken from LocationData: it
 * chooses Folder or Zip media and a folder or zip file name. On Load it data-binds the text box to
 * FolderName and the radio group to FolderTypeBinding, so edits reach the location through
 * binding, and Validating then calls SaveData.
 */
namespace Miritix.Backup.App {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Miritix.Backup.Core;

	public class ConfigJlfFolderPage : BaseLocationPage {
		private System.ComponentModel.IContainer components = null;
		private NorreLix.RadioGroupBox radioGroupBoxMedia;
		private System.Windows.Forms.RadioButton radioButtonZip;
		private System.Windows.Forms.RadioButton radioButtonFolder;
		private System.Windows.Forms.TextBox textBoxFolderName;
		private System.Windows.Forms.Label labelFolderName;

		public ConfigJlfFolderPage() {
			InitializeComponent();
		}

		private void Page_Load(object sender, System.EventArgs e) {
			LoadData();
		}

		/// <summary>
		/// Run this only once per page, because WinForms throws when a second binding targets the
		/// same control property; the cast throws if LocationData is not a JlfLocation.
		/// </summary>
		private void BindData() {
			JlfLocation location = (JlfLocation) LocationData;
			textBoxFolderName.DataBindings.Add("Text", location, "FolderName");
			radioGroupBoxMedia.DataBindings.Add("SelectedEnumName", location, "FolderTypeBinding");
		}

		private void LoadData() {
			BindData();
			JlfLocation location = (JlfLocation) LocationData;
		}

		private void SaveData() {
			JlfLocation location = (JlfLocation) LocationData;
		}

		private void Page_Validating(object sender, CancelEventArgs e) {
			SaveData();
		}

		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.radioGroupBoxMedia = new NorreLix.RadioGroupBox();
			this.textBoxFolderName = new System.Windows.Forms.TextBox();
			this.labelFolderName = new System.Windows.Forms.Label();
			this.radioButtonZip = new System.Windows.Forms.RadioButton();
			this.radioButtonFolder = new System.Windows.Forms.RadioButton();
			this.groupBoxLocationName.SuspendLayout();
			this.radioGroupBoxMedia.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 297);
			this.groupBoxOptions.Size = new System.Drawing.Size(767, 145);
			// 
			// groupBoxLocationName
			// 
			this.groupBoxLocationName.Size = new System.Drawing.Size(767, 63);
			// 
			// nameControl1
			// 
			this.nameControl1.Size = new System.Drawing.Size(767, 50);
			// 
			// radioGroupBoxMedia
			// 
			this.radioGroupBoxMedia.Controls.Add(this.textBoxFolderName);
			this.radioGroupBoxMedia.Controls.Add(this.labelFolderName);
			this.radioGroupBoxMedia.Controls.Add(this.radioButtonZip);
			this.radioGroupBoxMedia.Controls.Add(this.radioButtonFolder);
			this.radioGroupBoxMedia.Location = new System.Drawing.Point(3, 72);
			this.radioGroupBoxMedia.Name = "radioGroupBoxMedia";
			this.radioGroupBoxMedia.SelectedEnumName = null;
			this.radioGroupBoxMedia.Size = new System.Drawing.Size(504, 120);
			this.radioGroupBoxMedia.TabIndex = 400;
			this.radioGroupBoxMedia.TabStop = false;
			this.radioGroupBoxMedia.Text = "Media";
			// 
			// textBoxFolderName
			// 
			this.textBoxFolderName.Location = new System.Drawing.Point(31, 76);
			this.textBoxFolderName.Name = "textBoxFolderName";
			this.textBoxFolderName.Size = new System.Drawing.Size(371, 20);
			this.textBoxFolderName.TabIndex = 3;
			// 
			// labelFolderName
			// 
			this.labelFolderName.AutoSize = true;
			this.labelFolderName.Location = new System.Drawing.Point(28, 60);
			this.labelFolderName.Name = "labelFolderName";
			this.labelFolderName.Size = new System.Drawing.Size(101, 13);
			this.labelFolderName.TabIndex = 2;
			this.labelFolderName.Text = "Folder/Zip Filename";
			// 
			// radioButtonZip
			// 
			this.radioButtonZip.AutoSize = true;
			this.radioButtonZip.Location = new System.Drawing.Point(158, 29);
			this.radioButtonZip.Name = "radioButtonZip";
			this.radioButtonZip.Size = new System.Drawing.Size(40, 17);
			this.radioButtonZip.TabIndex = 1;
			this.radioButtonZip.Tag = "Zip";
			this.radioButtonZip.Text = "Zip";
			this.radioButtonZip.UseVisualStyleBackColor = true;
			// 
			// radioButtonFolder
			// 
			this.radioButtonFolder.AutoSize = true;
			this.radioButtonFolder.Location = new System.Drawing.Point(31, 29);
			this.radioButtonFolder.Name = "radioButtonFolder";
			this.radioButtonFolder.Size = new System.Drawing.Size(54, 17);
			this.radioButtonFolder.TabIndex = 0;
			this.radioButtonFolder.Tag = "Folder";
			this.radioButtonFolder.Text = "Folder";
			this.radioButtonFolder.UseVisualStyleBackColor = true;
			// 
			// ConfigJlfFolderPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.radioGroupBoxMedia);
			this.Name = "ConfigJlfFolderPage";
			this.Size = new System.Drawing.Size(767, 442);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
			this.Controls.SetChildIndex(this.radioGroupBoxMedia, 0);
			this.Controls.SetChildIndex(this.groupBoxOptions, 0);
			this.groupBoxLocationName.ResumeLayout(false);
			this.radioGroupBoxMedia.ResumeLayout(false);
			this.radioGroupBoxMedia.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
