// Stand-in for RowData and CellData of Infralution.Controls.VirtualTree (commercial Virtual Tree
// library, not served): what the tree asks for each row (icons, even/odd styles) and each cell
// (value, editor, even/odd styles) before drawing it. Written from the GUI's calls.
using System.Drawing;
using Infralution.Controls;

namespace Infralution.Controls.VirtualTree
{
    public class RowData
    {
        public Icon Icon { get; set; }

        /// <summary>
        /// Shown instead of Icon while the row is expanded.
        /// </summary>
        public Icon ExpandedIcon { get; set; }

        public Style EvenStyle { get; set; }
        public Style OddStyle { get; set; }
    }

    public class CellData
    {
        public object Value { get; set; }

        /// <summary>
        /// The editor of the cell; null leaves the cell read-only and draws no check box.
        /// </summary>
        public CellEditor Editor { get; set; }

        public Style EvenStyle { get; set; }
        public Style OddStyle { get; set; }
    }
}
