using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmPassword : Form
    {
        /// <summary>
        /// The unit's password, sent after "$login" and the last two MAC bytes.
        /// </summary>
        public string sPassword = string.Empty;

        public frmPassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sPassword = txtPassword.Text;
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
