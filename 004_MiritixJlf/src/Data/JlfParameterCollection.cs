/*
 * Derives a parameter collection from ADO.NET's DbParameterCollection. Every override throws a
 * plain Exception: adding, inserting, finding, indexing, removing, clearing, copying, counting and
 * enumerating, as well as the size, read-only and synchronization properties. An instance can be
 * created but holds and reports nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Miritix.Jlf.Data
{
    public class JlfParameterCollection : DbParameterCollection
    {
        public override int Add(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void AddRange(Array values)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool Contains(string value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool Contains(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void CopyTo(Array array, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int Count
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override DbParameter GetParameter(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int IndexOf(string parameterName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int IndexOf(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Insert(int index, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsFixedSize
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override bool IsSynchronized
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override void Remove(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void RemoveAt(string parameterName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void RemoveAt(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override object SyncRoot
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
