/*
 * Maps the UserSettings section to a session timeout in minutes and a default language, and
 * requires a positive timeout and a language. After writing, it asks only the web server to
 * restart.
 */
using System.Collections.Generic;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    public interface IUserSettingsConfigurationElement : IConfigurationElement
    {
        int SessionTimeout { get; set; }
        string DefaultLanguage { get; set; }
    }

    public class UserSettingsConfigurationElement : ConfigurationElementBase, IUserSettingsConfigurationElement
    {
        public UserSettingsConfigurationElement(GlobalConfigurationElement global)
            : base("UserSettings", global)
        {
        }

        /// <summary>
        /// Minutes.
        /// </summary>
        public int SessionTimeout
        {
            get { return GetNumber(); }
            set { SetNumber(value); }
        }

        public string DefaultLanguage
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public override IEnumerable<string> ErrorMessages
        {
            get
            {
                // A missing or non-numeric timeout reads as 0, so a fresh section gets this
                // message; 1 minute is the smallest value that passes.
                if (SessionTimeout <= 0)
                {
                    yield return "User Settings: the session timeout must be above 0 minutes.";
                }
                // The language text is not checked against any list; any non-empty string passes.
                if (string.IsNullOrEmpty(DefaultLanguage))
                {
                    yield return "User Settings: the default language must be set.";
                }
            }
        }

        protected override ApplyResult Restarts
        {
            get { return new ApplyResult(true, false, false); }
        }
    }
}
