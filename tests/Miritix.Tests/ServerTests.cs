/*
 * Integration tests that run file backup jobs through the server, either inside the test process
 * or as FbServer.exe, and watch the results through the notifier and the copied file. The
 * constructor starts the core store, builds src and dst folders with a.txt, and counts job stops
 * through the notifier. Each job backs up src to dst, so BackedUp checks that the copy arrived.
 * Stops are counted by an auto-reset event, so each WaitStopped uses up one stop. Saved options
 * are shared with later tests, so Dispose sets the job startup method back to Thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalraVex;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// The server, its scheduler and the job runner over real pipes, with a notifier in this process
    /// listening where the GUI listens.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "Server" + Guid.NewGuid().ToString("N"));
        private readonly FbNotifier notifier = new FbNotifier(new Control());
        /// <summary>
        /// Set once for each stop; WaitStopped resets it by waiting.
        /// </summary>
        private readonly AutoResetEvent stopped = new AutoResetEvent(false);
        private string lastStopped;

        public ServerTests()
        {
            CoreStore.Start();
            Directory.CreateDirectory(Path.Combine(dir, "src"));
            Directory.CreateDirectory(Path.Combine(dir, "dst"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
            notifier.OnJobStopped += id => { lastStopped = id; stopped.Set(); };
            notifier.Start();
        }

        public void Dispose()
        {
            notifier.Stop();
            // The process test switches the saved option to Process, so it is set back and saved
            // here for the tests that follow.
            AppOptions.Startup.JobStartupMethod = FbJobStartupMethod.Thread;
            OptionFactory.UpdateOption(AppOptions.Startup);
            Directory.Delete(dir, true);
        }

        private Job NewJob()
        {
            Job job = JobFactory.CreateNewJob(JobType.FileBackup);
            job.SourceLocationId = Folder("src");
            job.TargetLocationId = Folder("dst");
            JobFactory.AddJob(job);
            return job;
        }

        private string Folder(string name)
        {
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            location.FolderName = Path.Combine(dir, name);
            LocationFactory.AddLocation(location);
            return location.LocationId;
        }

        private void WaitStopped(Job job)
        {
            // A backup may take a while, so the wait allows up to 60 s before failing.
            Assert.True(stopped.WaitOne(60000));
            Assert.Equal(job.JobId, lastStopped);
        }

        private void BackedUp()
        {
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "dst", "a.txt")));
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Stop(Func<bool> running)
        {
            Assert.Equal(CommandFactory.SUCCESS, CommandFactory.SendStopServerRequestAndGetResponse().Result);
            // Polls up to 300 times at 100 ms, about 30 s, for the server to go down.
            for (int i = 0; i < 300 && running(); i++) Thread.Sleep(100);
            Assert.False(running());
        }

        /// <summary>
        /// Runs a test against a server in this process, which is stopped even when the test fails.
        /// </summary>
        private static void WithServer(Action<FbServer> test)
        {
            FbServer server = new FbServer(new Control());
            server.Start();
            try
            {
                test(server);
                Stop(() => server.Running);
            }
            finally
            {
                // Runs when the test threw before Stop; the reply is ignored so the original
                // failure is the one reported.
                if (server.Running) CommandFactory.SendStopServerRequestAndGetResponse();
            }
        }

        /// <summary>
        /// Checks the server's schedules at 10:minute and counts the starts the scheduler has
        /// announced for the job; each is announced to the notifier before the job's thread runs.
        /// </summary>
        private int FireAt(FbServer server, Job job, int minute)
        {
            ((CronUtil)Field(Field(server, "Scheduler"), "cronUtil")).DoCheckSchedules(new DateTime(2024, 1, 1, 10, minute, 0));
            // Messages are never cleared, so the count adds up over the whole test and later calls
            // expect running totals such as 1 and then 2.
            return notifier.Messages.FindAll(m => m.Message.Contains(job.JobId)).Count;
        }

        /// <summary>
        /// Sends two START_JOB requests for the job at once. The notifier holds each "about to
        /// start" notice until both have come, and this thread holds the given lock a while
        /// longer, so both starts reach the server's running check together; the second must be
        /// refused with a warning.
        /// </summary>
        private void StartTwiceAtOnce(Job job, object runningJobs = null)
        {
            CountdownEvent both = new CountdownEvent(2);
            // The IsSet check makes only the first two matching notices signal and block; later
            // notices for the job pass through.
            notifier.OnNormalMessage += (type, message) => { if (message.Contains(job.JobId) && !both.IsSet) { both.Signal(); both.Wait(10000); } };
            Thread[] starts = { new Thread(() => CommandFactory.SendStartJobRequest(job.JobId)), new Thread(() => CommandFactory.SendStartJobRequest(job.JobId)) };
            // With the server's running-job table passed, holding its lock stalls both starts at
            // the running check; a fresh object locks nothing, as for an out-of-process server.
            lock (runningJobs ?? new object())
            {
                Array.ForEach(starts, t => t.Start());
                Assert.True(both.Wait(10000));
                // Keeps the lock 200 ms more so both request threads are waiting on it when it is
                // released.
                Thread.Sleep(200);
            }
            Array.ForEach(starts, t => t.Join());
            // Exactly one warning shows that one start was refused and the other ran.
            Assert.Single(notifier.Messages.FindAll(m => m.MessageType == "NOTIFY_WARNING" && m.Message.Contains(job.JobId)));
        }

        [Fact]
        public void ServerProgramRunsJobsInFbRunJobProcessesAndAnswersUntilStopped()
        {
            Job job = NewJob();
            AppOptions.Startup.JobStartupMethod = FbJobStartupMethod.Process;
            OptionFactory.UpdateOption(AppOptions.Startup);
            string bin = Path.GetDirectoryName(typeof(ServerTests).Assembly.Location);
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(bin, "FbServer.exe")) { WorkingDirectory = bin, UseShellExecute = false };
            // The child process reads its configuration from the same folder, so it sees the saved
            // job, its locations and the Process startup option.
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = CoreStore.ConfigFolder;
            // Mono's path mapping lets the child handle Windows-style paths without regard to
            // case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process server = Process.Start(psi);
            try
            {
                // Waits up to 60 times at 500 ms for the new process to answer; a null reply means
                // it is not listening yet.
                for (int i = 0; i < 60 && CommandFactory.SendTotalRunningJobsRequestAndGetResponse() == null; i++) Thread.Sleep(500);
                Assert.Equal(0, FbServer.RunningJobs());
                bool running = false;
                int total = 0;
                // Queries the server while the job has just started, when it must count as
                // running.
                notifier.OnJobStarted += id => { running = FbServer.IsJobRunning(id); total = FbServer.RunningJobs(); };
                StartTwiceAtOnce(job);
                WaitStopped(job);
                Assert.True(running);
                // One running job shows that only one of the two starts was run.
                Assert.Equal(1, total);
                // The server lets the job go when its FbRunJob process has ended.
                for (int i = 0; i < 100 && FbServer.IsJobRunning(job.JobId); i++) Thread.Sleep(100);
                Assert.False(FbServer.IsJobRunning(job.JobId));
                BackedUp();
                // Stopped by pipe request; the finally block kills the process only if it is still
                // alive.
                Stop(() => !server.HasExited);
            }
            finally
            {
                if (!server.HasExited) server.Kill();
            }
        }

        [Fact]
        public void TwoStartsOfAJobAtOnceRunItInOneThread()
        {
            WithServer(server =>
            {
                Job job = NewJob();
                // Locking the server's dictRunningJobThreads table holds both starts at the
                // running check.
                StartTwiceAtOnce(job, Field(server, "dictRunningJobThreads"));
                WaitStopped(job);
                BackedUp();
            });
        }

        [Fact]
        public void DueScheduleRunsJobInThreadOnceAndSchedulesFollowJobChanges()
        {
            WithServer(server =>
            {
                Job job = NewJob();
                job.EnableSchedule = true;
                // Run-once means the job must run at 10:05 and then turn off its own schedule.
                job.ScheduleRunOnce = true;
                job.ScheduleString = "5 10 * * *";
                JobFactory.UpdateJob(job);
                Assert.True(CommandFactory.SendJobAddedRequest(job.JobId));
                Func<int, int> fireAt = minute => FireAt(server, job, minute);
                int started = 0;
                notifier.OnJobStarted += id => started++;

                Assert.Equal(1, fireAt(5));
                WaitStopped(job);
                Assert.Equal(1, started);
                BackedUp();
                // The saved job now has its schedule off, so firing at 10:05 again announces
                // nothing new and the total stays 1.
                Assert.False(JobFactory.LoadJobDirect(job.JobId).EnableSchedule);
                Assert.Equal(1, fireAt(5));

                job.EnableSchedule = true;
                job.ScheduleRunOnce = false;
                job.ScheduleString = "6 10 * * *";
                JobFactory.UpdateJob(job);
                // After the modified request the server must drop the old 10:05 schedule and use
                // 10:06.
                Assert.True(CommandFactory.SendJobModifiedRequest(job.JobId));
                Assert.Equal(1, fireAt(5));
                // The new 10:06 entry fires, which raises the running total to 2.
                Assert.Equal(2, fireAt(6));
                WaitStopped(job);

                JobFactory.DeleteJob(job.JobId);
                Assert.True(CommandFactory.SendJobDeletedRequest(job.JobId));
                // After deletion the 10:06 schedule is gone, so the total stays 2.
                Assert.Equal(2, fireAt(6));
            });
        }

        [Fact]
        public void ADisabledJobIsNotScheduledUntilEnabled()
        {
            // The job is saved before the server starts, so the server finds it disabled when it
            // loads.
            Job job = NewJob();
            job.EnableSchedule = true;
            job.ScheduleString = "5 10 * * *";
            job.JobDisabled = true;
            JobFactory.UpdateJob(job);
            WithServer(server =>
            {
                Assert.Equal(0, FireAt(server, job, 5));
                job.JobDisabled = false;
                JobFactory.UpdateJob(job);
                Assert.True(CommandFactory.SendJobModifiedRequest(job.JobId));
                // Enabling and sending the modified request makes the 10:05 schedule fire once.
                Assert.Equal(1, FireAt(server, job, 5));
                WaitStopped(job);
                job.JobDisabled = true;
                JobFactory.UpdateJob(job);
                Assert.True(CommandFactory.SendJobModifiedRequest(job.JobId));
                // Disabled again, the job is not started and the total stays 1.
                Assert.Equal(1, FireAt(server, job, 5));
            });
        }
    }
}
