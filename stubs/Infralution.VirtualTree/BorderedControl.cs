// Stand-in for Infralution.Controls.BorderedControl (commercial Virtual Tree library, not served):
// a double-buffered Control that draws a thin border around itself, the base of the GUI's
// LocationDisplayer. Written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Controls
{
    public class BorderedControl : Control
    {
        public BorderedControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// The subclass paints the client area; the border is drawn with the background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
