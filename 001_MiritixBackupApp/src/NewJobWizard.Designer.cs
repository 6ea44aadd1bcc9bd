namespace Miritix.Backup.App
{
    partial class NewJobWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // wizardTop
            // 
            this.wizardTop.Size = new System.Drawing.Size(532, 64);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(52, 8);
            // 
            // back
            // 
            this.back.Location = new System.Drawing.Point(283, 8);
            // 
            // next
            // 
            this.next.Location = new System.Drawing.Point(371, 8);
            // 
            // panelStep
            // 
            this.panelStep.BackColor = System.Drawing.SystemColors.Control;
            this.panelStep.Location = new System.Drawing.Point(0, 66);
            this.panelStep.Padding = new System.Windows.Forms.Padding(5);
            this.panelStep.Size = new System.Drawing.Size(532, 199);
            this.panelStep.Paint += new System.Windows.Forms.PaintEventHandler(this.panelStep_Paint);
            // 
            // NewJobWizard
            // 
            this.ClientSize = new System.Drawing.Size(532, 305);
            this.FirstStepName = "SELECT_JOB_TYPE_PAGE";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "NewJobWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Job Wizard";
            this.Load += new System.EventHandler(this.NewJobWizard_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
