/*
 * Two comparison directions, and GreaterThanEqual is an alias of GreatEqualThan.
 */
namespace Miritix.Backup.Core
{
	public enum FilterCompareMethod
	{
		GreatEqualThan,
		LessThan,
		GreaterThanEqual = GreatEqualThan
	}
}
