/*
 * Runs one job in this process and records its outcome. Start takes a named mutex keyed by JobId,
 * so a second runner for the same job fails. It then tells the server the job started and opens a
 * named pipe that accepts abort requests. Next it runs the job through StartInternal, which saves
 * a JobStat. Finally it stops the pipe, tells the server the job stopped, and releases the mutex.
 * Abort reaches the job only through HandleRequest on that pipe.
 */
using System;
using System.Threading;
using GalraVex;
using System.Windows.Forms;

namespace Miritix.Backup.Core.Servers
{
    public class JobRunner
    {
        /// <summary>
        /// Returns the current JobId, so log entries are keyed by job.
        /// </summary>
        protected LogKeyProc LogKey;
        Control EventReceiverControl;
        public string JobId;
        Job job;
        NamedPipeUtil JobRunnerPipeUtil;
        /// <summary>
        /// Kept private so every runner is built with a job id and a receiving control.
        /// </summary>
        private JobRunner()
        {

        }
        public JobRunner(string jobId, Control eventReceiverControl)
        {
            EventReceiverControl = eventReceiverControl;
            JobId = jobId;
            LogKey = () => JobId;
        }

        private void StartInternal()
        {
            Log.Enter();
            job = JobFactory.LoadJobDirect(JobId);
            if (job != null)
            {
                DateTime start = DateTime.Now;
                JobResult jr = JobResult.Unknown;
                // Only a thread interrupt is turned into Aborted. Any other exception leaves
                // StartInternal before a JobStat is saved.
                try
                {
                    jr = job.Start();
                }
                catch (ThreadInterruptedException)
                {
                    jr = JobResult.Aborted;
                }
                JobStat stat = new JobStat();
                stat.JobId = job.JobId;
                stat.StartTime = start;
                stat.EndTime = DateTime.Now;
                stat.JobResult = jr;
                // Success resets the failure streak. Any other result, including Aborted and
                // Unknown, extends it: a previous count of 2 becomes 3, and a job with no previous
                // stat starts at 1.
                if (jr == JobResult.Succeed)
                {
                    stat.ContinuedFailCount = 0;
                }
                else
                {
                    if (job.LastStat != null)
                    {
                        stat.ContinuedFailCount = job.LastStat.ContinuedFailCount + 1;
                    }
                    else
                    {
                        stat.ContinuedFailCount = 1;
                    }
                }
                JobFactory.AddJobStat(stat);

                // A job scheduled to run once has its schedule turned off after it runs, and that
                // change is saved and handed to the server's scheduler. The instance this process
                // caches (the job list's) is the one changed, saved on the receiving control's thread.
                if (job.EnableSchedule && job.ScheduleRunOnce)
                {
                    Job saved = JobFactory.LoadJob(JobId) ?? job;
                    saved.EnableSchedule = false;
                    EventUtil.FireEventSync(EventReceiverControl, new JobFactoryHandler(JobFactory.UpdateJob), saved);
                    CommandFactory.SendJobModifiedRequest(job.JobId);
                }

            }
            else
            {
                // Start's finally blocks still stop the pipe and send the stopped notice.
                throw new Exception("Job not found.");
            }
        }

        public void Start()
        {
            Log.Enter();
            Mutex mutex;
            bool createdNew = false;

            // The mutex is named by JobId and requested as initially owned. When createdNew is
            // false, this runner does not own it, and the run is refused.
            mutex = new Mutex(true, JobId, out createdNew);
            if (createdNew == false)
            {
                string msg = "Another instances of this job is running. JobId:" + JobId;
                Log.Error(msg);
                throw new Exception(msg);
            }

            Log.Normal(JobId, "Job is about to be started...");
            // The mutex is released before throwing, and the pipe has not been opened yet.
            if (!CommandFactory.SendNotifyJobStartedRequest(JobId))
            {
                string msg = "unable to notify job started: JobId:" + JobId;
                Log.Error(msg);
                mutex.ReleaseMutex();
                mutex.Close();
                throw new Exception(msg);
            }
            // The JobId is part of the pipe name, so each running job listens on its own pipe.
            JobRunnerPipeUtil = new NamedPipeUtil(
                string.Format("FbJobRunnerPipe-{0}", JobId),
                NamedPipeUtilRole.Server);
            JobRunnerPipeUtil.HandleRequestProc = new NamedPipeUtilRequestHandler(HandleRequest);
            JobRunnerPipeUtil.Start();

            // The inner finally stops the pipe and sends the stopped notice even when the job
            // throws. If that notice fails, its exception replaces the job's exception. The outer
            // finally releases the mutex either way.
            try
            {
                try
                {
                    StartInternal();
                }
                finally
                {

                    JobRunnerPipeUtil.Stop();
                    if (!CommandFactory.SendNotifyJobStoppedRequest(JobId))
                    {
                        string msg = "[JobRunner] unable to notify job stopped";
                        Log.Error(msg);
                        throw new Exception(msg);
                    }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Does nothing until StartInternal has loaded the job.
        /// </summary>
        private void Abort()
        {
            Log.Enter();
            if (job != null)
            {
                job.Abort();
            }
        }

        /// <summary>
        /// Only ABORT_JOB is handled, and its data must equal this runner's JobId; a mismatch gets
        /// "ERROR" with a message. Any other command gets a response with a null result and a null
        /// exception text.
        /// </summary>
        private string HandleRequest(string rawRequest)
        {
            NamedPipeRequest req = new NamedPipeRequest(rawRequest);
            string resultString = null;
            string exceptionString = null;
            if (req.Command.Equals("ABORT_JOB"))
            {
                if (req.Data.Equals(this.JobId))
                {
                    this.Abort();
                    resultString = "SUCCESS";
                }
                else
                {
                    string msg = "request sent to wrong pipe. recieved jobid=" + req.Data + " expecting jobid:" + this.JobId;
                    resultString = "ERROR";
                    exceptionString = msg;
                    Log.Error(LogKey,msg);
                }
            }
            NamedPipeResponse resp = new NamedPipeResponse(resultString, exceptionString);
            return resp.ToRaw();
        }
    }
}
