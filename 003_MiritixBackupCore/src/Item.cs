/*
 * Base node of the item tree built when a location is crawled. Each item holds its name, a parent
 * link, a child array (folders only), file stats, and tags set by filtering and transfer. Names
 * are normalized to forward slashes, so Fullname is built by joining parent paths, and FullnameRel
 * and FormFullname move a path from one root onto another. DoFilter over an array delegates to the
 * single-filter overload that subclasses supply. DoTagFilterRecursively stores the outcome on
 * every node, and CreateItemStat flattens the stats into key/value pairs keyed by full name.
 */
using System;
using System.Drawing;
using System.Reflection;

using GalraVex;

namespace Miritix.Backup.Core
{
    abstract public class Item : FilterableItem
    {
        static private Image imageItem;
        static private Icon iconItem;

        /// <summary>
        /// Loads the shared default picture once for all item types that do not override ItemImage
        /// or ItemIcon.
        /// </summary>
        static Item()
        {
            Assembly mine = Assembly.GetExecutingAssembly();
            imageItem = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.item.png"));
            iconItem = DrawUtil.ImageToIcon(imageItem);
        }

        private string name;
        private Item parentItem;
        private Item[] childItems;
        private FilterResult tagFilterResult;
        private ItemTransferAction tagTransferAction;

        // item stat
        string md5;
        DateTime? lastModifiedDate;
        DateTime? creationDate;
        long? size;
        string unixPermissions;
        string unixLink;

        abstract public bool IsFolderItem
        {
            get;
        }

        protected Item()
        {
        }

        public string Name
        {
            get { return name; }
            // Backslashes become '/', so "docs\a.txt" is stored as "docs/a.txt". Assigning null
            // throws because Replace is called on the value.
            set { name = value.Replace('\\', '/'); }
        }
        public Item ParentItem
        {
            get { return parentItem; }
            set { parentItem = value; }
        }
        public Item[] ChildItems
        {
            get { return childItems; }
            set
            {
                // Non-folder items reject any assignment, including null.
                if (IsFolderItem) { childItems = value; }
                else { throw new Exception("Only folder item can have child items"); }
            }
        }

        /// <summary>
        /// Concatenates without adding separators except the trailing one on folders. Under a root
        /// named "/", folder "docs" gives "/docs/" and its file "a.txt" gives "/docs/a.txt". This
        /// relies on the parent's full name ending in '/'.
        /// </summary>
        public string Fullname
        {
            get
            {
                string ret = null;
                if (ParentItem == null)
                {
                    ret = Name;
                }
                else
                {
                    ret = ParentItem.Fullname + this.Name;
                }
                if (IsFolderItem && !ret.EndsWith("/")) { ret = ret + "/"; }
                return ret;
            }
        }
        /// <summary>
        /// Strips the root's full name from the front: with root "/", "/docs/a.txt" becomes
        /// "docs/a.txt".
        /// </summary>
        public string FullnameRel
        {
            get
            {
                Item root = this;
                while (root.ParentItem != null)
                {
                    root = root.ParentItem;
                }

                return this.Fullname.Substring(root.Fullname.Length);
            }
        }

        /// <summary>
        /// Counts ancestors: the root is 0, its children 1, and so on.
        /// </summary>
        public int Level
        {
            get
            {
                int level = 0;
                Item ancestor = ParentItem;
                while (ancestor != null)
                {
                    level++;
                    ancestor = ancestor.ParentItem;
                }
                return level;
            }
        }

        /// <summary>
        /// Rebases this item under another root: a root "/backup/" with relative path "docs/a.txt"
        /// gives "/backup/docs/a.txt".
        /// </summary>
        public string FormFullname(Item rootItem)
        {
            return rootItem.Fullname + this.FullnameRel;
        }

        // This default implementation works in most cases
        public virtual FilterResult DoFilter(Filter[] filters)
        {
            // Both empty filter lists and root items yield None.
            if (filters == null || filters.Length == 0)
            {
                return FilterResult.None;
            }
            else if (this is RootItem)
            {
                return FilterResult.None;
            }
            FilterResult ret = FilterResult.None;
            FilterResult r;
            // Every filter runs and the last non-None result wins. With an include filter followed
            // by an exclude filter that both match, the item ends up Exclude.
            foreach (Filter filter in filters)
            {
                r = DoFilter(filter);
                if (r != FilterResult.None)
                {
                    ret = r;
                }
            }
            return ret;
        }
        public virtual FilterResult DoFilter(Filter filter)
        {
            throw new Exception("Implement and Override DoFilter() needed.");
        }

        /// <summary>
        /// Tags this item first, then its children depth-first. Items whose ChildItems were never
        /// filled stop the descent.
        /// </summary>
        public virtual void DoTagFilterRecursively(Filter[] filters)
        {
            this.TagFilterResult = this.DoFilter(filters);
            if (IsFolderItem && this.ChildItems != null && this.ChildItems.Length > 0)
            {
                foreach (Item item in this.ChildItems)
                {
                    item.DoTagFilterRecursively(filters);
                }
            }
        }

        public FilterResult TagFilterResult
        {
            get { return tagFilterResult; }
            set { tagFilterResult = value; }
        }
        public string TagFilterResultDisplay
        {
            get { return EnumerationUtil.EnumToDisplayText(typeof(FilterResult), this.TagFilterResult); }
        }
        public ItemTransferAction TagTransferAction
        {
            get { return tagTransferAction; }
            set { tagTransferAction = value; }
        }
        public string TagTransferActionDisplay
        {
            get { return EnumerationUtil.EnumToDisplayText(typeof(ItemTransferAction), this.TagTransferAction); }
        }

        /// <summary>
        /// Wraps the configured culture format in a composite format placeholder, for use with
        /// String.Format.
        /// </summary>
        public string DateTimeFormat
        {
            get { return "{0:" + AppOptions.Culture.DatetimeFormat + "}"; }
        }

        // Item Stat
        public string MD5
        {
            get { return md5; }
            set { md5 = value; }
        }
        public DateTime? LastModifiedDate
        {
            get { return lastModifiedDate; }
            set { lastModifiedDate = value; }
        }
        public DateTime? CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }
        public long? Size
        {
            get { return size; }
            set { size = value; }
        }
        public string UnixPermissions
        {
            get { return unixPermissions; }
            set { unixPermissions = value; }
        }
        public string UnixLink
        {
            get { return unixLink; }
            set { unixLink = value; }
        }

        /// <summary>
        /// Only values that are set are added. Dates use the yyyyMMddHHmmss form, so a modified
        /// time of 5 March 2020 14:07:09 becomes "20200305140709".
        /// </summary>
        public virtual ItemStat CreateItemStat()
        {
            ItemStat itemStat = new ItemStat();
            itemStat.Key = this.Fullname;

            if (LastModifiedDate != null)
            {
                itemStat.AddValue("LastModifiedDate", LastModifiedDate.Value.ToString("yyyyMMddHHmmss"));
            }
            if (CreationDate != null)
            {
                itemStat.AddValue("CreationDate", CreationDate.Value.ToString("yyyyMMddHHmmss"));
            }
            if (Size != null)
            {
                itemStat.AddValue("Size", Size.Value.ToString());
            }
            if (!String.IsNullOrEmpty(MD5))
            {
                itemStat.AddValue("MD5", MD5);
            }

            return itemStat;
        }

        virtual public Image ItemImage
        {
            get { return imageItem; }
        }
        virtual public Icon ItemIcon
        {
            get { return iconItem; }
        }

        // used for item sorting
        public static int CompareByNameAndFolder(Item o1, Item o2)
        {
            if (o1 == null || o2 == null)
            {
                throw new Exception("At least one comparing item is null. Cannot compare null items");
            }
            // folder first
            if (o1.IsFolderItem && !o2.IsFolderItem) { return -1; }
            if (o2.IsFolderItem && !o1.IsFolderItem) { return 1; }
            // A non-null name compared with a null name returns positive, so items with null names
            // sort first.
            if (o1.Name != null) { return o1.Name.CompareTo(o2.Name); }
            // Reached only when o1's name is null: the result is -1 if o2 has a name, otherwise 0
            // below.
            if (o2.Name != null) { return -o2.Name.CompareTo(o1.Name); }

            return 0;
        }
    }
}
