/*
 * The static constructor fills the cache through LoadJobsDirect, where FormJob creates each job by
 * its JOB_TYPE, reads its row and fetches its run stats. AddJob and DeleteJob change Db.Job, push
 * it with Db.UpdateJob and add or remove the cache entry under the lock on dictCached. UpdateJob
 * writes the row the same way but leaves the cache as it is. Each of the three then fires its
 * Added, Modified or Deleted event after leaving the lock. LoadJob and LoadJobs hand out the
 * cached instances themselves, which AddJobStat also updates in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// In-memory cache of the stored jobs and job groups, loaded once from Db.Job, like
    /// LocationFactory. The Direct loads build fresh objects from the table instead, and the run
    /// statistics are read and written straight in FB_JOB_STAT_T.
    /// </summary>
    public class JobFactory
    {
        /// <summary>
        /// Backing delegates for the three events below; each is invoked through
        /// EventUtil.FireEventSync once a change is saved.
        /// </summary>
        private static JobFactoryHandler addedHandler;
        private static JobFactoryHandler modifiedHandler;
        private static JobFactoryHandler deletedHandler;

        public static event JobFactoryHandler Added {
            // Synchronized on a static accessor locks the JobFactory type, so concurrent
            // subscribers cannot lose each other's delegate in the += read-modify-write.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { addedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { addedHandler -= value; }
        }

        public static event JobFactoryHandler Modified {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { modifiedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { modifiedHandler -= value; }
        }

        public static event JobFactoryHandler Deleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { deletedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { deletedHandler -= value; }
        }

        /// <summary>
        /// Keyed by JobId; every access to it in this class goes through lock(dictCached).
        /// </summary>
        private static Dictionary<string, Job> dictCached;

        static JobFactory()
        {
            dictCached = new Dictionary<string, Job>();
            // A failure while loading, such as an unknown JOB_TYPE, surfaces as a
            // TypeInitializationException on first use, and the class stays unusable afterwards.
            lock (dictCached)
            {
                foreach (Job job in LoadJobsDirect())
                {
                    dictCached.Add(job.JobId, job);
                }
            }
        }

        /// <summary>
        /// The job is neither stored nor cached; pass it to AddJob to save it. FilterIds starts as
        /// an empty array rather than null.
        /// </summary>
        public static Job CreateNewJob(JobType jobType)
        {
            Job job = NewJob(jobType);
            job.JobType = jobType;
            job.JobId = Db.GenerateJobId();
            job.FilterIds = new string[0];
            return job;
        }

        private static Job NewJob(JobType jobType)
        {
            // Only FileBackupJob and JobGroup are built; any other type throws, including when
            // FormJob meets a stored row of another type.
            switch (jobType)
            {
                case JobType.FileBackupJob:
                    return new FileBackupJob();
                case JobType.JobGroup:
                    return new JobGroup();
                default:
                    throw new Exception("CreateNewJob: Not implemented yet: " + jobType);
            }
        }

        private static Job FormJob(DataRow dr)
        {
            Job job = NewJob((JobType)DataRowUtil.ReadEnum(dr, "JOB_TYPE", typeof(JobType)));
            job.ReadDataRow(dr);
            // Each call runs the two stat queries of RefreshJobStat, so loading n jobs issues 2n
            // queries.
            RefreshJobStat(job);
            return job;
        }

        public static Job[] LoadJobs()
        {
            lock (dictCached)
            {
                // The array is a snapshot copy, but the Job objects in it are the shared cached
                // instances.
                return new List<Job>(dictCached.Values).ToArray();
            }
        }

        public static Job LoadJob(string jobId)
        {
            // Dictionary keys cannot be null, so a null id returns null here instead of letting
            // TryGetValue throw.
            if (jobId == null)
            {
                return null;
            }
            lock (dictCached)
            {
                Job job;
                return dictCached.TryGetValue(jobId, out job) ? job : null;
            }
        }

        public static Job[] LoadJobsDirect()
        {
            // Reads Db.Job without the cache lock and builds new Job objects that are distinct
            // from the cached ones.
            List<Job> list = new List<Job>();
            foreach (DataRow dr in Db.Job.Select())
            {
                list.Add(FormJob(dr));
            }
            return list.ToArray();
        }

        public static Job LoadJobDirect(string jobId)
        {
            // Rows.Find looks up Db.Job's primary key; when no row matches, the result is null.
            DataRow dr = Db.Job.Rows.Find(jobId);
            return dr == null ? null : FormJob(dr);
        }

        public static void AddJob(Job job)
        {
            lock (dictCached)
            {
                DataRow dr = Db.Job.NewRow();
                job.WriteDataRow(dr);
                Db.Job.Rows.Add(dr);
                Db.UpdateJob();
                // The cache receives the job only after the row is written and Db.UpdateJob
                // returns.
                dictCached.Add(job.JobId, job);
            }
            EventUtil.FireEventSync(addedHandler, new object[] { job });
        }

        public static void UpdateJob(Job job)
        {
            lock (dictCached)
            {
                // The cache is not touched, so LoadJob callers see the edits only when job is the
                // cached instance itself.
                DataRow dr = Db.Job.Rows.Find(job.JobId);
                job.WriteDataRow(dr);
                Db.UpdateJob();
            }
            EventUtil.FireEventSync(modifiedHandler, new object[] { job });
        }

        public static void DeleteJob(string jobId)
        {
            Job job;
            lock (dictCached)
            {
                DataRow dr = Db.Job.Rows.Find(jobId);
                dr.Delete();
                Db.UpdateJob();
                // The Deleted event receives this cached instance, looked up before it is removed.
                job = dictCached[jobId];
                dictCached.Remove(jobId);
            }
            EventUtil.FireEventSync(deletedHandler, new object[] { job });
        }

        /// <summary>
        /// Reloads the job table and the job's values from its row.
        /// </summary>
        public static void RefreshJob(Job job)
        {
            Db.RefreshJob();
            DataRow dr = Db.Job.Rows.Find(job.JobId);
            // If the row no longer exists after the reload, job keeps its old values; the cache is
            // unchanged either way.
            if (dr != null)
            {
                job.Refresh(dr);
            }
        }

        /// <summary>
        /// Sets the job's last and last successful run from FB_JOB_STAT_T.
        /// </summary>
        public static void RefreshJobStat(Job job)
        {
            // The highest JOB_STAT_ID is taken as the latest run; with no stats for the job the
            // result is null.
            job.LastStat = LoadLastJobStat("select * from FB_JOB_STAT_T where JOB_ID = @p0 order by JOB_STAT_ID desc limit 1", job.JobId);
            // JobResult.Success is passed as its integer in text; the result is null when no run
            // succeeded.
            job.LastSuccessStat = LoadLastJobStat("select * from FB_JOB_STAT_T where JOB_ID = @p0 and JOB_RESULT = @p1 order by JOB_STAT_ID desc limit 1",
                job.JobId, ((int)JobResult.Success).ToString());
        }

        /// <summary>
        /// Records a run; a cached job shows it at once as its last run.
        /// </summary>
        public static void AddJobStat(JobStat stat)
        {
            Db.SlowInsert(Db.FB_JOB_STAT_T, stat);
            // Only a job already in the cache is updated, and a successful run becomes both its
            // last and its last successful run.
            Job job = LoadJob(stat.JobId);
            if (job != null)
            {
                job.LastStat = stat;
                if (stat.JobResult == JobResult.Success)
                {
                    job.LastSuccessStat = stat;
                }
            }
        }

        private static JobStat LoadLastJobStat(string query, params object[] args)
        {
            DataRow dr = Db.SlowSelectOne(query, args);
            if (dr == null)
            {
                return null;
            }
            JobStat stat = new JobStat();
            stat.ReadDataRow(dr);
            return stat;
        }

        /// <summary>
        /// Links each job to its group when the group is in the same array.
        /// </summary>
        public static void BuildJobRelationship(Job[] jobs)
        {
            Dictionary<string, Job> dict = new Dictionary<string, Job>();
            foreach (Job job in jobs)
            {
                // Duplicate JobIds in the array make dict.Add throw.
                dict.Add(job.JobId, job);
            }
            foreach (Job job in jobs)
            {
                // Example: given A and B whose ParentJobId is "A", B.Parent becomes A; a job whose
                // parent is not in the array keeps its Parent unchanged.
                if (job.ParentJobId != null && dict.ContainsKey(job.ParentJobId))
                {
                    job.Parent = dict[job.ParentJobId];
                }
            }
        }

        public static Job[] ExtractJobsWithoutParent(Job[] jobs)
        {
            List<Job> list = new List<Job>();
            foreach (Job job in jobs)
            {
                // Null and empty ParentJobId both count as top level here.
                if (string.IsNullOrEmpty(job.ParentJobId))
                {
                    list.Add(job);
                }
            }
            return list.ToArray();
        }
    }
}
