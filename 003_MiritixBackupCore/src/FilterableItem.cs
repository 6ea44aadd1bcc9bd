namespace Miritix.Backup.Core
{
	/// <summary>
	/// Implemented by items that filters can include or exclude.
	/// </summary>
	public interface FilterableItem
	{
		/// <summary>
		/// Check whether item will be INCLUDEd or EXCLUDEd
		/// </summary>
		/// <returns>Include, Exclude or None</returns>
		FilterResult DoFilter(Filter[] filters);
		FilterResult DoFilter(Filter filter);
	}
}
