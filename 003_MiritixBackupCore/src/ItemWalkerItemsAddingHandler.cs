/*
 * Callback given the sender and the parent item whose items are being added.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerItemsAddingHandler(object sender, Item parentItem);
}
