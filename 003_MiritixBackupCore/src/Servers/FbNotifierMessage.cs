using System;

namespace Miritix.Backup.Core.Servers
{
    /// <summary>
    /// A message received by the notifier, kept for the GUI's message list.
    /// </summary>
    public class FbNotifierMessage
    {
        private string messageType;
        private string message;
        private DateTime receivedTime;

        public string MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public DateTime ReceivedTime
        {
            get { return receivedTime; }
            set { receivedTime = value; }
        }
    }
}
