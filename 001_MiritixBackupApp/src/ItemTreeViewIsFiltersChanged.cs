namespace Miritix.Backup.App
{
    /// <summary>
    /// Query callback that takes no input and answers with a bool.
    /// </summary>
    public delegate bool ItemTreeViewIsFiltersChanged();
}
