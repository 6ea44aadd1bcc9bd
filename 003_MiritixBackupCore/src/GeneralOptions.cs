using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The tray pop-ups are on, the automatic version check and the usage statistics are off
    /// until the user turns them on through their status-bar links, which show until then.
    /// </summary>
    public class GeneralOptions : BaseOptions
    {
        [Item("ITEM1")]
        public bool NotifyJobStartedWhenRunningInBackground
        {
            get { return Util.ReadBool("ITEM1", true); }
            set { Util.WriteBool("ITEM1", value); }
        }

        [Item("ITEM2")]
        public bool NotifyJobStoppedWhenRunningInBackground
        {
            get { return Util.ReadBool("ITEM2", true); }
            set { Util.WriteBool("ITEM2", value); }
        }

        [Item("ITEM3")]
        public bool EnableAutoCheckNewVersion
        {
            get { return Util.ReadBool("ITEM3", false); }
            set { Util.WriteBool("ITEM3", value); }
        }

        /// <summary>
        /// Written by OptionFactory.LoadGeneralOptions on first load.
        /// </summary>
        [Item("ITEM4")]
        public string DbGuid
        {
            get { return Util.ReadString("ITEM4"); }
        }

        [Item("ITEM5")]
        public bool ShowEnableAutoCheckNewVersionLink
        {
            get { return Util.ReadBool("ITEM5", true); }
            set { Util.WriteBool("ITEM5", value); }
        }

        [Item("ITEM6")]
        public bool EnableUserDataCollection
        {
            get { return Util.ReadBool("ITEM6", false); }
            set { Util.WriteBool("ITEM6", value); }
        }

        [Item("ITEM7")]
        public bool ShowEnableUserDataCollectionLink
        {
            get { return Util.ReadBool("ITEM7", true); }
            set { Util.WriteBool("ITEM7", value); }
        }
    }
}
