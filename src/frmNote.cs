using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmNote : Form
    {
        /// <summary>
        /// The note typed for the list.csv row of the unit just initialized.
        /// </summary>
        public string Nota = string.Empty;

        public frmNote()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Nota = txtNota.Text;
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
