/*
 * Shows the two saved options as check boxes when it opens. OK copies the boxes into the shared
 * settings and saves them before closing. Cancel or Escape closes without writing, so the next
 * time it opens it shows the last saved values.
 */
using System;
using System.Windows.Forms;

namespace Mobius
{
    /// <summary>
    /// Sets the options that the main window reads from the settings.
    /// </summary>
    public partial class frmOptions : Form
    {
        public frmOptions()
        {
            InitializeComponent();
            chkDynamicPopulation.Checked = Mobius.Properties.Settings.Default.DynamicPopulation;
            chkCopyAppUsers.Checked = Mobius.Properties.Settings.Default.CopyAppUsers;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Mobius.Properties.Settings.Default.DynamicPopulation = chkDynamicPopulation.Checked;
            Mobius.Properties.Settings.Default.CopyAppUsers = chkCopyAppUsers.Checked;
            // Without Save, the new values would last only until the program exits.
            Mobius.Properties.Settings.Default.Save();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
