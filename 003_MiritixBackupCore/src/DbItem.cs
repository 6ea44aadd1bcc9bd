/*
 * Abstract item for database objects, recording database family and version.
 */
using Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    abstract public class DbItem : Item
    {
        public DatabaseFamily DbFamily;
        public DatabaseVersion DbVersion;
    }
}
