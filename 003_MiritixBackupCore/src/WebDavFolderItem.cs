/*
 * Declares a public FolderItem subclass that adds no members.
 */
namespace Miritix.Backup.Core
{
    public class WebDavFolderItem : FolderItem
    {
	}
}
