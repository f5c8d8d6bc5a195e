using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    partial class UserZoneItem
    {
        private System.ComponentModel.IContainer components = null;
        public Label lbName;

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
            this.lbName = new Label();
            this.SuspendLayout();
            this.lbName.Dock = DockStyle.Fill;
            this.lbName.Name = "lbName";
            this.lbName.TextAlign = ContentAlignment.MiddleLeft;
            this.lbName.Click += new System.EventHandler(this.lbName_Click);
            this.BackColor = Color.White;
            this.Controls.Add(this.lbName);
            this.Name = "UserZoneItem";
            this.Size = new Size(100, 26);
            this.Click += new System.EventHandler(this.lbName_Click);
            this.ResumeLayout(false);
        }
    }
}
