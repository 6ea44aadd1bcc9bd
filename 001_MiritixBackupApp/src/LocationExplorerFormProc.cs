/*
 * Public delegate type that takes no arguments and returns nothing.
 */
namespace Miritix.Backup.App
{
    public delegate void LocationExplorerFormProc();
}
