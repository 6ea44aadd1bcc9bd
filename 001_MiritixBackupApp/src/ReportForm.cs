using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Reports window; nothing in the program opens it (the Reports menu is not offered).
    /// </summary>
    public class ReportForm : BaseCloseButtonForm
    {
        public ReportForm()
        {
            this.Name = "ReportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reports";
        }
    }
}
