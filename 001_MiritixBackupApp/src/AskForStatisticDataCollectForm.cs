/*
 * A fixed-size consent dialog that asks whether usage statistics may be sent. Yes is preselected,
 * and UserSayYes reports whether the Yes button is checked. The caller shows the dialog and reads
 * UserSayYes, checking the dialog result itself, because the property does not tell OK from
 * Cancel.
 */
using System.Windows.Forms;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Asks whether anonymous usage statistics may be sent; UserSayYes holds the answer after OK.
    /// </summary>
    public class AskForStatisticDataCollectForm : BaseForm
    {
        private Label labelQuestion;
        private RadioButton radioButtonYes;
        private RadioButton radioButtonNo;

        public AskForStatisticDataCollectForm()
        {
            this.labelQuestion = new Label();
            this.radioButtonYes = new RadioButton();
            this.radioButtonNo = new RadioButton();
            // Controls are placed at absolute positions rather than docked, so the 404×160 client
            // size must leave room above the bottom panel.
            this.labelQuestion.Location = new System.Drawing.Point(12, 12);
            this.labelQuestion.Size = new System.Drawing.Size(380, 48);
            this.labelQuestion.Text = "Help us make Miritix Backup better: may Miritix Backup send anonymous usage statistics " +
                "(program version, system, number of jobs, locations and fields)?";
            this.radioButtonYes.AutoSize = true;
            // The two radio buttons share a container, so checking one clears the other. Unless
            // the user picks No, the answer stays yes.
            this.radioButtonYes.Checked = true;
            this.radioButtonYes.Location = new System.Drawing.Point(24, 64);
            this.radioButtonYes.Text = "Yes, send usage statistics";
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Location = new System.Drawing.Point(24, 88);
            this.radioButtonNo.Text = "No, thanks";
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(404, 160);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.radioButtonYes);
            this.Controls.Add(this.radioButtonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskForStatisticDataCollectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Usage Statistics";
        }

        /// <summary>
        /// The property reads the live control state, so it gives the same value after Cancel as
        /// after OK.
        /// </summary>
        public bool UserSayYes
        {
            get { return this.radioButtonYes.Checked; }
        }
    }
}
