namespace Rainbow_Configurator
{
    partial class frmCamera
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbCamera1 = new System.Windows.Forms.GroupBox();
            this.btnCameraSettings = new System.Windows.Forms.Button();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.cbModel = new System.Windows.Forms.ComboBox();
            this.cbBrand = new System.Windows.Forms.ComboBox();
            this.lblSens1 = new System.Windows.Forms.Label();
            this.btnTestCamera = new System.Windows.Forms.Button();
            this.cbSensor4 = new System.Windows.Forms.ComboBox();
            this.cbSensor3 = new System.Windows.Forms.ComboBox();
            this.cbSensor2 = new System.Windows.Forms.ComboBox();
            this.cbSensor1 = new System.Windows.Forms.ComboBox();
            this.cbImgSize1 = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtIPPort = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblImageSize = new System.Windows.Forms.Label();
            this.lblURL = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblBrand = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblIPPort = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.numCameraNum = new System.Windows.Forms.NumericUpDown();
            this.lblCameraNum = new System.Windows.Forms.Label();
            this.gbCamera1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCameraNum)).BeginInit();
            this.SuspendLayout();
            // 
            // gbCamera1
            // 
            this.gbCamera1.Controls.Add(this.btnCameraSettings);
            this.gbCamera1.Controls.Add(this.txtURL);
            this.gbCamera1.Controls.Add(this.cbModel);
            this.gbCamera1.Controls.Add(this.cbBrand);
            this.gbCamera1.Controls.Add(this.lblSens1);
            this.gbCamera1.Controls.Add(this.btnTestCamera);
            this.gbCamera1.Controls.Add(this.cbSensor4);
            this.gbCamera1.Controls.Add(this.cbSensor3);
            this.gbCamera1.Controls.Add(this.cbSensor2);
            this.gbCamera1.Controls.Add(this.cbSensor1);
            this.gbCamera1.Controls.Add(this.cbImgSize1);
            this.gbCamera1.Controls.Add(this.txtPassword);
            this.gbCamera1.Controls.Add(this.txtUsername);
            this.gbCamera1.Controls.Add(this.txtIPPort);
            this.gbCamera1.Controls.Add(this.txtIPAddress);
            this.gbCamera1.Controls.Add(this.lblImageSize);
            this.gbCamera1.Controls.Add(this.lblURL);
            this.gbCamera1.Controls.Add(this.lblModel);
            this.gbCamera1.Controls.Add(this.lblBrand);
            this.gbCamera1.Controls.Add(this.lblPassword);
            this.gbCamera1.Controls.Add(this.lblUsername);
            this.gbCamera1.Controls.Add(this.lblIPPort);
            this.gbCamera1.Controls.Add(this.lblIPAddress);
            this.gbCamera1.Location = new System.Drawing.Point(12, 35);
            this.gbCamera1.Name = "gbCamera1";
            this.gbCamera1.Size = new System.Drawing.Size(319, 408);
            this.gbCamera1.TabIndex = 0;
            this.gbCamera1.TabStop = false;
            this.gbCamera1.Text = "Camera Settings";
            // 
            // btnCameraSettings
            // 
            this.btnCameraSettings.Location = new System.Drawing.Point(6, 379);
            this.btnCameraSettings.Name = "btnCameraSettings";
            this.btnCameraSettings.Size = new System.Drawing.Size(113, 23);
            this.btnCameraSettings.TabIndex = 13;
            this.btnCameraSettings.Text = "Camera Settings";
            this.btnCameraSettings.UseVisualStyleBackColor = true;
            this.btnCameraSettings.Click += new System.EventHandler(this.btnCameraSettings_Click);
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(173, 180);
            this.txtURL.MaxLength = 64;
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(140, 20);
            this.txtURL.TabIndex = 12;
            // 
            // cbModel
            // 
            this.cbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModel.FormattingEnabled = true;
            this.cbModel.Location = new System.Drawing.Point(173, 153);
            this.cbModel.Name = "cbModel";
            this.cbModel.Size = new System.Drawing.Size(140, 21);
            this.cbModel.TabIndex = 11;
            this.cbModel.SelectedIndexChanged += new System.EventHandler(this.cbModel_SelectedIndexChanged);
            // 
            // cbBrand
            // 
            this.cbBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBrand.FormattingEnabled = true;
            this.cbBrand.Location = new System.Drawing.Point(173, 126);
            this.cbBrand.Name = "cbBrand";
            this.cbBrand.Size = new System.Drawing.Size(140, 21);
            this.cbBrand.TabIndex = 11;
            this.cbBrand.SelectedIndexChanged += new System.EventHandler(this.cbBrand_SelectedIndexChanged);
            // 
            // lblSens1
            // 
            this.lblSens1.AutoSize = true;
            this.lblSens1.Location = new System.Drawing.Point(6, 255);
            this.lblSens1.Name = "lblSens1";
            this.lblSens1.Size = new System.Drawing.Size(206, 13);
            this.lblSens1.TabIndex = 3;
            this.lblSens1.Text = "Sensors that genarate Video Notification : ";
            // 
            // btnTestCamera
            // 
            this.btnTestCamera.Location = new System.Drawing.Point(238, 379);
            this.btnTestCamera.Name = "btnTestCamera";
            this.btnTestCamera.Size = new System.Drawing.Size(75, 23);
            this.btnTestCamera.TabIndex = 10;
            this.btnTestCamera.Text = "Test Camera";
            this.btnTestCamera.UseVisualStyleBackColor = true;
            // 
            // cbSensor4
            // 
            this.cbSensor4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensor4.FormattingEnabled = true;
            this.cbSensor4.Location = new System.Drawing.Point(173, 352);
            this.cbSensor4.Name = "cbSensor4";
            this.cbSensor4.Size = new System.Drawing.Size(140, 21);
            this.cbSensor4.TabIndex = 9;
            // 
            // cbSensor3
            // 
            this.cbSensor3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensor3.FormattingEnabled = true;
            this.cbSensor3.Location = new System.Drawing.Point(173, 325);
            this.cbSensor3.Name = "cbSensor3";
            this.cbSensor3.Size = new System.Drawing.Size(140, 21);
            this.cbSensor3.TabIndex = 8;
            // 
            // cbSensor2
            // 
            this.cbSensor2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensor2.FormattingEnabled = true;
            this.cbSensor2.Location = new System.Drawing.Point(173, 298);
            this.cbSensor2.Name = "cbSensor2";
            this.cbSensor2.Size = new System.Drawing.Size(140, 21);
            this.cbSensor2.TabIndex = 7;
            // 
            // cbSensor1
            // 
            this.cbSensor1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensor1.FormattingEnabled = true;
            this.cbSensor1.Location = new System.Drawing.Point(173, 271);
            this.cbSensor1.Name = "cbSensor1";
            this.cbSensor1.Size = new System.Drawing.Size(140, 21);
            this.cbSensor1.TabIndex = 6;
            // 
            // cbImgSize1
            // 
            this.cbImgSize1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImgSize1.FormattingEnabled = true;
            this.cbImgSize1.Location = new System.Drawing.Point(173, 231);
            this.cbImgSize1.Name = "cbImgSize1";
            this.cbImgSize1.Size = new System.Drawing.Size(140, 21);
            this.cbImgSize1.TabIndex = 5;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(173, 100);
            this.txtPassword.MaxLength = 64;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(173, 74);
            this.txtUsername.MaxLength = 64;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(140, 20);
            this.txtUsername.TabIndex = 2;
            // 
            // txtIPPort
            // 
            this.txtIPPort.Location = new System.Drawing.Point(173, 48);
            this.txtIPPort.MaxLength = 5;
            this.txtIPPort.Name = "txtIPPort";
            this.txtIPPort.Size = new System.Drawing.Size(140, 20);
            this.txtIPPort.TabIndex = 1;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(173, 24);
            this.txtIPAddress.MaxLength = 16;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(140, 20);
            this.txtIPAddress.TabIndex = 0;
            // 
            // lblImageSize
            // 
            this.lblImageSize.AutoSize = true;
            this.lblImageSize.Location = new System.Drawing.Point(6, 234);
            this.lblImageSize.Name = "lblImageSize";
            this.lblImageSize.Size = new System.Drawing.Size(83, 13);
            this.lblImageSize.TabIndex = 0;
            this.lblImageSize.Text = "Out Streaming : ";
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(6, 183);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(77, 13);
            this.lblURL.TabIndex = 0;
            this.lblURL.Text = "Camera URL : ";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(6, 156);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(84, 13);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "Camera Model : ";
            // 
            // lblBrand
            // 
            this.lblBrand.AutoSize = true;
            this.lblBrand.Location = new System.Drawing.Point(6, 130);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(83, 13);
            this.lblBrand.TabIndex = 0;
            this.lblBrand.Text = "Camera Brand : ";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(6, 103);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(59, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password :";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(6, 77);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(61, 13);
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "Username :";
            // 
            // lblIPPort
            // 
            this.lblIPPort.AutoSize = true;
            this.lblIPPort.Location = new System.Drawing.Point(6, 51);
            this.lblIPPort.Name = "lblIPPort";
            this.lblIPPort.Size = new System.Drawing.Size(45, 13);
            this.lblIPPort.TabIndex = 0;
            this.lblIPPort.Text = "IP Port :";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(6, 27);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(64, 13);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP Address :";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 449);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(176, 449);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 1;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // numCameraNum
            // 
            this.numCameraNum.Location = new System.Drawing.Point(92, 14);
            this.numCameraNum.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numCameraNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCameraNum.Name = "numCameraNum";
            this.numCameraNum.Size = new System.Drawing.Size(63, 20);
            this.numCameraNum.TabIndex = 0;
            this.numCameraNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCameraNum.ValueChanged += new System.EventHandler(this.numCameraNum_ValueChanged);
            // 
            // lblCameraNum
            // 
            this.lblCameraNum.AutoSize = true;
            this.lblCameraNum.Location = new System.Drawing.Point(13, 16);
            this.lblCameraNum.Name = "lblCameraNum";
            this.lblCameraNum.Size = new System.Drawing.Size(74, 13);
            this.lblCameraNum.TabIndex = 5;
            this.lblCameraNum.Text = "Camera Num :";
            // 
            // frmCamera
            // 
            this.AcceptButton = this.btnSet;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 484);
            this.Controls.Add(this.lblCameraNum);
            this.Controls.Add(this.numCameraNum);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbCamera1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCamera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Camera Settings";
            this.Load += new System.EventHandler(this.frmCamera_Load);
            this.gbCamera1.ResumeLayout(false);
            this.gbCamera1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCameraNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbCamera1;
        private System.Windows.Forms.ComboBox cbImgSize1;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtIPPort;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblImageSize;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblIPPort;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnTestCamera;
        private System.Windows.Forms.Label lblSens1;
        private System.Windows.Forms.ComboBox cbSensor4;
        private System.Windows.Forms.ComboBox cbSensor3;
        private System.Windows.Forms.ComboBox cbSensor2;
        private System.Windows.Forms.ComboBox cbSensor1;
        private System.Windows.Forms.NumericUpDown numCameraNum;
        private System.Windows.Forms.Label lblCameraNum;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.ComboBox cbModel;
        private System.Windows.Forms.ComboBox cbBrand;
        private System.Windows.Forms.Label lblURL;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Button btnCameraSettings;


    }
}
