// Stand-in for Infralution.Controls.VirtualTree.Row (commercial Virtual Tree library, not served):
// one row of the tree, holding the bound item, its parent row and its loaded child rows. Written
// from the GUI's calls.
using System.Collections.Generic;

namespace Infralution.Controls.VirtualTree
{
    public class Row
    {
        private readonly VirtualTree tree;

        /// <summary>
        /// Loaded child rows; null until the children are asked for.
        /// </summary>
        internal List<Row> Children;
        internal bool Expanded;
        internal bool? HasChildren;

        internal Row(VirtualTree tree, Row parent, object item)
        {
            this.tree = tree;
            ParentRow = parent;
            Item = item;
            Level = parent == null ? 0 : parent.Level + 1;
        }

        public object Item { get; private set; }
        internal Row ParentRow { get; private set; }
        internal int Level { get; private set; }

        public bool Selected
        {
            get { return tree.SelectedRow == this; }
            set
            {
                if (value)
                {
                    tree.SelectRow(this);
                }
                else if (Selected)
                {
                    tree.SelectRow(null);
                }
            }
        }

        public void Expand()
        {
            tree.ExpandRow(this);
        }

        /// <summary>
        /// Expands every parent of the row and scrolls it into view.
        /// </summary>
        public void EnsureVisible()
        {
            tree.EnsureRowVisible(this);
        }
    }
}
