/*
 * A root item type that declares no members beyond those of RootItem.
 */
namespace Miritix.Backup.Core
{
    public class FtpRootItem : RootItem
    {
    }
}
