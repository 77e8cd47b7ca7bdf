namespace Rainbow_Configurator
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnUpdateFW = new System.Windows.Forms.Button();
            this.lstElements = new System.Windows.Forms.ListView();
            this.clmIPAddress = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmMACAddress = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmVersion = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnInit = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnResetDefault = new System.Windows.Forms.Button();
            this.btnOpzioni = new System.Windows.Forms.Button();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.btnInfo = new System.Windows.Forms.Button();
            this.btnSetCamera = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnGetCameraImage = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(447, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(112, 25);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(447, 43);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(112, 25);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnUpdateFW
            // 
            this.btnUpdateFW.Location = new System.Drawing.Point(447, 105);
            this.btnUpdateFW.Name = "btnUpdateFW";
            this.btnUpdateFW.Size = new System.Drawing.Size(112, 25);
            this.btnUpdateFW.TabIndex = 0;
            this.btnUpdateFW.Text = "Update FW";
            this.btnUpdateFW.UseVisualStyleBackColor = true;
            this.btnUpdateFW.Click += new System.EventHandler(this.btnUpdateFW_Click);
            // 
            // lstElements
            // 
            this.lstElements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmIPAddress,
            this.clmMACAddress,
            this.clmName,
            this.clmVersion});
            this.lstElements.FullRowSelect = true;
            this.lstElements.Location = new System.Drawing.Point(12, 12);
            this.lstElements.MultiSelect = false;
            this.lstElements.Name = "lstElements";
            this.lstElements.Size = new System.Drawing.Size(417, 363);
            this.lstElements.TabIndex = 1;
            this.lstElements.UseCompatibleStateImageBehavior = false;
            this.lstElements.View = System.Windows.Forms.View.Details;
            this.lstElements.DoubleClick += new System.EventHandler(this.lstElements_DoubleClick);
            // 
            // clmIPAddress
            // 
            this.clmIPAddress.Text = "IP Address";
            this.clmIPAddress.Width = 100;
            // 
            // clmMACAddress
            // 
            this.clmMACAddress.Text = "MAC Address";
            this.clmMACAddress.Width = 120;
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            this.clmName.Width = 100;
            // 
            // clmVersion
            // 
            this.clmVersion.Text = "Version";
            this.clmVersion.Width = 80;
            // 
            // btnInit
            // 
            this.btnInit.Location = new System.Drawing.Point(447, 319);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(112, 25);
            this.btnInit.TabIndex = 0;
            this.btnInit.Text = "Initialize";
            this.btnInit.UseVisualStyleBackColor = true;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(448, 350);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(112, 25);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnResetDefault
            // 
            this.btnResetDefault.Location = new System.Drawing.Point(447, 74);
            this.btnResetDefault.Name = "btnResetDefault";
            this.btnResetDefault.Size = new System.Drawing.Size(112, 25);
            this.btnResetDefault.TabIndex = 3;
            this.btnResetDefault.Text = "Reset Default";
            this.btnResetDefault.UseVisualStyleBackColor = true;
            this.btnResetDefault.Click += new System.EventHandler(this.btnResetDefault_Click);
            // 
            // btnOpzioni
            // 
            this.btnOpzioni.Location = new System.Drawing.Point(447, 227);
            this.btnOpzioni.Name = "btnOpzioni";
            this.btnOpzioni.Size = new System.Drawing.Size(112, 25);
            this.btnOpzioni.TabIndex = 4;
            this.btnOpzioni.Text = "Options";
            this.btnOpzioni.UseVisualStyleBackColor = true;
            this.btnOpzioni.Click += new System.EventHandler(this.btnOpzioni_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Location = new System.Drawing.Point(448, 257);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(112, 25);
            this.btnInfo.TabIndex = 5;
            this.btnInfo.Text = "Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnSetCamera
            // 
            this.btnSetCamera.Location = new System.Drawing.Point(447, 167);
            this.btnSetCamera.Name = "btnSetCamera";
            this.btnSetCamera.Size = new System.Drawing.Size(112, 25);
            this.btnSetCamera.TabIndex = 6;
            this.btnSetCamera.Text = "Cameras";
            this.btnSetCamera.UseVisualStyleBackColor = true;
            this.btnSetCamera.Click += new System.EventHandler(this.btnSetCamera_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(448, 288);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(112, 25);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnGetCameraImage
            // 
            this.btnGetCameraImage.Location = new System.Drawing.Point(448, 198);
            this.btnGetCameraImage.Name = "btnGetCameraImage";
            this.btnGetCameraImage.Size = new System.Drawing.Size(111, 23);
            this.btnGetCameraImage.TabIndex = 8;
            this.btnGetCameraImage.Text = "Test Image";
            this.btnGetCameraImage.UseVisualStyleBackColor = true;
            this.btnGetCameraImage.Click += new System.EventHandler(this.btnGetCameraImage_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(447, 136);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(111, 23);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Reboot";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 383);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnGetCameraImage);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSetCamera);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnOpzioni);
            this.Controls.Add(this.btnResetDefault);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.lstElements);
            this.Controls.Add(this.btnInit);
            this.Controls.Add(this.btnUpdateFW);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rainbow Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnUpdateFW;
        private System.Windows.Forms.ListView lstElements;
        private System.Windows.Forms.ColumnHeader clmIPAddress;
        private System.Windows.Forms.ColumnHeader clmMACAddress;
        private System.Windows.Forms.Button btnInit;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnResetDefault;
        private System.Windows.Forms.Button btnOpzioni;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.ColumnHeader clmVersion;
        private System.Windows.Forms.Button btnSetCamera;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnGetCameraImage;
        private System.Windows.Forms.Button btnReset;
    }
}
