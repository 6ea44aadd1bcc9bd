/*
 * Notification window that, when loaded, moves itself to the bottom-right corner of the primary
 * screen's working area and starts a 5000 ms timer. The timer's Tick and a click on the message
 * label both call the same handler, which stops the timer and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Small pop-up shown at the bottom right of the screen's working area, near the tray, that
    /// closes itself after a few seconds or when clicked.
    /// </summary>
    public class TrayNotifyForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Timer timerClose;

        public TrayNotifyForm()
        {
            InitializeComponent();
        }

        public string NotifyMessage
        {
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        private void TrayNotifyForm_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Uses the outer Width and Height, so the whole window, borders included, ends up
            // inside the working area; e.g. a right edge of 1920 and a Width of 270 give a Left of
            // 1650.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            // The timer starts only at Load, so the five seconds are counted from when the form is
            // about to appear rather than from construction.
            this.timerClose.Enabled = true;
        }

        private void TrayNotifyForm_Close(object sender, EventArgs e)
        {
            // Disabling the timer first keeps it from ticking again after the form was closed by a
            // click.
            this.timerClose.Enabled = false;
            this.Close();
        }

        #region component designer generated code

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
            this.components = new System.ComponentModel.Container();
            this.labelMessage = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new System.Windows.Forms.Padding(8);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMessage.Click += new System.EventHandler(this.TrayNotifyForm_Close);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 5000;
            this.timerClose.Tick += new System.EventHandler(this.TrayNotifyForm_Close);
            // 
            // TrayNotifyForm
            // 
            this.ClientSize = new System.Drawing.Size(260, 70);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TrayNotifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TrayNotifyForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
