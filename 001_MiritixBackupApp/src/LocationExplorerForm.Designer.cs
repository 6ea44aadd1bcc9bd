namespace Miritix.Backup.App
{
    partial class LocationExplorerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationExplorerForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonHideUncheckedItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHideCheckedItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHideExcludedItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHideIncludedItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.locationExplorerView = new Miritix.Backup.App.LocationExplorerView();
            this.panelBottom.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(8, 525);
            this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelBottom.Size = new System.Drawing.Size(776, 33);
            // 
            // btnOk
            // 
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelCancelButton
            // 
            this.panelCancelButton.Location = new System.Drawing.Point(691, 8);
            this.panelCancelButton.Size = new System.Drawing.Size(85, 25);
            // 
            // panelOkButton
            // 
            this.panelOkButton.Location = new System.Drawing.Point(606, 8);
            this.panelOkButton.Size = new System.Drawing.Size(85, 25);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConnect,
            this.toolStripButtonAbort,
            this.toolStripSeparator1,
            this.toolStripButtonFilter,
            this.toolStripSeparator2,
            this.toolStripButtonHideUncheckedItems,
            this.toolStripButtonHideCheckedItems,
            this.toolStripButtonHideExcludedItems,
            this.toolStripButtonHideIncludedItems,
            this.toolStripSeparator3,
            this.toolStripSeparator4,
            this.toolStripButtonDelete});
            this.toolStrip.Location = new System.Drawing.Point(8, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0, 4, 1, 4);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(776, 31);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.Image = global::Miritix.Backup.App.Properties.Resources.connect_16;
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(72, 20);
            this.toolStripButtonConnect.Text = "Connect";
            this.toolStripButtonConnect.Visible = false;
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // toolStripButtonAbort
            // 
            this.toolStripButtonAbort.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAbort.Image = global::Miritix.Backup.App.Properties.Resources.stop;
            this.toolStripButtonAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbort.Name = "toolStripButtonAbort";
            this.toolStripButtonAbort.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonAbort.Size = new System.Drawing.Size(61, 20);
            this.toolStripButtonAbort.Text = "Abort";
            this.toolStripButtonAbort.Visible = false;
            this.toolStripButtonAbort.Click += new System.EventHandler(this.toolStripButtonDisconnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            this.toolStripSeparator1.Visible = false;
            // 
            // toolStripButtonFilter
            // 
            this.toolStripButtonFilter.Image = global::Miritix.Backup.App.Properties.Resources.filter_16;
            this.toolStripButtonFilter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFilter.Name = "toolStripButtonFilter";
            this.toolStripButtonFilter.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonFilter.Size = new System.Drawing.Size(85, 20);
            this.toolStripButtonFilter.Text = "{0} filter(s)";
            this.toolStripButtonFilter.Click += new System.EventHandler(this.toolStripButtonFilter_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            this.toolStripSeparator2.Visible = false;
            // 
            // toolStripButtonHideUncheckedItems
            // 
            this.toolStripButtonHideUncheckedItems.CheckOnClick = true;
            this.toolStripButtonHideUncheckedItems.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHideUncheckedItems.Image")));
            this.toolStripButtonHideUncheckedItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHideUncheckedItems.Name = "toolStripButtonHideUncheckedItems";
            this.toolStripButtonHideUncheckedItems.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonHideUncheckedItems.Size = new System.Drawing.Size(117, 20);
            this.toolStripButtonHideUncheckedItems.Text = "Hide unchecked";
            this.toolStripButtonHideUncheckedItems.Visible = false;
            // 
            // toolStripButtonHideCheckedItems
            // 
            this.toolStripButtonHideCheckedItems.CheckOnClick = true;
            this.toolStripButtonHideCheckedItems.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHideCheckedItems.Image")));
            this.toolStripButtonHideCheckedItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHideCheckedItems.Name = "toolStripButtonHideCheckedItems";
            this.toolStripButtonHideCheckedItems.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonHideCheckedItems.Size = new System.Drawing.Size(103, 20);
            this.toolStripButtonHideCheckedItems.Text = "Hide checked";
            this.toolStripButtonHideCheckedItems.Visible = false;
            // 
            // toolStripButtonHideExcludedItems
            // 
            this.toolStripButtonHideExcludedItems.CheckOnClick = true;
            this.toolStripButtonHideExcludedItems.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHideExcludedItems.Image")));
            this.toolStripButtonHideExcludedItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHideExcludedItems.Name = "toolStripButtonHideExcludedItems";
            this.toolStripButtonHideExcludedItems.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonHideExcludedItems.Size = new System.Drawing.Size(106, 20);
            this.toolStripButtonHideExcludedItems.Text = "Hide Excluded";
            this.toolStripButtonHideExcludedItems.Visible = false;
            // 
            // toolStripButtonHideIncludedItems
            // 
            this.toolStripButtonHideIncludedItems.CheckOnClick = true;
            this.toolStripButtonHideIncludedItems.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHideIncludedItems.Image")));
            this.toolStripButtonHideIncludedItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHideIncludedItems.Name = "toolStripButtonHideIncludedItems";
            this.toolStripButtonHideIncludedItems.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripButtonHideIncludedItems.Size = new System.Drawing.Size(105, 20);
            this.toolStripButtonHideIncludedItems.Text = "Hide Included";
            this.toolStripButtonHideIncludedItems.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            this.toolStripSeparator3.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            this.toolStripSeparator4.Visible = false;
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = global::Miritix.Backup.App.Properties.Resources.delete_16;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // locationExplorerView
            // 
            this.locationExplorerView.CheckedItems = new string[0];
            this.locationExplorerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationExplorerView.EnableActionColumn = false;
            this.locationExplorerView.EnableCheckSelection = false;
            this.locationExplorerView.EnableFilter = false;
            this.locationExplorerView.Filters = null;
            this.locationExplorerView.Location = new System.Drawing.Point(8, 31);
            this.locationExplorerView.LocationData = null;
            this.locationExplorerView.Name = "locationExplorerView";
            this.locationExplorerView.SelectedItem = null;
            this.locationExplorerView.Size = new System.Drawing.Size(776, 494);
            this.locationExplorerView.TabIndex = 2;
            this.locationExplorerView.UncheckedItems = new string[0];
            this.locationExplorerView.SelectedItemChanged += new System.EventHandler(this.locationExplorerView_SelectedItemChanged);
            // 
            // LocationExplorerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.locationExplorerView);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LocationExplorerForm";
            this.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Location Explorer";
            this.Load += new System.EventHandler(this.LocationExplorerForm_Load);
            this.Controls.SetChildIndex(this.toolStrip, 0);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.locationExplorerView, 0);
            this.panelBottom.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelOkButton.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbort;
        private LocationExplorerView locationExplorerView;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonHideExcludedItems;
        private System.Windows.Forms.ToolStripButton toolStripButtonHideIncludedItems;
        private System.Windows.Forms.ToolStripButton toolStripButtonHideCheckedItems;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonHideUncheckedItems;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
    }
}
