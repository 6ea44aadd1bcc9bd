// Small replacement for the Xceed FTP client library, written from its callers in Core (FtpXceed.cs):
// only the types and members they use. The FTP protocol itself is handed on to FluentFTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Fluent = FluentFTP;

namespace Xceed.Ftp
{
    /// <summary>
    /// The licence key setting. It is kept as a plain value; this replacement neither checks nor needs it.
    /// </summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public enum RepresentationType
    {
        Binary
    }

    public enum FtpItemType
    {
        File,
        Folder,
        Link
    }

    public class FtpItemInfo
    {
        public string Name { get; internal set; }
        public FtpItemType Type { get; internal set; }
        public DateTime DateTime { get; internal set; }
        public long Size { get; internal set; }
    }

    public class FtpItemInfoList : List<FtpItemInfo>
    {
    }

    public class StringList : List<string>
    {
    }

    public class ParsingListingLineEventArgs : EventArgs
    {
        public ParsingListingLineEventArgs(string line, FtpItemInfo item)
        {
            Line = line;
            Item = item;
        }

        public string Line { get; private set; }
        public FtpItemInfo Item { get; private set; }
    }

    public delegate void ParsingListingLineEventHandler(object sender, ParsingListingLineEventArgs e);

    /// <summary>
    /// The server's reply to a command.
    /// </summary>
    public class FtpReply
    {
        public FtpReply(int replyCode)
        {
            ReplyCode = replyCode;
        }

        public int ReplyCode { get; private set; }
    }

    /// <summary>
    /// Thrown when the server answers a command with a failure reply.
    /// </summary>
    public class FtpReplyException : Exception
    {
        public FtpReplyException(FtpReply reply, string message, Exception inner)
            : base(message, inner)
        {
            Reply = reply;
        }

        public FtpReply Reply { get; private set; }
    }

    /// <summary>
    /// FTP client. Connect only records the server; Login opens the connection and logs in.
    /// </summary>
    public class FtpClient
    {
        private Fluent.FtpClient client;
        private string host;
        private int port;

        public bool PassiveTransfer { get; set; } = true;

        /// <summary>Timeout in seconds; 0 leaves FluentFTP's own timeouts.</summary>
        public int Timeout { get; set; }

        public Encoding Encoding { get; set; }

        /// <summary>Transfers are always binary.</summary>
        public RepresentationType RepresentationType { get; set; }

        public event ParsingListingLineEventHandler ParsingListingLine;

        public void Connect(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public void Login(string user, string password)
        {
            client = new Fluent.FtpClient(host, user, password, port);
            client.Config.DataConnectionType = PassiveTransfer ? Fluent.FtpDataConnectionType.PASV : Fluent.FtpDataConnectionType.PORT;
            if (Timeout > 0)
            {
                int ms = Timeout * 1000;
                client.Config.ConnectTimeout = ms;
                client.Config.ReadTimeout = ms;
                client.Config.DataConnectionConnectTimeout = ms;
                client.Config.DataConnectionReadTimeout = ms;
            }
            if (Encoding != null)
            {
                client.Encoding = Encoding;
            }
            Run(() => client.Connect());
        }

        public void Disconnect()
        {
            client.Disconnect();
            client.Dispose();
            client = null;
        }

        public void ChangeCurrentFolder(string folder)
        {
            Run(() => client.SetWorkingDirectory(folder));
        }

        /// <summary>
        /// Lists the current folder, raising ParsingListingLine with the raw listing line of each item.
        /// </summary>
        public FtpItemInfoList GetFolderContents()
        {
            FtpItemInfoList list = new FtpItemInfoList();
            foreach (Fluent.FtpListItem li in List())
            {
                FtpItemInfo item = new FtpItemInfo();
                item.Name = li.Name;
                item.Type = li.Type == Fluent.FtpObjectType.Link ? FtpItemType.Link
                    : li.Type == Fluent.FtpObjectType.Directory ? FtpItemType.Folder : FtpItemType.File;
                item.DateTime = li.Modified;
                item.Size = li.Size;
                ParsingListingLine?.Invoke(this, new ParsingListingLineEventArgs(li.Input, item));
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// The raw listing lines of the current folder.
        /// </summary>
        public StringList GetRawFolderContents()
        {
            StringList lines = new StringList();
            foreach (Fluent.FtpListItem li in List())
            {
                lines.Add(li.Input);
            }
            return lines;
        }

        public Stream GetDownloadStream(string remote)
        {
            return Run(() => client.OpenRead(remote));
        }

        public Stream GetUploadStream(string remote, bool append)
        {
            return Run(() => append ? client.OpenAppend(remote) : client.OpenWrite(remote));
        }

        public void SendCustomCommand(string command)
        {
            Fluent.FtpReply reply = Run(() => client.Execute(command));
            if (!reply.Success)
            {
                throw new FtpReplyException(new FtpReply(ToCode(reply.Code)), reply.Code + " " + reply.Message, null);
            }
        }

        public void CreateFolder(string remote)
        {
            Run(() => client.CreateDirectory(remote, false));
        }

        // A LIST listing (not MLSD), so that each item keeps its raw "ls -l" line in Input.
        private Fluent.FtpListItem[] List()
        {
            return Run(() => client.GetListing(client.GetWorkingDirectory(), Fluent.FtpListOption.ForceList));
        }

        private static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        // A failure reply from the server surfaces as FtpReplyException with its reply code.
        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (Fluent.Exceptions.FtpCommandException ex)
            {
                throw new FtpReplyException(new FtpReply(ToCode(ex.CompletionCode)), ex.Message, ex);
            }
        }

        private static int ToCode(string code)
        {
            int n;
            int.TryParse(code, out n);
            return n;
        }
    }
}
