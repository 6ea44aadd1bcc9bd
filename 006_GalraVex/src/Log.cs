using System;

namespace GalraVex
{
	public delegate void FolderLockHandler(string name);
	public delegate void FolderQueueMessageHandler(string name);
	public delegate void ThreadWorkerDelegate(object[] args);
	public delegate string LogKeyProc();
	/// <summary>
	/// Delegate ShouldAbortProc
	/// </summary>
	public delegate bool ShouldAbortProc();
	/// <summary>
	/// Where log messages are stored
	/// </summary>
	public enum LogMedia
	{
		/// <summary>
		/// The values act as bits: 3 is Console (1) plus TextFile (2).
		/// </summary>
		DoNotStoreLog = 0,
		Console = 1,
		TextFile = 2,
		ConsoleAndTextFile = 3
	};
	/// <summary>
	/// Kind of a log message
	/// </summary>
	public enum LogType
	{
		/// <summary>
		/// The values are powers of two so they can be combined as flags. 8 is not assigned.
		/// </summary>
		Normal = 1,
		Warning = 2,
		Error = 4,
		Event = 16,
		Debug = 32,
		Enter = 64,
		Leave = 128,
		Perf = 256
	};
}
