/*
 * Fixes a number from 0 to 11 for each kind of location, so a stored number always maps to the
 * same kind. The later names are aliases of those numbers. Because ToString on a shared value may
 * return any of its names, each alias repeats its target's Description, or has none where the
 * target has none.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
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

		// Other spellings the GUI uses for the same values.
		[Description("FTP Folder")]
		FTP = FtpConnectionLocation,
		[Description("FTP Folder")]
		FTPLocation = FtpConnectionLocation,
		// The explorer offers item deletion only for this type, and only FTP deletes an item.
		[Description("FTP Folder")]
		Directory = FtpConnectionLocation,
		[Description("ZIP File")]
		ZIP = ZipLocation,
		[Description("ZIP File")]
		ZIP_FILE = ZipLocation,
		/// <summary>
		/// The Jlf, MySql and Oracle aliases have no Description, matching their targets.
		/// </summary>
		JLF = JlfLocation,
		JLF_FOLDER = JlfLocation,
		[Description("Amazon S3")]
		S3 = S3Location,
		[Description("Amazon S3")]
		AMAZON_S3 = S3Location,
		MYSQL = MySqlLocation,
		MY_SQL = MySqlLocation,
		ORACLE = OracleLocation,
		[Description("Windows Folder")]
		WINDOWS = WindowsFolderLocation,
		[Description("Windows Folder")]
		WINDOWS_FOLDER = WindowsFolderLocation,
		[Description("Web Folder")]
		WEBDAV = WebDavLocation,
		[Description("Web Folder")]
		WEB_DAV = WebDavLocation,
	}
}
