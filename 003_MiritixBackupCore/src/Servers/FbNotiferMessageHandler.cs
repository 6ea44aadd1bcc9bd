namespace Miritix.Backup.Core.Servers
{
	/// <summary>
	/// Carries a message type and its text.
	/// </summary>
	public delegate void FbNotiferMessageHandler(string messageType, string message);
}
