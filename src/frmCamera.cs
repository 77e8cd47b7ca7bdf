/*
 * Edits the per-camera settings held in FM.cameraParameter, one camera at a time, chosen by
 * numCameraNum (1–4, kept zero-based in NumCamera). On load it fills the speed, sensor and brand
 * lists, then LoadData copies the chosen camera's entry into the controls. Changing camera first
 * writes the controls back through SaveData into the old entry, then loads the new one. Set saves
 * the shown camera and closes with OK; Cancel closes without saving the shown camera, but entries
 * already written while switching stay changed. Choosing a brand reloads the model list, and
 * choosing a model fills the URL from cameraDB, both using list position plus one as the brand
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Diagnostics;

namespace Rainbow_Configurator
{
    public partial class frmCamera : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because Load reads cameraDB, FileManager and
        /// cameraParameter from it.
        /// </summary>
        public frmMain FM;
        /// <summary>
        /// Zero-based index of the camera on screen; it starts at 0 to match numCameraNum's initial
        /// value of 1.
        /// </summary>
        private int NumCamera;

        public frmCamera()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves first so the edits to the shown camera reach FM before the dialog closes.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            SaveData();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Item order sets the stored codes: speed index 0–3 becomes FrameDimension, and in each
        /// sensor box index 0 is "None" and index n is "Sensor n". LoadData must run after the
        /// lists are filled, or its SelectedIndex values would be out of range.
        /// </summary>
        private void frmCamera_Load(object sender, EventArgs e)
        {
            int i;

            string s;

            s = "Fast";
            cbImgSize1.Items.Add(s);
            s = "Normal";
            cbImgSize1.Items.Add(s);
            s = "Slow";
            cbImgSize1.Items.Add(s);
            s = "Very Slow";
            cbImgSize1.Items.Add(s);

            s = "None";
            cbSensor1.Items.Add(s);
            cbSensor2.Items.Add(s);
            cbSensor3.Items.Add(s);
            cbSensor4.Items.Add(s);
            for (i = 1; i <= 80; i++)
            {
                s = "Sensor " + i;
                cbSensor1.Items.Add(s);
                cbSensor2.Items.Add(s);
                cbSensor3.Items.Add(s);
                cbSensor4.Items.Add(s);
            }

            // The brand handlers assume that list position i matches brand key i+1, so the order
            // GetBrands returns matters.
            List<string> Brands = FM.cameraDB.GetBrands();
            cbBrand.Items.AddRange(Brands.ToArray());

            LoadData();

            // Only hides the URL controls; SaveData still stores txtURL.Text either way.
            if (FM.FileManager.SpecialFileValid())
            {
                txtURL.Visible = true;
                btnTestCamera.Visible = true;
                lblURL.Visible = true;
            }
            else
            {
                txtURL.Visible = false;
                btnTestCamera.Visible = false;
                lblURL.Visible = false;
            }
            
        }

        /// <summary>
        /// SaveData runs while NumCamera still holds the old index. For example, going from 2 to 3
        /// saves entry 1, then loads entry 2.
        /// </summary>
        private void numCameraNum_ValueChanged(object sender, EventArgs e)
        {
            SaveData();

            NumCamera = (int)(this.numCameraNum.Value - 1);
            LoadData();
        }

        private void LoadData()
        {
            txtIPAddress.Text =  FM.cameraParameter[NumCamera].IPAddress;
            txtIPPort.Text = FM.cameraParameter[NumCamera].IPPort.ToString();
            txtUsername.Text = FM.cameraParameter[NumCamera].Username;
            txtPassword.Text = FM.cameraParameter[NumCamera].Password;

            // A value of 4 or more leaves the speed box as it was, so it may still show the
            // previous camera's choice.
            if (FM.cameraParameter[NumCamera].FrameDimension < 4)
                cbImgSize1.SelectedIndex = FM.cameraParameter[NumCamera].FrameDimension;

            int sens = 0;
            // 65535 and values above 80 leave the box with no selection.
            if (FM.cameraParameter[NumCamera].Sensors[sens] != 65535 && FM.cameraParameter[NumCamera].Sensors[sens] <= 80)
                cbSensor1.SelectedIndex = FM.cameraParameter[NumCamera].Sensors[sens];
            else
                cbSensor1.SelectedIndex = -1;
            sens++;
            if (FM.cameraParameter[NumCamera].Sensors[sens] != 65535 && FM.cameraParameter[NumCamera].Sensors[sens] <= 80)
                cbSensor2.SelectedIndex = FM.cameraParameter[NumCamera].Sensors[sens];
            else
                cbSensor2.SelectedIndex = -1;
            sens++;
            if (FM.cameraParameter[NumCamera].Sensors[sens] != 65535 && FM.cameraParameter[NumCamera].Sensors[sens] <= 80)
                cbSensor3.SelectedIndex = FM.cameraParameter[NumCamera].Sensors[sens];
            else
                cbSensor3.SelectedIndex = -1;
            sens++;
            if (FM.cameraParameter[NumCamera].Sensors[sens] != 65535 && FM.cameraParameter[NumCamera].Sensors[sens] <= 80)
                cbSensor4.SelectedIndex = FM.cameraParameter[NumCamera].Sensors[sens];
            else
                cbSensor4.SelectedIndex = -1;

            // Brand and model are restored by matching their names as text, and 0 or 65535 means
            // none. Setting cbBrand.Text selects that item, which can raise
            // cbBrand_SelectedIndexChanged and refill cbModel before the model name is matched.
            String s_brand = FM.cameraDB.GetBrandNameFromID(FM.cameraParameter[NumCamera].CameraBrand);
            String s_model = FM.cameraDB.GetCameraNameFromID(FM.cameraParameter[NumCamera].CameraModel);
            if (FM.cameraParameter[NumCamera].CameraBrand != 65535 && FM.cameraParameter[NumCamera].CameraBrand != 0)
                cbBrand.Text = s_brand;
            else
                cbBrand.SelectedIndex = -1;
            if (FM.cameraParameter[NumCamera].CameraModel != 65535 && FM.cameraParameter[NumCamera].CameraModel != 0)
                cbModel.Text = s_model;
            else
                cbModel.SelectedIndex = -1;
            // Set last, because setting the model fills in the catalogue URL.
            txtURL.Text = FM.cameraParameter[NumCamera].Url;
        }

        private void SaveData()
        {
            FM.cameraParameter[NumCamera].Url = txtURL.Text;
            FM.cameraParameter[NumCamera].IPAddress = txtIPAddress.Text;
            // An empty port, or one that is not a number, is stored as 0.
            if (txtIPPort.Text.Length > 0)
                int.TryParse(txtIPPort.Text, out FM.cameraParameter[NumCamera].IPPort);
            else
                FM.cameraParameter[NumCamera].IPPort = 0;
            FM.cameraParameter[NumCamera].Username = txtUsername.Text;
            FM.cameraParameter[NumCamera].Password = txtPassword.Text;

            // With no selection, -1 is cast to 255 here, which LoadData ignores as 4 or more. In
            // the sensor boxes it becomes 65535, which LoadData reads back as no selection.
            FM.cameraParameter[NumCamera].FrameDimension = (byte)cbImgSize1.SelectedIndex;
            
            FM.cameraParameter[NumCamera].Sensors[0] = (ushort)cbSensor1.SelectedIndex;
            FM.cameraParameter[NumCamera].Sensors[1] = (ushort)cbSensor2.SelectedIndex;
            FM.cameraParameter[NumCamera].Sensors[2] = (ushort)cbSensor3.SelectedIndex;
            FM.cameraParameter[NumCamera].Sensors[3] = (ushort)cbSensor4.SelectedIndex;

            // Both ids are looked up from the shown text; with no selection, or a lookup result of
            // 0, the stored id is 0.
            ushort s_brand = FM.cameraDB.GetBrandID(cbBrand.Text);
            ushort s_model = FM.cameraDB.GetCameraID(cbModel.Text);
            if (cbBrand.SelectedIndex >= 0 && s_brand > 0)
                FM.cameraParameter[NumCamera].CameraBrand = s_brand;
            else
                FM.cameraParameter[NumCamera].CameraBrand = 0;
            if (cbModel.SelectedIndex >= 0 && s_model > 0)
                FM.cameraParameter[NumCamera].CameraModel = s_model;
            else
                FM.cameraParameter[NumCamera].CameraModel = 0;
        }

        /// <summary>
        /// A brand index of -1 returns early and keeps the old model list. Otherwise index + 1
        /// turns the list position into the brand key, e.g. the third brand gives key 3.
        /// </summary>
        private void cbBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cbBrand.SelectedIndex;
            if (index == -1)
                return;

            cbModel.Items.Clear();

            index++;
            List<string> Models = FM.cameraDB.GetCamerasModel(index);
            cbModel.Items.AddRange(Models.ToArray());
        }

        private void cbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBrand.SelectedIndex == -1 || cbModel.SelectedIndex == -1)
                return;

            // The URL is picked by the model's position, so this relies on GetCamerasURL and
            // GetCamerasModel returning lists in the same order for a brand.
            List<string> URLs = FM.cameraDB.GetCamerasURL(cbBrand.SelectedIndex + 1);
            txtURL.Text = URLs[cbModel.SelectedIndex];
        }

        private void btnCameraSettings_Click(object sender, EventArgs e)
        {
            if (txtIPAddress.Text.Length == 0)
            {
                MessageBox.Show("No IP Address set", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Process p = new Process();
            try
            {
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = "http://" + txtIPAddress.Text + ":" + txtIPPort.Text + "/";
                p.Start();
            }
            catch
            {
            }
        }
    }
}
