/*
 * Declares a FolderItem subclass that adds only an empty constructor.
 */
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

using GalraVex;


namespace Miritix.Backup.Core
{
    public class ZipFolderItem : FolderItem
    {
        public ZipFolderItem()
        {


        }

    }
}
