namespace Miritix.Backup.Core
{
    /// <summary>
    /// Declares no members; all behaviour comes from RootItem.
    /// </summary>
    public class FlickrRootItem : RootItem
    {
	}
}
