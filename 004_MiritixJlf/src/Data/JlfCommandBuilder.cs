/*
 * Derives a command builder for this provider from ADO.NET's DbCommandBuilder. Each of its five
 * overrides throws a plain Exception when called, so any base-class path that reaches one of them,
 * such as generating insert, update or delete commands, ends in that exception.
 */
using System;
using System.Data.Common;
using System.Data;

namespace Miritix.Jlf.Data
{
    public class JlfCommandBuilder : DbCommandBuilder
    {
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override string GetParameterName(string parameterName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
