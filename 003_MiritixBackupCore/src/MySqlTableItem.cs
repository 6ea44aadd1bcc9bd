/*
 * Declares MySqlTableItem, a DbTableItem with an empty constructor.
 */
namespace Miritix.Backup.Core
{
    public class MySqlTableItem : DbTableItem
    {
        public MySqlTableItem()
        {
        }
    }
}
