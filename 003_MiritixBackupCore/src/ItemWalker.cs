/*
 * Start launches a background thread that runs Run. Run fires OnStartWalk, connects its own Source
 * serializer when no listing proc is given, and calls Walk. Walk lists each folder through
 * GetChildItems, sorts the children, stores them on the parent and reports them before it descends
 * into them. Any exception ends the walk and is reported through OnError. The finally then
 * disconnects a serializer this walk created, reports OnAborted if an abort was requested, and
 * ends with OnEndWalk. abortRequested is shared by Abort, the serializer's ShouldAbort and each
 * loop of the walk.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// Lists a location's items under a root item, level by level down to maxLevel, on a worker
    /// thread. Every step is reported through the events, on the receiving control's thread and
    /// in order, so a parent is always reported before its children.
    /// </summary>
    public class ItemWalker
    {
        public event ItemWalkerItemWalkHandler OnStartWalk;
        public event ItemWalkerItemWalkHandler OnEndWalk;
        public event ItemWalkerItemAddedHandler OnItemAdded;
        public event ItemWalkerItemAddingHandler OnItemAdding;
        public event ItemWalkerItemsAddedHandler OnItemsAdded;
        public event ItemWalkerItemsAddingHandler OnItemsAdding;
        public event ItemWalkerConnectHandler OnConnecting;
        public event ItemWalkerConnectHandler OnConnected;
        public event ItemWalkerConnectHandler OnDisconnecting;
        public event ItemWalkerConnectHandler OnDisconnected;
        public event ItemWalkerErrorOccuredHandler OnError;
        public event ItemWalkerAbortHandler OnAborting;
        public event ItemWalkerAbortHandler OnAborted;

        private Item rootItem;
        private int maxLevel;
        private Location locationData;
        private Control eventReceiver;
        /// <summary>
        /// Written by Abort on the caller's thread and read by the worker thread. It is never
        /// cleared, so a later walk by the same instance stops at once.
        /// </summary>
        private volatile bool abortRequested;

        public ItemWalker(Item rootItem, int maxLevel, Location locationData, Control eventReceiver)
        {
            this.rootItem = rootItem;
            this.maxLevel = maxLevel;
            this.locationData = locationData;
            this.eventReceiver = eventReceiver;
        }

        /// <summary>
        /// Connects to the location and lists its items.
        /// </summary>
        public void Start()
        {
            Start(null);
        }

        /// <summary>
        /// Lists the items through the given proc, without connecting.
        /// </summary>
        public void Start(GetChildItemsProc getChildItemsProc)
        {
            // A background thread does not keep the process alive, so an unfinished walk ends with
            // the application.
            Thread thread = new Thread(delegate () { Run(getChildItemsProc); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The walk stops before the next item.
        /// </summary>
        public void Abort()
        {
            // A second call finds the flag already set and fires nothing more.
            if (!abortRequested)
            {
                abortRequested = true;
                Fire(OnAborting, this);
            }
        }

        private void Run(GetChildItemsProc getChildItemsProc)
        {
            LocationSerializer serializer = null;
            try
            {
                Fire(OnStartWalk, this, rootItem);
                // With a proc given, the caller owns the connection: serializer stays null, and
                // the finally skips the disconnect.
                if (getChildItemsProc == null)
                {
                    serializer = locationData.CreateSerializer(LocationSerializerAccessRole.Source);
                    // Hooked before Connect, so an abort can reach the serializer during
                    // connecting and listing.
                    serializer.ShouldAbort = delegate { return abortRequested; };
                    Fire(OnConnecting, this);
                    serializer.Connect();
                    Fire(OnConnected, this);
                    getChildItemsProc = serializer.CreateGetChildItemsProc();
                }
                Walk(rootItem, getChildItemsProc);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                Log.Debug(ex);
                // Report is used here, so a throwing OnError handler cannot escape the worker
                // thread.
                Report(OnError, this, ex.Message);
            }
            finally
            {
                // Only a serializer this walk created is disconnected, and only while it reports
                // Connected. A Disconnect error is only logged, so OnDisconnected still fires.
                if (serializer != null && serializer.Connected)
                {
                    Report(OnDisconnecting, this);
                    try
                    {
                        serializer.Disconnect();
                    }
                    catch (Exception ex)
                    {
                        Log.Debug(ex);
                    }
                    Report(OnDisconnected, this);
                }
                // OnAborted comes after the disconnect and before OnEndWalk, which is always the
                // last event.
                if (abortRequested)
                {
                    Report(OnAborted, this);
                }
                Report(OnEndWalk, this, rootItem);
            }
        }

        private void Walk(Item parent, GetChildItemsProc getChildItemsProc)
        {
            // A parent at Level 2 with maxLevel 2 is not listed, so a maxLevel one above the
            // root's Level loads only the root's direct children.
            if (abortRequested || !parent.IsFolderItem || parent.Level >= maxLevel)
            {
                return;
            }
            Fire(OnItemsAdding, this, parent);
            List<Item> items = GetChildItems(parent, getChildItemsProc);
            // The children are sorted before they are stored, so ChildItems and the events share
            // one order.
            items.Sort(Item.CompareByNameAndFolder);
            // Assigned before the events, so handlers already see the children on the parent.
            parent.ChildItems = items.ToArray();
            foreach (Item item in items)
            {
                // An abort here skips OnItemsAdded for this parent and all deeper listing.
                if (abortRequested)
                {
                    return;
                }
                Fire(OnItemAdding, this, parent, item);
                Fire(OnItemAdded, this, parent, item);
            }
            Fire(OnItemsAdded, this, parent, parent.ChildItems);
            // All siblings are reported before descending into the first of them; each level is
            // then finished depth-first.
            foreach (Item item in items)
            {
                Walk(item, getChildItemsProc);
            }
        }

        /// <summary>
        /// A failed listing is tried again up to MaxGetChildItemsProcRetryOnError times.
        /// </summary>
        private List<Item> GetChildItems(Item parent, GetChildItemsProc getChildItemsProc)
        {
            // Read on every call; a value of 2 allows 3 listing attempts.
            int retries = AppOptions.ItemWalker.MaxGetChildItemsProcRetryOnError;
            for (int i = 0; ; i++)
            {
                try
                {
                    return getChildItemsProc(parent);
                }
                catch (Exception ex)
                {
                    if (i >= retries || abortRequested)
                    {
                        // Rethrows the original exception to Run's catch. An abort also ends the
                        // retries at once.
                        throw;
                    }
                    Log.Warning(string.Format("Listing {0} failed, retrying: {1}", parent.Fullname, ex.Message));
                }
            }
        }

        private void Fire(Delegate d, params object[] args)
        {
            // Does not catch, so an exception from FireEventSync ends the walk through Run's
            // catch.
            EventUtil.FireEventSync(eventReceiver, d, args);
        }

        /// <summary>
        /// For the closing events: a handler's exception is logged, so the walk still ends.
        /// </summary>
        private void Report(Delegate d, params object[] args)
        {
            try
            {
                Fire(d, args);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
            }
        }
    }
}
