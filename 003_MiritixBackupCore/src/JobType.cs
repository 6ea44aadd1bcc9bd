/*
 * FileBackup and Group alias FileBackupJob and JobGroup with the same Description, and the restore
 * jobs carry none.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum JobType {
		[Description("Database Backup")]
		DbBackupJob,
		DbRestoreJob,

		[Description("File Backup")]
		FileBackupJob,
		FileRestoreJob,

		[Description("Job Group")]
		JobGroup,
		[Description("File Backup")]
		FileBackup = FileBackupJob,
		[Description("Job Group")]
		Group = JobGroup
	};
}
