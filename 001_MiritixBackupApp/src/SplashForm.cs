using System;
using System.Drawing;
using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Start-up window that stays on screen while the handler given to Start initializes the
    /// application, showing the handler's progress through UpdateStatus.
    /// </summary>
    public class SplashForm : Form
    {
        private Label labelTitle;
        private Label labelStatus;

        public SplashForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the splash, runs the handler on this thread (it builds controls of the main
        /// window) and closes the splash when the handler returns or throws. With topMost the
        /// splash stays above other windows.
        /// </summary>
        public static void Start(SplashFormHandler handler, bool topMost)
        {
            SplashForm splashForm = new SplashForm();
            splashForm.TopMost = topMost;
            splashForm.Show();
            splashForm.Refresh();
            try
            {
                handler(splashForm);
            }
            finally
            {
                splashForm.Close();
                splashForm.Dispose();
            }
        }

        public void UpdateStatus(string status)
        {
            this.labelStatus.Text = status;
            this.labelStatus.Refresh();
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelStatus = new Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font("Arial", 20F, FontStyle.Bold);
            this.labelTitle.ForeColor = Color.RoyalBlue;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Miritix Backup";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = DockStyle.Bottom;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new Padding(8, 0, 0, 0);
            this.labelStatus.Size = new Size(400, 24);
            this.labelStatus.Text = "Starting...";
            // 
            // SplashForm
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 200);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Miritix Backup";
            this.ResumeLayout(false);
        }
    }
}
