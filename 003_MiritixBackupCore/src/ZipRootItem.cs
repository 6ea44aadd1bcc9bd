namespace Miritix.Backup.Core
{
    /// <summary>
    /// A FolderItem with no added behaviour.
    /// </summary>
    public class ZipRootItem : FolderItem
    {
        public ZipRootItem()
            : base()
        {
        }
    }
}
