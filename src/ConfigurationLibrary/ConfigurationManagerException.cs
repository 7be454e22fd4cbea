/*
 * Error with a message, thrown for a missing configuration file or a failed restart command.
 */
using System;

namespace SelraNia.Server.ConfigurationLibrary
{
    [Serializable]
    public class ConfigurationManagerException : Exception
    {
        public ConfigurationManagerException(string message)
            : base(message)
        {
        }
    }
}
