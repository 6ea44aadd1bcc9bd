using System;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Options dialog: general, start-up, appearance and culture options, saved on OK. Changed
    /// start-up options are applied only when CanProceedStartupOptionsChangesProc agrees, between
    /// BeforeApplyStartupOptionsChangesProc and AfterApplyStartupOptionsChangesProc (which stop
    /// and restart the server).
    /// </summary>
    public class OptionForm : BaseForm
    {
        /// <summary>
        /// The order here must match the combo box items in InitializeComponent. The selected index
        /// is used to look up these arrays.
        /// </summary>
        private static readonly FbServerStartupMethod[] ServerMethods = { FbServerStartupMethod.Thread, FbServerStartupMethod.Process };
        private static readonly FbJobStartupMethod[] JobMethods = { FbJobStartupMethod.Thread, FbJobStartupMethod.Process };

        public OptionFormCanProceedApplyOptionChangesProc CanProceedStartupOptionsChangesProc;
        public OptionFormApplyOptionChangesProc BeforeApplyStartupOptionsChangesProc;
        public OptionFormApplyOptionChangesProc AfterApplyStartupOptionsChangesProc;

        private TabControl tabControl;
        private CheckBox checkBoxEnableAutoCheckNewVersion;
        private CheckBox checkBoxEnableUserDataCollection;
        private CheckBox checkBoxNotifyJobStarted;
        private CheckBox checkBoxNotifyJobStopped;
        private ComboBox comboBoxServerStartupMethod;
        private ComboBox comboBoxJobStartupMethod;
        private CheckBox checkBoxShowIconInSystray;
        private CheckBox checkBoxStartServerWithConsoleWindow;
        private CheckBox checkBoxStartJobWithConsoleWindow;
        private CheckBox checkBoxAutoSaveAppearance;
        private CheckBox checkBoxShowLogWindowOnStart;
        private CheckBox checkBoxShowToolbarOnStart;
        private CheckBox checkBoxShowStatusBarOnStart;
        private TextBox textBoxDatetimeFormat;

        public OptionForm()
        {
            InitializeComponent();
        }

        private void OptionForm_Load(object sender, EventArgs e)
        {
            GeneralOptions general = AppOptions.General;
            checkBoxEnableAutoCheckNewVersion.Checked = general.EnableAutoCheckNewVersion;
            checkBoxEnableUserDataCollection.Checked = general.EnableUserDataCollection;
            checkBoxNotifyJobStarted.Checked = general.NotifyJobStartedWhenRunningInBackground;
            checkBoxNotifyJobStopped.Checked = general.NotifyJobStoppedWhenRunningInBackground;

            StartupOptions startup = AppOptions.Startup;
            // A stored method missing from the array gives IndexOf -1. That is clamped to 0, so
            // the first entry is shown.
            comboBoxServerStartupMethod.SelectedIndex = Math.Max(0, Array.IndexOf(ServerMethods, startup.ServerStartupMethod));
            comboBoxJobStartupMethod.SelectedIndex = Math.Max(0, Array.IndexOf(JobMethods, startup.JobStartupMethod));
            checkBoxShowIconInSystray.Checked = startup.ShowIconInSystray;
            checkBoxStartServerWithConsoleWindow.Checked = startup.StartServerWithConsoleWindow;
            checkBoxStartJobWithConsoleWindow.Checked = startup.StartJobWithConsoleWindow;

            AppearanceOptions appearance = AppOptions.Appearance;
            checkBoxAutoSaveAppearance.Checked = appearance.AutoSaveAppearance;
            checkBoxShowLogWindowOnStart.Checked = appearance.ShowLogWindowOnStart;
            checkBoxShowToolbarOnStart.Checked = appearance.ShowToolbarOnStart;
            checkBoxShowStatusBarOnStart.Checked = appearance.ShowStatusBarOnStart;

            textBoxDatetimeFormat.Text = AppOptions.Culture.DatetimeFormat;
        }

        private void OptionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The format is checked by formatting the current time with it. On a
                // FormatException nothing is saved and the dialog stays open.
                DateTime.Now.ToString(textBoxDatetimeFormat.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("Invalid date time format.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            // The new start-up options are a separate copy, so the running server keeps the old
            // ones until they are applied.
            StartupOptions oldStartup = AppOptions.Startup;
            StartupOptions newStartup = OptionFactory.LoadStartupOptions();
            newStartup.ServerStartupMethod = ServerMethods[comboBoxServerStartupMethod.SelectedIndex];
            newStartup.JobStartupMethod = JobMethods[comboBoxJobStartupMethod.SelectedIndex];
            newStartup.ShowIconInSystray = checkBoxShowIconInSystray.Checked;
            newStartup.StartServerWithConsoleWindow = checkBoxStartServerWithConsoleWindow.Checked;
            newStartup.StartJobWithConsoleWindow = checkBoxStartJobWithConsoleWindow.Checked;
            // This comparison works only because newStartup is a different object from oldStartup.
            // Writing into AppOptions.Startup would make it always false.
            bool startupChanged = newStartup.ServerStartupMethod != oldStartup.ServerStartupMethod
                || newStartup.JobStartupMethod != oldStartup.JobStartupMethod
                || newStartup.ShowIconInSystray != oldStartup.ShowIconInSystray
                || newStartup.StartServerWithConsoleWindow != oldStartup.StartServerWithConsoleWindow
                || newStartup.StartJobWithConsoleWindow != oldStartup.StartJobWithConsoleWindow;
            // A null callback means proceed. If the callback declines, the check comes before any
            // saving, so nothing at all is saved, general and appearance options included, and the
            // dialog stays open.
            if (startupChanged && CanProceedStartupOptionsChangesProc != null
                && !CanProceedStartupOptionsChangesProc(oldStartup, newStartup))
            {
                e.Cancel = true;
                return;
            }

            // General, appearance and culture options are edited in place on the live AppOptions
            // objects. They are saved on every OK, whether or not anything changed.
            GeneralOptions general = AppOptions.General;
            general.EnableAutoCheckNewVersion = checkBoxEnableAutoCheckNewVersion.Checked;
            general.EnableUserDataCollection = checkBoxEnableUserDataCollection.Checked;
            general.NotifyJobStartedWhenRunningInBackground = checkBoxNotifyJobStarted.Checked;
            general.NotifyJobStoppedWhenRunningInBackground = checkBoxNotifyJobStopped.Checked;
            OptionFactory.UpdateOption(general);

            AppearanceOptions appearance = AppOptions.Appearance;
            appearance.AutoSaveAppearance = checkBoxAutoSaveAppearance.Checked;
            appearance.ShowLogWindowOnStart = checkBoxShowLogWindowOnStart.Checked;
            appearance.ShowToolbarOnStart = checkBoxShowToolbarOnStart.Checked;
            appearance.ShowStatusBarOnStart = checkBoxShowStatusBarOnStart.Checked;
            OptionFactory.UpdateOption(appearance);

            AppOptions.Culture.DatetimeFormat = textBoxDatetimeFormat.Text;
            OptionFactory.UpdateOption(AppOptions.Culture);

            if (startupChanged)
            {
                // The order matters. Before runs while the old options are still in
                // AppOptions.Startup. Then the new ones are installed and saved, and After runs.
                // Both callbacks get the old and the new options.
                if (BeforeApplyStartupOptionsChangesProc != null)
                {
                    BeforeApplyStartupOptionsChangesProc(oldStartup, newStartup);
                }
                AppOptions.Startup = newStartup;
                OptionFactory.UpdateOption(newStartup);
                if (AfterApplyStartupOptionsChangesProc != null)
                {
                    AfterApplyStartupOptionsChangesProc(oldStartup, newStartup);
                }
            }
        }

        private TabPage AddPage(string text)
        {
            TabPage page = new TabPage(text);
            page.Padding = new Padding(8);
            this.tabControl.TabPages.Add(page);
            return page;
        }

        private CheckBox AddCheckBox(TabPage page, string text, int y)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.Location = new System.Drawing.Point(12, y);
            checkBox.Text = text;
            page.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// The label sits 3 px lower so its text lines up with the combo box. DropDownList allows
        /// only the listed items, so the selected index stays within the method arrays.
        /// </summary>
        private ComboBox AddComboBox(TabPage page, string text, int y, string[] items)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = text;
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(items);
            comboBox.Location = new System.Drawing.Point(170, y);
            comboBox.Size = new System.Drawing.Size(220, 21);
            page.Controls.Add(label);
            page.Controls.Add(comboBox);
            return comboBox;
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.SuspendLayout();
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            TabPage general = AddPage("General");
            checkBoxEnableAutoCheckNewVersion = AddCheckBox(general, "Check for a new version at start-up", 12);
            checkBoxEnableUserDataCollection = AddCheckBox(general, "Send anonymous usage statistics", 36);
            checkBoxNotifyJobStarted = AddCheckBox(general, "Notify when a job starts while the window is hidden", 60);
            checkBoxNotifyJobStopped = AddCheckBox(general, "Notify when a job stops while the window is hidden", 84);
            TabPage startup = AddPage("Startup");
            comboBoxServerStartupMethod = AddComboBox(startup, "Start the server as", 12,
                new string[] { "a thread of this program", "a process (FbServer)" });
            comboBoxJobStartupMethod = AddComboBox(startup, "Run jobs as", 40,
                new string[] { "threads of the server", "processes (FbRunJob)" });
            checkBoxShowIconInSystray = AddCheckBox(startup, "Show icon in the system tray", 72);
            checkBoxStartServerWithConsoleWindow = AddCheckBox(startup, "Show the server process's console window", 96);
            checkBoxStartJobWithConsoleWindow = AddCheckBox(startup, "Show the job processes' console windows", 120);
            TabPage appearance = AddPage("Appearance");
            checkBoxAutoSaveAppearance = AddCheckBox(appearance, "Save the appearance on exit", 12);
            checkBoxShowLogWindowOnStart = AddCheckBox(appearance, "Show the log window", 36);
            checkBoxShowToolbarOnStart = AddCheckBox(appearance, "Show the toolbar", 60);
            checkBoxShowStatusBarOnStart = AddCheckBox(appearance, "Show the status bar", 84);
            TabPage culture = AddPage("Culture");
            Label labelDatetimeFormat = new Label();
            labelDatetimeFormat.AutoSize = true;
            labelDatetimeFormat.Location = new System.Drawing.Point(12, 15);
            labelDatetimeFormat.Text = "Date time format";
            textBoxDatetimeFormat = new TextBox();
            textBoxDatetimeFormat.Location = new System.Drawing.Point(170, 12);
            textBoxDatetimeFormat.Size = new System.Drawing.Size(220, 20);
            culture.Controls.Add(labelDatetimeFormat);
            culture.Controls.Add(textBoxDatetimeFormat);
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.tabControl);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new EventHandler(this.OptionForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.OptionForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
