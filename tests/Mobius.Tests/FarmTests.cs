/*
 * Checks connecting to farms, a failed connection, refresh and dynamic population, reading the
 * tree's texts and the status label after each step.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Mobius.Tests
{
    public class FarmTests
    {
        [Fact]
        public void ConnectShowsTheFarmSortedAndBrowsesIt()
        {
            using (MainWindow window = new MainWindow())
            {
                // The new node is named after the farm, not the server: mfsrv01 shows as Head
                // Office.
                TreeNode farm = window.Connect("mfsrv01");
                Assert.Equal("Head Office", farm.Text);
                Assert.Equal(new[] { "Applications", "Policies" }, MainWindow.Texts(farm));
                TreeNode root = window.Node("Head Office", "Applications");
                // Folders come before applications, and each group is in name order, as the
                // expected lists show.
                Assert.Equal(new[] { "Admin", "Office", "Command Prompt" }, MainWindow.Texts(root));
                Assert.Equal(new[] { "Reports", "Calculator", "Intranet", "Notepad" }, MainWindow.Texts(root.Nodes[1]));
                // An application node's ImageKey holds its distinguished name.
                Assert.Equal("Applications/Office/Notepad", root.Nodes[1].Nodes[3].ImageKey);

                window.Select(root);
                // A selected folder shows its item count; a selected item shows its distinguished
                // name.
                Assert.Equal("3 items", window.Status);
                window.SelectItems("Command Prompt");
                Assert.Equal("Applications/Command Prompt", window.Status);

                Assert.Equal("Branch", window.Connect("mfsrv02").Text);
                Assert.Equal(new[] { "Head Office", "Branch" }, MainWindow.Texts(window.Tree.Nodes[0]));
            }
        }

        [Fact]
        public void AServerWithNoFarmShowsTheErrorAndLeavesTheTree()
        {
            using (MainWindow window = new MainWindow())
            {
                TreeNode farm = null;
                // The unknown server raises one error box. No farm node is added, so Connect gives
                // null only after its 20-second wait, and this test runs that long.
                Assert.Equal(new[] { "Error Connecting to Farm" }, MainWindow.Boxes(() => farm = window.Connect("nosuchserver")));
                Assert.Null(farm);
                Assert.Empty(window.Tree.Nodes[0].Nodes);
                // A later connection still works after the failure.
                Assert.NotNull(window.Connect("mfsrv02"));
            }
        }

        [Fact]
        public void RefreshRebuildsAFolderFromTheFarm()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv02");
                TreeNode root = window.Node("Branch", "Applications");
                ((MetaFrameCOM.IMetaFrameFolder)root.Tag).CreateSubFolder("Added");
                window.Select(root);
                // Two nulls fill the click handler's sender and event arguments; Call matches the
                // handler by its name and those two parameters.
                window.Call("miRefresh_Click", null, null);
                Assert.Equal(new[] { "Added", "Shared", "Notepad" }, MainWindow.Texts(root));
            }
        }

        [Fact]
        public void DynamicPopulationLoadsAFolderWhenItIsSelected()
        {
            using (MainWindow window = new MainWindow())
            {
                Mobius.Properties.Settings.Default.DynamicPopulation = true;
                window.Connect("mfsrv01");
                TreeNode office = window.Node("Head Office", "Applications", "Office");
                // With DynamicPopulation on, Office is empty until selected, and selecting it
                // loads only one level: Reports stays empty.
                Assert.Empty(office.Nodes);
                window.Select(office);
                Assert.Equal(new[] { "Reports", "Calculator", "Intranet", "Notepad" }, MainWindow.Texts(office));
                Assert.Empty(office.Nodes[0].Nodes);
                Assert.Equal("4 items", window.Status);
            }
        }
    }
}
