/*
 * Folder item type for FTP locations, adding nothing to FolderItem.
 */
namespace Miritix.Backup.Core
{
    public class FtpFolderItem : FolderItem
    {
    }
}
