namespace Miritix.Backup.App
{
	partial class ItemView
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

		#region Windows Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemView));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Table1");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Table2"}, -1, System.Drawing.SystemColors.GradientActiveCaption, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Table1"}, -1, System.Drawing.Color.Red, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("AB_ACCT");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("AB_VOUCH");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("AB_PAYMENT");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("AB_CUSTS");
            this.imageListFilter = new System.Windows.Forms.ImageList(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.toolBarNav = new System.Windows.Forms.ToolBar();
            this.toolBarButtonBack = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonNewFolder = new System.Windows.Forms.ToolBarButton();
            this.toolBarViewFilter = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.comboBoxCurrentFolder = new System.Windows.Forms.ComboBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.btnAddTable = new System.Windows.Forms.Button();
            this.listViewItems = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.imageList16x16 = new System.Windows.Forms.ImageList(this.components);
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListFilter
            // 
            this.imageListFilter.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFilter.ImageStream")));
            this.imageListFilter.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFilter.Images.SetKeyName(0, "all_items.bmp");
            this.imageListFilter.Images.SetKeyName(1, "filtered_items.bmp");
            this.imageListFilter.Images.SetKeyName(2, "nonselected_items.bmp");
            this.imageListFilter.Images.SetKeyName(3, "selected_items.bmp");
            this.imageListFilter.Images.SetKeyName(4, "delete.bmp");
            this.imageListFilter.Images.SetKeyName(5, "add.bmp");
            this.imageListFilter.Images.SetKeyName(6, "back_items.bmp");
            this.imageListFilter.Images.SetKeyName(7, "folder_open.png");
            this.imageListFilter.Images.SetKeyName(8, "folder_close.png");
            this.imageListFilter.Images.SetKeyName(9, "refresh.png");
            this.imageListFilter.Images.SetKeyName(10, "table.png");
            this.imageListFilter.Images.SetKeyName(11, "job_new.png");
            this.imageListFilter.Images.SetKeyName(12, "tag_blue.png");
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.toolBarNav);
            this.panelTop.Controls.Add(this.toolBarViewFilter);
            this.panelTop.Controls.Add(this.comboBoxCurrentFolder);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(549, 51);
            this.panelTop.TabIndex = 0;
            this.panelTop.SizeChanged += new System.EventHandler(this.panelTop_SizeChanged);
            // 
            // toolBarNav
            // 
            this.toolBarNav.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarNav.AutoSize = false;
            this.toolBarNav.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonBack,
            this.toolBarButton11,
            this.toolBarButtonNewFolder});
            this.toolBarNav.Divider = false;
            this.toolBarNav.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarNav.DropDownArrows = true;
            this.toolBarNav.ImageList = this.imageListFilter;
            this.toolBarNav.Location = new System.Drawing.Point(156, 3);
            this.toolBarNav.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarNav.Name = "toolBarNav";
            this.toolBarNav.ShowToolTips = true;
            this.toolBarNav.Size = new System.Drawing.Size(83, 20);
            this.toolBarNav.TabIndex = 201;
            this.toolBarNav.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarNav.Wrappable = false;
            this.toolBarNav.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarNav_ButtonClick);
            // 
            // toolBarButtonBack
            // 
            this.toolBarButtonBack.ImageIndex = 6;
            this.toolBarButtonBack.Name = "toolBarButtonBack";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Enabled = false;
            this.toolBarButton11.Name = "toolBarButton11";
            // 
            // toolBarButtonNewFolder
            // 
            this.toolBarButtonNewFolder.ImageIndex = 5;
            this.toolBarButtonNewFolder.Name = "toolBarButtonNewFolder";
            // 
            // toolBarViewFilter
            // 
            this.toolBarViewFilter.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarViewFilter.AutoSize = false;
            this.toolBarViewFilter.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4,
            this.toolBarButton5});
            this.toolBarViewFilter.Divider = false;
            this.toolBarViewFilter.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarViewFilter.DropDownArrows = true;
            this.toolBarViewFilter.ImageList = this.imageListFilter;
            this.toolBarViewFilter.Location = new System.Drawing.Point(239, 3);
            this.toolBarViewFilter.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarViewFilter.Name = "toolBarViewFilter";
            this.toolBarViewFilter.ShowToolTips = true;
            this.toolBarViewFilter.Size = new System.Drawing.Size(185, 20);
            this.toolBarViewFilter.TabIndex = 200;
            this.toolBarViewFilter.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarViewFilter.Wrappable = false;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 0;
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Pushed = true;
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.ImageIndex = 3;
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.ImageIndex = 2;
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 12;
            this.toolBarButton5.Name = "toolBarButton5";
            this.toolBarButton5.Text = "2 filter(s) installed";
            // 
            // comboBoxCurrentFolder
            // 
            this.comboBoxCurrentFolder.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboBoxCurrentFolder.FormattingEnabled = true;
            this.comboBoxCurrentFolder.Location = new System.Drawing.Point(0, 0);
            this.comboBoxCurrentFolder.Name = "comboBoxCurrentFolder";
            this.comboBoxCurrentFolder.Size = new System.Drawing.Size(153, 21);
            this.comboBoxCurrentFolder.TabIndex = 198;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBoxSelectAll);
            this.panelBottom.Controls.Add(this.btnAddTable);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(3, 337);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(549, 25);
            this.panelBottom.TabIndex = 2;
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(0, 0);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(70, 25);
            this.checkBoxSelectAll.TabIndex = 202;
            this.checkBoxSelectAll.Text = "Select All";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            // 
            // btnAddTable
            // 
            this.btnAddTable.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddTable.Location = new System.Drawing.Point(442, 0);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Size = new System.Drawing.Size(107, 25);
            this.btnAddTable.TabIndex = 201;
            this.btnAddTable.Text = "Add Table/Object";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Visible = false;
            // 
            // listViewItems
            // 
            this.listViewItems.CheckBoxes = true;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderStatus});
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            listViewItem5.StateImageIndex = 0;
            listViewItem6.StateImageIndex = 0;
            listViewItem7.StateImageIndex = 0;
            this.listViewItems.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7});
            this.listViewItems.Location = new System.Drawing.Point(3, 54);
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new System.Drawing.Size(549, 283);
            this.listViewItems.SmallImageList = this.imageList16x16;
            this.listViewItems.TabIndex = 199;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.DoubleClick += new System.EventHandler(this.listViewItems_DoubleClick);
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 227;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 182;
            // 
            // imageList16x16
            // 
            this.imageList16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16x16.ImageStream")));
            this.imageList16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList16x16.Images.SetKeyName(0, "x_red.png");
            this.imageList16x16.Images.SetKeyName(1, "arrow_dropdown.png");
            this.imageList16x16.Images.SetKeyName(2, "arrow_dropdown_green.png");
            this.imageList16x16.Images.SetKeyName(3, "arrow_dropdown_yellow.png");
            this.imageList16x16.Images.SetKeyName(4, "miritix_logo_100x40.png");
            this.imageList16x16.Images.SetKeyName(5, "folder_close.png");
            this.imageList16x16.Images.SetKeyName(6, "folder_close_pause.png");
            this.imageList16x16.Images.SetKeyName(7, "folder_close_play.png");
            this.imageList16x16.Images.SetKeyName(8, "folder_close_stop.png");
            this.imageList16x16.Images.SetKeyName(9, "folder_open.png");
            this.imageList16x16.Images.SetKeyName(10, "folder_open_pause.png");
            this.imageList16x16.Images.SetKeyName(11, "folder_open_play.png");
            this.imageList16x16.Images.SetKeyName(12, "folder_open_stop.png");
            this.imageList16x16.Images.SetKeyName(13, "Image1.bmp");
            this.imageList16x16.Images.SetKeyName(14, "job_new.png");
            this.imageList16x16.Images.SetKeyName(15, "locations.png");
            this.imageList16x16.Images.SetKeyName(16, "pause.png");
            this.imageList16x16.Images.SetKeyName(17, "refresh.png");
            this.imageList16x16.Images.SetKeyName(18, "start.png");
            this.imageList16x16.Images.SetKeyName(19, "stop.png");
            this.imageList16x16.Images.SetKeyName(20, "table.png");
            this.imageList16x16.Images.SetKeyName(21, "table_ban.png");
            this.imageList16x16.Images.SetKeyName(22, "table_ban_checked.png");
            this.imageList16x16.Images.SetKeyName(23, "table_ban_empty_status.png");
            this.imageList16x16.Images.SetKeyName(24, "table_ban_processing.png");
            this.imageList16x16.Images.SetKeyName(25, "table_ban_queued.png");
            this.imageList16x16.Images.SetKeyName(26, "table_checked.png");
            this.imageList16x16.Images.SetKeyName(27, "table_processed.png");
            this.imageList16x16.Images.SetKeyName(28, "table_processing.png");
            this.imageList16x16.Images.SetKeyName(29, "table_queued.png");
            this.imageList16x16.Images.SetKeyName(30, "templates.png");
            this.imageList16x16.Images.SetKeyName(31, "x1.png");
            this.imageList16x16.Images.SetKeyName(32, "x.png");
            // 
            // ItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewItems);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "ItemView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(555, 365);
            this.Load += new System.EventHandler(this.ItemView_Load);
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ImageList imageListFilter;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ComboBox comboBoxCurrentFolder;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Button btnAddTable;
        private System.Windows.Forms.ListView listViewItems;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ToolBar toolBarViewFilter;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBar toolBarNav;
        private System.Windows.Forms.ToolBarButton toolBarButtonBack;
        private System.Windows.Forms.ToolBarButton toolBarButtonNewFolder;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.ImageList imageList16x16;
    }
}
