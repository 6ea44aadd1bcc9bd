using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;


namespace GalraVex
{
    /// <summary>
    /// Treats a folder as a queue where each file is one message named by its file name. Creation
    /// and deletion of files raise OnMessageArrived and OnMessageDeleted through
    /// EventReceiverControl. Nothing is reported until EnableRaisingEvents is set true.
    /// </summary>
    public class BaseFolderMessageQueueUtil
    {
        protected Control EventReceiverControl;

        public event FolderQueueMessageHandler OnMessageArrived;

        public event FolderQueueMessageHandler OnMessageDeleted;

        private FileSystemWatcher Watcher;

        protected string FolderPathname;

        protected BaseFolderMessageQueueUtil()
        {

        }

        public BaseFolderMessageQueueUtil(string folderPathname, Control eventReceiverControl)
        {
            EventReceiverControl = eventReceiverControl;

            FolderPathname = folderPathname;

            if (Directory.Exists(FolderPathname) == false)
            {
                throw new Exception("BaseFolderMessageQueueUtil: " + FolderPathname + " not exists!");
            }

            Watcher = new FileSystemWatcher();
            Watcher.Path = folderPathname;
            // With only FileName watched, files appearing, disappearing or being renamed are
            // reported, but content writes to an existing file are not.
            Watcher.NotifyFilter = NotifyFilters.FileName;
            Watcher.Created += new System.IO.FileSystemEventHandler(Watcher_Created);
            Watcher.Changed += new System.IO.FileSystemEventHandler(Watcher_Changed);
            Watcher.Deleted += new System.IO.FileSystemEventHandler(Watcher_Deleted);
            Watcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// A named mutex per message name serializes the watcher handlers for that name, so a
        /// deleted notice waits until the created notice for the same name has finished. After about
        /// a second with no such mutex, e.g. for a file that was there before events were enabled,
        /// the deleted notice creates it itself.
        /// </summary>
        private void Watcher_Deleted(object sender, FileSystemEventArgs args)
        {
            Mutex mutex = null;
            bool acquired = false;
            int tries = 0;

            //
            //  in case FolderLock is used, and Lock() is called just 1ms before Unlock(),
            //  wait for the name to exist until timeout
            while (!acquired)
            {
                try
                {
                    mutex = (++tries <= 10) ? Mutex.OpenExisting(args.Name) : new Mutex(false, args.Name);
                    mutex.WaitOne();

                    acquired = true;
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    Thread.Sleep(100);
                    Log.Warning("Mutex not created yet, waiting 100ms...");
                }
            }

            try
            {
                // If a file was recreated under the same name before this runs, the deleted notice
                // is skipped.
                if (File.Exists(args.FullPath) == true)
                {
                    Log.Error("FolderMessageQueueUtil: Received Watcher Deleted Event, but file still exists. Command Aborted. Filename: " + args.FullPath);

                    return;
                }

                EventUtil.FireEventSync(EventReceiverControl, OnMessageDeleted, args.Name);

            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Mutex(true, ...) gives ownership only when this call created the name. When createdNew is false,
        /// WaitOne blocks until the current holder releases it. Release happens in finally so a
        /// throw cannot leave other handlers for the name waiting.
        /// </summary>
        private void Watcher_Created(object sender, FileSystemEventArgs args)
        {
            bool createdNew = false;
            Mutex mutex = new Mutex(true, args.Name, out createdNew);

            if (!createdNew)
            {
                Log.Debug("waiting mutex in Watcher_Created");

                mutex.WaitOne();
            }

            try
            {
                // The file may already be gone, e.g. popped right after being pushed; then
                // OnMessageArrived is not raised.
                if ( File.Exists(args.FullPath) == false )
                {
                    Log.Error("FolderMessageQueueUtil: Received Watcher Created Event, but file not exists. Filename: " + args.FullPath);

                    return;
                }

                // this will cause eventreceiverControl call OnMessageAreived
                EventUtil.FireEventSync(EventReceiverControl, OnMessageArrived, args.Name);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Handled like a creation: a changed notice also raises OnMessageArrived.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs args)
        {
            bool createdNew = false;
            Mutex mutex = new Mutex(true, args.Name, out createdNew);

            if (!createdNew)
            {
                Log.Debug("waiting mutex in Watcher_Changed");

                mutex.WaitOne();
            }

            try
            {
                if (File.Exists(args.FullPath) == false)
                {
                    Log.Error("FolderMessageQueueUtil: Received Watcher Changed Event, but file not exists. Filename: " + args.FullPath);

                    return;
                }

                // this will cause eventreceiverControl call OnMessageAreived
                EventUtil.FireEventSync(EventReceiverControl, OnMessageArrived, args.Name);
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        public bool EnableRaisingEvents
        {
            get
            {
                return Watcher.EnableRaisingEvents;
            }
            set
            {
                Watcher.EnableRaisingEvents = value;
            }
        }

        protected void DeleteMessageFile(String name)
        {
            File.Delete(makeFilename(name));
        }

        /// <summary>
        /// Joins with a backslash, so name must be a bare file name, e.g. folder C:\Queue and name
        /// "job1" give C:\Queue\job1.
        /// </summary>
        protected string makeFilename(String name)
        {
            return $@"{FolderPathname}\{name}";
        }
    }
}
