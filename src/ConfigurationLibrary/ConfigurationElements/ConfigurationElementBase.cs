/*
 * Keeps one section's values as strings keyed by property name, which CallerMemberName supplies. A
 * subclass property therefore calls GetValue or SetValue with no argument and reaches its own
 * entry. ReadValues replaces the whole dictionary with the section from the file. WriteValues
 * writes the dictionary back, saves it and returns the subclass's Restarts. Setter edits stay in
 * memory until WriteValues, and a later ReadValues discards them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationElements
{
    /// <summary>
    /// Keeps the values of one section of the server configuration file, by property name.
    /// </summary>
    public abstract class ConfigurationElementBase : IConfigurationElement
    {
        private readonly string m_SectionName;
        private readonly GlobalConfigurationElement m_Global;
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();
        private bool m_Enabled = true;

        protected ConfigurationElementBase(string sectionName, GlobalConfigurationElement global)
        {
            m_SectionName = sectionName;
            m_Global = global;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        [Browsable(false)]
        public abstract IEnumerable<string> ErrorMessages { get; }

        /// <summary>
        /// The restarts that writing this element needs.
        /// </summary>
        protected abstract ApplyResult Restarts { get; }

        /// <summary>
        /// Restarts every installed feature.
        /// </summary>
        protected ApplyResult AllInstalledFeatures
        {
            get
            {
                // CalculationsService stays false here because ApplyResult never sets it.
                FeatureInfo featureInfo = m_Global.FeatureInfo;
                return new ApplyResult(featureInfo.WebServerInstalled, featureInfo.DistributionInstalled, featureInfo.ProcessBridgeInstalled);
            }
        }

        public void ReadValues()
        {
            m_Values = new ServerConfigurationFile(m_Global.ConfigurationFilePath).ReadSection(m_SectionName);
        }

        public ApplyResult WriteValues()
        {
            // A fresh file object re-reads the file from disk, so this section is merged into the
            // file's current content; attributes that the dictionary lacks stay as they are.
            var file = new ServerConfigurationFile(m_Global.ConfigurationFilePath);
            file.WriteSection(m_SectionName, m_Values);
            file.Save();
            return Restarts;
        }

        protected string GetValue([CallerMemberName] string name = null)
        {
            string value;
            // A name that was never read or set gives an empty string, never null.
            return m_Values.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// A value that is not a number reads as 0.
        /// </summary>
        protected int GetNumber([CallerMemberName] string name = null)
        {
            int value;
            // NumberStyles.Integer allows surrounding white space and a leading sign: " 42" gives
            // 42 and "-5" gives -5. "4.2", "abc" and the overflowing "99999999999" all give 0.
            return int.TryParse(GetValue(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected void SetValue(string value, [CallerMemberName] string name = null)
        {
            // A null is kept as an empty string, so no stored value is ever null.
            m_Values[name] = value ?? string.Empty;

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected void SetNumber(int value, [CallerMemberName] string name = null)
        {
            SetValue(value.ToString(CultureInfo.InvariantCulture), name);
        }
    }
}
