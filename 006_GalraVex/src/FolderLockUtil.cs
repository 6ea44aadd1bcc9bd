/*
 * Turns files in a watched folder into named locks: Lock puts an empty file under the name, Unlock
 * deletes it, and IsLocked checks whether it exists. The base class's watcher notices arrive
 * through OnMessageArrived and OnMessageDeleted, which the constructor wires up and forwards as
 * OnLock and OnUnlock through EventUtil.FireEventSync with the receiver control.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GalraVex;

namespace GalraVex
{
    public class FolderLockUtil : BaseFolderMessageQueueUtil
    {
        public event FolderLockHandler OnLock;

        public event FolderLockHandler OnUnlock;

        private FolderLockUtil()
        {

        }

        public FolderLockUtil(string folderPathname, Control eventReceiverControl) :
            base(folderPathname, eventReceiverControl)
        {
            OnMessageArrived += new FolderQueueMessageHandler(FolderLockUtil_OnMessageArrived);
            OnMessageDeleted += new FolderQueueMessageHandler(FolderLockUtil_OnMessageDeleted);
        }

        void FolderLockUtil_OnMessageDeleted(string name)
        {
            EventUtil.FireEventSync(EventReceiverControl, OnUnlock, name);
        }

        void FolderLockUtil_OnMessageArrived(string name)
        {
            EventUtil.FireEventSync(EventReceiverControl, OnLock, name);
        }

        public void Lock( String name )
        {
            String filename = makeFilename(name);

            if (File.Exists(filename) == true)
            {
                throw new Exception("the lock name :" + name + " already exists in :" + FolderPathname);
            }
            else
            {
                // The temp file is empty and lives outside the queue folder, so the lock file
                // appears in the watched folder through a single rename; if another caller creates
                // the same name after the check above, File.Move throws because the target already
                // exists.
                String tempFile = Path.GetTempFileName();

                // rename temp filename to equal "name"
                //	this can make sure FileSystemWatcher can
                //	indentify file so that OnLock can be raised
                File.Move(tempFile, filename);
            }
        }

        public void Unlock( String name )
        {
            String filename = makeFilename(name);

            if (File.Exists(filename) == false)
            {
                throw new Exception("the name :" + name + " not exists in FolderQueue:" + FolderPathname);
            }

            DeleteMessageFile(name);
        }

        public bool IsLocked(String name )
        {
            return File.Exists(makeFilename(name));
        }
    }
}
