/*
 * Callback given the sender, the parent item and the item being added.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerItemAddingHandler(object sender, Item parentItem, Item item);
}
