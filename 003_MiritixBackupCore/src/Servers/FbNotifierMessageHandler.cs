/*
 * Callback given a message type and the message text.
 */
namespace Miritix.Backup.Core.Servers
{
	public delegate void FbNotifierMessageHandler(string messageType, string message);
}
