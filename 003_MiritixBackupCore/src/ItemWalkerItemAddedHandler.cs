/*
 * Callback given the sender, the parent item and the added item.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerItemAddedHandler(object sender, Item parentItem, Item item);
}
