using System.Drawing;
using Infralution.Controls;
using Infralution.Controls.VirtualTree;
using NorreLix;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Draws the whole name cell by delegating to Location.DrawLocation, so the location controls
    /// how its name looks.
    /// </summary>
    public class LocationCellWidgetNameColumn : CellWidget
    {
        public LocationCellWidgetNameColumn(RowWidget rowWidget, Column column)
            : base(rowWidget, column)
        {
        }

        /// <summary>
        /// Overriden paint foreground to allow custom painting
        /// </summary>
        /// <param name="graphics">The graphics to draw on</param>
        /// <param name="style">The style to use</param>
        /// <param name="printing">True if we are paitning for printing (may be ignored)</param>
        protected override void PaintForeground(Graphics graphics, Style style, bool printing)
        {
            // Drawing is limited to this cell's bounds; the style supplies the font and colours,
            // so selection and focus colouring follow the tree's style.
            Rectangle r = this.Bounds;
            // Unlike the job widgets, this cast has no type check; every row using this widget
            // must hold a Location.
            Location location = (Location)Row.Item;
            location.DrawLocation(graphics, r, style.Font, style.ForeColor, style.BackColor);
        }
    }
}
