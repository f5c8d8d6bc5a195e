namespace EvtaLia._5
{
    partial class FrmCheckAddress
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
            this.components = new System.ComponentModel.Container();
            this.grpList = new System.Windows.Forms.GroupBox();
            this.txtList = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpList.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpList
            // 
            this.grpList.Controls.Add(this.txtList);
            this.grpList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpList.Location = new System.Drawing.Point(0, 0);
            this.grpList.Name = "grpList";
            this.grpList.Size = new System.Drawing.Size(213, 257);
            this.grpList.TabIndex = 0;
            this.grpList.TabStop = false;
            this.grpList.Text = "Address list";
            // 
            // txtList
            // 
            this.txtList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtList.Location = new System.Drawing.Point(3, 22);
            this.txtList.MaximumSize = new System.Drawing.Size(207, 232);
            this.txtList.MinimumSize = new System.Drawing.Size(207, 232);
            this.txtList.Name = "txtList";
            this.txtList.ReadOnly = true;
            this.txtList.Size = new System.Drawing.Size(207, 232);
            this.txtList.TabIndex = 0;
            this.txtList.Text = "";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmCheckAddress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(213, 257);
            this.Controls.Add(this.grpList);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCheckAddress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCheckAddress_FormClosed);
            this.Load += new System.EventHandler(this.FrmCheckAddress_Load);
            this.Shown += new System.EventHandler(this.FrmCheckAddress_Shown);
            this.grpList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpList;
        private System.Windows.Forms.RichTextBox txtList;
        private System.Windows.Forms.Timer timer1;
    }
}
