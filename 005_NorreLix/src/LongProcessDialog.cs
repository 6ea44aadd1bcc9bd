/*
 * Runs a caller's LongProcessDialogProc on a background thread behind a modal marquee dialog and
 * turns its outcome into Result, ErrorMessage and DialogResult. The worker starts in the Shown
 * handler, so the dialog is on screen before the work begins. When the work ends, its outcome is
 * queued back to the UI thread with BeginInvoke. Finish keeps the first outcome that reaches it,
 * from the worker or from Cancel, and ignores any later one. Setting DialogResult in Finish is
 * what closes the modal dialog, so Result and ErrorMessage are filled in by the time ShowDialog
 * returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Modal dialog that runs DoProc on a worker thread while showing Message. It closes with OK
    /// when the proc returns (Result Done), and with Cancel when the proc throws (Result
    /// Exception, ErrorMessage set) or the user presses Cancel, which aborts the worker (Result
    /// Aborted).
    /// </summary>
    public class LongProcessDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonCancel;

        private LongProcessDialogProc doProc;
        private LongProcessDialogResult result;
        private string errorMessage;
        /// <summary>
        /// Worker created on each Shown; Cancel aborts it.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Set on the UI thread by whichever comes first, the worker's end or Cancel.
        /// </summary>
        private bool bFinished;

        public LongProcessDialog()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return this.labelMessage.Text; }
            set { this.labelMessage.Text = value; }
        }

        public LongProcessDialogProc DoProc
        {
            get { return this.doProc; }
            set { this.doProc = value; }
        }

        public LongProcessDialogResult Result
        {
            get { return this.result; }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
        }

        private void LongProcessDialog_Load(object sender, EventArgs e)
        {
            // Under Mono the title bar that a caller's title adds takes its height out of the client
            // area; the client size is set again now that the title is known.
            this.ClientSize = new System.Drawing.Size(380, 110);
        }

        private void LongProcessDialog_Shown(object sender, EventArgs e)
        {
            // Reset on every showing so the same dialog instance can be shown again.
            this.bFinished = false;
            this.thread = new Thread(new ThreadStart(this.Run));
            // A background thread does not keep the process alive if the application exits while
            // the proc runs.
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        private void Run()
        {
            // Stays Done unless the proc throws; a null DoProc ends at once as Done.
            LongProcessDialogResult procResult = LongProcessDialogResult.Done;
            string message = null;
            try
            {
                if (this.doProc != null)
                {
                    this.doProc();
                }
            }
            catch (ThreadAbortException)
            {
                // Cancel has already closed the dialog.
                return;
            }
            catch (Exception e)
            {
                procResult = LongProcessDialogResult.Exception;
                message = e.Message;
            }

            // Finish changes form state, so it must run on the UI thread; BeginInvoke queues it
            // there without blocking the worker.
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                this.Finish(procResult, message);
            }));
        }

        private void Finish(LongProcessDialogResult procResult, string message)
        {
            // The worker's queued Finish can arrive after Cancel has already finished; this guard
            // keeps the first outcome and its result.
            if (this.bFinished)
            {
                return;
            }
            this.bFinished = true;
            this.result = procResult;
            this.errorMessage = message;
            // Done maps to OK; Exception and Aborted both map to Cancel, so callers tell those
            // apart only through Result.
            this.DialogResult = (procResult == LongProcessDialogResult.Done) ? DialogResult.OK : DialogResult.Cancel;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.bFinished)
            {
                return;
            }
            // Abort raises ThreadAbortException in the worker, whose handler in Run returns
            // without queuing a Finish of its own.
            this.thread.Abort();
            this.Finish(LongProcessDialogResult.Aborted, null);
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(356, 32);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 50);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(356, 16);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(293, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // LongProcessDialog
            // 
            this.ClientSize = new System.Drawing.Size(380, 110);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LongProcessDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.LongProcessDialog_Load);
            this.Shown += new System.EventHandler(this.LongProcessDialog_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
