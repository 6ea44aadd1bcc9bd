using System.ComponentModel;

namespace Miritix.Backup.Core
{
	/// <summary>
	/// The Description text is the label shown to the user.
	/// </summary>
	public enum JobResult
	{
		[Description("Success")]
		Success,
		[Description("Error")]
		Error,
		[Description("Aborted")]
		Aborted,
		[Description("Warning")]
		Warning,
		/// <summary>
		/// No result yet: the value before a run ends.
		/// </summary>
		[Description("Unknown")]
		Unknown,
		[Description("Success")]
		Succeed = Success
	}
}
