using System;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// One entry of a remote folder listing, as FtpModal.ListFolder gives it.
    /// </summary>
    public class FtpModalItem
    {
        public string Name { get; set; }
        /// <summary>
        /// The remote folder that holds the entry.
        /// </summary>
        public string Path { get; set; }
        public string Pathname
        {
            // "/pub/" or "/pub" with "a.txt" both give "/pub/a.txt".
            get { return Path.EndsWith("/") ? Path + Name : Path + "/" + Name; }
        }
        public FtpModalItemType ItemType { get; set; }
        public string UnixPermissions { get; set; }
        public long? Size { get; set; }
        public string MD5 { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModifiedDate { get; set; }
    }
}
