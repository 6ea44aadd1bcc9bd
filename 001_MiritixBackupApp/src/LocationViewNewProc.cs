/*
 * Public delegate with no parameters that returns a Location.
 */
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate Location LocationViewNewProc();
}
