/*
 * A WinForms user control that shows a location's backup items as a checkable tree, which an
 * ItemWalker builds a piece at a time through events. ReloadTreeView disables the controls, raises
 * OnReloadStart, pulls filters through RetrieveFiltersProc, rebuilds the Fullname-to-node lookup,
 * then starts the walker. The walker's add events create nodes and its connect, abort and error
 * events rewrite the root node's text; its end-walk event runs ReloadTreeViewEnd, which re-enables
 * the controls, reapplies Select All and raises OnReloadEnd. Checked items live in
 * dictSelectedItemLookup, keyed by Fullname, so a check survives reloads. Load must run before any
 * reload, since it creates that lookup, and LocationData must be set before a non-refresh reload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.ComponentModel;


using Miritix.Backup.Core;
using Infralution.Controls.VirtualTree;


namespace Miritix.Backup.App
{
    // --- event handlers ---
    public delegate void ItemTreeViewReloadHandler(object sender);
    /// <summary>
    /// Receives the walker's error message; when no handler is attached, walker_OnError throws
    /// instead.
    /// </summary>
    public delegate void ItemTreeViewErrorHandler(object sender, string message); 
    public delegate void ItemTreeViewAbortHandler(object sender);

    /// <summary>
    /// Invoked by the filters toolbar button with no null check, so the host must assign it before
    /// that button can be clicked.
    /// </summary>
    public delegate void ItemTreeViewLaunchFilterFormProc();

    /// <summary>
    /// Called at the start of each reload when assigned; a null return is counted as zero filters.
    /// </summary>
    public delegate Filter[] ItemTreeViewRetrieveFiltersProc();

    /// <summary>
    /// Queried right after the filter form callback returns; true triggers a refresh reload. Like
    /// the form callback, it must be assigned before the filters button is used.
    /// </summary>
    public delegate bool ItemTreeViewIsFiltersChanged();



    public class ItemTreeView : System.Windows.Forms.UserControl
    {



        /// <summary>
        /// Suffixes shown in parentheses after a node's text while the walker works, e.g. "Root
        /// (connecting...)".
        /// </summary>
        public const string INIT_MSG = "initializing...";
        public const string CONNECTING_MSG = "connecting...";
        public const string DISCONNECTING_MSG = "disconnecting...";
        public const string ABORTED_MSG = "Aborted";
        public const string ABORTING_MSG = "Aborting";
        public const string ABORT_MSG = "Abort";
        /// <summary>
        /// Formatted with the filter count, e.g. 3 filters give "3 filters installed"; null filters
        /// give "0 filters installed".
        /// </summary>
        public const string FILTER_INSTALLED_MSG = "{0} filters installed";
        public const string ERROR_OCCURED_MSG = "ERROR";



        /// <summary>
        /// Both defaults are overwritten whenever a non-null LocationData is assigned.
        /// </summary>
        private Boolean showFolderOnly = true;
        private int maxLevel = 2;
        private System.ComponentModel.IContainer components;
        private ImageList imageListFilter;
        private ImageList imageList16x16;
        private ToolBar toolBarViewFilter;
        private TreeView treeViewItems;
        private Panel panelBottom;
        private CheckBox checkBoxSelectAll;
        private Label labelMaxDisplayTreeLevel;
        private NumericUpDown numericUpDownMaxTreeLevel;
        private CheckBox checkBoxShowFoldersOnly;
        /// <summary>
        /// Replaced on every reload; Abort forwards to whichever walker is current.
        /// </summary>
        ItemWalker walker = null;
        /// <summary>
        /// Kept across refresh reloads; only a non-refresh reload creates a new one from
        /// locationData.
        /// </summary>
        Item RootItem = null;
        Filter[] Filters = null;
        /// <summary>
        /// Set by the Show All and Show Selected toolbar buttons and read by ShouldItemVisible.
        /// </summary>
        ItemTreeViewItemVisibleType ItemVisibleType;
        /// <summary>
        /// Holds every node created in the current reload, hidden ones included, so child events
        /// can always find their parent. Add throws on a second node with the same Fullname.
        /// </summary>
        Dictionary<String, TreeNode> dictTreeNodeLookup;
        /// <summary>
        /// Outlives reloads. Entries seeded from InitialSelectedItems have null values, so only the
        /// keys can be relied on.
        /// </summary>
        Dictionary<String, Item> dictSelectedItemLookup;
        /// <summary>
        /// Filled by DoFilter, and recreated only when a reload runs with RetrieveFiltersProc
        /// assigned.
        /// </summary>
        Dictionary<String, Item> dictExcludeItemLookup;
        Dictionary<String, Item> dictIncludeItemLookup;
        Dictionary<String, int> dictShellImageIndexLookup = new Dictionary<String, int>();
        /// <summary>
        /// Backing delegates for the explicit event accessors below.
        /// </summary>
        ItemTreeViewReloadHandler reloadStartHandler;
        ItemTreeViewReloadHandler reloadEndHandler;
        ItemTreeViewErrorHandler errorHandler;
        ItemTreeViewAbortHandler abortedHandler;






        private ToolBarButton toolBarButtonAbort;
        private ToolBarButton toolBarButtonShowSelected;
        private ToolBarButton toolBarButtonShowAll;
        private ToolBarButton toolBarButtonFilters;

        public ItemTreeViewLaunchFilterFormProc LaunchFilterFormProc;
        public ItemTreeViewRetrieveFiltersProc RetrieveFiltersProc;
        public ItemTreeViewIsFiltersChanged IsFiltersChanged;




        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemTreeView));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node1");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node2");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("/Backup", 5, 5, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("/Tmp");
            this.imageListFilter = new System.Windows.Forms.ImageList(this.components);
            this.imageList16x16 = new System.Windows.Forms.ImageList(this.components);
            this.toolBarViewFilter = new System.Windows.Forms.ToolBar();
            this.toolBarButtonShowAll = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonShowSelected = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFilters = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAbort = new System.Windows.Forms.ToolBarButton();
            this.treeViewItems = new System.Windows.Forms.TreeView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.checkBoxShowFoldersOnly = new System.Windows.Forms.CheckBox();
            this.labelMaxDisplayTreeLevel = new System.Windows.Forms.Label();
            this.numericUpDownMaxTreeLevel = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTreeLevel)).BeginInit();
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
            // toolBarViewFilter
            // 
            this.toolBarViewFilter.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarViewFilter.AutoSize = false;
            this.toolBarViewFilter.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonShowAll,
            this.toolBarButtonShowSelected,
            this.toolBarButtonFilters,
            this.toolBarButtonAbort});
            this.toolBarViewFilter.Divider = false;
            this.toolBarViewFilter.DropDownArrows = true;
            this.toolBarViewFilter.ImageList = this.imageListFilter;
            this.toolBarViewFilter.Location = new System.Drawing.Point(3, 3);
            this.toolBarViewFilter.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarViewFilter.Name = "toolBarViewFilter";
            this.toolBarViewFilter.ShowToolTips = true;
            this.toolBarViewFilter.Size = new System.Drawing.Size(542, 20);
            this.toolBarViewFilter.TabIndex = 201;
            this.toolBarViewFilter.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarViewFilter.Wrappable = false;
            this.toolBarViewFilter.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarViewFilter_ButtonClick);
            // 
            // toolBarButtonShowAll
            // 
            this.toolBarButtonShowAll.Enabled = false;
            this.toolBarButtonShowAll.ImageIndex = 0;
            this.toolBarButtonShowAll.Name = "toolBarButtonShowAll";
            this.toolBarButtonShowAll.Pushed = true;
            this.toolBarButtonShowAll.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // toolBarButtonShowSelected
            // 
            this.toolBarButtonShowSelected.Enabled = false;
            this.toolBarButtonShowSelected.ImageIndex = 3;
            this.toolBarButtonShowSelected.Name = "toolBarButtonShowSelected";
            this.toolBarButtonShowSelected.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            // 
            // toolBarButtonFilters
            // 
            this.toolBarButtonFilters.Enabled = false;
            this.toolBarButtonFilters.ImageIndex = 12;
            this.toolBarButtonFilters.Name = "toolBarButtonFilters";
            this.toolBarButtonFilters.Text = "3 Installed Filters";
            // 
            // toolBarButtonAbort
            // 
            this.toolBarButtonAbort.Enabled = false;
            this.toolBarButtonAbort.ImageIndex = 4;
            this.toolBarButtonAbort.Name = "toolBarButtonAbort";
            this.toolBarButtonAbort.Text = ABORT_MSG;
            // 
            // treeViewItems
            // 
            this.treeViewItems.CheckBoxes = true;
            this.treeViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewItems.ImageIndex = 0;
            this.treeViewItems.ImageList = this.imageList16x16;
            this.treeViewItems.Location = new System.Drawing.Point(3, 23);
            this.treeViewItems.Name = "treeViewItems";
            treeNode1.Name = "Node1";
            treeNode1.Text = "Node1";
            treeNode2.Name = "Node2";
            treeNode2.Text = "Node2";
            treeNode3.Checked = true;
            treeNode3.ImageIndex = 5;
            treeNode3.Name = "Node0";
            treeNode3.SelectedImageIndex = 5;
            treeNode3.Text = "/Backup";
            treeNode4.Name = "Node0";
            treeNode4.Text = "/Tmp";
            this.treeViewItems.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4});
            this.treeViewItems.SelectedImageIndex = 0;
            this.treeViewItems.Size = new System.Drawing.Size(542, 228);
            this.treeViewItems.TabIndex = 202;
            this.treeViewItems.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewItems_AfterCheck);
            this.treeViewItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBoxShowFoldersOnly);
            this.panelBottom.Controls.Add(this.labelMaxDisplayTreeLevel);
            this.panelBottom.Controls.Add(this.numericUpDownMaxTreeLevel);
            this.panelBottom.Controls.Add(this.checkBoxSelectAll);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(3, 251);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(542, 31);
            this.panelBottom.TabIndex = 203;
            // 
            // checkBoxShowFoldersOnly
            // 
            this.checkBoxShowFoldersOnly.AutoSize = true;
            this.checkBoxShowFoldersOnly.Checked = true;
            this.checkBoxShowFoldersOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowFoldersOnly.Enabled = false;
            this.checkBoxShowFoldersOnly.Location = new System.Drawing.Point(387, 7);
            this.checkBoxShowFoldersOnly.Name = "checkBoxShowFoldersOnly";
            this.checkBoxShowFoldersOnly.Size = new System.Drawing.Size(109, 17);
            this.checkBoxShowFoldersOnly.TabIndex = 4;
            this.checkBoxShowFoldersOnly.Text = "Show folders only";
            this.checkBoxShowFoldersOnly.UseVisualStyleBackColor = true;
            this.checkBoxShowFoldersOnly.Visible = false;
            this.checkBoxShowFoldersOnly.CheckedChanged += new System.EventHandler(this.checkBoxShowFoldersOnly_CheckedChanged);
            // 
            // labelMaxDisplayTreeLevel
            // 
            this.labelMaxDisplayTreeLevel.AutoSize = true;
            this.labelMaxDisplayTreeLevel.Enabled = false;
            this.labelMaxDisplayTreeLevel.Location = new System.Drawing.Point(99, 9);
            this.labelMaxDisplayTreeLevel.Name = "labelMaxDisplayTreeLevel";
            this.labelMaxDisplayTreeLevel.Size = new System.Drawing.Size(118, 13);
            this.labelMaxDisplayTreeLevel.TabIndex = 2;
            this.labelMaxDisplayTreeLevel.Text = "Max Display Tree Level";
            this.labelMaxDisplayTreeLevel.Visible = false;
            // 
            // numericUpDownMaxTreeLevel
            // 
            this.numericUpDownMaxTreeLevel.Enabled = false;
            this.numericUpDownMaxTreeLevel.Location = new System.Drawing.Point(223, 7);
            this.numericUpDownMaxTreeLevel.Name = "numericUpDownMaxTreeLevel";
            this.numericUpDownMaxTreeLevel.Size = new System.Drawing.Size(34, 20);
            this.numericUpDownMaxTreeLevel.TabIndex = 1;
            this.numericUpDownMaxTreeLevel.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownMaxTreeLevel.Visible = false;
            this.numericUpDownMaxTreeLevel.ValueChanged += new System.EventHandler(this.numericUpDownMaxTreeLevel_ValueChanged);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Enabled = false;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(6, 8);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(70, 17);
            this.checkBoxSelectAll.TabIndex = 0;
            this.checkBoxSelectAll.Text = "Select All";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // ItemTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewItems);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.toolBarViewFilter);
            this.Name = "ItemTreeView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(548, 285);
            this.Load += new System.EventHandler(this.ItemTreeView_Load);
            this.Resize += new System.EventHandler(this.ItemTreeView_Resize);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTreeLevel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each add or remove is synchronized on this instance, so subscribers can be combined from
        /// several threads without losing one.
        /// </summary>
        public event ItemTreeViewReloadHandler OnReloadStart
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                reloadStartHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                reloadStartHandler -= value;
            }
        }

        public event ItemTreeViewReloadHandler OnReloadEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                reloadEndHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                reloadEndHandler -= value;
            }
        }

        public event ItemTreeViewErrorHandler OnError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                errorHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                errorHandler -= value;
            }
        }

        public event ItemTreeViewAbortHandler OnAborted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                abortedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                abortedHandler -= value;
            }
        }


        Location locationData = null;

        /// <summary>
        /// Setting a non-null location copies its preview tree level and folder-only flag into
        /// MaxLevel and ShowFolderOnly; null leaves both unchanged.
        /// </summary>
        public Location LocationData
        {
            set
            {
                locationData = value;
                if (locationData != null)
                {
                    MaxLevel = locationData.PreviewTreeLevel;
                    ShowFolderOnly = locationData.PreviewFolderOnly;
                }
            }
            get
            {
                return locationData;
            }
        }

        /// <summary>
        /// Does nothing before the first reload has created a walker.
        /// </summary>
        public void Abort()
        {
            if (walker != null)
            {
                walker.Abort();
            }
        }


        /// <summary>
        /// アプリケーション実行:フォルダーのみ表示か？
        /// </summary>
        [Browsable(true)]
        public bool ShowFolderOnly
        {
            get
            {
                return showFolderOnly;
            }
            set
            {
                showFolderOnly = value;
            }
        }

        /// <summary>
        /// アプリケーション実行:最大表示レベル
        /// </summary>
        [Browsable(true)]
        public int MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set
            {
                maxLevel = value;
            }
        }

        SortedList<String, String> initialSelectedItems = null;

        /// <summary>
        /// Stored as a sorted list, so duplicates collapse and the getter returns the names in the
        /// default string order, e.g. {"b","a","b"} reads back as {"a","b"}. Setting it only
        /// affects a control that has not loaded yet.
        /// </summary>
        public String[] InitialSelectedItems
        {
            get
            {
                if (initialSelectedItems == null)
                {
                    return null;
                }
                List<String> list = new List<String>(initialSelectedItems.Count);
                list.AddRange(initialSelectedItems.Keys);
                return list.ToArray();
            }
            set
            {
                if (value == null)
                {
                    initialSelectedItems = null;
                    return;
                }
                
                // The indexer is used instead of Add so that a repeated name overwrites instead of
                // throwing.
                initialSelectedItems = new SortedList<string, string>(value.Length);
                foreach (String v in value)
                {
                    initialSelectedItems[v] = v;
                }
            }
        }




        public ItemTreeView()
        {

            InitializeComponent();
        }


        /// <summary>
        /// Returns every selected Fullname, including names seeded from InitialSelectedItems whose
        /// nodes never appeared; the array is empty before Load.
        /// </summary>
        public String[] SelectedItemFullnames
        {
            get
            {
                List<String> list = new List<String>();
                if (dictSelectedItemLookup != null)
                {
                    list.AddRange(dictSelectedItemLookup.Keys);
                }
                return list.ToArray();
            }
        }


        /// <summary>
        /// Collects Fullnames of checked nodes: the parent and its direct children are tested here,
        /// and each grandchild starts a recursive call, so every node is tested once.
        /// </summary>
        private void WalkSelectedNodeFullnames(TreeNode parentNode,
                                               List<String> list)
        {
            if (parentNode.Checked)
            {
                Item item = (Item)parentNode.Tag;
                list.Add(item.Fullname);
            }
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Checked)
                {
                    Item item = (Item)node.Tag;
                    list.Add(item.Fullname);
                }
                foreach (TreeNode childNode in node.Nodes)
                {
                    WalkSelectedNodeFullnames(childNode, list);
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Clears the designer's sample nodes. The selection lookup is created only on the first
        /// load, so a later Load keeps the current checks.
        /// </summary>
        private void ItemTreeView_Load(object sender, EventArgs e)
        {
            this.treeViewItems.Nodes.Clear();

            if (dictSelectedItemLookup == null)
            {
                dictSelectedItemLookup = new Dictionary<string, Item>();
                // The initial selection is known by Fullname only; only the keys are read.
                if (initialSelectedItems != null)
                {
                    foreach (String fullname in initialSelectedItems.Keys)
                    {
                        dictSelectedItemLookup[fullname] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh mode keeps RootItem and hands the walker GetChildItemsProc; otherwise a new root
        /// item is created and the walker is started without it.
        /// </summary>
        public void ReloadTreeView(bool bRefreshMode)
        {
            ReloadTreeViewBegin();

            if (reloadStartHandler != null)
            {
                reloadStartHandler(this);
            }

            if (RetrieveFiltersProc != null)
            {
                Filters = RetrieveFiltersProc();
                int numFilters = 0;
                if (Filters != null)
                {
                    numFilters = Filters.Length;
                }
                toolBarButtonFilters.Text = String.Format(FILTER_INSTALLED_MSG, numFilters);

                dictIncludeItemLookup = new Dictionary<string, Item>();
                dictExcludeItemLookup = new Dictionary<string, Item>();
            }

            dictTreeNodeLookup = new Dictionary<String, TreeNode>();
            // The control puts only one top-level node in the tree, so removing index 0 drops the
            // previous tree.
            if (this.treeViewItems.Nodes != null &&
                this.treeViewItems.Nodes.Count > 0)
            {
                TreeNode tnd = this.treeViewItems.Nodes[0];
                this.treeViewItems.Nodes.Remove(tnd);
            }

            if (!bRefreshMode)
            {
                // Throws when LocationData has not been set.
                RootItem = locationData.CreateRootItem();
            }

            // The root shows its full name, while child nodes show only Name.
            TreeNode rootNode = new TreeNode();
            rootNode.Text = RootItem.Fullname;
            rootNode.Tag = RootItem;
            rootNode.ImageIndex = GetImageIndex(RootItem);
            rootNode.Checked = dictSelectedItemLookup.ContainsKey(RootItem.Fullname);
            dictTreeNodeLookup.Add(RootItem.Fullname, rootNode);

            // A hidden root still stays in dictTreeNodeLookup, so status texts and children attach
            // to it even though it is off-screen.
            if (ShouldItemVisible(RootItem, rootNode))
            {
                this.treeViewItems.Nodes.Add(rootNode);
            }

            // Each reload builds a new walker and subscribes these handlers only to it.
            walker = new ItemWalker(RootItem, MaxLevel, locationData, this);

            walker.OnStartWalk  += new ItemWalkerItemWalkHandler(walker_OnStartWalk);
            walker.OnEndWalk    += new ItemWalkerItemWalkHandler(walker_OnEndWalk);

            walker.OnItemAdded  += new ItemWalkerItemAddedHandler(walker_OnItemAdded);
            walker.OnItemAdding += new ItemWalkerItemAddingHandler(walker_OnItemAdding);

            walker.OnItemsAdded += new ItemWalkerItemsAddedHandler(walker_OnItemsAdded);
            walker.OnItemsAdding    += new ItemWalkerItemsAddingHandler(walker_OnItemsAdding);

            walker.OnConnecting     += new ItemWalkerConnectHandler(walker_OnConnecting);
            walker.OnConnected      += new ItemWalkerConnectHandler(walker_OnConnected);

            walker.OnDisconnecting  += new ItemWalkerConnectHandler(walker_OnDisconnecting);
            walker.OnDisconnected   += new ItemWalkerConnectHandler(walker_OnDisconnected);

            walker.OnError          += new ItemWalkerErrorOccuredHandler(walker_OnError);
            walker.OnAborting       += new ItemWalkerAbortHandler(walker_OnAborting);
            walker.OnAborted        += new ItemWalkerAbortHandler(walker_OnAborted);
            // The abort button stays visible for the whole walk; ReloadTreeViewEnd or
            // walker_OnAborted hides it again.
            this.toolBarButtonAbort.Visible = true;
            this.toolBarButtonAbort.Enabled = true;
            this.toolBarButtonAbort.Text = ABORT_MSG;
            if (bRefreshMode)
            {
                walker.Start(GetChildItemsProc);
            }
            else
            {
                walker.Start();
            }
        }

        private void ReloadTreeViewBegin()
        {
            EnableControls(false);
        }

        /// <summary>
        /// Runs from the walker's end-walk event. DoSelectAll rebuilds the top-level nodes, either
        /// as the Select All placeholder or as the real root.
        /// </summary>
        private void ReloadTreeViewEnd()
        {
            this.toolBarButtonAbort.Visible = false;
            this.toolBarButtonAbort.Text = ABORT_MSG;
            this.toolBarButtonAbort.Enabled = true;
            EnableControls(true);
            DoSelectAll(checkBoxSelectAll.Checked);
            if (reloadEndHandler != null)
            {
                reloadEndHandler(this);
            }
        }

        /// <summary>
        /// The parent's node must already be in the lookup, so the walker has to report a parent
        /// before its children. The new node is registered even if hidden, so its own children can
        /// still attach.
        /// </summary>
        private void walker_OnItemAdding(object sender, 
                                         Item parentItem, 
                                         Item item)
        {
            TreeNode parentNode = dictTreeNodeLookup[parentItem.Fullname];

            TreeNode node = new TreeNode();
            node.Text = item.Name;
            node.Tag = item;
            node.ImageIndex = GetImageIndex(item);
            node.Checked = dictSelectedItemLookup.ContainsKey(item.Fullname);
            dictTreeNodeLookup.Add(item.Fullname, node);

            // The filter result is only recorded here; it does not affect visibility.
            DoFilter(item);

            if (ShouldItemVisible(item, node))
            {
                parentNode.Nodes.Add(node);
                // 深さがシステム変数で設定された MaxLevel 以下 または、
                // 親フォルダが表示されている場合は、新規ノードを表示する
                if (node.Level <= MaxLevel || parentNode.IsExpanded)
                {
                    // EnsureVisible expands ancestors and scrolls. With MaxLevel 2, nodes at
                    // levels 1 and 2 are revealed, but a level-3 node is revealed only if its
                    // parent is already expanded.
                    node.EnsureVisible();
                }
            }
        }


        /// <summary>
        /// Runs only when at least one filter is installed. Results other than Include or Exclude
        /// are not recorded, and Add throws if the same Fullname is filtered twice within one
        /// reload.
        /// </summary>
        private void DoFilter(Item item)
        {
            if (Filters != null &&
                Filters.Length > 0)
            {
                FilterResult result = item.DoFilter(Filters);
                if (result == FilterResult.Exclude)
                {
                    dictExcludeItemLookup.Add(item.Fullname, item);
                }
                else if (result == FilterResult.Include)
                {
                    dictIncludeItemLookup.Add(item.Fullname, item);
                }
            }
        }

        /// <summary>
        /// The folder-only rule is checked first, so a non-folder item in folder-only mode is
        /// hidden even when checked. In Selected mode only checked nodes show, and any other mode
        /// shows everything.
        /// </summary>
        private Boolean ShouldItemVisible(Item item, TreeNode node)
        {
            // フォルダしか表示しないか：フォルダか
            if (item.IsFolderItem == false && ShowFolderOnly == true)
            {
                return false;
            }

            // 表示モード：全てだけ表示
            if (ItemVisibleType == ItemTreeViewItemVisibleType.All)
            {
                return true;
            }

            // 表示モード：選択済みのみ表示
            if (ItemVisibleType == ItemTreeViewItemVisibleType.Selected)
            {
                return node.Checked;
            }

            return true;
        }



        private void walker_OnConnecting(object sender)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = String.Format("{0} ({1})",
                                      RootItem.Fullname,
                                      CONNECTING_MSG);
        }

        /// <summary>
        /// The root node shows "Fullname (ERROR:message)". With no OnError subscriber, the
        /// exception is thrown inside the walker's event call.
        /// </summary>
        private void walker_OnError(object sender, String message)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = String.Format("{0} ({1}:{2})",
                                      RootItem.Fullname,
                                      ERROR_OCCURED_MSG,
                                      message);
            if (errorHandler != null)
            {
                errorHandler.Invoke(this, message);
            }
            else
            {
                throw new Exception(message);
            }
        }


        private void walker_OnConnected(object sender)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = RootItem.Fullname;
        }

        private void walker_OnDisconnecting(object sender)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = String.Format("{0} ({1})",
                                      RootItem.Fullname,
                                      DISCONNECTING_MSG);
        }

        private void walker_OnDisconnected(object sender)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = RootItem.Fullname;
        }


        /// <summary>
        /// The abort button is disabled so it cannot be pressed again until walker_OnAborted
        /// re-enables and hides it.
        /// </summary>
        private void walker_OnAborting(object sender)
        {
            this.toolBarButtonAbort.Enabled = false;
            this.toolBarButtonAbort.Text = ABORTING_MSG;

            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = String.Format("{0} ({1})",
                                      RootItem.Fullname,
                                      ABORTING_MSG);
        }

        /// <summary>
        /// Marks the root as aborted, hides the abort button and then notifies OnAborted
        /// subscribers.
        /// </summary>
        private void walker_OnAborted(object sender)
        {
            TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
            node.Text = String.Format("{0} ({1})",
                                      RootItem.Fullname,
                                      ABORTED_MSG);
            this.toolBarButtonAbort.Enabled = true;
            this.toolBarButtonAbort.Text = ABORTED_MSG;
            this.toolBarButtonAbort.Visible = false;
            if (abortedHandler != null)
            {
                abortedHandler.Invoke(this);
            }
        }

        private void walker_OnItemAdded(object sender, 
                                        Item parentItem, 
                                        Item item)
        {

        }

        /// <summary>
        /// Shows "Name (initializing...)" on the parent while its children load. Text is assigned
        /// only when it differs, so repeated events do not reset an unchanged label.
        /// </summary>
        private void walker_OnItemsAdding(object sender,
                                          Item parentItem)
        {
            TreeNode node = dictTreeNodeLookup[parentItem.Fullname];
            String text = String.Format("{0} ({1})",
                                        parentItem.Name,
                                        INIT_MSG);

            if (text.Equals(node.Text) == false)
            {
                node.Text = text;
            }
        }

        /// <summary>
        /// Restores the plain name once the parent's children have been added.
        /// </summary>
        private void walker_OnItemsAdded(object sender,
                                         Item parentItem, 
                                         Item[] items)
        {
            TreeNode tn = dictTreeNodeLookup[parentItem.Fullname];
            tn.Text = parentItem.Name;
        }

        private void walker_OnStartWalk(object sender, 
                                        Item parentItem)
        {

        }

        private void walker_OnEndWalk(object sender, 
                                      Item parentItem)
        {
            ReloadTreeViewEnd();
        }

        /// <summary>
        /// Convert.ToInt32 rounds the decimal value. A full non-refresh reload runs only when the
        /// level actually changes, so setting the same value again does nothing.
        /// </summary>
        private void numericUpDownMaxTreeLevel_ValueChanged(object sender, EventArgs e)
        {
            int newMaxLevel = Convert.ToInt32(this.numericUpDownMaxTreeLevel.Value);
            if (newMaxLevel != MaxLevel)
            {
                MaxLevel = newMaxLevel;
                ReloadTreeView(false);
            }
        }

        /// <summary>
        /// Toggles every user control except the tree and the abort button while a walk runs.
        /// </summary>
        private void EnableControls(Boolean enabled)
        {
            this.toolBarButtonShowAll.Enabled = enabled;
            this.toolBarButtonShowSelected.Enabled = enabled;
            this.toolBarButtonFilters.Enabled = enabled;
            this.checkBoxSelectAll.Enabled = enabled;
            this.labelMaxDisplayTreeLevel.Enabled = enabled;
            this.numericUpDownMaxTreeLevel.Enabled = enabled;
            this.checkBoxShowFoldersOnly.Enabled = enabled;
        }

        /// <summary>
        /// Writes the field directly and then runs a refresh reload, so the current root is reused.
        /// </summary>
        private void checkBoxShowFoldersOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox cb = (CheckBox)sender;
                showFolderOnly = cb.Checked;
                ReloadTreeView(true);
            }
        }

        /// <summary>
        /// Copies the item's existing children into a new list; null ChildItems yields an empty
        /// list.
        /// </summary>
        private List<Item> GetChildItemsProc(Item parentItem)
        {
            List<Item> items = new List<Item>();
            if (parentItem.ChildItems != null)
            {
                items.AddRange(parentItem.ChildItems);
            }
            return items;
        }



        /// <summary>
        /// Show All and Show Selected act as a radio pair: each click pushes one, releases the
        /// other and runs a refresh reload.
        /// </summary>
        private void toolBarViewFilter_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (Object.ReferenceEquals(e.Button, this.toolBarButtonAbort))
            {
                Abort();
            }
            else if (Object.ReferenceEquals(e.Button, this.toolBarButtonShowSelected))
            {
                this.toolBarButtonShowAll.Pushed = false;
                this.toolBarButtonShowSelected.Pushed = true;
                ItemVisibleType = ItemTreeViewItemVisibleType.Selected;
                ReloadTreeView(true);
            }
            else if (Object.ReferenceEquals(e.Button, this.toolBarButtonShowAll))
            {
                this.toolBarButtonShowAll.Pushed = true;
                this.toolBarButtonShowSelected.Pushed = false;
                ItemVisibleType = ItemTreeViewItemVisibleType.All;
                ReloadTreeView(true);
            }
            else if (Object.ReferenceEquals(e.Button, this.toolBarButtonFilters))
            {
                LaunchFilterFormProc();
                if (IsFiltersChanged())
                {
                    ReloadTreeView(true);
                }
            }
        }

        private void ItemTreeView_Resize(object sender, EventArgs e)
        {
            ResizeControls();
        }

        /// <summary>
        /// Keeps the selection lookup in step with the check box. Setting the parent's Checked
        /// raises this event again for the parent, so the change climbs until an ancestor already
        /// matches. For example, checking a grandchild checks its parent and then the root, and all
        /// three are added to the lookup.
        /// </summary>
        private void treeViewItems_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            Item item = (Item)tn.Tag;
            
            if (tn.Checked == true && 
                dictSelectedItemLookup.ContainsKey(item.Fullname) == false)
            {
                dictSelectedItemLookup.Add(item.Fullname, item);
            }
            else if (tn.Checked == false && 
                     dictSelectedItemLookup.ContainsKey(item.Fullname) == true)
            {
                dictSelectedItemLookup.Remove(item.Fullname);
            }

            if (tn.Parent != null && tn.Parent.Checked != tn.Checked)
            {
                tn.Parent.Checked = tn.Checked;
            }
        }

        /// <summary>
        /// Select All replaces the tree with an untagged placeholder root and one empty child,
        /// which gives it an expand glyph, then disables the tree. Clearing it restores the real
        /// root from dictTreeNodeLookup, so the tree built by the walk is kept meanwhile.
        /// </summary>
        private void DoSelectAll(Boolean selectAll)
        {
            if (selectAll)
            { 
                this.treeViewItems.Nodes.Clear();
                TreeNode rootTn = new TreeNode();
                rootTn.Text = RootItem.Fullname + " (All items selected ) ";
                rootTn.Checked = true;
                rootTn.ImageIndex = GetImageIndex(RootItem);

                TreeNode tn = new TreeNode();
                rootTn.Nodes.Add(tn);
                this.treeViewItems.Nodes.Add(rootTn);
                this.treeViewItems.CollapseAll();

                this.treeViewItems.Enabled = false;
            }
            else
            {
                this.treeViewItems.Nodes.Clear();
                TreeNode node = dictTreeNodeLookup[RootItem.Fullname];
                this.treeViewItems.Nodes.Add(node);
                node.Expand();

                this.treeViewItems.Enabled = true;
            }
        }

        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                CheckBox cb = (CheckBox)sender;
                DoSelectAll(cb.Checked);
            }
        }

        /// <summary>
        /// Centers the label and spinner together and right-aligns the folders check box. At a
        /// panel width of 542, the label (118) starts at (542-118-34)/2 = 195, the spinner at
        /// 195+118+6 = 319, and the check box (109) at 433.
        /// </summary>
        private void ResizeControls()
        {
            this.labelMaxDisplayTreeLevel.Left = (this.panelBottom.ClientSize.Width - this.labelMaxDisplayTreeLevel.Width - this.numericUpDownMaxTreeLevel.Width) / 2;
            this.numericUpDownMaxTreeLevel.Left = this.labelMaxDisplayTreeLevel.Right + 6;
            this.checkBoxShowFoldersOnly.Left = this.panelBottom.ClientSize.Width - this.checkBoxShowFoldersOnly.Width;
        }



        /// <summary>
        /// Returns indexes into imageList16x16: 20 is table.png for database tables and views, 5 is
        /// folder_close.png for folders, and 14 is job_new.png for everything else. The table test
        /// comes before the folder test, so a table item that reports itself as a folder still gets
        /// 20. Any exception is logged and rethrown.
        /// </summary>
        private int GetImageIndex(Item item)
        {
            try
            { 
                if (item is DbTableItem || item is DbViewItem)
                {
                    return 20;
                }
                else if (item.IsFolderItem)
                {
                    return 5;
                }
                else if (item is FsItem)
                {
                    return 14;
                }
                else
                {
                    return 14;
                }
            }
            catch (Exception ex)
            {
                GalraVex.Log.Error(ex.Message);
                throw ex;
            }
        }
    }

}
