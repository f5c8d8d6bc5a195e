namespace EvtaLia._5
{
    partial class FrmProgressShow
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
            this.proSave = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // proSave
            // 
            this.proSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proSave.Location = new System.Drawing.Point(0, 0);
            this.proSave.Name = "proSave";
            this.proSave.Size = new System.Drawing.Size(409, 16);
            this.proSave.TabIndex = 0;
            this.proSave.Tag = "9999";
            // 
            // FrmProgressShow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(409, 16);
            this.Controls.Add(this.proSave);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmProgressShow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmProgressShow";
            this.Shown += new System.EventHandler(this.FrmProgressShow_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar proSave;
    }
}
