/*
 * Callback given the id of a job.
 */
namespace Miritix.Backup.Core.Servers
{
	public delegate void FbNotifierJobHandler(string jobId);
}
