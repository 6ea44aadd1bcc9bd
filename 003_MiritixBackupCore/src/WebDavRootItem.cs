/*
 * Declares WebDavRootItem, a RootItem that only calls the base constructor.
 */
namespace Miritix.Backup.Core
{
    public class WebDavRootItem:RootItem
    {
        public WebDavRootItem():base()
        {
        }
    }
}
