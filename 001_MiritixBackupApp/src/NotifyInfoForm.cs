using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Small pop-up beside the tray icon. It closes itself a few seconds after it opens.
    /// </summary>
    public class NotifyInfoForm : Form
    {
        public NotifyInfoForm()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "Miritix Backup";
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(label);
            this.ClientSize = new System.Drawing.Size(160, 40);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyInfoForm";
            this.ShowInTaskbar = false;
            // With a manual start position the caller must set Location before showing the form.
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            Timer closeTimer = new Timer();
            closeTimer.Interval = 3000;
            closeTimer.Tick += delegate { Close(); };
            // The timer starts on Shown rather than here, so the 3000 ms count from when the
            // pop-up appears. It is disposed when the form closes.
            this.Shown += delegate { closeTimer.Start(); };
            this.FormClosed += delegate { closeTimer.Dispose(); };
        }
    }
}
