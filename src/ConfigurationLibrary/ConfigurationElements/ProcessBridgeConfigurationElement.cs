/*
 * Maps the ProcessBridge section to an exchange folder path and a polling interval in seconds, and
 * requires both. After writing, it asks only the process bridge service to restart.
 */
using System.Collections.Generic;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    public interface IProcessBridgeConfigurationElement : IConfigurationElement
    {
        string ExchangeFolder { get; set; }
        int PollingInterval { get; set; }
    }

    public class ProcessBridgeConfigurationElement : ConfigurationElementBase, IProcessBridgeConfigurationElement
    {
        public ProcessBridgeConfigurationElement(GlobalConfigurationElement global)
            : base("ProcessBridge", global)
        {
        }

        public string ExchangeFolder
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int PollingInterval
        {
            get { return GetNumber(); }
            set { SetNumber(value); }
        }

        public override IEnumerable<string> ErrorMessages
        {
            get
            {
                // Only emptiness is checked; the folder is not tested for existence.
                if (string.IsNullOrEmpty(ExchangeFolder))
                {
                    yield return "ProcessBridge: the exchange folder must be set.";
                }
                // A missing or non-numeric interval reads as 0 and fails; 1 second is the smallest
                // value that passes.
                if (PollingInterval <= 0)
                {
                    yield return "ProcessBridge: the polling interval must be above 0 seconds.";
                }
            }
        }

        protected override ApplyResult Restarts
        {
            // The process bridge flag is set even when App.config marks that feature as not
            // installed.
            get { return new ApplyResult(false, false, true); }
        }
    }
}
