/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
using System.Windows.Forms;
using Infralution.Controls;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    class ItemVirtualTreeCellWidget
    {
        public ItemVirtualTreeCellWidget()
        {
        }
    }
}
