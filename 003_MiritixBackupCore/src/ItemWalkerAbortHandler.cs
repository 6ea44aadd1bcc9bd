/*
 * Callback raised with the sender on an abort.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerAbortHandler(object sender);
}
