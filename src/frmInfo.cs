/*
 * Shows the application's product name and version in a small dialog that closes with an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmInfo : Form
    {
        public frmInfo()
        {
            InitializeComponent();
            // The labels exist only after InitializeComponent has run, so they are filled after
            // it.
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
