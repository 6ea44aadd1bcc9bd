/*
 * Starts Core once per test process and tests the database, jobs, filters, options, fields, stats
 * and the item walker against it. CoreStore's static constructor points XDG_CONFIG_HOME at a new
 * temporary folder and then initializes the folders, the database and the options. Start has no
 * body: calling it only makes sure that constructor has run, and it runs at most once per process.
 * Each test class, and the GUI tests, share that one database and the static options, so tests
 * that change stored values write them back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using GalraVex;
using Miritix.Backup.Core;
using Xunit;

namespace Miritix.Tests
{
    /// <summary>
    /// Starts Core once per test process the way the programs do (folders, database, options),
    /// with the application data folder in an empty temporary folder.
    /// </summary>
    public static class CoreStore
    {
        /// <summary>
        /// Unique per process, so each run starts with no database file.
        /// </summary>
        public static readonly string ConfigFolder = Path.Combine(Path.GetTempPath(), "CoreStore" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set before Db.Initialize, so the first test can prove the database was created from the
        /// default.
        /// </summary>
        public static bool DbExistedBeforeStart;

        static CoreStore()
        {
            // Must be set before AppFolders.Initialize so the application folders land under
            // ConfigFolder, which the first test asserts.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigFolder);
            AppFolders.Initialize();
            DbExistedBeforeStart = File.Exists(Path.Combine(AppFolders.DB_FOLDER, "MiritixBackup.s3db"));
            Db.Initialize();
            AppOptions.Initialize();
        }

        public static void Start()
        {
        }
    }

    public class CoreStoreTests
    {
        public CoreStoreTests()
        {
            CoreStore.Start();
        }

        [Fact]
        public void DatabaseIsCreatedFromTheDefaultOnFirstStart()
        {
            // The folder is new for this process, so no database file existed before start.
            Assert.False(CoreStore.DbExistedBeforeStart);
            Assert.StartsWith(CoreStore.ConfigFolder, AppFolders.DB_FOLDER);
            Assert.True(File.Exists(Path.Combine(AppFolders.DB_FOLDER, "MiritixBackup.s3db")));
            foreach (DataTable t in new[] { Db.Location, Db.JobGroup, Db.Job, Db.Filter, Db.Option, Db.Field })
            {
                Assert.Single(t.PrimaryKey);
            }
            Assert.NotNull(Db.SlowSelectOne("select count(*) from FB_JOB_STAT_T"));
            // The database's guid is made on the first load and kept by a later save of the options.
            string guid = AppOptions.General.DbGuid;
            Assert.Equal(32, guid.Length);
            OptionFactory.UpdateOption(AppOptions.General);
            // The guid is stored in the ITEM4 column of the general options row.
            Assert.Equal(guid, Db.SlowSelectOne("select ITEM4 from FB_OPTION_T where OPTION_ID = @p0", OptionFactory.GENERAL_OPTIONS)[0]);
        }

        [Fact]
        public void JobIsStoredWithCommitAndRollbackAndGroupedAndDeleted()
        {
            Job added = null, deleted = null;
            // The handlers record the job passed by each event, so the test can check that the
            // same instance is reported.
            JobFactory.Added += j => added = j;
            JobFactory.Deleted += j => deleted = j;

            JobGroup group = (JobGroup)JobFactory.CreateNewJob(JobType.Group);
            JobFactory.AddJob(group);
            Job job = JobFactory.CreateNewJob(JobType.FileBackup);
            Assert.IsType<FileBackupJob>(job);
            job.SourceLocationId = "L1";
            job.FilterIds = new[] { "F1", "F2" };
            job.CheckedItemFullnames = new[] { "/a b/", "/c.txt" };
            job.MaxErrorPerRun = 5;
            job.ParentJobId = group.JobId;
            JobFactory.AddJob(job);
            Assert.Same(job, added);
            Assert.NotNull(job.JobIcon);

            job.BeginTransaction();
            job.EnableSchedule = true;
            // Rolling back restores the value from before BeginTransaction.
            job.RollbackTransaction();
            Assert.False(job.EnableSchedule);
            job.BeginTransaction();
            job.ScheduleString = "0 1 * * *";
            job.CommitTransaction();
            // Changes are made in the transaction first; UpdateJob then stores them.
            JobFactory.UpdateJob(job);

            // Reloading the table makes LoadJobDirect read the stored row, giving a new instance.
            Db.RefreshJob();
            Job read = JobFactory.LoadJobDirect(job.JobId);
            Assert.IsType<FileBackupJob>(read);
            Assert.NotSame(job, read);
            Assert.Equal("L1", read.SourceLocationId);
            Assert.Equal(new[] { "F1", "F2" }, read.FilterIds);
            Assert.Equal(new[] { "/a b/", "/c.txt" }, read.CheckedItemFullnames);
            Assert.Equal(5, read.MaxErrorPerRun);
            // 3 is not set here; it comes from the new job's own setting.
            Assert.Equal(3, read.MaxRetryPerItem);
            Assert.Equal("0 1 * * *", read.ScheduleString);
            Assert.False(read.EnableSchedule);

            Job[] jobs = new[] { JobFactory.LoadJobDirect(group.JobId), read };
            JobFactory.BuildJobRelationship(jobs);
            Assert.Same(jobs[0], read.Parent);
            // Only the group has no parent, so it is the single job extracted.
            Assert.Equal(new[] { jobs[0] }, JobFactory.ExtractJobsWithoutParent(jobs));

            JobFactory.DeleteJob(job.JobId);
            Assert.Same(job, deleted);
            Assert.Null(JobFactory.LoadJob(job.JobId));
            Db.RefreshJob();
            // After the reload the row is gone from the database as well as from the cache.
            Assert.Null(Db.SlowSelectOne("select * from FB_JOB_T where JOB_ID = @p0", job.JobId));
        }

        [Fact]
        public void RefreshDropsUnsavedRowsAndRowsDeletedInTheDatabase()
        {
            // Runs once with the field-only refresh and once with the full refresh.
            foreach (Action refresh in new Action[] { Db.RefreshField, Db.Refresh })
            {
                StaticFieldData field = FieldFactory.CreateStaticField();
                field.Name = "{User: Gone}";
                FieldFactory.AddStaticField(field);
                // A row added in memory but never saved must also be gone after a refresh.
                DataRow unsaved = Db.Field.NewRow();
                unsaved["FIELD_ID"] = "FD-unsaved";
                Db.Field.Rows.Add(unsaved);
                // Another program (the GUI, for a server of its own) deletes the field.
                using (SQLiteConnection other = new SQLiteConnection(Db.Connection.ConnectionString))
                {
                    other.Open();
                    SQLiteCommand cmd = other.CreateCommand();
                    cmd.CommandText = "delete from FB_FIELD_T where FIELD_ID = @p0";
                    cmd.Parameters.AddWithValue("@p0", field.FieldId);
                    cmd.ExecuteNonQuery();
                }
                refresh();
                Assert.Null(Db.Field.Rows.Find(field.FieldId));
                Assert.Null(Db.Field.Rows.Find("FD-unsaved"));
            }
        }

        [Fact]
        public void DefaultEmailTemplateNamesEachTimeByItsField()
        {
            Assert.Equal(new[] { "body Job:{Job: JobId} Start Time: {Job: Start Time} End Time: {Job: End Time}" },
                EmailNotifyUtil.ToEmailBody(EmailNotifyUtil.GetDefaultEmailTemplate()));
        }

        [SerializeToTable]
        public class Marked
        {
            /// <summary>
            /// Two arrays with one element each, a string array with a null element, a field with
            /// its own table name and a plain field after them.
            /// </summary>
            [SerializeToTable] public long[] Longs = { 5 };
            [SerializeToTable] public byte[] Bytes = { 7 };
            [SerializeToTable] public string[] Names = { "a", null };
            [SerializeToTable("Own")] public string Own = "o";
            [SerializeToTable] public string After = "x";
        }

        [Fact]
        public void SerializeToTableWritesEveryMarkedArrayElementUnderItsTable()
        {
            TextWriter console = Console.Out;
            StringWriter sw = new StringWriter();
            // Save writes its lines to the console, so the output is captured and the console is
            // restored in finally.
            Console.SetOut(sw);
            try
            {
                new SerializeToTableUtil().Save(new Marked());
            }
            finally
            {
                Console.SetOut(console);
            }
            // Each array element gives its own line and the null element an empty value; the
            // fields come in declared order and the trailing empty string comes from the final
            // newline.
            Assert.Equal(new[] { "Default.Marked.Longs=5", "Default.Marked.Bytes=7", "Default.Marked.Names=a", "Default.Marked.Names=",
                "Own.Marked.Own=o", "Default.Marked.After=x", "" }, sw.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void FileFilterIsStoredAndReadBack()
        {
            FileFilter filter = (FileFilter)FilterFactory.CreateFilter(FilterType.FileFilter, FilterMethod.Exclude);
            filter.EnableNameCriteria = true;
            filter.NameMatchPattern = "*.tmp";
            filter.NameMatchAlgorithm = FilterStringMatchAlgorithm.RegularExpression;
            filter.EnableSizeCriteria = true;
            filter.SizeCompareMethod = FilterCompareMethod.LessThan;
            filter.SizeCompareValue = 1.5f;
            filter.EnableDateCriteria = true;
            filter.DateCompareValue = new DateTime(2020, 2, 3, 4, 5, 6);
            FilterFactory.AddFilter(filter);

            // The unknown id yields no filter, so index 0 is the stored one.
            FileFilter read = (FileFilter)FilterFactory.LoadFilters(new[] { "missing", filter.FilterId })[0];
            Assert.NotSame(filter, read);
            Assert.Equal(FilterMethod.Exclude, read.FilterMethod);
            Assert.Equal("*.tmp", read.NameMatchPattern);
            Assert.Equal(FilterStringMatchAlgorithm.RegularExpression, read.NameMatchAlgorithm);
            Assert.Equal(FilterCompareMethod.LessThan, read.SizeCompareMethod);
            Assert.Equal(1.5f, read.SizeCompareValue);
            // The date comparison was never set, so this is the value the new filter had.
            Assert.Equal(FilterCompareMethod.GreaterThanEqual, read.DateCompareMethod);
            Assert.Equal(new DateTime(2020, 2, 3, 4, 5, 6), read.DateCompareValue);
            Assert.False(read.EnableAttributeCriteria);
            Assert.Equal(new[] { filter.FilterId }, FilterUtil.ToFilterIds(new Filter[] { read }));
        }

        [Fact]
        public void OptionsAreStoredAndReadBack()
        {
            StartupOptions options = OptionFactory.LoadStartupOptions();
            options.JobStartupMethod = FbJobStartupMethod.Utility;
            options.StartJobWithConsoleWindow = true;
            OptionFactory.UpdateOption(options);

            Db.RefreshOption();
            StartupOptions read = OptionFactory.LoadStartupOptions();
            // Utility is stored but read back as Process.
            Assert.Equal(FbJobStartupMethod.Process, read.JobStartupMethod);
            Assert.True(read.StartJobWithConsoleWindow);
            Assert.Equal(FbServerStartupMethod.AsThread, read.ServerStartupMethod);
            // Writes the process-wide startup options back over the ones changed here.
            OptionFactory.UpdateOption(AppOptions.Startup);
        }

        [Fact]
        public void UserFieldIsStoredAndReplacedInText()
        {
            StaticFieldData field = FieldFactory.CreateStaticField();
            field.Name = "{User: Site}";
            field.Value = "north";
            FieldFactory.AddStaticField(field);

            StaticFieldData twin = FieldFactory.CreateStaticField();
            twin.Name = field.Name;
            // A second field with the same name is rejected.
            Assert.Throws<Exception>(() => FieldFactory.AddStaticField(twin));

            Db.RefreshField();
            Assert.Contains(FieldFactory.LoadStaticFields(), f => f.Name == "{User: Site}" && f.Value == "north");
            Assert.Equal("bak-north-" + DateTime.Now.Year + ".zip", FieldFactory.ReplaceFields("bak-{User: Site}-{DateTime: yyyy}.zip"));

            FieldFactory.DeleteStaticField(field.Name);
            // Once deleted, the placeholder is left as written.
            Assert.Equal("bak-{User: Site}", FieldFactory.ReplaceFields("bak-{User: Site}"));
        }

        [Fact]
        public void JobStatsGiveTheLastAndTheLastSuccessfulRun()
        {
            Job job = JobFactory.CreateNewJob(JobType.FileBackupJob);
            // The three stats start an hour apart: Error at 07:08, Success at 08:08 and Warning at
            // 09:08, each lasting 90 seconds.
            DateTime t = new DateTime(2024, 5, 6, 7, 8, 9, 250);
            JobFactory.RefreshJobStat(job);
            // Before any stat is added, the job has no last run.
            Assert.Null(job.LastStat);
            foreach (JobResult r in new[] { JobResult.Error, JobResult.Success, JobResult.Warning })
            {
                JobStat stat = new JobStat();
                stat.JobId = job.JobId;
                stat.StartTime = t;
                stat.EndTime = t.AddSeconds(90);
                stat.JobResult = r;
                stat.ContinuedFailCount = r == JobResult.Success ? 0 : 1;
                JobFactory.AddJobStat(stat);
                t = t.AddHours(1);
            }
            JobFactory.RefreshJobStat(job);
            // The last run is the Warning at 09:08 and the last success is the run at 08:08.
            Assert.Equal(JobResult.Warning, job.LastStat.JobResult);
            Assert.Equal(new DateTime(2024, 5, 6, 9, 8, 9, 250), job.LastStat.StartTime);
            Assert.Equal(TimeSpan.FromSeconds(90), job.LastStat.Elapsed);
            Assert.Equal(1, job.LastStat.ContinuedFailCount);
            Assert.Equal(JobResult.Success, job.LastSuccessStat.JobResult);
            Assert.Equal(new DateTime(2024, 5, 6, 8, 8, 9, 250), job.LastSuccessStat.StartTime);
        }

        [Fact]
        public void ItemWalkerListsAFolderDownToTheMaxLevelParentsFirst()
        {
            string dir = Path.Combine(CoreStore.ConfigFolder, "walk");
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deep", "deeper"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "b");
            WindowsFolderLocation location = (WindowsFolderLocation)LocationFactory.CreateNewLocation(LocationType.WindowsFolderLocation);
            location.FolderName = dir;
            Item root = location.CreateRootItem();

            List<string> events = new List<string>();
            ManualResetEvent ended = new ManualResetEvent(false);
            // The second argument limits the walk to two levels below the root.
            ItemWalker walker = new ItemWalker(root, 2, location, null);
            walker.OnConnected += s => events.Add("connected");
            walker.OnItemAdding += (s, p, i) => events.Add(i.FullnameRel);
            walker.OnDisconnected += s => events.Add("disconnected");
            walker.OnEndWalk += (s, p) => ended.Set();
            walker.Start();
            // The walk runs asynchronously and signals its end through OnEndWalk; the test waits
            // up to ten seconds.
            Assert.True(ended.WaitOne(10000));

            // Folders before files, each folder's children after it; "deeper" is below level 2.
            Assert.Equal(new[] { "connected", "sub/", "a.txt", "sub/deep/", "sub/b.txt", "disconnected" }, events);
            // The root holds only its direct children, sub and a.txt.
            Assert.Equal(2, root.ChildItems.Length);
        }
    }
}
