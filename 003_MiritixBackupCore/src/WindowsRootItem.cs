/*
 * A root item subtype with only a parameterless constructor.
 */
using Miritix.CrossDb;
using System.Data.Common;
using GalraVex;

namespace Miritix.Backup.Core
{
	public class WindowsRootItem : RootItem
	{
		public WindowsRootItem() {
		}
	}
}
