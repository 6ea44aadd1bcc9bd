using System.ComponentModel;

namespace Miritix.Backup.App
{
    partial class ItemVirtualView
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components = new System.ComponentModel.Container();
            this.virtualTree = new Infralution.Controls.VirtualTree.VirtualTree();
            this.columnName = new Infralution.Controls.VirtualTree.Column();
            this.columnSize = new Infralution.Controls.VirtualTree.Column();
            this.columnFilterStatus = new Infralution.Controls.VirtualTree.Column();
            this.column4 = new Infralution.Controls.VirtualTree.Column();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // virtualTree
            // 
            this.virtualTree.AllowDrop = true;
            this.virtualTree.Columns.Add(this.columnName);
            this.virtualTree.Columns.Add(this.columnFilterStatus);
            this.virtualTree.Columns.Add(this.columnSize);
            this.virtualTree.Columns.Add(this.column4);
            this.virtualTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualTree.Location = new System.Drawing.Point(0, 27);
            this.virtualTree.Name = "virtualTree";
            this.virtualTree.Size = new System.Drawing.Size(384, 249);
            this.virtualTree.TabIndex = 0;
            // 
            // columnName
            // 
            this.columnName.Caption = null;
            this.columnName.Name = "columnName";
            // 
            // columnSize
            // 
            this.columnSize.Caption = null;
            this.columnSize.Name = "columnSize";
            // 
            // columnFilterStatus
            // 
            this.columnFilterStatus.Caption = null;
            this.columnFilterStatus.Name = "columnFilterStatus";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripSeparator1,
            this.toolStripButtonAbort});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(384, 27);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Image = global::Miritix.Backup.App.Properties.Resources.filter_16;
            this.toolStripSplitButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(83, 24);
            this.toolStripSplitButton1.Text = "3 filter(s)";
            // 
            // toolStripButtonAbort
            // 
            this.toolStripButtonAbort.Image = global::Miritix.Backup.App.Properties.Resources.stop2_16;
            this.toolStripButtonAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbort.Name = "toolStripButtonAbort";
            this.toolStripButtonAbort.Size = new System.Drawing.Size(54, 24);
            this.toolStripButtonAbort.Text = "Abort";
            // 
            // column4
            // 
            this.column4.Caption = null;
            this.column4.Name = "column4";
            // 
            // ItemVirtualView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.virtualTree);
            this.Controls.Add(this.toolStrip);
            this.Name = "ItemVirtualView";
            this.Size = new System.Drawing.Size(384, 276);
            ((System.ComponentModel.ISupportInitialize)(this.virtualTree)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infralution.Controls.VirtualTree.VirtualTree virtualTree;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbort;
        private Infralution.Controls.VirtualTree.Column columnName;
        private Infralution.Controls.VirtualTree.Column columnFilterStatus;
        private Infralution.Controls.VirtualTree.Column columnSize;
        private Infralution.Controls.VirtualTree.Column column4;
    }
}
