/*
 * A serializer whose every override throws a plain Exception with the message "NOT SUPPORTED". Its
 * constructor only forwards to FsSerializerUtil, so an instance can be built, but any connect,
 * listing, transfer, hash, file, folder or table call fails.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Not offered: Flickr has no location type and no factory case, and every operation below
    /// throws.
    /// </summary>
    public class FlickrSerializerUtil : FsSerializerUtil
    {
        /// <summary>
        /// Only forwards to the base constructor; the failures come from the calls below.
        /// </summary>
        public FlickrSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
            : base(locationData, accessRole)
        {
        }

        /// <summary>
        /// Connect already fails. A caller that connects before its try block, as
        /// FileBackupJob.Connect does, therefore never reaches the throwing Disconnect.
        /// </summary>
        public override void Connect() { throw (new Exception("NOT SUPPORTED")); }
        public override void Disconnect() { throw (new Exception("NOT SUPPORTED")); }
        public override GetChildItemsProc CreateGetChildItemsProc() { throw (new Exception("NOT SUPPORTED")); }
        public override void TransferItemTo(Item item, LocationSerializer targetSerializer) { throw (new Exception("NOT SUPPORTED")); }
        /// <summary>
        /// Every database write, including tables, views and programs, fails the same way.
        /// </summary>
        public override void WriteDbTable(DbTableItem item, DbDataReader reader) { throw (new Exception("NOT SUPPORTED")); }
        public override void WriteDbView(DbItem item) { throw (new Exception("NOT SUPPORTED")); }
        public override void WriteDbProgram(DbItem item) { throw (new Exception("NOT SUPPORTED")); }
        /// <summary>
        /// File and folder writes, including the paired stream open and close calls, all throw.
        /// </summary>
        public override void WriteFile(FsItem item, Stream sourceStream) { throw (new Exception("NOT SUPPORTED")); }
        public override void WriteFolder(FolderItem item) { throw (new Exception("NOT SUPPORTED")); }
        public override Stream StartOpenFileStreamForWrite(FsItem item) { throw (new Exception("NOT SUPPORTED")); }
        public override void EndOpenFileStreamForWrite(FsItem item, Stream stream) { throw (new Exception("NOT SUPPORTED")); }
        public override void Delete(Item item) { throw (new Exception("NOT SUPPORTED")); }
        /// <summary>
        /// In FileBackupJob, HashItem is reached only when the source location enables hash
        /// support.
        /// </summary>
        public override string HashItem(FsItem item) { throw (new Exception("NOT SUPPORTED")); }
        /// <summary>
        /// The table lookups, creation and readers throw as well, so no database transfer can use
        /// this serializer.
        /// </summary>
        public override string ReadTableDdl(string tableName) { throw (new Exception("NOT SUPPORTED")); }
        public override bool IsTableExist(string tableName) { throw (new Exception("NOT SUPPORTED")); }
        public override void CreateTable(DdlDataTable dt) { throw (new Exception("NOT SUPPORTED")); }
        public override void CreateTable(string ddl) { throw (new Exception("NOT SUPPORTED")); }
        public override DbDataReader CreateTableDbReader(string tableName) { throw (new Exception("NOT SUPPORTED")); }
        public override Stream CreateFileReaderStream(string pathName) { throw (new Exception("NOT SUPPORTED")); }
    }
}
