/*
 * Runs the main window of a job-based backup application: a job tree in the top pane, a log viewer
 * in the bottom pane, and the start, stop and restart of the background server. The constructor
 * builds the designer controls and turns job actions off. The splash screen then calls
 * DoInitialProc, which brings up logging, folders, database and options, starts the server as a
 * thread or a process, loads the jobs into a JobViewVer2, and attaches the server notifier. From
 * then on, selection changes and notifier events set which buttons are enabled, and
 * HandleJobLogWindowSwitch picks the log watcher shown below. Closing the window by the user hides
 * it. Any other close runs ShutDown. A change to the startup options stops the server and starts
 * it again.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;

using GalraVex;

using TSWizards;

using Miritix.Backup.App;
using NorreLix;

using Miritix.Backup.App.Properties;
namespace Miritix.Backup.App
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Maps a job id to the watcher built for that job's newest log file. An entry is added
        /// only when the job has a log file. Placeholder watchers, for a job without logs or for no
        /// job, are never stored here. HandleJobLogWindowSwitch uses this map to decide which
        /// watcher to reuse and which to dispose.
        /// </summary>
        Dictionary<string, TextFileWatcher> dictJobTabPages = new Dictionary<string, TextFileWatcher>();

        /// <summary>
        /// Parameterless delegate that checkForNewVersionWorker_DoWork passes to Invoke, so the
        /// status-label change runs on the UI thread rather than on the worker thread.
        /// </summary>
        private delegate void EnableNewVersionButtonHandler();

        /// <summary>
        /// InitializeComponent must run first, because the lines after it use designer controls.
        /// jobView is not created here; it stays null until DoInitialProc.
        /// </summary>
        public MainForm()
        {
            
            InitializeComponent();
            notifyIconHandler = new MainFormNotifyIconHandler(this);
            // No job is selected yet, so every job-specific button and menu item starts disabled.
            // jobView_SelectedDataChanged enables them later.
            DisableJobRelatedButtonAndMenus();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starts the tray-icon handler built in the constructor. ShutDown stops it.
            notifyIconHandler.Start();
        }

        // This function call back from SplashWindow
        public void DoInitialProc(SplashForm splashForm)
        {           
            // These four initializers run before any log setting is applied or any AppOptions
            // value is read. The rest of this method reads AppOptions for the server method, the
            // appearance, the status-bar links and the version check.
            splashForm.UpdateStatus("Initializing Db...");            
            Log.Initialize();
            AppFolders.Initialize();
            Core.Db.Initialize();
            AppOptions.Initialize();

            // The default key "App" also names the application's log set. PopulateLogViewMenus
            // passes it back to list those files.
            Log.Media = LogMedia.Both;
            Log.DefaultLogKey = "App";
            Log.StartLogging();

            Log.Enter();
            Log.Debug("Initialing application...");

            Log.Normal("Starting server...");
            splashForm.UpdateStatus("Starting Server...");
            // StartFbServer throws for an unknown startup method before this chain runs. The chain
            // below only turns the chosen method into a word for the log line.
            StartFbServer();
            string serverStartupMethod = "";
            if(AppOptions.Startup.ServerStartupMethod==FbServerStartupMethod.AsProcess)
            {
                serverStartupMethod="porcess";
            }
            else if(AppOptions.Startup.ServerStartupMethod==FbServerStartupMethod.AsThread)
            {
                serverStartupMethod="thread";
            }
            else if(AppOptions.Startup.ServerStartupMethod==FbServerStartupMethod.AsWindowService)
            {
                serverStartupMethod="service";
            }
            else
            {
                throw new Exception("Invalid ServerStartupOptin:" + AppOptions.Startup.ServerStartupMethod.ToString());
            }
            Log.Normal(string.Format("Server started successfully as {0}.",serverStartupMethod));
            // This call does not use jobView, so it can run before the view exists. With a null id
            // and the pane expanded, it puts the "No Information." placeholder in the bottom pane.
            this.HandleJobLogWindowSwitch(null);
            splashForm.UpdateStatus("Loading Jobs...");
            Log.Normal("Loading Jobs...");
            // BuildJobRelationship runs before ExtractJobsWithoutParent, which picks out the jobs
            // that have no parent. Only those jobs are handed to the view.
            Job[] jobs = JobFactory.LoadJobs();
            JobFactory.BuildJobRelationship(jobs);

            Job[] jobWithNoParents = JobFactory.ExtractJobsWithoutParent(jobs);
            Log.Normal("Jobs loaded...");

            jobView = new JobViewVer2();
            jobView.Dock = DockStyle.Fill;
            jobView.Add(jobWithNoParents);
            // The view shares the form's context menu. Each time that menu opens, its Opening
            // handler rebuilds the log sub-menus.
            jobView.ContextMenuStrip = this.contextMenuStripMain;
            // Every selection change goes through jobView_SelectedDataChanged. That handler sets
            // the button state and switches the log pane.
            jobView.SelectedDataChanged += new EventHandler(jobView_SelectedDataChanged);
            // Panel1 holds the job tree. Panel2 holds whichever TextFileWatcher
            // HandleJobLogWindowSwitch last added.
            this.splitContainer1.Panel1.Controls.Add(jobView);

            Log.Debug("Applying appearance options...");
            // ApplyAppearanceOptions ends with jobView.LoadRowExpandStatus, so it has to run after
            // the view is built and filled.
            this.ApplyAppearanceOptions();
            Log.Debug("Appearance options applied.");
            Log.Normal("Enabling system tray icon...");
            // EnableNotifyIcon starts the notifier and attaches the job event handlers, whatever
            // the option says. The branch below only reports the ShowIconInSystray option in the
            // log.
            this.EnableNotifyIcon();
            if(AppOptions.Startup.ShowIconInSystray)
            {
                Log.Normal("System tray icon enabled.");
            }
            else
            {
                Log.Normal("System tray icon disabled.");
            }

            // Each link's visibility comes from its stored flag. The click handlers for these
            // links clear the flag and save it, so an answered link stays hidden on later starts.
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Visible=AppOptions.General.ShowEnableAutoCheckNewVersionLink;
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Visible=AppOptions.General.ShowEnableUserDataCollectionLink;

            // Both checks run in the background. Startup continues without waiting for either
            // result.
            if (AppOptions.General.EnableAutoCheckNewVersion)
            {
                CheckForNewVersion();
            }
            if (AppOptions.General.EnableUserDataCollection)
            {
                CollectUserStatisticDataUtil.DoAsyncSilentCheck();
            }
            Log.Normal("Application initialized.");
   

        }

        /// <summary>
        /// Starts a BackgroundWorker and returns at once. The worker is not kept and has no
        /// completion handler. Its only effect is through checkForNewVersionWorker_DoWork, which
        /// may show the new-version link.
        /// </summary>
        private void CheckForNewVersion()
        {
            Log.Normal("Checking if new version available...");
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(checkForNewVersionWorker_DoWork);
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Opens the location editor modally in its normal mode, owned by this form.
        /// </summary>
        private void OnOpenLocationForm(Object sender, EventArgs e)
        {
            LocationForm locationForm = new LocationForm();
            locationForm.FormMode = LocationFormMode.Normal;
            locationForm.ShowDialog(this);
        }

        
        #region Job File Actions

        private void OnNewJob(Object sender, EventArgs e)
        {           
            // The view handles job creation itself. The form only forwards the command from the
            // menu, the toolbar and the context menu.
            jobView.DoNew();
        }
        private void OnNewJobGroup(object sender, EventArgs e)
        {
            jobView.NewJobGroup();
        }

        /// <summary>
        /// Returns silently when nothing is selected or the selection is not a Job. JobGroup passes
        /// the Job test, so folders also reach DoModify.
        /// </summary>
        private void OnOpenJob(Object sender, EventArgs e)
        {
            if (jobView.SelectedData == null)
            {
                return;
            }

            if (!(jobView.SelectedData is Job))
            {
                return;
            }

            jobView.DoModify();

        }

       

        /// <summary>
        /// A folder is deleted without any running check. A plain job is deleted only when the
        /// server does not report it as running; otherwise a warning is shown and nothing changes.
        /// </summary>
        private void OnDeleteJob(Object sender, EventArgs e)
        {
            if (jobView.SelectedData == null)
            {
                return;
            }

            if (!(jobView.SelectedData is Job))
            {
                return;
            }

            Job job = (Job)jobView.SelectedData;
            if (job is JobGroup)
            {
                jobView.DoDelete();
            }
            else
            {
                if (FbServer.IsJobRunning(job.JobId))
                {
                    MessageBox.Show("Job is still running and cannot be delete until stopped", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    jobView.DoDelete();
                }
            }

        }

        private void OnDeleteJobGroup(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Opens the report form modally, owned by this form.
        /// </summary>
        private void toolStripButton5_Click_1(object sender, EventArgs e)
        {
            ReportForm reportForm = new ReportForm();
            reportForm.ShowDialog(this);
        }

        /// <summary>
        /// Opens the filter template form modally, owned by this form.
        /// </summary>
        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FilterTemplateForm filterTemplateForm = new FilterTemplateForm();
            filterTemplateForm.ShowDialog(this);
        }

        void StopJobLogWindowRefresh(string jobId)
        {
            if (dictJobTabPages.ContainsKey(jobId))
            {
                TextFileWatcher w = dictJobTabPages[jobId];                
            }
        }

        /// <summary>
        /// Shows in the bottom pane the log watcher for the given job, or a placeholder when jobId
        /// is null. It returns at once while the pane is collapsed, so callers call it again once
        /// the pane is shown. Example: job A has newest log a1, so a watcher is built and stored
        /// for A. Selecting a folder then shows a placeholder; A's watcher leaves the panel but
        /// stays in the map. Selecting A again while a1 is still newest puts the stored watcher
        /// back and disposes the placeholder. Once a2 appears, the stored watcher no longer matches
        /// and is replaced.
        /// </summary>
        void HandleJobLogWindowSwitch(string jobId)
        {
            if (this.splitContainer1.Panel2Collapsed)
            {
                return;
            }

            // Looked up on every call. A null result means the job has no log file yet.
            string logFilePathname = Log.GetLatestLogFilePathname(jobId);

            // find view page
            if (logFilePathname != null && dictJobTabPages.ContainsKey(jobId))
            {
                TextFileWatcher w = dictJobTabPages[jobId];
                // The stored watcher is reused only while it still points at the newest file,
                // compared as an exact string.
                if (w.Filename.Equals(logFilePathname))
                {
                    this.splitContainer1.Panel2.SuspendLayout();

                    // A watcher kept in no dictionary entry is never shown again, so it is freed.
                    if (this.splitContainer1.Panel2.Controls.Count > 0 && !dictJobTabPages.ContainsValue((TextFileWatcher)this.splitContainer1.Panel2.Controls[0]))
                    {
                        // Panel2 only ever receives TextFileWatcher controls from this method, so
                        // the cast above holds. Stored watchers are left alive for reuse;
                        // everything else is disposed here.
                        this.splitContainer1.Panel2.Controls[0].Dispose();
                    }
                    // Clear detaches the controls without disposing them. This is how a stored
                    // watcher survives being taken off the panel.
                    this.splitContainer1.Panel2.Controls.Clear();
                    splitContainer1.Panel2.Controls.Add(w);

                    this.splitContainer1.Panel2.ResumeLayout();

                   
                    return;
                }
            }


            // This is the rebuild path. It covers a null id, a job with no stored watcher, and a
            // stored watcher whose file is no longer the newest.
            this.splitContainer1.Panel2.SuspendLayout();
            
            // Same rule as the reuse path: the control now on the panel is disposed unless the map
            // still holds it.
            if (this.splitContainer1.Panel2.Controls.Count > 0 && !dictJobTabPages.ContainsValue((TextFileWatcher)this.splitContainer1.Panel2.Controls[0]))
            {
                this.splitContainer1.Panel2.Controls[0].Dispose();
            }
            this.splitContainer1.Panel2.Controls.Clear();

            // Create new when latest log is not present

            if (jobId != null)
            {
                // The stale entry is replaced only when a newer file exists. A job without any log
                // keeps whatever entry it had.
                if (logFilePathname != null)
                {
                    if (dictJobTabPages.ContainsKey(jobId))
                    {

                        // The stale entry is dropped and freed so the dictionary maps each job to
                        // at most one watcher, the one for its newest log; the new watcher replaces
                        // it below.
                        dictJobTabPages[jobId].Dispose();
                        dictJobTabPages.Remove(jobId);
                    }
                }
            }


            // The new watcher's handle is created before its properties are set and before it goes
            // into the panel.
            TextFileWatcher rtbLog = new TextFileWatcher();
            rtbLog.CreateControl();

            rtbLog.Dock = DockStyle.Fill;

            // Only this case stores the watcher in the map. The header shows the job's name and
            // id, reloaded through JobFactory, and uses the log file's creation time as the start
            // time, formatted with the culture option.
            if ( (jobId != null) && (logFilePathname != null))
            {
                Job job = JobFactory.LoadJob(jobId);
                FileInfo fileInfo = new FileInfo(logFilePathname);
                DateTime ct = fileInfo.CreationTime;
                rtbLog.TopBar1Visible = true;

                rtbLog.Title1Header = "Job Name:";
                rtbLog.Title1Text = job.Name;

                rtbLog.Title2Header = "Latest Started:";
                rtbLog.Title2Text = ct.ToString(AppOptions.Culture.DatetimeFormat);

                rtbLog.Title3Header = "Job ID:";
                rtbLog.Title3Text = job.JobId;

                rtbLog.Filename = logFilePathname;
                dictJobTabPages[jobId] = rtbLog;
            }
            else
            {
                // The job has no log. A header is still shown but the start-time slot is not set.
                // The watcher is not stored, so it is disposed at the next switch.
                if (jobId != null)
                {
                    Job job = JobFactory.LoadJob(jobId);                        
                    rtbLog.TopBar1Visible = true;

                    rtbLog.Title1Header = "Job Name:";
                    rtbLog.Title1Text = job.Name;

                    rtbLog.Title3Header = "Job ID:";
                    rtbLog.Title3Text = job.JobId;

                    rtbLog.EmptyFilenameMessage = "No logs found. The job may never been started yet.";

                }
                else
                {
                    // No job at all: the header bar is hidden and only the message remains.
                    rtbLog.TopBar1Visible = false;
                    rtbLog.Title1Header = null;
                    rtbLog.Title1Text = null;

                    
                    rtbLog.EmptyFilenameMessage = "No Information.";

                }

                // Both branches leave the file name null. The EmptyFilenameMessage set above is
                // the text given for that empty state.
                rtbLog.Filename = null;

            }

            // The pane ends up holding exactly one watcher, because Clear ran before this Add.
            this.splitContainer1.Panel2.Controls.Add(rtbLog);

            this.splitContainer1.Panel2.ResumeLayout();
        }

        /// <summary>
        /// Builds a standalone watcher for a job's newest log. The watcher is neither stored in the
        /// map nor added to a panel, so the caller owns it. Both title slots show the job id: one
        /// from the argument and one from the reloaded job. Filename is null when the job has no
        /// log.
        /// </summary>
        TextFileWatcher CreateLogFileWatcher(string jobId)
        {
            Job job = JobFactory.LoadJob(jobId);

            TextFileWatcher rtb = new TextFileWatcher();
            rtb.CreateControl();            
            rtb.Dock = DockStyle.Fill;
            rtb.EmptyFilenameMessage = "No Information.";
            rtb.TopBar1Visible = true;

            rtb.Title1Header = "JobId:";
            rtb.Title1Text = jobId;
            rtb.Title3Header = "JobId:";
            rtb.Title3Text = job.JobId;

            rtb.Filename = Log.GetLatestLogFilePathname(jobId);
            return rtb;
        }


        void OnStartJob(Object sender, EventArgs e)
        {
            // Does nothing for no selection, a non-Job, or a folder; only a plain job can be
            // started.
            Log.Enter();

            // select which job
            if (jobView.SelectedData == null)
            {
                return;
            }

            if (!(jobView.SelectedData is Job))
            {
                return;
            }

            if (jobView.SelectedData is JobGroup)
            {
                return;
            }

            Job job = (Job)(jobView.SelectedData);

            // send start job request
            bool success = CommandFactory.SendStartJobRequest(job.JobId);
            // Starting marks only that the request was accepted. The notifier's OnJobStarted
            // handler later sets Running. On failure the status is left unchanged and an error box
            // is shown.
            if (success)
            {
                jobView.SetJobStatus(job.JobId, JobExecutionStatus.Starting);
            }
            else
            {
                MessageBox.Show("Unable to request start job","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        private void OnStopJob(Object sender, EventArgs e)
        {
            // select which job
            if (jobView.SelectedData == null)
            {
                return;
            }

            if (!(jobView.SelectedData is Job))
            {
                return;
            }

            if (jobView.SelectedData is JobGroup)
            {
                return;
            }

            Job job = (Job)(jobView.SelectedData);

            // send abort job request
            try
            {
                // Any exception from sending the request is shown to the user instead of
                // propagating. Aborting is set locally; OnJobStopped later sets Finished.
                bool success = CommandFactory.SendAbortJobRequest(job.JobId);
                if(success)
                {                    
                    this.jobView.SetJobStatus(job.JobId, JobExecutionStatus.Aborting);
                }
                else
                {
                    MessageBox.Show("Unable to send abort job request","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }


        public void ExitApp()
        {
            if (MessageBox.Show("Do you want to exit Miritix Backup?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // If counting fails, the error is shown and the count stays 0, so the exit goes ahead
            // without the abort prompt.
            int totalRunningJobs=0;
            try
            {
                totalRunningJobs = FbServer.RunningJobs();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to detect total running jobs. Message:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Example: with 3 jobs running, the user is asked once more. Any answer but OK cancels
            // the exit.
            if (totalRunningJobs > 0)
            {
                if (MessageBox.Show(string.Format("There are {0} jobs running in the background and they must be aborted before closing. Would you like to proceed?",totalRunningJobs.ToString()), "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
            }

            // Application.Exit closes the form with CloseReason.ApplicationExitCall.
            // MainForm_FormClosing then runs ShutDown instead of hiding the window.
            Application.Exit();
        }

        void ShutDown()
        {
            // The notifier is stopped before the server. The tray handler follows. The database is
            // closed last, after the column and expand settings are saved.
            Log.Normal("Application shutting down...");

            this.DisableNotifyIcon();

            this.StopFbServer();

            notifyIconHandler.Stop();

            // The view's column and row-expand state is written only when auto-save is on.
            // ApplyAppearanceOptions reads the expand state back at the next start.
            if (AppOptions.Appearance.AutoSaveAppearance)
            {
                Log.Normal("Saving appearance setting...");
                jobView.SaveColumnSetting();
                jobView.SaveRowExpandStatus();
                Log.Normal("Appearance setting saved.");
            }

            Log.Normal("Closing database...");
            Core.Db.DeInitialize();
            Log.Normal("Database closed.");

            Log.Normal("Application shutdown finished.");
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the close box or system menu hides the form to the tray. Exit calls, system
            // shutdown and other reasons tear everything down through ShutDown.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // We just want to hide rather than close the form.
                this.Hide();
                e.Cancel = true;
            }
            else
            {
                ShutDown();

            }
        }

        private void ClosingRunningJobs(SplashForm splashForm)
        {
            // DoEvents lets the splash window repaint the new status before the blocking server
            // stop begins.
            splashForm.UpdateStatus("Stopping running jobs...");
            Application.DoEvents();
            StopFbServer();

        }
        
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// These drop-down handlers only trace entry. The items themselves are rebuilt by
        /// PopulateLogViewMenus when the context menu opens.
        /// </summary>
        private void viewLogToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            
            Log.Enter();
        }

        private void viewLogToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Log.Enter();

        }

        private void viewLogToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            Log.Enter();
        }


        private void viewLogToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Rebuilds a log sub-menu from the files Log reports for a key. The last array element is
        /// treated as the newest and is listed first. Example: [a.log, b.log, c.log] gives the
        /// items c.log(Latest), b.log and a.log, in that order.
        /// </summary>
        private void AddLogMenuItems(ToolStripMenuItem menu,string logKey)
        {
            // The items are cleared first, so repeated openings do not pile up duplicates.
            menu.DropDownItems.Clear();
            string[] logFilePathnames = Log.GetLogFilePathnames(logKey);

            if (logFilePathnames.Length > 0)
            {

                // The reverse walk puts the newest file at the top of the menu.
                for (int idx = logFilePathnames.Length - 1; idx >= 0; idx--)
                {
                    // Copied into a loop-local variable so each click lambda captures its own
                    // path; the system's opener gets it with this platform's separators.
                    string pathname = logFilePathnames[idx];
                    FileInfo fileInfo = new FileInfo(pathname);
                    string title = fileInfo.Name;
                    // The marker is appended with no space in between, so the item reads like
                    // "c.log(Latest)".
                    if (idx == (logFilePathnames.Length - 1))
                    {
                        title = title + "(Latest)";
                    }
                    ToolStripMenuItem item = new ToolStripMenuItem(title);
                    // Clicking an item opens the log file itself through OpenUrl, not the in-app
                    // watcher.
                    item.Click += new EventHandler(
                        (object senderX, EventArgs eX) => {
                            OpenUrl(pathname.Replace('\\', Path.DirectorySeparatorChar));
                        }
                    );
                    menu.DropDownItems.Add(item);
                }
            }
            else
            {
                // An empty list still gives one item. It has no click handler, so the sub-menu is
                // never empty.
                ToolStripMenuItem item = new ToolStripMenuItem("No logs found.");
                menu.DropDownItems.Add(item);

            }
        }

        /// <summary>
        /// Runs on each context-menu opening, so the lists match the files present at that moment.
        /// App logs are always listed. Job logs are listed only for a selected plain job. Server
        /// logs are listed unless the server runs as a thread.
        /// </summary>
        private void PopulateLogViewMenus()
        {
            // Log.DefaultLogKey was set to "App" during startup, so this lists the application's
            // own files.
            AddLogMenuItems(viewAppLogToolStripMenuItem, Log.DefaultLogKey);

            if (jobView.SelectedData != null)
            {
                if (jobView.SelectedData is Job)
                {
                    if (!(jobView.SelectedData is JobGroup))
                    {

                        viewJobLogToolStripMenuItem.Visible = true;
                        Job job = (Job)jobView.SelectedData;
                        AddLogMenuItems(viewJobLogToolStripMenuItem, job.JobId);

                    }
                    else
                    {
                        viewJobLogToolStripMenuItem.Visible = false;
                    }
                }
                else
                {
                    viewJobLogToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                
                viewJobLogToolStripMenuItem.Visible = false;
            }


            // server start as thread, there is to view
            if (AppOptions.Startup.ServerStartupMethod != FbServerStartupMethod.AsThread)
            {
                // Server logs are read under the fixed key "Server".
                this.viewServerLogsToolStripMenuItem.Visible = true;
                AddLogMenuItems(viewServerLogsToolStripMenuItem, "Server");
            }
            else
            {
                this.viewServerLogsToolStripMenuItem.Visible = false;
            }
        }

        private void contextMenuStripMain_Opening(object sender, CancelEventArgs e)
        {
            PopulateLogViewMenus();            
        }
        

        /// <summary>
        /// fbServer is set only in thread mode and fbServerProcess only in process mode. Both keep
        /// their last value across the stop and start that an options change performs.
        /// </summary>
        FbServer fbServer;
        Process fbServerProcess;

        /// <summary>
        /// Starts the server in the mode chosen in the startup options. A mode outside the three
        /// known values throws. The main timer is started at the end of every mode that does not
        /// throw.
        /// </summary>
        private void StartFbServer()
        {
            

            // In-process mode: the server object gets this form and is polled by StopFbServer
            // through its Running flag.
            if (AppOptions.Startup.ServerStartupMethod== FbServerStartupMethod.AsThread)
            {
                Log.Debug("Starting server thread...");
                fbServer = new FbServer(this);
                
                fbServer.Start();
                Log.Debug("Server thread started");
            }
            else if(AppOptions.Startup.ServerStartupMethod== FbServerStartupMethod.AsProcess)
            {


                // Every process named FbServer is killed first, including one left from an earlier
                // run. The process started below is then the only one.
                this.EnsureAllFbServerProcessStopped();
                
                
                Log.Debug("Starting server process...");
               
                // With the console option, UseShellExecute is true, which ignores CreateNoWindow,
                // so a window appears. Without it, the process starts directly with no window.
                bool show = AppOptions.Startup.StartServerWithConsoleWindow;
                
                // The file name is relative, so the process is resolved against the current
                // directory. The field keeps the process so StopFbServer can wait for it to exit.
                Process process = fbServerProcess = Process.Start(new ProcessStartInfo()
                {
                    FileName = "FbServer.exe",
                    CreateNoWindow = !show,
                    UseShellExecute=show
                }
                );

                // A failed start is not thrown: it is logged and reported through a notify-error
                // request, and a failure to send that request is logged too.
                if (process == null)
                {
                    string errorMessage = "Unable to start server process.";
                    Log.Error(errorMessage);
                    if (!CommandFactory.SendNotifyErrorRequest(errorMessage))
                    {
                        Log.Error("Unable to Send Notify Error Request");
                    }
                }
                else
                {
                    Log.Debug("Server process started.");
                }

            }
            else if(AppOptions.Startup.ServerStartupMethod==FbServerStartupMethod.AsWindowService)
            {
                MessageBox.Show("start server as servie... need to check if serive started yet...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            else
            {
                throw new Exception("unsupported server startup method:" + AppOptions.Startup.ServerStartupMethod.ToString());
            }

            this.timerMain.Start();
        }


        /// <summary>
        /// Asks the server to stop in the mode now set in AppOptions.Startup. It blocks until the
        /// server has ended, or until the timeout in process mode, so a restart does not overlap
        /// the old server.
        /// </summary>
        private void StopFbServer()
        {
            if (AppOptions.Startup.ServerStartupMethod == FbServerStartupMethod.AsThread)
            {
                // The server stops after its reply, so a server started next waits for that.
                if (CommandFactory.SendStopServerRequestAndGetResponse() != null)
                {
                    // DoEvents every 10 ms keeps the UI thread pumping messages while it waits. If
                    // no reply came back, the wait is skipped.
                    while (fbServer.Running)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
            else if (AppOptions.Startup.ServerStartupMethod == FbServerStartupMethod.AsProcess)
            {
                // A null reply or any result other than "SUCCESS" only logs a warning. The wait
                // below happens either way.
                NamedPipeResponse response = CommandFactory.SendStopServerRequestAndGetResponse();
                if (response == null)
                {
                    Log.Warning("Error Stopping Server - Unable to get response from server");
                }
                else if (!(response.Result).Equals("SUCCESS"))
                {
                    Log.Warning("Error Stopping Server - " + response.Data);
                }
                // The process lets go of its pipe only as it ends, so a server started next waits
                // for that.
                if (fbServerProcess != null)
                {
                    // The wait is capped at 10 000 ms. Its result is not checked, so the stop
                    // returns after ten seconds even if the process is still alive.
                    fbServerProcess.WaitForExit(10000);
                }
            }
            else if (AppOptions.Startup.ServerStartupMethod == FbServerStartupMethod.AsWindowService)
            {
                MessageBox.Show("not implemented yet", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                throw new Exception("unsupported server startup method:" + AppOptions.Startup.ServerStartupMethod.ToString());
            }
        }


        /// <summary>
        /// Kills every process named FbServer. A kill that throws, for example on a process that
        /// already exited, is logged, and the loop moves on to the next process.
        /// </summary>
        private void EnsureAllFbServerProcessStopped()
        {
            Process[] processes = System.Diagnostics.Process.GetProcessesByName("FbServer");
            if (processes!=null && processes.Length > 0)
            {
                foreach(Process p in processes)
                {
                    Log.Warning("Killing FbServer Process...");                    
                    try
                    {
                        p.Kill();
                    }
                    catch(Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
            }
        }



        /// <summary>
        /// Created once on first use and kept. DisableNotifyIcon stops it without clearing the
        /// field.
        /// </summary>
        FbNotifier fbNotifier;
        
        /// <summary>
        /// Wires and starts the notifier that reports server-side job events. Each call adds the
        /// three handlers again. In the shown code it is called only from DoInitialProc.
        /// </summary>
        void EnableNotifyIcon()
        {
            if (fbNotifier == null)
            {
                fbNotifier = new FbNotifier(this);
            }
            
            fbNotifier.OnErrorMessage += new FbNotifierMessageHandler(fbNotifier_OnErrorMessage);

            fbNotifier.OnJobStarted += new FbNotifierJobHandler(
                delegate(string jobId)
                {
                    // The tree row is marked Running for any job. The buttons and log pane are
                    // refreshed only when that job is the selected plain job.
                    jobView.SetJobStatus(jobId, JobExecutionStatus.Running);

                    if (jobView.SelectedData != null)                    
                    {
                        if (jobView.SelectedData is Job)
                        {
                            if (!(jobView.SelectedData is JobGroup))
                            {
                                Job selectedJob = (Job)jobView.SelectedData;
                                if (selectedJob.JobId == jobId)
                                {
                                    this.EnableJobRelatedButtonAndMenus(false, true, selectedJob.JobDisabled);
                                    // If the run has created a newer log file, the stored
                                    // watcher's name no longer matches, and the pane switches to a
                                    // new watcher for the current run.
                                    this.HandleJobLogWindowSwitch(jobId);
                                }
                            }
                        }
                    }
                }
            );

            fbNotifier.OnJobStopped += new FbNotifierJobHandler(
                delegate(string jobId)
                {
                    // The row is marked Finished for any job. Button state is recomputed only for
                    // the selected job, with running set to false.
                    jobView.SetJobStatus(jobId, JobExecutionStatus.Finished);
                    this.StopJobLogWindowRefresh(jobId);                   
                    if (jobView.SelectedData != null)                    
                    {
                        if (jobView.SelectedData is Job)
                        {
                            if (!(jobView.SelectedData is JobGroup))
                            {
                                Job selectedJob = (Job)jobView.SelectedData;
                                if (selectedJob.JobId == jobId)
                                {
                                    this.EnableJobRelatedButtonAndMenus(false, false, selectedJob.JobDisabled);
                                }
                            }
                        }
                    }
                }
            );
            
            fbNotifier.Start();
        }

        /// <summary>
        /// Sets the job-specific controls from three flags. Open is on in every case. Folders never
        /// allow start, stop, simulation or the enable toggle, but can be deleted. For a plain job,
        /// running turns Stop on and turns off Start, Delete, Simulation and the toggle. A disabled
        /// job never allows start, stop or simulation. Example: a plain, enabled, running job gets
        /// Stop on, Open on, and everything else off.
        /// </summary>
        void EnableJobRelatedButtonAndMenus(bool isJobGroup, bool bJobRunning,bool bJobDisabled)
        {
            if (!bJobDisabled)
            {
                if (isJobGroup)
                {
                    this.toolStripButtonStartJob.Enabled = false;
                    this.toolStripButtonStopJob.Enabled = false;
                    this.toolStripButtonDeleteJob.Enabled = true;
                    this.toolStripMenuItemOpenJob.Enabled = true;
                    this.toolStripMenuItemOpenJobC.Enabled = true;
                    this.toolStripMenuItemSimulationJob.Enabled = false;

                    this.toolStripButtonOpenJob.Enabled = true;
                    this.toolStripMenuItemStartJob.Enabled = false;
                    this.toolStripMenuItemStopJob.Enabled = false;
                    this.toolStripMenuItemDeleteJob.Enabled = true;
                    this.toolStripMenuItemDeleteC.Enabled = true;
                    this.toolStripMenuItemEnableJob.Enabled = false;
                }
                else
                {

                    this.toolStripButtonStartJob.Enabled = !bJobRunning;
                    this.toolStripButtonStopJob.Enabled = bJobRunning;
                    this.toolStripButtonDeleteJob.Enabled = !bJobRunning;
                    this.toolStripMenuItemOpenJob.Enabled = true;
                    this.toolStripMenuItemOpenJobC.Enabled = true;
                    this.toolStripMenuItemSimulationJob.Enabled = !bJobRunning;
                    
                    this.toolStripButtonOpenJob.Enabled = true ;
                    this.toolStripMenuItemStartJob.Enabled = !bJobRunning;
                    this.toolStripMenuItemStopJob.Enabled = bJobRunning;
                    this.toolStripMenuItemDeleteJob.Enabled = !bJobRunning;
                    this.toolStripMenuItemDeleteC.Enabled = !bJobRunning;
                    this.toolStripMenuItemEnableJob.Enabled = !bJobRunning;
                }
            }
            else
            {
                // Disabled jobs keep Delete and the enable toggle tied to the running flag. A
                // disabled idle job can therefore still be enabled again.
                this.toolStripButtonStartJob.Enabled = false;
                this.toolStripButtonStopJob.Enabled = false;
                this.toolStripMenuItemOpenJob.Enabled = true;
                this.toolStripMenuItemOpenJobC.Enabled = true;
                this.toolStripMenuItemSimulationJob.Enabled = false;

                this.toolStripButtonOpenJob.Enabled = true;
                this.toolStripMenuItemStartJob.Enabled = false;
                this.toolStripMenuItemStopJob.Enabled = false;

                if (isJobGroup)
                {
                    this.toolStripMenuItemDeleteJob.Enabled = true;
                    this.toolStripButtonDeleteJob.Enabled = true;
                    this.toolStripMenuItemDeleteC.Enabled = true;
                    this.toolStripMenuItemEnableJob.Enabled = false;
                }
                else
                {
                    this.toolStripMenuItemDeleteJob.Enabled = !bJobRunning;
                    this.toolStripButtonDeleteJob.Enabled = !bJobRunning;
                    this.toolStripMenuItemDeleteC.Enabled = !bJobRunning;
                    this.toolStripMenuItemEnableJob.Enabled = !bJobRunning;
                }
            }
        }

        /// <summary>
        /// Turns off every control that needs a selected job. The new-job and new-folder items are
        /// not touched, so they stay available.
        /// </summary>
        void DisableJobRelatedButtonAndMenus()
        {
            this.toolStripButtonStartJob.Enabled = false;
            this.toolStripButtonStopJob.Enabled = false;
            this.toolStripButtonDeleteJob.Enabled = false;
            this.toolStripMenuItemOpenJob.Enabled = false;
            this.toolStripMenuItemOpenJobC.Enabled = false;
            this.toolStripMenuItemSimulationJob.Enabled = false;

            this.toolStripButtonOpenJob.Enabled = false;
            this.toolStripMenuItemStartJob.Enabled = false;
            this.toolStripMenuItemStopJob.Enabled = false;
            this.toolStripMenuItemDeleteJob.Enabled = false;
            this.toolStripMenuItemDeleteC.Enabled = false;
            this.toolStripMenuItemEnableJob.Enabled = false;
        }

        /// <summary>
        /// Only the status icon is shown. The message text stays in fbNotifier.Messages, where the
        /// message dialog reads it.
        /// </summary>
        private void fbNotifier_OnErrorMessage(string messageType, string message)
        {
            this.toolStripStatusLabelNotification.Visible = true;
        }
        
        
        /// <summary>
        /// Stops the notifier. The handlers added in EnableNotifyIcon stay attached.
        /// </summary>
        void DisableNotifyIcon()
        {
            fbNotifier.Stop();            
        }

        private void timerMain_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows every collected notifier message with no filter. The menu item for it is hidden in
        /// the designer.
        /// </summary>
        private void messagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageForm messageForm = new MessageForm();
            messageForm.Messages = fbNotifier.Messages;
            messageForm.ShowDialog(this);
        }

        /// <summary>
        /// Double-clicking hides the icon again and opens the message list filtered to
        /// "NOTIFY_ERROR" entries.
        /// </summary>
        private void toolStripStatusLabelNotification_DoubleClick(object sender, EventArgs e)
        {
            this.toolStripStatusLabelNotification.Visible = false;
            MessageForm messageForm = new MessageForm();
            messageForm.Messages = fbNotifier.Messages;
            messageForm.MessageFilter = "NOTIFY_ERROR";
            messageForm.ShowDialog(this);
        }

        /// <summary>
        /// Gives focus back to the job tree after a splitter drag. jobView is null until
        /// DoInitialProc has run, hence the check.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if ((jobView != null) && (!jobView.Focused))
            {
                jobView.Focus();
            }
        }

        /// <summary>
        /// Sets the startup visibility of the log pane, toolbar and status bar from the saved
        /// options.
        /// </summary>
        private void ApplyAppearanceOptions()
        {
            if (AppOptions.Appearance.ShowLogWindowOnStart)
            {
                this.splitContainer1.Panel2Collapsed = false;
            }
            else
            {
                this.splitContainer1.Panel2Collapsed = true;
            }

            if (AppOptions.Appearance.ShowToolbarOnStart)
            {
                this.toolStripMain.Visible = true;
            }
            else
            {
                this.toolStripMain.Visible = false;
            }

            if (AppOptions.Appearance.ShowStatusBarOnStart)
            {
                this.statusStripMain.Visible = true;
            }
            else
            {
                this.statusStripMain.Visible = false;
            }

            // Restores the expand state that ShutDown saves through SaveRowExpandStatus when
            // auto-save is on.
            this.jobView.LoadRowExpandStatus();
        }

        /// <summary>
        /// The toolbar is always toggled, but the option is written only with auto-save on. The
        /// check mark follows the stored option, so with auto-save off it keeps the old value.
        /// </summary>
        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStripMain.Visible = !this.toolStripMain.Visible;
            if (AppOptions.Appearance.AutoSaveAppearance)
            {
                AppOptions.Appearance.ShowToolbarOnStart = this.toolStripMain.Visible;
                OptionFactory.UpdateOption(AppOptions.Appearance);
            }
            toolStripMenuItemToggleToolBar.Checked = AppOptions.Appearance.ShowToolbarOnStart;
        }

        private void logWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // HandleJobLogWindowSwitch skips its work while the pane is collapsed, so after
            // showing the pane it is called for the current selection. After a collapse, that call
            // returns at once.
            this.splitContainer1.Panel2Collapsed = !this.splitContainer1.Panel2Collapsed;
            if (!this.splitContainer1.Panel1Collapsed)
            {
                if (jobView.SelectedData != null)
                {
                    if (jobView.SelectedData is Job)
                    {
                        if (!(jobView.SelectedData is JobGroup))
                        {
                            Job job = (Job)jobView.SelectedData;
                            this.HandleJobLogWindowSwitch(job.JobId);
                        }
                        else
                        {
                            this.HandleJobLogWindowSwitch(null);
                        }
                    }
                    else
                    {
                        this.HandleJobLogWindowSwitch(null);
                    }
                }
                else
                {
                    this.HandleJobLogWindowSwitch(null);
                }
            }
            
            // The stored option is the inverse of the collapsed state, written only with auto-save
            // on. The check mark reads the stored value.
            if (AppOptions.Appearance.AutoSaveAppearance)
            {
                AppOptions.Appearance.ShowLogWindowOnStart = !this.splitContainer1.Panel2Collapsed;
                OptionFactory.UpdateOption(AppOptions.Appearance);
            }
            toolStripMenuItemToggleLogWindow.Checked = AppOptions.Appearance.ShowLogWindowOnStart;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.statusStripMain.Visible = !this.statusStripMain.Visible;
            if (AppOptions.Appearance.AutoSaveAppearance)
            {
                AppOptions.Appearance.ShowStatusBarOnStart = this.statusStripMain.Visible;
                OptionFactory.UpdateOption(AppOptions.Appearance);
            }
            toolStripMenuItemToggleStatusBar.Checked = AppOptions.Appearance.ShowStatusBarOnStart;
        }


        /// <summary>
        /// All three check marks are refreshed from the stored options each time the View menu
        /// opens.
        /// </summary>
        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
           toolStripMenuItemToggleStatusBar.Checked = AppOptions.Appearance.ShowStatusBarOnStart;
            toolStripMenuItemToggleToolBar.Checked = AppOptions.Appearance.ShowToolbarOnStart;
            toolStripMenuItemToggleLogWindow.Checked = AppOptions.Appearance.ShowLogWindowOnStart;
        
        }

        /// <summary>
        /// Brings the window to the foreground when it is first shown, through the project's
        /// Win32Api wrapper.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Win32Api.SetForegroundWindow(this.Handle);
        }

        /// <summary>
        /// Runs on the worker thread. The version check happens here, and only the label change is
        /// sent back with Invoke, which waits until the UI thread has run the delegate. When no new
        /// version is found, nothing is shown.
        /// </summary>
        private void checkForNewVersionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            EnableNewVersionButtonHandler delegateHandler = delegate {
                Log.Normal("New version available!");
                this.toolStripStatusLabelNewVersionAvailable.Visible = true;
            };

            bool newVersionAvailable = CheckVersionUtil.DoSilentCheck();
            if (newVersionAvailable)
            {                
                this.Invoke(delegateHandler);
            }
        }

        /// <summary>
        /// Created in the constructor, started on Load and stopped in ShutDown.
        /// </summary>
        MainFormNotifyIconHandler notifyIconHandler;

        /// <summary>
        /// When the form minimises to systray it gets hidden, this ensures that when restored it is put back into the correct window state, i.e. Maximised
        /// </summary>
        public FormWindowState PreviousWindowState;

        /// <summary>
        /// Set while the tray icon restores the form: under Mono, Show raises Resize while the form
        /// still reads as minimised, and that Resize must neither hide it again nor be recorded.
        /// </summary>
        public bool RestoringFromTray;
        
        /// <summary>
        /// A minimise hides the form, so it lives only in the tray. Any other resize records the
        /// window state for the tray restore to use. Example: maximised, then minimised: the form
        /// is hidden, and PreviousWindowState still holds Maximized from the earlier resize.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            MainForm f = (MainForm)sender;
            // While the tray restore is running, the resize is neither hidden again nor recorded.
            if (RestoringFromTray)
            {
                return;
            }
            if (f.WindowState == FormWindowState.Minimized)            
            {
                f.Hide();
            }
            else
            {
                PreviousWindowState = WindowState;
            }
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// The three startup callbacks ask for confirmation, stop the server before the new options
        /// are applied, and start it again afterwards.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionForm optionForm = new OptionForm();
            optionForm.CanProceedStartupOptionsChangesProc = new OptionFormCanProceedApplyOptionChangesProc(canProceedStartupOptionsChanges);
            optionForm.BeforeApplyStartupOptionsChangesProc = new OptionFormApplyOptionChangesProc(beforeApplyStartupOptionsChanges);
            optionForm.AfterApplyStartupOptionsChangesProc = new OptionFormApplyOptionChangesProc(afterApplyStartupOptionsChanges);
            
            optionForm.ShowDialog(this);
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            optionForm.Dispose();            
        }

        private void variablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FieldForm fieldForm = new FieldForm();
            fieldForm.Mode = FieldMode.Normal;
            fieldForm.ShowDialog(this);
        }

        /// <summary>
        /// Recomputes the button state and the log pane for each new selection. A null selection
        /// changes nothing here. A selection that is not a Job also leaves things as they are. The
        /// pane is switched only while it is visible.
        /// </summary>
        private void jobView_SelectedDataChanged(object sender, EventArgs e)
        {

            if (jobView.SelectedData == null)
            {
                // handled by add or remove
            }
            else
            {
                if (!(jobView.SelectedData is Job))
                {
                    return;
                }
                Job job = (Job)jobView.SelectedData;

                // Folders get folder-mode buttons and the placeholder pane, with no running check.
                if (job is JobGroup)
                {
                    this.EnableJobRelatedButtonAndMenus(true, false, job.JobDisabled);
                    if (!this.splitContainer1.Panel2Collapsed)
                    {
                        this.HandleJobLogWindowSwitch(null);
                    }


                }
                else
                {
                    if (job != null)
                    {
                        // A running query is made to the server for every newly selected plain
                        // job.
                        bool bRunning = IsJobRunning(job);
                        this.EnableJobRelatedButtonAndMenus(false, bRunning, job.JobDisabled);

                        if (!this.splitContainer1.Panel2Collapsed)
                        {
                            this.HandleJobLogWindowSwitch(job.JobId);
                        }
                    }
                    else
                    {
                        DisableJobRelatedButtonAndMenus();
                        if (!this.splitContainer1.Panel2Collapsed)
                        {
                            this.HandleJobLogWindowSwitch(null);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Asks the server whether a job is running. If the query throws, the error is shown and
        /// false is returned, so the controls treat the job as idle.
        /// </summary>
        private bool IsJobRunning(Job job)
        {
            bool bRunning = false;
            try
            {
                bRunning = FbServer.IsJobRunning(job.JobId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to detect if job is running. Message:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRunning;
        }
        
        private void OnExit(Object sender, EventArgs e)
        {
            this.ExitApp();
        }

        /// <summary>
        /// The old and new option objects are not compared. Only a Yes from the user returns true.
        /// </summary>
        private bool canProceedStartupOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            StartupOptions oldStartupOptions = (StartupOptions)oldOptions;
            StartupOptions newStartupOptions = (StartupOptions)newOptions;
            if (MessageBox.Show("Startup options has changed and server will need to be restarted. All running jobs will be aborted. would you like to proceed?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// StopFbServer branches on AppOptions.Startup at call time. It must therefore run while
        /// that still holds the method the server was started with.
        /// </summary>
        private void beforeApplyStartupOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            StartupOptions oldStartupOptions = (StartupOptions)oldOptions;
            StartupOptions newStartupOptions = (StartupOptions)newOptions;
            
            StopFbServer();

        }

        /// <summary>
        /// StartFbServer reads AppOptions.Startup again, so the server comes back up in the newly
        /// chosen mode.
        /// </summary>
        private void afterApplyStartupOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            StartupOptions oldStartupOptions = (StartupOptions)oldOptions;
            StartupOptions newStartupOptions = (StartupOptions)newOptions;
            StartFbServer();

        }

        /// <summary>
        /// Returns true without asking the user.
        /// </summary>
        private bool canProceedDefaultFilterOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            DefaultFilterOptions oldStartupOptions = (DefaultFilterOptions)oldOptions;
            DefaultFilterOptions newStartupOptions = (DefaultFilterOptions)newOptions;
            return true;
        }

        private void beforeApplyDefaultFilterOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            DefaultFilterOptions oldStartupOptions = (DefaultFilterOptions)oldOptions;
            DefaultFilterOptions newStartupOptions = (DefaultFilterOptions)newOptions;

        }

        private void afterApplyDefaultFilterOptionsChanges(BaseOptions oldOptions, BaseOptions newOptions)
        {
            DefaultFilterOptions oldStartupOptions = (DefaultFilterOptions)oldOptions;
            DefaultFilterOptions newStartupOptions = (DefaultFilterOptions)newOptions;

        }


       

       

        /// <summary>
        /// Recomputes the buttons only when the changed object is the selected one, by reference.
        /// For a plain job the server is asked again whether it is running.
        /// </summary>
        private void jobView_Modified(object sender, object data)
        {
            if (Object.ReferenceEquals(jobView.SelectedData, data))
            {
                Job job = (Job)data;
                if (job is JobGroup)
                {
                    

                    this.EnableJobRelatedButtonAndMenus(true, false, job.JobDisabled);


                }
                else
                {
                    bool bRunning = IsJobRunning(job);
                    this.EnableJobRelatedButtonAndMenus(false, bRunning, job.JobDisabled);
                }
            }
        }

        private void toolStripMenuItemDisplayColumns_Click(object sender, EventArgs e)
        {
            jobView.ManageColumns();
        }

        /// <summary>
        /// For a selected FileBackupJob this opens its editor modally. Other selections do nothing.
        /// </summary>
        private void toolStripSplitButtonNew_ButtonClick(object sender, EventArgs e)
        {
            if (jobView.SelectedData == null)
            {
            }
            else
            {
                if (!(jobView.SelectedData is Job))
                {
                    return;
                }

                if (jobView.SelectedData is FileBackupJob)
                {
                    FileBackupJobForm form = new FileBackupJobForm();
                    form.JobData = (FileBackupJob)(jobView.SelectedData);
                    form.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Flips the disabled flag, saves the job through JobFactory, then refreshes the buttons
        /// for it. The menu item is off for folders, so from the menu this reaches plain jobs only.
        /// </summary>
        private void OnEnableDisableJob(Object sender, EventArgs e)
        {
            if (jobView.SelectedData == null)
            {
                return;
            }

            if (!(jobView.SelectedData is Job))
            {
                return;
            }

            Job job = (Job)jobView.SelectedData;
            job.JobDisabled = !job.JobDisabled;
            JobFactory.UpdateJob(job);
            jobView_Modified(jobView, job);
        }

        /// <summary>
        /// The menu text is set from the selected plain job's flag. For a folder or no selection,
        /// the previous text stays.
        /// </summary>
        private void toolStripMenuItemFile_DropDownOpening(object sender, EventArgs e)
        {
            if (jobView.SelectedData != null)
            {
                if (jobView.SelectedData is Job)
                {
                    if (!(jobView.SelectedData is JobGroup))
                    {
                        Job job = (Job)jobView.SelectedData;
                        if (job.JobDisabled)
                        {
                            this.toolStripMenuItemEnableJob.Text = "Enable Job";
                        }
                        else
                        {
                            this.toolStripMenuItemEnableJob.Text = "Disable Job";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the address or file with the system's opener: the shell on Windows, xdg-open elsewhere,
        /// since Mono's shell execute does not start an opener for an address.
        /// </summary>
        internal static void OpenUrl(string url)
        {
            // Any platform other than the Windows NT family goes to xdg-open. The quotes keep a
            // path with spaces as one argument.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Process.Start(url);
            }
            else
            {
                Process.Start("xdg-open", "\"" + url + "\"");
            }
        }

        /// <summary>
        /// Opens the support forum address through OpenUrl.
        /// </summary>
        private void toolStripMenuItemSupportForum_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.miritix.example/forums/viewforum.php?f=5");
        }

        private void toolStripMenuItemWebsite_Click(object sender, EventArgs e)
        {
            OpenUrl("http://www.miritix.example/");
        }

        /// <summary>
        /// Simulation runs only for a FileBackupJob. Other job types and folders do nothing.
        /// </summary>
        private void toolStripMenuItemSimulationJob_Click(object sender, EventArgs e)
        {
            if (jobView.SelectedData != null)
            {
                if (jobView.SelectedData is Job)
                {
                    if (!(jobView.SelectedData is JobGroup))
                    {
                        Job job = (Job)jobView.SelectedData;
                        if (job is FileBackupJob)
                        {
                            FileBackupJobSimulationUtil.DoSimulation(this, (FileBackupJob)job);
                        }
                    }
                }
            }
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Runs the interactive version check with this form as owner. The silent check at startup
        /// is the other path.
        /// </summary>
        private void toolStripMenuItemCheckForLatestVersion_Click(object sender, EventArgs e)
        {
            CheckVersionUtil.DoCheck(this);
        }

        private void toolStripStatusLabelNewVersionAvailable_Click(object sender, EventArgs e)
        {
            // The link is hidden before the download page opens, so it disappears for the rest of
            // the session.
            this.toolStripStatusLabelNewVersionAvailable.Visible = false;
            OpenUrl("http://www.miritix.example/download.html");
        }

        /// <summary>
        /// Hover styling shared by the three link labels: a hand cursor on the form and red text.
        /// The leave handler below puts back the default cursor and blue.
        /// </summary>
        private void ChangeCursorMouseEnter(object sender, EventArgs e)
        {
            if (sender is ToolStripStatusLabel)
            {
                ToolStripStatusLabel label = (ToolStripStatusLabel)sender;
                this.Cursor = Cursors.Hand;
                label.ForeColor = Color.Red;
                
            }
        }

        private void ChangeCursorMouseLeave(object sender, EventArgs e)
        {
            if (sender is ToolStripStatusLabel)
            {
                ToolStripStatusLabel label = (ToolStripStatusLabel)sender;
                this.Cursor = Cursors.Default;
                label.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// Only an OK from the dialog applies anything. The answer sets the collection flag, the
        /// link is hidden and saved as hidden, and a Yes starts collection right away. Cancel
        /// leaves the link in place.
        /// </summary>
        private void toolStripStatusLabelHelpUsMakeMiritixBackupBetter_Click(object sender, EventArgs e)
        {
            AskForStatisticDataCollectForm form = new AskForStatisticDataCollectForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {

                if (form.UserSayYes)
                {
                    AppOptions.General.EnableUserDataCollection = true;
                }
                else
                {
                    AppOptions.General.EnableUserDataCollection = false;
                }
                AppOptions.General.ShowEnableUserDataCollectionLink = false;
                this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Visible = false;
                OptionFactory.UpdateOption(AppOptions.General);

                if (form.UserSayYes)
                {
                    CollectUserStatisticDataUtil.DoAsyncSilentCheck();
                }

            }
        }

        private void toolStripStatusLabelEnableAutoCheckForNewVersion_Click(object sender, EventArgs e)
        {
            // Either answer is final. The link is hidden and saved as hidden, and only Yes turns
            // on the check and runs it now.
            DialogResult result = MessageBox.Show("Would you like to turn on automatically checking for new version?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                AppOptions.General.EnableAutoCheckNewVersion = true;
            }
            else
            {
                AppOptions.General.EnableAutoCheckNewVersion = false;
            }

            AppOptions.General.ShowEnableAutoCheckNewVersionLink = false;
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Visible = false;
            OptionFactory.UpdateOption(AppOptions.General);

            if (result == DialogResult.Yes)
            {
                CheckForNewVersion();
            }

        }

        /// <summary>
        /// Holds the MdiClient found by GetMdiClient.
        /// </summary>
        private MdiClient _mdiClient;

        /// <summary>
        /// Scans the form's controls for the first MdiClient and caches it. While none is found,
        /// the field stays null, so the scan repeats on every call.
        /// </summary>
        private MdiClient GetMdiClient()
        {
            if (_mdiClient == null)
            {
                foreach (Control control in this.Controls)
                {
                    if (control is MdiClient)
                    {
                        _mdiClient = (MdiClient)control;
                        break;
                    }
                }
            }
            return _mdiClient;
        }
        
    }
}
