using NorreLix;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    partial class BaseLocationPage
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxReadOnly = new System.Windows.Forms.CheckBox();
            this.groupBoxLocationName = new System.Windows.Forms.GroupBox();
            this.nameControl1 = new NorreLix.NameControl();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxLocationName.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxReadOnly);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 305);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(510, 145);
            this.groupBoxOptions.TabIndex = 100;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // checkBoxReadOnly
            // 
            this.checkBoxReadOnly.AutoSize = true;
            this.checkBoxReadOnly.Location = new System.Drawing.Point(9, 21);
            this.checkBoxReadOnly.Name = "checkBoxReadOnly";
            this.checkBoxReadOnly.Size = new System.Drawing.Size(320, 17);
            this.checkBoxReadOnly.TabIndex = 101;
            this.checkBoxReadOnly.Text = "Read-only (If checked, data on this location won\'t be modified)";
            this.checkBoxReadOnly.UseVisualStyleBackColor = true;
            // 
            // groupBoxLocationName
            // 
            this.groupBoxLocationName.Controls.Add(this.nameControl1);
            this.groupBoxLocationName.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLocationName.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLocationName.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocationName.Name = "groupBoxLocationName";
            this.groupBoxLocationName.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocationName.Size = new System.Drawing.Size(510, 63);
            this.groupBoxLocationName.TabIndex = 10;
            this.groupBoxLocationName.TabStop = false;
            this.groupBoxLocationName.Text = "Name";
            // 
            // nameControl1
            // 
            this.nameControl1.BackColor = System.Drawing.Color.Transparent;
            this.nameControl1.CheckBoxChecked = false;
            this.nameControl1.CheckBoxText = "Customize Name";
            this.nameControl1.CheckBoxVisible = true;
            this.nameControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameControl1.HeaderText = "Header";
            this.nameControl1.HeaderVisible = false;
            this.nameControl1.Location = new System.Drawing.Point(0, 13);
            this.nameControl1.Margin = new System.Windows.Forms.Padding(0);
            this.nameControl1.Name = "nameControl1";
            this.nameControl1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.nameControl1.Size = new System.Drawing.Size(510, 50);
            this.nameControl1.TabIndex = 10;
            this.nameControl1.CheckedChanged += new System.EventHandler(this.nameControl1_CheckedChanged);
            // 
            // BaseLocationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.groupBoxLocationName);
            this.Name = "BaseLocationPage";
            this.Size = new System.Drawing.Size(510, 450);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxLocationName.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        protected System.Windows.Forms.GroupBox groupBoxOptions;
        protected System.Windows.Forms.GroupBox groupBoxLocationName;
        protected NameControl nameControl1;
        private System.Windows.Forms.CheckBox checkBoxReadOnly;

    }
}
