using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Dialog base whose bottom bar has only a Close button.
    /// </summary>
    public class BaseCloseButtonForm : BaseForm
    {
        public BaseCloseButtonForm()
        {
            this.btnOk.Visible = false;
            this.btnCancel.Text = "Close";
            this.AcceptButton = this.btnCancel;
        }
    }
}
