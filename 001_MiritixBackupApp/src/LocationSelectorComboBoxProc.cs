using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Callback that supplies a single Location to the selector combo box.
    /// </summary>
    public delegate Location LocationSelectorComboBoxProc();
}
