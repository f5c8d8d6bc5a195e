namespace EvtaLia._5
{
    partial class FrmBagShow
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
            this.proBag = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // proBag
            // 
            this.proBag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proBag.Location = new System.Drawing.Point(0, 0);
            this.proBag.Name = "proBag";
            this.proBag.Size = new System.Drawing.Size(409, 16);
            this.proBag.TabIndex = 0;
            this.proBag.Tag = "9999";
            // 
            // FrmBagShow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(409, 16);
            this.Controls.Add(this.proBag);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBagShow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBagShow";
            this.Shown += new System.EventHandler(this.FrmBagShow_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar proBag;
    }
}
