/*
 * Names the database kinds the core code distinguishes.
 */
namespace Miritix.Backup.Core
{
	public enum DatabaseFamily
	{
		Ansi,
		Access,
		Excel,
		Oracle,
		SqlServer,
		MySql
	}
}
