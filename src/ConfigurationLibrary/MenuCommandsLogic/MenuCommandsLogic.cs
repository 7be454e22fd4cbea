/*
 * Backs the Tasks menu. Each opening command starts a program and returns at once, without waiting
 * or checking the exit code. The encryption commands load the server configuration file from the
 * path in App.config and convert it in place.
 */
using System.Diagnostics;
using SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers;

namespace SelraNia.Server.ConfigurationLibrary.MenuCommandsLogic
{
    public interface IMenuCommands
    {
        void OpenAdminConsole();
        void OpenEventLog();
        void RestartIis();
        void OpenIisManager();
        void OpenServicesManager();
        void EncryptConfiguration();
        void DecryptConfiguration();
    }

    /// <summary>
    /// The Tasks menu: starts the Windows admin programs and encrypts or decrypts the server
    /// configuration file.
    /// </summary>
    public class MenuCommandsLogic : IMenuCommands
    {
        private readonly GlobalConfigurationElement m_Global;

        public MenuCommandsLogic(GlobalConfigurationElement global)
        {
            m_Global = global;
        }

        public void OpenAdminConsole()
        {
            Process.Start("explorer", m_Global.AdminConsoleUrl);
        }

        public void OpenEventLog()
        {
            Process.Start("eventvwr");
        }

        public void RestartIis()
        {
            // Unlike RestartElementHelper, this runs iisreset without waiting, so a failure is not
            // reported here.
            Process.Start("iisreset");
        }

        public void OpenIisManager()
        {
            Process.Start("inetmgr");
        }

        public void OpenServicesManager()
        {
            Process.Start("services.msc");
        }

        public void EncryptConfiguration()
        {
            // SetEncrypted does nothing when the file is already in the requested form; a missing
            // file throws ConfigurationManagerException.
            new ServerConfigurationFile(m_Global.ConfigurationFilePath).SetEncrypted(true);
        }

        public void DecryptConfiguration()
        {
            new ServerConfigurationFile(m_Global.ConfigurationFilePath).SetEncrypted(false);
        }
    }
}
