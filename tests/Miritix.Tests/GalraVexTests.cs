/*
 * Exercises the GalraVex utility library: cron-string parsing and scheduling, transactional
 * property storage backed by a DataRow, per-key log files, and folder-based message queues and
 * locks. It also covers named-pipe request/response exchange, including its raw string encoding.
 * Each test instance gets its own temp folder. The static Log settings it changes are restored in
 * Dispose, so the logging test does not leak into the others.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using GalraVex;
using Xunit;

namespace Miritix.Tests
{
    public class GalraVexTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "GalraVexTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saves the static default log folder, so Dispose can put it back after the logging test
        /// points it at the temp folder.
        /// </summary>
        readonly string logFolder = Log.DefaultLogFolder;

        public GalraVexTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            // Logging is stopped before the folder is restored and the temp folder deleted.
            Log.StopLogging();
            Log.DefaultLogFolder = logFolder;
            Directory.Delete(root, true);
        }

        [Fact]
        public void CronStringValidityNextRunsAndDescription()
        {
            Assert.True(CronUtil.IsValidScheduleString("0,30 9-17 * * 1-5"));
            // Minute 60 is out of the 0-59 range; the "5-5" range and a bare ";" are rejected as
            // well.
            Assert.False(CronUtil.IsValidScheduleString("60 * * * *"));
            Assert.False(CronUtil.IsValidScheduleString("5-5 * * * *"));
            Assert.False(CronUtil.IsValidScheduleString(";"));

            // Friday 2024-01-05 16:45:10: the next runs skip the weekend.
            DateTime[] next = CronUtil.GetNextSchedules(3, new DateTime(2024, 1, 5, 16, 45, 10), new DateTime(2024, 2, 1), "0,30 9-17 * * 1-5");
            // 16:45:10 on a Friday gives 17:00 and 17:30, because hour 17 is inside 9-17. Saturday
            // and Sunday fail the 1-5 weekday field, so the third run is Monday 09:00. The
            // 2024-02-01 bound is far enough away not to cut the list short.
            Assert.Equal(new[] { new DateTime(2024, 1, 5, 17, 0, 0), new DateTime(2024, 1, 5, 17, 30, 0), new DateTime(2024, 1, 8, 9, 0, 0) }, next);

            Assert.StartsWith("*/x", CronUtil.ToDescription("*/x"));
            Assert.EndsWith("(not a valid schedule)", CronUtil.ToDescription("*/x"));
            // A leading "/15" minute field is accepted, and its description carries the next run
            // and a runs-per-hour count.
            Assert.Contains("(Next: ", CronUtil.ToDescription("/15 * * * *"));
            Assert.EndsWith(" runs/hour)", CronUtil.ToDescription("/15 * * * *"));
            // Several schedules can be joined by semicolons, and a trailing semicolon still yields
            // a valid description.
            Assert.Contains("(Next: ", CronUtil.ToDescription("0 9 * * *;30 17 * * *;"));
        }

        [Fact]
        public void CronFiresOnScheduleForMatchingKeysOnly()
        {
            CronUtil cron = new CronUtil();
            cron.Add("job1", "30 10 * * *");
            cron.Add("job2", "31 10 * * *");
            string fired = null;
            // Keys are appended, so a result of exactly "job1" shows one firing of job1 and none
            // of job2.
            cron.OnSchedule += key => fired += key;
            cron.DoCheckSchedules(new DateTime(2024, 1, 1, 10, 30, 0));
            Assert.Equal("job1", fired);
        }

        enum Kind { None, Zip, Ftp }

        class Data : TransactionableData
        {
            [Item("NAME")]
            public string Name { get { return Util.ReadString("NAME"); } set { Util.WriteString("NAME", value); } }
            /// <summary>
            /// A numeric Item id pairs with the "ITEM2" column name used by the accessors. Reading
            /// it defaults to true when the row holds no value.
            /// </summary>
            [Item(2)]
            public bool Flag { get { return Util.ReadBool("ITEM2", true); } set { Util.WriteBool("ITEM2", value); } }
            [Item("KIND")]
            public Kind Kind { get { return (Kind)Util.ReadEnum("KIND", typeof(Kind)); } set { Util.WriteEnum("KIND", value); } }
            [Item("LIST")]
            public string[] List { get { return Util.ReadCsvString("LIST"); } set { Util.WriteCsvString("LIST", value); } }
        }

        [Fact]
        public void TransactionableDataRoundTripsThroughDataRowWithCommitAndRollback()
        {
            DataTable t = new DataTable();
            t.Columns.Add("NAME", typeof(string));
            t.Columns.Add("ITEM2", typeof(string));
            // KIND is stored as a long enum index: 2 reads as Ftp (None 0, Zip 1, Ftp 2), and Zip
            // writes back as 1.
            t.Columns.Add("KIND", typeof(long));
            t.Columns.Add("LIST", typeof(string));
            DataRow row = t.NewRow();
            row["NAME"] = "a";
            row["KIND"] = 2L;
            t.Rows.Add(row);

            Data d = new Data();
            d.ReadDataRow(row);
            Assert.Equal("a", d.Name);
            Assert.True(d.Flag);
            Assert.Equal(Kind.Ftp, d.Kind);
            Assert.Null(d.List);
            Assert.False(d.Dirty);

            d.BeginTransaction();
            d.Name = "b";
            d.Flag = false;
            // The rollback discards both property changes and clears Dirty.
            d.RollbackTransaction();
            Assert.Equal("a", d.Name);
            Assert.True(d.Flag);
            Assert.False(d.Dirty);

            d.BeginTransaction();
            d.Flag = false;
            d.Kind = Kind.Zip;
            d.List = new[] { "x", "y" };
            d.CommitTransaction();
            // After a commit there is nothing left to roll back, so the changes stay and the
            // object is still Dirty until they are written.
            d.RollbackTransaction();
            Assert.True(d.Dirty);
            d.WriteDataRow(row);
            Assert.Equal(1L, row["KIND"]);

            // The copy is taken before Refresh, so it keeps the in-memory Name "a" and Kind Zip
            // independently of the reload.
            Data copy = (Data)d.Copy();
            d.Refresh(row);
            Assert.Equal(new[] { "x", "y" }, d.List);
            Assert.False(d.Flag);
            Assert.Equal(Kind.Zip, (Kind)DataRowUtil.ReadEnum(row, "KIND", typeof(Kind)));
            Assert.Equal("a", copy.Name);
            Assert.Equal(Kind.Zip, copy.Kind);
        }

        [Fact]
        public void LogWritesOneFilePerKeyThatGetLatestLogFilePathnameReturns()
        {
            Log.Initialize();
            Log.DefaultLogFolder = root;
            Log.DefaultLogKey = "App";
            Log.Media = LogMedia.Database;
            Log.StartLogging();
            Log.Normal("app message");
            Log.Normal(() => "job1", "job message");
            // Ends the job1 session so its file is complete before it is read. Messages sent after
            // StopLogging are dropped.
            Log.StopLogSession(() => "job1");
            Log.StopLogging();
            Log.Normal("not logged");

            // Keys match exactly: "job" finds no log even though "job1" has one.
            Assert.Null(Log.GetLatestLogFilePathname("job"));
            string jobLog = Log.GetLatestLogFilePathname("job1");
            Assert.Equal(new[] { jobLog }, Log.GetLogFilePathnames("job1"));
            Assert.Contains("job message", File.ReadAllText(jobLog));
            string appLog = File.ReadAllText(Log.GetLatestLogFilePathname("App"));
            Assert.Contains("[Normal] app message", appLog);
            Assert.DoesNotContain("job message", appLog);
            Assert.DoesNotContain("not logged", appLog);
        }

        [Fact]
        public void FolderMessageQueuePushPeekPopAndFolderLock()
        {
            FolderMessageQueueUtil q = new FolderMessageQueueUtil(root, null);
            q.PushStrings("m1", new[] { "a", "b c" });
            // Pushing onto a name that already holds a message fails instead of overwriting it.
            Assert.Throws<Exception>(() => q.PushString("m1", "again"));
            Assert.Equal(new[] { "a", "b c" }, q.PeekStrings("m1"));
            Assert.Equal(new[] { "a", "b c" }, q.PopStrings("m1"));
            // Peek leaves the message in place and Pop removes it, so peeking after the pop fails.
            Assert.Throws<Exception>(() => q.PeekString("m1"));

            FolderLockUtil l = new FolderLockUtil(root, null);
            l.Lock("job1");
            Assert.True(l.IsLocked("job1"));
            // Locking twice and unlocking an unheld lock both throw, so a lock name is held by at
            // most one caller.
            Assert.Throws<Exception>(() => l.Lock("job1"));
            l.Unlock("job1");
            Assert.False(l.IsLocked("job1"));
            Assert.Throws<Exception>(() => l.Unlock("job1"));

            // A lock taken before events were turned on is reported when it goes.
            l.Lock("job2");
            ManualResetEvent unlocked = new ManualResetEvent(false);
            l.OnUnlock += name => unlocked.Set();
            l.EnableRaisingEvents = true;
            l.Unlock("job2");
            // The wait is bounded at five seconds, so a missing OnUnlock event fails the test
            // instead of hanging it.
            Assert.True(unlocked.WaitOne(5000));
            l.EnableRaisingEvents = false;
        }

        [Fact]
        public void NamedPipeServerAnswersRequestsUntilStopped()
        {
            string name = "GalraVexTestPipe" + Guid.NewGuid().ToString("N");
            NamedPipeUtil server = new NamedPipeUtil(name, NamedPipeUtilRole.SERVER);
            server.HandleRequestProc = raw =>
            {
                NamedPipeRequest req = new NamedPipeRequest(raw);
                return new NamedPipeResponse("SUCCESS", req.Command + ":" + req.Data).ToRaw();
            };
            server.Start();
            NamedPipeUtil client = new NamedPipeUtil(name, NamedPipeUtilRole.Client);

            // The data mixes the pipe separator, backslash escapes, CR/LF and non-ASCII text, so
            // the raw encoding must carry each of them unchanged.
            string data = "a|b\\|c\\0\r\nd é中";
            NamedPipeResponse resp = new NamedPipeResponse(client.SendRequestAndGetResponse(new NamedPipeRequest("CMD|1", data).ToRaw()));
            Assert.Equal("SUCCESS", resp.Result);
            Assert.Equal("CMD|1:" + data, resp.Data);
            resp = new NamedPipeResponse(client.SendRequestAndGetResponse(new NamedPipeRequest("STOP_SERVER").ToRaw()));
            // A request with no data comes back with an empty data part, so the echo ends at the
            // colon.
            Assert.Equal("STOP_SERVER:", resp.Data);

            server.Stop();
            using (NamedPipeClientStream c = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                // Once Stop returns, nothing listens on the pipe name, so a connect times out and
                // a client call returns null.
                Assert.Throws<TimeoutException>(() => c.Connect(100));
            }
            Assert.Null(client.SendRequestAndGetResponse("after stop"));
        }

        [Fact]
        public void NamedPipeServerAnswersOnceItsPipeIsFree()
        {
            string name = "GalraVexTestPipe" + Guid.NewGuid().ToString("N");
            // Holds the only instance of the pipe name, so the server cannot open its pipe until
            // this stream is disposed.
            NamedPipeServerStream other = new NamedPipeServerStream(name, PipeDirection.InOut, 1);
            NamedPipeUtil server = new NamedPipeUtil(name, NamedPipeUtilRole.Server);
            server.Start();
            Thread.Sleep(100);
            other.Dispose();
            string resp = new NamedPipeUtil(name, NamedPipeUtilRole.Client).SendRequestAndGetResponse("hello");
            server.Stop();
            // No HandleRequestProc was set, so the server answers with its built-in default reply
            // that echoes the request.
            Assert.Equal("request=hello. resposne: not implemented", resp);
        }

        [Fact]
        public void NamedPipeRawKeepsNullsAndBareWords()
        {
            // A null result with empty data survives ToRaw and parsing as null and "".
            NamedPipeResponse r = new NamedPipeResponse(new NamedPipeResponse(null, "").ToRaw());
            Assert.Null(r.Result);
            Assert.Equal("", r.Data);
            // A bare word with no separator parses as the result, with null data, and encodes back
            // to itself.
            r = new NamedPipeResponse("ERROR");
            Assert.Equal("ERROR", r.Result);
            Assert.Null(r.Data);
            Assert.Equal("ERROR", r.ToRaw());
        }

        [Fact]
        public void NamedPipeClientWithoutServerGetsNull()
        {
            NamedPipeUtil client = new NamedPipeUtil("GalraVexNoServer" + Guid.NewGuid().ToString("N"), NamedPipeUtilRole.Client);
            Assert.Null(client.SendRequestAndGetResponse("hello"));
        }
    }
}
