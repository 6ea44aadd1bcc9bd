/*
 * Plain settings holder for a file backup job: backup type, split method, split limits, last
 * backup date and skip flags. No logic here reads or checks these fields.
 */
using System;
using GalraVex;

using Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    public class FileBackupJobProperty
    {
        public FileBackupType BackupType;
        public FileBackupSplitMethod SplitMethod;

        public int SplitByHowManyFiles;
        public int SplitByHowManyMBs;
        public int Tolerance;
        public int MinToSplit;
        public bool StrictSplitSize;

        public DateTime LastBackupDate;
        public bool IgnoreTimeDifferenceBecauseOfDayLightSaving;
        public bool IgnoreArchiveBit;
    }
}
