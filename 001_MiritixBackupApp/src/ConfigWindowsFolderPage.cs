/*
 * A Windows folder location page that edits the WindowsFolderLocation held in LocationData. Load
 * fills the folder box and checkbox, and Validating writes both back. Every edit of the folder
 * box, including ones made by Load or the Browse button, writes FolderName at once. While the name
 * is not customized, it also refreshes the name control from LocationData.Name.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Page of a Windows folder location: the folder and whether a missing target folder is
    /// created.
    /// </summary>
    public class ConfigWindowsFolderPage : BaseFsLocationPage
    {
        private GroupBox groupBoxFolder;
        private Label labelFolder;
        private TextBox textBoxFolder;
        private Button buttonBrowse;
        private CheckBox checkBoxAutoCreateTargetRootFolder;
        private FolderBrowserDialog folderBrowserDialog;

        public ConfigWindowsFolderPage()
        {
            this.InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            WindowsFolderLocation data = (WindowsFolderLocation)this.LocationData;
            // Setting Text here raises TextChanged, which writes the same value back and refreshes
            // the name.
            this.textBoxFolder.Text = data.FolderName;
            this.checkBoxAutoCreateTargetRootFolder.Checked = data.AutoCreateTargetRootFolder;
        }

        private void Page_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WindowsFolderLocation data = (WindowsFolderLocation)this.LocationData;
            data.FolderName = this.textBoxFolder.Text;
            data.AutoCreateTargetRootFolder = this.checkBoxAutoCreateTargetRootFolder.Checked;
        }

        /// <summary>
        /// The folder is written at once, so the automatic name follows it.
        /// </summary>
        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            ((WindowsFolderLocation)this.LocationData).FolderName = this.textBoxFolder.Text;
            // A customized name is left alone; only the uncustomized name is replaced.
            if (!this.nameControl1.CheckBoxChecked)
            {
                this.nameControl1.Text = this.LocationData.Name;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the typed folder.
            this.folderBrowserDialog.SelectedPath = this.textBoxFolder.Text;
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Assigning Text raises TextChanged, so the data and the name update as with
                // typing.
                this.textBoxFolder.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void InitializeComponent()
        {
            this.groupBoxFolder = new GroupBox();
            this.labelFolder = new Label();
            this.textBoxFolder = new TextBox();
            this.buttonBrowse = new Button();
            this.checkBoxAutoCreateTargetRootFolder = new CheckBox();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.groupBoxFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFolder
            // 
            this.groupBoxFolder.Controls.Add(this.labelFolder);
            this.groupBoxFolder.Controls.Add(this.textBoxFolder);
            this.groupBoxFolder.Controls.Add(this.buttonBrowse);
            this.groupBoxFolder.Controls.Add(this.checkBoxAutoCreateTargetRootFolder);
            this.groupBoxFolder.Location = new System.Drawing.Point(0, 72);
            this.groupBoxFolder.Name = "groupBoxFolder";
            this.groupBoxFolder.Size = new System.Drawing.Size(767, 90);
            this.groupBoxFolder.TabIndex = 20;
            this.groupBoxFolder.TabStop = false;
            this.groupBoxFolder.Text = "Windows Folder";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Location = new System.Drawing.Point(9, 27);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Text = "Folder";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(70, 24);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(320, 20);
            this.textBoxFolder.TabIndex = 21;
            this.textBoxFolder.TextChanged += new EventHandler(this.textBoxFolder_TextChanged);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(395, 22);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(25, 23);
            this.buttonBrowse.TabIndex = 22;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxAutoCreateTargetRootFolder
            // 
            this.checkBoxAutoCreateTargetRootFolder.AutoSize = true;
            this.checkBoxAutoCreateTargetRootFolder.Location = new System.Drawing.Point(70, 54);
            this.checkBoxAutoCreateTargetRootFolder.Name = "checkBoxAutoCreateTargetRootFolder";
            this.checkBoxAutoCreateTargetRootFolder.TabIndex = 23;
            this.checkBoxAutoCreateTargetRootFolder.Text = "Create the folder when it is missing (as a target)";
            // 
            // ConfigWindowsFolderPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxFolder);
            this.Name = "ConfigWindowsFolderPage";
            this.Size = new System.Drawing.Size(767, 442);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxFolder, 0);
            this.groupBoxFolder.ResumeLayout(false);
            this.groupBoxFolder.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
