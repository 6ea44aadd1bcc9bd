using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// A stored filter: one row of FB_FILTER_T. FilterFactory creates the subclass that
    /// FILTER_TYPE names.
    /// </summary>
    public class Filter : TransactionableData
    {
        [Item("FILTER_ID")]
        public string FilterId
        {
            get { return Util.ReadString("FILTER_ID"); }
            set { Util.WriteString("FILTER_ID", value); }
        }

        [Item("FILTER_TYPE")]
        public FilterType FilterType
        {
            get { return (FilterType)Util.ReadEnum("FILTER_TYPE", typeof(FilterType)); }
            set { Util.WriteEnum("FILTER_TYPE", value); }
        }

        [Item("ITEM4")]
        public FilterMethod FilterMethod
        {
            get { return (FilterMethod)Util.ReadEnum("ITEM4", typeof(FilterMethod)); }
            set { Util.WriteEnum("ITEM4", value); }
        }

        [Item("ITEM5")]
        public bool FullPathnameMatch
        {
            get { return Util.ReadBool("ITEM5", false); }
            set { Util.WriteBool("ITEM5", value); }
        }

        /// <summary>
        /// The name suggested for the filter from its settings.
        /// </summary>
        public virtual string Name
        {
            get { return FilterMethod.ToString(); }
        }
    }
}
