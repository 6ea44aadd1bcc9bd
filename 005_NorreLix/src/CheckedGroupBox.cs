using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorreLix {
    /// <summary>
    /// Panel whose title is a checkbox, with a group-box frame drawn around it, and which can tie
    /// the enabled state of its other child controls to that checkbox.
    /// </summary>
    public class CheckedGroupBox : Panel {
        private bool autoChildControlsEnabling = true;
        private Color groupBoxColor = SystemColors.GrayText;
        private CheckBox checkBoxTitle;

        public CheckedGroupBox() {
            InitializeComponent();

            checkBoxTitle = new CheckBox();
            checkBoxTitle.Name = "checkBoxTitle";
            checkBoxTitle.Visible = true;
            checkBoxTitle.TextAlign = ContentAlignment.TopLeft;
            checkBoxTitle.CheckAlign = ContentAlignment.TopLeft;
            checkBoxTitle.AutoSize = true;
            checkBoxTitle.Top = 0;
            checkBoxTitle.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            // The title sits a little to the right of the frame's left edge, so the frame line
            // runs under it the way a GroupBox legend does.
            checkBoxTitle.Left = 13;
            checkBoxTitle.ForeColor = Color.FromArgb(0, 70, 213);
            Controls.Add(checkBoxTitle);

            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CheckedGroupBox_Layout);
        }          



        public bool AutoChildControlsEnabling {
            set {
                autoChildControlsEnabling = value;
            }

            get {
                return autoChildControlsEnabling;
            }
        }

        public Color GroupBoxColor {
            get {
                return groupBoxColor;
            }
            set {
                if (groupBoxColor != value) {
                    groupBoxColor = value;
                    // The frame is drawn in OnPaint, so a repaint shows the new colour.
                    Invalidate();
                }
            }
        }

        public bool Checked {
            set {
                checkBoxTitle.Checked = value;
            }
            get {
                return checkBoxTitle.Checked;
            }
        }

        public event EventHandler CheckedChanged;

        /// <summary>
        /// The children are updated before subscribers are notified, so handlers of CheckedChanged
        /// already see the new Enabled states.
        /// </summary>
        void checkBox_CheckedChanged(object sender, EventArgs e) {
            if (autoChildControlsEnabling) {
                doAutoChildControlsEnable();
            }
            if (CheckedChanged != null) {
                CheckedChanged(this, e);
            }

        }

        [Browsable(true)]
        public override string Text {
            set {
                checkBoxTitle.Text = value;
            }
            get {
                return checkBoxTitle.Text;
            }
        }

        private void DrawGroupBox(Graphics g) {
            // Draw a rectangle under the Title to simmulate a GroupBox
            // Find the state of the Virtual GroupBox
            System.Windows.Forms.VisualStyles.GroupBoxState state;
            // The frame is drawn greyed whenever the panel itself is disabled, regardless of the
            // checkbox.
            if (Enabled) {
                state = System.Windows.Forms.VisualStyles.GroupBoxState.Normal;
            } else {
                state = System.Windows.Forms.VisualStyles.GroupBoxState.Disabled;
            }

            // Create the virtual GroupBox (Since we cannot directly use the GroupBoxRenderer
            // because it cannot paint over a forms built-in controls (ie : Title), we create
            // a virtual GroupBox ignoring the top portion where the Title Legend is
            int topMargin = (checkBoxTitle.Height / 2) - 1;
            Rectangle checkBoxTitleRect = checkBoxTitle.Bounds;
            checkBoxTitleRect.X -= 3;
            checkBoxTitleRect.Width += 6;
            Rectangle virtualGroupBoxRect = new Rectangle(3, topMargin, Width - 3, Height - topMargin);

            // Cannot draw over the Legend or the Title, so we exclude anything that is in the Title.
            Region groupBoxClip = g.Clip;
            // The title area is clipped out so the frame line is not painted through the checkbox
            // text.
            groupBoxClip.Exclude(checkBoxTitleRect);
            g.Clip = groupBoxClip;

            // Finally draw the GroupBox frame in GroupBoxColor, greyed when the panel is disabled
            Color frameColor = (state == System.Windows.Forms.VisualStyles.GroupBoxState.Normal) ? groupBoxColor : SystemColors.GrayText;
            ControlPaint.DrawBorder(g, virtualGroupBoxRect, frameColor, ButtonBorderStyle.Solid);
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            // The frame is drawn before base.OnPaint raises Paint, so user Paint handlers draw
            // over it.
            DrawGroupBox(g);
            base.OnPaint(e);
        }

        /// <summary>
        /// Layout fires when controls are added, so newly added children pick up the current
        /// checkbox state.
        /// </summary>
        private void CheckedGroupBox_Layout(object sender, System.Windows.Forms.LayoutEventArgs e) {
            if (autoChildControlsEnabling) {
                doAutoChildControlsEnable();
            }
        }

        private void doAutoChildControlsEnable() {
            foreach (Control control in Controls) {
                // The title checkbox is skipped; disabling it would leave no way to check it
                // again.
                if (!Object.ReferenceEquals(control, checkBoxTitle)) {
                    control.Enabled = Checked;
                }
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.SuspendLayout();
            // CheckedGroupBox
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CheckedGroupBox_Layout);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
