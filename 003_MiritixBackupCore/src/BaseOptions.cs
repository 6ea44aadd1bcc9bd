using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// One settings group, stored as one row of the option table keyed by OPTION_ID.
    /// </summary>
    public class BaseOptions : TransactionableData
    {
        [Item("OPTION_ID")]
        public string OptionId
        {
            get { return Util.ReadString("OPTION_ID"); }
        }
    }
}
