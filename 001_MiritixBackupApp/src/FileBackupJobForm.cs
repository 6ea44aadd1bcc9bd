/*
 * A dialog that edits a FileBackupJob on one docked FileBackupJobPageMain. JobData passes straight
 * through to that page and must be set before showing, because Load calls the page's LoadData. On
 * closing with OK, the page's SaveData must succeed, or the dialog stays open.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Job editor: hosts FileBackupJobPageMain for JobData. OK closes the dialog only when the
    /// page saves its fields into the job; storing the job is left to the caller.
    /// </summary>
    public class FileBackupJobForm : BaseForm
    {
        private FileBackupJobPageMain fileBackupJobPageMain;

        public FileBackupJobForm()
        {
            InitializeComponent();
        }

        public FileBackupJob JobData
        {
            // The cast requires the page to hold a FileBackupJob.
            get { return (FileBackupJob)this.fileBackupJobPageMain.JobData; }
            set { this.fileBackupJobPageMain.JobData = value; }
        }

        private void FileBackupJobForm_Load(object sender, EventArgs e)
        {
            this.fileBackupJobPageMain.LoadData();
        }

        private void FileBackupJobForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the OK result saves, and a failed save sets Cancel to keep the dialog open.
            // Closing any other way skips SaveData, so the page's edits are not written.
            if (this.DialogResult == DialogResult.OK && !this.fileBackupJobPageMain.SaveData())
            {
                e.Cancel = true;
            }
        }

        private void InitializeComponent()
        {
            this.fileBackupJobPageMain = new FileBackupJobPageMain();
            this.SuspendLayout();
            // 
            // fileBackupJobPageMain
            // 
            this.fileBackupJobPageMain.Dock = DockStyle.Fill;
            this.fileBackupJobPageMain.Name = "fileBackupJobPageMain";
            this.fileBackupJobPageMain.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Padding = new Padding(8);
            // 
            // FileBackupJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(767, 554);
            this.Controls.Add(this.fileBackupJobPageMain);
            this.Controls.SetChildIndex(this.fileBackupJobPageMain, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileBackupJobForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Backup Job";
            this.Load += new EventHandler(this.FileBackupJobForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.FileBackupJobForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
