using System.ComponentModel;

namespace Miritix.Backup.Core
{
	/// <summary>
	/// Values are explicit and may be persisted, so never renumber them. Some have no Description.
	/// </summary>
	public enum LocationType
	{
		[Description("FTP Folder")]
		FtpConnectionLocation=0,
		[Description("ZIP File")]
		ZipLocation	= 1,
		JlfLocation = 2,
		[Description("Amazon S3")]
		S3Location = 3,
		HtmlFileLocation=4,
		SmtpLocation=5,
		MySqlLocation=6,
		OracleLocation=7,
		SqlServerLocation=8,
		[Description("Windows Folder")]
		WindowsFolderLocation = 9,
		[Description("Web Folder")]
		WebDavLocation = 10,
		[Description("Location Folder")]
		LocationGroup = 11,
	}
}
