namespace NorreLix
{
    /// <summary>
    /// Deletes the given item; returns whether it was deleted.
    /// </summary>
    public delegate bool BaseListViewDeleteProc(object o);
}
