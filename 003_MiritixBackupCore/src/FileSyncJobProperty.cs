/*
 * Declares an internal FileSyncJobProperty class that has no members.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    class FileSyncJobProperty
    {
    }
}
