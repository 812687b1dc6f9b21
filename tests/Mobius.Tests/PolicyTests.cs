/*
 * Checks the Policies node: how its policies are listed in detail view, and how dropping policies
 * on another farm copies their settings but refuses a name already there.
 */
using System.Linq;
using System.Windows.Forms;
using MetaFrameCOM;
using Xunit;

namespace Mobius.Tests
{
    public class PolicyTests
    {
        [Fact]
        public void APoliciesNodeListsItsPoliciesInDetail()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv01");
                TreeNode policies = window.Node("Head Office", "Policies");
                // Going to Applications and back makes the list be rebuilt; exactly four columns
                // afterwards means the second build adds no column twice.
                window.Select(policies);
                window.Select(window.Node("Head Office", "Applications"));
                window.Select(policies);

                Assert.Equal(View.Details, window.List.View);
                Assert.Equal(new[] { "Name", "Priority", "Status", "Description" }, window.List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                // Each row is name, priority, status and description joined with bars, then its
                // image key. An enabled policy shows Enabled with policy, and a disabled one shows
                // Disabled with policy_disabled.
                Assert.Equal(new[] { "Standard users|1|Enabled|Settings for all users|policy", "Kiosk|2|Disabled|Locked-down kiosks|policy_disabled" },
                    window.List.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)) + "|" + i.ImageKey));
                Assert.Equal("2 items", window.Status);

                // The bar takes the next farm load's percentages: Branch's last is 50, at the second of its two items.
                window.Connect("mfsrv02");
                Assert.Equal(50, window.Get<ToolStripProgressBar>("toolStripProgressBar1").Value);
            }
        }

        [Fact]
        public void PoliciesCopyToAnotherFarmWithTheirSettingsButNotOverAName()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Connect("mfsrv01");
                window.Connect("mfsrv02");
                window.Select(window.Node("Head Office", "Policies"));
                window.SelectItems("Standard users", "Kiosk");
                TreeNode target = window.Node("Branch", "Policies");
                // Branch already has a Kiosk, so of the two policies only Standard users copies,
                // and one error box appears.
                Assert.Equal(new[] { "Error copying policy." }, MainWindow.Boxes(() => window.Drop(target)));

                window.Select(target);
                Assert.Equal(new[] { "Kiosk", "Standard users" }, window.List.Items.Cast<ListViewItem>().Select(i => i.Text));
                IMetaFramePolicy2 copy = (IMetaFramePolicy2)window.List.Items[1].Tag;
                // Priority comes out 2 rather than the source's 1, set by the target farm; enabled
                // state, description and user settings come from the source.
                Assert.Equal(new object[] { 2, 1, "Settings for all users", 1, 1, "clipboard" }, new object[] { copy.Priority, copy.Enabled, copy.Description,
                    copy.UserPolicy2.AllowShadow, copy.UserPolicy2.DisableClientDriveMapping, copy.UserPolicy2.VCPolicies });
                // Branch's own Kiosk keeps its description, so the refused copy wrote nothing over
                // it.
                Assert.Equal("Branch kiosks", ((IMetaFramePolicy2)window.List.Items[0].Tag).Description);
            }
        }
    }
}
