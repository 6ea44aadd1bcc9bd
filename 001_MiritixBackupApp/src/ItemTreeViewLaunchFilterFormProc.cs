namespace Miritix.Backup.App
{
    /// <summary>
    /// Callback that takes no arguments and returns nothing to the tree view.
    /// </summary>
    public delegate void ItemTreeViewLaunchFilterFormProc();
}
