/*
 * Runs one backup from the source location to the target location. StartInternal connects both
 * sides, can first delete the target's top-level items, and then has CrawlAndTag crawl the source
 * and set each item's TagTransferAction from filters, manual selection and the last fast-backup
 * record. TransferTree then walks the tagged tree depth-first and sends each item to be
 * transferred through TransferItem, which retries ItemProc. errorCount and newStats are per-run
 * state that StartInternal resets and TransferTree fills; newStats is saved only after both
 * serializers are disconnected. Simulation runs only the crawl and tagging, on the source alone.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Copies the items of the source location to the target location.
    /// </summary>
    public class FileBackupJob : Job
    {
        /// <summary>
        /// Items that still failed after all retries in the current run; StartInternal resets it,
        /// and TransferTree compares it with MaxErrorPerRun.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// The next fast-backup record, keyed by Fullname. It is null when fast backup is off, and
        /// TransferTree fills it with each file that was transferred or found unchanged.
        /// </summary>
        private Dictionary<string, ItemStat> newStats;

        public FileBackupJob() : base()
        {
        }

        /// <summary>
        /// Tags the source items as a run would, without transferring them.
        /// </summary>
        public Item Simulation()
        {
            Location source = LoadLocation(SourceLocationId, "Source");
            LocationSerializer src = Connect(source, LocationSerializerAccessRole.Source);
            // Only the source is connected. The finally disconnects it even when crawling or
            // tagging throws.
            try
            {
                return CrawlAndTag(source, src);
            }
            finally
            {
                src.Disconnect();
            }
        }

        /// <summary>
        /// Stops with Error at the first failed item, or with error tolerance once more than
        /// MaxErrorPerRun items have failed; some failed items within the tolerance give Warning.
        /// </summary>
        protected override JobResult StartInternal()
        {
            Location source = LoadLocation(SourceLocationId, "Source");
            Location target = LoadLocation(TargetLocationId, "Target");
            errorCount = 0;
            // Uses the same condition under which CrawlAndTag builds stats, so any item tagged
            // SkipBecauseUnchanged finds newStats non-null in TransferTree.
            newStats = EnableFastBackup ? new Dictionary<string, ItemStat>() : null;
            bool completed;
            // The target is connected inside the source's try, so a failing target connect still
            // disconnects the source; the finally blocks disconnect the target first and the
            // source last.
            LocationSerializer src = Connect(source, LocationSerializerAccessRole.Source);
            try
            {
                LocationSerializer tgt = Connect(target, LocationSerializerAccessRole.Target);
                try
                {
                    // This runs before CrawlAndTag, which then compares against an empty record,
                    // so after a clear no file is tagged SkipBecauseUnchanged.
                    if (ClearTarget)
                    {
                        Item targetRoot = target.CreateRootItem();
                        tgt.Crawl(targetRoot, false);
                        foreach (Item item in targetRoot.ChildItems)
                        {
                            Log.Normal(LogKey, "Clear target: " + item.Fullname);
                            tgt.Delete(item);
                        }
                    }
                    completed = TransferTree(CrawlAndTag(source, src), src, tgt);
                }
                finally
                {
                    tgt.Disconnect();
                }
            }
            finally
            {
                src.Disconnect();
            }
            // The record is saved whether or not the run completed; files the run never reached
            // are missing from it.
            if (newStats != null)
            {
                ItemStatUtil.SaveStatData(JobId, SourceLocationId, TargetLocationId, newStats);
            }
            Log.Normal(LogKey, string.Format("{0} item(s) failed.", errorCount));
            // Tested first, so an aborted run reports Aborted, although TransferTree also returned
            // false.
            if (ShouldAbort())
            {
                return JobResult.Aborted;
            }
            // A completed run with 2 tolerated failures gives Warning. A stop at the first
            // failure, or beyond the tolerance, gives Error.
            return !completed ? JobResult.Error : errorCount > 0 ? JobResult.Warning : JobResult.Success;
        }

        protected override void ItemProc(Item item, LocationSerializer sourceSerializer, LocationSerializer targetSerializer)
        {
            // A failed transfer throws, and TransferItem catches the exception to retry; the log
            // line is written only after a successful transfer.
            sourceSerializer.TransferItemTo(item, targetSerializer);
            Log.Normal(LogKey, item.TagTransferActionDisplay + ": " + item.Fullname);
        }

        private static Location LoadLocation(string locationId, string role)
        {
            Location location = LocationFactory.LoadLocation(locationId);
            if (location == null)
            {
                throw new Exception(role + " location not found. LocationId:" + locationId);
            }
            return location;
        }

        private LocationSerializer Connect(Location location, LocationSerializerAccessRole role)
        {
            // LogKey and ShouldAbort are set before Connect, so the connection step already logs
            // under this job and can be aborted.
            LocationSerializer serializer = location.CreateSerializer(role);
            serializer.LogKey = LogKey;
            serializer.ShouldAbort = ShouldAbort;
            serializer.Connect();
            return serializer;
        }

        /// <summary>
        /// Fast backup compares each file with the last run's record; after a cleared target
        /// nothing counts as unchanged.
        /// </summary>
        private Item CrawlAndTag(Location source, LocationSerializer src)
        {
            Item root = source.CreateRootItem();
            src.Crawl(root, true);
            if (EnableFilter)
            {
                // FilterIds may be null, and then counts as no ids; filtering sets each item's
                // TagFilterResult, which Tag reads.
                root.DoTagFilterRecursively(FilterFactory.LoadFilters(FilterIds ?? new string[0]));
            }
            Dictionary<string, ItemStat> stats = null;
            if (EnableFastBackup)
            {
                stats = ClearTarget ? new Dictionary<string, ItemStat>() : ItemStatUtil.LoadStatData(JobId, SourceLocationId, TargetLocationId);
            }
            // The hash serializer is passed only when the source supports hashes; otherwise Tag
            // leaves MD5 as it is.
            Tag(root, false, stats, source.EnableHashSupport ? src : null);
            return root;
        }

        /// <summary>
        /// An item in neither selection list is selected as its folder is.
        /// </summary>
        private void Tag(Item item, bool selected, Dictionary<string, ItemStat> stats, LocationSerializer hashSerializer)
        {
            if (EnableManualSelection)
            {
                // A name in both lists counts as checked, because that list is tested first. The
                // resulting value is passed down to every child.
                if (Array.IndexOf(CheckedItemFullnames ?? new string[0], item.Fullname) >= 0)
                {
                    selected = true;
                }
                else if (Array.IndexOf(UncheckedItemFullnames ?? new string[0], item.Fullname) >= 0)
                {
                    selected = false;
                }
            }
            ItemStat last;
            // Priority: filter exclusion first, then manual unselection, then the fast-backup
            // comparison for files; folders and all other cases get Transfer.
            if (item.TagFilterResult == FilterResult.Exclude)
            {
                item.TagTransferAction = ItemTransferAction.SkipFilter;
            }
            else if (EnableManualSelection && !selected)
            {
                item.TagTransferAction = ItemTransferAction.SkipUnchecked;
            }
            else if (stats != null && !item.IsFolderItem)
            {
                if (hashSerializer != null)
                {
                    // Set before CreateItemStat is called below, so the hash is on the item when
                    // the comparison is made.
                    item.MD5 = hashSerializer.HashItem((FsItem)item);
                }
                // A file with no previous stat is new and is transferred.
                if (!stats.TryGetValue(item.Fullname, out last))
                {
                    item.TagTransferAction = ItemTransferAction.Transfer;
                }
                else if (last.ToTabString() == item.CreateItemStat().ToTabString())
                {
                    item.TagTransferAction = ItemTransferAction.SkipBecauseUnchanged;
                }
                else
                {
                    item.TagTransferAction = ItemTransferAction.TransferBecauseChanged;
                }
            }
            else
            {
                item.TagTransferAction = ItemTransferAction.Transfer;
            }
            // Children are tagged even under an excluded or unchecked folder. Each child applies
            // its own filter result and lists, starting from the selection it inherits.
            if (item.IsFolderItem && item.ChildItems != null)
            {
                foreach (Item child in item.ChildItems)
                {
                    Tag(child, selected, stats, hashSerializer);
                }
            }
        }

        /// <summary>
        /// False when the run stops: on abort or on one failed item too many.
        /// </summary>
        private bool TransferTree(Item item, LocationSerializer src, LocationSerializer tgt)
        {
            // Tested before every item, so an abort stops the walk at the next item and makes
            // completed false in StartInternal.
            if (ShouldAbort())
            {
                return false;
            }
            ItemTransferAction action = item.TagTransferAction;
            if (action == ItemTransferAction.Transfer || action == ItemTransferAction.TransferBecauseChanged)
            {
                if (!TransferItem(item, src, tgt))
                {
                    // With tolerance on and MaxErrorPerRun 3, the third failure goes on and the
                    // fourth stops the run; with tolerance off, the first failure stops it.
                    errorCount++;
                    if (!EnableErrorTolerance || errorCount > MaxErrorPerRun)
                    {
                        return false;
                    }
                }
                else if (newStats != null && !item.IsFolderItem)
                {
                    // Only successful file transfers are recorded; folders never enter the record.
                    newStats[item.Fullname] = item.CreateItemStat();
                }
            }
            else
            {
                Log.Normal(LogKey, item.TagTransferActionDisplay + ": " + item.Fullname);
                // Only fast backup produces this tag, and in that case newStats exists. Copying
                // the stat keeps the unchanged file in the saved record.
                if (action == ItemTransferAction.SkipBecauseUnchanged)
                {
                    newStats[item.Fullname] = item.CreateItemStat();
                }
            }
            // Children of a skipped folder are still visited, since each has its own tag. The
            // first false from a child ends the whole walk.
            if (item.IsFolderItem && item.ChildItems != null)
            {
                foreach (Item child in item.ChildItems)
                {
                    if (!TransferTree(child, src, tgt))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A failed item is tried again up to MaxRetryPerItem times.
        /// </summary>
        private bool TransferItem(Item item, LocationSerializer src, LocationSerializer tgt)
        {
            // retry counts failed attempts, so a MaxRetryPerItem of 2 allows 3 attempts in all;
            // the loop ends only by return.
            for (int retry = 0; ; retry++)
            {
                try
                {
                    ItemProc(item, src, tgt);
                    return true;
                }
                catch (Exception e) when (!(e is ThreadInterruptedException))
                {
                    if (retry >= MaxRetryPerItem)
                    {
                        Log.Error(LogKey, "Failed: " + item.Fullname + " - " + e.Message);
                        return false;
                    }
                    Log.Warning(LogKey, "Retry: " + item.Fullname + " - " + e.Message);
                }
            }
        }
    }
}
