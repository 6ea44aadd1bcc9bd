/*
 * Keeps one stat file per job, source and target, inside AppFolders.STAT_FOLDER, holding one
 * ItemStat line per non-folder source item. RefreshStat connects to the source, crawls it from the
 * root, walks the tree into a dictionary keyed by each stat's Key, and saves it. LoadStatData
 * reads the file back into that shape. Every method except Exists and ToDescriptionString goes
 * through ValidParams, which throws on a null or empty id.
 */
using System;
using System.Collections.Generic;
using GalraVex;
using System.IO;

namespace Miritix.Backup.Core
{
	public class ItemStatUtil
	{
		public const string STAT_EXT = "log";

		/// <summary>
		/// With ids J, S and T the file is J.S.T.log in the stat folder; before
		/// AppFolders.Initialize the folder is null, which string.Format writes as an empty string.
		/// </summary>
		public static string CreateFilename(string jobId, string sourceLocationId, string targetLocationId)
		{
			ValidParams(jobId, sourceLocationId, targetLocationId);
			return string.Format(@"{0}\{1}.{2}.{3}.{4}", AppFolders.STAT_FOLDER, jobId, sourceLocationId, targetLocationId, STAT_EXT);
		}		
		public static Dictionary<string, ItemStat> LoadStatData(string jobId, string sourceLocationId, string targetLocationId)
		{
			ValidParams(jobId, sourceLocationId, targetLocationId);

			string fileName = CreateFilename(jobId, sourceLocationId, targetLocationId);

			// The capacity is the file's line count when the file exists, with a floor of 8192,
			// plus one. For example, 20000 lines give 20001 slots and 100 lines give 8193.
			int capacity = 8192;
			if (File.Exists(fileName))
			{
				capacity = FileUtil.CountLineFast(fileName);
			}

			if (capacity < 8192)
			{
				capacity = 8192;
			}

			Dictionary<string, ItemStat> dictRet = new Dictionary<string, ItemStat>(capacity+1);
			
			if (File.Exists(fileName))
			{
				using (StreamReader reader = File.OpenText(fileName))
				{
					string line = null;
					while ((line = reader.ReadLine()) != null)
					{
						ItemStat stat = new ItemStat();
						stat.ReadTabString(line);
						// Add throws on a repeated key, so a file that holds the same key twice
						// fails to load.
						dictRet.Add(stat.Key, stat);
					}
				}
			}
			return dictRet;
		}
		public static void SaveStatData(string jobId, string sourceLocationId, string targetLocationId, Dictionary<string, ItemStat> dictStat)
		{
			ValidParams(jobId, sourceLocationId, targetLocationId);

			// File.OpenWrite does not truncate an existing file, so deleting it first keeps a
			// shorter new list from leaving old lines at the end.
			DeleteStatData(jobId, sourceLocationId, targetLocationId);

			string fileName = CreateFilename(jobId, sourceLocationId, targetLocationId);
			using (StreamWriter writer = new StreamWriter(File.OpenWrite(fileName)))
			{
				foreach (ItemStat stat in dictStat.Values)
				{
					writer.WriteLine(stat.ToTabString());
				}
			}
		}
		public static void DeleteStatData(string jobId, string sourceLocationId, string targetLocationId)
		{
			ValidParams(jobId, sourceLocationId, targetLocationId);

			string fileName = CreateFilename(jobId, sourceLocationId, targetLocationId);
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}

		}
		public static bool Exists(string jobId, string sourceLocationId, string targetLocationId)
		{
			// Unlike the other methods, an empty id here yields false instead of an exception.
			if(string.IsNullOrEmpty(jobId) 
				|| string.IsNullOrEmpty(sourceLocationId) 
				|| string.IsNullOrEmpty(targetLocationId))
			{
				return false;
			}

			string fileName = CreateFilename(jobId, sourceLocationId, targetLocationId);
			return File.Exists(fileName);
		}

		public static string ToDescriptionString(string jobId, string sourceLocationId, string targetLocationId)
		{
			if(Exists(jobId, sourceLocationId, targetLocationId))
			{
				string fileName  = CreateFilename(jobId, sourceLocationId, targetLocationId);
				int itemCount = FileUtil.CountLineFast(fileName);
				// Each item is one line ending with a line break, so the count holds one piece more.
				return string.Format("Stat file contains {0} item(s)", itemCount-1);
			}
			else
			{
				return "No existing stat file found.";
			}
		}

		public static void RefreshStat(string jobId, string sourceLocationId, string targetLocationId)
		{
			ValidParams(jobId, sourceLocationId, targetLocationId);

			// create Source's serializer
			Location sourceLocation = LocationFactory.LoadLocation(sourceLocationId);
			if(null != sourceLocation)
			{
				LocationSerializer serializer = sourceLocation.CreateSerializer(LocationSerializerAccessRole.Source);
				serializer.Connect();

				Item rootItem = sourceLocation.CreateRootItem();
				try
				{
					// WalkStat runs after Disconnect and reads only rootItem's ChildItems, so this
					// crawl must have filled them.
					serializer.Crawl(rootItem, true);
				}
				finally
				{
					// Disconnect is not reached if Connect throws.
					serializer.Disconnect();
				}

				// create stat
				Dictionary<string, ItemStat> dictStat = new Dictionary<string, ItemStat>(8192);
				WalkStat(dictStat, rootItem);

				SaveStatData(jobId, sourceLocationId, targetLocationId, dictStat);
			}
			else
			{
				throw new Exception("Source Location not found. LocationId:" + sourceLocationId);
			}
		}

		/// <summary>
		/// Folders add no entry of their own, and one whose ChildItems is null is skipped. Files a
		/// and b under a subfolder give two entries, and a repeated Key makes Add throw.
		/// </summary>
		private static void WalkStat(Dictionary<string, ItemStat> dict, Item item)
		{
			if(item.IsFolderItem)
			{
				if(null != item.ChildItems)
				{
					if(item.ChildItems.Length > 0)
					{
						foreach(Item child in item.ChildItems)
						{
							WalkStat(dict, child);
						}
					}
				}else
					return;
			}
			else
			{
				ItemStat stat = item.CreateItemStat();
				dict.Add(stat.Key, stat);
			}
		}

		private static void ValidParams(string jobId, string sourceLocationId, string targetLocationId)
		{
			if (string.IsNullOrEmpty(jobId) 
				|| string.IsNullOrEmpty(sourceLocationId) 
				|| string.IsNullOrEmpty(targetLocationId))
			{
				// The ids are checked in order, so only the first empty one is reported: with
				// jobId and target both empty, the jobId message is thrown.
				if(string.IsNullOrEmpty(jobId))
				{
					throw new Exception("jobId cannot be null or empty");
				}
				if (string.IsNullOrEmpty(sourceLocationId))
				{
					throw new Exception("source locationId cannot be null or empty");
				}
				if (string.IsNullOrEmpty(targetLocationId))
				{
					throw new Exception("target locationId cannot be null or empty");
				}
			}
		}
	}
}
