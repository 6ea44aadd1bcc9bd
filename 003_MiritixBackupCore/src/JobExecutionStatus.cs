/*
 * Aborting and Finished share the values of Stopping and Stopped, so they compare equal to them.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum JobExecutionStatus
	{
		[Description("Starting")]
		Starting,
		[Description("Running")]
		Running,
		[Description("Stopping")]
		Stopping,
		[Description("")]
		Stopped,
		[Description("Stopping")]
		Aborting = Stopping,
		[Description("")]
		Finished = Stopped
	}
}
