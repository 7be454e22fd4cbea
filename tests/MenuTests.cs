/*
 * Exercises the console's Tasks menu. The launch items are checked through the programs they leave
 * in the stub log. The encryption items are checked by encrypting the configuration copy, reading
 * and writing values through a new console, and then decrypting back to readable text.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;
using Xunit;

namespace SelraNia.Server.ConfigurationManager.Tests
{
    public class MenuTests : ConsoleTest
    {
        private static void Click(ManagementConsole console, string item)
        {
            // Every item is looked up by name under the Tasks menu.
            var tasks = (ToolStripMenuItem)Find<MenuStrip>(console, "menuStrip1").Items["tasksToolStripMenuItem"];
            tasks.DropDownItems[item].PerformClick();
        }

        [Fact]
        public void LaunchItems_StartTheirPrograms()
        {
            var console = ShowConsole();

            foreach (var item in new[] { "openUsersManagerToolStripMenuItem", "openEventLogToolStripMenuItem", "restartIISToolStripMenuItem",
                "openIISManagerToolStripMenuItem", "openServiceManagerToolStripMenuItem" })
            {
                Click(console, item);
            }

            // The programs are started, not waited for.
            for (int i = 0; i < 100 && StubCalls().Count < 5; i++)
            {
                Thread.Sleep(100);
            }
            // The calls are sorted because programs started concurrently can log in any order.
            Assert.Equal(new[] { "eventvwr", "explorer http://localhost/SelraNiaAdmin", "iisreset", "inetmgr", "services.msc" }, StubCalls().OrderBy(call => call));
        }

        [Fact]
        public void EncryptedConfiguration_ReadsTheSameValuesAndDecryptsToTheReadableFile()
        {
            string plain = File.ReadAllText(m_ConfigurationFile).TrimEnd();
            var console = ShowConsole();

            Click(console, "encryptToolStripMenuItem");
            string encrypted = File.ReadAllText(m_ConfigurationFile);
            Assert.DoesNotContain("Db-Passw0rd", encrypted);
            Assert.DoesNotContain("localhost", encrypted);
            // Encrypting a second time leaves the already-encrypted file byte for byte unchanged.
            Click(console, "encryptToolStripMenuItem");
            Assert.Equal(encrypted, File.ReadAllText(m_ConfigurationFile));

            // A new console reads the encrypted file, and Element returns the factory's shared
            // instances.
            ShowConsole();
            var database = Element<IDatabaseConfigurationElement>();
            Assert.Equal("localhost", database.Server);
            Assert.Equal(30, Element<IProcessBridgeConfigurationElement>().PollingInterval);
            database.Password = "New-Passw0rd";
            database.WriteValues();
            // A value written while the file is encrypted stays out of plain sight.
            Assert.DoesNotContain("New-Passw0rd", File.ReadAllText(m_ConfigurationFile));

            Click(console, "decryptConfigurationToolStripMenuItem");
            // Decrypting restores the original text with only the password changed. The file ends
            // without the trailing whitespace that TrimEnd removed from the original.
            Assert.Equal(plain.Replace("Db-Passw0rd", "New-Passw0rd"), File.ReadAllText(m_ConfigurationFile));
        }
    }
}
