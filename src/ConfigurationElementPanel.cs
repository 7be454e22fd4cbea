/*
 * Serves as the base editing panel for one configuration element: a header label over a main area
 * laid out from resources. The element constructor subscribes to the element's property-change
 * notifications and loads its values. Every later notification marks the panel dirty and is passed
 * on through Changed. Subclasses supply NodeName and Apply, and clear the dirty flag with
 * AcceptChanges.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using SelraNia.Server.ConfigurationLibrary;
using System.Drawing;

namespace SelraNia.Server.ConfigurationManager
{
    public class ConfigurationElementPanel : UserControl
    {
        #region Public methods and events

        /// <summary>
        /// Assigned only by the element constructor, so panels built with the parameterless
        /// constructor keep it null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected readonly IConfigurationElement m_ConfigurationElement;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool m_HasChanges = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected string m_CategoryName;

        private IContainer components;
        protected Panel pnlMain;
        protected Label lblHeader;

        public virtual IConfigurationElement ConfigurationElement
        {
            [DebuggerNonUserCode]
            get
            {
                return m_ConfigurationElement;
            }
        }

        public virtual bool HasChanges
        {
            [DebuggerNonUserCode]
            get
            {
                return m_HasChanges;
            }
            protected set
            {
                m_HasChanges = value;
            }
        }

        public virtual string CategoryName
        {
            [DebuggerNonUserCode]
            get
            {
                return m_CategoryName;
            }

            [DebuggerNonUserCode]
            set
            {
                m_CategoryName = value;
            }
        }

        public virtual string NodeName
        {
            [DebuggerNonUserCode]
            get
            {
                return string.Empty;
            }
        }

        public ConfigurationElementPanel()
        {
            InitializeComponent();
        }

        public ConfigurationElementPanel(IConfigurationElement configurationElement)
            :this()
        {
            this.Dock = DockStyle.Fill;
            // NodeName is read before m_ConfigurationElement is assigned, so an override called
            // here sees a null element.
            this.Name = NodeName;

            m_ConfigurationElement = configurationElement;
            ((INotifyPropertyChanged)m_ConfigurationElement).PropertyChanged += new PropertyChangedEventHandler(m_ConfigurationElement_PropertyChanged);

            try
            {
                m_ConfigurationElement.ReadValues();
            }
            catch(Exception)
            {

                // Any failure while reading disables both the element and this panel instead of
                // propagating; disabling the panel also disables its child controls.
                m_ConfigurationElement.Enabled = false;
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Resets the flag that every property notification sets; it does not touch the element's
        /// values.
        /// </summary>
        protected virtual void AcceptChanges()
        {
            HasChanges = false;
        }

        /// <summary>
        /// Writes the element's values and returns the restarts they need; the base has nothing to
        /// apply and returns null.
        /// </summary>
        public virtual ApplyResult Apply()
        {
            return null;
        }

        private void m_ConfigurationElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Set on every notification, whichever property changed.
            HasChanges = true;

            if (Changed != null)
            {
                // The element that raised the notification is forwarded as sender, not this panel.
                Changed(sender, new EventArgs());
            }
        }

        public event EventHandler Changed;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationElementPanel));
            this.pnlMain = new Panel();
            this.lblHeader = new Label();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AccessibleDescription = null;
            this.pnlMain.AccessibleName = null;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = Color.FromArgb(240, 240, 240);
            this.pnlMain.BackgroundImage = null;
            this.pnlMain.Font = null;
            this.pnlMain.Name = "pnlMain";
            // 
            // lblHeader
            // 
            this.lblHeader.AccessibleDescription = null;
            this.lblHeader.AccessibleName = null;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.BackColor = Color.RoyalBlue;
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.Name = "lblHeader";
            // 
            // ConfigurationElementPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.BackgroundImage = null;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblHeader);
            this.Font = null;
            this.Name = "ConfigurationElementPanel";
            this.ResumeLayout(false);
        }
    }
}
