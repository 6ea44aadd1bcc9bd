/*
 * Empty job option classes, with backup options deriving from the base.
 */
using System.Data.Common;

using GalraVex;
using Miritix.CrossDb;



namespace Miritix.Backup.Core
{
    public class JobOptions
    {
    }

    public class BackupJobOptions : JobOptions
    {
    }
}
