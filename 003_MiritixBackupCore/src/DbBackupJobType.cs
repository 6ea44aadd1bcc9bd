/*
 * Kinds of database backup job: normal, structure or split.
 */
namespace Miritix.Backup.Core
{
	public enum DbBackupJobType
	{
		Normal, Structure, Split
	}
}
