/*
 * Declares a FileItem subtype with no members of its own, so all behavior is inherited.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    public class FlickrPhotoItem : FileItem
    {
    }
}
