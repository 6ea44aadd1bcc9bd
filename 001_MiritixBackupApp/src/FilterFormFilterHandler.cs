/*
 * Public void delegate that receives the sender and a Filter.
 */
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate void FilterFormFilterHandler(object sender, Filter f);
}
