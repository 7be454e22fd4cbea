/*
 * Puts the user settings element into the property grid panel, with
 * ManagementConsole.ParentNodeUserSettings as its category and User Settings as the header text
 * that NodeName gives.
 */
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels
{
    public class UserSettingsConfigurationElementPanel : PropertyGridElementPanel
    {
        public UserSettingsConfigurationElementPanel(IUserSettingsConfigurationElement configurationElement)
            : base(configurationElement, ManagementConsole.ParentNodeUserSettings)
        {
        }

        public override string NodeName
        {
            get { return "User Settings"; }
        }
    }
}
