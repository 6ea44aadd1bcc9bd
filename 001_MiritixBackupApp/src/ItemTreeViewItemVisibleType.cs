/*
 * Two visibility choices for tree items: All (0) or Selected (1).
 */
namespace Miritix.Backup.App
{
    public enum ItemTreeViewItemVisibleType
    {
        All = 0,
        Selected = 1
    }
}
