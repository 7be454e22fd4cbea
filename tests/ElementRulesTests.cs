/*
 * Checks the rules of each configuration element. Setting one property to a bad value must produce
 * exactly one named error message, and WriteValues must request the restarts that belong to that
 * element. It also checks that a failing restart command throws and stops the remaining restarts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using SelraNia.Server.ConfigurationLibrary;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;
using SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers;
using Xunit;

namespace SelraNia.Server.ConfigurationManager.Tests
{
    public class ElementRulesTests : ConsoleTest
    {
        /// <summary>
        /// Each row breaks exactly one rule. For example, a port of 65536 is one above the allowed
        /// range of 1 to 65535. Numeric values are boxed ints so that SetValue matches int
        /// properties.
        /// </summary>
        public static IEnumerable<object[]> BrokenRules()
        {
            yield return new object[] { typeof(IDatabaseConfigurationElement), "Server", "", "Database: the server name must be set." };
            yield return new object[] { typeof(IDatabaseConfigurationElement), "Database", "", "Database: the database name must be set." };
            yield return new object[] { typeof(IIdentityConfigurationElement), "UserName", "", "User Identity: the user name must be set." };
            yield return new object[] { typeof(IUserSettingsConfigurationElement), "SessionTimeout", 0, "User Settings: the session timeout must be above 0 minutes." };
            yield return new object[] { typeof(IUserSettingsConfigurationElement), "DefaultLanguage", "", "User Settings: the default language must be set." };
            yield return new object[] { typeof(IDistributionServiceConfigurationElement), "Port", 65536, "Distribution: the port must be between 1 and 65535." };
            yield return new object[] { typeof(IDistributionServiceConfigurationElement), "MaxConcurrentCalculations", 0, "Distribution: the maximum of concurrent calculations must be above 0." };
            yield return new object[] { typeof(IProcessBridgeConfigurationElement), "ExchangeFolder", "", "ProcessBridge: the exchange folder must be set." };
            yield return new object[] { typeof(IProcessBridgeConfigurationElement), "PollingInterval", 0, "ProcessBridge: the polling interval must be above 0 seconds." };
        }

        [Theory]
        [MemberData(nameof(BrokenRules))]
        public void ErrorMessages_NameEachBrokenRule(Type elementType, string property, object value, string message)
        {
            var element = ConfigurationElementFactory.Instance.GetElement(elementType);
            // The shipped configuration must load without errors, so the single message that
            // appears afterwards comes only from the changed property.
            element.ReadValues();
            Assert.Empty(element.ErrorMessages);

            elementType.GetProperty(property).SetValue(element, value, null);

            Assert.Equal(new[] { message }, element.ErrorMessages);
        }

        [Theory]
        [InlineData(typeof(IDatabaseConfigurationElement), true, true, false)]
        [InlineData(typeof(IIdentityConfigurationElement), true, true, false)]
        [InlineData(typeof(IUserSettingsConfigurationElement), true, false, false)]
        [InlineData(typeof(IDistributionServiceConfigurationElement), false, true, false)]
        [InlineData(typeof(IProcessBridgeConfigurationElement), false, false, true)]
        public void WriteValues_AsksForTheRestartsOfItsElement(Type elementType, bool webServer, bool distribution, bool processBridge)
        {
            // The process bridge is turned off for every row, yet the process bridge element still
            // asks for its own restart. The requested flags therefore follow the element, not the
            // installed features.
            SetFeatures(true, true, false);
            var element = ConfigurationElementFactory.Instance.GetElement(elementType);
            element.ReadValues();

            var restart = element.WriteValues().Restart;

            Assert.Equal(new[] { webServer, distribution, processBridge }, new[] { restart.WebServer, restart.Distribution, restart.ProcessBridge });
        }

        [Fact]
        public void FeaturesRestart_StopsAtTheFirstCommandThatFails()
        {
            // A fresh folder holds a shell script named iisreset that exits with code 3. It goes
            // first on PATH so that it shadows any stub of the same name.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "iisreset"), "#!/bin/sh\nexit 3\n");
            // The script needs its execute bit, and WaitForExit ensures the bit is set before the
            // restart runs.
            Process.Start("chmod", "+x " + Path.Combine(folder, "iisreset")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);

            try
            {
                var helper = new RestartElementHelper();
                helper.PendingRestarts.WebServer = true;
                helper.PendingRestarts.Distribution = true;

                // Both restarts are pending, and the web server restart fails first, which throws.
                var error = Assert.Throws<ConfigurationManagerException>(() => helper.FeaturesRestart());

                // The command is quoted with a trailing space because its argument string is
                // empty.
                Assert.Equal("'iisreset ' failed with exit code 3.", error.Message);
                // No stub was called, so the distribution restart never ran after the failure.
                Assert.Empty(StubCalls());
            }
            finally
            {
                // PATH is restored even on failure so later tests find the stubs again.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}
