/*
 * Exposes one string-array option, read and written through Util under key ITEM1, which the Item
 * attribute repeats.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    public class DefaultFilterOptions : BaseOptions
    {
        [Item("ITEM1")]
        public string[] DefaultFileFilterIds
        {
            get { return Util.ReadCsvString("ITEM1"); }
            set { Util.WriteCsvString("ITEM1", value); }
        }
    }
}
