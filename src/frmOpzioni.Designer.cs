namespace Rainbow_Configurator
{
    partial class frmOpzioni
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
            this.lblMAC = new System.Windows.Forms.Label();
            this.txtMAC = new System.Windows.Forms.TextBox();
            this.lblBroadcast = new System.Windows.Forms.Label();
            this.txtBroadcast = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.lblInterface = new System.Windows.Forms.Label();
            this.cbInterface = new System.Windows.Forms.ComboBox();
            this.lblDBVersion = new System.Windows.Forms.Label();
            this.lblDBVersionValue = new System.Windows.Forms.Label();
            this.lblDBDate = new System.Windows.Forms.Label();
            this.lblDBDateValue = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMAC
            // 
            this.lblMAC.AutoSize = true;
            this.lblMAC.Location = new System.Drawing.Point(12, 15);
            this.lblMAC.Name = "lblMAC";
            this.lblMAC.Size = new System.Drawing.Size(60, 13);
            this.lblMAC.TabIndex = 10;
            this.lblMAC.Text = "Last MAC :";
            // 
            // txtMAC
            // 
            this.txtMAC.Location = new System.Drawing.Point(130, 12);
            this.txtMAC.MaxLength = 17;
            this.txtMAC.Name = "txtMAC";
            this.txtMAC.Size = new System.Drawing.Size(200, 20);
            this.txtMAC.TabIndex = 0;
            // 
            // lblBroadcast
            // 
            this.lblBroadcast.AutoSize = true;
            this.lblBroadcast.Location = new System.Drawing.Point(12, 41);
            this.lblBroadcast.Name = "lblBroadcast";
            this.lblBroadcast.Size = new System.Drawing.Size(66, 13);
            this.lblBroadcast.TabIndex = 11;
            this.lblBroadcast.Text = "Broadcast :";
            // 
            // txtBroadcast
            // 
            this.txtBroadcast.Location = new System.Drawing.Point(130, 38);
            this.txtBroadcast.MaxLength = 15;
            this.txtBroadcast.Name = "txtBroadcast";
            this.txtBroadcast.Size = new System.Drawing.Size(200, 20);
            this.txtBroadcast.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 67);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(114, 13);
            this.lblPort.TabIndex = 12;
            this.lblPort.Text = "Serial Port (COM) :";
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(130, 64);
            this.numPort.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(63, 20);
            this.numPort.TabIndex = 2;
            // 
            // lblInterface
            // 
            this.lblInterface.AutoSize = true;
            this.lblInterface.Location = new System.Drawing.Point(12, 93);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(114, 13);
            this.lblInterface.TabIndex = 13;
            this.lblInterface.Text = "Network Interface :";
            // 
            // cbInterface
            // 
            this.cbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterface.FormattingEnabled = true;
            this.cbInterface.Location = new System.Drawing.Point(130, 90);
            this.cbInterface.Name = "cbInterface";
            this.cbInterface.Size = new System.Drawing.Size(200, 21);
            this.cbInterface.TabIndex = 3;
            // 
            // lblDBVersion
            // 
            this.lblDBVersion.AutoSize = true;
            this.lblDBVersion.Location = new System.Drawing.Point(12, 119);
            this.lblDBVersion.Name = "lblDBVersion";
            this.lblDBVersion.Size = new System.Drawing.Size(108, 13);
            this.lblDBVersion.TabIndex = 14;
            this.lblDBVersion.Text = "Database Version :";
            // 
            // lblDBVersionValue
            // 
            this.lblDBVersionValue.AutoSize = true;
            this.lblDBVersionValue.Location = new System.Drawing.Point(130, 119);
            this.lblDBVersionValue.Name = "lblDBVersionValue";
            this.lblDBVersionValue.Size = new System.Drawing.Size(0, 13);
            this.lblDBVersionValue.TabIndex = 24;
            // 
            // lblDBDate
            // 
            this.lblDBDate.AutoSize = true;
            this.lblDBDate.Location = new System.Drawing.Point(12, 145);
            this.lblDBDate.Name = "lblDBDate";
            this.lblDBDate.Size = new System.Drawing.Size(90, 13);
            this.lblDBDate.TabIndex = 15;
            this.lblDBDate.Text = "Database Date :";
            // 
            // lblDBDateValue
            // 
            this.lblDBDateValue.AutoSize = true;
            this.lblDBDateValue.Location = new System.Drawing.Point(130, 145);
            this.lblDBDateValue.Name = "lblDBDateValue";
            this.lblDBDateValue.Size = new System.Drawing.Size(0, 13);
            this.lblDBDateValue.TabIndex = 25;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(174, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOpzioni
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(342, 205);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDBDateValue);
            this.Controls.Add(this.lblDBDate);
            this.Controls.Add(this.lblDBVersionValue);
            this.Controls.Add(this.lblDBVersion);
            this.Controls.Add(this.cbInterface);
            this.Controls.Add(this.lblInterface);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtBroadcast);
            this.Controls.Add(this.lblBroadcast);
            this.Controls.Add(this.txtMAC);
            this.Controls.Add(this.lblMAC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmOpzioni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.frmOpzioni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMAC;
        private System.Windows.Forms.TextBox txtMAC;
        private System.Windows.Forms.Label lblBroadcast;
        private System.Windows.Forms.TextBox txtBroadcast;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Label lblInterface;
        private System.Windows.Forms.ComboBox cbInterface;
        private System.Windows.Forms.Label lblDBVersion;
        private System.Windows.Forms.Label lblDBVersionValue;
        private System.Windows.Forms.Label lblDBDate;
        private System.Windows.Forms.Label lblDBDateValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
