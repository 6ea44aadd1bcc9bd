/*
 * Ways a filter string is matched: wildcards, regular expression or CSV list.
 */
namespace Miritix.Backup.Core
{
	public enum FilterStringMatchAlgorithm
	{
		Wildcards,
		RegularExpression,
		CsvList
	}
}
