/*
 * Folder item type used as the top of an item tree.
 */
namespace Miritix.Backup.Core
{
    public class RootItem : FolderItem
    {
    }
}
