using System;
using System.Text;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using Miritix.Jlf.Db;

namespace Miritix.Jlf.Data
{
    /// <summary>
    /// Runs parsed commands against one JlfDb. A new handler is made for every command call.
    /// </summary>
    class JlfCommandHandler
    {
        JlfDb jlfDb;
        private JlfCommandHandler()
        { }

        public JlfCommandHandler(JlfDb db)
        {
            jlfDb = db;
        }
        /// <summary>
        /// Checks for the definition file, not the data file. The reader owns the stream and treats
        /// every line, including the first, as data.
        /// </summary>
        public JlfDataReader ExecuteSelectCommand(string tableName, CommandBehavior behavior)
        {
            if (!jlfDb.IsTableExist(tableName))
            {
                throw new Exception(string.Format("table {0} not exists", tableName));
            }
            return new JlfDataReader( new StreamReader(jlfDb.ReadTableData(tableName)),false);
        }

        public JlfDataReader ExecuteShowAllTablesCommand(CommandBehavior behavior)
        {
            return ShowTables(null);
        }

        public JlfDataReader ExecuteShowTablesLikeCommand(string tableNamePattern)
        {
            return ShowTables(tableNamePattern);
        }
        /// <summary>
        /// A null pattern lists everything. The pattern is a LIKE pattern: '%' becomes .*, '_'
        /// becomes ., the rest is matched literally, and the regex is anchored. For example,
        /// "Asse%" becomes "^Asse.*$", which matches any file name that starts with "Asse",
        /// regardless of case.
        /// </summary>
        JlfDataReader ShowTables(string tableNamePattern)
        {
            // show tables like 'Asse%'
            Regex r = null;
            if (tableNamePattern != null)
            {
                string sRegPattern = "^" + Regex.Escape(tableNamePattern).Replace("%", ".*").Replace("_", ".") + "$";
                r = new Regex(sRegPattern, RegexOptions.IgnoreCase);
            }
            // The names come from the file listing, so both ".sql" and ".sql.csv" entries are
            // tested and returned.
            string[] tableNames = jlfDb.ListTables();
            StringBuilder sbTableNames = new StringBuilder(4096);

            foreach (string tableName in tableNames)
            {
                if (r != null)
                {
                    Match m = r.Match(tableName);
                    if (m.Success)
                        sbTableNames.AppendLine(tableName);
                }
                else
                {
                    sbTableNames.AppendLine(tableName);
                }
            }

            // Puts one name per line, so the reader yields one single-column row per name. The
            // bytes use UTF-8, the encoding StreamReader decodes by default.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(sbTableNames.ToString());
            MemoryStream ms = new MemoryStream(buffer);
            return new JlfDataReader(new StreamReader(ms),false);
        }
        public string LoadTableMetadata(string tableName)
        {
            return jlfDb.ReadTableDef(tableName);
        }

        public void CreateTable(string ddl)
        {
            jlfDb.CreateTable(ddl);
        }
    }
}
