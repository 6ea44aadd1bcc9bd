/*
 * Fills a TreeView from the item tree under RootItem when the form loads. Each node shows the
 * item's name, followed by its transfer action in brackets when one is set. JobData must be
 * assigned before the form is shown, because the title reads its Name. A null RootItem leaves the
 * tree empty.
 */
using System;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Preview of a simulated run: the source items under RootItem, each with the transfer
    /// action a run would take and why.
    /// </summary>
    public class FileBackupJobSimulationForm : BaseCloseButtonForm
    {
        private TreeView treeViewItems;

        public FileBackupJob JobData;
        public Item RootItem;

        public FileBackupJobSimulationForm()
        {
            InitializeComponent();
        }

        private void FileBackupJobSimulationForm_Load(object sender, EventArgs e)
        {
            this.Text = "Simulation: " + JobData.Name;
            if (RootItem != null)
            {
                this.treeViewItems.Nodes.Add(CreateNode(RootItem));
                this.treeViewItems.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Builds the node and its whole subtree recursively, depth first; for example, an item
        /// "a.txt" with action X becomes "a.txt  [X]", and a null ChildItems makes the node a leaf.
        /// </summary>
        private static TreeNode CreateNode(Item item)
        {
            string action = item.TagTransferActionDisplay;
            TreeNode node = new TreeNode(string.IsNullOrEmpty(action) ? item.Name : item.Name + "  [" + action + "]");
            if (item.ChildItems != null)
            {
                foreach (Item child in item.ChildItems)
                {
                    node.Nodes.Add(CreateNode(child));
                }
            }
            return node;
        }

        private void InitializeComponent()
        {
            this.treeViewItems = new TreeView();
            this.SuspendLayout();
            // 
            // treeViewItems
            // 
            this.treeViewItems.Dock = DockStyle.Fill;
            this.treeViewItems.Name = "treeViewItems";
            this.treeViewItems.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Padding = new Padding(8);
            // 
            // FileBackupJobSimulationForm
            // 
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.treeViewItems);
            this.Controls.SetChildIndex(this.treeViewItems, 0);
            this.Name = "FileBackupJobSimulationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Simulation";
            this.Load += new EventHandler(this.FileBackupJobSimulationForm_Load);
            this.ResumeLayout(false);
        }
    }
}
