/*
 * Composite control that shows a bold label docked on the left with a horizontal DivideLine
 * filling the remaining width. LabelText reads and writes the label's Text directly.
 */
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Section title: a label followed by a divide line running to the right edge.
    /// </summary>
    public class GroupLabel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelText;
        private DivideLine divideLine;

        public GroupLabel()
        {
            InitializeComponent();
            // Allows the control's BackColor to be set to a transparent colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public string LabelText
        {
            get { return this.labelText.Text; }
            set { this.labelText.Text = value; }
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
        /// Adding divideLine before labelText matters: WinForms docks the last-added control first,
        /// so the label claims its width on the left and the Fill line takes what is left. The bold
        /// font is derived from the control's Font at construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.divideLine = new DivideLine();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelText.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelText.Name = "labelText";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // divideLine
            // 
            this.divideLine.Direction = DivideLineDirection.Horizontal;
            this.divideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.divideLine.Name = "divideLine";
            // 
            // GroupLabel
            // 
            this.Controls.Add(this.divideLine);
            this.Controls.Add(this.labelText);
            this.Name = "GroupLabel";
            this.Size = new System.Drawing.Size(300, 18);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
