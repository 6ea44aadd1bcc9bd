using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Miritix.Jlf.Db
{
    /// <summary>
    /// Supported query :
    /// SELECT * FROM table
    /// CREATE TABLE table ( column ).... 
    /// LOAD * TABLE METADATA table
    ///     return create table DDL
    /// SHOW tables
    ///  
    /// </summary>
    enum JlfCommandType
    {
        Select,
        ShowAllTables,
        ShowTablesLike,
        LoadTableMetadata,
        CreateTable,
        Unknown
    }
    /// <summary>
    /// Sorts command text into one of the supported command types. It tries one regular expression
    /// per type and keeps the last successful match, so the indexer can read its named groups.
    /// </summary>
    class JlfCommandParser
    {
        // check if Select
        // check if Show
        // check if  Create 

        delegate Match ParseCommandProc(string commandText);

        /// <summary>
        /// Holds the parse procedures and the command type each one yields. Parse tries them in the
        /// order the dictionary enumerates them.
        /// </summary>
        Dictionary<ParseCommandProc, JlfCommandType> dictParseProcs;
        /// <summary>
        /// Match from the latest Parse call. It is null after a command that matched nothing.
        /// </summary>
        Match currentMatch;
        /// <summary>
        /// The patterns overlap: text holding "show tables like '...'" also satisfies the plain
        /// "show tables" pattern. So the order of these entries decides which type is returned.
        /// </summary>
        public JlfCommandParser()
        {
            dictParseProcs = new Dictionary<ParseCommandProc, JlfCommandType>();
            dictParseProcs.Add(ParseSelectCommand, JlfCommandType.Select);
            dictParseProcs.Add(ParseShowTablesLikeCommand, JlfCommandType.ShowTablesLike);
            dictParseProcs.Add(ParseShowAllTablesCommand, JlfCommandType.ShowAllTables);
            dictParseProcs.Add(ParseLoadTableMetadata, JlfCommandType.LoadTableMetadata);
            dictParseProcs.Add(ParseCreateTableDdl, JlfCommandType.CreateTable);
        }
        /// <summary>
        /// The patterns are case-sensitive, so keywords must be written in lowercase. They are not
        /// anchored, so the command may sit anywhere in the text.
        /// </summary>
        Match ParseSelectCommand(string commandText)
        {
            // Only "select * from name" is recognised. The table name is a single \w+ word, and
            // any column list or WHERE clause is ignored.
            string regPattern = @"[.\n]*select\s+\*\s+from\s+(?<tableName>\w+)[.\n]*";
            Regex r = new Regex(regPattern);
            return r.Match(commandText);
        }
        Match ParseShowAllTablesCommand(string commandText)
        {
            string regPattern = @"[.\n]*show\s+tables[.\n]*";
            Regex r = new Regex(regPattern);
            return r.Match(commandText);
        }
        Match ParseShowTablesLikeCommand(string commandText)
        {
            // The pattern is everything inside the quotes; the handler treats it as a LIKE pattern.
            string regPattern = @"[.\n]*show\s+tables\s+like\s+'(?<tableNamePattern>[^']*)'[.\n]*";
            Regex r = new Regex(regPattern);
            return r.Match(commandText);
        }
        Match ParseLoadTableMetadata(string commandText)
        {
            // load * table metadata table_name
            string regPattern =
                @"[.
]*load\s+\*\s+table\s+metadata\s+(?<tableName>\w+)[.
]*";
            Regex r = new Regex(regPattern);
            return r.Match(commandText);
        }
        /// <summary>
        /// The table name must be followed by whitespace, '(' or a line break. This is the same
        /// pattern JlfDb.CreateTable uses to pull out the table name.
        /// </summary>
        Match ParseCreateTableDdl(string commandText)
        {
            string regPattern = @"[.
]*create\s+table\s+(?<tableName>\w+)[\s(\r\n][.
]*";
            Regex r = new Regex(regPattern);
            return r.Match(commandText);
        }
        /// <summary>
        /// Returns a named group from the latest match, or null when the group did not take part in
        /// it. Use it only after Parse has returned something other than Unknown; otherwise
        /// currentMatch is null. A name the pattern does not have throws.
        /// </summary>
        public string this[string param]
        {
            get
            {
                // Groups gives an unnamed empty group, never null, for a name the pattern lacks.
                Group g = currentMatch.Groups[param];
                if (g.Name == param)
                {
                    if (g.Success)
                    {
                        return g.Value;
                    }
                    else // other as null if pattern matches unsuccessfully
                    {
                        return null;
                    }
                }
                else // invalid key
                {
                    throw new Exception("unknown parameter:"+param);
                }
            }
        }
        /// <summary>
        /// Returns the type of the first pattern that matches. Unknown means no pattern matched.
        /// </summary>
        public JlfCommandType Parse(string commandText)
        {
            foreach (ParseCommandProc p in dictParseProcs.Keys)
            {
                currentMatch = p(commandText);
                if (currentMatch.Success)
                {
                    return dictParseProcs[p];
                }
            }
            currentMatch = null; // reset
            return JlfCommandType.Unknown;
        }

    }
}
