/*
 * Declares a SqlParserException with only a parameterless constructor, plus two internal, empty
 * SQL generator classes.
 */
using System;
using GalraVex;

namespace Miritix.Backup.Core
{
    public class SqlParserException : Exception
    {
        public SqlParserException()
        {
        }
    }


    class SqlGenerator
    {
        public SqlGenerator()
        {
        }
    }
    class AnsiSqlGenerator
    {
        public AnsiSqlGenerator()
        { }
    }

}
