/*
 * Database item class whose only member is an IsFolderItem override.
 */
using System;

namespace Miritix.Backup.Core
{
    class ViewItemProperty : DbItem
    {
        public override bool IsFolderItem
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
