/*
 * Callback that receives the sender and one Item.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemProcessorItemHandler(object sender, Item item);
}
