namespace Miritix.Backup.Core
{
	/// <summary>
	/// None means no filter matched, which differs from an explicit Exclude.
	/// </summary>
	public enum FilterResult
	{
		None,	// necessary when no INCLUDE filter matches
		Include,
		Exclude
	}
}
