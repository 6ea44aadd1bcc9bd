/*
 * Starts jobs and answers commands over the named pipe "FbServerPipe", running each job either on
 * a worker thread through JobRunner or as a child FbRunJob.exe process, depending on
 * AppOptions.Startup.JobStartupMethod. Jobs start from two places: the JobScheduler's OnSchedule
 * event, or a START_JOB pipe request; both go through StartJob. Running jobs are tracked in two
 * dictionaries keyed by job id. Each access to them takes a lock on the dictionary itself, and an
 * entry stays from reservation until the job's worker thread ends. The dictionaries are created
 * only by Start, so the job methods assume Start has run. The static IsJobRunning and RunningJobs
 * are client-side helpers that query a running server through CommandFactory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using GalraVex;
using Miritix.CrossDb;

namespace Miritix.Backup.Core.Servers
{
    public class FbServer
    {
        public const string DEFAULT_LOGKEY = "Server";
        /// <summary>
        /// Created in the constructor, but only started by Start; each OnSchedule event it raises
        /// starts a job.
        /// </summary>
        JobScheduler Scheduler;
        /// <summary>
        /// Handed to every JobRunner created in thread mode; not used in process mode.
        /// </summary>
        Control EventReceiverControl = null;
        /// <summary>
        /// Maps a job id to the thread running it, or to null while the job is reserved but its
        /// thread has not yet registered. The dictionary also serves as its own lock object.
        /// </summary>
        Dictionary<string, Thread> dictRunningJobThreads = null;
        /// <summary>
        /// Maps a job id to its FbRunJob.exe process, or to null while the process is not started
        /// yet. The worker thread's finally block removes the entry, so any key present means the
        /// job is pending or running.
        /// </summary>
        Dictionary<string, Process> dictRunningJobProcesses = null;
        NamedPipeUtil ServerPipeUtil;
        /// <summary>
        /// Set true as the last step of Start and false as the last step of Stop; Start, Stop and
        /// StopRunningJobs check it first.
        /// </summary>
        public bool Running = false;



        /// <summary>
        /// Only wires the scheduler's event here; nothing runs until Start is called.
        /// </summary>
        public FbServer(Control eventReceiverControl)
        {
            EventReceiverControl = eventReceiverControl;
            
            Scheduler = new JobScheduler();
            Scheduler.OnSchedule += new JobSchedulerHandler(Scheduler_OnSchedule);
        }

        /// <summary>
        /// The bool from StartJob is discarded, so a scheduled start of a job that is still running
        /// only produces the warning that StartJob logs and sends.
        /// </summary>
        void Scheduler_OnSchedule(string jobId)
        {
            StartJob(jobId);

        }

        public void Start()
        {
            if (Running)
            {
                throw new Exception("server has already started and thus cannot be started again");
            }

            // New dictionaries are made before the pipe and scheduler start, because both of their
            // handlers use them at once. Any entries left from an earlier run are dropped.
            dictRunningJobThreads = new Dictionary<string, Thread>();
            dictRunningJobProcesses = new Dictionary<string, Process>();

            //start serverpipe server
            ServerPipeUtil = new NamedPipeUtil("FbServerPipe", NamedPipeUtilRole.Server);
            // HandleRequestProc builds the reply text; the AfterRequestHandled handler is where
            // actions that must follow the reply are placed.
            ServerPipeUtil.HandleRequestProc = HandleRequest;
            ServerPipeUtil.AfterRequestHandled += new NamedPipeUtilAfterRequestHandledHandler(ServerPipeUtil_AfterRequestHandled);
            ServerPipeUtil.Start();

            //start scheduler
            Scheduler.Start();


            Running = true;
        }

        /// <summary>
        /// Receives only the raw text, so the request is parsed again here. STOP_SERVER is the only
        /// command acted on.
        /// </summary>
        void ServerPipeUtil_AfterRequestHandled(string rawRequest)
        {
            NamedPipeRequest req = new NamedPipeRequest(rawRequest);
            if (req.Command.Equals("STOP_SERVER"))
            {
                Stop();
            }
        }

        /// <summary>
        /// Order matters: the scheduler and pipe stop first so no new jobs start while running ones
        /// are being stopped. Running is cleared last because StopRunningJobs throws once it is
        /// false.
        /// </summary>
        void Stop()
        {
            if (!Running)
            {
                throw new Exception("server not started yet");
            }

            
            Scheduler.Stop();
            ServerPipeUtil.Stop();

            StopRunningJobs();
            
            Running = false;
        }


        /// <summary>
        /// Works in two phases for whichever startup mode is configured. First it signals every
        /// registered job while holding the lock, copying each one into a local dictionary. Then it
        /// waits for each copied job outside the lock. The wait must happen outside the lock
        /// because each job's finally block takes the same lock to remove its entry. The call
        /// returns only when every signalled job has ended.
        /// </summary>
        public void StopRunningJobs()
        {
            if (!Running)
            {
                throw new Exception("server not started yet");
            }

            if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Thread)
            {
                // A snapshot of the jobs to wait on; entries still null are left out, so a job
                // that registers after this point is not waited for.
                Dictionary<string, Thread> dictToBeStoppedThreads = new Dictionary<string, Thread>();
                lock (dictRunningJobThreads)
                {
                    foreach (string key in dictRunningJobThreads.Keys)
                    {
                        Thread thd = dictRunningJobThreads[key];
                        // A null entry is a job whose thread has not registered itself yet.
                        if (thd == null)
                        {
                            continue;
                        }
                        Log.Debug("[FbServer] Interruppting thread. JobId=" + key);
                        // Interrupt wakes the thread only if it is blocked in a wait, sleep or
                        // join, or when it next enters one. A thread that never blocks is handled
                        // by the Abort below.
                        thd.Interrupt();
                        dictToBeStoppedThreads.Add(key, thd);
                    }
                }

                Log.Debug("[FbServer] Waiting job threads to stop. total:" + dictToBeStoppedThreads.Count + " threads still running");
                foreach (string jobid in dictToBeStoppedThreads.Keys)
                {
                    Thread thd = dictToBeStoppedThreads[jobid];

                    Log.Debug("[FbServer] waiting interruppted thread to be stop. jobId=" + jobid);
                    // Each thread gets 100 ms to end after the interrupt. If it is still alive, it
                    // is aborted and then polled every 100 ms, with window messages pumped, until
                    // it finishes. Example: a job busy in a loop that never sleeps is aborted
                    // after about 100 ms.
                    if (!thd.Join(100))
                    {
                        // Abort raises ThreadAbortException inside the job thread, so its finally
                        // block still runs and removes the dictionary entry.
                        thd.Abort();
                        while (!thd.Join(100))
                        {
                            Application.DoEvents();
                        }
                    }
                    Log.Debug("[FbServer] one of running jobs has stopped");
                }
                Log.Debug("[FbServer] All job threads stopped");
            }
            else if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Utility)
            {

                Dictionary<string, Process> dictToBeStoppedProcesses = new Dictionary<string, Process>();
                lock (dictRunningJobProcesses)
                {
                    foreach (string key in dictRunningJobProcesses.Keys)
                    {
                        Process pc = dictRunningJobProcesses[key];
                        // A null entry is a job whose process is not started yet.
                        if (pc == null)
                        {
                            continue;
                        }
                        Log.Debug("[FbServer] killing process. JobId=" + key);
                        try
                        {
                            // Kill ends only the FbRunJob.exe process itself, not any processes it
                            // started.
                            pc.Kill();
                        }
                        catch (InvalidOperationException)
                        {
                            // The process has just exited and its watcher has not removed it yet.
                        }
                        dictToBeStoppedProcesses.Add(key, pc);
                    }
                }

                Log.Debug("[FbServer] Waiting job processs to stop. total:" + dictRunningJobProcesses.Count + " processes still running");
                foreach (string jobid in dictToBeStoppedProcesses.Keys)
                {
                    Process pc = dictToBeStoppedProcesses[jobid];
                    Log.Debug("[FbServer] waiting interruppted thread to be stop. jobId=" + jobid);
                    
                    // Polls every 100 ms and pumps messages instead of blocking, so the UI thread
                    // stays responsive while killed processes exit.
                    // A process that its watcher saw exit is disposed, and then HasExited throws.
                    try
                    {
                        while (!pc.HasExited)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                        
                    Log.Debug("[FbServer] one of running jobs process has stopped");
                }
                Log.Debug("[FbServer] All job processes stopped");
            }
            else
            {
                // Any startup method other than Thread or Utility is rejected here, just as it is
                // in StartJob, IsRunning and TotalRunningJobs.
                throw new Exception("unsupported job startup method" + AppOptions.Startup.JobStartupMethod.ToString());
            }

            
        }

        /// <summary>
        /// Matches the command with case-sensitive ordinal Equals. Any unknown command becomes
        /// "ERROR". Command-specific handlers receive req.Data as the id of the changed item. Each
        /// handler's string is wrapped in a one-argument NamedPipeResponse and converted with ToRaw
        /// before it is returned to the pipe.
        /// </summary>
        string HandleRequest(string rawRequest)
        {
           
            NamedPipeRequest req = new NamedPipeRequest(rawRequest);

            string res = null;
            if (req.Command.Equals("STOP_SERVER"))
            {
                res = HandleStopServer();
            }
            else if (req.Command.Equals("START_JOB"))
            {
                res = HandleStartJob(req.Command, req.Data);
            }
            else if (req.Command.Equals("IS_JOB_RUNNING"))
            {
                res = HandleIsJobRunning(req.Data);
            }
            else if (req.Command.Equals("TOTAL_RUNNING_JOBS"))
            {
                res = HandleTotalRunningJobs();
            }
            else if (req.Command.Equals("JOB_ADDED") || req.Command.Equals("JOB_MODIFIED") || req.Command.Equals("JOB_DELETED"))
            {
                res = HandleJobAddedModifiedDeleted(req.Command, req.Data);
            }
            else if (req.Command.Equals("JOB_GROUP_ADDED") || req.Command.Equals("JOB_GROUP_MODIFIED") || req.Command.Equals("JOB_GROUP_DELETED"))
            {
                res = HandleJobGroupAddedModifiedDeleted(req.Command, req.Data);
            }
            else if (req.Command.Equals("LOCATION_ADDED") || req.Command.Equals("LOCATION_MODIFIED") || req.Command.Equals("LOCATION_DELETED"))
            {
                res = HandleLocationAddedModifiedDeleted(req.Command, req.Data);
            }
            else if (req.Command.Equals("FILTER_ADDED") || req.Command.Equals("FILTER_MODIFIED") || req.Command.Equals("FILTER_DELETED"))
            {
                res = HandleFilterAddedModifiedDeleted(req.Command, req.Data);
            }
            else if (req.Command.Equals("OPTION_MODIFIED"))
            {
                res = HandleOptionModified(req.Command, req.Data);
            }
            else
            {
                res = "ERROR";
            }

            NamedPipeResponse resp = new NamedPipeResponse(res);
            return resp.ToRaw();
        }

        /// <summary>
        /// Returns false, and sends a warning, only when the job id already has an entry. Otherwise
        /// it reserves the id, launches a worker thread and returns true at once, so true means
        /// "launched", not "succeeded". The "about to start" notice goes out before the duplicate
        /// check, so it is sent even for rejected starts. In both modes the worker thread holds the
        /// entry until the job has finished.
        /// </summary>
        bool StartJob(string jobId)
        {
            
            CommandFactory.SendNotifyNormalRequest("Server is about to start job : " + jobId);

            Log.Normal("Server is about to start job. JobId: " + jobId);

            if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Thread)
            {
                // The entry is made under the same lock as the check, so of two starts of the same
                // job arriving close together only the first passes; it stays null until the new
                // thread registers itself.
                lock (dictRunningJobThreads)
                {
                    if (dictRunningJobThreads.ContainsKey(jobId))
                    {
                        string msg = "Job is still running and cannot be started until stopped. JobId : " + jobId;
                        Log.Warning(msg);
                        CommandFactory.SendNotifyWarningRequest(msg);
                        return false;
                    }
                    dictRunningJobThreads[jobId] = null;
                }

                System.Threading.ThreadStart delRunJob = delegate()
                {

                    // The thread registers itself once it runs, in place of the null entry.
                    lock (dictRunningJobThreads)
                    {
                        dictRunningJobThreads[jobId] = Thread.CurrentThread;
                    }

                    try
                    {
                        // JobRunner.Start runs on this worker thread, so the job id stays
                        // registered until it returns. Exceptions are only logged, because the
                        // caller was already given true.
                        JobRunner jr = new JobRunner(jobId, EventReceiverControl);
                        jr.Start();
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                    }
                    finally
                    {
                        // Runs on a normal return, an exception, an interrupt or an abort, so the
                        // id is freed and the same job can be started again.
                        lock (dictRunningJobThreads)
                        {
                            dictRunningJobThreads.Remove(jobId);
                        }
                    }
                };

                // A new Thread is a foreground thread by default, so a running job keeps the host
                // process alive until it ends.
                System.Threading.Thread t = new System.Threading.Thread(delRunJob);
                t.Start();

                return true;
            }
            else if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Utility)
            {


                lock (dictRunningJobProcesses)
                {
                    if (dictRunningJobProcesses.ContainsKey(jobId))
                    {
                        string msg = "Job is still running and cannot be started until stopped. JobId : " + jobId;
                        Log.Warning(msg);
                        CommandFactory.SendNotifyWarningRequest(msg);
                        return false;
                    }
                    // The entry is made under the same lock as the check, so of two starts of the
                    // same job arriving close together only the first passes; it stays null until
                    // the thread below has started the process.
                    dictRunningJobProcesses[jobId] = null;
                }

                System.Threading.ThreadStart runJob = delegate()
                    {
                        try
                        {
                            // The window option is read when each job starts, so a change to it
                            // affects only later jobs.
                            bool startWithWindow = AppOptions.Startup.StartJobWithConsoleWindow;
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.FileName = "FbRunJob.exe";
                            // Wraps the job id in double quotes and backslash-escapes any quotes
                            // inside it. Example: ab"c becomes the argument "ab\"c".
                            startInfo.Arguments = "\"" + jobId.Replace("\"", "\\\"") + "\"";
                            startInfo.CreateNoWindow = !startWithWindow;
                            // With a window, the shell launches the process. Without one, the
                            // process is created directly with CreateNoWindow; that flag is only
                            // honoured when UseShellExecute is false.
                            startInfo.UseShellExecute = startWithWindow;

                            //add to dictionary

                            Process process = null;
                            // Starting the process and registering it under one lock means
                            // StopRunningJobs cannot snapshot the dictionary between the two steps
                            // and miss a freshly started process.
                            lock (dictRunningJobProcesses)
                            {
                                // Process.Start returns null when no new process was started. If
                                // FbRunJob.exe cannot be launched, it throws instead; that
                                // exception is logged below, and the finally block frees the id.
                                process = Process.Start(startInfo);
                                if (process != null)
                                {
                                    dictRunningJobProcesses[jobId] = process;
                                }
                            }

                            if (process != null)
                            {
                                Log.Debug("FbJobRunner Started. Process ID=" + process.Id);

                                // Blocking this worker thread until the child exits is what keeps
                                // the job id registered for IsRunning and TotalRunningJobs. The
                                // process is disposed after it exits.
                                process.WaitForExit();
                                process.Dispose();
                            }
                            else
                            {
                                string emsg = "Unable to start FbJobRunner for jobid=" + jobId;
                                Log.Error(emsg);
                                CommandFactory.SendNotifyErrorRequest(emsg);

                            }
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                        finally
                        {
                            //remove from proc
                            lock (dictRunningJobProcesses)
                            {
                                // Removes the id after a normal exit, a kill, a failed start or an
                                // exception alike.
                                dictRunningJobProcesses.Remove(jobId);
                            }
                        }
                    };

                System.Threading.Thread th = new System.Threading.Thread(runJob);

                th.Start();

                return true;

                

            }
            else
            {
                throw new Exception("unsupported job startup method" + AppOptions.Startup.JobStartupMethod.ToString());
            }


        }

        /// <summary>
        /// The bool from StartJob is ignored, so a rejected duplicate start still answers SUCCESS.
        /// Only an exception produces ERROR, with its message as the data.
        /// </summary>
        string HandleStartJob(string command, string jobId)
        {
            try
            {
                StartJob(jobId);
                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Db.RefreshJob runs before the scheduler is told of the change, whichever of the three
        /// commands arrived. Any exception from either step becomes an ERROR reply carrying its
        /// message. HandleRequest routes only the three job commands here, so the final else is
        /// reached only by another caller.
        /// </summary>
        string HandleJobAddedModifiedDeleted(string command, string jobId)
        {
            try
            {
                Db.RefreshJob();

                if (command.Equals("JOB_ADDED"))
                {
                    Scheduler.JobAdded(jobId);
                }
                else if (command.Equals("JOB_MODIFIED"))
                {
                    Scheduler.JobModified(jobId);
                }
                else if (command.Equals("JOB_DELETED"))
                {
                    Scheduler.JobDeleted(jobId);
                }
                else
                {
                    throw new Exception("Not a job added/modified/deleted command! Check if calling wrong method");
                }

                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Same pattern as the job handler: Db.RefreshJobGroup runs first, then the matching
        /// scheduler call is made; exceptions become an ERROR reply.
        /// </summary>
        string HandleJobGroupAddedModifiedDeleted(string command, string jobGroupId)
        {
            try
            {
                Db.RefreshJobGroup();

                if (command.Equals("JOB_GROUP_ADDED"))
                {
                    Scheduler.JobGroupAdded(jobGroupId);
                }
                else if (command.Equals("JOB_GROUP_MODIFIED"))
                {
                    Scheduler.JobGroupModified(jobGroupId);
                }
                else if (command.Equals("JOB_GROUP_DELETED"))
                {
                    Scheduler.JobGroupDeleted(jobGroupId);
                }
                else
                {
                    throw new Exception("Not a job group added/modified/deleted command! Check if calling wrong method");
                }

                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Same pattern: Db.RefreshLocation runs first, then the location change goes to the
        /// scheduler.
        /// </summary>
        string HandleLocationAddedModifiedDeleted(string command, string locationId)
        {
            try
            {
                Db.RefreshLocation();

                if (command.Equals("LOCATION_ADDED"))
                {
                    Scheduler.LocationAdded(locationId);
                }
                else if (command.Equals("LOCATION_MODIFIED"))
                {
                    Scheduler.LocationModified(locationId);
                }
                else if (command.Equals("LOCATION_DELETED"))
                {
                    Scheduler.LocationDeleted(locationId);
                }
                else
                {
                    throw new Exception("Not a location added/modified/deleted command! Check if calling wrong method");
                }

                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Same pattern: Db.RefreshFilter runs first, then the filter change goes to the scheduler.
        /// </summary>
        string HandleFilterAddedModifiedDeleted(string command, string filterId)
        {
            try
            {
                Db.RefreshFilter();

                if (command.Equals("FILTER_ADDED"))
                {
                    Scheduler.FilterAdded(filterId);
                }
                else if (command.Equals("FILTER_MODIFIED"))
                {
                    Scheduler.FilterModified(filterId);
                }
                else if (command.Equals("FILTER_DELETED"))
                {
                    Scheduler.FilterDeleted(filterId);
                }
                else
                {
                    throw new Exception("Not a filter added/modified/deleted command! Check if calling wrong method");
                }

                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Only one command reaches this handler, so the command argument is not checked; the
        /// option id is passed to the scheduler after Db.RefreshOption.
        /// </summary>
        string HandleOptionModified(string command, string optionId)
        {
            try
            {
                Db.RefreshOption();

                Scheduler.OptionModified(optionId);

                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Answers SUCCESS with "YES" or "NO" as the data; the static IsJobRunning accepts exactly
        /// these two strings.
        /// </summary>
        string HandleIsJobRunning(string jobId)
        {
            try
            {
                bool run = IsRunning(jobId);
                string runs = null;
                if (run)
                {
                    runs = "YES";
                }
                else
                {
                    runs = "NO";
                }

                NamedPipeResponse response = new NamedPipeResponse("SUCCESS", runs);
                return response.ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// The count is sent as a decimal string, which RunningJobs parses with Convert.ToInt32.
        /// </summary>
        string HandleTotalRunningJobs()
        {
            try
            {
                
                int total = TotalRunningJobs();
                
                string runs = total.ToString();

                NamedPipeResponse response = new NamedPipeResponse("SUCCESS", runs);
                return response.ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Only acknowledges; the actual stop happens in ServerPipeUtil_AfterRequestHandled after
        /// this reply is sent.
        /// </summary>
        string HandleStopServer()
        {
            try
            {
                return new NamedPipeResponse("SUCCESS", null).ToRaw();
            }
            catch (Exception ex)
            {
                return new NamedPipeResponse("ERROR", ex.Message).ToRaw();
            }
        }

        /// <summary>
        /// Also true for a job that is only reserved, whose entry is still null. The result stays
        /// true until the worker thread's finally block removes the entry.
        /// </summary>
        bool IsRunning(string jobId)
        {
            if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Thread)
            {
                lock (dictRunningJobThreads)
                {
                    return dictRunningJobThreads.ContainsKey(jobId);
                }
            }
            else if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Utility)
            {
                lock (dictRunningJobProcesses)
                {
                    return dictRunningJobProcesses.ContainsKey(jobId);
                }

            }
            else
            {
                throw new Exception("unsupported job startup method" + AppOptions.Startup.JobStartupMethod.ToString());
            }
        }

        /// <summary>
        /// The count includes reserved entries whose thread or process has not yet started.
        /// </summary>
        int TotalRunningJobs()
        {
            if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Thread)
            {
                lock (dictRunningJobThreads)
                {
                    return dictRunningJobThreads.Count;
                }
            }
            else if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.Utility)
            {
                lock (dictRunningJobProcesses)
                {
                    return dictRunningJobProcesses.Count;
                }

            }
            else
            {
                throw new Exception("unsupported job startup method" + AppOptions.Startup.JobStartupMethod.ToString());
            }
        }

        /// <summary>
        /// Runs in the client, not the server. A null response means the server gave no reply. A
        /// SUCCESS result must carry exactly "YES" or "NO"; any other data throws. A non-SUCCESS
        /// result throws with Data as the error message.
        /// </summary>
        public static bool IsJobRunning(string jobId)
        {
            NamedPipeResponse resp = CommandFactory.SendIsJobRunningRequestAndGetResponse(jobId);

            if (resp == null)
            {
                throw new Exception("Error while getting IsJobRunning. Server not responding.");
            }

            if (resp.Result.Equals("SUCCESS"))
            {
                if (resp.Data.Equals("YES"))
                {
                    return true;
                }
                else if (resp.Data.Equals("NO"))
                {
                    return false;
                }
                else
                {
                    throw new Exception("unexpected returned data:" + resp.Data);
                }
            }
            else
            {
                throw new Exception("Error while getting IsJobRunning. Message: " + resp.Data);
            }
        }

        /// <summary>
        /// Client-side counterpart of HandleTotalRunningJobs. Example: data "3" returns 3.
        /// Non-numeric data makes Convert.ToInt32 throw FormatException, and a non-SUCCESS result
        /// throws with Data as the message.
        /// </summary>
        public static int RunningJobs()
        {
            NamedPipeResponse resp = CommandFactory.SendTotalRunningJobsRequestAndGetResponse();

            if (resp == null)
            {
                throw new Exception("Error while getting TotalRunningJobs. Server not responding.");
            }

            if (resp.Result.Equals("SUCCESS"))
            {
                return Convert.ToInt32(resp.Data);
            }
            else
            {
                throw new Exception("Error while getting TotalRunningJobs. Message: " + resp.Data);
            }
        }
    

    }
}
