/*
 * Checks drag-and-drop copying between two farms in one window. Each test connects mfsrv01 (Head
 * Office) and mfsrv02 (Branch), selects a source node so its entries fill the list, then selects
 * list items and drops them on a target node. MainWindow.Boxes collects the message boxes the drop
 * raises, so an empty result means the copy reported no error. Results are read back from the tree
 * texts and from the farm objects each node holds in its Tag, through Names and App.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.DynamicProxy;
using MetaFrameCOM;
using Xunit;

namespace Mobius.Tests
{
    public class CopyTests
    {
        /// <summary>
        /// Casts each element to IMetaFrameUser and takes its UserName; an element of another type
        /// throws InvalidCastException.
        /// </summary>
        private static string[] Names(System.Collections.ICollection accounts)
        {
            return accounts.Cast<IMetaFrameUser>().Select(a => a.UserName).ToArray();
        }

        private static IMetaFrameApplication App(TreeNode folder, string name)
        {
            // Single throws when no child, or more than one, has that text, so a missing or
            // doubled copy fails here.
            return (IMetaFrameApplication)folder.Nodes.Cast<TreeNode>().Single(n => n.Text == name).Tag;
        }

        [Fact]
        public void ApplicationsAndContentCopyToAnotherFarmWithTheirUsers()
        {
            using (MainWindow window = new MainWindow())
            {
                // Asks the copy to carry users and groups; MainWindow.Dispose reloads the
                // settings, so this unsaved change ends with the test.
                Mobius.Properties.Settings.Default.CopyAppUsers = true;
                window.Connect("mfsrv01");
                window.Connect("mfsrv02");
                TreeNode office = window.Node("Head Office", "Applications", "Office");
                IMetaFrameWinApp4 source = ((IMetaFrameApplication4)App(office, "Notepad")).WinAppObject4;
                // Byte 50 of the icon data is set to 7 and written back, so the IconStream
                // comparison below checks that the copy took this changed icon; SetValue needs the
                // array to hold more than 50 bytes.
                Array mask = (Array)source.IconMaskBitmap, data = (byte[])source.IconDataBitmap;
                data.SetValue((byte)7, 50);
                source.SetIconBitmaps(source.IconMaskSize, ref mask, source.IconDataSize, ref data);
                window.Select(office);
                TreeNode target = window.Node("Branch", "Applications", "Shared");
                // Nothing in the list is selected yet, so the drag is expected to be refused; with
                // two items selected it becomes Copy.
                Assert.Equal(DragDropEffects.None, window.DragOver(target));
                window.SelectItems("Notepad", "Intranet");
                Assert.Equal(DragDropEffects.Copy, window.DragOver(target));
                Assert.Empty(MainWindow.Boxes(() => window.Drop(target)));

                Assert.Equal(new[] { "Intranet", "Notepad" }, MainWindow.Texts(target));
                IMetaFrameApplication4 notepad = (IMetaFrameApplication4)App(target, "Notepad");
                Assert.Equal("Applications/Shared/Notepad", notepad.DistinguishedName);
                Assert.Equal("C:\\Windows\\notepad.exe", notepad.WinAppObject.DefaultInitProg);
                Assert.Equal(new[] { "txt" }, notepad.WinAppObject2.FileTypes.Cast<IMetaFrameFileType>().Select(f => f.name));
                // Users and groups come across because CopyAppUsers is on; the folder test, which
                // leaves it unset, expects none.
                Assert.Equal(new[] { "alice" }, Names(notepad.Users));
                Assert.Equal(new[] { "Office Staff" }, notepad.Groups.Cast<IMetaFrameGroup>().Select(g => g.GroupName));
                Assert.Equal((byte[])source.IconStream, (byte[])notepad.WinAppObject4.IconStream);

                IMetaFrameContent intranet = (IMetaFrameContent)App(target, "Intranet");
                // Intranet is content, not a Windows application, so its type and address are
                // checked through IMetaFrameContent instead.
                Assert.Equal(MetaFrameObjectType.mfObjContent, ((IMetaFrameApplication)intranet).AppType);
                Assert.Equal("http://intranet/", intranet.ContentAddress);
                Assert.Equal(new[] { "Everyone" }, Names(((IMetaFrameApplication)intranet).Groups));
            }
        }

        [Fact]
        public void AnApplicationOfAnOlderFarmCopiesWithItsLevelThreeSettings()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv01");
                window.Connect("mfsrv02");
                window.Select(window.Node("Head Office", "Applications", "Office"));
                window.SelectItems("Notepad");
                // The list item's Tag holds the application the drop copies. WaitOnPrinterCreation
                // is set on it, and then the Tag is swapped for a Castle proxy that implements
                // only IMetaFrameApplication3 and forwards to the original, so the copy must still
                // carry the flag without the level-four interface.
                ListViewItem item = window.List.SelectedItems[0];
                ((IMetaFrameApplication3)item.Tag).WinAppObject3.WaitOnPrinterCreation = true;
                // An application of a farm whose library goes no further than IMetaFrameApplication3.
                item.Tag = new ProxyGenerator().CreateInterfaceProxyWithTarget((IMetaFrameApplication3)item.Tag);

                TreeNode target = window.Node("Branch", "Applications", "Shared");
                Assert.Empty(MainWindow.Boxes(() => window.Drop(target)));
                // Reads the flag back through level three, the interface the proxy offered.
                Assert.True(((IMetaFrameApplication3)App(target, "Notepad")).WinAppObject3.WaitOnPrinterCreation);
            }
        }

        [Fact]
        public void AFolderCopiesWithItsSubfoldersAndApplications()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv01");
                window.Connect("mfsrv02");
                window.Select(window.Node("Head Office", "Applications"));
                // Selecting the item Office copies the whole folder, not a single application.
                window.SelectItems("Office");
                TreeNode target = window.Node("Branch", "Applications");
                Assert.Empty(MainWindow.Boxes(() => window.Drop(target)));

                TreeNode office = window.Node("Branch", "Applications", "Office");
                // Reports, a subfolder, comes across with its own application and is listed ahead
                // of the applications, as in the source.
                Assert.Equal(new[] { "Reports", "Calculator", "Intranet", "Notepad" }, MainWindow.Texts(office));
                Assert.Equal(new[] { "Report Viewer" }, MainWindow.Texts(office.Nodes[0]));
                // The distinguished name is rebuilt from the target's path, under
                // Applications/Office/Reports.
                Assert.Equal("Applications/Office/Reports/Report Viewer", App(office.Nodes[0], "Report Viewer").DistinguishedName);
                // CopyAppUsers is not set in this test, so no users are expected on the copy.
                Assert.Empty(App(office, "Notepad").Users);
            }
        }

        [Fact]
        public void ANameAlreadyInTheTargetFolderIsRefused()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv01");
                window.Connect("mfsrv02");
                TreeNode root = window.Node("Head Office", "Applications");
                window.Select(root);
                window.SelectItems("Office", "Command Prompt");
                // Dropping Office and Command Prompt back on their own folder clashes with both
                // names: one error box each, and the folder keeps its three entries.
                Assert.Equal(new[] { "Error copying application.", "Error copying application." }, MainWindow.Boxes(() => window.Drop(root)));
                Assert.Equal(new[] { "Admin", "Office", "Command Prompt" }, MainWindow.Texts(root));

                window.Select(window.Node("Head Office", "Applications", "Office"));
                window.SelectItems("Notepad");
                TreeNode target = window.Node("Branch", "Applications");
                // Branch's Applications already holds a Notepad, so the copy is refused once and
                // the folder is unchanged.
                Assert.Equal(new[] { "Error copying application." }, MainWindow.Boxes(() => window.Drop(target)));
                Assert.Equal(new[] { "Shared", "Notepad" }, MainWindow.Texts(target));
            }
        }
    }
}
