using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalraVex;
using Miritix.Backup.App;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;
using Xunit;

namespace Miritix.Tests
{
    public class AppTests
    {
        private static bool Contains<T>(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T || Contains<T>(c))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the GUI the way Program.Main does (splash running DoInitialProc, then the
        /// window's message loop) and exits it; the server runs as a thread of this process.
        /// </summary>
        [Fact]
        public void MainFormStartsWithServerThreadAndShutsDown()
        {
            CoreStore.Start();
            LogMedia media = Log.Media;
            string logKey = Log.DefaultLogKey;
            MainForm form = new MainForm();
            SplashForm.Start(new SplashFormHandler(form.DoInitialProc), false);
            Assert.True(Contains<JobViewVer2>(form));

            int runningJobs = -1;
            form.Shown += delegate
            {
                runningJobs = FbServer.RunningJobs();
                Application.Exit();
            };
            Application.Run(form);

            Assert.Equal(0, runningJobs);
            Assert.Equal(ConnectionState.Closed, Db.Connection.State);

            // The other tests of this process go on with the same database and log settings.
            Db.Connection.Open();
            Log.Media = media;
            Log.DefaultLogKey = logKey;
        }

        /// <summary>
        /// Each box's label gives a range that the cron check takes, and the weekday it names is
        /// the one a schedule runs on.
        /// </summary>
        [Fact]
        public void ScheduleLabelsGiveWhatTheCronScheduleTakes()
        {
            string[] labels = new ScheduleSelector().Controls.OfType<Label>().Select(l => l.Text).ToArray();
            for (int i = 0; i < labels.Length; i++)
            {
                Match m = Regex.Match(labels[i], @"\((\d+)-(\d+)(, (\d+) = (\w+))?\)");
                foreach (string bound in new[] { m.Groups[1].Value, m.Groups[2].Value })
                {
                    string[] fields = { "*", "*", "*", "*", "*" };
                    fields[i] = bound;
                    Assert.True(CronUtil.IsValidScheduleString(string.Join(" ", fields)), labels[i]);
                }
                if (m.Groups[4].Success)
                {
                    DateTime next = CronUtil.GetNextSchedules(1, DateTime.Now, DateTime.Now.AddDays(8), "0 0 * * " + m.Groups[4].Value)[0];
                    Assert.Equal(m.Groups[5].Value, next.DayOfWeek.ToString());
                }
            }
        }
    }
}
