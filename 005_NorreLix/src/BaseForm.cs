/*
 * Builds the OK/Cancel footer that dialogs inherit: the constructor creates a bottom-docked bar
 * holding two right-docked button panels and makes the buttons the form's accept and cancel
 * buttons.
 */
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Dialog base with a bottom bar holding OK and Cancel buttons on the right; derived forms
    /// place, size and wire these protected controls in their own InitializeComponent.
    /// </summary>
    public class BaseForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Panel panelBottom;
        protected System.Windows.Forms.Panel panelOkButton;
        protected System.Windows.Forms.Panel panelCancelButton;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button btnCancel;

        public BaseForm()
        {
            InitializeComponent();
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
        /// The bar's 40-pixel height minus 8 pixels of top and bottom padding leaves 24, the
        /// buttons' height. Each 75-wide button sits in an 85-wide panel, which leaves a 10-pixel
        /// gap.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelOkButton = new System.Windows.Forms.Panel();
            this.panelCancelButton = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelOkButton);
            this.panelBottom.Controls.Add(this.panelCancelButton);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.panelBottom.Size = new System.Drawing.Size(284, 40);
            this.panelBottom.TabIndex = 500;
            // 
            // panelOkButton
            // 
            this.panelOkButton.Controls.Add(this.btnOk);
            this.panelOkButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOkButton.Name = "panelOkButton";
            this.panelOkButton.Size = new System.Drawing.Size(85, 24);
            this.panelOkButton.TabIndex = 0;
            // 
            // panelCancelButton
            // 
            this.panelCancelButton.Controls.Add(this.btnCancel);
            this.panelCancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCancelButton.Name = "panelCancelButton";
            this.panelCancelButton.Size = new System.Drawing.Size(85, 24);
            this.panelCancelButton.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // BaseForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelBottom);
            this.Name = "BaseForm";
            this.panelOkButton.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
