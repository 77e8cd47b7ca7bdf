using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    public partial class frmCameraNum : Form
    {
        /// <summary>
        /// This must be set before OK is pressed, because OK writes the camera picked into it.
        /// </summary>
        public frmMain FM;

        public frmCameraNum()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The spinner runs from 1 to 4, and CameraNum from 0 to 3.
            FM.CameraNum = (byte)(numCameraNum.Value - 1);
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
