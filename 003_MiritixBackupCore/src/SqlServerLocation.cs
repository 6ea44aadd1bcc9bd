/*
 * An internal DbLocation subclass whose four overrides all throw. Creating a root item,
 * initializing, finalizing or building a serializer therefore always fails.
 */
using System;

namespace Miritix.Backup.Core
{
    class SqlServerLocation:DbLocation
    {
        public override Item CreateRootItem()
        {
            throw new Exception("not implemeted yet");
        }

        public override void Initialize(object arg) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// An overload that takes an argument, so this is not the destructor.
        /// </summary>
        public override void Finalize(object arg) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole) {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
