using Infralution.Controls.VirtualTree;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Row widget of the location explorer's item tree.
    /// </summary>
    public class LocationExplorerVirtualTreeRowWidget : RowWidget
    {
        public LocationExplorerVirtualTreeRowWidget(PanelWidget panelWidget, Row row)
            : base(panelWidget, row)
        {
        }
    }
}
