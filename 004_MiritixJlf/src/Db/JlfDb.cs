/*
 * Maps table names to files under a root folder and offers create, read, list, truncate and drop
 * on them. Public methods choose an object type, definition or data, and pass it to private
 * helpers. FormRelPathname turns the type and name into a relative path, and each helper joins it
 * to the root with "/" before touching the file system. Writes replace a whole file, reads hand
 * back either the raw stream or the text with its lines rejoined, and listings return file names
 * as found in the tables folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Miritix.Jlf.Db
{
    /// <summary>
    /// JLF database
    /// The actual database can be a folder or an zip file.
    /// The database can contain 
    ///     -- tables definition (tables/*.sql files)
    ///            holding the create table DDL
    ///     -- table data file  (tables/tablename.sql.csv)
    /// 
    /// </summary>
    public enum JlfDbMediaType
    {
        Zip, Folder
    }
    public enum JlfDbObjectType
    {
        /// <summary>
        /// Table stands for the definition file and TableData for the rows file; FormRelPathname
        /// maps each to its path.
        /// </summary>
        Table, TableData
    }
    /// <summary>
    /// File-backed store. Every table has two files in "&lt;root&gt;/tables": the DDL as name.sql
    /// and the rows as name.sql.csv. The paths inside the root are lowercased.
    /// </summary>
    public class JlfDb
    {
        /// <summary>
        /// Both kinds of file share one folder, and FormRelPathname and ListObjects build every
        /// path from FOLDER_TABLE alone.
        /// </summary>
        const string FOLDER_TABLE = "tables";
        const string FOLDER_TABLE_DATA = "tables";
        const string EXT_TABLE = "sql";
        const string EXT_TABLE_DATA = "csv";
        /// <summary>
        /// Fixed at construction; each file operation branches on it.
        /// </summary>
        JlfDbMediaType Media;
        /// <summary>
        /// Used as given, without lowercasing, and joined to relative paths with "/" rather than
        /// Path.Combine.
        /// </summary>
        string MediaPathname;
        protected JlfDb()
        { }
        /// <summary>
        /// The constructor creates the folders straight away, so it fails for any media other than a
        /// folder.
        /// </summary>
        public JlfDb(JlfDbMediaType media, string mediaPathname)
        {
            Media = media;
            MediaPathname = mediaPathname;
            // Runs in the constructor so every later read or write finds the tables folder already
            // present.
            EnsureDirectoryExists();
        }
        void EnsureDirectoryExists()
        {
            if (Media == JlfDbMediaType.Folder)
            {
                // The tables entry appears twice, and the Exists check turns the second visit into
                // a no-op. DirectoryInfo.Create also makes missing parent folders, so the order of
                // the entries does not matter.
                string[] folders = {
        					    this.MediaPathname
        					    ,this.MediaPathname + "/" + JlfDb.FOLDER_TABLE 
        					    ,this.MediaPathname + "/" + JlfDb.FOLDER_TABLE
        					};

                foreach (string folder in folders)
                {
                    DirectoryInfo di = new DirectoryInfo(folder);
                    if (!di.Exists)
                    {
                        di.Create();
                    }
                }

            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }

        /// <summary>
        /// Tests for the .sql definition file only. A table created without rows passes, and a
        /// later ReadTableData on it throws FileNotFoundException because no .sql.csv exists.
        /// </summary>
        public bool IsTableExist(string tableName)
        {
            return IsObjectExists(JlfDbObjectType.Table, tableName);
        }

        public void CreateTable(string ddl)
        {
            // The pattern is case-sensitive and needs whitespace or '(' right after the name.
            // "create table Orders (id int)" captures "Orders", while a text ending at "create
            // table Orders" does not match.
            string regPattern =
                @"[.
]*create\s+table\s+(?<tableName>\w+)[\s(\r\n][.
]*";
            Regex r = new Regex(regPattern);
            Match m = r.Match(ddl);
            if (m.Success)
            {
                string tableName = m.Groups["tableName"].Value;
                // Writes the whole DDL text, replacing any earlier definition of the same name;
                // the data file is not touched.
                WriteMetadata(JlfDbObjectType.Table, tableName, ddl);
            }
            else
            {
                // Texts that do not match throw here, before any file is written.
                throw new Exception("Invalidate create table statement:" + ddl);
            }


        }

        /// <summary>
        /// Removes only the rows file, so the definition stays and IsTableExist still reports the
        /// table.
        /// </summary>
        public void TruncateTable(string tableName)
        {
            if (Media == JlfDbMediaType.Folder)
            {
                string pathName = MediaPathname + "/" + FormRelPathname(JlfDbObjectType.TableData, tableName);
                FileInfo fi = new FileInfo(pathName);
                // FileInfo.Delete does nothing when the file is missing, so truncating a table
                // that has no rows does not throw.
                fi.Delete();

            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }

        public void DropTable(string tableName)
        {
            if (Media == JlfDbMediaType.Folder)
            {
                // The definition is removed first, then the data; either file may already be
                // missing without an error.
                string pathName = MediaPathname + "/" + FormRelPathname(JlfDbObjectType.Table, tableName);
                FileInfo fi = new FileInfo(pathName);
                fi.Delete();

                string dataPathName = MediaPathname + "/" + FormRelPathname(JlfDbObjectType.TableData, tableName);
                FileInfo finfo = new FileInfo(dataPathName);
                finfo.Delete();
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }
        /// <summary>
        /// Behaves exactly like TruncateTable: the definition survives and only the rows file is
        /// removed.
        /// </summary>
        public void DeleteTable(string tableName)
        {
            TruncateTable(tableName);
        }
        /// <summary>
        /// Example: (TableData, "Orders") gives "tables/Orders.sql", then "tables/Orders.sql.csv",
        /// and is finally lowercased to "tables/orders.sql.csv".
        /// </summary>
        string FormRelPathname(JlfDbObjectType objectType, string objectName)
        {
            string pathFormat = "{0}/{1}.{2}";
            string relPathname = null;
            switch (objectType)
            {
                case JlfDbObjectType.Table:
                    relPathname = string.Format(pathFormat, FOLDER_TABLE, objectName, EXT_TABLE);
                    break;
                case JlfDbObjectType.TableData:
                    // same folder as Table
                    relPathname = string.Format(pathFormat, FOLDER_TABLE, objectName, EXT_TABLE);
                    relPathname += ".csv";
                    break;
                default:
                    throw new Exception("not supported JlfObjectType:" + objectType.ToString());

            }
            // Lowercasing makes table names case-insensitive on disk, so "Orders" and "ORDERS"
            // resolve to the same file.
            return relPathname.ToLower();
        }
        bool IsObjectExists(JlfDbObjectType objectType, string objectName)
        {
            string relPathname = FormRelPathname(objectType, objectName);
            if (Media == JlfDbMediaType.Folder)
            {
                string fullPathname = MediaPathname + "/" + relPathname;
                // File.Exists returns false rather than throwing when the file is missing or the
                // path cannot be used.
                return File.Exists(fullPathname);
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }
        void WriteMetadata(JlfDbObjectType objectType, string objectName, string objectData)
        {
            string relPathname = FormRelPathname(objectType, objectName);
            if (Media == JlfDbMediaType.Folder)
            {
                string fullPathname = MediaPathname + "/" + relPathname;
                // StreamWriter creates or overwrites the file and writes UTF-8, which StreamReader
                // decodes by default when the file is read back.
                StreamWriter sw = new StreamWriter(fullPathname);
                sw.Write(objectData);
                sw.Close();
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }
        System.IO.Stream ReadMetadataAsStream(JlfDbObjectType objectType, string objectName)
        {
            string relPathname = FormRelPathname(objectType, objectName);
            if (Media == JlfDbMediaType.Folder)
            {
                string fullPathname = MediaPathname + "/" + relPathname;
                // A missing file throws FileNotFoundException here. The returned FileStream
                // belongs to the caller, who has to close it.
                StreamReader sr = new StreamReader(fullPathname);
                return sr.BaseStream;
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }
        string ReadMetadata(JlfDbObjectType objectType, string objectName)
        {
            Stream s = ReadMetadataAsStream(objectType, objectName);
            StreamReader sr = new StreamReader(s);
            StringBuilder sb = new StringBuilder(8192);
            string line = null;
            // Reading by lines and re-adding Environment.NewLine normalises line endings and
            // always ends the text with a newline. A file holding "create table t (a)" with no
            // trailing break comes back as that text plus one Environment.NewLine, and an empty
            // file gives "".
            while ((line = sr.ReadLine()) != null)
            {
                sb.AppendLine(line);
            }
            // Closing the StreamReader also closes the underlying stream s.
            sr.Close();
            s.Close();
            return sb.ToString();
        }
        /// <summary>
        /// Both object types read the same folder, so the result mixes definition and data file
        /// names.
        /// </summary>
        string[] ListObjects(JlfDbObjectType objectType)
        {
            if (Media == JlfDbMediaType.Folder)
            {
                string pathFormat = "{0}/{1}";
                string fullPathname = null;
                switch (objectType)
                {
                    case JlfDbObjectType.Table:
                        fullPathname = string.Format(pathFormat, MediaPathname, FOLDER_TABLE);
                        break;
                    case JlfDbObjectType.TableData:
                        fullPathname = string.Format(pathFormat, MediaPathname, FOLDER_TABLE);
                        break;
                    default:
                        throw new Exception("not implemented yet");
                }
                DirectoryInfo di = new DirectoryInfo(fullPathname);
                // Lists only the files directly in the folder, without entering subfolders; names
                // keep their extensions.
                FileInfo[] files = di.GetFiles();
                List<string> lFileNames = new List<string>();
                foreach (FileInfo fi in files)
                {
                    lFileNames.Add(fi.Name);
                }
                return lFileNames.ToArray();
            }
            else
            {
                throw new Exception("not implemented yet");
            }
        }
        /// <summary>
        /// Raw stream of the rows; JlfCommandHandler wraps it in a StreamReader for JlfDataReader.
        /// </summary>
        public Stream ReadTableData(string tableName)
        {
            return ReadMetadataAsStream(JlfDbObjectType.TableData, tableName);
        }
        /// <summary>
        /// Returns the definition text rebuilt line by line by ReadMetadata.
        /// </summary>
        public string ReadTableDef(string tableName)
        {
            return ReadMetadata(JlfDbObjectType.Table, tableName);
        }
        /// <summary>
        /// Returns file names, not bare table names: each table contributes "name.sql" and, when it
        /// has rows, also "name.sql.csv".
        /// </summary>
        public string[] ListTables()
        {
            return ListObjects(JlfDbObjectType.Table);
        }
    }
}
