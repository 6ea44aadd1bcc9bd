namespace NorreLix
{
    /// <summary>
    /// Borderless group of radio buttons chosen by SelectedEnumName: the RadioPanel.
    /// </summary>
    public class PanelGroupBox : RadioPanel
    {
    }
}
