/*
 * Declares a FileItem subtype that adds no members of its own.
 */
namespace Miritix.Backup.Core
{
    public class WebDavFileItem : FileItem
    {
    }
}
