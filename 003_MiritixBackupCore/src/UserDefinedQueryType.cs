/*
 * Kinds of user query: value comparison, user-defined or empty.
 */
namespace Miritix.Backup.Core
{
	public enum UserDefinedQueryType{
		ValueCompareQuery,
		UserDefinedQuery,
		EmptyQuery
	}
}
