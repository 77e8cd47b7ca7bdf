using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmManualUpgrade : Form
    {
        /// <summary>
        /// The address of the unit to flash when none is selected in the list.
        /// </summary>
        public string sIPAddress = string.Empty;
        /// <summary>
        /// Its MAC as eflash takes it, six hex bytes separated by dots: "00.1A.2B.3C.4D.5E".
        /// </summary>
        public string sMAC = string.Empty;

        public frmManualUpgrade()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sIPAddress = txtIPAddress.Text;
            sMAC = txtMAC.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
