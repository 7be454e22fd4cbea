/*
 * Lays a property grid over the base panel's main area and selects the element in it, so grid
 * edits go straight to the element's setters. Apply hands WriteValues and AcceptChanges to
 * ProgressIndicator.ApplyInvoke.
 */
using System.Drawing;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    /// <summary>
    /// Edits the element's values in a PropertyGrid; Apply writes them to the server configuration
    /// file.
    /// </summary>
    public class PropertyGridElementPanel : ConfigurationElementPanel
    {
        private PropertyGrid propertyGrid1;

        public PropertyGridElementPanel(IConfigurationElement configurationElement, string categoryName)
            : base(configurationElement)
        {
            InitializeComponent();
            m_CategoryName = categoryName;
            // NodeName is virtual, so each subclass's override gives the header text even when
            // called from this base constructor.
            lblHeader.Text = NodeName;
            propertyGrid1.SelectedObject = configurationElement;
        }

        public override ApplyResult Apply()
        {
            return ProgressIndicator.ApplyInvoke(this, m_ConfigurationElement.WriteValues, AcceptChanges);
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Location = new Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = PropertySort.NoSort;
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.propertyGrid1);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
