/*
 * Shows an owner-drawn drop-down list of Location objects plus marker entries of the private Dummy
 * type, which offer to create a new location. InitLoad fills the list with a marker at index 0
 * and, when the list outgrows MaxDropDownItems, a second marker at the end. Picking a marker calls
 * NewLocationProc, which by default runs a wizard. A returned location is appended before any
 * trailing marker, selected, and announced through LocationAdded, while a null result restores the
 * previous index. Index changes that land on a different object update SelectedLocation and raise
 * SelectedLocationChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalraVex;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Returns the location just created, or null when creation was abandoned.
    /// </summary>
    public delegate Location LocationSelectorComboBoxProc();

    public class LocationSelectorComboBox : UserControl
    {
        #region Constants
        /// <summary>
        /// Drawn for every Dummy entry, in red when idle and in white when highlighted.
        /// </summary>
        private const string CREATE_NEW_LOCATION_TEXT = "--- click here to create a new one ---";
        #endregion

        #region Variables

        /// <summary>
        /// Index to go back to when creating a new location is cancelled. It stays -1 until
        /// something has been selected or committed, and goes back to -1 when the list is reloaded.
        /// </summary>
        private int oldIndex = -1;
        private ComboBoxEx comboBox;
        private IContainer components;
        /// <summary>
        /// Called when a marker entry is committed. The constructor points it at newLocationProc,
        /// and callers may replace it.
        /// </summary>
        public LocationSelectorComboBoxProc NewLocationProc;

        public event EventHandler SelectedLocationChanged;
        public event EventHandler LocationAdded;

        /// <summary>
        /// Cached selection, compared by reference in comboBox_SelectedIndexChanged.
        /// </summary>
        Location selectedLocation;
        
        #endregion

        #region Constructor

        public LocationSelectorComboBox()
        {
            InitializeComponent();

            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "LocationId";

            this.NewLocationProc = new LocationSelectorComboBoxProc(this.newLocationProc);
        }
        #endregion

        #region Initialization

        public void SelectItemByLocationId(string locationId)
        {
            for (int pos = 0; pos < comboBox.Items.Count; pos++)
            {
                if (comboBox.Items[pos] is Location)
                {
                    Location loc = (Location)comboBox.Items[pos];
                    if (loc.LocationId.Equals(locationId))
                    {
                        comboBox.SelectedIndex = pos;
                        // Setting the index in code does not raise SelectionChangeCommitted, so
                        // the fallback index is recorded here by hand. The first matching
                        // LocationId wins, and no match leaves the selection as it was.
                        this.oldIndex = pos;
                        break;
                    }
                }
            }
        }

        public void InitLoad(Location[] locations)
        {
            this.comboBox.Items.Clear();
            // Any earlier fallback index would point into the old list.
            this.oldIndex = -1;
            if (locations != null && locations.Length > 0)
            {
                this.comboBox.Items.AddRange(locations);
            }

            this.comboBox.Items.Insert(0, new Dummy());
            // The count includes the leading marker. With MaxDropDownItems at 8, eight locations
            // make 9 items and get a trailing marker, while seven make 8 and do not.
            if (this.comboBox.Items.Count > this.comboBox.MaxDropDownItems)
            {
                this.comboBox.Items.Add(new Dummy());
            }
        }

        #endregion

        #region Control Event

        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            try
            {
                // Selected-changed handling is held back while the list is rearranged; the finally
                // block always lifts it again.
                this.comboBox.SuspendSelectedChangedEvent = true;

                if (this.comboBox.SelectedItem != null && this.comboBox.SelectedItem is Dummy)
                {
                    Location newLoc = NewLocationProc();
                    if (newLoc != null)
                    {
                        bool hasDummy = false;
                        // With only the leading marker present, the last item is that same marker,
                        // and the count check keeps it from being taken for a trailing one.
                        if (this.comboBox.Items[this.comboBox.Items.Count - 1] is Dummy && this.comboBox.Items.Count > 1)
                        {
                            hasDummy = true;
                        }
                        if (hasDummy)
                        {
                            this.comboBox.Items.Remove(this.comboBox.Items[this.comboBox.Items.Count - 1]);
                        }

                        this.comboBox.Items.Add(newLoc);

                        // Suspension is lifted before the new entry is selected, so this selection
                        // is not held back like the list edits above.
                        this.comboBox.SuspendSelectedChangedEvent = false;
                        // Index Count - 1 is the new location, because the trailing marker is put
                        // back only afterwards.
                        this.comboBox.SelectedIndex = this.comboBox.Items.Count - 1;
                        
                        EventUtil.FireEventSync(LocationAdded, new object[] { this, null });

                        if (hasDummy)
                        {
                            this.comboBox.Items.Add(new Dummy());
                        }
                    }
                    else
                    {
                        // Creation was abandoned, so return to the last committed index, which is
                        // -1 (no selection) right after InitLoad.
                        this.comboBox.SelectedIndex = oldIndex;
                    }
                }
            }
            finally
            {
                // Runs after every commit, ordinary picks included, so the next cancel knows where
                // to return.
                this.oldIndex = this.comboBox.SelectedIndex;
                this.comboBox.SuspendSelectedChangedEvent = false;
            }
        }

        private Location newLocationProc()
        {
            // The wizard starts on the location-type page and is disposed whether or not it is
            // confirmed. Only on OK is its location registered with LocationFactory and returned.
            using (NewLocationWizard wizard = new NewLocationWizard())
            {
                SelectLocationTypePage selectLocationTypePage = new SelectLocationTypePage();
                wizard.AddStep(Locations.SELECT_LOCATION_TYPE_PAGE, selectLocationTypePage);

                if (wizard.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    LocationFactory.AddLocation(wizard.LocationData);
                    return wizard.LocationData;
                }
            }
            return null;
        }
        #endregion
        #region event drawitem
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            if (this.DesignMode) return;
            // The index is -1 when there is no item to draw.
            if (e.Index < 0) return;

            Graphics g = e.Graphics;
            object item = this.comboBox.Items[e.Index];

            e.DrawBackground();

            if (item is Dummy)
            {
                Color color;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    color = Color.White;
                }
                else
                {
                    color = Color.Red;
                }

                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.DrawString(LocationSelectorComboBox.CREATE_NEW_LOCATION_TEXT, this.comboBox.Font, brush, e.Bounds.Location);
                }
            }
            else
            {
                Location location = (Location)item;

                Rectangle rect = e.Bounds;

                Image img = location.LocationImage;
                bool hasImg = img != null;
                Rectangle imgrect = e.Bounds;
                if (hasImg)
                {
                    imgrect.Width = img.Width;
                    imgrect.Height = img.Height;
                    // Centres the image vertically; an 18-pixel row with a 16-pixel image is
                    // offset by 1.
                    imgrect.Y += (rect.Height - img.Height) / 2;
                    g.DrawImageUnscaled(img, imgrect);
                }

                SizeF captionsize = g.MeasureString(location.Name, this.comboBox.Font);
                Rectangle captionrect = rect;
                // With an image, the caption is centred vertically and starts 2 pixels to its
                // right, with its width shrunk to match. Without one, it uses the full row bounds.
                if (hasImg)
                {
                    captionrect.Y = rect.Y + (int)((rect.Height - captionsize.Height) / 2);
                    captionrect.X = imgrect.Right + 2;
                    captionrect.Width -= imgrect.Width + 2;
                }

                Color captionColor;
                if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                {
                    captionColor = Color.DarkGray;
                }
                else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    captionColor = Color.White;
                }
                else
                {
                    captionColor = this.comboBox.ForeColor;
                }

                using (SolidBrush brush = new SolidBrush(captionColor))
                {
                    g.DrawString(location.Name, this.comboBox.Font, brush,
                        captionrect, StringFormat.GenericTypographic);
                }

                string typeCaption = string.Format("({0})", EnumerationUtil.EnumToDisplayText(typeof(LocationType), location.LocationType));
                // The type label may only use the width left after the name. For example, a
                // 212-wide row and a 70-wide name leave 141.
                Rectangle typeRect = e.Bounds; typeRect.Width = typeRect.Width - (int)captionsize.Width - 1;
                SizeF typeCaptionSize = g.MeasureString(typeCaption, this.comboBox.Font, typeRect.Width, StringFormat.GenericDefault);
                
                Color typeCaptionColor;
                if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                {
                    typeCaptionColor = Color.DarkGray;
                }
                else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    typeCaptionColor = Color.White;
                }
                else
                {
                    typeCaptionColor = Color.DarkGray;
                }

                PointF pt = new PointF();
                // Right-aligns the type label at the caption's Y; a right edge of 212 and a
                // 60-wide label start it at x = 152.
                pt.X = e.Bounds.Right - typeCaptionSize.Width;
                pt.Y = captionrect.Y;
                using (SolidBrush brush = new SolidBrush(typeCaptionColor))
                {
                    g.DrawString(typeCaption, this.comboBox.Font, brush, pt, StringFormat.GenericDefault);
                }
            }

            e.DrawFocusRectangle();
        }
        #endregion
        #region Properties

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Compared by reference, so an index change that leaves the same object selected
            // raises nothing.
            if (!object.ReferenceEquals(selectedLocation, comboBox.SelectedItem))
            {
                selectedLocation = (Location)comboBox.SelectedItem;
                if (this.SelectedLocationChanged != null)
                {
                    this.SelectedLocationChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Changes only in comboBox_SelectedIndexChanged.
        /// </summary>
        public Location SelectedLocation
        {
            get { return this.selectedLocation; }
        }
        #endregion

        #region Dummy Class

        /// <summary>
        /// Create dummy class, used to indicator the 'create new' menu inside comboBoxEx.
        /// </summary>
        private class Dummy {}
        #endregion

        #region designer component

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox = new NorreLix.ComboBoxEx();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.ItemHeight = 18;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(212, 24);
            this.comboBox.SuspendSelectedChangedEvent = false;
            this.comboBox.TabIndex = 0;
            this.comboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            this.comboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // LocationSelectorComboBox
            // 
            this.Controls.Add(this.comboBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LocationSelectorComboBox";
            this.Size = new System.Drawing.Size(212, 25);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
