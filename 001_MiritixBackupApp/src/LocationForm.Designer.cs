namespace Miritix.Backup.App
{
    partial class LocationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationForm));
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBoxDescription = new System.Windows.Forms.GroupBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.locationView = new Miritix.Backup.App.LocationView();
            this.panelBottom.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.groupBoxDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(8, 524);
            this.panelBottom.Size = new System.Drawing.Size(768, 40);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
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
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBoxDescription);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(8, 8);
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.panelTop.Size = new System.Drawing.Size(768, 100);
            this.panelTop.TabIndex = 33;
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Controls.Add(this.labelDescription);
            this.groupBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDescription.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(768, 92);
            this.groupBoxDescription.TabIndex = 32;
            this.groupBoxDescription.TabStop = false;
            this.groupBoxDescription.Text = "Description";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(13, 24);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(425, 43);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Locations can be used as source or target in various jobs.  Miritix Backup support" +
                "s many different types of locations to give users great flexibilities.";
            // 
            // locationView
            // 
            this.locationView.BackColor = System.Drawing.Color.Transparent;
            this.locationView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationView.DoModifyButtonClickWhenDoubleClick = true;
            this.locationView.Location = new System.Drawing.Point(8, 108);
            this.locationView.Name = "locationView";
            this.locationView.SelectedData = null;
            this.locationView.Size = new System.Drawing.Size(768, 416);
            this.locationView.TabIndex = 32;
            this.locationView.SelectedDataChanged += new System.EventHandler(this.locationView_SelectedDataChanged);
            this.locationView.SelectedDataDoubleClick += new System.EventHandler(this.locationView_SelectedDataDoubleClick);
            // 
            // LocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.locationView);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocationForm";
            this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Locations";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LocationForm_FormClosed);
            this.Shown += new System.EventHandler(this.LocationForm_Shown);
            this.Load += new System.EventHandler(this.LocationForm_Load);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.locationView, 0);
            this.panelBottom.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelOkButton.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.groupBoxDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.GroupBox groupBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private LocationView locationView;

    }
}
