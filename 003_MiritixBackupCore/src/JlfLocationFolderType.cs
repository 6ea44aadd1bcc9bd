/*
 * A Jlf location is stored either as a folder or as a zip.
 */
namespace Miritix.Backup.Core
{
	public enum JlfLocationFolderType
	{
		Folder,
		Zip
	}
}
