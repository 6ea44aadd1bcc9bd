/*
 * Declares DbFilter, a Filter subclass that only calls the base constructor.
 */
using GalraVex;
namespace Miritix.Backup.Core
{
    public class DbFilter:Filter
    {
        public DbFilter() : base() { }

    }
}
