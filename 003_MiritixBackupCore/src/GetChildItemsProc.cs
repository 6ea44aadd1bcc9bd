/*
 * Returns the list of child items for a given parent Item.
 */
using System.Collections.Generic;

namespace Miritix.Backup.Core
{
	public delegate List<Item> GetChildItemsProc(Item parentItem);
}
