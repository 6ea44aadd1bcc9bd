/*
 * A folder item type that adds no members to FolderItem.
 */
namespace Miritix.Backup.Core
{
    public class BucketFolderItem : FolderItem
    {
    }
}
