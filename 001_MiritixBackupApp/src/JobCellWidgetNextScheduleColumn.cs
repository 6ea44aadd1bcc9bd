/*
 * Supplies the icon and text for the next-schedule cell of a job row in a virtual tree. Both come
 * from the Job bound to the row.
 */
using System.Drawing;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public class JobCellWidgetNextScheduleColumn : VirtualTreeCellWidgetIconText
    {
        public JobCellWidgetNextScheduleColumn(RowWidget rowWidget, Column column)
            : base(rowWidget, column)
        {
        }

        protected override Image GetImage()
        {
            // The cast throws if the row item is not a Job.
            Job job = (Job)Row.Item;
            return job.JobImageScheduled;
        }

        protected override string GetText()
        {
            Job job = (Job)Row.Item;
            return job.NextSchedule;
        }
    
        protected override bool DoCustomizeDrawing()
        {
            // Custom drawing is switched on only for rows whose item is a Job. Other rows return
            // false here.
            if (Row.Item is Job)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
