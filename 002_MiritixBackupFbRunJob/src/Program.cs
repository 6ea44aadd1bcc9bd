/*
 * Runs one job, named by the single command-line argument, in its own process. It initializes the
 * shared services, sends log entries to the database under the job id, runs the job through
 * JobRunner, and releases the database and stops logging whether the job succeeds or throws.
 */
namespace Miritix.Backup.FbRunJob
{
    using System;
    using GalraVex;
    using Miritix.Backup.Core;
    using Miritix.Backup.Core.Servers;

    class Program
    {
        static void Main(string[] args)
        {
            // Any other argument count prints usage and exits before anything is initialized.
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: FbRunJob <job_id>");
                return;
            }

            string jobId = args[0];

            Log.Initialize();
            AppFolders.Initialize();
            Db.Initialize();
            AppOptions.Initialize();

            // Log settings must be set before StartLogging so the start entry goes to this job's
            // log file, under this job's id.
            Log.LogKeyInternal = 0;
            Log.DefaultLogKey = jobId;
            Log.Media = LogMedia.Database;
            Log.StartLogging();
            Log.Debug("FbJobRunner is starting job - " + jobId);

            try
            {
                JobRunner jr = new JobRunner(jobId, null);
                jr.Start();
            }
            catch (Exception ex)
            {
                // Only the exception message and job id are logged, and the process still exits
                // normally.
                Log.Error(ex.Message + ". JobId=" + jobId);
            }
            finally
            {
                Db.DeInitialize();
                Log.StopLogging();

                // Keeps a task-scheduler-started console window open until Enter is pressed, when
                // the options ask for a visible window.
                if (AppOptions.Startup.JobStartupMethod == FbJobStartupMethod.TaskScheduler &&
                    AppOptions.Startup.StartJobWithConsoleWindow)
                {
                    Console.WriteLine("Press Enter to exit");
                    Console.ReadLine();
                }
            }
        }
    }
}
