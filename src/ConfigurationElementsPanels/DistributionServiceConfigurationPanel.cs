/*
 * Puts the distribution service element into the property grid panel, with
 * ManagementConsole.ParentNodeDistribution as its category and Distribution Service as the header
 * text that NodeName gives.
 */
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    public class DistributionServiceConfigurationPanel : PropertyGridElementPanel
    {
        public DistributionServiceConfigurationPanel(IDistributionServiceConfigurationElement configurationElement)
            : base(configurationElement, ManagementConsole.ParentNodeDistribution)
        {
        }

        public override string NodeName
        {
            get { return "Distribution Service"; }
        }
    }
}
