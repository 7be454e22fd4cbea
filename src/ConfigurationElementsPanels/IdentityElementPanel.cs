/*
 * Puts the identity element into the property grid panel, with
 * ManagementConsole.ParentNodeUserIdentity as its category and User Identity as the header text
 * that NodeName gives.
 */
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    public class IdentityElementPanel : PropertyGridElementPanel
    {
        public IdentityElementPanel(IIdentityConfigurationElement configurationElement)
            : base(configurationElement, ManagementConsole.ParentNodeUserIdentity)
        {
        }

        public override string NodeName
        {
            get { return "User Identity"; }
        }
    }
}
