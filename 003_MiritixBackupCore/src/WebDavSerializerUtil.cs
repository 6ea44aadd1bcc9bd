/*
 * Adapts a WebDAV folder to the file-system serializer contract inherited from FsSerializerUtil,
 * joining item paths onto the location's folder URL. Connect validates the access role and sets
 * the Connected flag that Disconnect clears. TransferItemTo picks an action by item type: root
 * items are skipped and folder items are handed to the target serializer's WriteFolder. The same
 * file also defines SerializeToTable, an attribute that carries a table name and key name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Net;
using Miritix.CrossDb;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Methods that read the folder URL cast LocationData to WebDavLocation, so a Location of any
    /// other type makes those casts throw InvalidCastException.
    /// </summary>
    public class WebDavSerializerUtil : FsSerializerUtil
    {
        public WebDavSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
            : base(locationData, accessRole)
        {
        }

        /// <summary>
        /// Callers should run Connect before transfer work, because the role check here is what
        /// runs the read-only check for targets.
        /// </summary>
        public override void Connect()
        {
            Log.Enter(LogKey);
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;
            // A Source role needs no extra step, a Target role must pass EnsureReadonlyChecked
            // first, and any other role value throws before Connected is set.
            if (AccessRole == LocationSerializerAccessRole.Source)
            {
            }
            else if (AccessRole == LocationSerializerAccessRole.Target)
            {
                EnsureReadonlyChecked();
            }
            else
            {
                throw new Exception("Unknown request");
            }
            ICredentials credentials = new NetworkCredential(webDavLocation.Username, webDavLocation.Password, webDavLocation.FolderUrlT);

            Connected = true;
        }

        public override void Disconnect()
        {
            Connected = false;
        }

        /// <summary>
        /// Builds an absolute URL by joining relUrl onto FolderUrlT and escaping three characters.
        /// For example, a folder URL of "dav/" and a relUrl of "/a b#1" become "dav/a%20b%231".
        /// </summary>
        private string makeUrl(string relUrl)
        {
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;
            string url = webDavLocation.FolderUrlT;
            if (url.EndsWith("/"))
            {
                // Only one trailing slash is removed, so a relUrl that starts with a slash does
                // not produce a doubled slash at the join.
                url = url.Remove(url.Length - 1);
            }
            url += relUrl;
            Log.Debug(LogKey, "Before url encoding:" + url);
            // The percent sign must be escaped first. If it came later, the "%23" and "%20"
            // written by the next two lines would be turned into "%2523" and "%2520".
            url = url.Replace("%", "%25");
            url = url.Replace("#", "%23");
            url = url.Replace(" ", "%20");
            Log.Debug(LogKey, "After url encoding:" + url);
            return url;
        }

        public override GetChildItemsProc CreateGetChildItemsProc()
        {
            return new GetChildItemsProc(this.GetChildItems);
        }

        /// <summary>
        /// Only folder and root items can be listed. Any other Item subtype, or a null parentItem,
        /// fails the type test and throws.
        /// </summary>
        private List<Item> GetChildItems(Item parentItem)
        {
            if (    !(parentItem is WebDavFolderItem)
                &&  !(parentItem is WebDavRootItem) )

            {
                throw new Exception("Not supported Item. only folder and root iemms are supported.");
            }
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;

            List<Item> outLst = new List<Item>();

            return outLst;
        }

        /// <summary>
        /// Dispatches on the runtime type of item. Database items are tested first, then
        /// file-system items, and anything matching neither branch throws.
        /// </summary>
        public override void TransferItemTo(Item item, LocationSerializer targetSerializer)
        {
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;
            if (item is DbItem)
            {
                if (item is DbTableFolderItem)
                {
                    throw new Exception("not implemented yet");
                }
                else if (item is DbTableItem)
                {
                    throw new Exception("not implemented yet");
                }
                else
                {
                    throw new Exception("not implemented yet");
                }
            }
            else if (item is FsItem)
            {
                // A root item maps to the location itself, so nothing is sent to the target. A
                // folder item is passed on so that the target creates the matching folder.
                if (item is WebDavRootItem)
                {
                    return;
                }
                else if (item is WebDavFolderItem)
                {
                    targetSerializer.WriteFolder((FolderItem)item);
                    return;
                }
                else if (item is WebDavFileItem)
                {
                    //make a file name
                    string url = makeUrl(item.Fullname);
                }
                else
                {
                    throw new Exception("not implemented yet");
                }
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }

        public override void WriteDbTable(DbTableItem item, DbDataReader reader)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteDbView(DbItem item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteDbProgram(DbItem item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteFile(FsItem item, Stream sourceStream)
        {
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;
            // The full name is formed relative to a fresh root item created from the location.
            // That relative path is what makeUrl appends to the folder URL.
            string fullname = item.FormFullname(webDavLocation.CreateRootItem());
            string url = makeUrl(fullname);
        }

        public override void WriteFolder(FolderItem item)
        {
            WebDavLocation webDavLocation = (WebDavLocation)LocationData;
            string fullname = item.FormFullname(webDavLocation.CreateRootItem());
            string url = makeUrl(fullname);
        }

        public override string ReadTableDdl(string tableName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsTableExist(string tableName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void CreateTable(DdlDataTable dt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void CreateTable(string ddl)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DbDataReader CreateTableDbReader(string tableName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Stream CreateFileReaderStream(string pathName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string HashItem(FsItem item)
        {
            throw new Exception("not implemented.");
        }

        public override void Delete(Item item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Stream StartOpenFileStreamForWrite(FsItem item)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public override void EndOpenFileStreamForWrite(FsItem item, Stream stream)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// serialize the field. specify the property name of key field
    /// </summary>
    [AttributeUsage(AttributeTargets.Class
          | AttributeTargets.Struct
          | AttributeTargets.Property
          | AttributeTargets.Field,
          AllowMultiple = false)]
    public class SerializeToTable : Attribute
    {
        /// <summary>
        /// Name of the table the marked class, struct, property or field is written to. It stays
        /// null when the parameterless constructor is used.
        /// </summary>
        public string TableName;

        /// <summary>
        /// Name of the key field for the table, as the summary above describes. It is null unless
        /// the two-argument constructor supplied it.
        /// </summary>
        public string KeyName;


        /// <summary>
        /// Both TableName and KeyName stay null.
        /// </summary>
        public SerializeToTable()
        {
        }
        public SerializeToTable(string tableName, string keyName)
        {
            this.TableName = tableName;
            this.KeyName = keyName;
        }
        /// <summary>
        /// Delegates to the two-argument constructor with a null key, so a table name can be given
        /// without naming a key field.
        /// </summary>
        public SerializeToTable(string tableName)
            : this(tableName, null)
        {
        }
    }
}
