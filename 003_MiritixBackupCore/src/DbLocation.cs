namespace Miritix.Backup.Core
{
    /// <summary>
    /// Base of the database locations. Subclasses implement every abstract Location member.
    /// </summary>
    abstract public class DbLocation : Location
    {
    }
}
