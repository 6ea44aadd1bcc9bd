using System;
using System.Drawing;
using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Edits the five fields of a cron schedule string ("minute hour day month weekday") one box
    /// each. ScheduleChanged is raised when the user edits a box, not when ScheduleString is set.
    /// </summary>
    public class ScheduleSelector : UserControl
    {
        private static readonly string[] FieldNames = { "Minute (0-59)", "Hour (0-23)", "Day of month (1-31)", "Month (1-12)", "Day of week (1-7, 1 = Monday)" };

        private TextBox[] textBoxes = new TextBox[FieldNames.Length];
        private bool bSetting = false;

        public event EventHandler ScheduleChanged;

        public ScheduleSelector()
        {
            this.SuspendLayout();
            for (int i = 0; i < FieldNames.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(8, 12 + i * 30);
                label.Text = FieldNames[i];
                TextBox textBox = new TextBox();
                textBox.Location = new Point(200, 8 + i * 30);
                textBox.Size = new Size(120, 20);
                textBox.TabIndex = i;
                textBox.Text = "*";
                textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
                this.textBoxes[i] = textBox;
                this.Controls.Add(label);
                this.Controls.Add(textBox);
            }
            this.Name = "ScheduleSelector";
            this.Size = new Size(450, 380);
            this.ResumeLayout(false);
        }

        public string ScheduleString
        {
            get
            {
                string[] fields = new string[textBoxes.Length];
                for (int i = 0; i < textBoxes.Length; i++)
                {
                    fields[i] = textBoxes[i].Text.Trim();
                }
                return string.Join(" ", fields);
            }
            set
            {
                string[] fields = (value == null ? "" : value).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                bSetting = true;
                for (int i = 0; i < textBoxes.Length; i++)
                {
                    textBoxes[i].Text = i < fields.Length ? fields[i] : "*";
                }
                bSetting = false;
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (!bSetting && ScheduleChanged != null)
            {
                ScheduleChanged(this, EventArgs.Empty);
            }
        }
    }
}
