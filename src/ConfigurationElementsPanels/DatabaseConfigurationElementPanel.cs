/*
 * Puts the database element into the property grid panel, with
 * ManagementConsole.ParentNodeDatabase as its category and Database as the header text that
 * NodeName gives.
 */
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    public class DatabaseConfigurationElementPanel : PropertyGridElementPanel
    {
        public DatabaseConfigurationElementPanel(IDatabaseConfigurationElement configurationElement)
            : base(configurationElement, ManagementConsole.ParentNodeDatabase)
        {
        }

        public override string NodeName
        {
            get { return "Database"; }
        }
    }
}
