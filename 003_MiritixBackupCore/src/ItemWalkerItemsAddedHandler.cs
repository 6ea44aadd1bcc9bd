/*
 * Callback given the sender, the parent item and the array of added items.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerItemsAddedHandler(object sender, Item parentItem, Item[] items);
}
