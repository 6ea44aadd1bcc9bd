/*
 * Base for folder items in the item tree. The open and closed folder pictures are loaded once from
 * embedded PNG resources and converted to icons, and every folder subclass shares them. The closed
 * picture is what the base ItemImage and ItemIcon report. The open variants sit behind separate
 * virtual properties, so a tree view can switch pictures when a node expands, and subclasses can
 * override either one.
 */
using System.Drawing;
using System.Reflection;

using GalraVex;

namespace Miritix.Backup.Core
{
    abstract public class FolderItem : FsItem
    {
        static private Image imageFolderOpen;
        static private Icon iconFolderOpen;
        static private Image imageFolderClosed;
        static private Icon iconFolderClosed;

        /// <summary>
        /// Runs once before the type is first used. If a resource name does not match an embedded
        /// file, the stream is null and the load throws, so the type fails to initialize.
        /// </summary>
        static FolderItem()
        {
            Assembly mine = Assembly.GetExecutingAssembly();

            imageFolderOpen = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.item_folder_open.png"));
            imageFolderClosed = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.item_folder_closed.png"));

            iconFolderOpen = DrawUtil.ImageToIcon(imageFolderOpen);
            iconFolderClosed = DrawUtil.ImageToIcon(imageFolderClosed);
        }

        public override bool IsFolderItem
        {
            get
            {
                return true;
            }
        }
        public override Image ItemImage
        {
            get
            {
                return imageFolderClosed;
            }
        }
        public virtual Image ItemImageFolderOpen
        {
            get
            {
                return imageFolderOpen;
            }
        }
        public override Icon ItemIcon
        {
            get
            {
                return iconFolderClosed;
            }
        }
        public virtual Icon ItemIconFolderOpen
        {
            get
            {
                return iconFolderOpen;
            }
        }
    }
}
