namespace Miritix.Backup.App
{
    /// <summary>
    /// Abort notification that carries only the sender and no data.
    /// </summary>
    public delegate void ItemTreeViewAbortHanlder(object sender);
}
