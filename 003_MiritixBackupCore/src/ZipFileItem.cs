namespace Miritix.Backup.Core
{
    /// <summary>
    /// A file entry of a ZIP location. Adds nothing to FileItem.
    /// </summary>
    public class ZipFileItem : FileItem
    {
    }
}
