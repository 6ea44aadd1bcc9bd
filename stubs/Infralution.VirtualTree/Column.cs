// Stand-in for Infralution.Controls.VirtualTree.Column and its collection (commercial Virtual Tree
// library, not served): a tree-grid column with caption, width and active flag; the collection
// order is the display order. Written from the GUI's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infralution.Controls;

namespace Infralution.Controls.VirtualTree
{
    public class Column : Component
    {
        private string caption;
        private int width = 100;
        private bool active = true;

        internal VirtualTree Tree;

        public Column()
        {
            MinWidth = 10;
            Movable = true;
            Resizable = true;
            Sortable = true;
            CellStyle = new Style();
            HeaderStyle = new Style();
        }

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value < MinWidth ? MinWidth : value; Changed(); }
        }

        /// <summary>
        /// Only active columns are shown.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { active = value; Changed(); }
        }

        public int MinWidth { get; set; }
        public bool Movable { get; set; }
        public bool Resizable { get; set; }
        public bool Sortable { get; set; }
        public CellEditor CellEditor { get; set; }
        public Style CellStyle { get; private set; }
        public Style HeaderStyle { get; private set; }

        private void Changed()
        {
            if (Tree != null)
            {
                Tree.LayoutChanged();
            }
        }
    }

    public class ColumnList : Collection<Column>
    {
        private readonly VirtualTree tree;

        internal ColumnList(VirtualTree tree)
        {
            this.tree = tree;
        }

        public void AddRange(Column[] columns)
        {
            foreach (Column column in columns)
            {
                Add(column);
            }
        }

        /// <summary>
        /// Moves the column to the given display position.
        /// </summary>
        public void SetIndexOf(Column column, int index)
        {
            if (Items.Remove(column))
            {
                Items.Insert(System.Math.Min(System.Math.Max(index, 0), Items.Count), column);
                tree.LayoutChanged();
            }
        }

        /// <summary>
        /// The active columns in display order.
        /// </summary>
        public Column[] GetVisibleColumns()
        {
            List<Column> list = new List<Column>();
            foreach (Column column in Items)
            {
                if (column.Active)
                {
                    list.Add(column);
                }
            }
            return list.ToArray();
        }

        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            item.Tree = tree;
            tree.LayoutChanged();
        }

        protected override void SetItem(int index, Column item)
        {
            base.SetItem(index, item);
            item.Tree = tree;
            tree.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            tree.LayoutChanged();
        }
    }
}
