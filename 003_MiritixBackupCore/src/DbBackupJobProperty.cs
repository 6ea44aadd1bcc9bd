/*
 * Declares an empty internal class in the backup core namespace.
 */
using Miritix.CrossDb;
using GalraVex;
using System.Data.SQLite;
using ICSharpCode.SharpZipLib.Zip;

namespace Miritix.Backup.Core
{
    class DbBackupJobProperty
    {
    }
}
