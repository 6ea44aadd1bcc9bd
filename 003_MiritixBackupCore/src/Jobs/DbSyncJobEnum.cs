/*
 * Split methods and job kinds for database sync jobs.
 */
namespace Miritix.Backup.Core.Jobs
{
	public enum DbSyncJobSplitMethod
	{
		ByTables,
		ByRows,
		BySize
	}

	public enum DbSyncJobType
	{
		Normal, Structure, Split
	}
}
