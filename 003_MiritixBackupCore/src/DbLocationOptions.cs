/*
 * Declares an internal class with no fields, properties or methods.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    class DbLocationOptions
    {
    }
}
