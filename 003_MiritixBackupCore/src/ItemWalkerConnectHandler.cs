/*
 * Callback raised with the sender on connect.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemWalkerConnectHandler(object sender);
}
