/*
 * Paints a single Location inside a bordered control. When none is set, it draws centred grey
 * placeholder text. Otherwise the location draws itself into the client rectangle using the
 * control's font and colours. Setting LocationData or resizing invalidates the control, so the
 * next paint shows the new data or bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infralution.Controls;
using NorreLix;
using GalraVex;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// LocationDisplayer
    /// </summary>
    public class LocationDisplayer : BorderedControl
    {
        private Location locationData = null;
        public Location LocationData
        {
            get
            {
                return locationData;
            }

            set
            {
                this.locationData = value;
                this.Invalidate();
            }
        }

        private void PaintClient(Graphics g, Rectangle bounds)
        {
            if (locationData == null)
            {
                DrawUtil.DrawString(g, "No Location Selected",
                    this.Font, SystemBrushes.GrayText, bounds, StringAlignment.Center, StringTrimming.None);
                return;
            }
            locationData.DrawLocation(g, bounds, this.Font, this.ForeColor, this.BackColor);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintClient(e.Graphics, this.ClientRectangle);
        }

        protected override void OnResize(EventArgs e)
        {
 	        // The drawn content is laid out against ClientRectangle, so a resize has to trigger a
 	        // full repaint.
 	        base.OnResize(e);
            this.Invalidate();
        }
    }
}
