namespace Miritix.Backup.Core
{
    /// <summary>
    /// A RootItem with no added behaviour, so filtering it always returns None.
    /// </summary>
    public class ZipRootItem : RootItem
    {
        public ZipRootItem()
            : base()
        {
        }
    }
}
