using System.Drawing;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Shows a job's last result icon and text in the job list; folders have no result.
    /// </summary>
    public class JobCellWidgetResultColumn : VirtualTreeCellWidgetIconText
    {
        public JobCellWidgetResultColumn(RowWidget rowWidget, Column column)
            : base(rowWidget, column)
        {
        }

        protected override Image GetImage()
        {
            Job job = (Job)Row.Item;
            return job.LastResultImage;
        }

        protected override string GetText()
        {
            Job job = (Job)Row.Item;
            return job.LastResult;
        }

        protected override bool DoCustomizeDrawing()
        {
            return Row.Item is Job && !(Row.Item is JobGroup);
        }
    }
}
