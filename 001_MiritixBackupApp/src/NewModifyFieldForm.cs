using System;
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Edits a user-defined field's name and value; FieldData is written only on OK. A field's
    /// name identifies it, so it can be typed only for a new field.
    /// </summary>
    public class NewModifyFieldForm : BaseForm
    {
        private Label labelName;
        private TextBox textBoxName;
        private Label labelValue;
        private TextBox textBoxValue;

        public NewModifyFieldFormMode Mode;
        public StaticFieldData FieldData;

        public NewModifyFieldForm()
        {
            InitializeComponent();
        }

        private void NewModifyFieldForm_Load(object sender, EventArgs e)
        {
            this.Text = (Mode == NewModifyFieldFormMode.New) ? "New Field" : "Modify Field";
            // In Modify mode the name is read-only, because it identifies the field.
            this.textBoxName.ReadOnly = (Mode == NewModifyFieldFormMode.Modify);
            // FieldData must be set before Load.
            this.textBoxName.Text = FieldData.Name;
            this.textBoxValue.Text = FieldData.Value;
        }

        private void NewModifyFieldForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            // A name of only whitespace is refused and the dialog stays open. The name is stored
            // trimmed, and the value is stored as typed.
            if (this.textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Field name cannot be empty.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            FieldData.Name = this.textBoxName.Text.Trim();
            FieldData.Value = this.textBoxValue.Text;
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelValue = new Label();
            this.textBoxValue = new TextBox();
            this.SuspendLayout();
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Text = "Name";
            this.textBoxName.Location = new System.Drawing.Point(60, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(300, 20);
            this.textBoxName.TabIndex = 0;
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(12, 41);
            this.labelValue.Text = "Value";
            this.textBoxValue.Location = new System.Drawing.Point(60, 38);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(300, 20);
            this.textBoxValue.TabIndex = 1;
            this.panelBottom.Padding = new Padding(8);
            this.ClientSize = new System.Drawing.Size(372, 110);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.textBoxValue);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewModifyFieldForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.NewModifyFieldForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.NewModifyFieldForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
