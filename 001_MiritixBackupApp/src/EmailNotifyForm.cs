/*
 * An e-mail notification dialog that edits two strings: a one-line setting string docked at the
 * top and a multiline template filling the rest. Both properties read and write the text boxes
 * directly, so the caller sets them before ShowDialog and reads them after an OK result.
 */
using System.Windows.Forms;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Edits a job's e-mail notification setting string and template (not offered: the job page
    /// hides its controls).
    /// </summary>
    public class EmailNotifyForm : BaseForm
    {
        private TextBox textBoxSettingString;
        private TextBox textBoxEmailTemplate;

        public EmailNotifyForm()
        {
            this.textBoxSettingString = new TextBox();
            this.textBoxEmailTemplate = new TextBox();
            // The setting box takes the top edge; the template fills what the top box and the
            // bottom panel leave.
            this.textBoxSettingString.Dock = DockStyle.Top;
            this.textBoxEmailTemplate.Dock = DockStyle.Fill;
            this.textBoxEmailTemplate.Multiline = true;
            this.textBoxEmailTemplate.ScrollBars = ScrollBars.Both;
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.textBoxEmailTemplate);
            this.Controls.Add(this.textBoxSettingString);
            // Index 0 makes the template docked last, so Fill gets only the space left over.
            this.Controls.SetChildIndex(this.textBoxEmailTemplate, 0);
            this.Name = "EmailNotifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "E-mail Notification";
        }

        /// <summary>
        /// No copy is kept: the value is whatever the text box holds when read.
        /// </summary>
        public string SettingString
        {
            get { return this.textBoxSettingString.Text; }
            set { this.textBoxSettingString.Text = value; }
        }

        public string EmailTemplate
        {
            get { return this.textBoxEmailTemplate.Text; }
            set { this.textBoxEmailTemplate.Text = value; }
        }
    }
}
