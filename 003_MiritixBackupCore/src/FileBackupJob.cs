namespace Miritix.Backup.Core
{
    /// <summary>
    /// Copies the items of the source location to the target location.
    /// </summary>
    public class FileBackupJob : Job
    {
        public FileBackupJob() : base()
        {
        }

        /// <summary>
        /// Tags the source items as a run would, without transferring them.
        /// </summary>
        public Item Simulation()
        {
            throw new System.NotImplementedException("FileBackupJob.Simulation");
        }
    }
}
