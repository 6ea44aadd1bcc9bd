/*
 * Drives the main window through its own menus, status-bar links and dialogs, then checks what
 * reached the stored options, the database, the usage log and the files the system opener was
 * given. A modal dialog blocks the test thread inside PerformClick. Answer therefore runs a
 * WinForms timer, whose ticks keep arriving inside the dialog's own message loop, and hands the
 * top modal form to a queue of answer functions. Box and Click are the usual answers for message
 * boxes and buttons. RunMainForm starts the window the way the program does, and once the step has
 * ended the message loop it reopens the shared database, reloads the options and restores the log
 * settings. Tests that change stored options write the earlier values back before they return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using GalraVex;
using Miritix.Backup.App;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;
using NorreLix;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// Options, version check and usage statistics, links and About, tray, exit: each through the
    /// main window's own menus, links and dialogs. The version and usage tests need the stand-in
    /// web server that tests/run starts (http_proxy, MIRITIX_TEST_USAGE_LOG).
    /// </summary>
    public class AppOptionsGuiTests
    {
        /// <summary>
        /// Searches depth-first: a child is tested first, and only when it does not match are its
        /// own children searched. The result is the first match in control order, or null when
        /// nothing matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c is T && match((T)c) ? (T)c : Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        private static ToolStripItem Item(Form form, string name)
        {
            ToolStripItem found = null;
            // The delegate is declared as null first so that the lambda can call itself on each
            // drop-down's items.
            Action<ToolStripItemCollection> walk = null;
            walk = items =>
            {
                foreach (ToolStripItem i in items)
                {
                    // A later item with the same name overwrites an earlier one, so the last one
                    // in walk order is returned.
                    if (i.Name == name) found = i;
                    if (i is ToolStripDropDownItem) walk(((ToolStripDropDownItem)i).DropDownItems);
                }
            };
            // Find is used here only to visit the ToolStrips. The predicate walks each strip and
            // stops the search at the first strip after which an item has been found; the strip
            // that Find returns is discarded.
            Find<ToolStrip>(form, s => { walk(s.Items); return found != null; });
            return found;
        }

        /// <summary>
        /// Clicks once the answering timer's tick is over, so that a dialog the click opens gets
        /// its ticks too.
        /// </summary>
        private static void Click(Control parent, string text)
        {
            // Throws NullReferenceException on the next line when no button has this text.
            Button button = Find<Button>(parent, b => b.Text == text);
            // Posting the click lets the timer's Tick handler return first. A modal dialog that
            // the click opens then runs its own loop, and the timer ticks again inside it.
            button.BeginInvoke((Action)button.PerformClick);
        }

        /// <summary>
        /// Runs the step and answers the modal dialogs it opens, in order: an answer takes the
        /// dialog on top and returns true when it was the one it waits for.
        /// </summary>
        private static void Answer(Action step, params Func<Form, bool>[] answers)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(answers);
            // Holds each dialog already answered but not yet closed, so that it is not handed to
            // the next answer.
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // OpenForms lists forms in the order they were opened, so the last visible
                    // modal form is the one on top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !answered.Contains(f));
                    // An answer that returns false stays at the head of the queue and is tried
                    // again on a later tick with whatever form is then on top.
                    if (top != null && queue.Count > 0 && queue.Peek()(top))
                    {
                        answered.Add(top);
                        queue.Dequeue();
                    }
                };
                timer.Start();
                // The step returns only after the dialogs it opened have closed; until then the
                // timer keeps ticking in their loops.
                step();
            }
            // Every queued answer must have been used, so a dialog that never appeared fails the
            // test here.
            Assert.Empty(queue);
        }

        /// <summary>
        /// A message box: its text goes to the list, then the button is clicked.
        /// </summary>
        private static Func<Form, bool> Box(string button, List<string> texts)
        {
            return f =>
            {
                // The message box form is recognized by its type name, and its text is read from a
                // private field, because its type is not referenced here.
                if (f.GetType().Name != "MessageBoxForm") return false;
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Click(f, button);
                return true;
            };
        }

        private static void WaitFor(Func<bool> done)
        {
            // Pumps messages at most 200 times with 25 ms pauses, about five seconds in all, and
            // then asserts the condition one final time.
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Starts the main window as Program.Main does, runs the step once it is shown, and lets
        /// the step end it; then reopens the database and the options for the tests that follow.
        /// </summary>
        private static void RunMainForm(Action<MainForm> step)
        {
            // Runs CoreStore's static constructor if it has not run yet, so the folders, database
            // and options exist before the window starts.
            CoreStore.Start();
            // The window's startup and shutdown change the log settings, so they are saved here
            // and put back after the message loop ends.
            LogMedia media = Log.Media;
            string logKey = Log.DefaultLogKey;
            MainForm form = new MainForm();
            SplashForm.Start(new SplashFormHandler(form.DoInitialProc), false);
            bool shown = false;
            // Mono raises Shown again when a hidden window is shown.
            form.Shown += delegate { if (!shown) { shown = true; step(form); } };
            // Returns once the step has ended the application, either by Application.Exit or by
            // the window's Exit menu.
            Application.Run(form);
            // Exiting must have closed the shared connection. It is reopened and the options are
            // reloaded because the tests that follow use the same static database.
            Assert.Equal(ConnectionState.Closed, Db.Connection.State);
            Db.Connection.Open();
            AppOptions.Initialize();
            Log.Media = media;
            Log.DefaultLogKey = logKey;
        }

        [Fact]
        public void OptionsAreSavedAndAChangedStartupOptionRestartsTheServer()
        {
            List<string> texts = new List<string>();
            // Keeps the toggled checkbox value so that it can be compared with the saved option
            // afterwards.
            bool usage = false;
            int runningJobs = -1;
            RunMainForm(form =>
            {
                // The dialog is answered step by step, each once the one before is done: a bad format
                // and No to the restart each leave it open with the edits; the last OK saves them.
                int stage = 0;
                string kept = null;
                Answer(() => Item(form, "toolStripMenuItemOptions").PerformClick(), f =>
                {
                    if (f is OptionForm && stage % 2 == 0)
                    {
                        // The first TextBox on the form is taken as the date time format box.
                        TextBox format = Find<TextBox>(f, t => true);
                        if (stage == 0)
                        {
                            CheckBox check = Find<CheckBox>(f, c => c.Text == "Send anonymous usage statistics");
                            usage = check.Checked = !check.Checked;
                            // Selects the second entry of the job startup combo box; the asserts
                            // below expect Process to be stored.
                            Find<ComboBox>(f, c => c.Items.Contains("processes (FbRunJob)")).SelectedIndex = 1;
                            kept = format.Text;
                        }
                        // At stage 0 the format "%" is rejected with an error; at stages 2 and 4
                        // the original format is put back.
                        format.Text = stage == 0 ? "%" : kept;
                        Click(f, "OK");
                        stage++;
                    }
                    else if (f.GetType().Name == "MessageBoxForm" && stage % 2 == 1)
                    {
                        // The buttons are indexed by stage / 2. Stage 1 gets OK on the format
                        // error, stage 3 gets No on the restart question and stage 5 gets Yes, so
                        // texts[0] and texts[2] hold the format error and the final restart
                        // question.
                        Box(new[] { "OK", "No", "Yes" }[stage / 2], texts)(f);
                        stage++;
                    }
                    // A single queued answer handles all six dialogs and leaves the queue only
                    // after the sixth.
                    return stage == 6;
                });
                // The server was stopped and started again in this process, and answers.
                runningJobs = FbServer.RunningJobs();
                Application.Exit();
            });
            Assert.Equal("Invalid date time format.", texts[0]);
            Assert.Contains("server will need to be restarted", texts[2]);
            Assert.Equal(0, runningJobs);
            Assert.Equal(usage, AppOptions.General.EnableUserDataCollection);
            Assert.Equal(FbJobStartupMethod.Process, AppOptions.Startup.JobStartupMethod);

            // Writes back usage collection off and thread startup, so the tests that follow find
            // those options stored.
            AppOptions.General.EnableUserDataCollection = false;
            OptionFactory.UpdateOption(AppOptions.General);
            AppOptions.Startup.JobStartupMethod = FbJobStartupMethod.Thread;
            OptionFactory.UpdateOption(AppOptions.Startup);
        }

        [Fact]
        public void VersionCheckGivesItsMessagesAndUsageStatisticsAreSentWhenAllowed()
        {
            // Names the file that the local web server appends received usage requests to; the
            // test fails at once when it is not set.
            string usageLog = Environment.GetEnvironmentVariable("MIRITIX_TEST_USAGE_LOG");
            Assert.NotNull(usageLog);
            CoreStore.Start();
            List<string> texts = new List<string>();
            MainForm form = new MainForm();
            // The window is shown without Application.Run; the message loops of the modal dialogs
            // drive it.
            form.Show();
            try
            {
                // The stand-in names a newer version.
                Answer(() => Item(form, "toolStripMenuItemCheckForLatestVersion").PerformClick(), Box("No", texts));
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // An unreachable proxy makes the second check fail, so it shows its error box. The
                // earlier proxy is restored in finally.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
                try
                {
                    Answer(() => Item(form, "toolStripMenuItemCheckForLatestVersion").PerformClick(), Box("OK", texts));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
                Assert.StartsWith("New version of Miritix Backup is available", texts[0]);
                Assert.StartsWith("Unable to check for latest version", texts[1]);

                // The status-bar link turns the check on and runs it.
                Answer(() => Item(form, "toolStripStatusLabelEnableAutoCheckForNewVersion").PerformClick(), Box("Yes", texts));
                Assert.True(AppOptions.General.EnableAutoCheckNewVersion);
                // Reads the stored options instead of the in-memory ones, so this checks that the
                // hidden link was also saved.
                Assert.False(OptionFactory.LoadGeneralOptions().ShowEnableAutoCheckNewVersionLink);
                // The check started by the link runs in the background, so the status label is
                // waited for.
                WaitFor(() => Item(form, "toolStripStatusLabelNewVersionAvailable").Visible);

                Answer(() => Item(form, "toolStripStatusLabelHelpUsMakeMiritixBackupBetter").PerformClick(),
                    f => { if (!(f is AskForStatisticDataCollectForm)) return false; Click(f, "OK"); return true; });
                Assert.True(OptionFactory.LoadGeneralOptions().EnableUserDataCollection);
                // The logged request must carry this database's guid followed by '&', so the
                // statistics were sent with the stored guid as a parameter.
                WaitFor(() => File.Exists(usageLog) && File.ReadAllText(usageLog).Contains("DB_GUID=" + AppOptions.General.DbGuid + "&"));
            }
            finally
            {
                form.Dispose();
                // Reloads the stored options first, then switches both checks off and both links
                // on again and saves them.
                AppOptions.Initialize();
                AppOptions.General.EnableAutoCheckNewVersion = AppOptions.General.EnableUserDataCollection = false;
                AppOptions.General.ShowEnableAutoCheckNewVersionLink = AppOptions.General.ShowEnableUserDataCollectionLink = true;
                OptionFactory.UpdateOption(AppOptions.General);
            }
        }

        [Fact]
        public void LinksAndLogFilesOpenWithTheSystemOpenerAndAboutShowsNameAndVersion()
        {
            CoreStore.Start();
            string folder = Path.Combine(CoreStore.ConfigFolder, "opener");
            Directory.CreateDirectory(folder);
            string opened = Path.Combine(folder, "opened.txt");
            // A script named xdg-open, in a folder put first on PATH, appends each argument it
            // gets to opened.txt, so each link or file handed to the system opener is recorded as
            // one line.
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            // The script only runs once it is executable; WaitForExit makes sure that is done
            // before any click.
            Process.Start("chmod", "+x '" + Path.Combine(folder, "xdg-open") + "'").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            string about = null;
            MainForm form = new MainForm();
            form.Show();
            try
            {
                Item(form, "toolStripMenuItemWebsite").PerformClick();
                WaitFor(() => File.Exists(opened));
                Item(form, "toolStripMenuItemSupportForum").PerformClick();
                WaitFor(() => File.ReadAllLines(opened).Length == 2);
                // An empty log file named after the log key gives the log menu exactly one entry.
                File.WriteAllText(Path.Combine(Log.DefaultLogFolder, Log.DefaultLogKey + "_20260101_000000.log"), "");
                ToolStripMenuItem appLogs = new ToolStripMenuItem();
                // The private AddLogMenuItems fills a detached menu item, whose first entry then
                // opens that file.
                typeof(MainForm).GetMethod("AddLogMenuItems", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { appLogs, Log.DefaultLogKey });
                appLogs.DropDownItems[0].PerformClick();
                WaitFor(() => File.ReadAllLines(opened).Length == 3);
                // The opener is not under MONO_IOMAP: the path must be this platform's own.
                Assert.True(File.Exists(File.ReadAllLines(opened)[2]));
                Assert.DoesNotContain("\\", File.ReadAllLines(opened)[2]);
                Answer(() => Item(form, "toolStripMenuItemAbout").PerformClick(),
                    f => { if (!(f is AboutForm)) return false; about = Find<Label>(f, l => true).Text; Click(f, "Close"); return true; });
            }
            finally
            {
                // PATH is restored even when an assert fails, so later process starts find the
                // real opener.
                Environment.SetEnvironmentVariable("PATH", path);
                form.Dispose();
            }
            // The first two recorded lines are the website and forum links, in the order they were
            // clicked.
            Assert.Equal(new[] { "http://www.miritix.example/", "http://www.miritix.example/forums/viewforum.php?f=5" }, File.ReadAllLines(opened).Take(2));
            Assert.Contains("Miritix Backup", about);
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), about);
        }

        [Fact]
        public void ClosingHidesToTheTrayWhereJobNoticesPopAndTheIconRestores()
        {
            CoreStore.Start();
            // A stored group job gives the notices a real job id; it is deleted at the end.
            JobGroup group = (JobGroup)JobFactory.CreateNewJob(JobType.Group);
            JobFactory.AddJob(group);
            // infoUnderPointer starts out true, so the final assert fails if the hover check never
            // ran.
            bool hiddenByClose = false, restored = false, infoUnderPointer = true;
            List<string> notices = null;
            RunMainForm(form =>
            {
                // Only the started notice is switched on, so exactly one notice is expected even
                // though both requests are sent.
                AppOptions.General.NotifyJobStartedWhenRunningInBackground = true;
                AppOptions.General.NotifyJobStoppedWhenRunningInBackground = false;
                form.Close();
                // Close must hide the window without disposing it.
                hiddenByClose = !form.Visible && !form.IsDisposed;
                // What the server sends when a job starts and stops.
                CommandFactory.SendNotifyJobStartedRequest(group.JobId);
                CommandFactory.SendNotifyJobStoppedRequest(group.JobId);
                WaitFor(() => Application.OpenForms.OfType<TrayNotifyForm>().Any());
                // After the first notice appears, messages are pumped for about half a second
                // more, so a second notice would also be open before they are collected.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                notices = Application.OpenForms.OfType<TrayNotifyForm>().Select(f => f.Text).ToList();

                // The tray icon sits in private fields of the window and its handler, so it is
                // reached through reflection.
                object handler = typeof(MainForm).GetField("notifyIconHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                NotifyIcon icon = (NotifyIcon)handler.GetType().GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(handler);
                // A hover opens the info pop-up beside the pointer, where a click on the icon still lands, and it goes away again.
                typeof(NotifyIcon).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) });
                WaitFor(() => Application.OpenForms.OfType<NotifyInfoForm>().Any());
                infoUnderPointer = Application.OpenForms.OfType<NotifyInfoForm>().Single().Bounds.Contains(Cursor.Position);
                WaitFor(() => !Application.OpenForms.OfType<NotifyInfoForm>().Any());
                // The first item of the icon's context menu must show the window again.
                icon.ContextMenuStrip.Items[0].PerformClick();
                restored = form.Visible;
                Application.Exit();
            });
            Assert.True(hiddenByClose);
            Assert.Equal(new[] { "Job Started - " + group.JobId }, notices);
            Assert.True(restored);
            Assert.False(infoUnderPointer);
            JobFactory.DeleteJob(group.JobId);
        }

        [Fact]
        public void ExitStopsTheServerSavesTheAppearanceAndClosesTheDatabase()
        {
            List<string> texts = new List<string>();
            RunMainForm(form =>
            {
                // The width set here must be saved when the Exit menu closes the window.
                Find<JobVirtualTree>(form, t => true).Columns[0].Width = 123;
                Answer(() => Item(form, "toolStripMenuItemExit").PerformClick(), Box("Yes", texts));
            });
            Assert.Equal("Do you want to exit Miritix Backup?", texts.Single());
            Assert.Equal(123, AppOptions.Appearance.JobViewVisibleColumnWidths[0]);
            // After exit the server no longer answers, so asking it for running jobs throws.
            Assert.ThrowsAny<Exception>(() => FbServer.RunningJobs());
        }
    }
}
