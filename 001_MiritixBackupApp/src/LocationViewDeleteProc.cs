/*
 * Public delegate that takes a Location and returns a bool.
 */
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate bool LocationViewDeleteProc(Location o);
}
