using System;
using System.Windows.Forms;

namespace Mobius
{
    /// <summary>
    /// Asks for the name of a server in the farm to connect to.
    /// </summary>
    public partial class frmConnectFarm : Form
    {
        public string strServerName;

        public frmConnectFarm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strServerName = txtServerName.Text;
        }
    }
}
