// Stand-in for Infralution.Controls.VirtualTree.CellEditor (commercial Virtual Tree library, not
// served): a cell editor; a CheckBox control makes the cell a check box bound to a bool value,
// drawn by the tree and toggled by a click. Written from the GUI's calls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infralution.Controls.VirtualTree
{
    public enum CellEditorDisplayMode
    {
        Always
    }

    public class CellEditor : Component
    {
        public Control Control { get; set; }
        public CellEditorDisplayMode DisplayMode { get; set; }
        public bool UseCellHeight { get; set; }
        public bool UseCellWidth { get; set; }
    }

    public class CellEditorList : Collection<CellEditor>
    {
    }
}
