/*
 * Callback given the sender and the parent item being walked.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerItemWalkHandler(object sender, Item parentItem);
}
