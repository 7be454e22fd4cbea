/*
 * Puts the process bridge element into the property grid panel, with
 * ManagementConsole.ParentNodeProcessBridge as its category and Process Bridge as the header text
 * that NodeName gives.
 */
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    public class ProcessBridgeConfigurationPanel : PropertyGridElementPanel
    {
        public ProcessBridgeConfigurationPanel(IProcessBridgeConfigurationElement configurationElement)
            : base(configurationElement, ManagementConsole.ParentNodeProcessBridge)
        {
        }

        public override string NodeName
        {
            get { return "Process Bridge"; }
        }
    }
}
