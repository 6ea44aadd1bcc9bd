/*
 * Split methods and job kinds for file sync jobs.
 */
namespace Miritix.Backup.Core
{
	public enum FileSyncJobSplitMethod
	{
		ByFiles,
		BySize
	}

	public enum FileSyncJobType
	{
		Normal, Split,Changed
	}
}
