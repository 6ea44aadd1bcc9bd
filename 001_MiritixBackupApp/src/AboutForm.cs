/*
 * An About dialog whose label fills the area above the inherited Close button bar and shows the
 * product name and the executing assembly's version.
 */
using System.Windows.Forms;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Shows the product name and version.
    /// </summary>
    public class AboutForm : BaseCloseButtonForm
    {
        private Label labelProduct;

        public AboutForm()
        {
            this.labelProduct = new Label();
            this.labelProduct.Dock = DockStyle.Fill;
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Text = "Miritix Backup\r\nVersion " + typeof(AboutForm).Assembly.GetName().Version;
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(320, 140);
            this.Controls.Add(this.labelProduct);
            // Index 0 puts the label at the front of the z-order, so it is docked last and Fill
            // takes only the space the bottom panel leaves.
            this.Controls.SetChildIndex(this.labelProduct, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About Miritix Backup";
        }
    }
}
