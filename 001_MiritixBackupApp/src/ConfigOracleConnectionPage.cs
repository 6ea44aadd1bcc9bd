namespace Miritix.Backup.App
{
    /// <summary>
    /// Page of an Oracle location; the Oracle type is hidden in the wizard (not offered).
    /// </summary>
    public class ConfigOracleConnectionPage : BaseLocationPage
    {
        public ConfigOracleConnectionPage()
        {
            this.Name = "ConfigOracleConnectionPage";
        }
    }
}
