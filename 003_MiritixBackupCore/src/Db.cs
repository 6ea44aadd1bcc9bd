/*
 * Keeps one process-wide in-memory copy of six SQLite tables in a single DataSet and writes edits
 * back through one cached data adapter per table. Initialize must run first: it copies an embedded
 * default database into the database folder when no file exists, opens the shared connection,
 * fills the tables and sets their primary keys, and only then sets the flag that the other public
 * methods check. The Refresh and Update methods reload or save through the cached adapters, while
 * the Slow methods build throwaway adapters or commands for ad-hoc queries and return rows
 * detached from the DataSet. Most methods serialize their work on the connection by holding one
 * ReaderWriterLock in writer mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Reflection;


using GalraVex;

namespace Miritix.Backup.Core
{
    public class Db
    {
        /// <summary>
        /// These names serve three roles at once: SQL table names, DataSet table names and keys of
        /// the adapter dictionary.
        /// </summary>
        public const String FB_LOCATION_T = "FB_LOCATION_T";
        public const String FB_JOB_T = "FB_JOB_T";
        public const String FB_JOB_GROUP_T = "FB_JOB_GROUP_T";
        public const String FB_DB = "FB";

        public const String FB_FILTER_T = "FB_FILTER_T";
        public const String FB_OPTION_T = "FB_OPTION_T";

        public const String FB_JOB_STAT_T = "FB_JOB_STAT_T";
        public const String FB_FIELD_T = "FB_FIELD_T";
        public const String DB_GUID = "DB_GUID";
       
        

        /// <summary>
        /// Opened once by Initialize and shared by every query here; DeInitialize closes it.
        /// </summary>
        public static SQLiteConnection Connection;
        public static DataSet DS;

        //use lock!
        private static Dictionary<String, SQLiteDataAdapter> Adapters;

        /// <summary>
        /// Milliseconds, so 10000 is ten seconds; AcquireWriterLock throws ApplicationException
        /// when the wait runs out.
        /// </summary>
        public static int DEFAULT_WAIT_TIMEOUT = 10000;
        /// <summary>
        /// Created in Initialize, so Lock or ReleaseLock called before it throws
        /// NullReferenceException, since neither checks the flag.
        /// </summary>
        private static ReaderWriterLock rwl;

        /// <summary>
        /// Set as the last step of Initialize, so it is true only after the tables were filled and
        /// keyed.
        /// </summary>
        private static bool bInitialized = false;

        static Db()
        {
            

        }

        private static void ensureInitialized()
        {
            if (!bInitialized)
            {
                throw new Exception("Db.Initialize() not called!");
            }

        }

        /// <summary>
        /// Public so a caller can group several operations. Writer locks on ReaderWriterLock are
        /// reentrant for the owning thread, so the methods below can be called while holding it,
        /// and each Lock needs its own ReleaseLock.
        /// </summary>
        public static void Lock()
        {
            rwl.AcquireWriterLock(DEFAULT_WAIT_TIMEOUT);
        }

        /// <summary>
        /// Throws ApplicationException if the calling thread does not hold the writer lock.
        /// </summary>
        public static void ReleaseLock()
        {
            rwl.ReleaseWriterLock();
        }

        /// <summary>
        /// Reads straight from DS without checking the flag, so before Initialize this throws
        /// NullReferenceException.
        /// </summary>
        public static DataTable Location
        {
            get
            {
                return DS.Tables[FB_LOCATION_T];
            }
        }

        
        public static DataTable Job
        {
            get
            {
                return DS.Tables[FB_JOB_T];
            }
        }

        public static DataTable JobGroup
        {
            get
            {
                return DS.Tables[FB_JOB_GROUP_T];
            }
        }

        public static DataTable Filter
        {
            get
            {
                return DS.Tables[FB_FILTER_T];
            }
        }

        public static DataTable Option
        {
            get
            {
                return DS.Tables[FB_OPTION_T];
            }
        }

        /// <summary>
        /// FB_JOB_STAT_T is not in the list InitTables fills, so this finds a table only if one by
        /// that name is added to DS elsewhere; the DataSet string indexer returns null for a
        /// missing name.
        /// </summary>
        public static DataTable JobStat
        {
            get
            {
                return DS.Tables[FB_JOB_STAT_T];
            }
        }

        public static DataTable Field
        {
            get
            {
                return DS.Tables[FB_FIELD_T];
            }
        }


        


        /// <summary>
        /// Runs only once. The flag is set after the work, so a failed first call is retried by the
        /// next one and the other methods refuse to run until setup succeeded.
        /// </summary>
        public static void Initialize()
        {
            
            
            if (!bInitialized)
            {
                // The file name is fixed and the path is joined with a backslash.
                string s3dbPath = string.Format("{0}\\MiritixBackup.s3db", AppFolders.DB_FOLDER);
                
                // An existing file is kept as is; the bundled default is copied only on first run.
                if (!File.Exists(s3dbPath))
                {
                    Log.Normal("Creating Application Db...");

                    Assembly thisAssembly=Assembly.GetExecutingAssembly();
                    
                    using (Stream srcStream = thisAssembly.GetManifestResourceStream("Miritix.Backup.Core.Db.Default.s3db"))
                    {
                        // CreateNew throws IOException if the file appeared after the existence
                        // check, so an existing database is never overwritten.
                        using (Stream destStream = File.Open(s3dbPath, FileMode.CreateNew))
                        {
                            StreamUtil.CopyStream(srcStream, destStream);
                        }
                    }
                }

                // Must exist before InitTables, which takes the lock.
                rwl = new ReaderWriterLock();

                Connection = new SQLiteConnection("Data Source=" + s3dbPath + ";New=false;Compress=true;UTF8Encoding=true;Version=3");
                Connection.Open();


                //initialize connection to read data...
                DS = new DataSet(FB_DB);

                Adapters = new Dictionary<string, SQLiteDataAdapter>();

                // If filling or keying fails, the flag stays false and the next Initialize call
                // starts over with a new lock, connection and DataSet.
                InitTables();
                
                bInitialized = true;
            }
            
        }

        /// <summary>
        /// Fills a standalone table that is not added to DS, without the lock or the flag check;
        /// only the table is returned, and the adapter and command builder are dropped.
        /// </summary>
        public static DataTable LoadTable(string tableName, string select)
        {
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(select, Connection);
            SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
            DataTable table = new DataTable(tableName);
            adapter.Fill(table);
            return table;
        }

        

        /// <summary>
        /// Builds one adapter per table, fills DS through it and caches it for later Refresh and
        /// Update calls; the primary keys are set after all fills.
        /// </summary>
        private static void InitTables()
        {
            Lock();
            try
            {
                String[] tableNames = new String[] { FB_LOCATION_T, FB_JOB_GROUP_T, FB_JOB_T, FB_FILTER_T, FB_OPTION_T, FB_FIELD_T };
           
                foreach (String tableName in tableNames)
                {
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from " + tableName, Connection);
                    // The command builder attaches to the adapter and supplies the INSERT, UPDATE
                    // and DELETE commands that Update later runs.
                    SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                    // Fill names its result "Table" by default; this mapping sends the rows into
                    // the DataSet table named after the database table, and Update(DS) later uses
                    // the same mapping to find the rows to save.
                    adapter.TableMappings.Add("Table",tableName);
                    adapter.Fill(DS);
                    // The indexer replaces any adapter already stored under the name.
                    Adapters[tableName] = adapter;
                }


                // Keys let Rows.Find look rows up by id. Setting a key throws if the loaded rows
                // hold a null or duplicate value in that column.
                Location.PrimaryKey=new DataColumn[]{Location.Columns["LOCATION_ID"]};
                Filter.PrimaryKey = new DataColumn[] { Filter.Columns["FILTER_ID"] };

                Job.PrimaryKey= new DataColumn[] { Job.Columns["JOB_ID"] };
                JobGroup.PrimaryKey = new DataColumn[] { JobGroup.Columns["JOB_GROUP_ID"] };

                Option.PrimaryKey= new DataColumn[] { Option.Columns["OPTION_ID"] };
                Field.PrimaryKey = new DataColumn[] { Field.Columns["FIELD_ID"] };

                



            }
            finally
            {
                ReleaseLock();
            }
        }

        /// <summary>
        /// Discard Current Changes and reload Table
        /// </summary>
        /// <param name="tableName"></param>
        public static void RefreshTable(string tableName)
        {
            // The table is emptied first, since Fill on a table with a primary key only merges in
            // the rows from the database and would keep rows added locally or deleted there.
            ensureInitialized();
            Lock();
            try
            {
                // Only the six names loaded by InitTables are keys; any other name, FB_JOB_STAT_T
                // for example, throws KeyNotFoundException.
                SQLiteDataAdapter adapter = Adapters[tableName];
                DataTable table = DS.Tables[tableName];
                table.Clear();
                adapter.Fill(table);
                
            }
            finally
            {
                ReleaseLock();
            }
    
        }

        /// <summary>
        /// Discard Current Changes and reload all Database tables
        /// </summary>
        public static void Refresh()
        {
            ensureInitialized();
            Lock();
            try
            {
                // Each adapter fills only its own mapped table in the DataSet, emptied first as in
                // RefreshTable.
                DS.Clear();
                // DS.Clear also empties any table without an adapter, and such a table is not
                // refilled.
                foreach (SQLiteDataAdapter adapter in Adapters.Values)
                {
                    adapter.Fill(DS);
                }

            }
            finally
            {
                ReleaseLock();
            }
        }

        /// <summary>
        /// Discard Current Changes and reload Job Table
        /// </summary>
        public static void RefreshJob()
        {
            RefreshTable(FB_JOB_T);
        }

        /// <summary>
        /// Discard Current Changes and reload JobGroup Table
        /// </summary>
        public static void RefreshJobGroup()
        {
            RefreshTable(FB_JOB_GROUP_T);
        }

        /// <summary>
        /// Discard Current Changes and reload Location Table
        /// </summary>
        public static void RefreshLocation()
        {
            RefreshTable(FB_LOCATION_T);
        }

        /// <summary>
        /// Discard Current Changes and reload Filter Table
        /// </summary>
        public static void RefreshFilter()
        {
            RefreshTable(FB_FILTER_T);
        }
        /// <summary>
        /// Discard Current Changes and reload Option Table
        /// </summary>
        public static void RefreshOption()
        {
            RefreshTable(FB_OPTION_T);
        }

        /// <summary>
        /// Discard Current Changes and reload Field Table
        /// </summary>
        public static void RefreshField()
        {
            RefreshTable(FB_FIELD_T);
        }

        /// <summary>
        /// Save Changes for that Table
        /// </summary>
        /// <param name="tableName"></param>
        public static void UpdateTable(string tableName)
        {
            ensureInitialized();
            Lock();
            try
            {
                SQLiteDataAdapter adapter = Adapters[tableName];
                // Inserts rows marked Added, updates Modified rows and deletes Deleted rows, then
                // accepts the changes so the rows count as unchanged.
                adapter.Update(DS.Tables[tableName]);
            }
            finally
            {
                ReleaseLock();
            }
        }

        /// <summary>
        /// Save Changes for Location Table
        /// </summary>
        public static void UpdateLocation()
        {
            UpdateTable(FB_LOCATION_T);
        }

        /// <summary>
        /// Save Changes for JobGroup Table   
        /// </summary>
        public static void UpdateJobGroup()
        {
            UpdateTable(FB_JOB_GROUP_T);
        }

        /// <summary>
        /// Save Changes for Job Table 
        /// </summary>
        public static void UpdateJob()
        {
            UpdateTable(FB_JOB_T);
        }

        /// <summary>
        /// Save Changes for Filter Table 
        /// </summary>
        public static void UpdateFilter()
        {
            UpdateTable(FB_FILTER_T);
        }

        /// <summary>
        /// Save Changes for Option Table 
        /// </summary>
        public static void UpdateOption()
        {
            UpdateTable(FB_OPTION_T);
        }
        /// <summary>
        /// Save Changes for Field Table 
        /// </summary>
        public static void UpdateField()
        {
            UpdateTable(FB_FIELD_T);
        }

        /// <summary>
        /// Save Changes for All Tables, including Location, JobGroup, Job, Filter, Option and Field Table.
        /// </summary>
        public static void Update()
        {
            ensureInitialized();
            Lock();
            try
            {
                // Each adapter saves only its mapped table. No transaction spans the loop, so if
                // one table fails, tables saved before it stay saved and later ones are not
                // written.
                foreach (SQLiteDataAdapter adapter in Adapters.Values)
                {
                    adapter.Update(DS);
                }
            }
            finally
            {
                ReleaseLock();
            }
        }

        
        /// <summary>
        /// Builds prefix + local time as yyyyMMddHHmmss + Environment.TickCount.
        /// Environment.TickCount is a signed millisecond counter, so the id can hold a minus sign.
        /// Uniqueness is checked only against the last id of the same kind kept in memory, not
        /// against the table or other processes.
        /// </summary>
        private static String GenerateUniqueId(String prefix, String lastGeneratedId)
        {
            ensureInitialized();
            String rv = prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + Environment.TickCount.ToString();
            // Sleeps in 1 ms steps until the clock or tick count moves on.
            while (rv.Equals(lastGeneratedId))
            {
                System.Threading.Thread.Sleep(1);
                rv = prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + Environment.TickCount.ToString();
                
            }
            return rv;
        }

        /// <summary>
        /// Each holds the last id returned for its kind. All start null, so a first call never has
        /// to wait.
        /// </summary>
        public static String LastGeneratedLocationId;
        public static String LastGeneratedJobId;
        public static String LastGeneratedJobGroupId;
        public static String LastGeneratedFilterId;
        public static String LastGeneratedFieldId;

        public static String GenerateLocationId()
        {
            String rv = GenerateUniqueId("L", LastGeneratedLocationId);
            LastGeneratedLocationId = rv;
            return rv;
        }

        public static String GenerateJobId()
        {
            String rv = GenerateUniqueId("J", LastGeneratedJobId);
            LastGeneratedJobId = rv;
            return rv;
        }

        public static String GenerateJobGroupId()
        {
            String rv = GenerateUniqueId("JG", LastGeneratedJobGroupId);
            LastGeneratedJobGroupId = rv;
            return rv;
        }

        public static String GenerateFilterId()
        {
            String rv = GenerateUniqueId("F", LastGeneratedFilterId);
            LastGeneratedFilterId = rv;
            return rv;
        }

        public static String GenerateFieldId()
        {
            String rv = GenerateUniqueId("FD", LastGeneratedFieldId);
            LastGeneratedFieldId = rv;
            return rv;
        }

        /// <summary>
        /// Only closes the connection. The flag stays set, so a later Initialize does not reopen
        /// it.
        /// </summary>
        public static void DeInitialize()
        {
            ensureInitialized();
            Connection.Close();
        }

        public static DataRow[] SlowSelect(string query, params object[] args)
        {
            ensureInitialized();
            List<DataRow> list = new List<DataRow>();
            Lock();
            try
            {

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, Connection);
                // The values are bound to @p0, @p1, ... in the query.
                for (int i = 0; i < args.Length; i++)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, args[i]);
                }
                // The builder only matters for updates, and no Update runs here, so it is disposed
                // unused.
                SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                DataTable table = new DataTable();
                adapter.Fill(table);
                // The rows belong to a local table, so edits to them do not reach DS or the
                // database.
                foreach (DataRow row in table.Rows) 
                {
                    list.Add(row);
                }

                builder.Dispose();
                adapter.Dispose();
   
            }
            finally
            {
                ReleaseLock();
            }
            return list.ToArray();
        }

        public static DataRow SlowSelectOne(string query, params object[] args)
        {
            DataRow[] rows = SlowSelect(query, args);
            // No match gives null. When several rows match, only the first is returned.
            if (rows == null || rows.Length == 0)
            {
                return null;
            }
            return rows[0];
        }

        /// <summary>
        /// Returns the number of rows affected. The text runs as given with no parameters, so any
        /// values must already be in the query.
        /// </summary>
        public static int SlowExecuteNonQuery(string query)
        {
            ensureInitialized();
            Lock();
            try
            {

                SQLiteCommand cmd = Connection.CreateCommand();
                cmd.CommandText = query;
                int rv= cmd.ExecuteNonQuery

                ();

                cmd.Dispose();

                return rv;
   
            }
            finally
            {
                ReleaseLock();
            }
        }

        public static void SlowInsert(string tableName, TransactionableData data)
        {
            ensureInitialized();
            Lock();
            try
            {

                // "where 1=0" returns no rows but gives the table the schema of the database
                // table, so NewRow gets every column.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from " + tableName + " where 1=0", Connection);
                SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                DataTable table = new DataTable(tableName);
                adapter.Fill(table);
                DataRow row = table.NewRow();
                data.WriteDataRow(row);
                table.Rows.Add(row);
                // The adapter runs the INSERT generated by the command builder for the one Added
                // row.
                adapter.Update(table);
   
            }
            finally
            {
                ReleaseLock();
            }
        }

        /// <summary>
        /// The query must select exactly one row and include the table's primary key or a unique
        /// column, or the command builder cannot generate the UPDATE; zero or several rows throw
        /// before anything is written.
        /// </summary>
        public static void SlowUpdate(string query, TransactionableData data)
        {
            ensureInitialized();
            Lock();
            try
            {

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, Connection);
                SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                DataTable table = new DataTable();
                adapter.Fill(table);
                if (table.Rows.Count == 0)
                {
                    throw new Exception("Row not found and thus cannot be updated");
                }

                if (table.Rows.Count > 1)
                {
                    throw new Exception("More than one rows found and thus cannot be updated");
                }
                DataRow row = table.Rows[0];
                data.WriteDataRow(row);
                
                // Only columns that WriteDataRow changed turn the row to Modified; an unchanged
                // row makes Update write nothing.
                adapter.Update(table);
   
            }
            finally
            {
                ReleaseLock();
            }
        }
        
    }
}
