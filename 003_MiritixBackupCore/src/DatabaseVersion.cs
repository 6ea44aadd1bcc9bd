/*
 * Database versions, with Default as the first, zero value.
 */
namespace Miritix.Backup.Core
{
	public enum DatabaseVersion
	{
		Default,
		Oracle8i, Oracle9i, Oracle10g,
		Access4,
		SqlServer2000, SqlServer2003, SqlServer2005,
		MySql4, MySql5, 
		
	}
}
