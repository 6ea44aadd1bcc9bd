namespace NorreLix
{
    /// <summary>
    /// Modifies the given item; returns whether it was changed.
    /// </summary>
    public delegate bool BaseListViewModifyProc(object o);
}
