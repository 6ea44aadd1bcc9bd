namespace Miritix.Backup.Core
{
    /// <summary>
    /// Maps an item to S3 keys: a key is the item's path with no leading '/', and a folder's
    /// key ends in '/'. With root "/backup", "docs/a.txt" is the key "backup/docs/a.txt".
    /// </summary>
    public class S3Util
    {
        private Item item;

        public S3Util(Item item)
        {
            this.item = item;
        }

        /// <summary>
        /// The item's key under rootItem, which may be the root of another location.
        /// </summary>
        public string ToKey(Item rootItem)
        {
            return item.FormFullname(rootItem).TrimStart('/');
        }

        /// <summary>
        /// The prefix every key under the item starts with; empty for the bucket's top.
        /// </summary>
        public string ToListBucketPrefix()
        {
            return item.Fullname.TrimStart('/');
        }

        /// <summary>
        /// The name of the child item that a key listed under ToListBucketPrefix stands for.
        /// </summary>
        public string ToItemName(string key)
        {
            return key.Substring(ToListBucketPrefix().Length).TrimEnd('/');
        }
    }
}
