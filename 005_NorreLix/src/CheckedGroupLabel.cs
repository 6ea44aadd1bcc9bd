/*
 * Draws a section title: an image at the left, then a bold auto-sized checkbox carrying the group
 * text, then a horizontal divide line filling the remaining width. Checked, GroupText and Image
 * read and write the child controls directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Section title made of an image, a checkbox with the group's text and a divide line running
    /// to the right edge.
    /// </summary>
    public class CheckedGroupLabel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.CheckBox checkBoxGroup;
        private DivideLine divideLine;

        /// <summary>
        /// Raised with this control as sender whenever the checkbox state changes, including when
        /// Checked is set from code to a different value.
        /// </summary>
        public event EventHandler CheckedChanged;

        public CheckedGroupLabel()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool Checked
        {
            get { return this.checkBoxGroup.Checked; }
            set { this.checkBoxGroup.Checked = value; }
        }

        public string GroupText
        {
            get { return this.checkBoxGroup.Text; }
            set { this.checkBoxGroup.Text = value; }
        }

        public Image Image
        {
            get { return this.pictureBoxImage.Image; }
            set { this.pictureBoxImage.Image = value; }
        }

        private void checkBoxGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckedChanged != null)
            {
                this.CheckedChanged(this, e);
            }
        }

        #region component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Added as line, checkbox, image; docking handles the last-added first, so the image sits
        /// leftmost and the line fills whatever width the checkbox leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.checkBoxGroup = new System.Windows.Forms.CheckBox();
            this.divideLine = new DivideLine();
            this.SuspendLayout();
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(22, 24);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // checkBoxGroup
            // 
            this.checkBoxGroup.AutoSize = true;
            this.checkBoxGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxGroup.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.checkBoxGroup.Name = "checkBoxGroup";
            this.checkBoxGroup.TabIndex = 0;
            this.checkBoxGroup.CheckedChanged += new System.EventHandler(this.checkBoxGroup_CheckedChanged);
            // 
            // divideLine
            // 
            this.divideLine.Direction = DivideLineDirection.Horizontal;
            this.divideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.divideLine.Name = "divideLine";
            // 
            // CheckedGroupLabel
            // 
            this.Controls.Add(this.divideLine);
            this.Controls.Add(this.checkBoxGroup);
            this.Controls.Add(this.pictureBoxImage);
            this.Name = "CheckedGroupLabel";
            this.Size = new System.Drawing.Size(300, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
