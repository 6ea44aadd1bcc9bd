/*
 * An options subtype of BaseOptions with only a parameterless constructor.
 */
using GalraVex;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Miritix.Backup.Core
{
    public class DebugOptions: BaseOptions
	{
		public DebugOptions() {
		}
	}
}
