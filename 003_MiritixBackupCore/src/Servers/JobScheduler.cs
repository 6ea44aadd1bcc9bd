/*
 * Keeps a CronUtil table of job schedules and raises OnSchedule with a job id whenever that job's
 * schedule fires. Start loads all jobs, registers those that are enabled, have scheduling on and
 * have a non-empty schedule string, and then runs cronUtil.start on a worker thread. The job
 * change methods reload a single job under a lock on cronUtil and add or remove its entry. Stop
 * halts cronUtil, interrupts the worker and waits for it. Start must run before any other member,
 * because cronUtil and schedulerThread are only assigned there.
 */
using System;
using System.Collections.Generic;
using GalraVex;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace Miritix.Backup.Core.Servers
{
    public class JobScheduler
    {
        /// <summary>
        /// Keyed by job id. The Add and Remove calls all use jobId as the key.
        /// </summary>
        private CronUtil cronUtil;
        private Thread schedulerThread;
        /// <summary>
        /// Subscribers receive the job id as the single argument.
        /// </summary>
        public event JobSchedulerHandler OnSchedule;

        #region start/stop
        /// <summary>
        /// Only enabled jobs with scheduling enabled and a non-empty schedule string are registered;
        /// the count logged covers just those.
        /// </summary>
        public void Start()
        {
            Log.Debug("Starting scheduler ...");

            cronUtil = new CronUtil();
            // The handler is attached before any schedule is added and before the worker thread
            // starts cronUtil.
            cronUtil.OnSchedule += new CronNotifyHandler(cronUtil_OnSchedule);
            // load schedules
            Log.Debug( string.Format ("Scheduler is loading schedules..." ));
            Job[] jobs = JobFactory.LoadJobsDirect();
            int i = 0;
            foreach (Job job in jobs)
            {
                // The same three-part test appears in JobAdded and JobModified. A job that fails
                // any part is skipped without a log entry.
                if (!job.JobDisabled && job.EnableSchedule && !string.IsNullOrEmpty(job.ScheduleString))
                {
                    cronUtil.Add(job.JobId, job.ScheduleString);
                    i++;
                }
            }
            Log.Debug(string.Format("Total {0} schedules loaded.", i));

            // Start returns without waiting for the worker, which stays inside cronUtil.start
            // until it is interrupted or throws.
            schedulerThread = new Thread(Run);
            schedulerThread.Start();
            Log.Debug("Scheduler started.");
        }

        /// <summary>
        /// key is the id given to cronUtil.Add, which is always a job id here.
        /// </summary>
        private void cronUtil_OnSchedule(string key)
        {
            Log.Debug(string.Format("Job {0} is on schedule.", key));
            EventUtil.FireEventSync(OnSchedule, new object[] { key });
        }

        

        /// <summary>
        /// Calling Stop before Start throws, since cronUtil and schedulerThread are still null.
        /// </summary>
        public void Stop()
        {
            cronUtil.Stop();
            Log.Debug("Scheduler receives STOP command. About to interrupped worker thread...");
            // Thread.Interrupt raises ThreadInterruptedException in the worker only when it is
            // blocked in a wait, sleep or join, or the next time it blocks.
            schedulerThread.Interrupt();

            Log.Debug("Waiting worker thread to stop...");
            // Waits in 100 ms slices and calls Application.DoEvents between them, so a calling UI
            // thread keeps handling messages until the worker leaves Run.
            while (!schedulerThread.Join(100))
            {
                Application.DoEvents();
            }
            Log.Debug("Scheduler stopped.");
        }

        /// <summary>
        /// Both catches let the thread end normally, which is what allows Stop's Join to return. An
        /// interrupt is logged as debug, and anything else is logged as an error.
        /// </summary>
        private void Run()
        {
            try
            {
                cronUtil.start();
            }
            catch (ThreadInterruptedException)
            {
                Log.Debug("Scheduler worker thraed has been interrupped and is about to leave...");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion


        public bool JobAdded(string jobId)
        {
            // Locking on cronUtil serializes the change methods with each other. Before Start it
            // is null, and lock throws ArgumentNullException.
            lock (cronUtil)
            {
                Job job = JobFactory.LoadJobDirect(jobId);
                // Jobs that are disabled or unscheduled are ignored, and the method still returns
                // true.
                if (!job.JobDisabled && job.EnableSchedule && !string.IsNullOrEmpty(job.ScheduleString))
                {
                    Log.Debug(string.Format("Scheduler is loading new schedule for Job: {0}, schedule: {1}.",
                        job.JobId, job.ScheduleString));
                    cronUtil.Add(jobId, job.ScheduleString);
                    Log.Debug("Schedule added.");
                }


            }
            return true;
        }
        public bool JobModified(string jobId)
        {
            lock (cronUtil)
            {
                Job job = JobFactory.LoadJobDirect(jobId);
                // JobModified applies the new schedule string through the same Add call that
                // JobAdded uses.
                if (!job.JobDisabled && job.EnableSchedule && !string.IsNullOrEmpty(job.ScheduleString))
                {
                    Log.Debug(string.Format("Scheduler is modifying schedule for JobId: {0}, new schedule string: {1}.",
                        job.JobId, job.ScheduleString));
                    cronUtil.Add(jobId, job.ScheduleString);
                    Log.Debug("Schedule modified.");
                }
                else
                {
                    // Only the log message depends on this test. For example, EnableSchedule true
                    // with an empty string logs the empty-schedule message, while a disabled job
                    // logs the disabled message.
                    if (job.EnableSchedule && string.IsNullOrEmpty(job.ScheduleString))
                    {
                        Log.Debug(string.Format(
                            "Scheduler is removing schedule from scheduler because schedule string is empty. JodId: {0}",
                            job.JobId));
                    }
                    else
                    {
                        Log.Debug(string.Format(
                            "Scheduler is removing schedule from schedueler because it is disabled. JodID: {0}.",
                            job.JobId));
                    }
                    // Reached when the job or its scheduling is disabled or the schedule string is
                    // empty; each case removes the entry.
                    cronUtil.Remove(jobId);
                    Log.Debug("Schedule removed.");
                }
            }
            return true;
        }
        public bool JobDeleted(string jobId)
        {
            lock (cronUtil)
            {
                Log.Debug(string.Format(
                    "Scheduler is removing schedule from schedueler because job is deleted. JodID: {0}.",
                    jobId));
                // The job is not loaded here, so removal does not depend on the job's record still
                // being readable.
                cronUtil.Remove(jobId);
                Log.Debug("Schedule removed.");
            }
            return true;
        }
        public bool JobGroupAdded(string jobGroupId)
        {
            throw new Exception("[JobScheduler] Not implemented yet");
        }
        public bool JobGroupModified(string jobGroupId)
        {
            throw new Exception("[JobScheduler] Not implemented yet");
        }
        public bool JobGroupDeleted(string jobGroupId)
        {
            throw new Exception("[JobScheduler] Not implemented yet");
        }
        /// <summary>
        /// Location, filter and option changes leave the schedules untouched and report success.
        /// </summary>
        public bool LocationAdded(string locationId)
        {
            return true;
        }
        public bool LocationModified(string locationId)
        {
            return true;
        }
        public bool LocationDeleted(string locationId)
        {
            return true;
        }
        public bool FilterAdded(string filterId)
        {
            return true;
        }
        public bool FilterModified(string filterId)
        {
            return true;
        }
        public bool FilterDeleted(string filterId)
        {
            return true;
        }
        public bool OptionModified(string optionId)
        {
            return true;
        }

    }
}
