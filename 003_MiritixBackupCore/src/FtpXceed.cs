/*
 * FtpModal implementation built on the Xceed FtpClient. Connect must run first, because every
 * other member uses the ftp field that Connect creates and Disconnect clears. ListFolder attaches
 * ftp_ParsingListingLine while the folder is read, so each raw line fills per-name maps of modes
 * and link targets. Items are then built from the parsed entries, and the maps are cleared once
 * the listing ends. Links are sorted into folder links and file links by trying to enter them.
 * GetLinkPermission follows chains of links through raw listings of the targets' folders. Many
 * members change the server's current folder as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Xceed.Ftp;

namespace Miritix.Backup.Core
{
    public class FtpXceed : FtpModal
    {
        /// <summary>
        /// Fourteen digits with no separators: four-digit year, then month, day, 24-hour hour,
        /// minute and second.
        /// </summary>
        protected const string DATETIME_FORMAT = "yyyyMMddHHmmss";
        // As many links as the system itself follows before it gives up on a chain (ELOOP).
        private const int MAX_LINKS_FOLLOWED = 40;

        /// <summary>
        /// The name group takes everything to the end of the line, so a link line keeps its arrow.
        /// For example, "lrwxrwxrwx 1 u g 7 Jan 5 12:00 data -&gt; /srv/data" gives type "l", size
        /// "7" and name "data -&gt; /srv/data". The regex is compiled once with IgnoreCase.
        /// </summary>
        private const string unix_pattern = @"^(?<type>[-dl])" + // <-- directory indicator
          "([-rA][-w][-xsStT]){3}\\s+" + // <-- permissions
          @"(.+\s+){1,3}" + // <-- ignore between permissions and size
          @"(?<size>\d+)\s+" + // <-- size
          @"(?<month>Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)" + // <-- Month
          @"\s+" + // <-- space
          @"(?<day>\d{1,2})" + // <-- day
          @"\s+" + // <-- space
            @"((?<year>\d{4})|(?<time>\d{1,2}:\d{2}))" + // <-- year or time
          @"\s+" + // <-- space
          @"(?<name>.+)$";     // <-- filename


        /// <summary>
        /// Null until Connect runs and again after Disconnect.
        /// </summary>
        private Xceed.Ftp.FtpClient ftp = null;
        /// <summary>
        /// Maps an entry name to its ten-character mode. It is filled by the listing handler and
        /// holds data for a single ListFolder call only.
        /// </summary>
        private Dictionary<string, string> dictUnixPermission;
        /// <summary>
        /// Maps the name of each line whose mode starts with 'l' to the text after " -&gt; ". The
        /// value is null when the line has no arrow.
        /// </summary>
        private Dictionary<string, string> dictUnixLinkTo;
        static readonly System.Text.RegularExpressions.Regex regex_unix_pattern;

        /// <summary>
        /// Runs once before the first instance is created. It builds the regex shared by all
        /// instances and sets the Xceed licence key before any FtpClient exists.
        /// </summary>
        static FtpXceed()
        {
            regex_unix_pattern = new System.Text.RegularExpressions.Regex(unix_pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
            Xceed.Ftp.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
        }

        /// <summary>
        /// Only stores the settings; no connection is opened until Connect.
        /// </summary>
        public FtpXceed(string hostname,int port,bool passive,string username,string password,int timeout,
            bool enableCustomEncoding, int customEncodingCodePage,
            bool followSymbolicLink, bool retrieveSymbolicLinkPermissions, bool retrieveSymbolicLinkRealPermissions)
        {
            Hostname = hostname;
            Port = port;
            Passive = passive;
            Username = username;
            Password = password;
            Timeout = timeout;
            EnableCustomEncoding = enableCustomEncoding;
            CustomEncodingCodePage = customEncodingCodePage;
            FollowSymbolicLink = followSymbolicLink;
            RetrieveSymbolicLinkPermissions = retrieveSymbolicLinkPermissions;
            RetrieveSymbolicLinkRealPermissions = retrieveSymbolicLinkRealPermissions;

        }

        public override void Connect()
        {
            ftp = new FtpClient();
            ftp.PassiveTransfer = Passive;
            // Uses integer division, so 30000 becomes 30 and any value under 1000 becomes 0.
            ftp.Timeout = Timeout / 1000;
            // The custom code page is used only when it is enabled and not -1. Otherwise the
            // encoding of the system default code page is used.
            if (EnableCustomEncoding && CustomEncodingCodePage != -1)
            {
                ftp.Encoding = System.Text.Encoding.GetEncoding(CustomEncodingCodePage);
            }
            else
            {
                ftp.Encoding = System.Text.Encoding.GetEncoding(System.Text.Encoding.Default.CodePage);
            }
            ftp.Connect(Hostname, Port);
            ftp.Login(Username, Password);
            // Binary representation is set after login, so transfers carry bytes unchanged instead
            // of converting line endings.
            ftp.RepresentationType = Xceed.Ftp.RepresentationType.Binary;
        }

        public override void Disconnect()
        {
            // After this call ftp is null, so any other member needs a new Connect first.
            ftp.Disconnect();
            ftp = null;
        }

        public override List<FtpModalItem> ListFolder(string parentPathname)
        {
            // The handler must be attached before GetFolderContents so it sees every raw line. The
            // finally block detaches it, which stops handlers from piling up across calls.
            ftp.ParsingListingLine += new ParsingListingLineEventHandler(ftp_ParsingListingLine);
            if (dictUnixPermission == null)
            {
                dictUnixPermission = new Dictionary<string, string>(1024);
            }
            if (dictUnixLinkTo == null)
            {
                dictUnixLinkTo = new Dictionary<string, string>(1024);
            }
            try
            {
                List<FtpModalItem> ls = new List<FtpModalItem>();
                try
                {
                    // This changes the working folder on the server, and the link probe below
                    // changes it again, so link targets are resolved against parentPathname and not
                    // against the working folder.
                    ftp.ChangeCurrentFolder(parentPathname);
                    // ParsingListingLine fires during this call, so both maps are filled before
                    // the loop below reads them.
                    FtpItemInfoList fii_list = ftp.GetFolderContents();
                    foreach (FtpItemInfo fi in fii_list)
                    {
                        // The self and parent entries are dropped so they are never listed as
                        // children.
                        if(fi.Name.Equals(".")|| fi.Name.Equals(".."))
                        {
                            continue;
                        }
                        FtpModalItem item = new FtpModalItem();
                        item.Name = fi.Name;
                        item.Path = parentPathname;
                        if (fi.Type == FtpItemType.Link)
                        {
                            // When links are not followed, the link is left out of the result
                            // entirely.
                            if(!FollowSymbolicLink)
                            {
                                continue;
                            }
                            try
                            {
                                // Any exception here means the link is treated as a file link. On
                                // success the server's current folder becomes the link target,
                                // which is why the comment above matters.
                                ftp.ChangeCurrentFolder(item.Pathname);
                                item.ItemType = FtpModalItemType.FolderLink;
                            }
                            catch
                            {
                               item.ItemType =  FtpModalItemType.FileLink;
                            }
                            if (item.ItemType == FtpModalItemType.FolderLink ||
                                item.ItemType == FtpModalItemType.FileLink)
                            {
                                if (RetrieveSymbolicLinkPermissions)
                                {
                                    if (RetrieveSymbolicLinkRealPermissions)
                                    {
                                        // The target text was captured by ftp_ParsingListingLine
                                        // and may be relative or absolute. It is resolved against
                                        // parentPathname in GetLinkPermission.
                                        string linkTo = dictUnixLinkTo[item.Name];
                                        try
                                        {
                                            // The chain count starts at 0 here. Each link followed
                                            // inside GetLinkPermission adds one, up to
                                            // MAX_LINKS_FOLLOWED.
                                            item.UnixPermissions = GetLinkPermission(parentPathname, linkTo, 0);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A target that cannot be read (missing, refused or in a
                                            // circle of links) leaves the link without permissions,
                                            // and the rest of the folder is still listed.
                                            GalraVex.Log.Warning(LogKey, ex.Message);
                                            GalraVex.Log.Debug(LogKey, ex);
                                        }
                                    }
                                    else
                                    {
                                        // Without real permissions, the link's own mode from the
                                        // listing is kept, and that mode starts with 'l'.
                                        if (dictUnixPermission.ContainsKey(item.Name))
                                        {
                                            item.UnixPermissions = dictUnixPermission[item.Name];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Invlaid ItemType:" + item.ItemType.ToString());
                            }
                        }
                        else if (fi.Type == FtpItemType.File)
                        {
                            item.ItemType = FtpModalItemType.File;
                            if (dictUnixPermission.ContainsKey(item.Name))
                            {
                                item.UnixPermissions = dictUnixPermission[item.Name];
                            }
                        }
                        else if (fi.Type == FtpItemType.Folder)
                        {
                            item.ItemType = FtpModalItemType.Folder;
                            if (dictUnixPermission.ContainsKey(item.Name))
                            {
                                item.UnixPermissions = dictUnixPermission[item.Name];
                            }
                        }
                        // Folders and folder links get no size. Files and file links take their
                        // size from the parsed entry. Neither kind gets an MD5 or a creation date,
                        // only the listing's last-modified time.
                        if(item.ItemType == FtpModalItemType.Folder||item.ItemType == FtpModalItemType.FolderLink)
                        {
                            item.Size = null;
                            item.MD5 = null;
                            item.CreationDate = null;
                            item.LastModifiedDate = fi.DateTime;
                        }
                        else if(item.ItemType == FtpModalItemType.File ||item.ItemType == FtpModalItemType.FileLink)
                        {
                            item.Size = fi.Size;
                            item.MD5 = null;
                            item.CreationDate = null;
                            item.LastModifiedDate = fi.DateTime;
                        }
                        else
                        {
                            // Entries whose ItemType was not set by the branches above are logged
                            // and skipped.
                            GalraVex.Log.Warning(LogKey, "non-file or non-folder object is not supported yet.");
                            continue;
                        }
                        ls.Add(item);
                    }
                }
                catch (Xceed.Ftp.FtpReplyException ex)
                {
                    // FTP reply 550 means the action was not taken because the file is
                    // unavailable. The warning is logged and the items gathered so far are
                    // returned, which may be none. Any other reply code propagates.
                    if (ex.Reply.ReplyCode == 550)
                    {
                        GalraVex.Log.Warning(LogKey, ex.Message);
                        GalraVex.Log.Debug(LogKey, ex);
                    }
                    else
                    {
                        throw ex;
                    }
                }
                return ls;
            }
            finally
            {
                // The maps are cleared so names from this folder cannot leak into the next
                // listing.
                dictUnixPermission.Clear();
                dictUnixLinkTo.Clear();
                ftp.ParsingListingLine -= new ParsingListingLineEventHandler(ftp_ParsingListingLine);
            }
        }

        /// <summary>
        /// Called by the Xceed client for each raw listing line. Only the first mode seen for a
        /// name is kept, so a later line with the same name is ignored.
        /// </summary>
        private void ftp_ParsingListingLine(object sender, ParsingListingLineEventArgs e)
        {
            string line = e.Line;
            FtpItemInfo fii = e.Item;
            string permission = extractPermission(line);
            if(!string.IsNullOrEmpty(permission)&& !dictUnixPermission.ContainsKey(fii.Name))
            {
                dictUnixPermission.Add(fii.Name, permission);
                // The link target is recorded only for lines whose mode starts with 'l', and only
                // when that name was new.
                if (permission[0] == 'l')
                {
                    string link_to = extractLinkTo(line);
                    dictUnixLinkTo.Add(fii.Name, link_to);
                }
            }

        }

        /// <summary>
        /// The leading ".*" is greedy, so the split happens at the last " -&gt; " in the line. For
        /// example, "a -&gt; b -&gt; c" gives "c".
        /// </summary>
        private string extractLinkTo(string line)
        {
            string pattern_link_to = @".* -> (?<link_to>.*)";
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(pattern_link_to);
            System.Text.RegularExpressions.Match m = rg.Match(line);
            if (m.Success)
            {
                return m.Groups["link_to"].Value;
            }
            return null;
        }

        private string extractPermission(string line)
        {
            // Takes the first ten-character mode string found anywhere in the line, for example
            // "drwxr-xr-x" or "drwxrwxrwt". It returns null when there is none.
            string pattern = @".*(?<unix_permission>[ld-][rwx-][rwx-][rwxs-][rwx-][rwx-][rwxs-][rwx-][rwx-][rwxt-]).*";
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match m = rg.Match(line);
            if (m.Success)
            {
                return m.Groups["unix_permission"].Value;
            }
            return null;
        }

        /// <summary>
        /// Lists the parent folder of the target and returns the mode of the target's line. A
        /// relative target is taken from linkFolder, the folder that holds the link. When the
        /// target is itself a link, it follows that link too, up to MAX_LINKS_FOLLOWED links.
        /// </summary>
        private string GetLinkPermission(string linkFolder, string linkTo, int linksFollowed)
        {
            // Stops a circle of links. The exception is caught and logged in ListFolder, and that
            // link is left without permissions.
            if (linksFollowed >= MAX_LINKS_FOLLOWED)
            {
                throw new Exception("Too many levels of symbolic links: " + linkTo);
            }
            if (!linkTo.StartsWith("/"))
            {
                // Example: linkFolder "/home/u" and linkTo "data" give "/home/u/data". A
                // linkFolder that already ends in "/" gets no second slash.
                linkTo = (linkFolder.EndsWith("/") ? linkFolder : linkFolder + "/") + linkTo;
            }
            string remotePathname = GalraVex.StringUtil.ExtractParentPath(linkTo);
            string name = GalraVex.StringUtil.ExtractName(linkTo);
            // The target's folder is entered and listed raw, and the name part is looked for in
            // that listing. This leaves the server's current folder at remotePathname.
            ftp.ChangeCurrentFolder(remotePathname);
            StringList lst = ftp.GetRawFolderContents();
            foreach (string line in lst)
            {
                // Lines that do not fit the Unix pattern are skipped, such as summary lines.
                System.Text.RegularExpressions.Match m = regex_unix_pattern.Match(line);
                if (m.Success)
                {
                    string type = m.Groups["type"].Value;
                    string lineName = m.Groups["name"].Value;
                    // Only the target's own line counts; a link's line reads "name -> target".
                    if (!lineName.Equals(name) && !lineName.StartsWith(name + " -> "))
                    {
                        continue;
                    }
                    // A link line resolves its own target relative to the folder just listed. For
                    // example, "cur -> v2" in "/opt" recurses with "/opt/v2" and a count one
                    // higher.
                    if (type.Equals("l"))
                    {
                        int n = lineName.IndexOf(" -> ");
                        if (n >= 0)
                        {
                            string target = lineName.Substring(n + 4);
                            return GetLinkPermission(remotePathname, target, linksFollowed + 1);
                        }
                    }
                    // Returns the mode of a non-link line, or of a link line that has no arrow.
                    return extractPermission(line);
                }
            }
            // Reached when no raw listing line for the target matches the Unix pattern.
            throw new Exception("Unexpected error - Fail to list " + name + " in " + remotePathname);
        }

        /// <summary>
        /// The local file is opened read-only, and the using block closes it after the upload, even
        /// if the upload throws.
        /// </summary>
        public override void PutFile(string localPathname, string remotePathname)
        {
            using (Stream s = File.OpenRead(localPathname))
            {
                PutFile(s, remotePathname);
            }
        }

        /// <summary>
        /// The upload stream is disposed when the copy ends, even if the copy throws. sourceStream
        /// stays open for the caller.
        /// </summary>
        public override void PutFile(Stream sourceStream, string remotePathname)
        {
            using (Stream s = GetUploadStream(remotePathname))
            {
                GalraVex.StreamUtil.CopyStream(sourceStream, s);
            }
        }

        /// <summary>
        /// File.Create truncates, so no bytes from a longer existing file remain past the end of
        /// the download.
        /// </summary>
        public override void GetFile(string localPathname, string remotePathname)
        {
            using (Stream downloadStream = ftp.GetDownloadStream(remotePathname))
            {
                using (Stream fileStream = File.Create(localPathname))
                {
                    GalraVex.StreamUtil.CopyStream(downloadStream, fileStream);
                }
            }
        }

        /// <summary>
        /// localStream is written but not closed; the caller owns it.
        /// </summary>
        public override void GetFile(Stream localStream, string remotePathname)
        {
            using (Stream s = ftp.GetDownloadStream(remotePathname))
            {
                GalraVex.StreamUtil.CopyStream(s, localStream);
            }
        }


        /// <summary>
        /// Changes a file permissions.
        /// </summary>
        /// <param name="remotePathname">The remote pathname.</param>
        /// <param name="newPermission">The new permission.</param>
        /// <returns></returns>
        public override bool Chmod(string remotePathname, string newPermission)
        {
            // FTP commands end at a line break, so breaks are removed to keep each value inside
            // this one command.
            string command = string.Format("site chmod {0} {1}", RemoveLineBreaks(newPermission), RemoveLineBreaks(remotePathname));
            ftp.SendCustomCommand(command);
            // Returns true whenever SendCustomCommand returns without throwing.
            return true;
        }

        /// <summary>
        /// Deletes a file, or a folder that is already empty.
        /// </summary>
        public override void Delete(string remotePathname, bool isFolder)
        {
            // Uses the standard FTP commands: RMD removes a folder and DELE removes a file.
            ftp.SendCustomCommand((isFolder ? "RMD " : "DELE ") + RemoveLineBreaks(remotePathname));
        }

        /// <summary>
        /// Null passes through unchanged. Otherwise every CR and LF character is removed.
        /// </summary>
        private static string RemoveLineBreaks(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>
        /// Creates a folder
        /// </summary>
        /// <param name="remotePathname">The remote pathname.</param>
        public override void Mkdir(string remotePathname)
        {
            // The existence check enters the folder, so on success the current folder changes.
            if(!IsFolderExists(remotePathname))
            {
                CreateFolderRecursively(remotePathname);
            }
        }

        /// <summary>
        /// Creates missing ancestors first, nearest the root first. For example, with only "/a"
        /// present, "/a/b/c" creates "/a/b" and then "/a/b/c".
        /// </summary>
        private void CreateFolderRecursively(string remotePathname)
        {
            if(!IsFolderExists(remotePathname))
            {
                string parent = GalraVex.StringUtil.ExtractParentPath(remotePathname);
                if(!IsFolderExists(parent))
                {
                    CreateFolderRecursively(parent); 
                }
                ftp.CreateFolder(remotePathname);
            }
        }

        /// <summary>
        /// Checks if a folder exists or not
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns></returns>
        public override Boolean IsFolderExists(string folderName)
        {
            // Any failure to enter the folder counts as absent, connection errors included. On
            // success, folderName becomes the server's current folder.
            try
            {
                ftp.ChangeCurrentFolder(folderName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the raw download stream; the caller must dispose it.
        /// </summary>
        public Stream GetDownloadStream(string pathname)
        {
            return ftp.GetDownloadStream(pathname);
        }

        /// <summary>
        /// Returns the raw upload stream; the caller must dispose it, as PutFile does.
        /// </summary>
        public Stream GetUploadStream(string pathname)
        {
            return ftp.GetUploadStream(pathname, false);
        }
    }
}
