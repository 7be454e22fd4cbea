/*
 * Maps the Distribution section to two integer properties stored as invariant-culture strings. It
 * checks the port range and that the calculation limit is positive, and after writing it asks only
 * the distribution service to restart.
 */
using System.Collections.Generic;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    public interface IDistributionServiceConfigurationElement : IConfigurationElement
    {
        int Port { get; set; }
        int MaxConcurrentCalculations { get; set; }
    }

    public class DistributionServiceConfigurationElement : ConfigurationElementBase, IDistributionServiceConfigurationElement
    {
        public DistributionServiceConfigurationElement(GlobalConfigurationElement global)
            : base("Distribution", global)
        {
        }

        public int Port
        {
            get { return GetNumber(); }
            set { SetNumber(value); }
        }

        public int MaxConcurrentCalculations
        {
            get { return GetNumber(); }
            set { SetNumber(value); }
        }

        public override IEnumerable<string> ErrorMessages
        {
            get
            {
                // Ports 1 and 65535 pass. A missing or non-numeric value reads as 0 and fails, and
                // so does 70000.
                if (Port < 1 || Port > 65535)
                {
                    yield return "Distribution: the port must be between 1 and 65535.";
                }
                if (MaxConcurrentCalculations <= 0)
                {
                    yield return "Distribution: the maximum of concurrent calculations must be above 0.";
                }
            }
        }

        protected override ApplyResult Restarts
        {
            // This flag is set whatever the install flags say, unlike AllInstalledFeatures.
            get { return new ApplyResult(false, true, false); }
        }
    }
}
