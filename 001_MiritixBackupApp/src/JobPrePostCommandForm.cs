/*
 * Lays out a dialog with two command pages stacked vertically: the pre-backup page docked on top,
 * a 15-pixel spacer, and the post-backup page filling the rest above the inherited bottom panel.
 */
using System;
using System.Windows.Forms;
using NorreLix;

namespace Miritix.Backup.App
{
	public class JobPrePostCommandForm : BaseCloseButtonForm
	{
		private System.ComponentModel.IContainer components;
        private JobPagePrePostCommand jobPagePreBackupCommand;
        private JobPagePrePostCommand jobPagePostCommand;
        private Panel panel1;

		public JobPrePostCommandForm()
		{
			InitializeComponent();
		}

        private void JobPrePostCommandForm_Resize(object sender, EventArgs e)
        {
            int h = this.ClientRectangle.Height - this.Padding.Vertical - panelBottom.Height;

            // Only the top page is sized here and the fill-docked page takes the rest. For
            // example, a usable height of 406 gives the top page 203.
            this.jobPagePreBackupCommand.Height = h / 2;
        }

		#region Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.jobPagePreBackupCommand = new JobPagePrePostCommand();
            this.jobPagePostCommand = new JobPagePrePostCommand();
            this.panel1 = new Panel();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(8, 414);
            this.panelBottom.Size = new System.Drawing.Size(598, 33);
            // 
            // jobPagePreBackupCommand
            // 
            this.jobPagePreBackupCommand.Dock = System.Windows.Forms.DockStyle.Top;
            this.jobPagePreBackupCommand.HeaderText = "Pre Backup Commands";
            this.jobPagePreBackupCommand.Location = new System.Drawing.Point(8, 8);
            this.jobPagePreBackupCommand.Name = "jobPagePreBackupCommand";
            this.jobPagePreBackupCommand.Size = new System.Drawing.Size(598, 191);
            this.jobPagePreBackupCommand.TabIndex = 3;
            // 
            // jobPagePostCommand
            // 
            this.jobPagePostCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jobPagePostCommand.HeaderText = "Post Backup Commands";
            this.jobPagePostCommand.Location = new System.Drawing.Point(8, 214);
            this.jobPagePostCommand.Name = "jobPagePostCommand";
            this.jobPagePostCommand.Size = new System.Drawing.Size(598, 200);
            this.jobPagePostCommand.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 199);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 15);
            this.panel1.TabIndex = 5;
            // 
            // JobPrePostCommandForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(614, 455);
            this.Controls.Add(this.jobPagePostCommand);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jobPagePreBackupCommand);
            this.Name = "JobPrePostCommandForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Job Pre/Post Command";
            this.Resize += new EventHandler(this.JobPrePostCommandForm_Resize);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.jobPagePreBackupCommand, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.jobPagePostCommand, 0);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
