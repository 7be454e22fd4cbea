/*
 * Maps the Database section to four string properties stored under their own names. It checks that
 * the server and database names are set; the user name and password may stay empty. Writing it
 * restarts every installed feature.
 */
using System.Collections.Generic;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    public interface IDatabaseConfigurationElement : IConfigurationElement
    {
        string Server { get; set; }
        string Database { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
    }

    public class DatabaseConfigurationElement : ConfigurationElementBase, IDatabaseConfigurationElement
    {
        public DatabaseConfigurationElement(GlobalConfigurationElement global)
            : base("Database", global)
        {
        }

        public string Server
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public string Database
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

        /// <summary>
        /// The iterator runs again on each enumeration, so the messages follow the current values;
        /// a section lacking both attributes yields both messages.
        /// </summary>
        public override IEnumerable<string> ErrorMessages
        {
            get
            {
                if (string.IsNullOrEmpty(Server))
                {
                    yield return "Database: the server name must be set.";
                }
                if (string.IsNullOrEmpty(Database))
                {
                    yield return "Database: the database name must be set.";
                }
            }
        }

        protected override ApplyResult Restarts
        {
            // Which features restart depends on App.config's install flags, not on this section's
            // values.
            get { return AllInstalledFeatures; }
        }
    }
}
