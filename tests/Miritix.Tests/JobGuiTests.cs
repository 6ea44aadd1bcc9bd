/*
 * Drives the main window's job list end to end. RunMainForm starts the window in-process, and each
 * test runs once the window is shown. A test calls private menu handlers by reflection through Do,
 * answers the modal dialogs they open through Answer, and checks the job table through Stored or
 * the live job objects. Answer watches the open forms from a timer while the step blocks in a
 * dialog's nested message loop, so dialogs opened from inside other dialogs are answered as they
 * appear. Captured message box texts and other strings collect in texts for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalraVex;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.App;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;
using NorreLix;
using Xunit;
using Ans = System.Collections.Generic.KeyValuePair<System.Type, System.Action<System.Windows.Forms.Form>>;

namespace Miritix.Tests
{
    /// <summary>
    /// The job list and the job editor, driven through the main window's own handlers and the
    /// dialogs they open, with the server running as a thread of the window.
    /// </summary>
    public class JobGuiTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own GUID-named folder
        /// for its src and tgt locations; Dispose deletes it with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "JobGui" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds message box texts from Box and, in some tests, texts read off dialogs, so a test
        /// can compare everything it saw in order.
        /// </summary>
        private readonly List<string> texts = new List<string>();
        /// <summary>
        /// Set by RunMainForm before the step runs; view is the window's private jobView field,
        /// whose tree selection the handlers act on.
        /// </summary>
        private MainForm form;
        private JobViewVer2 view;

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Get(object o, string name)
        {
            // Looks on the runtime type only, so a private field declared on a base class is not
            // found and GetValue then fails on null.
            return o.GetType().GetField(name, Private).GetValue(o);
        }

        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            // Depth-first in control order: a matching control is returned without searching its
            // children, otherwise its subtree is searched before its next sibling; null when
            // nothing matches.
            foreach (Control c in parent.Controls)
            {
                T found = c is T && (match == null || match((T)c)) ? (T)c : Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        private static void Click(Control parent, string text)
        {
            // Matches on the caption or the control name, so both "OK" and "buttonSelectSource"
            // work.
            Find<Button>(parent, b => b.Text == text || b.Name == text).PerformClick();
        }

        /// <summary>
        /// Runs the step; each modal dialog it opens goes to the first answer left for its type,
        /// run outside the tick, as Mono holds a timer's ticks while its handler runs.
        /// </summary>
        private static void Answer(Action step, params Ans[] answers)
        {
            // Answers still unused; each is removed when handed out, so two answers for one type,
            // such as the two LocationForm answers, are used in the order given.
            var left = answers.ToList();
            // Dialogs already answered, so one still open while its answer runs is not matched a
            // second time.
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // The last open form that is visible, modal and not yet answered is taken as
                    // the topmost dialog.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
                    Ans answer = left.FirstOrDefault(a => top != null && a.Key.IsInstanceOfType(top));
                    // A default KeyValuePair has a null Key: no dialog is waiting or no remaining
                    // answer fits it, so this tick does nothing.
                    if (answer.Key == null) return;
                    left.Remove(answer);
                    seen.Add(top);
                    top.BeginInvoke(new Action(() => answer.Value(top)));
                };
                timer.Start();
                // The step usually blocks in ShowDialog, whose nested message loop delivers the
                // ticks; once it returns, disposing the timer stops it.
                step();
            }
            // A dialog that never opened leaves its answer unused and fails the test.
            Assert.Empty(left);
        }

        private static Ans On<T>(Action<T> act) where T : Form
        {
            // The cast holds because Answer only passes forms that IsInstanceOfType matched to T.
            return new Ans(typeof(T), f => act((T)f));
        }

        private Ans Box(string button)
        {
            // The message box form type is looked up by name in the assembly that defines Form;
            // its private msgbox_text is recorded before the button with the given caption or name
            // is clicked.
            return new Ans(typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm"), f =>
            {
                texts.Add((string)Get(f, "msgbox_text"));
                Click(f, button);
            });
        }

        /// <summary>
        /// Starts the main window as Program.Main does, runs the test once it is shown, exits,
        /// and reopens the database and options for the tests that follow.
        /// </summary>
        private void RunMainForm(Action step)
        {
            CoreStore.Start();
            // Saved here and restored once the window has closed, so the tests that follow log as
            // before.
            LogMedia media = Log.Media;
            string logKey = Log.DefaultLogKey;
            // Saved before the window is built, so its initialization reads the Thread startup
            // method.
            AppOptions.Startup.JobStartupMethod = FbJobStartupMethod.Thread;
            OptionFactory.UpdateOption(AppOptions.Startup);
            form = new MainForm();
            SplashForm.Start(new SplashFormHandler(form.DoInitialProc), false);
            view = (JobViewVer2)Get(form, "jobView");
            Exception error = null;
            // The step runs from Shown, with the window on screen and its message loop running,
            // which the modal dialogs and timers need.
            form.Shown += delegate
            {
                // An exception is kept here and rethrown only after the loop has ended and the
                // database and options are back.
                try { step(); } catch (Exception e) { error = e; }
                // The list's last selection change is handled (it asks the server) before the exit stops the server.
                Timer selectionChanged = (Timer)Get(view, "timerSelectionChanged");
                while (selectionChanged.Enabled) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                Application.Exit();
            };
            Application.Run(form);
            Db.Connection.Open();
            AppOptions.Initialize();
            Log.Media = media;
            Log.DefaultLogKey = logKey;
            if (error != null) throw new Exception(error.Message, error);
        }

        public JobGuiTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private Location Folder(string name)
        {
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            location.FolderName = Path.Combine(dir, name);
            Directory.CreateDirectory(location.FolderName);
            // Only a folder named src gets a file, a.txt holding five bytes; registering the
            // location lets jobs and the selector refer to it by LocationId.
            if (name == "src") File.WriteAllText(Path.Combine(location.FolderName, "a.txt"), "alpha");
            LocationFactory.AddLocation(location);
            return location;
        }

        private FileBackupJob NewJob()
        {
            FileBackupJob job = (FileBackupJob)JobFactory.CreateNewJob(JobType.FileBackup);
            job.SourceLocationId = Folder("src").LocationId;
            job.TargetLocationId = Folder("tgt").LocationId;
            JobFactory.AddJob(job);
            return job;
        }

        private void Do(string handler, Job selected = null, object sender = null)
        {
            // Selecting the job in the tree makes the handler act on it; with no job given the
            // previous selection stays, which several tests use to act again on the same job.
            if (selected != null) ((VirtualTree)Get(view, "jobVirtualTree")).SelectedItem = selected;
            form.GetType().GetMethod(handler, Private).Invoke(form, new[] { sender, EventArgs.Empty });
        }

        private static string Stored(Job job, string column)
        {
            // The column text goes straight into the SQL, so an expression such as a ||
            // concatenation can be read; the row is null once the job is deleted, and a database
            // null reads back as an empty string through ToString.
            DataRow row = Db.SlowSelectOne("select " + column + " from FB_JOB_T where JOB_ID = @p0", job.JobId);
            return row == null ? null : row[0].ToString();
        }

        [Fact]
        public void NewJobGetsItsLocationsFromTheSelectorAndAnEmptyNameIsRefused()
        {
            RunMainForm(() =>
            {
                Location src = Folder("src"), tgt = Folder("tgt");
                bool okEnabled = true;
                // The job form's two select buttons each open a LocationForm from inside it, and
                // the OK with the name cleared raises a message box, so the four answers are used
                // in that order.
                Answer(() => Do("OnNewJob"),
                    On<FileBackupJobForm>(f =>
                    {
                        Click(f, "buttonSelectSource");
                        Click(f, "buttonSelectTarget");
                        NameControl name = Find<NameControl>(f);
                        name.CheckBoxChecked = true;
                        name.Text = "";
                        Click(f, "OK");
                        name.Text = "GUI job";
                        Click(f, "OK");
                    }),
                    On<LocationForm>(f => { okEnabled = Find<Button>(f, b => b.Text == "OK").Enabled; f.SelectedLocation = src; Click(f, "OK"); }),
                    On<LocationForm>(f => { f.SelectedLocation = tgt; Click(f, "OK"); }),
                    Box("OK"));
                // The selector's OK was disabled before anything was picked.
                Assert.False(okEnabled);
                Assert.Equal(new[] { "Job name cannot be empty; please specify a job name." }, texts);
                // The new job is the list's selection once its form has closed.
                Job job = (Job)view.SelectedData;
                Assert.Equal("GUI job", Stored(job, "ITEM3"));
                // Source and target IDs are read back concatenated, source first.
                Assert.Equal(src.LocationId + tgt.LocationId, Stored(job, "SOURCE_LOCATION_ID || TARGET_LOCATION_ID"));
            });
        }

        [Fact]
        public void ModifyKeepsTheEditOnOkAndRollsItBackOnCancel()
        {
            RunMainForm(() =>
            {
                FileBackupJob job = NewJob();
                Action<FileBackupJobForm, string> edit = (f, button) =>
                {
                    Find<CheckedGroupLabel>(f, c => c.Name == "checkedGroupLabelEnableFilter").Checked = true;
                    // The spin box is found as the first one showing 3 and set to 5, while the
                    // filter is turned on through its group label.
                    Find<NumericUpDown>(f, c => c.Value == 3).Value = 5;
                    Click(f, button);
                };
                // Cancel must leave the in-memory job object as it was, not only its stored row.
                Answer(() => Do("OnOpenJob", job), On<FileBackupJobForm>(f => edit(f, "Cancel")));
                Assert.False(job.EnableFilter);
                Assert.Equal(3, job.MaxRetryPerItem);
                Answer(() => Do("OnOpenJob"), On<FileBackupJobForm>(f => edit(f, "OK")));
                // ITEM13 then ITEM12 concatenated: the enabled filter reads True and the retry
                // count 5, giving True5.
                Assert.Equal("True5", Stored(job, "ITEM13 || ITEM12"));
            });
        }

        [Fact]
        public void FoldersAreMadeRenamedFilledByDropAndDeletedOnlyWhenEmpty()
        {
            RunMainForm(() =>
            {
                FileBackupJob job = NewJob();
                // The new folder becomes the selection, so OnOpenJob next opens the folder form to
                // rename it.
                Answer(() => Do("OnNewJobGroup"), On<JobGroupForm>(f => { f.FolderName = "Folder"; Click(f, "OK"); }));
                JobGroup folder = (JobGroup)view.SelectedData;
                Answer(() => Do("OnOpenJob"), On<JobGroupForm>(f => { f.FolderName = "Renamed"; Click(f, "OK"); }));
                Assert.Equal("Renamed", Stored(folder, "ITEM3"));

                VirtualTree tree = (VirtualTree)Get(view, "jobVirtualTree");
                // Calls the view's private drop handler as if the job's row were dragged to the
                // folder's row at the given position.
                Action<RowDropLocation> drop = where => view.GetType().GetMethod("jobVirtualTree_RowDrop", Private)
                    .Invoke(view, new object[] { tree, new RowDropEventArgs(tree.FindRow(folder), new DataObject(new[] { tree.FindRow(job) }), where) });
                drop(RowDropLocation.OnRow);
                Assert.Equal(folder.JobId, Stored(job, "ITEM28"));
                // Deleting a folder that holds a job is refused with a message box.
                Answer(() => Do("OnDeleteJob", folder), Box("OK"));
                Assert.Contains("not empty", texts[0]);
                // Dropped above the folder's row, the job leaves it and ITEM28 reads back empty.
                drop(RowDropLocation.AboveRow);
                Assert.Equal("", Stored(job, "ITEM28"));
                // Now empty, the folder is deleted with no dialog, so Stored finds no row and
                // returns null.
                Do("OnDeleteJob", folder);
                Assert.Null(Stored(folder, "ITEM3"));
            });
        }

        [Fact]
        public void AFolderCannotBeDroppedIntoAFolderNestedInIt()
        {
            RunMainForm(() =>
            {
                foreach (string name in new[] { "Outer", "Middle", "Inner" })
                {
                    // Each new folder goes inside the selected one and becomes the selection, so
                    // the three nest Outer, Middle, Inner, as the Parent links read next show.
                    Answer(() => Do("OnNewJobGroup"), On<JobGroupForm>(f => { f.FolderName = name; Click(f, "OK"); }));
                }
                Job inner = (Job)view.SelectedData, middle = inner.Parent, outer = middle.Parent;
                VirtualTree tree = (VirtualTree)Get(view, "jobVirtualTree");
                // Asks whether Outer may go onto or above Inner, its own grandchild; both
                // positions must be refused.
                GetAllowedRowDropLocationsEventArgs args = new GetAllowedRowDropLocationsEventArgs(tree.FindRow(inner),
                    new DataObject(new[] { tree.FindRow(outer) }), RowDropLocation.OnRow | RowDropLocation.AboveRow);
                view.GetType().GetMethod("jobVirtualTree_GetAllowedRowDropLocations", Private).Invoke(view, new object[] { tree, args });
                Assert.Equal(RowDropLocation.None, args.AllowedDropLocations);
                // Deleted innermost first, so each is empty and no dialog opens.
                foreach (Job folder in new[] { inner, middle, outer }) Do("OnDeleteJob", folder);
            });
        }

        [Fact]
        public void AFilterSizeThatIsNotANumberKeepsTheFilterDialogOpen()
        {
            // Runs without the main window; the answer works the very dialog it is answering.
            FileFilter filter = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            DialogResult result = DialogResult.None;
            using (FileFilterModifyForm form = new FileFilterModifyForm { FilterData = filter })
            {
                Answer(() => result = form.ShowDialog(), On<FileFilterModifyForm>(f =>
                {
                    TextBox size = Find<TextBox>(f, t => t.Name == "textBoxSizeCompareValue");
                    // An empty size raises a message box, closed by Box, and the dialog stays open
                    // for the second try.
                    size.Text = "";
                    Click(f, "OK");
                    size.Text = "1.5";
                    Click(f, "OK");
                }), Box("OK"));
            }
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "Size must be a number." }, texts);
            Assert.Equal(1.5f, filter.SizeCompareValue);
        }

        [Fact]
        public void ADisabledJobCannotStartAndARunShowsItsResultLogAndSimulation()
        {
            RunMainForm(() =>
            {
                FileBackupJob job = NewJob();
                ToolStripItem start = (ToolStripItem)Get(form, "toolStripMenuItemStartJob");
                // The first toggle disables the job, so ITEM1 reads True and Start is greyed; the
                // second, with the job still selected, enables it again.
                Do("OnEnableDisableJob", job);
                Assert.Equal("True", Stored(job, "ITEM1"));
                Assert.False(start.Enabled);
                Do("OnEnableDisableJob");
                Assert.True(start.Enabled);

                // The simulation tree lists the source's items under its first node; a.txt, the
                // only file, is marked for transfer.
                Answer(() => Do("toolStripMenuItemSimulationJob_Click"), On<FileBackupJobSimulationForm>(f =>
                {
                    texts.AddRange(Find<TreeView>(f).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Click(f, "Close");
                }));
                Assert.Equal(new[] { "a.txt  [Transfer]" }, texts);

                Do("OnStartJob");
                // Pumps messages for up to 400 × 25 ms, about ten seconds, until the run fills the
                // job's LastStat.
                for (int i = 0; i < 400 && job.LastStat == null; i++, System.Threading.Thread.Sleep(25)) Application.DoEvents();
                Assert.Equal(JobResult.Success, job.LastStat.JobResult);
                Assert.True(File.Exists(Path.Combine(dir, "tgt", "a.txt")));
                Assert.Contains("Job Stopped. Result: Success", File.ReadAllText(Log.GetLatestLogFilePathname(job.JobId)));
            });
        }

        [Fact]
        public void ARunOnceScheduleIsTurnedOffInTheListsOwnJobWithoutError()
        {
            RunMainForm(() =>
            {
                FileBackupJob job = NewJob();
                job.EnableSchedule = true;
                job.ScheduleRunOnce = true;
                job.ScheduleString = "5 10 * * *";
                JobFactory.UpdateJob(job);
                Do("OnStartJob", job);
                // Waits for a result and for the server to report the job stopped, so the run-once
                // schedule has been turned off before ITEM7 and NextSchedule are read.
                for (int i = 0; i < 400 && (job.LastStat == null || FbServer.IsJobRunning(job.JobId)); i++, System.Threading.Thread.Sleep(25)) Application.DoEvents();
                Assert.Equal("False", Stored(job, "ITEM7"));
                Assert.Equal("", job.NextSchedule);
                Assert.DoesNotContain("NullReferenceException", File.ReadAllText(Log.GetLatestLogFilePathname("App")));
            });
        }

        [Fact]
        public void ColumnsAndBarsAreSavedAndTheNotificationIconOpensTheMessages()
        {
            RunMainForm(() =>
            {
                Answer(() => view.ManageColumns(), On<JobViewColumnManageForm>(f =>
                {
                    CheckedListBox list = Find<CheckedListBox>(f);
                    // Index 0 is left alone; of the rest only Status stays checked, leaving
                    // columnName and columnExecutionStatus.
                    for (int i = 1; i < list.Items.Count; i++) list.SetItemChecked(i, list.Items[i].ToString() == "Status");
                    Click(f, "OK");
                }));
                Assert.Equal(new[] { "columnName", "columnExecutionStatus" }, AppOptions.Appearance.JobViewVisibleColumnNames);

                ToolStripItem statusBar = (ToolStripItem)Get(form, "toolStripMenuItemToggleStatusBar");
                statusBar.PerformClick();
                // The appearance option row is joined with | so a column holding exactly False,
                // the hidden status bar, shows as |False|; the second click shows the bar again.
                Assert.Contains("|False|", string.Join("|", Db.SlowSelectOne("select * from FB_OPTION_T where OPTION_ID = @p0", OptionFactory.APPEARANCE_OPTIONS).ItemArray));
                statusBar.PerformClick();

                ToolStripItem icon = (ToolStripItem)Get(form, "toolStripStatusLabelNotification");
                // The error notice travels over the pipe; the loop waits up to about ten seconds
                // for the window to make the notification label Available.
                Assert.True(CommandFactory.SendNotifyErrorRequest("job process failed"));
                for (int i = 0; i < 400 && !icon.Available; i++, System.Threading.Thread.Sleep(25)) Application.DoEvents();
                // Double-clicking the label, passed as sender, opens the message form, whose third
                // column holds each message's text.
                Answer(() => Do("toolStripStatusLabelNotification_DoubleClick", null, icon), On<MessageForm>(f =>
                {
                    texts.AddRange(Find<ListView>(f).Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    Click(f, "Close");
                }));
                Assert.Equal(new[] { "job process failed" }, texts);

                // Resting the mouse on the tray icon opens the info form after a second.
                NotifyIcon tray = (NotifyIcon)Get(Get(form, "notifyIconHandler"), "notifyIcon");
                // Raises the tray icon's mouse move through its protected OnMouseMove, as a real
                // mouse over it would.
                typeof(NotifyIcon).GetMethod("OnMouseMove", Private).Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) });
                Func<Form> info = () => Application.OpenForms.OfType<NotifyInfoForm>().FirstOrDefault();
                for (int i = 0; i < 120 && info() == null; i++, System.Threading.Thread.Sleep(25)) Application.DoEvents();
                Assert.NotNull(info());
                info().Close();
            });
        }
    }
}
