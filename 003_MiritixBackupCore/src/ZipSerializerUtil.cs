using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using GalraVex;
using ICSharpCode.SharpZipLib.Zip;
using Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Serializer for a ZIP file. Entry names are the items' FullnameRel, so folders end in '/'.
    /// Items are listed and read from the file as it was at Connect. Writes go to a new archive in
    /// a temp file, which Disconnect completes with the old entries not written again and then
    /// puts in place of the file.
    /// </summary>
    public class ZipSerializerUtil : FsSerializerUtil
    {
        private string filename;
        private StringCodec codec;
        private ZipFile zipFile;
        private ZipOutputStream zipOut;
        private string tempFilename;
        private Dictionary<string, string> writtenNames;

        public ZipSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
            : base(locationData, accessRole)
        {
        }

        /// <summary>
        /// A source file must exist. A target passes the read-only check, and its file is created
        /// when the first item is written.
        /// </summary>
        public override void Connect()
        {
            Log.Enter(LogKey);
            ZipLocation location = (ZipLocation)LocationData;
            filename = location.FilenameT;
            // Custom encoding writes and reads every entry name in the code page, without the
            // UTF-8 flag.
            codec = location.EnableCustomEncoding ? StringCodec.FromCodePage(location.CustomEncodingCodePage).WithForcedLegacyEncoding() : StringCodec.Default;
            if (AccessRole == LocationSerializerAccessRole.Source)
            {
                if (!File.Exists(filename))
                {
                    throw new Exception("Source file: " + filename + " not exists.");
                }
            }
            else if (AccessRole == LocationSerializerAccessRole.Target)
            {
                this.EnsureReadonlyChecked();
            }
            else
            {
                throw new Exception("Unknown request");
            }
            if (File.Exists(filename))
            {
                zipFile = new ZipFile(filename, codec);
                if (!string.IsNullOrEmpty(location.Password))
                {
                    zipFile.Password = location.Password;
                }
            }
            Connected = true;
        }

        public override void Disconnect()
        {
            Connected = false;
            if (zipOut != null)
            {
                if (zipFile != null)
                {
                    foreach (ZipEntry e in zipFile)
                    {
                        if (!writtenNames.ContainsKey(e.Name))
                        {
                            PutNextEntry(e.Name, e.DateTime);
                            if (e.IsFile)
                            {
                                using (Stream s = zipFile.GetInputStream(e))
                                {
                                    StreamUtil.CopyStream(s, zipOut);
                                }
                            }
                            zipOut.CloseEntry();
                        }
                    }
                }
                zipOut.Close();
            }
            if (zipFile != null)
            {
                zipFile.Close();
                zipFile = null;
            }
            if (zipOut != null)
            {
                zipOut = null;
                File.Copy(tempFilename, filename, true);
                File.Delete(tempFilename);
            }
        }

        /// <summary>
        /// Starts an entry of the new archive, which the first call creates.
        /// </summary>
        private void PutNextEntry(string name, DateTime? lastModifiedDate)
        {
            if (zipOut == null)
            {
                ZipLocation location = (ZipLocation)LocationData;
                tempFilename = Path.GetTempFileName();
                writtenNames = new Dictionary<string, string>();
                zipOut = new ZipOutputStream(File.Create(tempFilename), codec);
                zipOut.SetLevel(location.CompressionLevel);
                if (!string.IsNullOrEmpty(location.Password))
                {
                    zipOut.Password = location.Password;
                }
            }
            ZipEntry entry = new ZipEntry(name);
            entry.IsUnicodeText = !codec.ForceZipLegacyEncoding;
            if (lastModifiedDate != null)
            {
                entry.DateTime = lastModifiedDate.Value;
            }
            zipOut.PutNextEntry(entry);
            writtenNames[name] = name;
        }

        private ZipEntry GetEntry(Item item)
        {
            ZipEntry entry = zipFile == null ? null : zipFile.GetEntry(item.FullnameRel);
            if (entry == null)
            {
                throw new Exception(item.FullnameRel + " not exists in " + filename);
            }
            return entry;
        }

        public override GetChildItemsProc CreateGetChildItemsProc()
        {
            return new GetChildItemsProc(this.GetChildItems);
        }

        /// <summary>
        /// A folder is listed whether the archive holds an entry for it or only entries under it.
        /// Folders come first, then files, each sorted by name.
        /// </summary>
        private List<Item> GetChildItems(Item parentItem)
        {
            if (!(parentItem is ZipFolderItem) && !(parentItem is ZipRootItem))
            {
                throw new Exception("Not supported Item. only folder and root iemms are supported.");
            }
            string prefix = parentItem.FullnameRel;
            List<Item> itemList = new List<Item>();
            Dictionary<string, Item> folders = new Dictionary<string, Item>();
            if (zipFile != null)
            {
                foreach (ZipEntry e in zipFile)
                {
                    if (e.Name.Length <= prefix.Length || !e.Name.StartsWith(prefix, StringComparison.Ordinal))
                    {
                        continue;
                    }
                    string rest = e.Name.Substring(prefix.Length);
                    int slash = rest.IndexOf('/');
                    if (slash < 0)
                    {
                        ZipFileItem fileItem = new ZipFileItem();
                        fileItem.Name = rest;
                        fileItem.ParentItem = parentItem;
                        fileItem.LastModifiedDate = e.DateTime;
                        fileItem.Size = e.Size;
                        itemList.Add(fileItem);
                        continue;
                    }
                    string folderName = rest.Substring(0, slash);
                    if (!folders.ContainsKey(folderName))
                    {
                        ZipFolderItem folderItem = new ZipFolderItem();
                        folderItem.Name = folderName;
                        folderItem.ParentItem = parentItem;
                        folders.Add(folderName, folderItem);
                        itemList.Add(folderItem);
                    }
                    if (slash == rest.Length - 1)
                    {
                        folders[folderName].LastModifiedDate = e.DateTime;
                    }
                }
            }
            itemList.Sort(Item.CompareByNameAndFolder);
            parentItem.ChildItems = itemList.ToArray();
            return itemList;
        }

        /// <summary>
        /// A root item transfers nothing and a folder is recreated on the target. A file streams
        /// into the target's write stream when it gives one, and otherwise into its WriteFile.
        /// </summary>
        public override void TransferItemTo(Item item, LocationSerializer targetSerializer)
        {
            if (item is ZipRootItem)
            {
            }
            else if (item is ZipFolderItem)
            {
                targetSerializer.WriteFolder((FolderItem)item);
            }
            else if (item is ZipFileItem)
            {
                using (Stream r = zipFile.GetInputStream(GetEntry(item)))
                {
                    CopyFileTo((FsItem)item, r, targetSerializer);
                }
            }
            else
            {
                throw new Exception("unknown or unsupported item " + item.ToString());
            }
        }

        public override void WriteFolder(FolderItem item)
        {
            EnsureReadonlyChecked();
            // The root has no entry.
            if (item.FullnameRel.Length > 0)
            {
                PutNextEntry(item.FullnameRel, item.LastModifiedDate);
                zipOut.CloseEntry();
            }
        }

        public override void WriteFile(FsItem item, Stream sourceStream)
        {
            EnsureReadonlyChecked();
            PutNextEntry(item.FullnameRel, item.LastModifiedDate);
            StreamUtil.CopyStream(sourceStream, zipOut);
            zipOut.CloseEntry();
        }

        /// <summary>
        /// No direct stream: the source hands its stream to WriteFile.
        /// </summary>
        public override Stream StartOpenFileStreamForWrite(FsItem item)
        {
            return null;
        }

        public override void EndOpenFileStreamForWrite(FsItem item, Stream stream)
        {
        }

        /// <summary>
        /// Removes the entry, or a folder's entry and every entry under it, from the file at once.
        /// </summary>
        public override void Delete(Item item)
        {
            EnsureReadonlyChecked();
            string name = item.FullnameRel;
            zipFile.BeginUpdate();
            foreach (ZipEntry e in zipFile)
            {
                if (e.Name == name || (item.IsFolderItem && e.Name.StartsWith(name, StringComparison.Ordinal)))
                {
                    zipFile.Delete(e);
                }
            }
            zipFile.CommitUpdate();
        }

        /// <summary>
        /// A file is hashed on its content, a folder on its relative path.
        /// </summary>
        public override string HashItem(FsItem item)
        {
            if (item is ZipFileItem)
            {
                using (Stream stream = zipFile.GetInputStream(GetEntry(item)))
                {
                    return CryptUtil.ToMD5(stream);
                }
            }
            else if (item is ZipFolderItem)
            {
                return CryptUtil.ToMD5(item.FullnameRel);
            }
            else
            {
                throw new Exception("unsupported request");
            }
        }

        /// <summary>
        /// Reads the entry of that name.
        /// </summary>
        public override Stream CreateFileReaderStream(string pathName)
        {
            return zipFile.GetInputStream(zipFile.GetEntry(pathName));
        }

        public override DbDataReader CreateTableDbReader(string tableName)
        {
            throw new Exception("not supported (yet).");
        }

        public override void WriteDbTable(DbTableItem item, DbDataReader reader)
        {
            throw new Exception("not supported (yet).");
        }

        public override void WriteDbView(DbItem item)
        {
            throw new Exception("not supported (yet).");
        }

        public override void WriteDbProgram(DbItem item)
        {
            throw new Exception("not supported (yet).");
        }

        public override string ReadTableDdl(string tableName)
        {
            throw new Exception("not supported (yet).");
        }

        public override bool IsTableExist(string tableName)
        {
            throw new Exception("not supported (yet).");
        }

        public override void CreateTable(DdlDataTable dt)
        {
            throw new Exception("not supported (yet).");
        }

        public override void CreateTable(string ddl)
        {
            throw new Exception("not supported (yet).");
        }
    }
}
