/*
 * Runs text commands against the file store through the ADO.NET DbCommand surface. Each execute
 * method casts Connection to JlfConnection, wraps that connection's JlfDb in a new
 * JlfCommandHandler and classifies CommandText with a new JlfCommandParser. The command type picks
 * the handler call, and named groups from the parser's last match supply the table name or
 * pattern. ExecuteDbDataReader serves select and show-tables commands, ExecuteNonQuery serves
 * create table, and ExecuteScalar serves load table metadata; each throws for any other type. The
 * connection must be open, because Open is what assigns the JlfDb the handler uses.
 */
using System;
using System.Data.Common;
using Miritix.Jlf.Db;
using System.Data;

namespace Miritix.Jlf.Data
{
    public class JlfCommand : DbCommand
    {
        protected JlfCommand()
            : base()
        { }
        /// <summary>
        /// Kept verbatim and parsed anew on every execute call; nothing about it is cached between
        /// calls.
        /// </summary>
        string commandText;
        /// <summary>
        /// Typed copy of the connection; every execute method reads it back through the Connection
        /// property.
        /// </summary>
        JlfConnection connection;
        JlfTransaction transaction;
        /// <summary>
        /// Assigns through the DbConnection setter so the same cast applies here as when a caller
        /// sets Connection later.
        /// </summary>
        public JlfCommand(JlfConnection conn)
        {
            DbConnection = conn;
        }
        public override void Cancel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string CommandText
        {
            get
            {
                return commandText;
            }
            // No validation here; a null text reaches Regex.Match in the parser, which throws
            // ArgumentNullException.
            set
            {
                commandText = value;
            }
        }

        public override int CommandTimeout
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public override CommandType CommandType
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override DbConnection DbConnection
        {
            get
            {
                return connection;
            }
            // The base Connection property routes through here. A connection of another provider
            // type fails the cast with InvalidCastException, while null is stored as null.
            set
            {
                connection = (JlfConnection)value;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        protected override DbTransaction DbTransaction
        {
            get
            {
                return transaction;
            }
            // Same cast rule as the connection: only a JlfTransaction or null is accepted.
            set
            {
                transaction = (JlfTransaction)value;
            }
        }

        public override bool DesignTimeVisible
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            JlfConnection conn = (JlfConnection)Connection;
            // conn.jlfDb is null before Open and again after Close; the handler then fails with a
            // NullReferenceException on its first store call.
            JlfCommandHandler jlfCommandHandler = new JlfCommandHandler(conn.jlfDb);
            // A fresh parser per call matters because the parser keeps its last match, and the
            // indexer below reads named groups from that match.
            JlfCommandParser parser = new JlfCommandParser();
            // The parser's patterns are case-sensitive and unanchored, so keywords must be
            // lowercase but may sit anywhere in the text: "select * from Orders" yields Select,
            // while "SELECT * FROM Orders" yields Unknown.
            JlfCommandType t = parser.Parse(commandText);
            switch (t)
            {
                case JlfCommandType.Select:
                    // Example: "select * from Orders where x" captures "Orders" because \w+ stops
                    // at the space. The handler checks that tables/orders.sql exists, then streams
                    // tables/orders.sql.csv as rows with no header line.
                    return jlfCommandHandler.ExecuteSelectCommand(parser["tableName"], behavior);
                case JlfCommandType.ShowAllTables:
                    return jlfCommandHandler.ExecuteShowAllTablesCommand(behavior);
                case JlfCommandType.ShowTablesLike:
                    // The quoted text is handed on as a LIKE pattern, so "show tables like 'ord%'"
                    // lists every file name in the tables folder that starts with "ord", ignoring
                    // case; behavior is not passed on.
                    return jlfCommandHandler.ExecuteShowTablesLikeCommand(parser["tableNamePattern"]);
                case JlfCommandType.Unknown:
                    throw new Exception("Unknown command:" + commandText);
                // Commands that are recognised but return no rows, such as create table, land
                // here.
                default:
                    throw new Exception("Command Hanlder: " + t.ToString() + " Not supported here");
            }
        }

        public override int ExecuteNonQuery()
        {
            JlfConnection conn = (JlfConnection)Connection;
            JlfCommandHandler jlfCommandHandler = new JlfCommandHandler(conn.jlfDb);
            JlfCommandParser parser = new JlfCommandParser();
            JlfCommandType t = parser.Parse(commandText);
            switch (t)
            {
                case JlfCommandType.CreateTable:
                    // The whole text goes on, not the parsed name, because JlfDb.CreateTable
                    // matches it again and writes it verbatim as the table definition.
                    jlfCommandHandler.CreateTable(this.commandText);
                    // -1 reports no row count, the value ADO.NET uses for statements other than
                    // insert, update and delete.
                    return -1;
                case JlfCommandType.Unknown:
                    throw new Exception("Unknown command:" + commandText);
                default:
                    throw new Exception("Command Hanlder: " + t.ToString() + " Not supported here");
            }
        }

        public override object ExecuteScalar()
        {
            JlfConnection conn = (JlfConnection)Connection;
            JlfCommandParser parser = new JlfCommandParser();
            JlfCommandType t = parser.Parse(commandText);
            JlfCommandHandler jlfCommandHandler = new JlfCommandHandler(conn.jlfDb);
            switch (t)
            {
                case JlfCommandType.LoadTableMetadata:
                    // Returns the stored CREATE TABLE text as a string, with every line ended by
                    // Environment.NewLine. A table without a definition file makes the store throw
                    // FileNotFoundException.
                    return jlfCommandHandler.LoadTableMetadata(parser["tableName"]);
                case JlfCommandType.Unknown:
                    throw new Exception("Unknown command:" + commandText);
                default:
                    throw new Exception("Command Hanlder: " + t.ToString() + " Not supported here");
            }
        }

        public override void Prepare()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
    }
}
