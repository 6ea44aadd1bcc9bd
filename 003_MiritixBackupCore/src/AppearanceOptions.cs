/*
 * Exposes appearance settings as properties with no fields behind them: each getter and setter
 * passes straight through to Util under the key named in its Item attribute. There are four
 * booleans, each read with true as the second argument, plus a string array and an int array. The
 * attribute key and both Util keys must stay identical.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    public class AppearanceOptions : BaseOptions
    {
        [Item("ITEM1")]
        public bool AutoSaveAppearance
        {
            get { return Util.ReadBool("ITEM1", true); }
            set { Util.WriteBool("ITEM1", value); }
        }

        [Item("ITEM2")]
        public bool ShowLogWindowOnStart
        {
            get { return Util.ReadBool("ITEM2", true); }
            set { Util.WriteBool("ITEM2", value); }
        }

        [Item("ITEM3")]
        public bool ShowToolbarOnStart
        {
            get { return Util.ReadBool("ITEM3", true); }
            set { Util.WriteBool("ITEM3", value); }
        }

        [Item("ITEM4")]
        public bool ShowStatusBarOnStart
        {
            get { return Util.ReadBool("ITEM4", true); }
            set { Util.WriteBool("ITEM4", value); }
        }


        [Item("ITEM5")]
        public string[] JobViewVisibleColumnNames
        {
            get { return Util.ReadCsvString("ITEM5"); }
            set { Util.WriteCsvString("ITEM5", value); }
        }

        /// <summary>
        /// Names and widths are stored under separate keys, and nothing here keeps the two arrays
        /// the same length or in matching order.
        /// </summary>
        [Item("ITEM6")]
        public int[] JobViewVisibleColumnWidths
        {
            get { return Util.ReadCsvInteger("ITEM6"); }
            set { Util.WriteCsvInteger("ITEM6",value); }
        }

    }
}
