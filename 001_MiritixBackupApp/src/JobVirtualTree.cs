/*
 * Customizes a virtual tree that shows jobs. Cells in five named columns get their own widget
 * classes, and every row is drawn by a VirtualTreeRowWidget. Only rows whose item is a JobGroup
 * are set to load their children on demand. Every other row, including a Job, is treated as having
 * no children.
 */
using System;
using Infralution.Controls.VirtualTree;
using Miritix.Backup.Core;
using System.Windows.Forms;
using Infralution.Controls;
using NorreLix;

namespace Miritix.Backup.App
{
    public class JobVirtualTree : VirtualTree
    {
       
        /// <summary>
        /// Picks the widget by an exact, case-sensitive match on the column's Name. A column that
        /// matches none of the five names falls through to the library's default widget, so
        /// renaming a column in the designer silently loses its custom widget.
        /// </summary>
        protected override CellWidget CreateCellWidget(RowWidget rowWidget, Column column)
        {
            if (column.Name.Equals("columnNextSchedule"))
            {
                return new JobCellWidgetNextScheduleColumn(rowWidget, column);
            }
            else if (column.Name.Equals("columnLastResult"))
            {
                return new JobCellWidgetResultColumn(rowWidget, column);
            }
            else if (column.Name.Equals("columnSourceName"))
            {
                return new JobCellWidgetSourceColumn(rowWidget, column);
            }
            else if (column.Name.Equals("columnTargetName"))
            {
                return new JobCellWidgetTargetColumn(rowWidget, column);
            }
            else if (column.Name.Equals("columnName"))
            {
                return new JobCellWidgetNameColumn(rowWidget, column);
            }
            return base.CreateCellWidget(rowWidget, column);
        }

        protected override RowWidget CreateRowWidget(PanelWidget panelWidget, Row row)
        {
            return new VirtualTreeRowWidget(panelWidget, row);
        }
       
        protected override void OnGetRowData(Row row, RowData rowData)
        {
            if (row.Item is Job)
            {
            }
        }

        protected override void OnGetCellData(Row row, Column column, CellData cellData)
        {
            base.OnGetCellData(row, column, cellData);
        }

        /// <summary>
        /// A JobGroup row gets DynamicLoad, so its children are fetched when needed. Any other item
        /// gets None, which keeps jobs as leaf rows.
        /// </summary>
        protected override RowChildPolicy GetChildPolicyForRow(Row row)
        {
            if (row.Item is JobGroup)
            {
                return RowChildPolicy.DynamicLoad;
            }
            return RowChildPolicy.None;
        }
   }
}
