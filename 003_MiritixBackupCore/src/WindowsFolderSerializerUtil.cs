using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using GalraVex;
using Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Serializer for a folder on the local file system. Paths on disk are the items' names under
    /// the root that Connect creates.
    /// </summary>
    public class WindowsFolderSerializerUtil : FsSerializerUtil
    {
        private Item rootItem;

        public WindowsFolderSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
            : base(locationData, accessRole)
        {
        }

        /// <summary>
        /// A source folder must exist. A target passes the read-only check, then gets its folder
        /// created when AutoCreateTargetRootFolder is set, and otherwise throws.
        /// </summary>
        public override void Connect()
        {
            Log.Enter(LogKey);
            WindowsFolderLocation location = (WindowsFolderLocation)LocationData;
            rootItem = location.CreateRootItem();
            string folderName = rootItem.Fullname;
            if (AccessRole == LocationSerializerAccessRole.Source)
            {
                if (!Directory.Exists(folderName))
                {
                    throw new Exception("Source folder: " + folderName + " not exists.");
                }
            }
            else if (AccessRole == LocationSerializerAccessRole.Target)
            {
                this.EnsureReadonlyChecked();
                if (!Directory.Exists(folderName))
                {
                    if (location.AutoCreateTargetRootFolder)
                    {
                        Directory.CreateDirectory(folderName);
                    }
                    else
                    {
                        throw new Exception("Target folder: " + folderName + " not exists. (if you set AutoCreateRootFolder, in Location setting, to true, the folder can be automatically created.)");
                    }
                }
            }
            else
            {
                throw new Exception("Unknown request");
            }
            Connected = true;
        }

        public override void Disconnect()
        {
            Connected = false;
        }

        /// <summary>
        /// The path on disk of an item of this or of another location.
        /// </summary>
        private string ToPath(Item item)
        {
            return item.FormFullname(rootItem);
        }

        public override GetChildItemsProc CreateGetChildItemsProc()
        {
            return new GetChildItemsProc(this.GetChildItems);
        }

        /// <summary>
        /// Folders come first, then files, each sorted by name. The result is also stored on
        /// parentItem.ChildItems.
        /// </summary>
        private List<Item> GetChildItems(Item parentItem)
        {
            if (!(parentItem is WindowsFolderItem) && !(parentItem is WindowsRootItem))
            {
                throw new Exception("Not supported Item. only folder and root iemms are supported.");
            }
            List<Item> itemList = new List<Item>();
            DirectoryInfo di = new DirectoryInfo(ToPath(parentItem));
            foreach (FileSystemInfo fsi in di.GetFileSystemInfos())
            {
                FsItem item;
                if (fsi is DirectoryInfo)
                {
                    item = new WindowsFolderItem();
                }
                else
                {
                    item = new WindowsFileItem();
                    item.Size = ((FileInfo)fsi).Length;
                }
                item.Name = fsi.Name;
                item.ParentItem = parentItem;
                item.CreationDate = fsi.CreationTime;
                item.LastModifiedDate = fsi.LastWriteTime;
                itemList.Add(item);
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
            if (item is WindowsRootItem)
            {
            }
            else if (item is WindowsFolderItem)
            {
                targetSerializer.WriteFolder((FolderItem)item);
            }
            else if (item is WindowsFileItem)
            {
                using (Stream r = File.OpenRead(ToPath(item)))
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
            Directory.CreateDirectory(ToPath(item));
        }

        public override void WriteFile(FsItem item, Stream sourceStream)
        {
            Stream w = StartOpenFileStreamForWrite(item);
            try
            {
                StreamUtil.CopyStream(sourceStream, w);
            }
            finally
            {
                EndOpenFileStreamForWrite(item, w);
            }
        }

        /// <summary>
        /// Creates the file's folder when it is missing, and replaces an existing file.
        /// </summary>
        public override Stream StartOpenFileStreamForWrite(FsItem item)
        {
            EnsureReadonlyChecked();
            string path = ToPath(item);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.Create(path);
        }

        /// <summary>
        /// The written file keeps the source item's last modified time.
        /// </summary>
        public override void EndOpenFileStreamForWrite(FsItem item, Stream stream)
        {
            stream.Close();
            if (item.LastModifiedDate != null)
            {
                File.SetLastWriteTime(ToPath(item), item.LastModifiedDate.Value);
            }
        }

        public override void Delete(Item item)
        {
            EnsureReadonlyChecked();
            if (item.IsFolderItem)
            {
                Directory.Delete(ToPath(item), true);
            }
            else
            {
                File.Delete(ToPath(item));
            }
        }

        /// <summary>
        /// A file is hashed on its content, a folder on its relative path.
        /// </summary>
        public override string HashItem(FsItem item)
        {
            if (item is WindowsFileItem)
            {
                using (Stream stream = File.OpenRead(ToPath(item)))
                {
                    return CryptUtil.ToMD5(stream);
                }
            }
            else if (item is WindowsFolderItem)
            {
                return CryptUtil.ToMD5(item.FullnameRel);
            }
            else
            {
                throw new Exception("unsupported request");
            }
        }

        public override Stream CreateFileReaderStream(string pathName)
        {
            return File.OpenRead(pathName);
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
