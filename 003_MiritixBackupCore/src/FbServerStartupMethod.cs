namespace Miritix.Backup.Core
{
	/// <summary>
	/// Says how the server is hosted: as a Windows service, a separate process, or in-process.
	/// </summary>
	public enum FbServerStartupMethod
	{
		/// <summary>
		/// Register to Windows Services
		/// </summary>
		Service,
		/// <summary>
		/// Start as a standalone process
		/// </summary>
		Process,
		/// <summary>
		/// Start in the current process
		/// </summary>
		Thread,
		AsWindowService = Service,
		AsProcess = Process,
		AsThread = Thread
	}
}
