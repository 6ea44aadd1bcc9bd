/*
 * Void event delegate that carries the sender and a Location.
 */
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate void LocationViewEventHandler(object sender, Location data);
}
