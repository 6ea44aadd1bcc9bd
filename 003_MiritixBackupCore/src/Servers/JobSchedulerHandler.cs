/*
 * Callback given the id of a scheduled job.
 */
namespace Miritix.Backup.Core.Servers
{
	public delegate void JobSchedulerHandler(string jobId);
}
