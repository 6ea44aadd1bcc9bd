using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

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
		ConsoleAndTextFile = 3,
		/// <summary>
		/// Other names of the values above: the log viewer reads the text files.
		/// </summary>
		Both = ConsoleAndTextFile,
		Database = TextFile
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
	/// <summary>
	/// Static logger. Each key (DefaultLogKey, a job id, "Server") writes its own file
	/// "{key}_{yyyyMMdd_HHmmss}.log" in DefaultLogFolder; the file is opened by the first message of
	/// a session and a new one is started after StopLogSession or StopLogging. Nothing is written
	/// before StartLogging.
	/// </summary>
	public class Log
	{
		public static LogMedia Media = LogMedia.ConsoleAndTextFile;
		public static string DefaultLogKey = "Default";
		/// <summary>
		/// Kept for callers that set it; no output depends on it.
		/// </summary>
		public static int LogKeyInternal = 0;
		/// <summary>
		/// Folder of the log files; LogOptions.DefaultLogFolder forwards to it.
		/// </summary>
		public static string DefaultLogFolder;

		private const string FILE_TIME_FORMAT = "yyyyMMdd_HHmmss";
		private static readonly object lockLog = new object();
		private static Dictionary<string, StreamWriter> dictWriters = new Dictionary<string, StreamWriter>();
		private static bool bLogging = false;

		public static void Initialize()
		{
			StopLogging();
		}

		public static void StartLogging()
		{
			bLogging = true;
		}

		public static void StopLogging()
		{
			lock(lockLog) {
				bLogging = false;
				foreach(StreamWriter w in dictWriters.Values) w.Close();
				dictWriters.Clear();
			}
		}

		/// <summary>
		/// Closes the key's file; its next message starts a new file.
		/// </summary>
		public static void StopLogSession(LogKeyProc key)
		{
			string k = ToKey(key);
			lock(lockLog) {
				StreamWriter w;
				if(dictWriters.TryGetValue(k, out w)) {
					w.Close();
					dictWriters.Remove(k);
				}
			}
		}

		/// <summary>
		/// The key's log files, oldest first; empty when there is none.
		/// </summary>
		public static string[] GetLogFilePathnames(string logKey)
		{
			if(string.IsNullOrEmpty(logKey) || string.IsNullOrEmpty(DefaultLogFolder) || !Directory.Exists(DefaultLogFolder)) return new string[0];
			List<string> files = new List<string>();
			foreach(string f in Directory.GetFiles(DefaultLogFolder, logKey + "_*.log")) {
				// "App_x_20240101_101010.log" belongs to key "App_x", not "App".
				if(Path.GetFileName(f).Length == logKey.Length + FILE_TIME_FORMAT.Length + 5) files.Add(f);
			}
			files.Sort(StringComparer.Ordinal);
			return files.ToArray();
		}

		/// <summary>
		/// The key's newest log file, or null when there is none.
		/// </summary>
		public static string GetLatestLogFilePathname(string logKey)
		{
			string[] files = GetLogFilePathnames(logKey);
			return files.Length > 0 ? files[files.Length - 1] : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Enter() { Write(null, LogType.Enter, StackTraceUtil.GetCallerStack(2)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Enter(LogKeyProc key) { Write(ToKey(key), LogType.Enter, StackTraceUtil.GetCallerStack(2)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Leave(LogKeyProc key) { Write(ToKey(key), LogType.Leave, StackTraceUtil.GetCallerStack(2)); }
		public static void Event(LogKeyProc key, string msg) { Write(ToKey(key), LogType.Event, msg); }
		public static void Perf(LogKeyProc key, string what, DateTime start, DateTime end)
		{
			Write(ToKey(key), LogType.Perf, string.Format("{0}: {1} ms", what, (long)(end - start).TotalMilliseconds));
		}
		public static void Debug(string msg) { Write(null, LogType.Debug, msg); }
		public static void Debug(Exception ex) { Write(null, LogType.Debug, ex.ToString()); }
		public static void Debug(LogKeyProc key, string msg) { Write(ToKey(key), LogType.Debug, msg); }
		public static void Debug(LogKeyProc key, Exception ex) { Write(ToKey(key), LogType.Debug, ex.ToString()); }
		public static void Normal(string msg) { Write(null, LogType.Normal, msg); }
		public static void Normal(string key, string msg) { Write(key, LogType.Normal, msg); }
		public static void Normal(LogKeyProc key, string msg) { Write(ToKey(key), LogType.Normal, msg); }
		public static void Warning(string msg) { Write(null, LogType.Warning, msg); }
		public static void Warning(LogKeyProc key, string msg) { Write(ToKey(key), LogType.Warning, msg); }
		public static void Error(string msg) { Write(null, LogType.Error, msg); }
		public static void Error(Exception ex) { Write(null, LogType.Error, ex.ToString()); }
		public static void Error(LogKeyProc key, string msg) { Write(ToKey(key), LogType.Error, msg); }

		private static string ToKey(LogKeyProc key)
		{
			return key == null ? null : key();
		}

		private static void Write(string key, LogType type, string msg)
		{
			if(!bLogging) return;
			if(string.IsNullOrEmpty(key)) key = DefaultLogKey;
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, msg);
			lock(lockLog) {
				if((Media & LogMedia.Console) != 0) Console.WriteLine(line);
				if((Media & LogMedia.TextFile) != 0 && !string.IsNullOrEmpty(DefaultLogFolder)) {
					StreamWriter w;
					if(!dictWriters.TryGetValue(key, out w)) {
						Directory.CreateDirectory(DefaultLogFolder);
						string pathname = Path.Combine(DefaultLogFolder, string.Format("{0}_{1}.log", key, DateTime.Now.ToString(FILE_TIME_FORMAT)));
						w = new StreamWriter(new FileStream(pathname, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete));
						w.AutoFlush = true;
						dictWriters.Add(key, w);
					}
					w.WriteLine(line);
				}
			}
		}
	}
}
