/*
 * Builds a three-level navigation tree of a root, category nodes and element nodes, and maps each
 * element node to the ConfigurationElementPanel that edits it. CreateRoot must run first, then
 * AddCategoryNode for each category, and only then AddElementNode, which files each panel under
 * the category whose text equals its CategoryName. Selecting a node raises
 * ConfigurationTreeSelectionChanged with the control to show: the element's own panel, or for the
 * root or a category a ListPanel of its children, built on first use and cached. Edits in any
 * added panel are re-raised as ElementChanged with the tree as sender.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using SelraNia.Server.ConfigurationLibrary;
using System.Diagnostics;

namespace SelraNia.Server.ConfigurationManager
{
    public class ConfigurationTree : UserControl
    {
        #region Public methods and events


        /// <summary>
        /// Carries the control the host should show for the newly selected node.
        /// </summary>
        public class ConfigurationTreeEventArgs : EventArgs
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Control m_Panel;
            public Control Panel
            {
                [DebuggerNonUserCode]
                get 
	            {
                    return m_Panel;
	            }
            }
            public ConfigurationTreeEventArgs(Control panel) : base()
            {
                m_Panel = panel;
            }
        }

        private IContainer components;
        private TreeView treeView1;

        /// <summary>
        /// ListPanels copy this value when they are first built, so a later change reaches only the
        /// tree view and ListPanels built afterwards.
        /// </summary>
        public ImageList ImageList
        {
            [DebuggerNonUserCode]
            get 
			{ 
				return treeView1.ImageList; 
			}
            [DebuggerNonUserCode]
            set 
			{ 
				treeView1.ImageList = value; 
			}
        }

        /// <summary>
        /// Builds a fresh list of the element nodes from the panel map on every call.
        /// </summary>
        protected virtual List<TreeNode> Elements
        {
            get
            {
                return new List<TreeNode>(m_Panels.Keys);
            }
        }

        /// <summary>
        /// Returns the live map from each added element to its node's image key.
        /// </summary>
        public virtual Dictionary<IConfigurationElement, string> ElementImages
        {
            [DebuggerNonUserCode]
            get 
			{ 
				return m_ElementImages; 
			}
        }

        public virtual ICollection<ConfigurationElementPanel> Panels
        {
            [DebuggerNonUserCode]
            get
            {
                return m_Panels.Values;
            }
        }

        /// <summary>
        /// Category nodes keyed by their text, which is how AddElementNode finds a panel's parent.
        /// </summary>
        private Dictionary<string, TreeNode> m_ParentTreeNodes = new Dictionary<string, TreeNode>();
        private Dictionary<TreeNode, ConfigurationElementPanel> m_Panels = new Dictionary<TreeNode, ConfigurationElementPanel>();
        private Dictionary<TreeNode, Control> m_SubItemsList = new Dictionary<TreeNode, Control>();


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<IConfigurationElement, string> m_ElementImages = new Dictionary<IConfigurationElement, string>();
        private Dictionary<IConfigurationElement, TreeNode> m_ElementNodes = new Dictionary<IConfigurationElement, TreeNode>();

        public ConfigurationTree()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        public virtual void CreateRoot(string text, string imageKey)
        {
            TreeNode n = new TreeNode(text);
            n.ImageKey = n.SelectedImageKey = imageKey;
            n.ExpandAll();

            // Replaces any nodes already in the view with the new root.
            treeView1.Nodes.Clear();

            treeView1.Nodes.Add(n);
        }

        public virtual void AddCategoryNode(string text, string imageKey)
        {
            TreeNode n = new TreeNode(text);
            n.ImageKey = n.SelectedImageKey = imageKey;

            // Requires CreateRoot to have run; with no root, Nodes[0] throws
            // ArgumentOutOfRangeException.
            TreeNode root = treeView1.Nodes[0];

            root.Nodes.Add(n);
            root.ExpandAll();

            // Category texts must be unique; a repeat makes this Add throw ArgumentException.
            m_ParentTreeNodes.Add(text, n);
        }

        public virtual void AddElementNode(ConfigurationElementPanel panel)
        {
            // Throws KeyNotFoundException when no category with the panel's CategoryName was
            // added.
            TreeNode parent = m_ParentTreeNodes[panel.CategoryName];
            TreeNode child = new TreeNode(panel.NodeName);

            // Element nodes reuse their category's image.
            child.ImageKey = child.SelectedImageKey = parent.ImageKey;

            parent.Nodes.Add(child);

            panel.Changed += new EventHandler(panel_Changed);

            m_Panels.Add(child, panel);
            // Each element can be added only once; a second panel for the same element makes this
            // Add throw ArgumentException.
            m_ElementImages.Add(panel.ConfigurationElement, child.ImageKey);
            m_ElementNodes.Add(panel.ConfigurationElement, child);
        }

        private void panel_Changed(object sender, EventArgs e)
        {
            if (ElementChanged != null)
            {
                ElementChanged(this, new EventArgs());
            }
        }

        private void panel_BackPanel(object sender, EventArgs e)
        {
            int index = Elements.IndexOf(treeView1.SelectedNode);

            // The selection is already the first element, so there is nothing to step back to.
            if (index == 0)
            {
                return;
            }

            treeView1.SelectedNode = Elements[index - 1];
        }

        private void panel_NextPanel(object sender, EventArgs e)
        {
            // If the selection is not an element node, IndexOf gives -1 and the step below selects
            // Elements[0]; with no elements Count - 1 is also -1, so the method returns.
            int index = Elements.IndexOf(treeView1.SelectedNode);

            if (index == Elements.Count - 1)
            {
                return;
            }

            treeView1.SelectedNode = Elements[index + 1];
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (ConfigurationTreeSelectionChanged != null)
            {
                // The panel is looked up only while someone is subscribed, so no ListPanel is
                // built otherwise.
                Control panel = null;

                if (m_Panels.ContainsKey(e.Node))
                {
                    panel = m_Panels[e.Node];
                }
                else
                {
                    panel = GetListPanel(e.Node);
                }

                ConfigurationTreeSelectionChanged(sender, new ConfigurationTreeEventArgs(panel));
            }
        }

        private Control GetListPanel(TreeNode parent)
        {
            if (!m_SubItemsList.ContainsKey(parent))
            {
                ListPanel listPanel = new ListPanel();

                listPanel.ImageList = this.ImageList;
                listPanel.Nodes = parent.Nodes;
                listPanel.Header = parent.Text;

                m_SubItemsList.Add(parent, listPanel);
            }

            return m_SubItemsList[parent];
        }

        public virtual void SelectFirstElement()
        {
            // Throws ArgumentOutOfRangeException when no element node was added; a selection
            // change raises AfterSelect and so ConfigurationTreeSelectionChanged.
            treeView1.SelectedNode = Elements[0];
        }

        public virtual void SelectElement(IConfigurationElement element)
        {
            // Throws KeyNotFoundException for an element never passed in through AddElementNode.
            treeView1.SelectedNode = m_ElementNodes[element];
        }

        public event EventHandler ElementChanged;
        public event EventHandler<ConfigurationTreeEventArgs> ConfigurationTreeSelectionChanged;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree view is created disabled, without plus/minus buttons or root lines, and keeps
        /// its selection highlighted when focus leaves it.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Enabled = false;
            this.treeView1.ForeColor = SystemColors.WindowText;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new Size(374, 357);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // ConfigurationTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "ConfigurationTree";
            this.Size = new Size(374, 357);
            this.ResumeLayout(false);
        }
    }
}
