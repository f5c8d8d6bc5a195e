namespace EvtaLia._5
{
    partial class FrmEditIRCodeInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblID = new System.Windows.Forms.Label();
            this.txtIDValue = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.txtRemarkValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblType = new System.Windows.Forms.Label();
            this.cboTypeValue = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(223, 20);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(25, 18);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "ID:";
            // 
            // txtIDValue
            // 
            this.txtIDValue.Location = new System.Drawing.Point(254, 17);
            this.txtIDValue.Name = "txtIDValue";
            this.txtIDValue.Size = new System.Drawing.Size(60, 26);
            this.txtIDValue.TabIndex = 1;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(324, 20);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(59, 18);
            this.lblRemark.TabIndex = 2;
            this.lblRemark.Text = "Remark:";
            // 
            // txtRemarkValue
            // 
            this.txtRemarkValue.Location = new System.Drawing.Point(384, 16);
            this.txtRemarkValue.Name = "txtRemarkValue";
            this.txtRemarkValue.Size = new System.Drawing.Size(171, 26);
            this.txtRemarkValue.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(571, 14);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Sure";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(652, 14);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 25);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(4, 20);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(41, 18);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "Type:";
            // 
            // cboTypeValue
            // 
            this.cboTypeValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeValue.FormattingEnabled = true;
            this.cboTypeValue.Location = new System.Drawing.Point(53, 16);
            this.cboTypeValue.Name = "cboTypeValue";
            this.cboTypeValue.Size = new System.Drawing.Size(158, 26);
            this.cboTypeValue.TabIndex = 7;
            // 
            // FrmEditIRCodeInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 57);
            this.Controls.Add(this.cboTypeValue);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtRemarkValue);
            this.Controls.Add(this.lblRemark);
            this.Controls.Add(this.txtIDValue);
            this.Controls.Add(this.lblID);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditIRCodeInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit";
            this.Load += new System.EventHandler(this.FrmEditIRCodeInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtIDValue;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.TextBox txtRemarkValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboTypeValue;
    }
}
