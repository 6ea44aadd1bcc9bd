/*
 * Callback given the sender, the job and an error message.
 */
namespace Miritix.Backup.Core
{
	public delegate void JobErrorHandler(object sender, Job job, string message);
}
