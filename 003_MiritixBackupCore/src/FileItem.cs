namespace Miritix.Backup.Core
{
    /// <summary>
    /// Base of the file items of every file-system location. A file never has child items.
    /// </summary>
    abstract public class FileItem : FsItem
    {
        public override bool IsFolderItem
        {
            get { return false; }
        }
    }
}
