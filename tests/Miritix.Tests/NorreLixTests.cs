/*
 * Tests for the NorreLix WinForms controls: the worker dialog's end states, the log watcher
 * following a growing file, the group box frame colour, line counting, name switching and list
 * add/delete through callbacks. xUnit builds a new instance for each test, so each test gets its
 * own temp folder, which Dispose deletes with its contents. Find searches the whole control tree
 * by name and throws when no control matches.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorreLix;
using Xunit;

namespace Miritix.Tests
{
    public class NorreLixTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "NorreLixTests" + Guid.NewGuid().ToString("N"));

        public NorreLixTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match; an unknown name makes the
        /// indexer throw, which fails the test.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void LongProcessDialogEndsDoneFailedOrAborted()
        {
            // Captured before ShowDialog so the proc can compare its own thread to the thread that
            // runs the dialog.
            Thread uiThread = Thread.CurrentThread;
            bool ranOnWorker = false;
            LongProcessDialog done = new LongProcessDialog();
            done.Text = "Populating...";
            done.DoProc = delegate() { ranOnWorker = (Thread.CurrentThread != uiThread); };
            Assert.Equal(DialogResult.OK, done.ShowDialog());
            // The dialog must size itself so that the Cancel button is fully inside its client
            // area.
            Assert.True(done.ClientSize.Height >= Find<Button>(done, "buttonCancel").Bottom);
            Assert.True(ranOnWorker);
            Assert.Equal(LongProcessDialogResult.Done, done.Result);

            LongProcessDialog failed = new LongProcessDialog();
            // An exception from the proc ends the dialog with Cancel and keeps the exception's
            // message in ErrorMessage.
            failed.DoProc = delegate() { throw new InvalidOperationException("no connection"); };
            Assert.Equal(DialogResult.Cancel, failed.ShowDialog());
            Assert.Equal(LongProcessDialogResult.Exception, failed.Result);
            Assert.Equal(LongProcessDialogResult.Error, failed.Result);
            Assert.Equal("no connection", failed.ErrorMessage);

            // Cancel pressed while the proc still runs aborts the worker.
            ManualResetEvent procAborted = new ManualResetEvent(false);
            LongProcessDialog aborted = new LongProcessDialog();
            aborted.DoProc = delegate()
            {
                // The 30 s sleep keeps the proc running until Cancel aborts it; the catch shows
                // that the abort reached this worker thread.
                try { Thread.Sleep(30000); }
                catch (ThreadAbortException) { procAborted.Set(); }
            };
            // A Forms timer ticks on the UI thread inside the modal loop, so it can click Cancel
            // while ShowDialog is still blocking.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 300;
            timer.Tick += delegate { timer.Stop(); Find<Button>(aborted, "buttonCancel").PerformClick(); };
            // Starting the timer on Shown means the click comes about 300 ms after the dialog
            // appears, while the proc is still asleep.
            aborted.Shown += delegate { timer.Start(); };
            Assert.Equal(DialogResult.Cancel, aborted.ShowDialog());
            Assert.Equal(LongProcessDialogResult.Aborted, aborted.Result);
            // The abort happens on the worker, so the test waits up to 5 s for the catch block to
            // run.
            Assert.True(procAborted.WaitOne(5000));
        }

        [Fact]
        public void TextFileWatcherFollowsGrowingFile()
        {
            string file = Path.Combine(root, "job.log");
            File.WriteAllText(file, "started\n");
            using (Form form = new Form())
            {
                TextFileWatcher watcher = new TextFileWatcher();
                watcher.Dock = DockStyle.Fill;
                form.Controls.Add(watcher);
                // The form is shown before Filename is set.
                form.Show();
                watcher.Filename = file;

                VirtualTextFileViewer viewer = Find<VirtualTextFileViewer>(watcher, "virtualTextFileViewer1");
                VScrollBar bar = (VScrollBar)viewer.Controls[0];
                Assert.True(viewer.Visible);
                // One line gives a scroll maximum of 0, so Maximum is the line count minus one.
                Assert.Equal(0, bar.Maximum);

                using (StreamWriter writer = File.AppendText(file))
                {
                    for (int i = 2; i <= 200; i++)
                    {
                        writer.Write("line " + i + "\n");
                    }
                }
                DateTime until = DateTime.Now.AddSeconds(10);
                // Pumps messages every 50 ms for up to 10 s until the watcher notices the growth
                // and scrolls.
                while (bar.Value == 0 && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // 200 lines give Maximum 199; Maximum - LargeChange + 1 is the highest Value a
                // scroll bar can reach, so the view sits at the end.
                Assert.Equal(199, bar.Maximum);
                Assert.Equal(bar.Maximum - bar.LargeChange + 1, bar.Value);

                // Switching files goes through null; only the viewer and the title bar stay.
                watcher.Filename = null;
                watcher.Filename = file;
                Assert.Equal(2, watcher.Controls.Count);
            }
        }

        [Fact]
        public void CheckedGroupBoxDrawsItsFrameInGroupBoxColor()
        {
            // The 100x60 bitmap matches the box size, so row 59 is the box's bottom edge.
            using (CheckedGroupBox box = new CheckedGroupBox())
            using (Bitmap bitmap = new Bitmap(100, 60))
            {
                box.Size = bitmap.Size;
                box.GroupBoxColor = Color.Red;
                box.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                // Pixel (50, 59) lies on the bottom of the frame, which must be drawn in
                // GroupBoxColor and not the default colour.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 59).ToArgb());
            }
        }

        [Fact]
        public void TextFileWatcherFinalizedLeavesItsViewer()
        {
            // The watcher is never placed on a form.
            TextFileWatcher watcher = new TextFileWatcher();
            // At exit a watcher the log view switched away from is finalized after its viewer's font.
            Find<VirtualTextFileViewer>(watcher, "virtualTextFileViewer1").Font.Dispose();
            // Dispose(bool) is not public, so reflection calls it with false, the path a finalizer
            // takes; the test passes if this does not throw after the font is gone.
            typeof(TextFileWatcher).GetMethod("Dispose", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null)
                .Invoke(watcher, new object[] { false });
        }

        [Fact]
        public void VirtualTextFileViewerCountsLines()
        {
            string file = Path.Combine(root, "a.txt");
            // The third line has no line ending and still counts, giving 3.
            File.WriteAllText(file, "one\r\ntwo\r\nthr");
            VirtualTextFileViewer viewer = new VirtualTextFileViewer();
            viewer.Filename = file;
            Assert.Equal(3, viewer.RefreshTotalLines());
            File.AppendAllText(file, "ee\r\n");
            // Completing "thr" into "three\r\n" adds no line, so a trailing line ending does not
            // start a new one.
            Assert.Equal(3, viewer.RefreshTotalLines());
            // The file is overwritten with a shorter one-line file, so the count must drop back to
            // 1.
            File.WriteAllText(file, "x\n");
            Assert.Equal(1, viewer.RefreshTotalLines());
            File.Delete(file);
            // Once the file is gone the count cannot be refreshed and the missing file surfaces as
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => viewer.RefreshTotalLines());
        }

        [Fact]
        public void NameControlSwitchesBetweenAutoGeneratedAndCustomizedName()
        {
            NameControl nameControl = new NameControl();
            nameControl.AutoGeneratedNameProc = delegate() { return "C:\\data -> backup.zip"; };
            nameControl.CustomizedNameProc = delegate() { return "My backup"; };
            int changes = 0;
            nameControl.CheckedChanged += delegate { changes++; };
            TextBox box = Find<TextBox>(nameControl, "textBoxName");

            // Checked selects the name from CustomizedNameProc and lets the text box be edited.
            nameControl.CheckBoxChecked = true;
            Assert.Equal("My backup", nameControl.Text);
            Assert.False(box.ReadOnly);

            nameControl.Text = "Edited";
            nameControl.CheckBoxChecked = false;
            Assert.Equal("C:\\data -> backup.zip", nameControl.Text);
            Assert.True(box.ReadOnly);
            // CheckedChanged fires once for each of the two toggles.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void BaseListViewAddsAndRemovesByProcs()
        {
            using (Form form = new Form())
            {
                BaseListView view = new BaseListView();
                form.Controls.Add(view);
                // The view is shown on a form before loading.
                form.Show();
                view.InitialLoad(new object[] { "a", "b" });
                ToolStrip toolStrip = Find<ToolStrip>(view, "toolStrip");
                ListView list = Find<ListView>(view, "listView");
                object created = null;
                view.NewProc = delegate() { return created; };
                view.DeleteProc = delegate(object o) { return true; };

                // NewProc returns null here, so the click must add nothing and the count stays 2.
                toolStrip.Items["toolStripButtonNew"].PerformClick();
                Assert.Equal(2, list.Items.Count);
                created = "c";
                toolStrip.Items["toolStripButtonNew"].PerformClick();
                Assert.Equal(3, list.Items.Count);
                // A newly added item becomes the selected one.
                Assert.Equal("c", view.SelectedData);

                view.SelectedData = "b";
                toolStrip.Items["toolStripButtonDelete"].PerformClick();
                // Deleting "b" keeps the others in order and leaves no item selected.
                Assert.Equal(new[] { "a", "c" }, new[] { list.Items[0].Text, list.Items[1].Text });
                Assert.Null(view.SelectedData);
            }
        }
    }
}
