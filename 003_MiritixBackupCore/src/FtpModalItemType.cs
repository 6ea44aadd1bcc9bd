/*
 * Kinds of FTP item: a file, a folder, or a link to either.
 */
namespace Miritix.Backup.Core
{
	public enum FtpModalItemType
	{
		File, Folder, FileLink, FolderLink
	}
}
