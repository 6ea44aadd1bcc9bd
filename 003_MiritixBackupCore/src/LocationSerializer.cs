/*
 * Abstract reader and writer for one location. Subclasses implement connecting, listing children,
 * file and folder writes, database table, view and program writes, hashing, deleting and
 * transfers. Crawl fills an item tree by calling the child-listing procedure that a subclass
 * provides. The location and access role are fixed at construction, and EnsureReadonlyChecked
 * guards writes against read-only locations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;

using GalraVex;
using Miritix.CrossDb;

using System.Data.Common;

namespace Miritix.Backup.Core
{
    abstract public class LocationSerializer
    {
        /// <summary>
        /// Same yyyyMMddHHmmss form that items use for stat dates.
        /// </summary>
        protected const string DATETIME_FORMAT = "yyyyMMddHHmmss";

        private bool connected = false;

        public LogKeyProc LogKey;
        public ShouldAbortProc ShouldAbort;

        public Location LocationData;

        abstract public void Connect();
        abstract public void Disconnect();
        abstract public GetChildItemsProc CreateGetChildItemsProc();

        /// <summary>
        /// Only stores the flag; subclasses set it or override the property.
        /// </summary>
        public virtual bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        abstract public void TransferItemTo(Item item, LocationSerializer targetSerializer);

        /// <summary>
        /// Assigns the listed children to each folder. With recursive set, it descends depth-first,
        /// creating a fresh listing procedure at each level. Files are left untouched.
        /// </summary>
        public virtual void Crawl(Item parent, bool recursive)
        {
            GetChildItemsProc getChildItemsProc = this.CreateGetChildItemsProc();
            if (parent.IsFolderItem)
            {
                List<Item> childs = getChildItemsProc(parent);
                parent.ChildItems = childs.ToArray();
                if (recursive)
                {
                    foreach (Item child in parent.ChildItems)
                    {
                        Crawl(child, recursive);
                    }
                }
            }
        }

        abstract public void WriteDbTable(DbTableItem item, System.Data.Common.DbDataReader reader);
        abstract public void WriteDbView(DbItem item);
        abstract public void WriteDbProgram(DbItem item);

        abstract public void WriteFile(FsItem item, Stream sourceStream);
        abstract public void WriteFolder(FolderItem item);
        abstract public Stream StartOpenFileStreamForWrite(FsItem item);
        abstract public void EndOpenFileStreamForWrite(FsItem item, Stream stream);

        abstract public void Delete(Item item);
        abstract public string HashItem(FsItem item);

        /// <summary>
        /// Throws when the location is marked read-only, stopping a write before it starts.
        /// </summary>
        protected void EnsureReadonlyChecked()
        {
            if (LocationData.ReadOnly) { throw new Exception("Readonly locaton cannot be written or modified"); }
        }


        abstract public string ReadTableDdl(string tableName);
        abstract public bool IsTableExist(string tableName);
        abstract public void CreateTable(CrossDb.DdlDataTable dt);
        abstract public void CreateTable(string ddl);
        abstract public DbDataReader CreateTableDbReader(string tableName);

        protected LocationSerializerAccessRole AccessRole;

        abstract public Stream CreateFileReaderStream(string pathName);

        protected LocationSerializer()
        {
        }

        /// <summary>
        /// Stores the location whose settings drive I/O and the role the serializer was created
        /// for.
        /// </summary>
        public LocationSerializer(Location locationData, LocationSerializerAccessRole accessRole)
        {
            this.LocationData = locationData;
            this.AccessRole = accessRole;
        }
    }
}
