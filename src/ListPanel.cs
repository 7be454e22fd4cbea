/*
 * Fills its parent. Setting Nodes rebuilds the list as a snapshot, so later changes to the tree
 * show only when Nodes is set again. Each item looks up its image by the node's ImageKey in
 * ImageList, which is the list's small image list.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SelraNia.Server.ConfigurationManager
{
    /// <summary>
    /// Shows a tree node's children, each with its text and image, under a header.
    /// </summary>
    public class ListPanel : UserControl
    {
        private IContainer components;
        private ListView listView1;
        private ColumnHeader colText;
        private Label lblHeader;

        /// <summary>
        /// Hidden from the debugger's variable windows; the Nodes getter returns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TreeNodeCollection m_Nodes;

        public ListPanel()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        public string Header
        {
            [DebuggerNonUserCode]
            get
            {
                return lblHeader.Text;
            }
            [DebuggerNonUserCode]
            set
            {
                lblHeader.Text = value;
            }
        }

        public ImageList ImageList
        {
            [DebuggerNonUserCode]
            get
            {
                return listView1.SmallImageList;
            }
            [DebuggerNonUserCode]
            set
            {
                listView1.SmallImageList = value;
            }
        }

        /// <summary>
        /// The list is built when the nodes are set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TreeNodeCollection Nodes
        {
            [DebuggerNonUserCode]
            get
            {
                return m_Nodes;
            }
            set
            {
                m_Nodes = value;
                listView1.Items.Clear();

                // The value must not be null, since foreach reads it directly; an empty collection
                // leaves an empty list.
                foreach (TreeNode node in m_Nodes)
                {
                    listView1.Items.Add(node.Text, node.ImageKey);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is added after the list, and docking runs in reverse add order, so the header
        /// takes the top strip first and the list fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.colText = new ColumnHeader();
            this.lblHeader = new Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = BorderStyle.None;
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.colText});
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.Location = new Point(3, 23);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(506, 230);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // colText
            // 
            this.colText.Text = "Text";
            this.colText.Width = 300;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.RoyalBlue;
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.Location = new Point(3, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(506, 20);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ListPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblHeader);
            this.Name = "ListPanel";
            this.Padding = new Padding(3);
            this.Size = new Size(512, 256);
            this.ResumeLayout(false);
        }
    }
}
