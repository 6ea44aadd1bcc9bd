namespace Miritix.Backup.Core
{
	/// <summary>
	/// Says whether a filter applies to files or to database objects.
	/// </summary>
	public enum FilterType
	{
		FileFilter,
		DbFilter
	}
}
