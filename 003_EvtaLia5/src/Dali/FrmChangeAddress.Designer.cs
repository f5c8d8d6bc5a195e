using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    partial class FrmChangeAddress
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbInfo;
        private Button btnOK;
        private Button btnCancel;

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
            this.lbInfo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbInfo.Location = new Point(12, 14);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(320, 40);
            this.btnOK.Location = new Point(156, 62);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(84, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(248, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(344, 100);
            this.Controls.AddRange(new Control[] { this.lbInfo, this.btnOK, this.btnCancel });
            this.Font = new Font("Calibri", 10f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangeAddress";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change address";
            this.Load += new System.EventHandler(this.FrmChangeAddress_Load);
            this.ResumeLayout(false);
        }
    }
}
