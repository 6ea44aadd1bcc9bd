namespace Miritix.Backup.Core
{
    /// <summary>
    /// A sub-folder of a Windows folder location. Adds nothing to FolderItem.
    /// </summary>
    public class WindowsFolderItem : FolderItem
    {
    }
}
