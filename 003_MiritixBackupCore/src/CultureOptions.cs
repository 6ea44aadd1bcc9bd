/*
 * Keeps the date-time display format in column ITEM1 of the option row; an empty or missing value
 * reads back as DEFAULT_DATETIME_FORMAT.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    public class CultureOptions : BaseOptions
    {
        public const string DEFAULT_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        [Item("ITEM1")]
        public string DatetimeFormat
        {
            get
            {
                string s = Util.ReadString("ITEM1");
                return string.IsNullOrEmpty(s) ? DEFAULT_DATETIME_FORMAT : s;
            }
            set { Util.WriteString("ITEM1", value); }
        }
    }
}
