/*
 * Base page for file-system locations. On load, outside design mode, it casts the page's
 * LocationData to FsLocation. On validation it calls SaveData, which does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
	/// <summary>
	/// BaseFsLocationPage
	/// </summary>
	public partial class BaseFsLocationPage : BaseLocationPage
	{
		public BaseFsLocationPage()
		{
            this.InitializeComponent();
		}

        #region Private Members
        void LoadData()
        {
            // Returns early in design mode, so the designer never runs the FsLocation cast.
            if(this.DesignMode)
                return;
            this.BindData();
        }
        void BindData()
        {
            // Throws InvalidCastException if LocationData is a non-null object that is not an
            // FsLocation.
            FsLocation fs = (FsLocation)this.LocationData;
        }
        void SaveData()
        {
        }
        #endregion

        #region event proc
        void Page_Validating(object sender, CancelEventArgs e)
        {
            this.SaveData();
        }
        void Page_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        #endregion
	}
}
