using System.Drawing;
using System.Windows.Forms;
using Infralution.Controls;
using Infralution.Controls.VirtualTree;

namespace Miritix.Backup.App
{
	/// <summary>
	/// This is the standard cell widget for displaying an icon (image) and text left to right within the cell.
	/// </summary>
	public abstract class VirtualTreeCellWidgetIconText : CellWidget
	{
		#region Constructor

		/// <summary>
		/// Create a new cell widget for the specified column and row
		/// </summary>
		/// <param name="rowWidget">row this cell belongs to</param>
		/// <param name="column">columns this cell belongs to</param>
		public VirtualTreeCellWidgetIconText(RowWidget rowWidget, Column column)
			: base(rowWidget, column)
		{
		}
		#endregion
	
		/// <summary>
		/// Image to display
		/// </summary>
		abstract protected Image GetImage();

		/// <summary>
		/// Text to display
		/// </summary>
		abstract protected string GetText();

		/// <summary>
		/// Do we draw a border and a background for the icon?
		/// </summary>
		abstract protected bool DoCustomizeDrawing();
		/// <summary>
		/// Paint the cell contents
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="style"></param>
		/// <param name="printing">TRUE if we are printing</param>
		protected override void PaintForeground(Graphics graphics, Style style, bool printing)
		{
			Rectangle bounds = this.Bounds;	
			if (DoCustomizeDrawing())
			{
				Image image = GetImage();
				string text = GetText();
				// Draw the image (left justified)
				Rectangle imageBounds = bounds;
				// A null image draws nothing and leaves the text the full cell width.
				bool hasImage = image != null;
				if (hasImage)
				{
					imageBounds.Width = image.Width;
					imageBounds.Height = image.Height;
					// Centres the image vertically by half the spare height, integer division.
					// E.g. cell height 20, image 16: offset (20-16)/2 = 2. An image taller than
					// the cell gives a negative offset, so it overhangs both edges.
					imageBounds.Y += (bounds.Height - image.Height) / 2;
					graphics.DrawImageUnscaled(image, imageBounds);
				}
				// Draw the text (left + image)
				Rectangle textBounds = bounds;
				if (hasImage)
				{
					// Text starts 2 pixels right of the image. With cell X 0 and a 16-wide image,
					// text X = 18 and its width shrinks by 18, keeping the right edge unchanged.
					textBounds.X = imageBounds.Right + 2;
					textBounds.Width -= (imageBounds.Width + 2);
				}
				this.PaintText(graphics, textBounds, style, text);
			}
			else
			{
				// When DoCustomizeDrawing is false, GetImage and GetText are never called.
				base.PaintForeground (graphics, style, printing);
			}
		}
	}
}
