/*
 * User control holding only its designer layout: a filter/abort toolbar above a four-column
 * virtual tree.
 */
using System.Windows.Forms;
using Infralution.Controls.VirtualTree;
using Miritix;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public partial class ItemVirtualView : UserControl
    {
        public ItemVirtualView()
        {
            InitializeComponent();
        }

    }


}
