using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    partial class FrmDALIDimming
    {
        private System.ComponentModel.IContainer components = null;
        private TrackBar tbPercent;
        private Label lbValue;
        private Button btnClose;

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
            this.tbPercent = new TrackBar();
            this.lbValue = new Label();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)this.tbPercent).BeginInit();
            this.SuspendLayout();
            this.tbPercent.Location = new Point(12, 12);
            this.tbPercent.Maximum = 100;
            this.tbPercent.Name = "tbPercent";
            this.tbPercent.Size = new Size(260, 45);
            this.tbPercent.TickFrequency = 10;
            this.tbPercent.ValueChanged += new System.EventHandler(this.tbPercent_ValueChanged);
            this.lbValue.Location = new Point(280, 16);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new Size(50, 20);
            this.btnClose.Location = new Point(246, 62);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(84, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(342, 100);
            this.Controls.AddRange(new Control[] { this.tbPercent, this.lbValue, this.btnClose });
            this.Font = new Font("Calibri", 10f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDALIDimming";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmDALIDimming_Load);
            ((System.ComponentModel.ISupportInitialize)this.tbPercent).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
