/*
 * Edits the FtpLocation held in the base page's LocationData through WinForms controls. Page_Load
 * copies every location field into the controls, and Page_Validating checks the port and then
 * calls SaveData to copy them back. The hostname and folder boxes also write into the location on
 * every keystroke and refresh the name control from the location's Name. The encoding and
 * symbolic-link checkboxes enable or disable their dependent controls. LocationData must hold an
 * FtpLocation before the page loads, because each method casts it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public partial class ConfigFtpConnectionPage : BaseFsLocationPage
    {
        /// <summary>
        /// Only builds the controls; no location value is read until Load.
        /// </summary>
        public ConfigFtpConnectionPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the proxy dialog modally with this page as owner, then disposes it whichever way
        /// it closes.
        /// </summary>
        private void btnProxySetting_Click(object sender, EventArgs e)
        {
            FtpProxySettingForm f = new FtpProxySettingForm();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting the hostname and folder text inside LoadData raises their TextChanged handlers,
        /// so the name control is refreshed as part of loading.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void BindData()
        {
            FtpLocation location = (FtpLocation)LocationData;
        }

        
        private void LoadData()
        {
            FtpLocation location = (FtpLocation)LocationData;

            textBoxHostname.Text = location.Hostname;
            textBoxPort.Text = Convert.ToString(location.Port);
            this.checkBoxPassiveMode.Checked = location.PassiveMode;
            textBoxUsername.Text = location.Username;
            textBoxPassword.Text = location.Password;
            textBoxFolderName.Text = location.FolderName;

            this.checkBoxAutoCreateTargetRootFolder.Checked = location.AutoCreateTargetRootFolder;
            this.checkBoxAnonymousLogin.Checked = location.EnableAnonymousLogin;

            this.checkBoxOverrideDefaultEncoding.Checked = location.EnableCustomEncoding;
            // Set explicitly because CheckedChanged fires only on a change; if the flag is false
            // and the box is already unchecked, no event would disable the selector.
            this.codePageSelectorCustomEncoding.Enabled = checkBoxOverrideDefaultEncoding.Checked;
            // The selector keeps its code page while disabled, and SaveData stores that code page
            // whether or not custom encoding is on.
            this.codePageSelectorCustomEncoding.SelectedCodePage = location.CustomEncodingCodePage;

            this.checkBoxFtpServerSupportChmod.Checked = location.FtpServerSupportChmod;

            this.checkBoxFollowSymbolicLink.Checked = location.FollowSymbolicLink;
            // Set here for the same reason as the encoding selector: the CheckedChanged handler
            // does not run when the value is unchanged.
            this.panelSymbolicLinkPermissionRetrieveMethod.Enabled = location.FollowSymbolicLink;
            // An enum value outside the three known members throws, so loading fails rather than
            // leaving no radio button selected.
            switch (location.SymbolicLinkPermissionRetrieveMethod)
            {
                case SymbolicLinkPermissionRetrieveMethod.NotRetrieve:
                    this.radioButtonSymbolicLinkRetrieveNoPermission.Checked = true;
                    break;
                case SymbolicLinkPermissionRetrieveMethod.ReferToPermission:
                    this.radioButtonSymbolicLinkRetrieveReferToPermission.Checked = true;
                    break;
                case SymbolicLinkPermissionRetrieveMethod.LinkPermission:
                    this.radioButtonSymbolicLinkRetrieveLinkPermission.Checked = true;
                    break;
                default:
                    throw new Exception("Unsupported SymbolicLinkPermissionRetrieveMethod: " + location.SymbolicLinkPermissionRetrieveMethod.ToString());
            }
        }

        /// <summary>
        /// Copies every control back into the location; it is called only from Page_Validating,
        /// after the port text has parsed.
        /// </summary>
        private void SaveData()
        {
            FtpLocation location = (FtpLocation)LocationData;

            location.Hostname = textBoxHostname.Text;
            // Page_Validating has refused text that is not a whole number in Int32 range; no
            // range check limits the port to 1-65535.
            location.Port = Convert.ToInt32(textBoxPort.Text);
            location.PassiveMode = this.checkBoxPassiveMode.Checked;
            location.Username = textBoxUsername.Text;
            location.Password = textBoxPassword.Text;
            location.FolderName = textBoxFolderName.Text;

            location.AutoCreateTargetRootFolder = this.checkBoxAutoCreateTargetRootFolder.Checked;
            location.EnableAnonymousLogin = this.checkBoxAnonymousLogin.Checked;
            location.EnableCustomEncoding = this.checkBoxOverrideDefaultEncoding.Checked;
            location.CustomEncodingCodePage = this.codePageSelectorCustomEncoding.SelectedCodePage;
            location.FtpServerSupportChmod = this.checkBoxFtpServerSupportChmod.Checked;

            location.FollowSymbolicLink = this.checkBoxFollowSymbolicLink.Checked;
            // The radio buttons are tested in order; LoadData always checks one or throws, so the
            // final throw is reached only if none is checked. Any exception here escapes the
            // Validating handler.
            if (this.radioButtonSymbolicLinkRetrieveNoPermission.Checked)
            {
                location.SymbolicLinkPermissionRetrieveMethod = Core.SymbolicLinkPermissionRetrieveMethod.NotRetrieve;
            }
            else if (this.radioButtonSymbolicLinkRetrieveReferToPermission.Checked)
            {
                location.SymbolicLinkPermissionRetrieveMethod = Core.SymbolicLinkPermissionRetrieveMethod.ReferToPermission;
            }
            else if (this.radioButtonSymbolicLinkRetrieveLinkPermission.Checked)
            {
                location.SymbolicLinkPermissionRetrieveMethod = Core.SymbolicLinkPermissionRetrieveMethod.LinkPermission;
            }
            else
            {
                throw new Exception("No permission retrieve method selected.");
            }
        }

        private void Page_Validating(object sender, CancelEventArgs e)
        {
            // Validating is the only path that writes the controls back to LocationData, so edits
            // made without the page losing focus under validation stay in the controls only.
            // A port that is not a whole number turns the box red and keeps the page shown.
            int port;
            if (!int.TryParse(textBoxPort.Text, out port))
            {
                textBoxPort.BackColor = System.Drawing.Color.Red;
                e.Cancel = true;
                return;
            }
            textBoxPort.BackColor = System.Drawing.SystemColors.Window;
            SaveData();
        }

        private void buttonInsertField_Click(object sender, EventArgs e)
        {
            FieldForm f = new FieldForm();
            f.Mode = FieldMode.Selector;
            // The dialog is shown without an owner; only an OK result inserts anything.
            if (f.ShowDialog() == DialogResult.OK)
            {
                FieldData field = f.SelectedField;

                // Inserts the field's name at the caret, so "backup/" with the caret at 7 and a
                // field named X becomes "backup/X". Assigning Text raises TextChanged, which
                // pushes the new folder into the location.
                this.textBoxFolderName.Text = this.textBoxFolderName.Text.Insert(this.textBoxFolderName.SelectionStart, field.Name);
            }
            f.Dispose();
        }

        private void textBoxHostname_TextChanged(object sender, EventArgs e)
        {
            // Writes the hostname into the location immediately, before any validation, so the
            // derived Name can follow what is typed.
            FtpLocation location = (FtpLocation)LocationData;
            location.Hostname = textBoxHostname.Text;
            // When the name box is ticked, the user's own name is stored first so that refreshing
            // the control does not overwrite it with a derived one.
            if (nameControl1.CheckBoxChecked)
            {
                location.CustomizedName = nameControl1.Text;
            }
            nameControl1.Text = LocationData.Name;
        }

        private void textBoxFolderName_TextChanged(object sender, EventArgs e)
        {
            // Same sequence as the hostname handler, applied to the folder name.
            FtpLocation location = (FtpLocation)LocationData;
            location.FolderName = textBoxFolderName.Text;
            if (nameControl1.CheckBoxChecked)
            {
                location.CustomizedName = nameControl1.Text;
            }
            nameControl1.Text = LocationData.Name;
        }

        private void checkBoxOverrideDefaultEncoding_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the state from the sender, so this handler only works when attached to a
            // CheckBox.
            CheckBox cb = (CheckBox)sender;
            this.codePageSelectorCustomEncoding.Enabled = cb.Checked;
        }

        private void checkBoxFtpServerSupportChmod_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void codePageSelectorCustomEncoding_Load(object sender, EventArgs e)
        {

        }

        private void checkBoxFollowSymbolicLink_CheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables the panel; the selected radio button is kept and still
            // saved.
            this.panelSymbolicLinkPermissionRetrieveMethod.Enabled = checkBoxFollowSymbolicLink.Checked;
        }
    }
}
