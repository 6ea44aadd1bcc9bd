/*
 * Runs file backup jobs without the GUI and checks copied files, zip entries, log text, stat rows
 * and pipe notices. The constructor builds a small source tree and serves the notifier pipe,
 * recording each request's command in notices. Run saves a job, runs it through JobRunner on the
 * calling thread and checks that exactly one stat row was added, while job.Start runs an unsaved
 * in-memory job. The tests cover folder and zip targets, a filter with manual selection, fast
 * backup, and the aborted, warning, error and missing-source outcomes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalraVex;
using ICSharpCode.SharpZipLib.Zip;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// File backup jobs run through JobRunner, with a listener on the notifier pipe where the GUI
    /// listens, and through Job.Start.
    /// </summary>
    public class JobRunTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "JobRun" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Commands in arrival order; the handler runs on the pipe's side, so adds are locked.
        /// </summary>
        private readonly List<string> notices = new List<string>();
        private readonly NamedPipeUtil notifier;

        public JobRunTests()
        {
            CoreStore.Start();
            Log.Media = LogMedia.TextFile;
            Log.StartLogging();
            // Every test starts from a.txt, b.log, sub/c.txt and the empty folder empty.
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "src", "empty"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "src", "b.log"), "log");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "c.txt"), "charlie");
            // Serves the notifier pipe, replying SUCCESS to every request after recording its
            // command.
            notifier = new NamedPipeUtil(CommandFactory.FB_NOTIFIER_PIPE_NAME, NamedPipeUtilRole.Server);
            notifier.HandleRequestProc = raw =>
            {
                lock (notices) notices.Add(new NamedPipeRequest(raw).Command);
                return new NamedPipeResponse(CommandFactory.SUCCESS, null).ToRaw();
            };
            notifier.Start();
        }

        public void Dispose()
        {
            // Stopped for each test, since each constructor serves the same pipe name again.
            notifier.Stop();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A target that asks the runner, over its pipe, to abort the job as the job opens it.
        /// </summary>
        private class AbortingFolder : WindowsFolderLocation
        {
            /// <summary>
            /// Set once the job exists, as its ID is only known then.
            /// </summary>
            public string JobId;

            public override LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole)
            {
                // Sends the abort as the job opens this target, failing the test if the request is
                // not delivered, then opens the target as usual, so the run ends Aborted with
                // nothing copied.
                Assert.True(CommandFactory.SendAbortJobRequest(JobId));
                return base.CreateSerializer(accessRole);
            }
        }

        private Location Folder(string name, WindowsFolderLocation location = null)
        {
            // An AbortingFolder comes from its constructor, not the factory, so its type and ID
            // are filled in here; an ID already present is kept.
            location = location ?? (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WINDOWS);
            location.LocationType = LocationType.WINDOWS;
            location.LocationId = location.LocationId ?? Db.GenerateLocationId();
            location.FolderName = Path.Combine(dir, name);
            // Lets the run create tgt, which no test makes itself.
            location.AutoCreateTargetRootFolder = true;
            LocationFactory.AddLocation(location);
            return location;
        }

        private FileBackupJob NewJob(Location source, Location target)
        {
            FileBackupJob job = (FileBackupJob)JobFactory.CreateNewJob(JobType.FileBackup);
            job.SourceLocationId = source.LocationId;
            job.TargetLocationId = target.LocationId;
            JobFactory.AddJob(job);
            return job;
        }

        /// <summary>
        /// Runs the job as FbRunJob and the server do, and checks that the run left one more row.
        /// </summary>
        private JobResult Run(Job job)
        {
            // JobRunner gets only the ID, so the current settings are stored first.
            JobFactory.UpdateJob(job);
            long rows = Convert.ToInt64(Db.SlowSelectOne("select count(*) from FB_JOB_STAT_T where JOB_ID = @p0", job.JobId)[0]);
            // The run finishes on this thread before rows are counted again.
            new JobRunner(job.JobId, null).Start();
            Assert.Equal(rows + 1, Convert.ToInt64(Db.SlowSelectOne("select count(*) from FB_JOB_STAT_T where JOB_ID = @p0", job.JobId)[0]));
            JobFactory.RefreshJobStat(job);
            return job.LastStat.JobResult;
        }

        private string Target(string path)
        {
            return Path.Combine(dir, "tgt", path);
        }

        private static string JobLog(Job job)
        {
            string path = Log.GetLatestLogFilePathname(job.JobId);
            // FileShare.ReadWrite lets the log be read while it may still be open for writing.
            using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return r.ReadToEnd();
            }
        }

        [Fact]
        public void FolderIsBackedUpToAFolderAndToAZip()
        {
            Location source = Folder("src");
            Job job = NewJob(source, Folder("tgt"));
            Assert.Equal(JobResult.Success, Run(job));
            Assert.Equal("alpha", File.ReadAllText(Target("a.txt")));
            Assert.Equal("charlie", File.ReadAllText(Path.Combine(dir, "tgt", "sub", "c.txt")));
            // The empty source folder is made in the target as well.
            Assert.True(Directory.Exists(Target("empty")));
            // Exactly one started and one stopped notice, in that order.
            Assert.Equal(new[] { CommandFactory.COMMAND_NOTIFY_JOB_STARTED, CommandFactory.COMMAND_NOTIFY_JOB_STOPPED }, notices);
            Assert.Contains("Transfer: " + source.CreateRootItem().Fullname + "sub/c.txt", JobLog(job));

            ZipLocation zip = (ZipLocation)LocationFactory.CreateNewLocation(LocationType.ZIP_FILE);
            zip.Filename = Path.Combine(dir, "bak.zip");
            LocationFactory.AddLocation(zip);
            Assert.Equal(JobResult.Success, Run(NewJob(source, zip)));
            using (ZipFile z = new ZipFile(zip.Filename))
            {
                // An empty folder becomes a directory entry whose name ends in a slash.
                Assert.NotNull(z.GetEntry("empty/"));
                using (StreamReader r = new StreamReader(z.GetInputStream(z.GetEntry("sub/c.txt"))))
                {
                    Assert.Equal("charlie", r.ReadToEnd());
                }
            }
        }

        [Fact]
        public void FilterAndManualSelectionLeaveItemsOutOfSimulationAndRun()
        {
            Location source = Folder("src");
            FileBackupJob job = NewJob(source, Folder("tgt"));
            // Excludes *.log, which matches only b.log.
            FileFilter filter = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            filter.EnableNameCriteria = true;
            filter.NameMatchPattern = "*.log";
            filter.NameMatchAlgorithm = FilterStringMatchAlgorithm.Wildcards;
            FilterFactory.AddFilter(filter);
            job.EnableFilter = true;
            job.FilterIds = new[] { filter.FilterId };
            string root = source.CreateRootItem().Fullname;
            job.EnableManualSelection = true;
            job.CheckedItemFullnames = new[] { root, root + "sub/c.txt" };
            job.UncheckedItemFullnames = new[] { root + "sub/", root + "empty/" };

            // Folders come first: empty/, sub/, then a.txt, b.log.
            Item tree = job.Simulation();
            // The two unchecked folders skip, c.txt transfers despite its unchecked folder, a.txt
            // transfers, and b.log is skipped by the filter although the root is checked.
            Assert.Equal(new[] { ItemTransferAction.SkipUnchecked, ItemTransferAction.SkipUnchecked, ItemTransferAction.Transfer, ItemTransferAction.Transfer, ItemTransferAction.SkipFilter },
                Array.ConvertAll(new[] { tree.ChildItems[0], tree.ChildItems[1], tree.ChildItems[1].ChildItems[0], tree.ChildItems[2], tree.ChildItems[3] },
                    i => i.TagTransferAction));
            // Simulation only tags the items; nothing is copied.
            Assert.False(File.Exists(Target("a.txt")));

            Assert.Equal(JobResult.Success, job.Start());
            Assert.True(File.Exists(Target("a.txt")));
            Assert.True(File.Exists(Target("sub/c.txt")));
            Assert.False(File.Exists(Target("b.log")));
            // The unchecked empty folder is not made, while sub is, to hold c.txt.
            Assert.False(Directory.Exists(Target("empty")));
            Assert.Contains("Skip(by excluded filter): " + root + "b.log", JobLog(job));
        }

        [Fact]
        public void FastBackupSkipsUnchangedFilesAndCopiesAChangedOne()
        {
            Job job = NewJob(Folder("src"), Folder("tgt"));
            job.EnableFastBackup = true;
            Assert.Equal(JobResult.Success, Run(job));
            // a.txt goes from the target but stays unchanged in the source; b.log gets new content
            // and a write time a minute ahead.
            File.Delete(Target("a.txt"));
            File.WriteAllText(Path.Combine(dir, "src", "b.log"), "log, changed");
            File.SetLastWriteTime(Path.Combine(dir, "src", "b.log"), DateTime.Now.AddMinutes(1));

            Assert.Equal(JobResult.Success, Run(job));
            // Fast backup compares the source with its recorded stat, not with the target, so
            // unchanged a.txt is not copied back.
            Assert.False(File.Exists(Target("a.txt")));
            Assert.Equal("log, changed", File.ReadAllText(Target("b.log")));
            Assert.Contains("Transfer(fast backup detected source changed)", JobLog(job));
            // The stat file keeps more than one item, and its description quotes the same count.
            int items = ItemStatUtil.LoadStatData(job.JobId, job.SourceLocationId, job.TargetLocationId).Count;
            Assert.True(items > 1);
            Assert.Equal("Stat file contains " + items + " item(s)", ItemStatUtil.ToDescriptionString(job.JobId, job.SourceLocationId, job.TargetLocationId));
        }

        [Fact]
        public void AbortFailedItemsAndAMissingSourceEndTheRunAsTheySay()
        {
            AbortingFolder target = new AbortingFolder();
            Job job = NewJob(Folder("src"), Folder("tgt", target));
            target.JobId = job.JobId;
            Assert.Equal(JobResult.Aborted, Run(job));
            Assert.False(File.Exists(Target("a.txt")));

            // A file where the target needs the folder "sub" fails that folder and its file.
            Job failing = NewJob(Folder("src"), Folder("tgt"));
            File.WriteAllText(Target("sub"), "");
            // One retry per item gives Warning, with a.txt still copied.
            failing.MaxRetryPerItem = 1;
            Assert.Equal(JobResult.Warning, Run(failing));
            Assert.True(File.Exists(Target("a.txt")));
            Assert.Contains("Retry: ", JobLog(failing));
            // Allowing one error per run turns the same failure into Error, and with tolerance off
            // it stays Error.
            failing.MaxErrorPerRun = 1;
            Assert.Equal(JobResult.Error, Run(failing));
            failing.EnableErrorTolerance = false;
            Assert.Equal(JobResult.Error, Run(failing));

            // The none folder is never created, and the log quotes its path with a trailing slash.
            Job missing = NewJob(Folder("none"), Folder("tgt"));
            Assert.Equal(JobResult.Error, Run(missing));
            Assert.Contains("Source folder: " + Path.Combine(dir, "none") + "/ not exists.", JobLog(missing));
        }
    }
}
