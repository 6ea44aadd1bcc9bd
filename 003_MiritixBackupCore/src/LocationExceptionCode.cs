/*
 * The only location error code is a failed connect.
 */
namespace Miritix.Backup.Core
{
	public enum LocationExceptionCode
	{
		ConnectFailed
	}
}
