using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    partial class FrmProgress
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbWait;
        private ProgressBar pbWait;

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
            this.lbWait = new Label();
            this.pbWait = new ProgressBar();
            this.SuspendLayout();
            this.lbWait.Location = new Point(12, 10);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new Size(296, 20);
            this.lbWait.Text = "Please wait...";
            this.pbWait.Location = new Point(12, 36);
            this.pbWait.Name = "pbWait";
            this.pbWait.Size = new Size(296, 20);
            this.pbWait.Style = ProgressBarStyle.Marquee;
            this.ClientSize = new Size(320, 68);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.lbWait, this.pbWait });
            this.Font = new Font("Calibri", 10f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmProgress_Load);
            this.ResumeLayout(false);
        }
    }
}
