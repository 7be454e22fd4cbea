/*
 * Maps the Identity section to domain, user name and password strings. Only the user name is
 * required, so an empty domain or password passes the check. Writing it restarts every installed
 * feature.
 */
using System.Collections.Generic;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    public interface IIdentityConfigurationElement : IConfigurationElement
    {
        string Domain { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
    }

    public class IdentityConfigurationElement : ConfigurationElementBase, IIdentityConfigurationElement
    {
        public IdentityConfigurationElement(GlobalConfigurationElement global)
            : base("Identity", global)
        {
        }

        public string Domain
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public string UserName
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public string Password
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public override IEnumerable<string> ErrorMessages
        {
            get
            {
                // A user name made only of spaces is not empty and passes.
                if (string.IsNullOrEmpty(UserName))
                {
                    yield return "User Identity: the user name must be set.";
                }
            }
        }

        protected override ApplyResult Restarts
        {
            // As with the database section, this restarts each feature that App.config marks as
            // installed.
            get { return AllInstalledFeatures; }
        }
    }
}
