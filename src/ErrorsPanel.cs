/*
 * Lists configuration errors, one row per ErrorMessage with a red-square icon and the message
 * text, each row tagged with the element the message concerns. Assigning Messages replaces the
 * list and redraws it. Changes made to a list object already held are not shown until ShowMessages
 * runs again. Double-clicking a row or pressing Enter on it raises ErrorMessageDoubleClicked
 * carrying that row's element.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SelraNia.Server.ConfigurationLibrary;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

namespace SelraNia.Server.ConfigurationManager
{
    public class ErrorsPanel : UserControl
    {
        private IContainer components;
        private ListView listView1;
        private ImageList imageList1;
        private ColumnHeader colImage;
        private ColumnHeader colText;
        private Label lblHeader;
        private Panel panel1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<ErrorMessage> m_Messages = new List<ErrorMessage>();

        /// <summary>
        /// Hidden from the designer's property grid and from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<ErrorMessage> Messages
        {
            [DebuggerNonUserCode]
            get
            {
                return m_Messages;
            }
            [DebuggerNonUserCode]
            set
            {
                // A null value makes the redraw below throw NullReferenceException when it
                // enumerates the list.
                m_Messages = value;
                ShowMessages();
            }
        }


        public ErrorsPanel()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        protected virtual void ShowMessages()
        {
            listView1.Items.Clear();

            foreach (ErrorMessage message in Messages)
            {
                ListViewItem item = new ListViewItem();

                // Matches the key given to the only image in imageList1.
                item.ImageKey = "RedSquare";
                item.Tag = message.Element;

                // The first column holds only the icon, so the text goes in the second sub-item,
                // which colText displays.
                item.SubItems.Add(message.Message);


                listView1.Items.Add(item);

                // Runs after each added row, so the text column ends sized to its widest message;
                // with no messages it is not resized.
                colText.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }
        
        private void ActivateItem()
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }

            // MultiSelect is off, so at most one row is selected.
            ListViewItem item = listView1.SelectedItems[0];
            IConfigurationElement element = (IConfigurationElement)item.Tag;

            if (ErrorMessageDoubleClicked != null)
            {
                // The sender is the selected ListViewItem, not this panel.
                ErrorMessageDoubleClicked(item, new ErrorMessageEventArgs(element));
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            ActivateItem();
        }

        private void listView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character the Enter key produces.
            if (e.KeyChar == '\r')
            {
                ActivateItem();
            }
        }

        /// <summary>
        /// Carries the element of the activated row; handlers may replace it through the setter.
        /// </summary>
        [Serializable]
        public class ErrorMessageEventArgs : EventArgs
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private IConfigurationElement m_ConfigurationElement;

            public ErrorMessageEventArgs(IConfigurationElement configurationElement)
                : base()
            {
                m_ConfigurationElement = configurationElement;
            }

            public IConfigurationElement ConfigurationElement
            {
                [DebuggerNonUserCode]
                get
                {
                    return m_ConfigurationElement;
                }
                [DebuggerNonUserCode]
                set
                {
                    m_ConfigurationElement = value;
                }
            }
        }

        /// <summary>
        /// Pairs a message text with the element it refers to; both stay settable after
        /// construction.
        /// </summary>
        public class ErrorMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string m_Message;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private IConfigurationElement m_Element;

            public string Message
            {
                [DebuggerNonUserCode]
                get
                {
                    return m_Message;
                }
                [DebuggerNonUserCode]
                set
                {
                    m_Message = value;
                }
            }

            public IConfigurationElement Element
            {
                [DebuggerNonUserCode]
                get
                {
                    return m_Element;
                }
                [DebuggerNonUserCode]
                set
                {
                    m_Element = value;
                }
            }

            public ErrorMessage(IConfigurationElement element, string message)
            {
                m_Element = element;
                m_Message = message;
            }
        }

        public event EventHandler<ErrorMessageEventArgs> ErrorMessageDoubleClicked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header label and padded list panel are set up in code, while the icon images are
        /// loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorsPanel));
            this.listView1 = new ListView();
            this.colImage = new ColumnHeader();
            this.colText = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.lblHeader = new Label();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BackColor = Color.White;
            this.listView1.BorderStyle = BorderStyle.None;
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.colImage,
            this.colText});
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.ForeColor = Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(3, 3);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(500, 224);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyPress += new KeyPressEventHandler(this.listView1_KeyPress);
            // 
            // colImage
            // 
            this.colImage.Text = "Image";
            this.colImage.Width = 20;
            // 
            // colText
            // 
            this.colText.Text = "Text";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RedSquare");
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Firebrick;
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.Location = new Point(3, 3);
            this.lblHeader.Margin = new Padding(3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(506, 20);
            this.lblHeader.TabIndex = 7;
            this.lblHeader.Text = "Issues and errors";
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 23);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(3);
            this.panel1.Size = new Size(506, 230);
            this.panel1.TabIndex = 8;
            // 
            // ErrorsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblHeader);
            this.Name = "ErrorsPanel";
            this.Padding = new Padding(3);
            this.Size = new Size(512, 256);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
