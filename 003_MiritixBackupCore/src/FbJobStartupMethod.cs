namespace Miritix.Backup.Core
{
	/// <summary>
	/// Says where a job runs: in its own process or in a thread.
	/// </summary>
	public enum FbJobStartupMethod
	{
		/// <summary>
		/// Startup in independent process
		/// </summary>
		Process,
		/// <summary>
		/// Startup in thread
		/// </summary>
		Thread,
		// Names the callers use for the separate FbRunJob process.
		Utility = Process,
		TaskScheduler = Process
	}
}
