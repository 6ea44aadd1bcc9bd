using System.Drawing;

namespace GalraVex
{
    public class DrawUtil
    {
        /// <summary>
        /// Draws one line of text in bounds, aligned across it as given and centred from top to
        /// bottom, trimmed as given when it does not fit.
        /// </summary>
        public static void DrawString(Graphics g, string text, Font font, Brush brush, Rectangle bounds, StringAlignment alignment, StringTrimming trimming)
        {
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                sf.Alignment = alignment;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = trimming;
                g.DrawString(text, font, brush, bounds, sf);
            }
        }

        public static Icon ImageToIcon(Image image)
        {
            using (Bitmap b = new Bitmap(image))
            {
                return Icon.FromHandle(b.GetHicon());
            }
        }
    }
}
