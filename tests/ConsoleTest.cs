/*
 * Base class for the console tests. Each test points the console's App.config settings at a
 * private temp copy of the server configuration and at a private stub log, through the loaded
 * configuration and an environment variable. Both of these are process-wide, so the assembly
 * attribute turns off parallel test runs. Dispose closes every open form and deletes both temp
 * files.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelraNia.Server.ConfigurationManager.Tests
{
    /// <summary>
    /// Each test gets its own copy of the shipped server configuration file and its own stub log,
    /// with every feature installed.
    /// </summary>
    public abstract class ConsoleTest : IDisposable
    {
        /// <summary>
        /// GetTempFileName already creates an empty file at this path, which is why the copy below
        /// must overwrite it.
        /// </summary>
        protected readonly string m_ConfigurationFile = Path.GetTempFileName();
        protected readonly string m_StubLog = Path.GetTempFileName();

        protected ConsoleTest()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelraNia.Server.config"), m_ConfigurationFile, true);
            // StubCalls reads back whatever is written to this file, so each test sees only its
            // own calls.
            Environment.SetEnvironmentVariable("SELRANIA_STUB_LOG", m_StubLog);
            SetFeatures(true, true, true);
        }

        /// <summary>
        /// Sets the console's App.config values in the configuration that Mono's ConfigurationManager
        /// has loaded (Mono's RefreshSection does nothing).
        /// </summary>
        protected void SetFeatures(bool webServer, bool distribution, bool processBridge)
        {
            // Reads the private static configSystem field and then its non-public Configuration
            // property to reach the already-loaded Configuration object. Settings are then changed
            // in memory without writing App.config.
            var configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var config = (Configuration)configSystem.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configSystem, null);
            var settings = config.AppSettings.Settings;
            // bool.ToString gives "True" or "False".
            settings["WebServerInstalled"].Value = webServer.ToString();
            settings["DistributionInstalled"].Value = distribution.ToString();
            settings["ProcessBridgeInstalled"].Value = processBridge.ToString();
            settings["ConfigurationFile"].Value = m_ConfigurationFile;
        }

        protected static ManagementConsole ShowConsole()
        {
            var console = new ManagementConsole();
            console.Show();
            return console;
        }

        protected static T Find<T>(Control parent, string name) where T : class
        {
            // Single throws unless exactly one control with that name exists anywhere below
            // parent. The as cast yields null on a type mismatch.
            return parent.Controls.Find(name, true).Single() as T;
        }

        protected static T Element<T>()
        {
            return (T)ConfigurationElementFactory.Instance.GetElement(typeof(T));
        }

        protected static string[] Tabs(ManagementConsole console)
        {
            return Find<TabControl>(console, "tabControl1").TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        protected List<string> StubCalls()
        {
            // Lines are trimmed so stray whitespace or carriage returns do not break the
            // comparisons.
            return File.ReadAllLines(m_StubLog).Select(line => line.Trim()).ToList();
        }

        public void Dispose()
        {
            // OpenForms is copied first because disposing a form removes it from that collection
            // during the loop.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            File.Delete(m_ConfigurationFile);
            File.Delete(m_StubLog);
        }
    }
}
