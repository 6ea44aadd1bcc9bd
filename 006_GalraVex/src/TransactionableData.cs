/*
 * Base for data objects that keep their values and transaction state in a DataRowUtil held in
 * Util. The virtual methods delegate to it, and Copy builds a new object of the same runtime type
 * around a copy of that helper.
 */
using System;
using System.Data;

using GalraVex;

namespace GalraVex
{
    public class TransactionableData
    {
        protected DataRowUtil Util = null;

        public TransactionableData()
        {
            Util = new DataRowUtil();
        }

        public virtual void ReadDataRow(DataRow dr)
        {
            // Passes the runtime type, so a subclass's type reaches DataRowUtil rather than this
            // base type.
            Util.ReadDataRow(dr, this.GetType());
        }

        public virtual void WriteDataRow(DataRow dr)
        {
            Util.WriteDataRow(dr);
        }

        public virtual void BeginTransaction()
        {
            Util.BeginTransaction();
        }

        public virtual void CommitTransaction()
        {
            Util.CommitTransaction();
        }

        public virtual void RollbackTransaction()
        {
            Util.RollbackTransaction();
        }

        public bool Dirty
        {
            get { return Util.Dirty; }
            set { Util.Dirty = value; }
        }

        public void Refresh( DataRow dr )
        {
            if (dr == null)
                throw new Exception("DataRow cannot be null");

            Util.Clear();
            ReadDataRow(dr);
        }


        public void ReplaceDataWith( DataRowUtil newUtil )
        {
            Util = newUtil;
        }

        public TransactionableData Copy()
        {
            Type t = this.GetType();
            // The runtime type needs a public parameterless constructor; without one,
            // GetConstructor returns null and the Invoke call fails.
            System.Reflection.ConstructorInfo ci = t.GetConstructor(Type.EmptyTypes);
            TransactionableData cloned = (TransactionableData)ci.Invoke(null);


            cloned.ReplaceDataWith(Util.Copy());

            return cloned;
        }
    }
}
