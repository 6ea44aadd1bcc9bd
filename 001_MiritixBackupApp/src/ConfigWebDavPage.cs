/*
 * Edits a WebDAV location: on load, the username, password and folder-URL boxes are bound to the
 * page's WebDavLocation, and Insert Fields splices a chosen field name into the URL at the caret.
 * Each class level subscribes its own private Load handler in its InitializeComponent, so
 * BaseFsLocationPage's handler runs first and LocationData must also cast to FsLocation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Miritix.Backup.Core;
using Miritix;

namespace Miritix.Backup.App
{
	/// <summary>
	/// ConfigWebDavPage
	/// </summary>
	public partial class ConfigWebDavPage : BaseFsLocationPage
	{
		public ConfigWebDavPage()
		{
            this.InitializeComponent();
        }

        #region Private Members
        private void Page_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }
        void BindData()
        {
            WebDavLocation wdl = (WebDavLocation)this.LocationData;

            // Edits reach the WebDavLocation through these bindings; SaveData copies nothing.
            this.textBoxUsername.DataBindings.Add("Text", wdl, "Username");
            this.textBoxPassword.DataBindings.Add("Text", wdl, "Password");
            this.textBoxFolderUrl.DataBindings.Add("Text", wdl, "FolderUrl");
        }
        void LoadData()
        {
            this.BindData();
            WebDavLocation wdl = (WebDavLocation)this.LocationData; 
        }
        void SaveData()
        {
            WebDavLocation wdl = (WebDavLocation)this.LocationData;
        }
        #endregion

        private void Page_Validating(object sender, CancelEventArgs e)
        {
            this.SaveData();
        }

        private void buttonInsertField_Click(object sender, EventArgs e)
        {
            FieldForm form = new FieldForm();
            form.Mode =FieldMode.Selector;
            if(form.ShowDialog()==DialogResult.OK)
            {
                FieldData field = form.SelectedField;
                this.textBoxFolderUrl.Text = this.textBoxFolderUrl.Text.Insert(
                    this.textBoxFolderUrl.SelectionStart,field.Name);
            }
            form.Dispose();
        }

    }
}
