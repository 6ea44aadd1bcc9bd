// Stand-in for Infralution.Controls.Style (commercial Virtual Tree library, not served): the colours,
// font, alignment and border a tree row, cell or header is drawn with. Written from the GUI's calls.
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Controls
{
    public class Style
    {
        public Style()
        {
            ForeColor = SystemColors.WindowText;
            BackColor = SystemColors.Window;
            BorderColor = SystemColors.Window;
            HorzAlignment = StringAlignment.Near;
            BorderSide = Border3DSide.All;
            BorderStyle = Border3DStyle.Flat;
        }

        /// <summary>
        /// Copies every value of the given style (or takes the defaults when it is null).
        /// </summary>
        public Style(Style parent) : this()
        {
            if (parent != null)
            {
                ForeColor = parent.ForeColor;
                BackColor = parent.BackColor;
                Font = parent.Font;
                BorderColor = parent.BorderColor;
                HorzAlignment = parent.HorzAlignment;
                BorderSide = parent.BorderSide;
                BorderStyle = parent.BorderStyle;
                BorderWidth = parent.BorderWidth;
            }
        }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Color BorderColor { get; set; }
        public StringAlignment HorzAlignment { get; set; }
        public Border3DSide BorderSide { get; set; }
        public Border3DStyle BorderStyle { get; set; }
        public int BorderWidth { get; set; }
    }
}
