/*
 * Fills the labels and title from the executing assembly's product attribute and version as the
 * dialog is built. It closes on OK, Enter or Escape, because the same button is both the accept
 * and the cancel button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Mobius
{
    /// <summary>
    /// Shows the program's name and version, read from the assembly.
    /// </summary>
    public partial class aboutBox : Form
    {
        public aboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // If the assembly has no AssemblyProduct attribute, this cast gives null and reading
            // Product throws.
            lblProduct.Text = ((AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            this.Text = "About " + lblProduct.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
