// Stand-in for the widgets of Infralution.Controls.VirtualTree (commercial Virtual Tree library, not
// served): PanelWidget (the row area), RowWidget (one row) and CellWidget (one cell, which paints
// its value as text or as a check box and which the GUI subclasses to draw its own cells).
// Written from the GUI's calls.
using System.Drawing;
using System.Windows.Forms;
using Infralution.Controls;

namespace Infralution.Controls.VirtualTree
{
    public delegate CellWidget CellWidgetCreator(RowWidget rowWidget, Column column);

    /// <summary>
    /// The row area of a tree, handed to the row widgets.
    /// </summary>
    public class PanelWidget
    {
        internal PanelWidget()
        {
        }
    }

    public class RowWidget
    {
        public RowWidget(PanelWidget panelWidget, Row row)
        {
            Row = row;
        }

        internal Row Row { get; private set; }
    }

    public class CellWidget
    {
        public CellWidget(RowWidget rowWidget, Column column)
        {
            RowWidget = rowWidget;
        }

        internal RowWidget RowWidget { get; private set; }

        public Row Row
        {
            get { return RowWidget.Row; }
        }

        /// <summary>
        /// The area the cell content is drawn in (in the main column: right of the indent, the
        /// expand glyph, the prefix cell and the icon).
        /// </summary>
        public Rectangle Bounds { get; internal set; }

        internal CellData CellData;

        internal void Paint(Graphics graphics, Style style)
        {
            PaintForeground(graphics, style, false);
        }

        /// <summary>
        /// Draws a bool value with a check box editor as a check box, any other value as text.
        /// </summary>
        protected virtual void PaintForeground(Graphics graphics, Style style, bool printing)
        {
            if (IsCheckBox(CellData))
            {
                ControlPaint.DrawCheckBox(graphics, CheckBoxBounds(Bounds),
                    (bool)CellData.Value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                return;
            }
            object value = CellData == null ? null : CellData.Value;
            PaintText(graphics, Bounds, style, value == null ? "" : value.ToString());
        }

        protected void PaintText(Graphics graphics, Rectangle bounds, Style style, string text)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (style.HorzAlignment == StringAlignment.Center)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            else if (style.HorzAlignment == StringAlignment.Far)
            {
                flags |= TextFormatFlags.Right;
            }
            Rectangle r = Rectangle.Inflate(bounds, -2, 0);
            TextRenderer.DrawText(graphics, text, style.Font ?? Control.DefaultFont, r, style.ForeColor, flags);
        }

        internal static bool IsCheckBox(CellData data)
        {
            return data != null && data.Editor != null && data.Editor.Control is CheckBox && data.Value is bool;
        }

        internal static Rectangle CheckBoxBounds(Rectangle bounds)
        {
            return new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
        }
    }
}
