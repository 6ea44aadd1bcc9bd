/*
 * Paints a two-pixel etched separator, a light gray line next to a white one, across the middle of
 * the control. The line is horizontal or vertical according to Direction. Setting Direction
 * repaints at once, and OnPaint creates and disposes its own brushes and pens on every paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Draws a horizontal or vertical divide line.
    /// </summary>
    public class DivideLine : Control
    {
        private System.ComponentModel.IContainer components;

        #region component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private DivideLineDirection direction;

        [Browsable(true)]
        public DivideLineDirection Direction
        {
            get { return direction; }
            // Refresh repaints right away, so a new direction shows without waiting for another
            // invalidation.
            set { direction = value; Refresh(); }
        }

        public DivideLine()
        {
            InitializeComponent();
            // This only makes a Transparent BackColor legal; OnPaint draws the two lines and never
            // fills the background itself.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics gr = pe.Graphics;

            Brush brLightGray = new SolidBrush(Color.LightGray);
            Brush brWhite = new SolidBrush(Color.White);

            Pen penLightGray = new Pen(brLightGray);
            Pen penWhite = new Pen(brWhite);

            // For a horizontal line with Height 10, gray is drawn at y 4 and white at y 5. For a
            // vertical line with Width 10, white is at x 5 and gray one column left at x 4.
            if (DivideLineDirection.Horizontal == this.Direction)
            {
                gr.DrawLine(penLightGray, 0, this.Height/2 - 1, this.Width - 1, this.Height/2 - 1);
                gr.DrawLine(penWhite, 0, this.Height/2, this.Width - 1, this.Height/2);
            }
            else
            {
                gr.DrawLine(penWhite, this.Width / 2, 0, this.Width / 2, this.Height - 1);
                gr.DrawLine(penLightGray, this.Width / 2 - 1, 0, this.Width / 2 - 1, this.Height - 1);
            }

            // The pens and brushes are built on each paint, so they are released here before the
            // base handler runs.
            penLightGray.Dispose();
            penWhite.Dispose();

            brLightGray.Dispose();
            brWhite.Dispose();

            base.OnPaint(pe);
        }
    }
}
