/*
 * Takes a Location and returns a bool, like LocationViewDeleteProc.
 */
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate bool LocationViewModifyProc(Location o);
}
