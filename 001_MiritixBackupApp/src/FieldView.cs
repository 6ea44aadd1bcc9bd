/*
 * A list view of FieldData items that adds a 300-pixel Value column and renders each field as one
 * row, with its name as the item text and its value as a subitem.
 */
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// List of fields with their names and current values.
    /// </summary>
    public class FieldView : NorreLix.BaseListView
    {
        public FieldView()
        {
            this.listView.Columns.Add("Value", 300);
            this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        }

        protected override ListViewItem CreateListViewItem(object data)
        {
            // The cast requires every bound item to be FieldData.
            FieldData field = (FieldData)data;
            ListViewItem item = new ListViewItem(field.Name);
            item.SubItems.Add(field.Value);
            // Tag holds the original object, so a selected row leads back to its FieldData.
            item.Tag = data;
            return item;
        }
    }
}
