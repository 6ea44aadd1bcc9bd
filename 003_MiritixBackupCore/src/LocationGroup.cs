/*
 * A Location that reports itself as a group and supports no per-location operation. Creating a
 * root item or a serializer, initializing and finalizing each throw.
 */
using System;
using GalraVex;

namespace Miritix.Backup.Core
{
    public class LocationGroup : Location
    {
        /// <summary>
        /// Always true, so callers can tell a group from an ordinary location.
        /// </summary>
        public override bool IsLocationGroup
        {
            get
            {
                return true;
            }
        }


        #region public methods

        public override Item CreateRootItem()
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        public override LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole)
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        public override void Initialize(object arg)
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        /// <summary>
        /// This overrides the Location member that takes an argument, not the object finalizer.
        /// </summary>
        public override void Finalize(object arg)
        {
            throw (new Exception("NOT SUPPORTED"));
        }

        #endregion
    }
}
