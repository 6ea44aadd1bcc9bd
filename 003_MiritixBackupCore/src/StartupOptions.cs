/*
 * Reads and writes the startup settings as strings in Util under ITEM1 to ITEM5, and each getter
 * supplies its own default when its key is unset.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// By default the server and the jobs run in threads of the GUI's process, with no console
    /// windows, and the tray icon shows.
    /// </summary>
    public class StartupOptions : BaseOptions
    {
        [Item("ITEM1")]
        public FbServerStartupMethod ServerStartupMethod
        {
            // ReadEnum is called only when a value is stored, so an unset key yields Thread.
            get { return Util.ReadString("ITEM1") == null ? FbServerStartupMethod.Thread : (FbServerStartupMethod)Util.ReadEnum("ITEM1", typeof(FbServerStartupMethod)); }
            set { Util.WriteEnum("ITEM1", value); }
        }

        [Item("ITEM2")]
        public FbJobStartupMethod JobStartupMethod
        {
            get { return Util.ReadString("ITEM2") == null ? FbJobStartupMethod.Thread : (FbJobStartupMethod)Util.ReadEnum("ITEM2", typeof(FbJobStartupMethod)); }
            set { Util.WriteEnum("ITEM2", value); }
        }

        [Item("ITEM3")]
        public bool ShowIconInSystray
        {
            // The second argument of ReadBool is the value returned for an unset key.
            get { return Util.ReadBool("ITEM3", true); }
            set { Util.WriteBool("ITEM3", value); }
        }

        [Item("ITEM4")]
        public bool StartServerWithConsoleWindow
        {
            get { return Util.ReadBool("ITEM4", false); }
            set { Util.WriteBool("ITEM4", value); }
        }

        [Item("ITEM5")]
        public bool StartJobWithConsoleWindow
        {
            get { return Util.ReadBool("ITEM5", false); }
            set { Util.WriteBool("ITEM5", value); }
        }
    }
}
