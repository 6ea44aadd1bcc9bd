namespace Miritix.Backup.Core
{
	/// <summary>
	/// Says whether a filter applies to files or to database objects.
	/// </summary>
	public enum FilterType
	{
		FileFilter,
		DbFilter,
		// The filter forms of the location explorer and of the file backup job edit file filters.
		Explorer = FileFilter,
		None = FileFilter
	}
}
