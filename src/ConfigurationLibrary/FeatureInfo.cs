/*
 * Reads three install flags from appSettings once, when an instance is made, and reports each flag
 * and whether any is set. GlobalConfigurationElement makes a new instance on each access.
 */
using System;

namespace SelraNia.Server.ConfigurationLibrary
{
    /// <summary>
    /// The installed features, from the appSettings of the console's App.config.
    /// </summary>
    public class FeatureInfo
    {
        private readonly bool m_WebServerInstalled = IsInstalled("WebServerInstalled");
        private readonly bool m_DistributionInstalled = IsInstalled("DistributionInstalled");
        private readonly bool m_ProcessBridgeInstalled = IsInstalled("ProcessBridgeInstalled");

        public bool WebServerInstalled
        {
            get { return m_WebServerInstalled; }
        }

        public bool DistributionInstalled
        {
            get { return m_DistributionInstalled; }
        }

        public bool ProcessBridgeInstalled
        {
            get { return m_ProcessBridgeInstalled; }
        }

        public bool AnyFeatureInstalled
        {
            get { return m_WebServerInstalled || m_DistributionInstalled || m_ProcessBridgeInstalled; }
        }

        private static bool IsInstalled(string key)
        {
            // Only "true" in any letter case counts. A missing key gives null and so false, and
            // "yes" or "1" also give false.
            return string.Equals(System.Configuration.ConfigurationManager.AppSettings[key], "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
