/*
 * Kinds of file backup: normal, split or changed-only.
 */
namespace Miritix.Backup.Core
{
	public enum FileBackupType
	{
		Normal, Split, Changed
	}
}
