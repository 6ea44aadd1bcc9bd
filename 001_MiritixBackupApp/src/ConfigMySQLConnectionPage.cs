/*
 * Edits a MySQL location as a page of the location editor. On Load, the hostname, port, username,
 * password and database name text boxes are bound to the same-named properties of LocationData, so
 * user input is written into that location object through data binding. LocationData must already
 * be set to a MySqlLocation before the page loads; LocationForm.ModifyProc does this before
 * showing the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
	/// <summary>
	/// Summary description for ConfigMySQLConnectionPage.
	/// </summary>
    public partial class ConfigMySQLConnectionPage : BaseLocationPage
	{
        public ConfigMySQLConnectionPage() : base()
		{
            //
            // Required for Designer support
            //
            InitializeComponent();
		}

        private void Page_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Each DataBindings.Add targets the Text property once, so this must run only once per
        /// page; a second binding to the same property throws.
        /// </summary>
        private void BindData()
        {
            MySqlLocation location = (MySqlLocation)this.LocationData;
            textBoxHostname.DataBindings.Add("Text", location, "Hostname");
            textBoxPort.DataBindings.Add("Text", location, "Port");
            textBoxUsername.DataBindings.Add("Text", location, "Username");
            textBoxPassword.DataBindings.Add("Text", location, "Password");
            textBoxDatabaseName.DataBindings.Add("Text", location, "DatabaseName");
        }

        private void LoadData()
        {
            BindData();

            MySqlLocation location = (MySqlLocation)this.LocationData;
        }

        private void SaveData()
        {
            MySqlLocation location = (MySqlLocation)this.LocationData;
        }

        /// <summary>
        /// Wired to Validating in the designer, so SaveData runs whenever the page is validated.
        /// </summary>
        private void Page_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveData();
        }
	}
}
