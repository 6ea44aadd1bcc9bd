/*
 * Lists the locations returned by LocationFactory.LoadLocations in a LocationView. It works either
 * as a picker that hands back SelectedLocation on OK, or as a manager whose new, modify and delete
 * callbacks change storage. Load fills the view first and only then wires NewProc, ModifyProc and
 * DeleteProc. Each callback writes through LocationFactory only after the user confirms a dialog.
 * The view's selection events keep SelectedLocation, and with it the OK button's enabled state, in
 * step with the view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TSWizards;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
	/// <summary>
	/// Summary description for LocationForm.
	/// </summary>
	public partial class LocationForm : NorreLix.BaseForm
	{
        /// <summary>
        /// Defaults to Selector. Setting Selector hides the description panel and stops
        /// double-click from opening the editor; any other mode hides OK and relabels Cancel as
        /// "Close". The setter only changes controls and never restores them, so it should be set
        /// once, before the form is shown; Load applies the mode again, the default included.
        /// </summary>
        private LocationFormMode formMode = LocationFormMode.Selector;
        public LocationFormMode FormMode
        {
            get { return this.formMode; }
            set
            {
                this.formMode = value;
                if (formMode == LocationFormMode.Selector)
                {
                    locationView.DoModifyButtonClickWhenDoubleClick = false;
                    panelTop.Visible = false;
                    this.Text = "Select Location";
                }else
                {
                    btnOk.Visible = false;
                    btnCancel.Text = "Close";
                }
            }
        }

        /// <summary>
        /// Groups cannot be chosen: OK is enabled only for a non-null location that is not a
        /// LocationGroup. The setter also pushes the value into the view, so a selection assigned
        /// before showing is the one the view highlights.
        /// </summary>
        Location selectedLocation = null;
        public Location SelectedLocation
        {
            get
            {
                return this.selectedLocation;
            }
            set
            {
                this.selectedLocation = value;
                btnOk.Enabled = (selectedLocation != null && !(selectedLocation is LocationGroup));
                locationView.SelectedData = value;
            }
        }

		public LocationForm() : base()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}

        private void LocationForm_Load(object sender, EventArgs e)
        {
            this.FormMode = this.formMode;
            // Row expand states are restored before EnsureSelectedDataSelectedAndVisible, so
            // scrolling to the selection works on the final tree layout.
            Location[] locations = LocationFactory.LoadLocations();
            locationView.InitialLoad(locations);
            locationView.LoadRowExpandStatus();
            locationView.EnsureSelectedDataSelectedAndVisible();

            // The callbacks are attached only after the initial load.
            locationView.NewProc = new LocationViewNewProc(NewProc);
            locationView.ModifyProc = new LocationViewModifyProc(ModifyProc);
            locationView.DeleteProc = new LocationViewDeleteProc(DeleteProc);
        }

        /// <summary>
        /// Shows a wizard that starts with only the location-type page. On OK the new location is
        /// added to storage and returned to the view; on cancel null is returned. The using block
        /// disposes the wizard either way.
        /// </summary>
        private Location NewProc()
        {
            using (NewLocationWizard wizard = new NewLocationWizard())
            {
                wizard.Width = 800;
                wizard.Height = 600;
                SelectLocationTypePage selectLocationTypePage = new SelectLocationTypePage();
                wizard.AddStep(Locations.SELECT_LOCATION_TYPE_PAGE, selectLocationTypePage);
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    //add data to storage
                    LocationFactory.AddLocation(wizard.LocationData);
                    return wizard.LocationData;
                }
            }
            return null;
        }

        private bool ModifyProc(Location o)
        {
            return ModifyProc(this, o);
        }

        /// <summary>
        /// Static so that other forms can open the editor under their own parent. The page and
        /// titles are chosen from LocationType, and an unknown type throws before any dialog
        /// appears. For example, MY_SQL gives ConfigMySQLConnectionPage titled "Config MySql
        /// Location".
        /// </summary>
        static public bool ModifyProc(Form parent, Location data)
        {
            BaseLocationPage locationPage = null;
            string stepDescription = "";
            string stepTitle = "";
            switch (data.LocationType)
            {
                case LocationType.FTP:
                    locationPage = new ConfigFtpConnectionPage();
                    stepTitle = "Config FTP Location";
                    stepDescription = "Config FTP Location";
                    break;
                case LocationType.WINDOWS_FOLDER:
                    locationPage = new ConfigWindowsFolderPage();
                    stepTitle = "Config Windows Location";
                    stepDescription = "Config Windows Location";
                    break;
                case LocationType.MY_SQL:
                    locationPage = new ConfigMySQLConnectionPage();
                    stepTitle = "Config MySql Location";
                    stepDescription = "Config MySql Location";
                    break;
                case LocationType.ORACLE:
                    locationPage = new ConfigOracleConnectionPage();
                    stepTitle = "Config Oracle Location";
                    stepDescription = "Config Oracle Location";
                    break;
                case LocationType.JLF_FOLDER:
                    locationPage = new ConfigJlfFolderPage();
                    stepTitle = "Config JLF Location";
                    stepDescription = "Config JLF Location";
                    break;
                case LocationType.AMAZON_S3:
                    locationPage = new ConfigS3Page();
                    stepTitle = "Config S3 Location";
                    stepDescription = "Config S3 Location";
                    break;
                case LocationType.WEBDAV:
                    locationPage = new ConfigWebDavPage();
                    stepTitle = "Config WebDav Location";
                    stepDescription = "Config WebDav Location";
                    break;
                case LocationType.ZIP_FILE:
                    locationPage = new ConfigZipPage();
                    stepTitle = "Config ZIP Location";
                    stepDescription = "Config ZIP Location";
                    break;
                default:
                    throw new Exception("not implemented yet");
            }
            // Set before the dialog is shown, so the page's Load handler, such as the MySQL page's
            // bindings, finds the data.
            locationPage.LocationData = data;

            using (ModifyLocationForm wizard = new ModifyLocationForm())
            {
                BaseStep wizardStep = new BaseStep(locationPage);
                wizardStep.StepDescription = stepDescription;
                wizardStep.StepTitle = stepTitle;
                wizard.Step = wizardStep;
                wizard.Width = 800;
                wizard.Height = 600;
                // The page's bindings write straight into data. A transaction is therefore opened
                // first: it is committed and saved on OK, and RollbackTransaction is called on any
                // other result. The return value tells the view whether anything was saved.
                data.BeginTransaction();
                if (wizard.ShowDialog(parent) == DialogResult.OK)
                {
                    data.CommitTransaction();
                    //update data to storage
                    LocationFactory.UpdateLocation(data);
                    return true;
                }
                data.RollbackTransaction();
                return false;
            }
        }

        /// <summary>
        /// The cast requires the view to pass a Location. Storage is changed, and true returned,
        /// only when the user answers OK.
        /// </summary>
        private bool DeleteProc(object o)
        {
            Location data = (Location)o;
            DialogResult result = MessageBox.Show("Would you like to delete selected location?", "Confirm",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                LocationFactory.DeleteLocation(data.LocationId);
                return true;
            }
            return false;
        }

        private void locationView_SelectedDataChanged(object sender, EventArgs e)
        {
            LocationView locationView = (LocationView)sender;
            SelectedLocation = locationView.SelectedData;
        }

        private void locationView_SelectedDataDoubleClick(object sender, EventArgs e)
        {
            // Only in selector mode does a double-click accept the choice; here too a
            // LocationGroup is refused, matching the OK button rule.
            if (FormMode == LocationFormMode.Selector && !(SelectedLocation is LocationGroup))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void LocationForm_Shown(object sender, EventArgs e)
        {
            // Focus is given on Shown rather than Load because a control cannot take focus before
            // its form is visible.
            locationView.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void LocationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Expand states are saved only when the appearance option is on; Load restores them
            // through LoadRowExpandStatus.
            if (AppOptions.Appearance.AutoSaveAppearance)
            {
                locationView.SaveRowExpandStatus();
            }
        }
    }
}
