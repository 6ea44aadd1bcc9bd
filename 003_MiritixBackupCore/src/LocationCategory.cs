/*
 * Each category is its own bit, so values can be OR-ed into a set. The four endpoint names alias
 * earlier categories and repeat their Description, and Group reads "Location Folder".
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum LocationCategory
	{
		[Description("Database")]
		Database = (1 << 0),
		[Description("File")]
		File = (1 << 1),
		[Description("Folder")]
		Folder = (1 << 2),
		[Description("FTP Connection")]
		FtpConnection = (1 << 3),
		[Description("EMAIL")]
		Email = (1 << 4),
		[Description("Location Folder")]
		Group = (1 << 5),
		[Description("Database")]
		DbSqlEndpoint = Database,
		[Description("File")]
		FileSytemEndpoint = File,
		[Description("FTP Connection")]
		FtpEndpoint = FtpConnection,
		[Description("Location Folder")]
		FolderEndpoint = Group
	}
}
