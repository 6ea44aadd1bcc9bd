/*
 * Shows a text file in a VirtualTextFileViewer and polls it with a UI timer. When the line count
 * changes it scrolls to the end, and while the count stays the same it slowly stretches the
 * polling interval. Setting a non-null Filename raises OnInitialStarted. Its handler shows an
 * "Initializing..." label, loads the file, records its line count, raises OnInitialFinished to
 * swap the label for the viewer, and starts the timer. Setting Filename to null stops the timer
 * and shows the EmptyFilenameMessage label instead. An optional top bar holds three header and
 * text label pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using GalraVex;

namespace NorreLix
{
    public class TextFileWatcher : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTopBar1;
        private System.Windows.Forms.Label labelTitle1Text;
        private System.Windows.Forms.Label labelTitle1Spaces;
        private System.Windows.Forms.Label labelTitle1Header;
        private System.Windows.Forms.Label labelTitle1And2Spaces;
        private System.Windows.Forms.Label labelTitle2Text;
        private System.Windows.Forms.Label labelTitle2Spaces;
        private System.Windows.Forms.Label labelTitle2Header;
        private System.Windows.Forms.Label labelTitle3Text;
        private System.Windows.Forms.Label labelTitle3Header;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The designer starts it at 2000 ms, and the tick handler then changes Interval as the
        /// file changes or stays still.
        /// </summary>
        private System.Windows.Forms.Timer timerRefreshFile;
        private VirtualTextFileViewer virtualTextFileViewer1;

        private string filename;
        /// <summary>
        /// Holds the line count from the viewer's last RefreshTotalLines, or -1 before any file is
        /// loaded. Each tick compares the new count against it.
        /// </summary>
        private long lastTimerLineNo = -1;
        private String emptyFilenameMessage;
        /// <summary>
        /// The requested visibility is kept apart from panelTopBar1.Visible because a control's
        /// Visible reads false while any parent is hidden. OnInitialFinished restores the panel
        /// from this field.
        /// </summary>
        private bool topBar1Visible;
        /// <summary>
        /// This label fills the control while no file is shown and is null when it is not
        /// installed. Only InstallEmptyFilenameLabel creates or removes it.
        /// </summary>
        private Label labelEmptyFilename;

        public TextFileWatcher()
        {
            this.InitializeComponent();

            // Both handlers must be attached before Filename can be set, because the whole load
            // sequence runs inside them.
            this.OnInitialStarted += 
                new TextFileWatcherInitializingHandler(TextFileWatcher_OnInitialStarted);
            this.OnInitialFinished +=
                new TextFileWatcherInitializedHandler(TextFileWatcher_OnInitialFinished);

            // Setting these to null clears the designer's placeholder texts such as "title1
            // header".
            this.Title1Header = null;
            this.Title2Header = null;
            this.Title3Header = null;

            this.Title1Text = null;
            this.Title2Text = null;
            this.Title3Text = null;

            this.TopBar1Visible = false;
        }

        /// <summary>
        /// The name of the file being watched and viewed. 
        /// if null, the control will be considered as empty & unused.
        /// </summary>
        public string Filename
        {
            get { return this.filename; }
            set
            {
                // Only moves to or from null are allowed; going straight from one file to another
                // throws. Callers set null first, then the new name.
                if ((this.filename != null) && (value != null))
                {
                    throw new Exception("replacing Filename is not supported yet...");
                }

                // The timer stops on every change. Only a successful load in
                // TextFileWatcher_OnInitialStarted starts it again.
                this.StopWatcher();

                this.filename = value;

                if (this.filename != null)
                {
                    // The load runs in TextFileWatcher_OnInitialStarted. An empty argument array
                    // fits that parameterless handler.
                    EventUtil.FireEventSync(this, this.OnInitialStarted, new object[0]);
                }
                else
                {
                    // When called off the UI thread, the label work is marshalled with Invoke,
                    // which blocks until it has run.
                    if (this.InvokeRequired)
                    {
                        TextFileWatcherRunProc procInstallEmptyFilenameLabel =
                            delegate()
                            {
                                InstallEmptyFilenameLabel(true, this.EmptyFilenameMessage);
                            };

                        this.Invoke(procInstallEmptyFilenameLabel);
                    }
                    else
                    {
                        InstallEmptyFilenameLabel(true, this.EmptyFilenameMessage);
                    }
                }
            }
        }

        /// <summary>
        /// This is read only when Filename is set to null. Changing it later does not update a
        /// label that is already shown.
        /// </summary>
        public string EmptyFilenameMessage
        {
            get { return this.emptyFilenameMessage; }
            set { this.emptyFilenameMessage = value; }
        }

        public string Title1Header
        {
            get { return this.labelTitle1Header.Text; }
            set { this.labelTitle1Header.Text = value; }
        }

        public string Title2Header
        {
            get { return this.labelTitle2Header.Text; }
            set { this.labelTitle2Header.Text = value; }
        }

        public string Title3Header
        {
            get { return this.labelTitle3Header.Text; }
            set { this.labelTitle3Header.Text = value; }
        }

        public string Title1Text
        {
            get { return this.labelTitle1Text.Text; }
            set { this.labelTitle1Text.Text = value; }
        }

        public string Title2Text
        {
            get { return this.labelTitle2Text.Text; }
            set { this.labelTitle2Text.Text = value; }
        }

        public string Title3Text
        {
            get { return this.labelTitle3Text.Text; }
            set { this.labelTitle3Text.Text = value; }
        }

        public bool TopBar1Visible
        {
            get { return this.topBar1Visible; }
            set
            {
                this.topBar1Visible = value;
                // Takes effect at once, and OnInitialFinished applies it again after a load.
                this.panelTopBar1.Visible = value;
            }
        }

        /// <summary>
        /// Called only from Dispose(true).
        /// </summary>
        private void DoFreeResource()
        {
            if (this.labelEmptyFilename != null)
            {
                // The reference is dropped without Dispose. An installed label is still in
                // Controls, so it is disposed along with the control's other children.
                this.labelEmptyFilename = null;
            }

            //
            // Stop auto refresh and free resource. 
            //
            this.virtualTextFileViewer1.Filename = null;
            // After this the viewer field is null, so nothing that touches the viewer may run once
            // resources are freed.
            this.virtualTextFileViewer1 = null;
        }

        private void TextFileWatcher_OnInitialStarted()
        {
            this.SuspendLayout();

            // The placeholder stays up with "Initializing..." until OnInitialFinished removes it.
            this.InstallEmptyFilenameLabel(true, "Initializing...");

            this.ResumeLayout();

            // If the file is missing, an error box appears, the timer stays stopped and the
            // "Initializing..." label remains.
            if (this.filename != null && File.Exists(this.filename))
            {
                this.virtualTextFileViewer1.Filename = this.Filename;
                // This baseline count means the first tick scrolls only if the file changed after
                // loading.
                this.lastTimerLineNo = this.virtualTextFileViewer1.RefreshTotalLines();

                // new object[1] passes a single null element, so initLines arrives as null; the
                // handler never reads it.
                EventUtil.FireEventSync(this, this.OnInitialFinished, new object[1]);

                // Polling starts only after the viewer holds the file and is visible.
                this.StartWatcher(this.filename);
            }
            else
            {
                MessageBox.Show("Invalid filename:"+this.filename, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TextFileWatcher_OnInitialFinished(string[] initLines)
        {
            this.SuspendLayout();

            //
            // If initialization is successfull, hide empty label and show the viewer. 
            // Also reset GUI state.
            //
            this.panelTopBar1.Visible = this.topBar1Visible;

            // Removes and disposes the placeholder label and shows the viewer again.
            this.InstallEmptyFilenameLabel(false, null);

            this.ResumeLayout();
        }

        /// <summary>
        /// Backoff trace while the count holds: 2000 goes to 2500; then to 3000 and straight on to
        /// 4000, since the checks are not chained; then 5000, through 10000; then 15000, through
        /// 60000, where it stays. Any change in the count resets the interval to 2000.
        /// </summary>
        private void timerRefreshFile_Tick(object sender, EventArgs e)
        {
            long curTimerLineNo;

            //
            // Disable timer before checking, so that it won't be called before it finishes. 
            //
            this.timerRefreshFile.Enabled = false;

            try
            {
                // Re-reads the file's line count; a missing file throws FileNotFoundException,
                // which is caught below.
                curTimerLineNo = this.virtualTextFileViewer1.RefreshTotalLines();

                if (lastTimerLineNo == curTimerLineNo)
                {
                    //
                    // Increase timer wait period... but limit it within reasonable range. 
                    //
                    if (this.timerRefreshFile.Interval < 3000)
                    {
                        //
                        // For the first 3 seconds, increase 500 ms for every 2 seconds
                        // (so as to get faster first chance). 
                        //
                        this.timerRefreshFile.Interval += 500;
                    }

                    //
                    // Here intentionally no "else if"
                    //
                    if (this.timerRefreshFile.Interval >= 60000)
                    {
                        //
                        // after 1 minute, stays at 1 minute (the limit). 
                        //
                        this.timerRefreshFile.Interval = 60000;
                    }
                    else if (this.timerRefreshFile.Interval >= 10000)
                    {
                        //
                        // for the next 50 seconds, increase by 5 seconds for every 60 seconds.
                        //
                        this.timerRefreshFile.Interval += 5000;
                    }
                    else if (this.timerRefreshFile.Interval >= 3000)
                    {
                        //
                        // For the next 7 seconds, increase by 1 seconds for every 10 seconds
                        //
                        this.timerRefreshFile.Interval += 1000;
                    }
                }
                else
                {
                    //
                    // Always display end of file when in auto refresh mode. 
                    //
                    this.timerRefreshFile.Interval = 2000;

                    // Both growth and shrinkage count as a change, and either one resets the
                    // interval and scrolls to the end.
                    this.virtualTextFileViewer1.ScrollToEnd();
                }

                // Updated on every successful tick, so the next tick compares against this one's
                // count.
                lastTimerLineNo = curTimerLineNo;

                //
                // Reset to next waiting period. Be sure to re-enable the watcher. 
                //
                this.timerRefreshFile.Enabled = true;
            }
            catch (FileNotFoundException)
            {
                // The timer is not re-enabled on this path, so polling stays stopped until
                // StartWatcher runs again after a new load.
                Log.Debug(string.Format(
                    "Unable to refresh log window because log file {0} not found; it could be deleted already. ", this.filename));
            }
        }

        private void StartWatcher(string filename)
        {
            // Ensures the timer restarts from a stopped state; Interval keeps whatever value the
            // backoff left.
            this.StopWatcher();

            this.timerRefreshFile.Enabled = true;
        }

        private void StopWatcher()
        {
            // Stopping only pauses ticks; Interval and lastTimerLineNo keep their values.
            this.timerRefreshFile.Enabled = false;
        }

        /// <summary>
        /// With bInstall true the label is created when there is none, or an installed one is
        /// reused with the new message; with false, the current label is removed and disposed and
        /// the viewer is shown again.
        /// </summary>
        private void InstallEmptyFilenameLabel(bool bInstall, string message)
        {
            if (bInstall)
            {
                if (this.labelEmptyFilename == null)
                {
                    this.labelEmptyFilename = new Label();
                }

                // An existing label is restyled with the new message, so calling this again only
                // changes the text.
                this.labelEmptyFilename.Dock = DockStyle.Fill;
                this.labelEmptyFilename.Text = message;

                this.labelEmptyFilename.BackColor = Color.White;
                this.labelEmptyFilename.TextAlign = ContentAlignment.MiddleLeft;
                this.labelEmptyFilename.BorderStyle = BorderStyle.Fixed3D;

                this.SuspendLayout();

                this.virtualTextFileViewer1.Visible = false;
                this.Controls.Add(this.labelEmptyFilename);
                // BringToFront puts the label at the top of the z-order, so it docks last and
                // fills only the space the top bar leaves.
                this.labelEmptyFilename.BringToFront();

                this.ResumeLayout();
            }
            else
            {
                this.SuspendLayout();

                // With no label installed, this branch only shows the viewer.
                if (this.labelEmptyFilename != null)
                {
                    this.Controls.Remove(this.labelEmptyFilename);
                    // The label is disposed here, so the next install builds a fresh Label.
                    this.labelEmptyFilename.Dispose();
                    this.labelEmptyFilename = null;
                }

                this.virtualTextFileViewer1.Visible = true;

                this.ResumeLayout();
            }
        }

        #region component designer generated code

        /// <summary>
        /// DoFreeResource runs only when disposing (not from the finalizer, when the viewer may be
        /// gone), before the container is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoFreeResource();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTopBar1 = new System.Windows.Forms.Panel();
            this.labelTitle3Text = new System.Windows.Forms.Label();
            this.labelTitle3Header = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTitle2Text = new System.Windows.Forms.Label();
            this.labelTitle2Spaces = new System.Windows.Forms.Label();
            this.labelTitle2Header = new System.Windows.Forms.Label();
            this.labelTitle1And2Spaces = new System.Windows.Forms.Label();
            this.labelTitle1Text = new System.Windows.Forms.Label();
            this.labelTitle1Spaces = new System.Windows.Forms.Label();
            this.labelTitle1Header = new System.Windows.Forms.Label();
            this.timerRefreshFile = new System.Windows.Forms.Timer(this.components);
            this.virtualTextFileViewer1 = new VirtualTextFileViewer();
            this.panelTopBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTopBar1
            // 
            this.panelTopBar1.Controls.Add(this.labelTitle3Text);
            this.panelTopBar1.Controls.Add(this.labelTitle3Header);
            this.panelTopBar1.Controls.Add(this.label1);
            this.panelTopBar1.Controls.Add(this.labelTitle2Text);
            this.panelTopBar1.Controls.Add(this.labelTitle2Spaces);
            this.panelTopBar1.Controls.Add(this.labelTitle2Header);
            this.panelTopBar1.Controls.Add(this.labelTitle1And2Spaces);
            this.panelTopBar1.Controls.Add(this.labelTitle1Text);
            this.panelTopBar1.Controls.Add(this.labelTitle1Spaces);
            this.panelTopBar1.Controls.Add(this.labelTitle1Header);
            this.panelTopBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar1.Location = new System.Drawing.Point(0, 0);
            this.panelTopBar1.Name = "panelTopBar1";
            this.panelTopBar1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panelTopBar1.Size = new System.Drawing.Size(460, 18);
            this.panelTopBar1.TabIndex = 1;
            // 
            // labelTitle3Text
            // 
            this.labelTitle3Text.AutoSize = true;
            this.labelTitle3Text.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle3Text.Location = new System.Drawing.Point(355, 3);
            this.labelTitle3Text.Name = "labelTitle3Text";
            this.labelTitle3Text.Size = new System.Drawing.Size(49, 13);
            this.labelTitle3Text.TabIndex = 9;
            this.labelTitle3Text.Text = "title3 text";
            this.labelTitle3Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle3Header
            // 
            this.labelTitle3Header.AutoSize = true;
            this.labelTitle3Header.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle3Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelTitle3Header.Location = new System.Drawing.Point(277, 3);
            this.labelTitle3Header.Name = "labelTitle3Header";
            this.labelTitle3Header.Size = new System.Drawing.Size(78, 13);
            this.labelTitle3Header.TabIndex = 8;
            this.labelTitle3Header.Text = "title3 header";
            this.labelTitle3Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(267, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = " ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle2Text
            // 
            this.labelTitle2Text.AutoSize = true;
            this.labelTitle2Text.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle2Text.Location = new System.Drawing.Point(215, 3);
            this.labelTitle2Text.Name = "labelTitle2Text";
            this.labelTitle2Text.Size = new System.Drawing.Size(52, 13);
            this.labelTitle2Text.TabIndex = 6;
            this.labelTitle2Text.Text = " title2 text";
            this.labelTitle2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle2Spaces
            // 
            this.labelTitle2Spaces.AutoSize = true;
            this.labelTitle2Spaces.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle2Spaces.Location = new System.Drawing.Point(215, 3);
            this.labelTitle2Spaces.Name = "labelTitle2Spaces";
            this.labelTitle2Spaces.Size = new System.Drawing.Size(0, 13);
            this.labelTitle2Spaces.TabIndex = 5;
            this.labelTitle2Spaces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle2Header
            // 
            this.labelTitle2Header.AutoSize = true;
            this.labelTitle2Header.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle2Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelTitle2Header.Location = new System.Drawing.Point(137, 3);
            this.labelTitle2Header.Name = "labelTitle2Header";
            this.labelTitle2Header.Size = new System.Drawing.Size(78, 13);
            this.labelTitle2Header.TabIndex = 4;
            this.labelTitle2Header.Text = "title2 header";
            this.labelTitle2Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle1And2Spaces
            // 
            this.labelTitle1And2Spaces.AutoSize = true;
            this.labelTitle1And2Spaces.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle1And2Spaces.Location = new System.Drawing.Point(127, 3);
            this.labelTitle1And2Spaces.Name = "labelTitle1And2Spaces";
            this.labelTitle1And2Spaces.Size = new System.Drawing.Size(10, 13);
            this.labelTitle1And2Spaces.TabIndex = 3;
            this.labelTitle1And2Spaces.Text = " ";
            this.labelTitle1And2Spaces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle1Text
            // 
            this.labelTitle1Text.AutoSize = true;
            this.labelTitle1Text.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle1Text.Location = new System.Drawing.Point(78, 3);
            this.labelTitle1Text.Name = "labelTitle1Text";
            this.labelTitle1Text.Size = new System.Drawing.Size(49, 13);
            this.labelTitle1Text.TabIndex = 2;
            this.labelTitle1Text.Text = "title1 text";
            this.labelTitle1Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle1Spaces
            // 
            this.labelTitle1Spaces.AutoSize = true;
            this.labelTitle1Spaces.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle1Spaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelTitle1Spaces.Location = new System.Drawing.Point(78, 3);
            this.labelTitle1Spaces.Name = "labelTitle1Spaces";
            this.labelTitle1Spaces.Size = new System.Drawing.Size(0, 13);
            this.labelTitle1Spaces.TabIndex = 1;
            this.labelTitle1Spaces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitle1Header
            // 
            this.labelTitle1Header.AutoSize = true;
            this.labelTitle1Header.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTitle1Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelTitle1Header.Location = new System.Drawing.Point(0, 3);
            this.labelTitle1Header.Name = "labelTitle1Header";
            this.labelTitle1Header.Size = new System.Drawing.Size(78, 13);
            this.labelTitle1Header.TabIndex = 0;
            this.labelTitle1Header.Text = "title1 header";
            this.labelTitle1Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerRefreshFile
            // 
            this.timerRefreshFile.Interval = 2000;
            this.timerRefreshFile.Tick += new System.EventHandler(this.timerRefreshFile_Tick);
            // 
            // virtualTextFileViewer1
            // 
            this.virtualTextFileViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualTextFileViewer1.Filename = null;
            this.virtualTextFileViewer1.Location = new System.Drawing.Point(0, 18);
            this.virtualTextFileViewer1.Name = "virtualTextFileViewer1";
            this.virtualTextFileViewer1.Size = new System.Drawing.Size(460, 243);
            this.virtualTextFileViewer1.TabIndex = 2;
            // 
            // TextFileWatcher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.virtualTextFileViewer1);
            this.Controls.Add(this.panelTopBar1);
            this.Name = "TextFileWatcher";
            this.Size = new System.Drawing.Size(460, 261);
            this.panelTopBar1.ResumeLayout(false);
            this.panelTopBar1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region events

        /// <summary>
        /// These private events are raised and handled only by this class. OnInitialStarted
        /// handlers take no arguments, and OnInitialFinished handlers take a string array.
        /// </summary>
        private event TextFileWatcherInitializingHandler OnInitialStarted = null;
        private event TextFileWatcherInitializedHandler OnInitialFinished = null;

        #endregion
    }

}
