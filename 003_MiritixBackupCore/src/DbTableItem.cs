namespace Miritix.Backup.Core
{
    /// <summary>
    /// A table of a database location. A table has no child items.
    /// </summary>
    abstract public class DbTableItem : DbItem
    {
        public override bool IsFolderItem
        {
            get { return false; }
        }
    }
}
