/*
 * Derives a transaction for this provider from ADO.NET's DbTransaction.
 * JlfConnection.BeginDbTransaction creates a new one per call, and all four overrides (commit,
 * rollback, connection and isolation level) throw a plain Exception.
 */
using System;
using System.Data.Common;
using System.Data;

namespace Miritix.Jlf.Data
{
    public class JlfTransaction : DbTransaction
    {
        public override void Commit()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override DbConnection DbConnection
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override IsolationLevel IsolationLevel
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override void Rollback()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

}
