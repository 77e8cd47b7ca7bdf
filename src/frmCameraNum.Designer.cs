namespace Rainbow_Configurator
{
    partial class frmCameraNum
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
            this.lblCameraNum = new System.Windows.Forms.Label();
            this.numCameraNum = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCameraNum)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCameraNum
            // 
            this.lblCameraNum.AutoSize = true;
            this.lblCameraNum.Location = new System.Drawing.Point(13, 16);
            this.lblCameraNum.Name = "lblCameraNum";
            this.lblCameraNum.Size = new System.Drawing.Size(74, 13);
            this.lblCameraNum.TabIndex = 3;
            this.lblCameraNum.Text = "Camera Num :";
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
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCameraNum
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(180, 81);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numCameraNum);
            this.Controls.Add(this.lblCameraNum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCameraNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Image";
            ((System.ComponentModel.ISupportInitialize)(this.numCameraNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCameraNum;
        private System.Windows.Forms.NumericUpDown numCameraNum;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
