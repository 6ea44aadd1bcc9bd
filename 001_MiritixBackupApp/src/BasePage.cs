using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Base of the pages shown in the location wizard and the location editor.
    /// </summary>
    public class BasePage : UserControl
    {
    }
}
