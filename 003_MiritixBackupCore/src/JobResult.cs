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
		Warning
	}
}
