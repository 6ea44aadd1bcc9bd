/*
 * Two modes, Normal (0) and Selector (1), as explicit integer values.
 */
namespace Miritix.Backup.App
{
    public enum LocationFormMode
    {
        Normal = 0,
        Selector = 1
    }
}
