/*
 * A user control with a bold header label docked at the top and a multiline, two-way scrolling
 * text box filling the rest; HeaderText reads and writes the label's text.
 */
using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// A titled box of commands on JobPrePostCommandForm, one command a line (not offered: the
    /// job page hides its button).
    /// </summary>
    public class JobPagePrePostCommand : UserControl
    {
        private Label labelHeader;
        private TextBox textBoxCommands;

        public JobPagePrePostCommand()
        {
            this.labelHeader = new Label();
            this.textBoxCommands = new TextBox();
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelHeader.Size = new System.Drawing.Size(300, 20);
            this.textBoxCommands.Dock = DockStyle.Fill;
            this.textBoxCommands.Multiline = true;
            this.textBoxCommands.ScrollBars = ScrollBars.Both;
            // The text box is added first so the header docks to the top before it, and the Fill
            // box takes only the space left; added the other way round, the box would fill the
            // whole control under the label.
            this.Controls.Add(this.textBoxCommands);
            this.Controls.Add(this.labelHeader);
        }

        public string HeaderText
        {
            get { return this.labelHeader.Text; }
            set { this.labelHeader.Text = value; }
        }
    }
}
