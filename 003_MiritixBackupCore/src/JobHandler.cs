namespace Miritix.Backup.Core
{
	/// <summary>
	/// A general job event carrying the job.
	/// </summary>
	public delegate void JobHandler(object sender, Job job);
}
