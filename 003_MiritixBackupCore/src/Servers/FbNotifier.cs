/*
 * Runs a named-pipe server on "FbNotiferPipe" that takes notice commands from another process,
 * passes the matching event and the receiver control to EventUtil.FireEvent, and answers each
 * request with a status response. Start subscribes this class's own handlers before starting the
 * pipe: normal, warning and error notices are appended to a message list guarded by a lock on the
 * list itself, and job start or stop notices open a tray form when the control is hidden and the
 * matching option is on. Messages hands out a copy of the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GalraVex;
using NorreLix;

namespace Miritix.Backup.Core.Servers
{
    public class FbNotifier
    {
        private List<FbNotifierMessage> listReceivedMessages;

        public List<FbNotifierMessage> Messages
        {
            get
            {
                lock (listReceivedMessages)
                {
                    // A copy, so callers can enumerate it while pipe requests keep adding
                    // messages.
                    return new List<FbNotifierMessage>(listReceivedMessages);
                }
            }
        }

        public event FbNotifierJobHandler OnJobStarted;
        public event FbNotifierJobHandler OnJobStopped;

        public event FbNotifierMessageHandler OnErrorMessage;
        public event FbNotifierMessageHandler OnWarningMessage;
        public event FbNotifierMessageHandler OnNormalMessage;

        private Control EventReceiverControl;
        private NamedPipeUtil NotifierPipeUtil;

        /// <summary>
        /// Leaves the list null; only the control-taking constructor makes a working instance.
        /// </summary>
        private FbNotifier()
        {

        }

        public FbNotifier(Control eventReceiverControl)
        {
            this.EventReceiverControl = eventReceiverControl;
            listReceivedMessages = new List<FbNotifierMessage>();
        }

        /// <summary>
        /// Each call subscribes the handlers again and creates a new pipe, so two Start calls store
        /// every message twice.
        /// </summary>
        public void Start()
        {
            NotifierPipeUtil = new NamedPipeUtil("FbNotiferPipe", NamedPipeUtilRole.SERVER);
            // Set before the pipe starts, so no request can arrive without a handler.
            NotifierPipeUtil.HandleRequestProc = HandleRequest;
            OnErrorMessage += FbNotifier_OnNormalWarningErrorMessage;
            OnWarningMessage += FbNotifier_OnNormalWarningErrorMessage;
            OnNormalMessage += FbNotifier_OnNormalWarningErrorMessage;
            OnJobStarted += FbNotifier_OnJobStarted;
            OnJobStopped += FbNotifier_OnJobStopped;
            NotifierPipeUtil.Start();
        }

        private void FbNotifier_OnNormalWarningErrorMessage(string messageType, string message)
        {
            
            FbNotifierMessage notifierMessage = new FbNotifierMessage();
            notifierMessage.Message = message;
            notifierMessage.MessageType = messageType;
            // Time of handling here, not of sending.
            notifierMessage.ReceivedTime = DateTime.Now;

            lock (listReceivedMessages)
            {
                listReceivedMessages.Add(notifierMessage);
            }


        }

        /// <summary>
        /// Throws NullReferenceException before Start. The event subscriptions remain.
        /// </summary>
        public void Stop()
        {
            NotifierPipeUtil.Stop();
        }

        /// <summary>
        /// Commands match by case-sensitive ordinal equality. An unknown command or an exception
        /// from a handler gives status "ERROR" with the text logged and returned. The request is
        /// parsed outside the try, so a parse failure propagates to the pipe code.
        /// </summary>
        private string HandleRequest(string rawRequest)
        {
            NamedPipeRequest request = new NamedPipeRequest(rawRequest);
            string status = null;
            string error = null;
            try
            {
                if (request.Command.Equals("NOTIFY_NORMAL"))
                {
                    string message = request.Data;

                    // The command name is passed along and becomes the stored MessageType.
                    EventUtil.FireEvent(this.EventReceiverControl, OnNormalMessage, new object[] { "NOTIFY_NORMAL", message });
                    status = "SUCCESS";
                }
                else if (request.Command.Equals("NOTIFY_WARNING"))
                {
                    string message = request.Data;

                    EventUtil.FireEvent(this.EventReceiverControl, OnWarningMessage, new object[] { "NOTIFY_WARNING", message });
                    status = "SUCCESS";
                }
                else if (request.Command.Equals("NOTIFY_ERROR"))
                {
                    string message = request.Data;

                    EventUtil.FireEvent(this.EventReceiverControl, OnErrorMessage, new object[] { "NOTIFY_ERROR", message });
                    status = "SUCCESS";
                }
                else if (request.Command.Equals("NOTIFY_JOB_STARTED"))
                {
                    string jobId = request.Data;

                    EventUtil.FireEvent(this.EventReceiverControl, OnJobStarted, new object[] { jobId });
                    status = "SUCCESS";
                }
                else if (request.Command.Equals("NOTIFY_JOB_STOPPED"))
                {
                    string jobId = request.Data;

                    EventUtil.FireEvent(this.EventReceiverControl, OnJobStopped, new object[] { jobId });
                    status = "SUCCESS";
                }
                else
                {
                    string msg = "Pipe: FbNotiferPipe received unknown commnad:" + request.Command;
                    status = "ERROR";
                    error = msg;
                    Log.Error(msg);
                }
            }
            catch (Exception ex)
            {
                string msg = "Pipe: FbNotiferPipe received exception" + ex.Message;
                
                status = "ERROR";
                error = msg;
                Log.Error(msg);
            }
            // On success the error part is null.
            return new NamedPipeResponse(status, error).ToRaw();
        }

        /// <summary>
        /// Acts only while the control is hidden. The option is read at each notice, so a changed
        /// setting takes effect on the next notice, and each notice opens a new form.
        /// </summary>
        void FbNotifier_OnJobStarted(string jobId)
        {
            if (!EventReceiverControl.Visible)
            {
                if (AppOptions.General.NotifyJobStartedWhenRunningInBackground)
                {
                    TrayNotifyForm trayNotifyForm = new TrayNotifyForm();
                    trayNotifyForm.Text = "Job Started - " + jobId;
                    trayNotifyForm.NotifyMessage = jobId;
                    trayNotifyForm.Show();
                }
            }
        }


        void FbNotifier_OnJobStopped(string jobId)
        {
            if (!EventReceiverControl.Visible)
            {
                if (AppOptions.General.NotifyJobStoppedWhenRunningInBackground)
                {
                    TrayNotifyForm trayNotifyForm = new TrayNotifyForm();
                    trayNotifyForm.Text = "Job Stopped - " + jobId;
                    trayNotifyForm.NotifyMessage = jobId;
                    trayNotifyForm.Show();
                }
            }
        }
    }

    

    
}
