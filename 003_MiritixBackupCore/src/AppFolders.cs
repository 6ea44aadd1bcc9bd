/*
 * Builds the application's data folder paths under the user's application-data folder, creates any
 * that are missing, and points LogOptions.DefaultLogFolder at the log subfolder. Initialize must
 * run first, because it is the only code that fills the public path fields, and they stay null
 * until it does. A static flag makes later Initialize calls do nothing.
 * EnsureApplicationFolderClean checks that flag and throws if it is unset.
 */
using System;
using System.IO;
using GalraVex;

namespace Miritix.Backup.Core
{
	public class AppFolders
	{
		public static string APP_DATA_FOLDER;
		public static string DB_FOLDER;
		public static string LOG_FOLDER;
		public static string STAT_FOLDER;

		/// <summary>
		/// Set by the first Initialize call and never cleared, so the folders are set up once per
		/// process.
		/// </summary>
		private static bool bInitialized = false;
		static AppFolders()
		{
		}

		private static void ensureInitialized()
		{
			if (!bInitialized)
			{
				throw new Exception("AppFolders.Initiliz() not called!");
			}
		}

		public static void Initialize()
		{
			if (!bInitialized)
			{
				bInitialized = true;
				EnsureApplicationFolderExist();
			}
		}

		private static void EnsureApplicationFolderExist()
		{
			string appDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string personalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			// The parts are joined with backslashes, so every path here is a Windows-style path.
			APP_DATA_FOLDER = string.Format(@"{0}\Miritix Backup", appDataFolder);
			DB_FOLDER = string.Format(@"{0}\{1}", APP_DATA_FOLDER, "db");
			LOG_FOLDER = string.Format(@"{0}\{1}", APP_DATA_FOLDER, "log");
			STAT_FOLDER = string.Format(@"{0}\{1}", APP_DATA_FOLDER, "stat");

			string[] folders = new string[] { APP_DATA_FOLDER ,DB_FOLDER, LOG_FOLDER, STAT_FOLDER };

			// The root comes first in the array, though CreateDirectory also creates missing
			// parent folders.
			foreach (string folder in folders)
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
			}

			LogOptions.DefaultLogFolder = LOG_FOLDER;
		}

		public static void EnsureApplicationFolderClean()
		{
			ensureInitialized();

			// keep only database files: SQLite files
			string[] noneDbfolders = new string[0];
			foreach (string folder in noneDbfolders)
			{
				string[] files = Directory.GetFiles(folder);
				foreach (string file in files)
				{
					File.Delete(file);
				}
			}


		}
	}
}
