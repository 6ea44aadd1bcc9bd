namespace Miritix.Backup.App
{
    /// <summary>
    /// Error notification that passes the message text along with its sender.
    /// </summary>
    public delegate void ItemTreeViewErrorHanlder(object sender, string message);
}
