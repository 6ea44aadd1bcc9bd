namespace Miritix.Backup.Core
{
    /// <summary>
    /// A view of a database location. A view has no child items.
    /// </summary>
    abstract public class DbViewItem : DbItem
    {
        public override bool IsFolderItem
        {
            get { return false; }
        }
    }
}
