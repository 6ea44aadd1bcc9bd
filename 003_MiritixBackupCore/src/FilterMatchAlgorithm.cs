namespace Miritix.Backup.Core
{
	/// <summary>
	/// The name FsItem uses for the values of FilterStringMatchAlgorithm, the type of
	/// FileFilter.NameMatchAlgorithm.
	/// </summary>
	public static class FilterMatchAlgorithm
	{
		public const FilterStringMatchAlgorithm Wildcard = FilterStringMatchAlgorithm.Wildcards;
	}
}
