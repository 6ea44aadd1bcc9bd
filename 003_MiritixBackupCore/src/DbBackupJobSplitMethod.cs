/*
 * Ways a database backup job can divide its work.
 */
namespace Miritix.Backup.Core
{
	public enum DbBackupJobSplitMethod
	{
		ByTables,
		ByRows,
		BySize
	}
}
