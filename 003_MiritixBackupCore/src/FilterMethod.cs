/*
 * Whether a filter includes or excludes what it matches.
 */
namespace Miritix.Backup.Core
{
	public enum FilterMethod
	{
		Include,
		Exclude
	}
}
