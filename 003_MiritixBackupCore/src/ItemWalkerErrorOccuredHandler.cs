/*
 * Callback given the sender and an error message text.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerErrorOccuredHandler(object sender, string msg);
}
