/*
 * Ways a file backup can divide its work: by files or by size.
 */
namespace Miritix.Backup.Core
{
	public enum FileBackupSplitMethod
	{
		ByFiles,
		BySize
	}
}
