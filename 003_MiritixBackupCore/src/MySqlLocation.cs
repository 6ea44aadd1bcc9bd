using System;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Not offered: the wizard hides this location type, and every operation below throws.
    /// </summary>
    public class MySqlLocation : DbLocation
    {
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

        public override void Finalize(object arg)
        {
            throw (new Exception("NOT SUPPORTED"));
        }
    }
}
