// Stand-in for enums of Infralution.Controls.VirtualTree (commercial Virtual Tree library, not
// served), with the values the GUI uses. Written from the GUI's calls.
using System;

namespace Infralution.Controls.VirtualTree
{
    /// <summary>
    /// Grid lines: Solid draws row and column lines, Horizontal only row lines.
    /// </summary>
    public enum LineStyle
    {
        Solid,
        Horizontal
    }

    /// <summary>
    /// How a row gets its children. Normal: the tree asks for them when it needs to know whether the
    /// row has any. DynamicLoad: the row shows an expand glyph and its children are asked for only
    /// when it is expanded. None: the row never has children.
    /// </summary>
    public enum RowChildPolicy
    {
        Normal,
        DynamicLoad,
        None
    }

    [Flags]
    public enum RowDropLocation
    {
        None = 0,
        OnRow = 1,
        AboveRow = 2,
        BelowRow = 4
    }
}
