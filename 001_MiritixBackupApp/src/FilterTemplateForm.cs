using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Filter templates window; nothing in the program opens it.
    /// </summary>
    public class FilterTemplateForm : BaseCloseButtonForm
    {
        public FilterTemplateForm()
        {
            this.Name = "FilterTemplateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Filter Templates";
        }
    }
}
