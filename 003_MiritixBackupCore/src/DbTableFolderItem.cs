/*
 * A DbItem that always reports itself as a folder and answers FilterResult.None to any single
 * filter.
 */
namespace Miritix.Backup.Core
{
	public class DbTableFolderItem : DbItem
	{
		public override bool IsFolderItem
		{
			get
			{
				return true;
			}
		}

		public override FilterResult DoFilter(Filter filter)
		{
			return FilterResult.None;
		}
	}
}
