/*
 * Holds the connection string, turns it into a media type and a root path, and on Open builds the
 * JlfDb that commands run against. Commands created here read the internal jlfDb field at execute
 * time, so they see the store made by the latest Open and a null store after Close. Changing
 * ConnectionString reparses the values but keeps the current store until Open is called again.
 */
using System;
using System.Data.Common;
using GalraVex;
using Miritix.Jlf.Db;
using System.Data;

namespace Miritix.Jlf.Data
{
    public class JlfConnection : DbConnection
    {
        protected JlfConnection()
            : base()
        { }
        /// <summary>
        /// Returned unchanged by ConnectionString; the parsed values live in the two media fields.
        /// </summary>
        string connectString;
        string MediaFilename;
        string MediaType;
        /// <summary>
        /// Internal so that JlfCommand can hand it to JlfCommandHandler; it is null until Open and
        /// again after Close.
        /// </summary>
        internal JlfDb jlfDb;
        public JlfConnection(string connStr)
        {
            connectString = connStr;
            ParseConnectionString(connStr);
        }

        /// <summary>
        /// Keys are looked up in uppercase. The media type is uppercased; the folder path is kept as
        /// given.
        /// </summary>
        void ParseConnectionString(string connStr)
        {
            ParamValuePairUtil pairs = new ParamValuePairUtil(connStr, ';', '=');
            MediaFilename = pairs["MediaFilename".ToUpper()];
            // Uppercasing the value lets Open compare case-sensitively: a MediaType of "Folder" is
            // stored as "FOLDER" and opens a folder store.
            MediaType = pairs["MediaType".ToUpper()].ToUpper();
        }
        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
        {
            // isolationLevel is ignored, and the new transaction keeps no link to this connection.
            return new JlfTransaction();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Close()
        {
            // Only drops the store reference. Files already written stay on disk, and Open can be
            // called again to rebuild the store.
            jlfDb = null;
        }

        public override string ConnectionString
        {
            get
            {
                return connectString;
            }
            set
            {
                connectString = value;
                // Reparsing leaves jlfDb alone, so an open connection keeps using the old path
                // until Open runs again.
                ParseConnectionString(value);
            }
        }

        protected override DbCommand CreateDbCommand()
        {
            // DbConnection.CreateCommand reaches here, binding the new command to this connection.
            return new JlfCommand(this);
        }

        public override string DataSource
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Returns the media file name, not a database name.
        /// </summary>
        public override string Database
        {
            get { return MediaFilename; }
        }

        public override void Open()
        {
            JlfDbMediaType m;
            // string.Equals is ordinal and case-sensitive here, which relies on
            // ParseConnectionString having uppercased the value.
            if (MediaType.Equals("FOLDER"))
            {
                m = JlfDbMediaType.Folder;
            }
            else if (MediaType.Equals("ZIP"))
            {
                m = JlfDbMediaType.Zip;
            }
            else
            {
                throw new Exception("unsuppoted media type:" + MediaType);
            }

            // Each Open builds a new store, whose constructor creates the root and tables folders
            // when they are missing, so opening an unused path yields an empty database.
            jlfDb = new Db.JlfDb(m, MediaFilename);
        }

        public override string ServerVersion
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override ConnectionState State
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
