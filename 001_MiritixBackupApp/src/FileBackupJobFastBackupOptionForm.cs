/*
 * A fast backup stat dialog for a FileBackupJob. On load and after each action, a description of
 * the stat file kept for the job's id and its source and target location ids is shown. The refresh
 * and delete actions first require both location ids. Refresh builds a new stat from the source
 * under a wait cursor, and delete removes the stored stat.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Fast backup compares the source with the stat file of the job's last run. This dialog shows
    /// that file and can take a new one from the source now or delete it, so that the next run
    /// transfers everything.
    /// </summary>
    public class FileBackupJobFastBackupOptionForm : BaseForm
    {
        private Label labelStat;
        private Button buttonRefreshStat;
        private Button buttonDeleteStat;

        /// <summary>
        /// Must be set before the dialog loads, because Load reads its ids at once.
        /// </summary>
        private FileBackupJob jobData;
        public FileBackupJob JobData
        {
            get { return this.jobData; }
            set { this.jobData = value; }
        }

        public FileBackupJobFastBackupOptionForm()
        {
            InitializeComponent();
        }

        private void FileBackupJobFastBackupOptionForm_Load(object sender, EventArgs e)
        {
            UpdateStatDisplay();
        }

        private void UpdateStatDisplay()
        {
            // The stat is keyed by all three ids, so changing either location refers to a
            // different stat.
            this.labelStat.Text = ItemStatUtil.ToDescriptionString(jobData.JobId, jobData.SourceLocationId, jobData.TargetLocationId);
        }

        private bool LocationsSelected()
        {
            // A null or empty id for either location stops the action with a warning.
            if (string.IsNullOrEmpty(jobData.SourceLocationId) || string.IsNullOrEmpty(jobData.TargetLocationId))
            {
                MessageBox.Show("Source and target locations must be selected first.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void buttonRefreshStat_Click(object sender, EventArgs e)
        {
            if (!LocationsSelected())
            {
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                // A failure shows its message; the finally block restores the cursor either way.
                ItemStatUtil.RefreshStat(jobData.JobId, jobData.SourceLocationId, jobData.TargetLocationId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The label is refreshed after success and after failure alike.
            UpdateStatDisplay();
        }

        private void buttonDeleteStat_Click(object sender, EventArgs e)
        {
            if (!LocationsSelected())
            {
                return;
            }
            ItemStatUtil.DeleteStatData(jobData.JobId, jobData.SourceLocationId, jobData.TargetLocationId);
            // The label is refreshed so it shows the stat after deletion.
            UpdateStatDisplay();
        }

        private void InitializeComponent()
        {
            this.labelStat = new Label();
            this.buttonRefreshStat = new Button();
            this.buttonDeleteStat = new Button();
            this.SuspendLayout();
            // 
            // labelStat
            // 
            this.labelStat.Location = new System.Drawing.Point(12, 12);
            this.labelStat.Name = "labelStat";
            this.labelStat.Size = new System.Drawing.Size(360, 20);
            // 
            // buttonRefreshStat
            // 
            this.buttonRefreshStat.Location = new System.Drawing.Point(12, 40);
            this.buttonRefreshStat.Name = "buttonRefreshStat";
            this.buttonRefreshStat.Size = new System.Drawing.Size(170, 24);
            this.buttonRefreshStat.TabIndex = 1;
            this.buttonRefreshStat.Text = "Take stat of source now";
            this.buttonRefreshStat.Click += new EventHandler(this.buttonRefreshStat_Click);
            // 
            // buttonDeleteStat
            // 
            this.buttonDeleteStat.Location = new System.Drawing.Point(190, 40);
            this.buttonDeleteStat.Name = "buttonDeleteStat";
            this.buttonDeleteStat.Size = new System.Drawing.Size(170, 24);
            this.buttonDeleteStat.TabIndex = 2;
            this.buttonDeleteStat.Text = "Delete stat file";
            this.buttonDeleteStat.Click += new EventHandler(this.buttonDeleteStat_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Padding = new Padding(8);
            // 
            // FileBackupJobFastBackupOptionForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 120);
            this.Controls.Add(this.labelStat);
            this.Controls.Add(this.buttonRefreshStat);
            this.Controls.Add(this.buttonDeleteStat);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileBackupJobFastBackupOptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fast Backup Options";
            this.Load += new EventHandler(this.FileBackupJobFastBackupOptionForm_Load);
            this.ResumeLayout(false);
        }
    }
}
