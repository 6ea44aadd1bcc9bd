/*
 * Declares OracleViewItem, a DbViewItem that only calls the base constructor.
 */
namespace Miritix.Backup.Core
{
    public class OracleViewItem : DbViewItem
    {
        public OracleViewItem() : base() { }

    }
}
