using Infralution.Controls.VirtualTree;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Row widget of the job list.
    /// </summary>
    public class VirtualTreeRowWidget : RowWidget
    {
        public VirtualTreeRowWidget(PanelWidget panelWidget, Row row)
            : base(panelWidget, row)
        {
        }
    }
}
