using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    partial class frmDALI
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbBasic;
        private Label lbAddress;
        private NumericUpDown nuAddress1;
        private NumericUpDown nuAddress2;
        private NumericUpDown nuAddress3;
        private Label lbRemark;
        private TextBox txtRemarkValue;
        private Button btnBasicOK;
        private GroupBox gbGroupAddress;
        private Label lbRequest;
        private TextBox txtRequest;
        private Label lbResponse;
        private TextBox txtResponse;
        private Button btnGroupAddressOK;
        private GroupBox gbDALI;
        private Button btnRead;
        private ProgressBar pbRead;
        private Button btnGroupEdit;
        private Button btnLevel;
        private Button btnScene;
        private Label lbStatus;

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
            this.gbBasic = new GroupBox();
            this.lbAddress = new Label();
            this.nuAddress1 = new NumericUpDown();
            this.nuAddress2 = new NumericUpDown();
            this.nuAddress3 = new NumericUpDown();
            this.lbRemark = new Label();
            this.txtRemarkValue = new TextBox();
            this.btnBasicOK = new Button();
            this.gbGroupAddress = new GroupBox();
            this.lbRequest = new Label();
            this.txtRequest = new TextBox();
            this.lbResponse = new Label();
            this.txtResponse = new TextBox();
            this.btnGroupAddressOK = new Button();
            this.gbDALI = new GroupBox();
            this.btnRead = new Button();
            this.pbRead = new ProgressBar();
            this.btnGroupEdit = new Button();
            this.btnLevel = new Button();
            this.btnScene = new Button();
            this.lbStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)this.nuAddress1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nuAddress2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nuAddress3).BeginInit();
            this.gbBasic.SuspendLayout();
            this.gbGroupAddress.SuspendLayout();
            this.gbDALI.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBasic
            // 
            this.gbBasic.Controls.AddRange(new Control[] { this.lbAddress, this.nuAddress1, this.nuAddress2, this.nuAddress3, this.lbRemark, this.txtRemarkValue, this.btnBasicOK });
            this.gbBasic.Location = new Point(12, 8);
            this.gbBasic.Name = "gbBasic";
            this.gbBasic.Size = new Size(440, 90);
            this.gbBasic.Text = "Basic information";
            this.lbAddress.Location = new Point(10, 26);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new Size(110, 20);
            this.lbAddress.Text = "Physical address:";
            this.nuAddress1.Location = new Point(130, 22);
            this.nuAddress1.Maximum = 15;
            this.nuAddress1.Name = "nuAddress1";
            this.nuAddress1.Size = new Size(50, 23);
            this.nuAddress2.Location = new Point(186, 22);
            this.nuAddress2.Maximum = 15;
            this.nuAddress2.Name = "nuAddress2";
            this.nuAddress2.Size = new Size(50, 23);
            this.nuAddress3.Location = new Point(242, 22);
            this.nuAddress3.Maximum = 255;
            this.nuAddress3.Name = "nuAddress3";
            this.nuAddress3.Size = new Size(60, 23);
            this.lbRemark.Location = new Point(10, 58);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new Size(110, 20);
            this.lbRemark.Text = "Remark:";
            this.txtRemarkValue.Location = new Point(130, 54);
            this.txtRemarkValue.Name = "txtRemarkValue";
            this.txtRemarkValue.Size = new Size(172, 23);
            this.btnBasicOK.Location = new Point(330, 52);
            this.btnBasicOK.Name = "btnBasicOK";
            this.btnBasicOK.Size = new Size(96, 26);
            this.btnBasicOK.Text = "Modify";
            this.btnBasicOK.Click += new System.EventHandler(this.btnBasicOK_Click);
            // 
            // gbGroupAddress
            // 
            this.gbGroupAddress.Controls.AddRange(new Control[] { this.lbRequest, this.txtRequest, this.lbResponse, this.txtResponse, this.btnGroupAddressOK });
            this.gbGroupAddress.Location = new Point(12, 104);
            this.gbGroupAddress.Name = "gbGroupAddress";
            this.gbGroupAddress.Size = new Size(440, 90);
            this.gbGroupAddress.Text = "Group address";
            this.lbRequest.Location = new Point(10, 26);
            this.lbRequest.Name = "lbRequest";
            this.lbRequest.Size = new Size(110, 20);
            this.lbRequest.Text = "Request:";
            this.txtRequest.Location = new Point(130, 22);
            this.txtRequest.Name = "txtRequest";
            this.txtRequest.Size = new Size(172, 23);
            this.lbResponse.Location = new Point(10, 58);
            this.lbResponse.Name = "lbResponse";
            this.lbResponse.Size = new Size(110, 20);
            this.lbResponse.Text = "Response:";
            this.txtResponse.Location = new Point(130, 54);
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.Size = new Size(172, 23);
            this.btnGroupAddressOK.Location = new Point(330, 52);
            this.btnGroupAddressOK.Name = "btnGroupAddressOK";
            this.btnGroupAddressOK.Size = new Size(96, 26);
            this.btnGroupAddressOK.Text = "Modify";
            this.btnGroupAddressOK.Click += new System.EventHandler(this.btnGroupAddressOK_Click);
            // 
            // gbDALI
            // 
            this.gbDALI.Controls.AddRange(new Control[] { this.btnRead, this.pbRead, this.btnGroupEdit, this.btnLevel, this.btnScene });
            this.gbDALI.Location = new Point(12, 200);
            this.gbDALI.Name = "gbDALI";
            this.gbDALI.Size = new Size(440, 96);
            this.gbDALI.Text = "DALI";
            this.btnRead.Location = new Point(10, 22);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new Size(120, 26);
            this.btnRead.Text = "Read addresses";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.pbRead.Location = new Point(140, 24);
            this.pbRead.Maximum = 64;
            this.pbRead.Name = "pbRead";
            this.pbRead.Size = new Size(286, 22);
            this.btnGroupEdit.Location = new Point(10, 58);
            this.btnGroupEdit.Name = "btnGroupEdit";
            this.btnGroupEdit.Size = new Size(130, 26);
            this.btnGroupEdit.Text = "Group";
            this.btnGroupEdit.Click += new System.EventHandler(this.btnGroupEdit_Click);
            this.btnLevel.Location = new Point(153, 58);
            this.btnLevel.Name = "btnLevel";
            this.btnLevel.Size = new Size(130, 26);
            this.btnLevel.Text = "Level";
            this.btnLevel.Click += new System.EventHandler(this.btnLevel_Click);
            this.btnScene.Location = new Point(296, 58);
            this.btnScene.Name = "btnScene";
            this.btnScene.Size = new Size(130, 26);
            this.btnScene.Text = "Scene";
            this.btnScene.Click += new System.EventHandler(this.btnScene_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new Point(12, 304);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(440, 20);
            // 
            // frmDALI
            // 
            this.ClientSize = new Size(464, 332);
            this.Controls.AddRange(new Control[] { this.gbBasic, this.gbGroupAddress, this.gbDALI, this.lbStatus });
            this.Font = new Font("Calibri", 10f);
            this.MaximizeBox = false;
            this.Name = "frmDALI";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDALI_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmDALI_FormClosed);
            ((System.ComponentModel.ISupportInitialize)this.nuAddress1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nuAddress2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nuAddress3).EndInit();
            this.gbBasic.ResumeLayout(false);
            this.gbGroupAddress.ResumeLayout(false);
            this.gbDALI.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
