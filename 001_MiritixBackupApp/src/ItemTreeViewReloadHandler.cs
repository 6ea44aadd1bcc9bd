namespace Miritix.Backup.App
{
    /// <summary>
    /// Reload notification that carries only the sender, so handlers must fetch any data
    /// themselves.
    /// </summary>
    public delegate void ItemTreeViewReloadHandler(object sender);
}
