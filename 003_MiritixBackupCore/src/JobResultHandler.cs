namespace Miritix.Backup.Core
{
	/// <summary>
	/// Reports a job's final result.
	/// </summary>
	public delegate void JobResultHandler(object sender, Job job, JobResult result);
}
