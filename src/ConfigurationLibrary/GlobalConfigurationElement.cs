using System;
using System.IO;

namespace SelraNia.Server.ConfigurationLibrary
{
    /// <summary>
    /// Settings shared by all elements, read from the console's App.config on each access.
    /// </summary>
    public class GlobalConfigurationElement
    {
        public FeatureInfo FeatureInfo
        {
            get { return new FeatureInfo(); }
        }

        /// <summary>
        /// A relative path is taken from the console's own folder.
        /// </summary>
        public string ConfigurationFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["ConfigurationFile"]); }
        }

        public string AdminConsoleUrl
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["AdminConsoleUrl"]; }
        }
    }
}
