namespace Miritix.Backup.Core
{
    /// <summary>
    /// The option groups of the application, loaded once at start-up after Db.Initialize.
    /// </summary>
    public class AppOptions
    {
        public static GeneralOptions General;
        public static CultureOptions Culture;
        public static ItemWalkerOptions ItemWalker;
        public static LogOptions Log;
        public static StartupOptions Startup;
        public static DebugOptions Debug;
        public static AppearanceOptions Appearance;
        public static DefaultFilterOptions DefaultFilter;

        public static void Initialize()
        {
            General = OptionFactory.LoadGeneralOptions();
            Culture = OptionFactory.LoadCultureOptions();
            ItemWalker = OptionFactory.LoadItemWalkerOptions();
            Log = OptionFactory.LoadLogOptions();
            Startup = OptionFactory.LoadStartupOptions();
            Debug = OptionFactory.LoadDebugOptions();
            Appearance = OptionFactory.LoadAppearanceOptions();
            DefaultFilter = OptionFactory.LoadDefaultFilterOptions();
        }
    }
}
