/*
 * Builds and sends string commands over three kinds of named pipe. Each Create method pairs one
 * command constant with a single string argument, either an id or a message, in a
 * NamedPipeRequest. Each Send method builds such a request and passes it with a pipe name to
 * SendRequestCommand, which returns true only when a reply arrives and its Result is SUCCESS. The
 * stop, is-running and running-count queries go through ExecuteCommandAndGetResponse instead,
 * which returns the whole response or null. Every call creates its own client-role NamedPipeUtil,
 * and no state is kept between calls.
 */
using System;
using GalraVex;


namespace Miritix.Backup.Core.Servers
{
    public class CommandFactory
    {
        /// <summary>
        /// Pipe names are matched as exact strings, so a renamed constant only works if the
        /// listening side uses the same value.
        /// </summary>
        public const string FB_SERVER_PIPE_NAME = "FbServerPipe";               // named pipe for receiving command from client(notifier)
        public const string FB_NOTIFIER_PIPE_NAME = "FbNotiferPipe";            // named pipe for receiving command from server
        /// <summary>
        /// SendAbortJobRequest fills {0} with the job id, so job "42" is reached at
        /// "FbJobRunnerPipe-42", a separate pipe for each job.
        /// </summary>
        public const string FB_JOBRUNNER_PIPE_NAME_PATTERN = "FbJobRunnerPipe-{0}";      // named pipe for contorl a single job when  itis running
        public const string FB_JOB_RUNNER_PROCESS_NAME = "FbRunJob";


        /// <summary>
        /// SendRequestCommand compares a reply's Result to SUCCESS with ordinal, case-sensitive
        /// equality, so "Success" counts as a failure.
        /// </summary>
        public const string SUCCESS = "SUCCESS";
        public const string ERROR = "ERROR";
        public const string YES = "YES";
        public const string NO = "NO";

        #region Command names
        // command names for FB_SERVER_PIPE_NAME
        public const string COMMAND_START_JOB = "START_JOB";
        /// <summary>
        /// The added, modified and deleted commands carry the id of the changed item as their only
        /// argument.
        /// </summary>
        public const string COMMAND_JOB_ADDED = "JOB_ADDED";
        public const string COMMAND_JOB_MODIFIED = "JOB_MODIFIED";
        public const string COMMAND_JOB_DELETED = "JOB_DELETED";
        public const string COMMAND_JOB_GROUP_ADDED = "JOB_GROUP_ADDED";
        public const string COMMAND_JOB_GROUP_MODIFIED = "JOB_GROUP_MODIFIED";
        public const string COMMAND_JOB_GROUP_DELETED = "JOB_GROUP_DELETED";
        public const string COMMAND_LOCATION_ADDED = "LOCATION_ADDED";
        public const string COMMAND_LOCATION_MODIFIED = "LOCATION_MODIFIED";
        public const string COMMAND_LOCATION_DELETED = "LOCATION_DELETED";
        public const string COMMAND_FILTER_ADDED = "FILTER_ADDED";
        public const string COMMAND_FILTER_MODIFIED = "FILTER_MODIFIED";
        public const string COMMAND_FILTER_DELETED = "FILTER_DELETED";
        public const string COMMAND_OPTION_MODIFIED = "OPTION_MODIFIED";

        /// <summary>
        /// These three are sent through ExecuteCommandAndGetResponse, so the caller reads the reply
        /// itself. STOP_SERVER and TOTAL_RUNNING_JOBS carry a null argument.
        /// </summary>
        public const string COMMAND_IS_JOB_RUNNING = "IS_JOB_RUNNING";
        public const string COMMAND_TOTAL_RUNNING_JOBS = "TOTAL_RUNNING_JOBS";
        public const string COMMAND_STOP_SERVER = "STOP_SERVER";

        // command names for FB_JOBRUNNER_PIPE_NAME_PATTERN
        public const string COMMAND_ABORT_JOB = "ABORT_JOB";

        // command names for FB_NOTIFIER_PIPE_NAME
        public const string COMMAND_START_SERVER = "START_SERVER";
        /// <summary>
        /// The error, warning and normal notifications carry free text, while the job started and
        /// job stopped notifications carry a job id.
        /// </summary>
        public const string COMMAND_NOTIFY_ERROR = "NOTIFY_ERROR";
        public const string COMMAND_NOTIFY_WARNING = "NOTIFY_WARNING";
        public const string COMMAND_NOTIFY_NORMAL = "NOTIFY_NORMAL";
        public const string COMMAND_NOTIFY_JOB_STARTED = "NOTIFY_JOB_STARTED";
        public const string COMMAND_NOTIFY_JOB_STOPPED = "NOTIFY_JOB_STOPPED";

        #endregion


        #region command creators

        // create notify commands
        public static NamedPipeRequest CreateNotifyNormalRequest(string msg)
        {
            // Create methods only construct the request, and nothing is sent until it is passed to
            // SendRequestCommand or ExecuteCommandAndGetResponse.
            return new NamedPipeRequest(COMMAND_NOTIFY_NORMAL, msg);
        }
        public static NamedPipeRequest CreateNotifyWarningRequest(string msg)
        {
            return new NamedPipeRequest(COMMAND_NOTIFY_WARNING, msg);
        }
        public static NamedPipeRequest CreateNotifyErrorRequest(string msg)
        {
            return new NamedPipeRequest(COMMAND_NOTIFY_ERROR, msg);
        }
        public static NamedPipeRequest CreateNotifyJobStartedRequest(string jobId)
        {
            return new NamedPipeRequest(COMMAND_NOTIFY_JOB_STARTED, jobId);
        }
        public static NamedPipeRequest CreateNotifyJobStoppedRequest(string jobId)
        {
            return new NamedPipeRequest(COMMAND_NOTIFY_JOB_STOPPED, jobId);
        }

        // create server commands
        public static NamedPipeRequest CreateStartJobRequest(string jobId)
        {
            // START_JOB is sent to the server pipe. ABORT_JOB, created next to it, is sent to the
            // job's own runner pipe instead.
            return new NamedPipeRequest(COMMAND_START_JOB, jobId);
        }
        public static NamedPipeRequest CreateAbortJobRequest(string jobId)
        {
            return new NamedPipeRequest(COMMAND_ABORT_JOB, jobId);
        }

        #endregion

        #region Request Creator

        // Job
        public static NamedPipeRequest CreateJobAddedRequest(string jobId)
        {
            // The Job, JobGroup, Location, Filter and Option creators all follow one pattern: a
            // change command plus the changed item's id, passed through unchanged.
            return new NamedPipeRequest(COMMAND_JOB_ADDED, jobId);
        }
        public static NamedPipeRequest CreateJobModifiedRequest(string jobId)
        {
            return new NamedPipeRequest(COMMAND_JOB_MODIFIED, jobId);
        }
        public static NamedPipeRequest CreateJobDeletedRequest(string jobId)
        {
            return new NamedPipeRequest(COMMAND_JOB_DELETED, jobId);
        }


        // JobGroup
        public static NamedPipeRequest CreateJobGroupAddedRequest(string jobGroupId)
        {
            return new NamedPipeRequest(COMMAND_JOB_GROUP_ADDED, jobGroupId);
        }
        public static NamedPipeRequest CreateJobGroupModifiedRequest(string jobGroupId)
        {
            return new NamedPipeRequest(COMMAND_JOB_GROUP_MODIFIED, jobGroupId);
        }
        public static NamedPipeRequest CreateJobGroupDeletedRequest(string jobGroupId)
        {
            return new NamedPipeRequest(COMMAND_JOB_GROUP_DELETED, jobGroupId);
        }



        // Location
        public static NamedPipeRequest CreateLocationAddedRequest(string locationId)
        {
            return new NamedPipeRequest(COMMAND_LOCATION_ADDED, locationId);
        }
        public static NamedPipeRequest CreateLocationModifiedRequest(string locationId)
        {
            return new NamedPipeRequest(COMMAND_LOCATION_MODIFIED, locationId);
        }
        public static NamedPipeRequest CreateLocationDeletedRequest(string locationId)
        {
            return new NamedPipeRequest(COMMAND_LOCATION_DELETED, locationId);
        }


        // Filter
        public static NamedPipeRequest CreateFilterAddedRequest(string filterId)
        {
            return new NamedPipeRequest(COMMAND_FILTER_ADDED, filterId);
        }
        public static NamedPipeRequest CreateFilterModifiedRequest(string filterId)
        {
            return new NamedPipeRequest(COMMAND_FILTER_MODIFIED, filterId);
        }
        public static NamedPipeRequest CreateFilterDeletedRequest(string filterId)
        {
            return new NamedPipeRequest(COMMAND_FILTER_DELETED, filterId);
        }


        // Option
        public static NamedPipeRequest CreateOptionModifiedRequest(string optionId)
        {
            return new NamedPipeRequest(COMMAND_OPTION_MODIFIED, optionId);
        }

        #endregion


        #region Command Sender



        /// <summary>
        /// Returns false in two cases: no reply string, which is logged as an error, or a reply
        /// whose Result is not exactly SUCCESS, which is not logged. Anything in the reply beyond
        /// Result is discarded.
        /// </summary>
        public static bool SendRequestCommand(string pipeName, NamedPipeRequest request)
        {
            // The client is built inside this call, so nothing about the pipe is kept after it
            // returns.
            NamedPipeUtil pipe = new NamedPipeUtil(pipeName, NamedPipeUtilRole.Client);
            // issue the request
            string responseString = pipe.SendRequestAndGetResponse(request.ToRaw());
            // A null string is the only sign of no reply. It is reported as false without being
            // parsed.
            if (responseString == null)
            {
                Log.Error("rawResponse is null.  could be server not started.");
                return false;
            }
            NamedPipeResponse response = new NamedPipeResponse(responseString);
            // ERROR or any other Result gives false, the same value as no reply, so callers of the
            // Send methods can't tell the two apart.
            if (!response.Result.Equals(SUCCESS))
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Unlike SendRequestCommand, this logs nothing and leaves Result unchecked. A missing
        /// reply comes back as null, which callers must test before reading the response.
        /// </summary>
        public static NamedPipeResponse ExecuteCommandAndGetResponse(string pipeName, NamedPipeRequest request)
        {
            NamedPipeUtil pipe = new NamedPipeUtil(pipeName, NamedPipeUtilRole.Client);
            // issue the request
            string responseString = pipe.SendRequestAndGetResponse(request.ToRaw());
            if (responseString == null)
            {
                return null;
            }
            return new NamedPipeResponse(responseString);
        }
        /// <summary>
        /// All five notify senders target the notifier pipe. A false return covers both a missing
        /// reply and a result other than SUCCESS.
        /// </summary>
        public static bool SendNotifyJobStartedRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_NOTIFIER_PIPE_NAME,
                CommandFactory.CreateNotifyJobStartedRequest(jobId));
        }
        public static bool SendNotifyJobStoppedRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_NOTIFIER_PIPE_NAME,
                CommandFactory.CreateNotifyJobStoppedRequest(jobId));
        }
        public static bool SendNotifyErrorRequest(string message)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_NOTIFIER_PIPE_NAME,
                CommandFactory.CreateNotifyErrorRequest(message));
        }
        public static bool SendNotifyWarningRequest(string message)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_NOTIFIER_PIPE_NAME,
                CommandFactory.CreateNotifyWarningRequest(message));
        }
        public static bool SendNotifyNormalRequest(string message)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_NOTIFIER_PIPE_NAME,
                CommandFactory.CreateNotifyNormalRequest(message));
        }

        /// <summary>
        /// The pipe name is built from the job id, so only that job's runner pipe is addressed. The
        /// same id is also sent as the command argument.
        /// </summary>
        public static bool SendAbortJobRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand( string.Format( CommandFactory.FB_JOBRUNNER_PIPE_NAME_PATTERN, jobId),
                CommandFactory.CreateAbortJobRequest (jobId));
        }

        /// <summary>
        /// Start and every Job, JobGroup, Location, Filter and Option change request below target
        /// the single server pipe.
        /// </summary>
        public static bool SendStartJobRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateStartJobRequest(jobId));
        }

        #region Send Job
        public static bool SendJobAddedRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobAddedRequest(jobId));
        }
        public static bool SendJobModifiedRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobModifiedRequest(jobId));
        }
        public static bool SendJobDeletedRequest(string jobId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobDeletedRequest(jobId));
        }
        #endregion

        #region Send JobGroup
        public static bool SendJobGroupAddedRequest(string jobGroupId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobGroupAddedRequest (jobGroupId));
        }
        public static bool SendJobGroupModifiedRequest(string jobGroupId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobGroupModifiedRequest(jobGroupId));
        }
        public static bool SendJobGroupDeletedRequest(string jobGroupId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
               CommandFactory.CreateJobGroupDeletedRequest(jobGroupId));
        }
        #endregion

        #region Location
        public static bool SendLocationAddedRequest(string locationId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateLocationAddedRequest(locationId));
        }
        public static bool SendLocationModifiedRequest(string locationId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateLocationModifiedRequest(locationId));
        }
        public static bool SendLocationDeletedRequest(string locationId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateLocationDeletedRequest(locationId));
        }
        #endregion

        #region Filter
        public static bool SendFilterAddedRequest(string filterId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateFilterAddedRequest(filterId));
        }
        public static bool SendFilterModifiedRequest(string filterId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateFilterModifiedRequest(filterId));
        }
        public static bool SendFilterDeletedRequest(string filterId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateFilterDeletedRequest(filterId));
        }
        #endregion

        #region Option

        public static bool SendOptionModifiedRequest(string optionId)
        {
            return CommandFactory.SendRequestCommand(CommandFactory.FB_SERVER_PIPE_NAME,
                CommandFactory.CreateOptionModifiedRequest(optionId));
        }
        #endregion

        #region Send Complex Request
        /// <summary>
        /// Sends a null argument, and the caller gets null if no reply arrived.
        /// </summary>
        public static NamedPipeResponse  SendStopServerRequestAndGetResponse()
        {
            return CommandFactory.ExecuteCommandAndGetResponse(CommandFactory.FB_SERVER_PIPE_NAME,
                new NamedPipeRequest(CommandFactory.COMMAND_STOP_SERVER, null));
        }
        /// <summary>
        /// The running state is left in the returned response for the caller to read, and null
        /// means no reply came.
        /// </summary>
        public static NamedPipeResponse SendIsJobRunningRequestAndGetResponse(string jobId)
        {
            return CommandFactory.ExecuteCommandAndGetResponse(CommandFactory.FB_SERVER_PIPE_NAME,
                new NamedPipeRequest(CommandFactory.COMMAND_IS_JOB_RUNNING, jobId));
        }
        public static NamedPipeResponse SendTotalRunningJobsRequestAndGetResponse()
        {
            return CommandFactory.ExecuteCommandAndGetResponse(CommandFactory.FB_SERVER_PIPE_NAME,
                new NamedPipeRequest(CommandFactory.COMMAND_TOTAL_RUNNING_JOBS, null));
        }
        #endregion
        
    }
}
