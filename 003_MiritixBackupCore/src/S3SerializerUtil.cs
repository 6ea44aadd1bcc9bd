/*
 * Stores backup items in an Amazon S3 bucket, as a subclass of FsSerializerUtil. It connects and
 * checks or creates the root location, lists child items, copies files and folders to another
 * serializer, and writes, hashes and deletes objects. Connect must run first, because it builds
 * the shared rootItem and connection. Every later call turns an item into a key relative to that
 * root. Listing picks one of three strategies from the location's bucket compatible mode. Each
 * strategy stores its result in the parent's ChildItems as well as returning it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Data.Common;
using System.Windows.Forms;
using IOPath = System.IO.Path;

using Miritix;
using Miritix.Jlf;
using Miritix.CrossDb;
using Log = GalraVex.Log;
using CryptUtil = GalraVex.CryptUtil;
using XMLUtil = GalraVex.XMLUtil;
using Miritix.Backup.Core;
using com.amazon.s3;

#endregion

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Most members cast LocationData to S3Location, so a location of any other type fails with an
    /// InvalidCastException on first use.
    /// </summary>
    public class S3SerializerUtil : FsSerializerUtil
    {
        /// <summary>
        /// Used lowercased as the metadata name for a file's last modified date in WriteFile.
        /// </summary>
        private const string LAST_MODIFIED_TIME = "LAST_MODIFIED_TIME";
        /// <summary>
        /// Created by Connect and cleared by Disconnect. Every listing, get, put and delete goes
        /// through it, so it must be connected first.
        /// </summary>
        private com.amazon.s3.AWSAuthConnection conn;
        /// <summary>
        /// Root of this location, built in Connect. Keys for files and folders are computed
        /// relative to it through S3Util.ToKey(rootItem).
        /// </summary>
        private Item rootItem;

        /// <summary>
        /// Only passes the arguments to the base class; conn and rootItem stay null until Connect
        /// runs.
        /// </summary>
        public S3SerializerUtil(Core.Location locationData, LocationSerializerAccessRole accessRole)
            : base(locationData, accessRole)
        {
        }

        /// <summary>
        /// Validates the root location according to AccessRole before marking the serializer
        /// connected. Connected becomes true only when no exception escapes, so a failed check
        /// leaves the serializer unusable.
        /// </summary>
        public override void Connect()
        {
            Log.Enter(LogKey);

            // The root item and connection must both exist before the role checks below, because
            // WriteFolder in the target branch uses rootItem and conn.
            S3Location locationData = (S3Location)LocationData;

            // create the root item
            this.rootItem = locationData.CreateRootItem();

            // construct S3 connection
            this.conn = new com.amazon.s3.AWSAuthConnection(locationData.AccessKeyId, locationData.SecretAccessKey);

            //------------------------------------------
            // Verify if root item exist
            //------------------------------------------
            if (this.AccessRole == LocationSerializerAccessRole.Source)
            {
                S3Util s3Util = new S3Util(rootItem);
                s3Util.ToKey(rootItem);
                string prefix = s3Util.ToListBucketPrefix();
                try
                {
                    // The fourth argument limits the listing to a single entry, because only
                    // whether anything exists under the root prefix matters.
                    ListBucketResponse response = conn.listBucket(locationData.FullBucket, prefix, null, 1, null);
                    response.getResponseMessage();
                    if (response.Entries.Count == 0)
                    {
                        // A source is only read, so a missing root is always an error here,
                        // whatever the auto-create settings are.
                        throw new Exception("Root Folder: " + rootItem.Fullname + " not exist." + "\nYou can have root folder automatically created by enabling Auto Create Root Folder option in location config.");
                    }
                }
                catch (System.Net.WebException ex)
                {
                    Log.Error(ex);
                    // S3 error responses carry XML with Code and Message elements; only the
                    // Message text is rethrown, so the caller sees the service's explanation.
                    string msg = XMLUtil.ExtractString(ex.Message, "Message");
                    throw new Exception(msg);
                }
            }
            else if (this.AccessRole == LocationSerializerAccessRole.Target)
            {
                // if not existed, create it
                // Also check if ReadOnly Box is checked
                EnsureReadonlyChecked();
                // For a target, the read-only check comes first, then the same one-entry existence
                // probe as for a source. If the probe finds nothing, creation is allowed.
                S3Util s3Util = new S3Util(rootItem);
                s3Util.ToKey(rootItem);
                string prefix = s3Util.ToListBucketPrefix();
                try
                {
                    ListBucketResponse response = conn.listBucket(locationData.FullBucket, prefix, null, 1, null);
                    response.getResponseMessage();
                    if (response.Entries.Count == 0)
                    {
                        // The bucket exists but nothing is under the root prefix, so an empty
                        // folder placeholder is written if the location allows auto-creating the
                        // root folder.
                        if (locationData.AutoCreateTargetFolder == true)
                        {
                            WriteFolder((FolderItem)rootItem);
                        }
                        else
                        {
                            throw new Exception("Root Folder: " + rootItem.Fullname + " not exist");
                        }
                    }
                }
                catch (System.Net.WebException ex)
                {
                    Log.Error(ex);
                    // A WebException from WriteFolder inside the try also lands here, not only one
                    // from the listing.
                    string code = XMLUtil.ExtractString(ex.Message, "Code");
                    string msg = XMLUtil.ExtractString(ex.Message, "Message");
                    // Only a missing bucket can be recovered. Example: with Code NoSuchBucket,
                    // AutoCreateTargetBucket true and AutoCreateTargetFolder false, the bucket is
                    // created and then the root-folder error is thrown.
                    if ((string.IsNullOrEmpty(code) == false) && (code.Equals("NoSuchBucket")))
                    {
                        if (locationData.AutoCreateTargetBucket == true)
                        {
                            // The bucket is created with a separate helper built from the same
                            // credentials, not through conn.
                            S3BucketUtil bucketUtil = new S3BucketUtil(locationData.AccessKeyId, locationData.SecretAccessKey);
                            bucketUtil.CreateBucket(locationData.FullBucket);
                            if (locationData.AutoCreateTargetFolder == true)
                            {
                                WriteFolder((FolderItem)rootItem);
                            }
                            else
                            {
                                throw new Exception("Root Folder: " + rootItem.Fullname + " not exist." + "\nYou can have root folder automatically created by enabling Auto Create Root Folder option in location config.");
                            }
                        }
                        else
                        {
                            throw new Exception(msg);
                        }
                    }
                    else
                    {
                        throw new Exception(msg);
                    }
                }
            }
            else
            {
                throw new Exception("Unknown request");
            }


            //------------------------------------------
            this.Connected = true;
        }
        /// <summary>
        /// Dropping the connection means Connect must run again before any listing, transfer,
        /// write, hash or delete.
        /// </summary>
        public override void Disconnect()
        {
            this.Connected = false;
            this.conn = null;

        }

        #region GetChildItem

        /// <summary>
        /// Returns a delegate bound to this instance, so every listing a caller requests goes
        /// through the compatible-mode dispatch below.
        /// </summary>
        public override GetChildItemsProc CreateGetChildItemsProc()
        {
            return this.GetChildItems;
        }
        private List<Item> GetChildItems(Item parentItem)
        {
            S3Location locationData = (S3Location)LocationData;
            // The mode decides how keys map to items: Raw flattens, Miritix keeps one folder level
            // per listing, and JungleDisk matches keys by level number.
            switch (locationData.BucketCompatibleMode)
            {
                case S3LocationBucketCompatibleMode.Raw:
                    return GetChildItemsRaw(parentItem);
                case S3LocationBucketCompatibleMode.Miritix:
                    return GetChildItemsMiritix(parentItem);
                case S3LocationBucketCompatibleMode.JungleDisk:
                    return GetChildItemsJungleDisk(parentItem);
                default:
                    throw new Exception("Unsupported Compatble Mode:" + locationData.BucketCompatibleMode);
            }
        }
        private List<Item> GetChildItemsRaw(Item parentItem)
        {
            S3Location locationData = (S3Location)LocationData;

            List<Item> items = new List<Item>();
            // case of root or folder item
            if ((parentItem is BucketFolderItem) || (parentItem is BucketRootItem))
            {
                // Raw mode ignores folder structure. Every key under parentItem becomes a file
                // directly under parentItem, named by its path below it; folder placeholder keys
                // are no files.
                S3Util s3Util = new S3Util(parentItem);
                // Lists all keys under the parent's prefix in one call. The result is not sorted,
                // unlike the Miritix mode.
                ListBucketResponse response = conn.listBucket(locationData.FullBucket, s3Util.ToListBucketPrefix(), null, 0, null);
                foreach (ListEntry entry in response.Entries)
                {
                    if (entry.Key.EndsWith("/"))
                    {
                        continue;
                    }
                    BucketFileItem item = new BucketFileItem();
                    item.Name = s3Util.ToItemName(entry.Key);
                    item.ParentItem = parentItem;
                    item.CreationDate = null;
                    item.LastModifiedDate = entry.LastModified;
                    item.Size = entry.Size;
                    // ETags arrive wrapped in double quotes; trimming and removing the quotes
                    // leaves the bare hex digest that is stored as the item's MD5.
                    String eTag = entry.ETag;
                    if (eTag != null)
                    {
                        eTag = eTag.Trim();
                        eTag = eTag.Replace("\"", "");
                    }
                    item.MD5 = eTag;
                    items.Add(item);
                }
            }
            else
            {
                throw new Exception("Unsupported request");
            }

            // Storing the array on the parent lets later steps read the children without another
            // listing. Each call replaces any earlier ChildItems.
            parentItem.ChildItems = items.ToArray();

            return items;
        }
        private List<Item> GetChildItemsMiritix(Item parentItem)
        {
            S3Location locationData = (S3Location)LocationData;

            List<Item> items = new List<Item>();
            // case of root or folder item
            if ((parentItem is BucketFolderItem) || (parentItem is BucketRootItem))
            {
                // prepare prefix
                S3Util s3Util = new S3Util(parentItem);
                string prefix = s3Util.ToListBucketPrefix();

                // Uses the same parent-relative prefix as Raw mode, but keeps key type: keys
                // ending in "/" become folders and all others become files.
                ListBucketResponse response = conn.listBucket(locationData.FullBucket, prefix, null, 0, null);
                foreach (ListEntry entry in response.Entries)
                {
                    // The listing holds every key under the prefix: the folder's own key and
                    // deeper keys are not its children.
                    string name = s3Util.ToItemName(entry.Key);
                    if (name.Length == 0 || name.Contains("/"))
                    {
                        continue;
                    }
                    // if it is directory
                    if (entry.Key.EndsWith("/"))
                    {
                        BucketFolderItem item = new BucketFolderItem();
                        item.Name = s3Util.ToItemName(entry.Key);
                        item.ParentItem = parentItem;
                        item.CreationDate = null;
                        item.LastModifiedDate = entry.LastModified;
                        // Folders have no size; only file items take entry.Size.
                        item.Size = null;
                        String eTag = entry.ETag;
                        if (eTag != null)
                        {
                            eTag = eTag.Trim();
                            eTag = eTag.Replace("\"", "");
                        }
                        item.MD5 = eTag;
                        items.Add(item);
                    }
                    else
                    {
                        BucketFileItem item = new BucketFileItem();
                        item.Name = s3Util.ToItemName(entry.Key);
                        item.ParentItem = parentItem;
                        item.CreationDate = null;
                        item.LastModifiedDate = entry.LastModified;
                        item.Size = entry.Size;
                        String eTag = entry.ETag;
                        if (eTag != null)
                        {
                            eTag = eTag.Trim();
                            eTag = eTag.Replace("\"", "");
                        }
                        item.MD5 = eTag;
                        items.Add(item);
                    }
                }
            }
            else
            {
                throw new Exception("Unsupported request");
            }

            // Sorting by name and folder kind gives a stable order for comparing this side with
            // another location's children.
            items.Sort(Item.CompareByNameAndFolder);
            parentItem.ChildItems = items.ToArray();

            return items;
        }
        private List<Item> GetChildItemsJungleDisk(Item parentItem)
        {
            // Only the root and folders can have children; any other item type is rejected before
            // any request is sent.
            if ((parentItem is BucketFolderItem) == false && (parentItem is BucketRootItem) == false)
            {
                throw new Exception("Not supported Item. only folder and root iemms are supported.");
            }

            S3Location locationData = (S3Location)LocationData;
            List<Item> items = new List<Item>();

            // prepare prefix for filtering
            int level = parentItem.Level + 1;
            String prefix = level + ".";

            ListBucketResponse response = conn.listBucket(locationData.FullBucket, prefix, null, 0, null);
            // pick up subfolders, sub files
            foreach (ListEntry entry in response.Entries)
            {
                // The key suffix alone decides the type: ".dir" is a folder, ".file" is a file,
                // and any other key stops the whole listing with an exception.
                if (entry.Key.EndsWith(".dir"))
                {
                    BucketFolderItem item = new BucketFolderItem();
                    // Unlike the other modes, the full key is used as the item name and the ETag
                    // is kept with its quotes.
                    item.Name = entry.Key;
                    item.ParentItem = parentItem;
                    item.CreationDate = null;
                    item.LastModifiedDate = entry.LastModified;
                    item.Size = null;
                    item.MD5 = entry.ETag;
                    items.Add(item);
                }
                else if (entry.Key.EndsWith(".file"))
                {
                    BucketFileItem item = new BucketFileItem();
                    item.Name = entry.Key;
                    item.ParentItem = parentItem;
                    item.CreationDate = null;
                    item.LastModifiedDate = entry.LastModified;
                    item.Size = entry.Size;
                    item.MD5 = entry.ETag;
                    items.Add(item);
                }
                else
                {
                    throw new Exception("Unknown type of key name:" + entry.Key);
                }
            }

            parentItem.ChildItems = items.ToArray();

            return items;
        }


        #endregion

        #region ITargetPersister methods

        /// <summary>
        /// Copies one item from this bucket to targetSerializer. The root needs no copy, a folder
        /// is recreated on the target, and a file is downloaded and streamed straight into the
        /// target's WriteFile.
        /// </summary>
        public override void TransferItemTo(Item item, LocationSerializer targetSerializer)
        {
            S3Location locationData = (S3Location)LocationData;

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
                if (item is BucketRootItem)
                {
                    // The target's own root is prepared by its Connect, so there is nothing to
                    // copy for the root.
                    return;	// do nothing, it's ok
                }
                else if (item is BucketFolderItem)
                {
                    targetSerializer.WriteFolder((FolderItem)item);
                }
                else if (item is BucketFileItem)
                {
                    S3Util s3Util = new S3Util(item);
                    string key = s3Util.ToKey(this.rootItem);
                    // The key is built relative to this location's root, so the item must belong
                    // to the tree listed from this serializer.
                    GetResponse response = conn.get(locationData.FullBucket, key, null);
                    com.amazon.s3.S3Object obj = response.Object;

                    try
                    {
                        targetSerializer.WriteFile((FsItem)item, obj.StreamData);
                    }
                    finally
                    {
                        // The download stream is closed in the finally block so the response is
                        // released even when the target's write throws.
                        obj.StreamData.Close();
                    }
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
            S3Location locationData = (S3Location)this.LocationData;

            throw new Exception("The method or operation is not implemented.");
        }
        public override void WriteDbView(DbItem item)
        {
            S3Location locationData = (S3Location)this.LocationData;

            throw new Exception("The method or operation is not implemented.");
        }
        public override void WriteDbProgram(DbItem item)
        {
            S3Location locationData = (S3Location)this.LocationData;

            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteFile(FsItem item, Stream sourceStream)
        {
            // The read-only check runs before any key is built or data is sent.
            EnsureReadonlyChecked();

            // The start time is taken outside the try, so the performance log in the finally block
            // records the duration even for a failed upload.
            DateTime before = DateTime.Now;
            try
            {
                S3Location locationData = (S3Location)LocationData;
                S3Util s3Util = new S3Util(item);
                string key = s3Util.ToKey(rootItem);

                SortedList metadata = new SortedList();
                // The last modified date is sent as object metadata only when it is known;
                // otherwise the object is stored without that entry.
                if (item.LastModifiedDate != null)
                    metadata.Add(LAST_MODIFIED_TIME.ToLower(), item.LastModifiedDate);
                com.amazon.s3.S3Object s3Object = new com.amazon.s3.S3Object(sourceStream, metadata);
                // The source stream is uploaded as the body of the object; this method does not
                // close it, so the caller keeps ownership.
                conn.put(locationData.FullBucket, key, s3Object, null).getResponseMessage();
            }
            finally
            {
                Log.Perf(this.LogKey, "WriteFile", before, DateTime.Now);
            }
        }
        public override void WriteFolder(FolderItem item)
        {
            S3Location locationData = (S3Location)LocationData;
            S3Util s3Util = new S3Util(item);
            string key = s3Util.ToKey(rootItem);
            // The bucket's top ("/") has no key and needs no placeholder.
            if (key.Length == 0)
            {
                return;
            }
            // A folder is stored as an empty object at its key, which the Miritix and Raw listings
            // recognise by its trailing "/".
            conn.put(locationData.FullBucket, key, new com.amazon.s3.S3Object("", null), null).getResponseMessage();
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
        /// <summary>
        /// Gives a hash for comparing items. A file's hash is computed over its downloaded content,
        /// and a folder's over its relative full name.
        /// </summary>
        public override string HashItem(FsItem item)
        {

            if (item is BucketFileItem)
            {
                // get the object first
                S3Location locationData = (S3Location)LocationData;
                S3Util s3Util = new S3Util(item);
                string key = s3Util.ToKey(rootItem);
                // The whole object is downloaded to hash it, so hashing a large file costs a full
                // transfer; the using block closes the stream afterwards.
                GetResponse response = conn.get(locationData.FullBucket, key, null);
                com.amazon.s3.S3Object obj = response.Object;

                using (Stream objStream = obj.StreamData)
                {
                    return GalraVex.CryptUtil.ToMD5(objStream);
                }
            }

            else if (item is BucketFolderItem)
            {
                // Folders have no content, so two folders hash equal exactly when their relative
                // paths are equal.
                return GalraVex.CryptUtil.ToMD5(item.FullnameRel);
            }

            else
            {
                throw new Exception("unsupported request");
            }
        }
        /// <summary>
        /// Removes an item; for a folder, all descendants are removed first, depth first, and the
        /// folder's own placeholder key last.
        /// </summary>
        public override void Delete(Item item)
        {
            // get key
            S3Location locationData = (S3Location)LocationData;
            S3Util s3Util = new S3Util(item);
            string key = s3Util.ToKey(rootItem);

            // delete child items if it's folder item
            if (item.IsFolderItem == true)
            {
                // A fresh listing is made in the current compatible mode; it also replaces the
                // folder's ChildItems.
                List<Item> childItems = GetChildItems(item);
                foreach (Item childItem in childItems)
                {
                    Delete(childItem);
                }
            }

            // delete self
            Log.Debug("Deleting " + item.Fullname);
            // The request result is read through getResponseMessage, as after every put in this
            // class.
            conn.delete(locationData.FullBucket, key, null).getResponseMessage();
        }
        public override Stream StartOpenFileStreamForWrite(FsItem item)
        {
            return null;
        }
        public override void EndOpenFileStreamForWrite(FsItem item, Stream stream)
        {
            // Do nothing
        }
        #endregion

    }

}
