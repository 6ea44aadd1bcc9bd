namespace NorreLix
{
    /// <summary>
    /// Creates a new item; returns it, or null when nothing was created.
    /// </summary>
    public delegate object BaseListViewNewProc();
}
