using System.Windows.Forms;

using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Wizard that creates a location: SelectLocationTypePage picks the type and sets
    /// LocationData, then the type's configuration page edits it. Storing it is left to the
    /// caller.
    /// </summary>
    public class NewLocationWizard : TSWizards.BaseWizard
    {
        /// <summary>
        /// Set by SelectLocationTypePage; null until a type is chosen.
        /// </summary>
        public Location LocationData;

        public NewLocationWizard()
        {
            this.FirstStepName = Locations.SELECT_LOCATION_TYPE_PAGE;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "NewLocationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Location Wizard";
        }
    }
}
