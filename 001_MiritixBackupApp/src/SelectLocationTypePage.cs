/*
 * Wizard step where the user picks a location type from radio buttons whose Tag holds a step key.
 * When a button becomes checked, the handler maps that key to a location type and a configuration
 * page. AddPage creates a Location through LocationFactory and registers a wizard step for it the
 * first time the key is seen, then caches it. The chosen Location is handed to the hosting
 * NewLocationWizard as LocationData, and NextStep is pointed at the same key, so Next opens that
 * configuration page. On load the Windows folder button is checked, which runs this path once
 * before any user input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TSWizards;

namespace Miritix.Backup.App
{
    public partial class SelectLocationTypePage : BaseStep
    {

        /// <summary>
        /// Maps a step key to the Location created for it. This keeps each configuration step from
        /// being added to the wizard twice, and switching back to a type reuses the same Location
        /// object instead of making a new one.
        /// </summary>
        private Dictionary<String, Miritix.Backup.Core.Location> dictSteps = new Dictionary<string, Backup.Core.Location>();

        public SelectLocationTypePage()
        {
            InitializeComponent();
        }

        private void radioButtonsCheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton radioButton = (RadioButton)sender;
                // CheckedChanged fires both for the button being cleared and for the one being
                // set. Acting only on the newly checked button means each selection runs this
                // block once.
                if (radioButton.Checked)
                {
                    // The Tag set in the designer is both the lookup key for dictSteps and the
                    // name of the wizard step to move to.
                    String step = (String)radioButton.Tag;

                    Miritix.Backup.Core.Location loc = null;
                    if (step.Equals(Locations.CONFIG_WINDOWS_FOLDER_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.WINDOWS,
                                             new ConfigWindowsFolderPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_FTP_CONNECTION_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.FTP,
                                             new ConfigFtpConnectionPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_MYSQL_CONNECTION_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.MYSQL,
                                             new ConfigMySQLConnectionPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_ORACLE_CONNECTION_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.ORACLE,
                                             new ConfigOracleConnectionPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_JLF_FOLDER_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.JLF,
                                             new ConfigJlfFolderPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_S3_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.S3,
                                             new ConfigS3Page(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else if (step.Equals(Locations.CONFIG_WEBDAV_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.WEB_DAV,
                                             new ConfigWebDavPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }

                    else if (step.Equals(Locations.CONFIG_ZIP_PAGE))
                    {
                        loc = AddPage(step, Miritix.Backup.Core.LocationType.ZIP,
                                             new ConfigZipPage(), Locations.SELECT_LOCATION_TYPE_PAGE, "FINISHED");
                    }
                    else
                    {
                        // A tag matching none of the keys above throws here, before LocationData
                        // or NextStep is changed.
                        throw new Exception("not implemented yet");
                    }

                    // The cast requires this page to be hosted in a NewLocationWizard; any other
                    // host raises InvalidCastException.
                    NewLocationWizard w = (NewLocationWizard)Wizard;
                    w.LocationData = loc;
                    NextStep = step;
                }
            }
        }

        private void SelectLocationTypePage_ShowStep(object sender, ShowStepEventArgs e)
        {

        }

        /// <summary>
        /// Returns the Location for key. Only the first call for a key creates the Location and its
        /// wizard step. Later calls return the cached object and ignore locationType, page,
        /// prevStep and nextStep, so the page instance passed in goes unused.
        /// </summary>
        private Miritix.Backup.Core.Location AddPage(String key,
                                                    Miritix.Backup.Core.LocationType locationType,
                                                    BaseLocationPage page,
                                                    String prevStep,
                                                    String nextStep)
        {

            Miritix.Backup.Core.Location iLocation = null;
            if (!dictSteps.ContainsKey(key))
            {
                // The new Location is cached and given to the page, so the page and the wizard's
                // LocationData refer to one object.
                iLocation = Miritix.Backup.Core.LocationFactory.CreateNewLocation(locationType);
                dictSteps.Add(key, iLocation);
                page.LocationData = iLocation;
                BaseStep ws = new BaseStep(page);
                String description = "";
                String title = "";
                // Each known type only sets a title, and every description stays empty. A type
                // with no case throws here, before the step is added to the wizard.
                switch (locationType)
                {
                    case Miritix.Backup.Core.LocationType.FTP: title = "Config FTP Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.WINDOWS: title = "Config Windows Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.MYSQL: title = "Config MySql Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.ORACLE: title = "Config Oracle Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.JLF: title = "Config JLF Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.S3: title = "Config S3 Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.WEB_DAV: title = "Config WebDav Location";
                        description = "";
                        break;
                    case Miritix.Backup.Core.LocationType.ZIP: title = "Config ZIP Location";
                        description = "";
                        break;
                    default:
                        throw new Exception("not implemented yet");
                }
                ws.StepTitle = title;
                ws.StepDescription = description;
                // The step is registered under the same key the radio button's Tag and NextStep
                // use. PreviousStep leads back to the type selection page. NextStep is whatever
                // the caller passes, which is "FINISHED" for every caller here.
                Wizard.AddStep(key, ws);
                ws.PreviousStep = prevStep;
                ws.NextStep = nextStep;
            }
            else
            {
                iLocation = dictSteps[key];
            }

            return iLocation;


        }

        private void SelectLocationTypePage_Load(object sender, EventArgs e)
        {
            // Setting Checked to true raises CheckedChanged, so the Windows folder step is
            // registered and NextStep is set as soon as the page loads.
            radioButtonWindowDirectory.Checked = true;
        }

        private void radioGroupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
