/*
 * Holds one file filter's criteria as columns of the filter row. Each criterion has its own enable
 * flag and values, and typed getters turn the stored strings back into numbers, enums and dates.
 * Numbers and dates are written and read with the invariant culture, so stored rows read the same
 * under any user culture. Name joins the enabled criteria into a readable summary after the base
 * name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The criteria FsItem.DoFilter checks: name pattern, last modified date, size in MB and the
    /// file / folder attribute bits (1 file, 2 folder).
    /// </summary>
    public class FileFilter : Filter
    {
        /// <summary>
        /// The storage format for DateCompareValue; reads and writes must use the same pattern, or
        /// ParseExact rejects stored values.
        /// </summary>
        private const string DATE_FORMAT = "yyyyMMddHHmmss";

        public FileFilter() : base()
        {
        }

        [Item("ITEM1")]
        public bool EnableNameCriteria
        {
            get { return Util.ReadBool("ITEM1", false); }
            set { Util.WriteBool("ITEM1", value); }
        }

        [Item("ITEM2")]
        public string NameMatchPattern
        {
            get { return Util.ReadString("ITEM2"); }
            set { Util.WriteString("ITEM2", value); }
        }

        [Item("ITEM3")]
        public FilterStringMatchAlgorithm NameMatchAlgorithm
        {
            get { return (FilterStringMatchAlgorithm)Util.ReadEnum("ITEM3", typeof(FilterStringMatchAlgorithm)); }
            set { Util.WriteEnum("ITEM3", value); }
        }

        [Item("ITEM6")]
        public bool NameCaseSensitive
        {
            get { return Util.ReadBool("ITEM6", false); }
            set { Util.WriteBool("ITEM6", value); }
        }

        [Item("ITEM7")]
        public bool EnableSizeCriteria
        {
            get { return Util.ReadBool("ITEM7", false); }
            set { Util.WriteBool("ITEM7", value); }
        }

        [Item("ITEM8")]
        public FilterCompareMethod SizeCompareMethod
        {
            get { return (FilterCompareMethod)Util.ReadEnum("ITEM8", typeof(FilterCompareMethod)); }
            set { Util.WriteEnum("ITEM8", value); }
        }

        [Item("ITEM9")]
        public float SizeCompareValue
        {
            get
            {
                string s = Util.ReadString("ITEM9");
                // An empty or missing value reads as 0. Invariant parsing means text written as
                // 1.5 reads back as 1.5 under any culture.
                return string.IsNullOrEmpty(s) ? 0 : float.Parse(s, CultureInfo.InvariantCulture);
            }
            // "R" keeps enough digits that the stored text parses back to the same float.
            set { Util.WriteString("ITEM9", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        [Item("ITEM10")]
        public bool EnableDateCriteria
        {
            get { return Util.ReadBool("ITEM10", false); }
            set { Util.WriteBool("ITEM10", value); }
        }

        [Item("ITEM11")]
        public FilterCompareMethod DateCompareMethod
        {
            get { return (FilterCompareMethod)Util.ReadEnum("ITEM11", typeof(FilterCompareMethod)); }
            set { Util.WriteEnum("ITEM11", value); }
        }

        /// <summary>
        /// Today when nothing is stored.
        /// </summary>
        [Item("ITEM12")]
        public DateTime DateCompareValue
        {
            get
            {
                string s = Util.ReadString("ITEM12");
                // A stored value that does not match DATE_FORMAT makes ParseExact throw.
                return string.IsNullOrEmpty(s) ? DateTime.Today : DateTime.ParseExact(s, DATE_FORMAT, CultureInfo.InvariantCulture);
            }
            set { Util.WriteString("ITEM12", value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture)); }
        }

        [Item("ITEM13")]
        public bool EnableAttributeCriteria
        {
            get { return Util.ReadBool("ITEM13", false); }
            set { Util.WriteBool("ITEM13", value); }
        }

        [Item("ITEM14")]
        public int AttributeBits
        {
            // Bit 1 selects files and bit 2 folders; a missing value means 1, files only, and 3
            // selects both.
            get { return Util.ReadInt("ITEM14", 1); }
            set { Util.WriteInt("ITEM14", value); }
        }

        /// <summary>
        /// For example "Exclude: name *.tmp, size >= 1 MB".
        /// </summary>
        public override string Name
        {
            get
            {
                List<string> parts = new List<string>();
                if (EnableNameCriteria) parts.Add("name " + NameMatchPattern);
                // The summary formats the number with the current culture, unlike the invariant
                // text that is stored.
                if (EnableSizeCriteria) parts.Add(string.Format("size {0} {1} MB", CompareText(SizeCompareMethod), SizeCompareValue));
                if (EnableDateCriteria) parts.Add(string.Format("date {0} {1:yyyy-MM-dd}", CompareText(DateCompareMethod), DateCompareValue));
                // Bits 3 give "files and folders", 1 gives "files" and 2 gives "folders"; with
                // neither bit set, the part is an empty string.
                if (EnableAttributeCriteria) parts.Add(((AttributeBits & 1) == 1 ? "files" : "") + ((AttributeBits & 3) == 3 ? " and " : "") + ((AttributeBits & 2) == 2 ? "folders" : ""));
                // With no criterion enabled, the result ends in ": " with nothing after it.
                return base.Name + ": " + string.Join(", ", parts.ToArray());
            }
        }

        private static string CompareText(FilterCompareMethod method)
        {
            // Every method other than LessThan shows as ">=".
            return method == FilterCompareMethod.LessThan ? "<" : ">=";
        }
    }
}
