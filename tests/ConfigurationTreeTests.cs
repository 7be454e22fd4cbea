/*
 * Checks that selecting a node in the configuration tree hands on either that element's own panel
 * or a list panel of a category's children. It also checks that an edit made through an element
 * reaches the tree's ElementChanged event. The test builds a root node and two categories, then
 * adds one element panel to each category. It hosts the tree in a shown form before selecting, and
 * checks the latest panel handed on after each selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;
using SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels;
using Xunit;

namespace SelraNia.Server.ConfigurationManager.Tests
{
    public class ConfigurationTreeTests : ConsoleTest
    {
        [Fact]
        public void SelectingANodeHandsOnItsPanelOrAListOfItsChildren()
        {
            var tree = new ConfigurationTree();
            var shown = new List<Control>();
            int changes = 0;
            // Every selection event appends its panel, so shown.Last() is always the panel from
            // the most recent selection.
            tree.ConfigurationTreeSelectionChanged += (sender, e) => shown.Add(e.Panel);
            tree.ElementChanged += (sender, e) => changes++;
            tree.CreateRoot(ManagementConsole.RootNode, ManagementConsole.RootNode);
            tree.AddCategoryNode(ManagementConsole.ParentNodeDatabase, "Database");
            tree.AddCategoryNode(ManagementConsole.ParentNodeDistribution, "Server");
            var database = new DatabaseConfigurationElementPanel(Element<IDatabaseConfigurationElement>());
            var distribution = new DistributionServiceConfigurationPanel(Element<IDistributionServiceConfigurationElement>());
            tree.AddElementNode(database);
            tree.AddElementNode(distribution);
            var form = new Form();
            form.Controls.Add(tree);
            form.Show();

            tree.SelectElement(distribution.ConfigurationElement);
            Assert.Same(distribution, shown.Last());
            tree.SelectFirstElement();
            Assert.Same(database, shown.Last());

            // The tree's first child control is its TreeView. Node 0 is the root, and its children
            // are the categories in the order they were added, so Nodes[1] is the distribution
            // category.
            var treeView = (TreeView)tree.Controls[0];
            treeView.SelectedNode = treeView.Nodes[0].Nodes[1];
            var list = (ListPanel)shown.Last();
            Assert.Equal(ManagementConsole.ParentNodeDistribution, list.Header);
            Assert.Equal(new[] { "Distribution Service" }, ((ListView)list.Controls.Find("listView1", true).Single()).Items.Cast<ListViewItem>().Select(item => item.Text));
            treeView.SelectedNode = treeView.Nodes[0];
            Assert.IsType<ListPanel>(shown.Last());
            treeView.SelectedNode = treeView.Nodes[0].Nodes[1];
            // Selecting the same category a second time hands on the very same ListPanel instance
            // rather than building a new one.
            Assert.Same(list, shown.Last());

            ((IDatabaseConfigurationElement)database.ConfigurationElement).Server = "db02";
            // One property change on the element raises ElementChanged exactly once.
            Assert.Equal(1, changes);
        }
    }
}
