/*
 * Drives the management console as a user would, through its buttons, tab control, status strip,
 * error list and menu. It checks which tabs and status labels appear for the installed features,
 * and how edits turn into error counts. It also checks how Apply and OK write changed panels to
 * the test's configuration copy and then restart features. The progress form rows and the stub log
 * record each step so they can be compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;
using Xunit;

namespace SelraNia.Server.ConfigurationManager.Tests
{
    public class ManagementConsoleTests : ConsoleTest
    {
        private static ToolStripItem StatusLabel(ManagementConsole console, string name)
        {
            // Items[name] returns null when no item has that name.
            return Find<StatusStrip>(console, "statusStrip1").Items[name];
        }

        private static ConfigurationElementPanel Panel(ManagementConsole console, int tab)
        {
            // The first control on each tab page is that tab's element panel, and tab indices
            // follow the order returned by Tabs.
            return (ConfigurationElementPanel)Find<TabControl>(console, "tabControl1").TabPages[tab].Controls[0];
        }

        private static string[] ProgressRows()
        {
            // Single requires exactly one progress form to be open.
            var form = Application.OpenForms.OfType<ProgressIndicatorForm>().Single();
            // Sub-item texts are joined with spaces and then trimmed, so a row with an empty
            // message reads like "Database Apply".
            return Find<ListView>(form, "listView1").Items.Cast<ListViewItem>()
                .Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)).Trim())
                .ToArray();
        }

        [Fact]
        public void Start_ShowsATabAndAStatusLabelPerInstalledFeature()
        {
            var console = ShowConsole();

            // The base constructor installs all three features, which gives five tabs.
            Assert.Equal(new[] { "Database", "User Identity", "User Settings", "Distribution", "ProcessBridge" }, Tabs(console));
            Assert.All(new[] { "lblWebServer", "lblDistribution", "lblProcessBridge" }, name => Assert.True(StatusLabel(console, name).Available));
            // The error count label stays hidden while no element has errors.
            Assert.False(StatusLabel(console, "lblStatus").Available);
            Assert.Equal("localhost", ((IDatabaseConfigurationElement)Panel(console, 0).ConfigurationElement).Server);
        }

        [Fact]
        public void Start_LeavesOutTheFeaturesThatAreNotInstalled()
        {
            // With the web server and the process bridge off, the User Settings and ProcessBridge
            // tabs disappear, leaving three.
            SetFeatures(false, true, false);

            var console = ShowConsole();

            Assert.Equal(new[] { "Database", "User Identity", "Distribution" }, Tabs(console));
            Assert.False(StatusLabel(console, "lblWebServer").Available);
            Assert.True(StatusLabel(console, "lblDistribution").Available);
            Assert.False(StatusLabel(console, "lblProcessBridge").Available);
            var tasks = (ToolStripMenuItem)Find<MenuStrip>(console, "menuStrip1").Items["tasksToolStripMenuItem"];
            Assert.False(tasks.DropDownItems["openUsersManagerToolStripMenuItem"].Enabled);
        }

        [Fact]
        public void Start_WithNoFeatureInstalledFails()
        {
            SetFeatures(false, false, false);

            // The constructor itself throws a plain Exception, before any form is shown.
            var error = Assert.Throws<Exception>(() => new ManagementConsole());

            Assert.Equal("No features are installed.", error.Message);
        }

        [Fact]
        public void Edit_EmptyRequiredValuesListErrorsAndEnterOnARowSelectsItsTab()
        {
            var console = ShowConsole();
            var tabs = Find<TabControl>(console, "tabControl1");
            var errors = Find<ListView>(Find<ErrorsPanel>(console, "errorsPanel1"), "listView1");

            ((IDistributionServiceConfigurationElement)Panel(console, 3).ConfigurationElement).Port = 0;
            Assert.True(Panel(console, 3).HasChanges);
            Assert.Equal("1 Errors", StatusLabel(console, "lblStatus").Text.Trim());

            ((IDatabaseConfigurationElement)Panel(console, 0).ConfigurationElement).Server = string.Empty;
            Assert.Equal("2 Errors", StatusLabel(console, "lblStatus").Text.Trim());
            // The database error is listed first even though it was made second. The error list
            // follows tab order, which is why row 1 leads to the distribution tab, index 3.
            Assert.Equal("Database: the server name must be set.", errors.Items[0].SubItems[1].Text);

            errors.Items[1].Selected = true;
            // OnKeyPress is protected, so it is invoked through reflection with '\r' to simulate
            // Enter on the selected row.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(errors, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal(3, tabs.SelectedIndex);
        }

        [Fact]
        public void Apply_WritesTheChangedPanelsAndRestartsTheirFeatures()
        {
            var console = ShowConsole();
            ((IDistributionServiceConfigurationElement)Panel(console, 3).ConfigurationElement).Port = 9191;
            ((IDatabaseConfigurationElement)Panel(console, 0).ConfigurationElement).Server = "db02";

            Find<Button>(console, "btnApply").PerformClick();

            string file = File.ReadAllText(m_ConfigurationFile);
            Assert.Contains("Port=\"9191\"", file);
            Assert.Contains("Server=\"db02\"", file);
            Assert.False(Panel(console, 0).HasChanges);
            // Changed panels are applied in tab order, each as Apply then Finish. The restarts
            // then follow, each as Start then Finish, and a closing row ends the list.
            Assert.Equal(new[] { "Database Apply", "Database Finish", "Distribution Service Apply", "Distribution Service Finish",
                "Web Server Start", "Web Server Finish", "Distribution Service Start", "Distribution Service Finish",
                "Calculations Service Start", "Calculations Service Finish", "Process Bridge Start", "Process Bridge Finish", "All feartures Start" }, ProgressRows());
            // Each service restart appears in the log as a stop followed by a start, in the same
            // order as the progress rows.
            Assert.Equal(new[] { "iisreset", "net stop SelraNiaDistribution", "net start SelraNiaDistribution", "net stop SelraNiaCalculations",
                "net start SelraNiaCalculations", "net stop SelraNiaProcessBridge", "net start SelraNiaProcessBridge" }, StubCalls());
        }

        [Fact]
        public void Apply_ReportsFinishForAPanelThatNeedsNoRestart()
        {
            var console = ShowConsole();
            // A fresh panel around the database element reports no name and asks for no restart,
            // so only the bare rows and the closing row appear.
            var panel = new ConfigurationElementPanel(Panel(console, 0).ConfigurationElement);

            // ApplyChanges is private, so it is invoked through reflection with a list of panels
            // and a CancelEventArgs.
            typeof(ManagementConsole).GetMethod("ApplyChanges", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(console, new object[] { new List<ConfigurationElementPanel> { panel }, new CancelEventArgs() });

            Assert.Equal(new[] { "Apply", "Finish", "All feartures Start" }, ProgressRows());
        }

        [Fact]
        public void Apply_StopsAtAPanelThatFailsAndRestartsNothing()
        {
            var console = ShowConsole();
            ((IDatabaseConfigurationElement)Panel(console, 0).ConfigurationElement).Server = "db02";
            ((IDistributionServiceConfigurationElement)Panel(console, 3).ConfigurationElement).Port = 9191;
            File.Delete(m_ConfigurationFile);
            // A directory at the file's path makes the write fail on the first panel.
            Directory.CreateDirectory(m_ConfigurationFile);

            try
            {
                Find<Button>(console, "btnOK").PerformClick();

                // OK leaves the console open when applying fails.
                Assert.False(console.IsDisposed);
                // Applying stops at the first failing panel, so the distribution panel is never
                // applied.
                Assert.Equal(new[] { "Database Apply", "Database Error The configuration file " + m_ConfigurationFile + " was not found." }, ProgressRows());
                Assert.True(Panel(console, 0).HasChanges);
                Assert.Empty(StubCalls());
            }
            finally
            {
                // Removing the directory lets Dispose's File.Delete find no directory at that
                // path.
                Directory.Delete(m_ConfigurationFile);
            }
        }

        [Fact]
        public void Ok_AppliesAndCloses()
        {
            var console = ShowConsole();
            ((IUserSettingsConfigurationElement)Panel(console, 2).ConfigurationElement).DefaultLanguage = "de-DE";

            Find<Button>(console, "btnOK").PerformClick();

            Assert.True(console.IsDisposed);
            Assert.Contains("DefaultLanguage=\"de-DE\"", File.ReadAllText(m_ConfigurationFile));
            // A User Settings change asks only for the web server restart, so iisreset is the only
            // call.
            Assert.Equal(new[] { "iisreset" }, StubCalls());
        }
    }
}
