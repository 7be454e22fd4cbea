using System.Collections.Generic;
using System.ComponentModel;

namespace SelraNia.Server.ConfigurationLibrary
{
    /// <summary>
    /// One section of the server configuration file, edited by one panel. Every value set raises
    /// PropertyChanged; ErrorMessages are computed from the current values.
    /// </summary>
    public interface IConfigurationElement : INotifyPropertyChanged
    {
        bool Enabled { get; set; }

        IEnumerable<string> ErrorMessages { get; }

        void ReadValues();

        /// <summary>
        /// Writes the values to the server configuration file and returns the restarts they need.
        /// </summary>
        ApplyResult WriteValues();
    }
}
