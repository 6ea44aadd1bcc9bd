/*
 * Two modes, New (0) and Modify (1), with explicit values.
 */
namespace Miritix.Backup.App
{
    public enum NewModifyFieldFormMode
    {
        New = 0,
        Modify = 1
    }
}
