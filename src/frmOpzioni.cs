using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmOpzioni : Form
    {
        /// <summary>
        /// This must be set before the form loads; OK saves the options through it.
        /// </summary>
        public Files FileManager;

        public frmOpzioni()
        {
            InitializeComponent();
        }

        private void frmOpzioni_Load(object sender, EventArgs e)
        {
            txtMAC.Text = Options.MACValue;
            txtBroadcast.Text = Options.BroadcastValue;
            numPort.Value = Options.PortNumber;
            // frmMain.GetIpFromInterface matches the saved value against these descriptions.
            foreach (NetworkInterface a in NetworkInterface.GetAllNetworkInterfaces())
            {
                cbInterface.Items.Add(a.Description);
            }
            cbInterface.Text = Options.sInterface;
            lblDBVersionValue.Text = Options.DBVersion;
            lblDBDateValue.Text = Options.DBDate;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new last MAC is written to the MAC list too, so Initialize goes on from it.
            if (txtMAC.Text != Options.MACValue)
            {
                Options.MACValue = txtMAC.Text;
                FileManager.ResetMAC(txtMAC.Text);
            }
            Options.BroadcastValue = txtBroadcast.Text;
            Options.PortNumber = (int)numPort.Value;
            Options.sInterface = cbInterface.Text;
            FileManager.SaveOptions();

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
