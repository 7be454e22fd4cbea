/*
 * Loads the XML file once and edits that in-memory copy. ReadSection and WriteSection map a
 * section's attributes to and from a dictionary, decrypting or encrypting each value while the
 * root's encrypted flag is set. Nothing reaches disk until Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers
{
    /// <summary>
    /// The server configuration file: one XML element per section, one attribute per value. An
    /// encrypted file holds every value as ProtectedData cipher text; reading and writing hide that.
    /// </summary>
    public class ServerConfigurationFile
    {
        private const string EncryptedAttribute = "encrypted";

        private readonly string m_Path;
        private readonly XDocument m_Document;

        public ServerConfigurationFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new ConfigurationManagerException(string.Format("The configuration file {0} was not found.", path));
            }

            m_Path = path;
            m_Document = XDocument.Load(path);
        }

        public bool Encrypted
        {
            // A missing attribute gives null and so false; a value that the XAttribute bool
            // conversion cannot parse throws.
            get { return (bool?)m_Document.Root.Attribute(EncryptedAttribute) ?? false; }
        }

        public Dictionary<string, string> ReadSection(string name)
        {
            // An absent section is added as an empty element and reads as an empty dictionary; the
            // addition persists only if Save runs.
            return GetSection(name).Attributes().ToDictionary(
                attribute => attribute.Name.LocalName,
                attribute => Encrypted ? Unprotect(attribute.Value) : attribute.Value);
        }

        public void WriteSection(string name, IDictionary<string, string> values)
        {
            XElement section = GetSection(name);

            foreach (var pair in values)
            {
                // SetAttributeValue adds or replaces, so attributes absent from values stay in the
                // section.
                section.SetAttributeValue(pair.Key, Encrypted ? Protect(pair.Value) : pair.Value);
            }
        }

        /// <summary>
        /// Rewrites every value in the requested form; a file already in that form is left as it is.
        /// </summary>
        public void SetEncrypted(bool encrypted)
        {
            if (Encrypted == encrypted)
            {
                return;
            }

            // All sections are read in their current form before the flag changes, because
            // ReadSection decrypts according to the flag; flipping the flag first would pass plain
            // text to Unprotect.
            var sections = m_Document.Root.Elements().ToDictionary(section => section.Name.LocalName, section => ReadSection(section.Name.LocalName));
            // A null value removes the attribute, so a decrypted file has no encrypted flag at
            // all.
            m_Document.Root.SetAttributeValue(EncryptedAttribute, encrypted ? "true" : null);

            foreach (var pair in sections)
            {
                WriteSection(pair.Key, pair.Value);
            }

            Save();
        }

        public void Save()
        {
            m_Document.Save(m_Path);
        }

        private XElement GetSection(string name)
        {
            XElement section = m_Document.Root.Element(name);

            if (section == null)
            {
                section = new XElement(name);
                m_Document.Root.Add(section);
            }

            return section;
        }

        private static string Protect(string value)
        {
            // This uses LocalMachine scope with no extra entropy, so the Base64 cipher text
            // unprotects only on the same machine, under any account there.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.LocalMachine));
        }

        private static string Unprotect(string value)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.LocalMachine));
        }
    }
}
