/*
 * Persistent description of a backup source or target. Its settings are read and written through
 * Util under fixed keys, and locations form a tree in which group locations hold sorted child
 * lists. Subclasses supply the root item, the serializer that does the actual I/O, and
 * Initialize/Finalize hooks, and LogKey and ShouldAbort are handed on to the serializer. Shared
 * icons and images are loaded once from embedded resources and picked by LocationType for display.
 * DrawLocation paints a single row with image, name, read-only mark and type label, and CompareTo
 * puts groups before plain locations, then orders by Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using GalraVex;

namespace Miritix.Backup.Core
{
    abstract public class Location : TransactionableData, IComparable, IComparable<Location>
    {
        /// <summary>
        /// Defaults for preview depth and folder-only preview; subclasses such as the Flickr
        /// location override them.
        /// </summary>
        private const int DEFAULT_PREVIEW_TREE_LEVEL = 2;
        private const bool DEFAULT_PREVIEW_FOLDER_ONLY = true;

        /// <summary>
        /// Delegates that subclasses copy onto the serializers they create, so serializer logging
        /// and abort checks use the location's settings.
        /// </summary>
        public LogKeyProc LogKey;
        public ShouldAbortProc ShouldAbort;

        static private Icon iconLocation;
        static private Icon iconWindowsLocation;
        static private Icon iconZipLocation;
        static private Icon iconEmailLocation;
        static private Icon iconFtpLocation;
        static private Icon iconWebDavLocation;
        static private Icon iconS3Location;
        static private Icon iconDbLocation;
        static private Icon iconLocationGroup;
        static private Icon iconLocationGroupDisabled;

        static private Image imageLocation;
        static private Image imageWindowsLocation;
        static private Image imageZipLocation;
        static private Image imageEmailLocation;
        static private Image imageFtpLocation;
        static private Image imageWebDavLocation;
        static private Image imageS3Location;
        static private Image imageDbLocation;
        static private Image imageLocationGroup;
        static private Image imageLocationGroupOpen;
        static private Image imageLocationGroupClose;

        private bool _Expanded;
        private Location _parent;
        /// <summary>
        /// Child list, only filled for group locations. It is kept sorted by CompareTo after each
        /// change.
        /// </summary>
        private List<Location> _childs = new List<Location>();

        abstract public Item CreateRootItem();
        abstract public LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole);
        abstract public void Initialize(object arg);
        abstract public void Finalize(object arg);

        /// <summary>
        /// Loads every location icon and image once for all instances. A missing resource makes the
        /// type fail to initialize.
        /// </summary>
        static Location()
        {
            Assembly mine = Assembly.GetExecutingAssembly();

            iconLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location.ico"));
            iconWindowsLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_windows.ico"));
            iconZipLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_zip.ico"));
            iconEmailLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_email.ico"));
            iconFtpLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_ftp.ico"));
            iconWebDavLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_webdav.ico"));
            iconS3Location = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_s3.ico"));
            iconDbLocation = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_db.ico"));
            iconLocationGroup = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_group.ico"));
            iconLocationGroupDisabled = new Icon(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_group_disabled.ico"));

            imageLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location.png"));
            imageWindowsLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_windows.png"));
            imageZipLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_zip.png"));
            imageEmailLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_email.png"));
            imageFtpLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_ftp.png"));
            imageWebDavLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_webdav.png"));
            imageS3Location = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_s3.png"));
            imageDbLocation = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_db.png"));
            imageLocationGroup = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_group.png"));
            imageLocationGroupOpen = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_group_open.png"));
            imageLocationGroupClose = Image.FromStream(mine.GetManifestResourceStream("Miritix.Backup.Core.Icons.location_group_close.png"));
        }

        /// <summary>
        /// Stored through Util under the key "LOCATION_ID" rather than in a field.
        /// </summary>
        [ItemAttribute("LOCATION_ID")]
        public string LocationId
        {
            get { return Util.ReadString("LOCATION_ID"); }
            set { Util.WriteString("LOCATION_ID", value); }
        }
        [ItemAttribute("LOCATION_TYPE")]
        public LocationType LocationType
        {
            get { return (LocationType)Util.ReadEnum("LOCATION_TYPE", typeof(LocationType)); }
            set { Util.WriteEnum("LOCATION_TYPE", value); }
        }
        public string LocationTypeDisplay
        {
            get { return EnumerationUtil.EnumToDisplayText(typeof(LocationType), this.LocationType); }
        }
        [ItemAttribute("LOCATION_CATEGORIES")]
        public LocationCategory LocationCategories
        {
            // Kept as an int under its key, with 0 returned when nothing is stored.
            get { return (LocationCategory)Util.ReadInt("LOCATION_CATEGORIES", 0); }
            set { Util.WriteInt("LOCATION_CATEGORIES", (int)value); }
        }
        /// <summary>
        /// Numbered settings are stored under keys "ITEM" plus the number; ReadOnly uses "ITEM1"
        /// and defaults to false.
        /// </summary>
        [ItemAttribute(1)]
        public bool ReadOnly
        {
            get { return Util.ReadBool("ITEM1", false); }
            set { Util.WriteBool("ITEM1", value); }
        }
        [ItemAttribute(2)]
        public bool EnableCustomizedName
        {
            get { return Util.ReadBool("ITEM2", false); }
            set { Util.WriteBool("ITEM2", value); }
        }
        [ItemAttribute(3)]
        public string CustomizedName
        {
            get { return Util.ReadString("ITEM3"); }
            set { Util.WriteString("ITEM3", value); }
        }
        public string GetCustomizedName()
        {
            return CustomizedName;
        }

        public string Name
        {
            get
            {
                if (EnableCustomizedName)
                {
                    return CustomizedName;
                }
                return AutoGeneratedName;
            }
        }
        public virtual string AutoGeneratedName
        {
            get { return LocationId; }
        }
        public string GetAutoGeneratedName()
        {
            return AutoGeneratedName;
        }

        [ItemAttribute("ITEM22")]
        public bool EnableHashSupport
        {
            get { return Util.ReadBool("ITEM22", false); }
            set { Util.WriteBool("ITEM22", value); }
        }
        [ItemAttribute("ITEM28")]
        public string ParentLocationId
        {
            get { return Util.ReadString("ITEM28"); }
            set { Util.WriteString("ITEM28", value); }
        }
        /// <summary>
        /// Persisted expansion flag. It is separate from the in-memory Expanded flag below, which
        /// is what LocationImage checks.
        /// </summary>
        [ItemAttribute("ITEM29")]
        public bool ExpandedStatus
        {
            get { return Util.ReadBool("ITEM29", false); }
            set { Util.WriteBool("ITEM29", value); }
        }

        public bool Expanded
        {
            get { return _Expanded; }
            set { _Expanded = value; }
        }

        /// <summary>
        /// Only groups return true; Add and AddRange throw for any other location.
        /// </summary>
        public virtual bool IsLocationGroup
        {
            get { return false; }
        }

        /// <summary>
        /// Detaches from the old group before assigning the new parent. Because _parent is already
        /// set when Add runs, Add sees this location as its own child and does not try to re-parent
        /// it again.
        /// </summary>
        public Location Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent.Remove(this);
                }
                _parent = value;
                if (_parent != null)
                {
                    _parent.Add(this);
                }
            }
        }

        public List<Location> Childs
        {
            get { return _childs; }
        }

        public void Add(Location location)
        {
            if (!IsLocationGroup)
            {
                throw new Exception("Only LocationGroup can add child locations");
            }
            // Duplicates are ignored. The list is re-sorted after every insert so groups stay
            // ahead of plain locations. A location taken from another group leaves that group.
            if (!_childs.Contains(location))
            {
                // A direct call to Add moves the location by writing _parent rather than the
                // Parent setter, which would call Add again.
                if (!Object.ReferenceEquals(location.Parent, this))
                {
                    if (location._parent != null)
                    {
                        location._parent.Remove(location);
                    }
                    location._parent = this;
                }
                _childs.Add(location);
                // Sorting keeps groups ahead of plain locations and orders each kind by Name.
                _childs.Sort();
            }
        }
        public void Sort()
        {
            if (IsLocationGroup)
            {
                _childs.Sort();
            }
        }
        /// <summary>
        /// Unlike Add, appends every location as given, without the duplicate check and without
        /// changing any location's parent.
        /// </summary>
        public void AddRange(IEnumerable<Location> locations)
        {
            if (!IsLocationGroup)
            {
                throw new Exception("Only LocationGroup can add child locations");
            }
            _childs.AddRange(locations);
            _childs.Sort();
        }
        /// <summary>
        /// The removed location keeps its _parent value; callers that move it assign the new parent
        /// themselves.
        /// </summary>
        public void Remove(Location location)
        {
            if (_childs.Contains(location))
            {
                _childs.Remove(location);
                _childs.Sort();
            }
        }

        public virtual int PreviewTreeLevel
        {
            get { return DEFAULT_PREVIEW_TREE_LEVEL; }
        }
        public virtual bool PreviewFolderOnly
        {
            get { return DEFAULT_PREVIEW_FOLDER_ONLY; }
        }

        /// <summary>
        /// Paths in every location use '/' as the separator, matching the normalized item names.
        /// </summary>
        public string Separator
        {
            get { return "/"; }
        }

        /// <summary>
        /// All database location types share one image. A group shows its open or closed image by
        /// the in-memory Expanded flag, and any unlisted type falls back to the generic image.
        /// </summary>
        public Image LocationImage
        {
            get
            {
                switch (this.LocationType)
                {
                    case LocationType.S3Location:
                        return imageS3Location;
                    case LocationType.SmtpLocation:
                        return imageEmailLocation;
                    case LocationType.WebDavLocation:
                        return imageWebDavLocation;
                    case LocationType.WindowsFolderLocation:
                        return imageWindowsLocation;
                    case LocationType.FtpConnectionLocation:
                        return imageFtpLocation;
                    case LocationType.ZipLocation:
                        return imageZipLocation;
                    case LocationType.JlfLocation:
                    case LocationType.MySqlLocation:
                    case LocationType.OracleLocation:
                    case LocationType.SqlServerLocation:
                        return imageDbLocation;
                    case LocationType.LocationGroup:
                        if (Expanded)
                        {
                            return imageLocationGroupOpen;
                        }
                        return imageLocationGroupClose;
                    default:
                        return imageLocation;
                }
            }
        }
        /// <summary>
        /// Same mapping as LocationImage, except that groups get one icon whatever their expansion
        /// state.
        /// </summary>
        public Icon LocationIcon
        {
            get
            {
                switch (this.LocationType)
                {
                    case LocationType.S3Location:
                        return iconS3Location;
                    case LocationType.SmtpLocation:
                        return iconEmailLocation;
                    case LocationType.WebDavLocation:
                        return iconWebDavLocation;
                    case LocationType.WindowsFolderLocation:
                        return iconWindowsLocation;
                    case LocationType.FtpConnectionLocation:
                        return iconFtpLocation;
                    case LocationType.ZipLocation:
                        return iconZipLocation;
                    case LocationType.JlfLocation:
                    case LocationType.MySqlLocation:
                    case LocationType.OracleLocation:
                    case LocationType.SqlServerLocation:
                        return iconDbLocation;
                    case LocationType.LocationGroup:
                        return iconLocationGroup;
                    default:
                        return iconLocation;
                }
            }
        }

        public void DrawLocation(Graphics g, Rectangle bounds, Font font, Color foreColor, Color backColor)
        {
            DrawLocation(this, g, bounds, font, foreColor, backColor);
        }

        /// <summary>
        /// Lays out one row: background, then image at the left, type label at the right, name
        /// between them, and an optional read-only mark. A null location draws a centered
        /// placeholder instead.
        /// </summary>
        public static void DrawLocation(Location locationData, Graphics g, Rectangle bounds, Font font, Color foreColor, Color backColor)
        {
            Brush backBrush = new SolidBrush(backColor);
            g.FillRectangle(backBrush, bounds);
            backBrush.Dispose();

            if (locationData == null)
            {
                DrawUtil.DrawString(g, "No Location Selected", font, SystemBrushes.GrayText, bounds, StringAlignment.Center, StringTrimming.None);
                return;
            }

            Image image = locationData.LocationImage;
            string name = locationData.Name;
            string typeText = String.Format("({0})", locationData.LocationTypeDisplay);
            bool hasImage = image != null;

            Rectangle imageRect = bounds;
            if (hasImage)
            {
                imageRect.Width = image.Width;
                imageRect.Height = image.Height;
                // Centers the image vertically: a 20-pixel row with a 16-pixel image moves it down
                // 2 pixels.
                imageRect.Y += (bounds.Height - image.Height) / 2;
                g.DrawImageUnscaled(image, imageRect);
            }

            SizeF typeSize = g.MeasureString(typeText, font);
            Rectangle typeRect = bounds;
            // The type label takes exactly its measured width, flush against the right edge.
            typeRect.X = bounds.Right - (int)typeSize.Width;
            typeRect.Width = (int)typeSize.Width;
            DrawUtil.DrawString(g, typeText, font, SystemBrushes.GrayText, typeRect, StringAlignment.Far, StringTrimming.None);

            Rectangle nameRect = bounds;
            Brush foreBrush = new SolidBrush(foreColor);
            SizeF nameSize = g.MeasureString(name, font);
            if (hasImage)
            {
                nameRect.X = imageRect.Right + 2;
                // The name fills the gap with 2-pixel spacing on each side. A 200-pixel row with a
                // 16-pixel image and a 60-pixel label leaves 200 - 18 - 62 = 120 pixels.
                nameRect.Width = bounds.Width - (imageRect.Width + 2) - (typeRect.Width + 2);
            }
            else
            {
                nameRect.Width = bounds.Width - (typeRect.Width + 2);
            }
            DrawUtil.DrawString(g, name, font, foreBrush, nameRect, StringAlignment.Near, StringTrimming.EllipsisPath);
            foreBrush.Dispose();

            if (locationData.ReadOnly)
            {
                Rectangle readonlyRect = nameRect;
                string readonlyText = "(Readonly)";
                g.MeasureString(readonlyText, font);
                // The read-only mark starts just after the name's measured width and is drawn only
                // if space remains before the type label.
                readonlyRect.X = nameRect.Left + (int)nameSize.Width + 2;
                readonlyRect.Width = typeRect.Left - nameRect.Left - (int)nameSize.Width - 2;
                if (readonlyRect.Width > 0)
                {
                    DrawUtil.DrawString(g, readonlyText, font, SystemBrushes.GrayText, readonlyRect, StringAlignment.Near, StringTrimming.EllipsisCharacter);
                }
            }
        }

        public int CompareTo(object obj)
        {
            // A non-Location argument throws InvalidCastException here.
            Location other = (Location)obj;
            return CompareTo(other);
        }

        /// <summary>
        /// Groups sort before plain locations, and two of the same kind compare by Name. For
        /// example, group "Archive" precedes plain location "Alpha".
        /// </summary>
        public int CompareTo(Location other)
        {
            if (IsLocationGroup && other.IsLocationGroup)
            {
                return Name.CompareTo(other.Name);
            }
            if (IsLocationGroup && !other.IsLocationGroup)
            {
                return -1;
            }
            if (!IsLocationGroup && !other.IsLocationGroup)
            {
                return Name.CompareTo(other.Name);
            }
            return 1;
        }

        protected Location()
        {
        }
    }
}
