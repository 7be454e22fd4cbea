/*
 * Builds one shared instance through the static field initializer, which creates the five
 * configuration elements, one per element interface, all sharing a single
 * GlobalConfigurationElement. Callers reach it through Instance and fetch an element by passing
 * its interface type. A panel and any other code asking for the same interface therefore get the
 * same object and see each other's unsaved edits.
 */
using System;
using System.Collections.Generic;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;

namespace SelraNia.Server.ConfigurationLibrary
{
    public interface IConfigurationElementFactory
    {
        GlobalConfigurationElement Global { get; }

        IConfigurationElement GetElement(Type interfaceType);
    }

    /// <summary>
    /// Holds one element per interface, so every caller edits and checks the same instance.
    /// </summary>
    public class ConfigurationElementFactory : IConfigurationElementFactory
    {
        private static readonly ConfigurationElementFactory m_Instance = new ConfigurationElementFactory();

        private readonly GlobalConfigurationElement m_Global = new GlobalConfigurationElement();
        /// <summary>
        /// The keys are the element interfaces, not the concrete classes, so passing
        /// typeof(DatabaseConfigurationElement) finds nothing.
        /// </summary>
        private readonly Dictionary<Type, IConfigurationElement> m_Elements = new Dictionary<Type, IConfigurationElement>();

        private ConfigurationElementFactory()
        {
            m_Elements.Add(typeof(IDatabaseConfigurationElement), new DatabaseConfigurationElement(m_Global));
            m_Elements.Add(typeof(IIdentityConfigurationElement), new IdentityConfigurationElement(m_Global));
            m_Elements.Add(typeof(IUserSettingsConfigurationElement), new UserSettingsConfigurationElement(m_Global));
            m_Elements.Add(typeof(IDistributionServiceConfigurationElement), new DistributionServiceConfigurationElement(m_Global));
            m_Elements.Add(typeof(IProcessBridgeConfigurationElement), new ProcessBridgeConfigurationElement(m_Global));
        }

        public static ConfigurationElementFactory Instance
        {
            get { return m_Instance; }
        }

        public GlobalConfigurationElement Global
        {
            get { return m_Global; }
        }

        public IConfigurationElement GetElement(Type interfaceType)
        {
            // The dictionary indexer throws KeyNotFoundException for any type not registered in
            // the constructor.
            return m_Elements[interfaceType];
        }
    }
}
