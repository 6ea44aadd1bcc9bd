using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Callback that supplies the tree view with filters as an array of Filter.
    /// </summary>
    public delegate Filter[] ItemTreeViewRetrieveFiltersProc();
}
