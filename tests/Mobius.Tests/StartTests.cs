/*
 * Checks what the main window opens with, and that the options dialog saves its checkboxes on OK
 * and not on Cancel. Because OK writes persistent user settings, the finally block sets both back
 * to false and saves.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Mobius.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithTheEnterpriseFarmsRoot()
        {
            using (MainWindow window = new MainWindow())
            {
                Assert.Equal("Enterprise Farms", window.Tree.Nodes[0].Text);
                Assert.Equal(new[] { "&File", "&Tools", "&Help" },
                    new[] { 0, 1, 2 }.Select(i => window.Get<MenuStrip>("menuStrip1").Items[i].Text).ToArray());
            }
        }

        [Fact]
        public void OptionsKeepWhatOKSavesAndCancelDrops()
        {
            try
            {
                // Controls[name] searches only the form's direct children, so each checkbox and
                // button must sit directly on it.
                frmOptions options = new frmOptions();
                options.Show();
                ((CheckBox)options.Controls["chkDynamicPopulation"]).Checked = true;
                ((CheckBox)options.Controls["chkCopyAppUsers"]).Checked = true;
                ((Button)options.Controls["btnOK"]).PerformClick();
                // Reload reads back what was stored, so passing proves OK saved the values rather
                // than only setting them.
                Mobius.Properties.Settings.Default.Reload();
                Assert.True(Mobius.Properties.Settings.Default.DynamicPopulation);
                Assert.True(Mobius.Properties.Settings.Default.CopyAppUsers);

                options = new frmOptions();
                options.Show();
                Assert.True(((CheckBox)options.Controls["chkDynamicPopulation"]).Checked);
                ((CheckBox)options.Controls["chkDynamicPopulation"]).Checked = false;
                ((Button)options.Controls["btnCancel"]).PerformClick();
                // After Cancel the stored value is still true, so clearing the box was not saved.
                Mobius.Properties.Settings.Default.Reload();
                Assert.True(Mobius.Properties.Settings.Default.DynamicPopulation);
            }
            finally
            {
                // Left true, these would change tree loading and application copying in later
                // tests.
                Mobius.Properties.Settings.Default.DynamicPopulation = false;
                Mobius.Properties.Settings.Default.CopyAppUsers = false;
                Mobius.Properties.Settings.Default.Save();
            }
        }
    }
}
