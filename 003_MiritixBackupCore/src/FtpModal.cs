/*
 * An FTP client contract. A subclass fills the protected connection settings; Connect opens the
 * session, the listing, transfer, permission, folder and delete calls act on remote paths, and
 * Disconnect closes it. LogKey and ShouldAbort are public so the owner can hand over its log key
 * and abort check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The FTP operations FtpSerializerUtil needs, whatever client library carries them out. The
    /// subclass's constructor sets the connection settings below.
    /// </summary>
    public abstract class FtpModal
    {
        /// <summary>
        /// Set by the owner, not by the constructor; both stay null until they are assigned.
        /// </summary>
        public LogKeyProc LogKey;
        public ShouldAbortProc ShouldAbort;

        protected string Hostname;
        protected int Port;
        protected bool Passive;
        protected string Username;
        protected string Password;
        /// <summary>
        /// In milliseconds.
        /// </summary>
        protected int Timeout;
        protected bool EnableCustomEncoding;
        protected int CustomEncodingCodePage;
        protected bool FollowSymbolicLink;
        protected bool RetrieveSymbolicLinkPermissions;
        protected bool RetrieveSymbolicLinkRealPermissions;

        public abstract void Connect();
        public abstract void Disconnect();
        public abstract List<FtpModalItem> ListFolder(string parentPathname);
        /// <summary>
        /// Each transfer has two forms, one with a local path and one with a stream, so callers can
        /// send or receive without a local file.
        /// </summary>
        public abstract void PutFile(string localPathname, string remotePathname);
        public abstract void PutFile(Stream sourceStream, string remotePathname);
        public abstract void GetFile(string localPathname, string remotePathname);
        public abstract void GetFile(Stream localStream, string remotePathname);
        /// <summary>
        /// Gives its outcome as a bool.
        /// </summary>
        public abstract bool Chmod(string remotePathname, string newPermission);
        public abstract void Mkdir(string remotePathname);
        public abstract bool IsFolderExists(string folderName);
        public abstract void Delete(string remotePathname, bool isFolder);
    }
}
