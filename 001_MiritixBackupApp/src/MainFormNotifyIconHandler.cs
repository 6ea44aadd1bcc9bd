/*
 * Shows the main window's icon in the system tray, with a context menu to open the window or exit
 * the program. The icon stays hidden until Start is called, and Stop hides it again. Moving the
 * mouse over the icon restarts a one-second timer, and when that timer fires a NotifyInfoForm pops
 * up beside the pointer.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public class MainFormNotifyIconHandler
    {
        MainForm mainForm;
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        NotifyIcon notifyIcon;
        Timer timer;
        /// <summary>
        /// Blocks building a handler without a MainForm, which the handlers below dereference.
        /// </summary>
        private MainFormNotifyIconHandler()
        {
        }

        public MainFormNotifyIconHandler(MainForm mainform)
        {
            mainForm = mainform;
            notifyIcon = new NotifyIcon();
            notifyIcon.Visible = false;
            notifyIcon.Icon = mainForm.Icon;
            notifyIcon.Text = "Miritix Backup";
                
            // register event handler
            notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);
            notifyIcon.MouseClick += new MouseEventHandler(notifyIcon_MouseClick);
            notifyIcon.MouseMove += new MouseEventHandler(notifyIcon_MouseMove);

            ContextMenuStrip strip = new ContextMenuStrip();
     
            strip.Items.Add("Open Miritix Backup", null, open_Click);
            strip.Items.Add("Exit Miritix Backup", Properties.Resources.exit_16x16, exit_Click);
            
            notifyIcon.ContextMenuStrip = strip;
            
            // Created stopped; only notifyIcon_MouseMove enables it, and it ticks on the UI
            // thread.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);

        }

        void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ActiveWindow();
            }
        }

        NotifyInfoForm form;
        void timer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes it one-shot, so one info form appears for each pause
            // of the pointer.
            timer.Enabled = false;
            form = new NotifyInfoForm();
            // Above and left of the pointer, so that a click on the tray icon still reaches the icon.
            form.Location = Cursor.Position - form.Size;
            form.Show();
        }

        private void notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // While the info form is visible, further movement is ignored. Otherwise, switching
            // the timer off and on restarts its full one-second count, so it fires only once the
            // pointer rests.
            if (form != null && form.Visible)
            {
                return;
            }
            timer.Enabled = false;
            timer.Enabled = true;
        }
        private void notifyIcon_Click(object sender, EventArgs e)
        {
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ActiveWindow();
        }

        public void Start()
        {
            notifyIcon.Visible = true;
        }

        public void Stop()
        {
            notifyIcon.Visible = false;
        }

        private void ActiveWindow()
        {
            // Only a hidden window is shown and given back its earlier WindowState, with
            // RestoringFromTray true just for that step. Activate runs in either case.
            if (!mainForm.Visible)
            {
                mainForm.RestoringFromTray = true;
                mainForm.Show();
                mainForm.WindowState = mainForm.PreviousWindowState;
                mainForm.RestoringFromTray = false;
            }
            mainForm.Activate();
        }

        private void exit_Click(object sender, EventArgs e)
        {
            mainForm.ExitApp();
        }

        private void open_Click(object sender, EventArgs e)
        {
            ActiveWindow();
        }
    }
}
