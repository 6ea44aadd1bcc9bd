namespace Miritix.Backup.App
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (jobView != null))
            {
                jobView.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewJobGroupM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLocations = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemStartJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStopJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSimulationJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEnableJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisplayColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemToggleToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemToggleStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemToggleLogWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFields = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSupportForum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCheckForLatestVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewJobGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStartJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLocation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelNewVersionAvailable = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelEnableAutoCheckForNewVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelNotification = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemNewJobC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewFolderC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenJobC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.viewAppLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewJobLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewJobRunnerLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewServerLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList16x16 = new System.Windows.Forms.ImageList(this.components);
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.contextMenuStripMain.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemView,
            this.toolStripMenuItemTools,
            this.toolStripMenuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(833, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuMain";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNewJob,
            this.toolStripMenuItemNewJobGroupM,
            this.toolStripMenuItemOpenJob,
            this.toolStripMenuItemDeleteJob,
            this.toolStripMenuItem9,
            this.toolStripMenuItemLocations,
            this.toolStripMenuItem3,
            this.toolStripMenuItemStartJob,
            this.toolStripMenuItemStopJob,
            this.toolStripMenuItemSimulationJob,
            this.toolStripMenuItemEnableJob,
            this.toolStripMenuItem2,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemFile.Text = "&File";
            this.toolStripMenuItemFile.DropDownOpening += new System.EventHandler(this.toolStripMenuItemFile_DropDownOpening);
            // 
            // toolStripMenuItemNewJob
            // 
            this.toolStripMenuItemNewJob.Image = global::Miritix.Backup.App.Properties.Resources.doc_16;
            this.toolStripMenuItemNewJob.Name = "toolStripMenuItemNewJob";
            this.toolStripMenuItemNewJob.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.toolStripMenuItemNewJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemNewJob.Text = "&New Job...";
            this.toolStripMenuItemNewJob.ToolTipText = "Create a new job";
            this.toolStripMenuItemNewJob.Click += new System.EventHandler(this.OnNewJob);
            // 
            // toolStripMenuItemNewJobGroupM
            // 
            this.toolStripMenuItemNewJobGroupM.Image = global::Miritix.Backup.App.Properties.Resources.folder_open_16;
            this.toolStripMenuItemNewJobGroupM.Name = "toolStripMenuItemNewJobGroupM";
            this.toolStripMenuItemNewJobGroupM.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.toolStripMenuItemNewJobGroupM.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemNewJobGroupM.Text = "New &Folder";
            this.toolStripMenuItemNewJobGroupM.ToolTipText = "Create a new folder";
            this.toolStripMenuItemNewJobGroupM.Click += new System.EventHandler(this.OnNewJobGroup);
            // 
            // toolStripMenuItemOpenJob
            // 
            this.toolStripMenuItemOpenJob.Image = global::Miritix.Backup.App.Properties.Resources.doc_edit_16;
            this.toolStripMenuItemOpenJob.Name = "toolStripMenuItemOpenJob";
            this.toolStripMenuItemOpenJob.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.toolStripMenuItemOpenJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemOpenJob.Text = "&Modify Job or Folder";
            this.toolStripMenuItemOpenJob.ToolTipText = "Modify selected job or folder";
            this.toolStripMenuItemOpenJob.Click += new System.EventHandler(this.OnOpenJob);
            // 
            // toolStripMenuItemDeleteJob
            // 
            this.toolStripMenuItemDeleteJob.Image = global::Miritix.Backup.App.Properties.Resources.delete_16;
            this.toolStripMenuItemDeleteJob.Name = "toolStripMenuItemDeleteJob";
            this.toolStripMenuItemDeleteJob.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.toolStripMenuItemDeleteJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemDeleteJob.Text = "&Delete Job or Folder";
            this.toolStripMenuItemDeleteJob.ToolTipText = "Delete selected job or folder";
            this.toolStripMenuItemDeleteJob.Click += new System.EventHandler(this.OnDeleteJob);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(223, 6);
            // 
            // toolStripMenuItemLocations
            // 
            this.toolStripMenuItemLocations.Image = global::Miritix.Backup.App.Properties.Resources.location_16x16;
            this.toolStripMenuItemLocations.Name = "toolStripMenuItemLocations";
            this.toolStripMenuItemLocations.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemLocations.Text = "&Locations...";
            this.toolStripMenuItemLocations.ToolTipText = "Open locations";
            this.toolStripMenuItemLocations.Click += new System.EventHandler(this.OnOpenLocationForm);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(223, 6);
            // 
            // toolStripMenuItemStartJob
            // 
            this.toolStripMenuItemStartJob.Image = global::Miritix.Backup.App.Properties.Resources.start;
            this.toolStripMenuItemStartJob.Name = "toolStripMenuItemStartJob";
            this.toolStripMenuItemStartJob.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.toolStripMenuItemStartJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemStartJob.Text = "&Start Job";
            this.toolStripMenuItemStartJob.ToolTipText = "Start selected job";
            this.toolStripMenuItemStartJob.Click += new System.EventHandler(this.OnStartJob);
            // 
            // toolStripMenuItemStopJob
            // 
            this.toolStripMenuItemStopJob.Image = global::Miritix.Backup.App.Properties.Resources.stop;
            this.toolStripMenuItemStopJob.Name = "toolStripMenuItemStopJob";
            this.toolStripMenuItemStopJob.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F5)));
            this.toolStripMenuItemStopJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemStopJob.Text = "Sto&p Job";
            this.toolStripMenuItemStopJob.ToolTipText = "Stop selected job";
            this.toolStripMenuItemStopJob.Click += new System.EventHandler(this.OnStopJob);
            // 
            // toolStripMenuItemSimulationJob
            // 
            this.toolStripMenuItemSimulationJob.Name = "toolStripMenuItemSimulationJob";
            this.toolStripMenuItemSimulationJob.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.toolStripMenuItemSimulationJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemSimulationJob.Text = "Simulation...";
            this.toolStripMenuItemSimulationJob.ToolTipText = "Perform a simulation on selected job";
            this.toolStripMenuItemSimulationJob.Click += new System.EventHandler(this.toolStripMenuItemSimulationJob_Click);
            // 
            // toolStripMenuItemEnableJob
            // 
            this.toolStripMenuItemEnableJob.Name = "toolStripMenuItemEnableJob";
            this.toolStripMenuItemEnableJob.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemEnableJob.Text = "&Enable Job";
            this.toolStripMenuItemEnableJob.ToolTipText = "Enable or disable selected job";
            this.toolStripMenuItemEnableJob.Click += new System.EventHandler(this.OnEnableDisableJob);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(223, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Image = global::Miritix.Backup.App.Properties.Resources.exit_16x16;
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItemExit.Text = "E&xit";
            this.toolStripMenuItemExit.ToolTipText = "Exit Miritix Backup";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.OnExit);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDisplayColumns,
            this.toolStripMenuItem8,
            this.toolStripMenuItemToggleToolBar,
            this.toolStripMenuItemToggleStatusBar,
            this.toolStripMenuItemToggleLogWindow});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItemView.Text = "&View";
            this.toolStripMenuItemView.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // toolStripMenuItemDisplayColumns
            // 
            this.toolStripMenuItemDisplayColumns.Image = global::Miritix.Backup.App.Properties.Resources.columns_16;
            this.toolStripMenuItemDisplayColumns.Name = "toolStripMenuItemDisplayColumns";
            this.toolStripMenuItemDisplayColumns.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemDisplayColumns.Text = "&Display Columns...";
            this.toolStripMenuItemDisplayColumns.Click += new System.EventHandler(this.toolStripMenuItemDisplayColumns_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(178, 6);
            // 
            // toolStripMenuItemToggleToolBar
            // 
            this.toolStripMenuItemToggleToolBar.Name = "toolStripMenuItemToggleToolBar";
            this.toolStripMenuItemToggleToolBar.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemToggleToolBar.Text = "Toogle &Toolbar";
            this.toolStripMenuItemToggleToolBar.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // toolStripMenuItemToggleStatusBar
            // 
            this.toolStripMenuItemToggleStatusBar.Name = "toolStripMenuItemToggleStatusBar";
            this.toolStripMenuItemToggleStatusBar.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemToggleStatusBar.Text = "Toogle &Status bar";
            this.toolStripMenuItemToggleStatusBar.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // toolStripMenuItemToggleLogWindow
            // 
            this.toolStripMenuItemToggleLogWindow.Name = "toolStripMenuItemToggleLogWindow";
            this.toolStripMenuItemToggleLogWindow.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItemToggleLogWindow.Text = "Toggle &Log Window";
            this.toolStripMenuItemToggleLogWindow.Click += new System.EventHandler(this.logWindowToolStripMenuItem_Click);
            // 
            // toolStripMenuItemTools
            // 
            this.toolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMessages,
            this.toolStripMenuItemFields,
            this.toolStripMenuItem7,
            this.toolStripMenuItemOptions});
            this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
            this.toolStripMenuItemTools.Size = new System.Drawing.Size(48, 20);
            this.toolStripMenuItemTools.Text = "&Tools";
            // 
            // toolStripMenuItemMessages
            // 
            this.toolStripMenuItemMessages.Name = "toolStripMenuItemMessages";
            this.toolStripMenuItemMessages.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemMessages.Text = "Messages...";
            this.toolStripMenuItemMessages.Visible = false;
            this.toolStripMenuItemMessages.Click += new System.EventHandler(this.messagesToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFields
            // 
            this.toolStripMenuItemFields.Name = "toolStripMenuItemFields";
            this.toolStripMenuItemFields.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemFields.Text = "&Fields...";
            this.toolStripMenuItemFields.Click += new System.EventHandler(this.variablesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(131, 6);
            // 
            // toolStripMenuItemOptions
            // 
            this.toolStripMenuItemOptions.Image = global::Miritix.Backup.App.Properties.Resources.options_16x16;
            this.toolStripMenuItemOptions.Name = "toolStripMenuItemOptions";
            this.toolStripMenuItemOptions.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemOptions.Text = "&Options...";
            this.toolStripMenuItemOptions.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemManual,
            this.toolStripMenuItem10,
            this.toolStripMenuItemWebsite,
            this.toolStripMenuItemSupportForum,
            this.toolStripMenuItemCheckForLatestVersion,
            this.toolStripMenuItem1,
            this.toolStripMenuItemAbout});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItemHelp.Text = "&Help";
            // 
            // toolStripMenuItemManual
            // 
            this.toolStripMenuItemManual.Image = global::Miritix.Backup.App.Properties.Resources.help_16;
            this.toolStripMenuItemManual.Name = "toolStripMenuItemManual";
            this.toolStripMenuItemManual.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItemManual.Text = "&Manual...";
            this.toolStripMenuItemManual.Visible = false;
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(194, 6);
            this.toolStripMenuItem10.Visible = false;
            // 
            // toolStripMenuItemWebsite
            // 
            this.toolStripMenuItemWebsite.Image = global::Miritix.Backup.App.Properties.Resources.home_16;
            this.toolStripMenuItemWebsite.Name = "toolStripMenuItemWebsite";
            this.toolStripMenuItemWebsite.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItemWebsite.Text = "&Website...";
            this.toolStripMenuItemWebsite.Click += new System.EventHandler(this.toolStripMenuItemWebsite_Click);
            // 
            // toolStripMenuItemSupportForum
            // 
            this.toolStripMenuItemSupportForum.Image = global::Miritix.Backup.App.Properties.Resources.support_forum_16;
            this.toolStripMenuItemSupportForum.Name = "toolStripMenuItemSupportForum";
            this.toolStripMenuItemSupportForum.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItemSupportForum.Text = "&Support Forum...";
            this.toolStripMenuItemSupportForum.Click += new System.EventHandler(this.toolStripMenuItemSupportForum_Click);
            // 
            // toolStripMenuItemCheckForLatestVersion
            // 
            this.toolStripMenuItemCheckForLatestVersion.Name = "toolStripMenuItemCheckForLatestVersion";
            this.toolStripMenuItemCheckForLatestVersion.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItemCheckForLatestVersion.Text = "Check for latest version";
            this.toolStripMenuItemCheckForLatestVersion.Click += new System.EventHandler(this.toolStripMenuItemCheckForLatestVersion_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(194, 6);
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            this.toolStripMenuItemAbout.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItemAbout.Text = "&About...";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewJob,
            this.toolStripButtonNewJobGroup,
            this.toolStripButtonOpenJob,
            this.toolStripButtonDeleteJob,
            this.toolStripSeparator1,
            this.toolStripButtonStartJob,
            this.toolStripButtonStopJob,
            this.toolStripSeparator2,
            this.toolStripButtonLocation,
            this.toolStripSeparator3,
            this.toolStripButtonOptions,
            this.toolStripButtonExit});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(833, 41);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "Main ToolBar";
            // 
            // toolStripButtonNewJob
            // 
            this.toolStripButtonNewJob.Image = global::Miritix.Backup.App.Properties.Resources.doc_24;
            this.toolStripButtonNewJob.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonNewJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewJob.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.toolStripButtonNewJob.Name = "toolStripButtonNewJob";
            this.toolStripButtonNewJob.Size = new System.Drawing.Size(80, 36);
            this.toolStripButtonNewJob.Text = "New Job";
            this.toolStripButtonNewJob.ToolTipText = "Create a new job";
            this.toolStripButtonNewJob.Click += new System.EventHandler(this.OnNewJob);
            // 
            // toolStripButtonNewJobGroup
            // 
            this.toolStripButtonNewJobGroup.Image = global::Miritix.Backup.App.Properties.Resources.folder_open_32;
            this.toolStripButtonNewJobGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewJobGroup.Name = "toolStripButtonNewJobGroup";
            this.toolStripButtonNewJobGroup.Size = new System.Drawing.Size(103, 38);
            this.toolStripButtonNewJobGroup.Text = "New Folder";
            this.toolStripButtonNewJobGroup.ToolTipText = "Create a new folder";
            this.toolStripButtonNewJobGroup.Click += new System.EventHandler(this.OnNewJobGroup);
            // 
            // toolStripButtonOpenJob
            // 
            this.toolStripButtonOpenJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenJob.Image = global::Miritix.Backup.App.Properties.Resources.doc_edit_24;
            this.toolStripButtonOpenJob.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOpenJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenJob.Name = "toolStripButtonOpenJob";
            this.toolStripButtonOpenJob.Size = new System.Drawing.Size(28, 38);
            this.toolStripButtonOpenJob.Text = "Open Job";
            this.toolStripButtonOpenJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonOpenJob.ToolTipText = "Modify selected job or folder";
            this.toolStripButtonOpenJob.Click += new System.EventHandler(this.OnOpenJob);
            // 
            // toolStripButtonDeleteJob
            // 
            this.toolStripButtonDeleteJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteJob.Image = global::Miritix.Backup.App.Properties.Resources.delete_24;
            this.toolStripButtonDeleteJob.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDeleteJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteJob.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.toolStripButtonDeleteJob.Name = "toolStripButtonDeleteJob";
            this.toolStripButtonDeleteJob.Size = new System.Drawing.Size(28, 36);
            this.toolStripButtonDeleteJob.Text = "Delete Job";
            this.toolStripButtonDeleteJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonDeleteJob.ToolTipText = "Delete selected job or folder";
            this.toolStripButtonDeleteJob.Click += new System.EventHandler(this.OnDeleteJob);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButtonStartJob
            // 
            this.toolStripButtonStartJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStartJob.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartJob.Image")));
            this.toolStripButtonStartJob.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStartJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStartJob.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.toolStripButtonStartJob.Name = "toolStripButtonStartJob";
            this.toolStripButtonStartJob.Size = new System.Drawing.Size(36, 38);
            this.toolStripButtonStartJob.Text = "Start Job";
            this.toolStripButtonStartJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStartJob.ToolTipText = "Start selected job";
            this.toolStripButtonStartJob.Click += new System.EventHandler(this.OnStartJob);
            // 
            // toolStripButtonStopJob
            // 
            this.toolStripButtonStopJob.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStopJob.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopJob.Image")));
            this.toolStripButtonStopJob.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStopJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStopJob.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.toolStripButtonStopJob.Name = "toolStripButtonStopJob";
            this.toolStripButtonStopJob.Size = new System.Drawing.Size(36, 38);
            this.toolStripButtonStopJob.Text = "Stop Job";
            this.toolStripButtonStopJob.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStopJob.ToolTipText = "Stop selected job";
            this.toolStripButtonStopJob.Click += new System.EventHandler(this.OnStopJob);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButtonLocation
            // 
            this.toolStripButtonLocation.Image = global::Miritix.Backup.App.Properties.Resources.location_32;
            this.toolStripButtonLocation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLocation.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.toolStripButtonLocation.Name = "toolStripButtonLocation";
            this.toolStripButtonLocation.Size = new System.Drawing.Size(94, 36);
            this.toolStripButtonLocation.Text = "Locations";
            this.toolStripButtonLocation.ToolTipText = "Open locations";
            this.toolStripButtonLocation.Click += new System.EventHandler(this.OnOpenLocationForm);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOptions.Image = global::Miritix.Backup.App.Properties.Resources.options_32x32;
            this.toolStripButtonOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOptions.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonOptions.Text = "Options";
            this.toolStripButtonOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonOptions.ToolTipText = "Open options";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExit.Image = global::Miritix.Backup.App.Properties.Resources.exit_32x32;
            this.toolStripButtonExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Margin = new System.Windows.Forms.Padding(0, 1, 4, 4);
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonExit.Text = "Exit";
            this.toolStripButtonExit.ToolTipText = "Exit Miritix Backup";
            this.toolStripButtonExit.Click += new System.EventHandler(this.OnExit);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelNewVersionAvailable,
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter,
            this.toolStripStatusLabelEnableAutoCheckForNewVersion,
            this.toolStripStatusLabelNotification});
            this.statusStripMain.Location = new System.Drawing.Point(0, 429);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(833, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabelNewVersionAvailable
            // 
            this.toolStripStatusLabelNewVersionAvailable.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelNewVersionAvailable.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabelNewVersionAvailable.Image = global::Miritix.Backup.App.Properties.Resources.pin_note;
            this.toolStripStatusLabelNewVersionAvailable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelNewVersionAvailable.Name = "toolStripStatusLabelNewVersionAvailable";
            this.toolStripStatusLabelNewVersionAvailable.Size = new System.Drawing.Size(217, 17);
            this.toolStripStatusLabelNewVersionAvailable.Text = "New version available for download! ";
            this.toolStripStatusLabelNewVersionAvailable.ToolTipText = "There is new version of Miritix Backup availble for download.  Click here to proceed.";
            this.toolStripStatusLabelNewVersionAvailable.Visible = false;
            this.toolStripStatusLabelNewVersionAvailable.MouseEnter += new System.EventHandler(this.ChangeCursorMouseEnter);
            this.toolStripStatusLabelNewVersionAvailable.MouseLeave += new System.EventHandler(this.ChangeCursorMouseLeave);
            this.toolStripStatusLabelNewVersionAvailable.Click += new System.EventHandler(this.toolStripStatusLabelNewVersionAvailable_Click);
            // 
            // toolStripStatusLabelHelpUsMakeMiritixBackupBetter
            // 
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Image = global::Miritix.Backup.App.Properties.Resources.pin_note;
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Name = "toolStripStatusLabelHelpUsMakeMiritixBackupBetter";
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Size = new System.Drawing.Size(216, 17);
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Text = "Help us make Miritix Backup better! ";
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.MouseEnter += new System.EventHandler(this.ChangeCursorMouseEnter);
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.MouseLeave += new System.EventHandler(this.ChangeCursorMouseLeave);
            this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter.Click += new System.EventHandler(this.toolStripStatusLabelHelpUsMakeMiritixBackupBetter_Click);
            // 
            // toolStripStatusLabelEnableAutoCheckForNewVersion
            // 
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Image = global::Miritix.Backup.App.Properties.Resources.pin_note;
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Name = "toolStripStatusLabelEnableAutoCheckForNewVersion";
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Size = new System.Drawing.Size(274, 17);
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Text = "Enable automatically checking for new version. ";
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.MouseEnter += new System.EventHandler(this.ChangeCursorMouseEnter);
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.MouseLeave += new System.EventHandler(this.ChangeCursorMouseLeave);
            this.toolStripStatusLabelEnableAutoCheckForNewVersion.Click += new System.EventHandler(this.toolStripStatusLabelEnableAutoCheckForNewVersion_Click);
            // 
            // toolStripStatusLabelNotification
            // 
            this.toolStripStatusLabelNotification.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabelNotification.DoubleClickEnabled = true;
            this.toolStripStatusLabelNotification.Image = global::Miritix.Backup.App.Properties.Resources.email_error;
            this.toolStripStatusLabelNotification.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelNotification.Name = "toolStripStatusLabelNotification";
            this.toolStripStatusLabelNotification.Size = new System.Drawing.Size(328, 17);
            this.toolStripStatusLabelNotification.Spring = true;
            this.toolStripStatusLabelNotification.ToolTipText = "Error";
            this.toolStripStatusLabelNotification.Visible = false;
            this.toolStripStatusLabelNotification.DoubleClick += new System.EventHandler(this.toolStripStatusLabelNotification_DoubleClick);
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNewJobC,
            this.toolStripMenuItemNewFolderC,
            this.toolStripMenuItemOpenJobC,
            this.toolStripMenuItemDeleteC,
            this.toolStripMenuItem6,
            this.viewAppLogToolStripMenuItem,
            this.viewJobLogToolStripMenuItem,
            this.viewJobRunnerLogsToolStripMenuItem,
            this.viewServerLogsToolStripMenuItem});
            this.contextMenuStripMain.Name = "contextMenuStripMain";
            this.contextMenuStripMain.Size = new System.Drawing.Size(193, 186);
            this.contextMenuStripMain.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMain_Opening);
            // 
            // toolStripMenuItemNewJobC
            // 
            this.toolStripMenuItemNewJobC.Image = global::Miritix.Backup.App.Properties.Resources.doc_16;
            this.toolStripMenuItemNewJobC.Name = "toolStripMenuItemNewJobC";
            this.toolStripMenuItemNewJobC.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemNewJobC.Text = "New Job...";
            this.toolStripMenuItemNewJobC.ToolTipText = "Create a new job";
            this.toolStripMenuItemNewJobC.Click += new System.EventHandler(this.OnNewJob);
            // 
            // toolStripMenuItemNewFolderC
            // 
            this.toolStripMenuItemNewFolderC.Image = global::Miritix.Backup.App.Properties.Resources.folder_open_16;
            this.toolStripMenuItemNewFolderC.Name = "toolStripMenuItemNewFolderC";
            this.toolStripMenuItemNewFolderC.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemNewFolderC.Text = "New Folder";
            this.toolStripMenuItemNewFolderC.ToolTipText = "Create a new folder";
            this.toolStripMenuItemNewFolderC.Click += new System.EventHandler(this.OnNewJobGroup);
            // 
            // toolStripMenuItemOpenJobC
            // 
            this.toolStripMenuItemOpenJobC.Image = global::Miritix.Backup.App.Properties.Resources.doc_edit_16;
            this.toolStripMenuItemOpenJobC.Name = "toolStripMenuItemOpenJobC";
            this.toolStripMenuItemOpenJobC.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemOpenJobC.Text = "Modify Job or Folder";
            this.toolStripMenuItemOpenJobC.ToolTipText = "Modify selected job or folder";
            this.toolStripMenuItemOpenJobC.Click += new System.EventHandler(this.OnOpenJob);
            // 
            // toolStripMenuItemDeleteC
            // 
            this.toolStripMenuItemDeleteC.Image = global::Miritix.Backup.App.Properties.Resources.delete_16;
            this.toolStripMenuItemDeleteC.Name = "toolStripMenuItemDeleteC";
            this.toolStripMenuItemDeleteC.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemDeleteC.Text = "Delete Job or Folder";
            this.toolStripMenuItemDeleteC.ToolTipText = "Delete selected job or folder";
            this.toolStripMenuItemDeleteC.Click += new System.EventHandler(this.OnDeleteJob);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(189, 6);
            // 
            // viewAppLogToolStripMenuItem
            // 
            this.viewAppLogToolStripMenuItem.Image = global::Miritix.Backup.App.Properties.Resources.log_16;
            this.viewAppLogToolStripMenuItem.Name = "viewAppLogToolStripMenuItem";
            this.viewAppLogToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewAppLogToolStripMenuItem.Text = "View App Logs";
            this.viewAppLogToolStripMenuItem.ToolTipText = "View application's logs";
            // 
            // viewJobLogToolStripMenuItem
            // 
            this.viewJobLogToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.viewJobLogToolStripMenuItem.Name = "viewJobLogToolStripMenuItem";
            this.viewJobLogToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewJobLogToolStripMenuItem.Text = "View Job Logs";
            this.viewJobLogToolStripMenuItem.ToolTipText = "View selected job's logs";
            this.viewJobLogToolStripMenuItem.DropDownClosed += new System.EventHandler(this.viewLogToolStripMenuItem_DropDownClosed);
            this.viewJobLogToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewLogToolStripMenuItem_DropDownOpening);
            this.viewJobLogToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.viewLogToolStripMenuItem_DropDownItemClicked);
            this.viewJobLogToolStripMenuItem.DropDownOpened += new System.EventHandler(this.viewLogToolStripMenuItem_DropDownOpened);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem4.Text = "2006/09/12 12:32:11 (Latest)";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem5.Text = "2006/09/12 ";
            // 
            // viewJobRunnerLogsToolStripMenuItem
            // 
            this.viewJobRunnerLogsToolStripMenuItem.Enabled = false;
            this.viewJobRunnerLogsToolStripMenuItem.Name = "viewJobRunnerLogsToolStripMenuItem";
            this.viewJobRunnerLogsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewJobRunnerLogsToolStripMenuItem.Text = "View Job Runner  Logs";
            this.viewJobRunnerLogsToolStripMenuItem.ToolTipText = "View job runner's logs";
            this.viewJobRunnerLogsToolStripMenuItem.Visible = false;
            // 
            // viewServerLogsToolStripMenuItem
            // 
            this.viewServerLogsToolStripMenuItem.Name = "viewServerLogsToolStripMenuItem";
            this.viewServerLogsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewServerLogsToolStripMenuItem.Text = "View Server Logs";
            this.viewServerLogsToolStripMenuItem.ToolTipText = "View server's logs";
            // 
            // imageList16x16
            // 
            this.imageList16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16x16.ImageStream")));
            this.imageList16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList16x16.Images.SetKeyName(0, "clock.png");
            // 
            // timerMain
            // 
            this.timerMain.Interval = 500;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 65);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(833, 364);
            this.splitContainer1.SplitterDistance = 293;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(833, 451);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.Text = "Miritix Backup";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.contextMenuStripMain.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenJob;
        private System.Windows.Forms.ToolStripButton toolStripButtonStartJob;
        private System.Windows.Forms.ToolStripButton toolStripButtonStopJob;
        private System.Windows.Forms.ToolStripButton toolStripButtonLocation;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToggleToolBar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToggleStatusBar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisplayColumns;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewJob;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOptions;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem viewJobLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem viewAppLogToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList16x16;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelNotification;
        private System.Windows.Forms.Timer timerMain;
        private System.Windows.Forms.ToolStripMenuItem viewJobRunnerLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewServerLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMessages;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemToggleLogWindow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLocations;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFields;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStopJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteJob;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemManual;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWebsite;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSupportForum;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnableJob;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenJob;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSimulationJob;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCheckForLatestVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelNewVersionAvailable;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHelpUsMakeMiritixBackupBetter;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelEnableAutoCheckForNewVersion;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewJobGroupM;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewJobGroup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewJobC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewFolderC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenJobC;
        private JobViewVer2 jobView;
    }
}
