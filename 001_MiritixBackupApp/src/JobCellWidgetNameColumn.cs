/*
 * Draws the job list's name cell. Custom drawing is on only for rows whose item is a Job, and that
 * Job's JobImage and Name supply the icon and the text.
 */
using System.Drawing;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Shows a job's or folder's icon and name in the job list.
    /// </summary>
    public class JobCellWidgetNameColumn : VirtualTreeCellWidgetIconText
    {
        public JobCellWidgetNameColumn(RowWidget rowWidget, Column column)
            : base(rowWidget, column)
        {
        }

        protected override Image GetImage()
        {
            Job job = (Job)Row.Item;
            return job.JobImage;
        }

        protected override string GetText()
        {
            Job job = (Job)Row.Item;
            return job.Name;
        }

        protected override bool DoCustomizeDrawing()
        {
            return Row.Item is Job;
        }
    }
}
