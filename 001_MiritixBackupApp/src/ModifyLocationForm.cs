/*
 * Shows a single wizard step inside a fixed-size dialog. When the form loads, the assigned Step is
 * placed in the content panel at its top-left corner and sized to fill it. The step's description
 * is also copied into the group box above. If Step is still null at load, the dialog shows only
 * the placeholder "desc" text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TSWizards;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public class ModifyLocationForm : NorreLix.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelContent;
        private NorreLix.DivideLine divideLine1;
        private System.Windows.Forms.GroupBox groupBoxDesc;
        private System.Windows.Forms.Panel panelDesc;
        private System.Windows.Forms.Label labelDescription;

        /// <summary>
        /// Read only once, in the load handler, so it must be set before the form is shown;
        /// assigning it later changes nothing on screen.
        /// </summary>
        public BaseStep Step;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelContent = new System.Windows.Forms.Panel();
            this.groupBoxDesc = new System.Windows.Forms.GroupBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.divideLine1 = new NorreLix.DivideLine();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.panelBottom.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.groupBoxDesc.SuspendLayout();
            this.panelDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(8, 524);
            this.panelBottom.Size = new System.Drawing.Size(768, 40);
            this.panelBottom.TabIndex = 500;
            // 
            // btnOk
            // 
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 501;
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 502;
            // 
            // panelCancelButton
            // 
            this.panelCancelButton.Location = new System.Drawing.Point(683, 8);
            this.panelCancelButton.Size = new System.Drawing.Size(85, 24);
            // 
            // panelOkButton
            // 
            this.panelOkButton.Location = new System.Drawing.Point(598, 8);
            this.panelOkButton.Size = new System.Drawing.Size(85, 24);
            // 
            // panelContent
            // 
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(8, 79);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(768, 445);
            this.panelContent.TabIndex = 10;
            this.panelContent.Paint += new System.Windows.Forms.PaintEventHandler(this.panelContent_Paint);
            // 
            // groupBoxDesc
            // 
            this.groupBoxDesc.Controls.Add(this.labelDescription);
            this.groupBoxDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDesc.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDesc.Name = "groupBoxDesc";
            this.groupBoxDesc.Size = new System.Drawing.Size(768, 60);
            this.groupBoxDesc.TabIndex = 0;
            this.groupBoxDesc.TabStop = false;
            this.groupBoxDesc.Text = "Description";
            this.groupBoxDesc.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(16, 20);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(30, 13);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "desc";
            // 
            // divideLine1
            // 
            this.divideLine1.Direction = NorreLix.DivideLineDirection.Horizontal;
            this.divideLine1.Location = new System.Drawing.Point(0, 250);
            this.divideLine1.Name = "divideLine1";
            this.divideLine1.Size = new System.Drawing.Size(566, 23);
            this.divideLine1.TabIndex = 0;
            this.divideLine1.Text = "divideLine1";
            // 
            // panelDesc
            // 
            this.panelDesc.Controls.Add(this.groupBoxDesc);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(8, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(768, 79);
            this.panelDesc.TabIndex = 3;
            // 
            // ModifyLocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelDesc);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyLocationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Location";
            this.Load += new System.EventHandler(this.ModifyLocation_Load);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.panelDesc, 0);
            this.Controls.SetChildIndex(this.panelContent, 0);
            this.panelBottom.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelOkButton.ResumeLayout(false);
            this.groupBoxDesc.ResumeLayout(false);
            this.groupBoxDesc.PerformLayout();
            this.panelDesc.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        

        public ModifyLocationForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void ModifyLocation_Load(object sender, System.EventArgs e)
        {
            if (this.Step != null)
            {
                panelContent.Controls.Add(Step);
                Step.Left   = 0;
                Step.Top    = 0;
                // The size is copied once, from the content panel's client area at load time.
                Step.Size   = panelContent.ClientSize;
                labelDescription.Text   = Step.StepDescription;
            }
        }

        private void panelContent_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {

        }
        


    }
}
