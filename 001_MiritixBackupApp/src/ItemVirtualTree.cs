using System.Windows.Forms;
using Infralution.Controls.VirtualTree;

namespace Miritix.Backup.App {
	/// <summary>
	/// Has no members beyond an empty constructor.
	/// </summary>
	class ItemVirtualTree {
		
		#region constructors

		public ItemVirtualTree (
			) { // enddef
		} // end constructor

		#endregion // constructors

	} // end class
	
} // end ns
