/*
 * Exposes one integer option stored under the key "ITEM1": the getter reads it through
 * Util.ReadInt, passing 1 as the default, and the setter writes it through Util.WriteInt.
 */
using GalraVex;



namespace Miritix.Backup.Core
{
    public class ItemWalkerOptions : BaseOptions
    {
        const int DEFAULT_MAX_GETCHILDITEMSPROC_RETRY_ON_ERROR = 1;

        [Item("ITEM1")]
        public int MaxGetChildItemsProcRetryOnError 
        {
            get { return Util.ReadInt("ITEM1", DEFAULT_MAX_GETCHILDITEMSPROC_RETRY_ON_ERROR); }
            set { Util.WriteInt("ITEM1", value); }
        }
    }
}
