/*
 * Supplies the icon and text for the target-location cell of a job row in a virtual tree. Both are
 * read from the row's Job.
 */
using System.Drawing;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public class JobCellWidgetTargetColumn : VirtualTreeCellWidgetIconText
    {
        public JobCellWidgetTargetColumn(RowWidget rowWidget, Column column)
            : base(rowWidget, column)
        {
        }

        protected override Image GetImage()
        {
            // The cast throws if the row item is not a Job.
            Job job = (Job)Row.Item;
            return job.TargetLocationImage;
        }

        protected override string GetText()
        {
            Job job = (Job)Row.Item;
            return job.TargetLocationName;
        }
    
        protected override bool DoCustomizeDrawing()
        {
            // Custom drawing is switched on only when the row item is a Job.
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
