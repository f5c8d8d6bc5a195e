namespace EvtaLia._5
{
    partial class UserScene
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserScene));
            this.P1 = new System.Windows.Forms.Panel();
            this.P6 = new System.Windows.Forms.Panel();
            this.PicIcon = new System.Windows.Forms.PictureBox();
            this.P5 = new System.Windows.Forms.Panel();
            this.lbID = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.P4 = new System.Windows.Forms.Panel();
            this.P8 = new System.Windows.Forms.Panel();
            this.lbScene = new System.Windows.Forms.Label();
            this.P7 = new System.Windows.Forms.Panel();
            this.chbEnable = new System.Windows.Forms.CheckBox();
            this.P3 = new System.Windows.Forms.Panel();
            this.lbColorTemperature = new System.Windows.Forms.Label();
            this.P9 = new System.Windows.Forms.Panel();
            this.chbColorTemperature = new System.Windows.Forms.CheckBox();
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.P1.SuspendLayout();
            this.P6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicIcon)).BeginInit();
            this.P5.SuspendLayout();
            this.P2.SuspendLayout();
            this.P4.SuspendLayout();
            this.P8.SuspendLayout();
            this.P7.SuspendLayout();
            this.P3.SuspendLayout();
            this.P9.SuspendLayout();
            this.SuspendLayout();
            // 
            // P1
            // 
            this.P1.Controls.Add(this.P6);
            this.P1.Controls.Add(this.P5);
            this.P1.Dock = System.Windows.Forms.DockStyle.Left;
            this.P1.Location = new System.Drawing.Point(0, 0);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(60, 40);
            this.P1.TabIndex = 0;
            // 
            // P6
            // 
            this.P6.Controls.Add(this.PicIcon);
            this.P6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P6.Location = new System.Drawing.Point(35, 0);
            this.P6.Name = "P6";
            this.P6.Size = new System.Drawing.Size(25, 40);
            this.P6.TabIndex = 1;
            this.P6.VisibleChanged += new System.EventHandler(this.P6_VisibleChanged);
            // 
            // PicIcon
            // 
            this.PicIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicIcon.Image = ((System.Drawing.Image)(resources.GetObject("PicIcon.Image")));
            this.PicIcon.Location = new System.Drawing.Point(0, 0);
            this.PicIcon.Name = "PicIcon";
            this.PicIcon.Size = new System.Drawing.Size(25, 40);
            this.PicIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicIcon.TabIndex = 0;
            this.PicIcon.TabStop = false;
            this.PicIcon.Click += new System.EventHandler(this.lbID_Click);
            this.PicIcon.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.PicIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // P5
            // 
            this.P5.Controls.Add(this.lbID);
            this.P5.Dock = System.Windows.Forms.DockStyle.Left;
            this.P5.Location = new System.Drawing.Point(0, 0);
            this.P5.Name = "P5";
            this.P5.Size = new System.Drawing.Size(35, 40);
            this.P5.TabIndex = 0;
            // 
            // lbID
            // 
            this.lbID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbID.Location = new System.Drawing.Point(0, 0);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(35, 40);
            this.lbID.TabIndex = 0;
            this.lbID.Text = "A0";
            this.lbID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbID.Click += new System.EventHandler(this.lbID_Click);
            this.lbID.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.lbID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // P2
            // 
            this.P2.Controls.Add(this.P4);
            this.P2.Controls.Add(this.P3);
            this.P2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P2.Location = new System.Drawing.Point(60, 0);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(85, 40);
            this.P2.TabIndex = 1;
            // 
            // P4
            // 
            this.P4.Controls.Add(this.P8);
            this.P4.Controls.Add(this.P7);
            this.P4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P4.Location = new System.Drawing.Point(0, 20);
            this.P4.Name = "P4";
            this.P4.Size = new System.Drawing.Size(85, 20);
            this.P4.TabIndex = 1;
            // 
            // P8
            // 
            this.P8.Controls.Add(this.lbScene);
            this.P8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P8.Location = new System.Drawing.Point(20, 0);
            this.P8.Name = "P8";
            this.P8.Size = new System.Drawing.Size(65, 20);
            this.P8.TabIndex = 1;
            this.P8.Click += new System.EventHandler(this.lbID_Click);
            this.P8.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.P8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // lbScene
            // 
            this.lbScene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbScene.Location = new System.Drawing.Point(0, 0);
            this.lbScene.Name = "lbScene";
            this.lbScene.Size = new System.Drawing.Size(65, 20);
            this.lbScene.TabIndex = 0;
            this.lbScene.Text = "0%";
            this.lbScene.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbScene.Click += new System.EventHandler(this.lbID_Click);
            this.lbScene.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.lbScene.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // P7
            // 
            this.P7.Controls.Add(this.chbEnable);
            this.P7.Dock = System.Windows.Forms.DockStyle.Left;
            this.P7.Location = new System.Drawing.Point(0, 0);
            this.P7.Name = "P7";
            this.P7.Size = new System.Drawing.Size(20, 20);
            this.P7.TabIndex = 0;
            // 
            // chbEnable
            // 
            this.chbEnable.AutoSize = true;
            this.chbEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbEnable.Enabled = false;
            this.chbEnable.Location = new System.Drawing.Point(0, 0);
            this.chbEnable.Name = "chbEnable";
            this.chbEnable.Size = new System.Drawing.Size(20, 20);
            this.chbEnable.TabIndex = 0;
            this.chbEnable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbEnable.UseVisualStyleBackColor = true;
            this.chbEnable.CheckedChanged += new System.EventHandler(this.chbEnable_CheckedChanged);
            this.chbEnable.Click += new System.EventHandler(this.lbID_Click);
            this.chbEnable.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.chbEnable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // P3
            // 
            this.P3.Controls.Add(this.lbColorTemperature);
            this.P3.Controls.Add(this.P9);
            this.P3.Dock = System.Windows.Forms.DockStyle.Top;
            this.P3.Location = new System.Drawing.Point(0, 0);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(85, 20);
            this.P3.TabIndex = 0;
            this.P3.Click += new System.EventHandler(this.lbID_Click);
            this.P3.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.P3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // lbColorTemperature
            // 
            this.lbColorTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbColorTemperature.Location = new System.Drawing.Point(20, 0);
            this.lbColorTemperature.Name = "lbColorTemperature";
            this.lbColorTemperature.Size = new System.Drawing.Size(65, 20);
            this.lbColorTemperature.TabIndex = 1;
            this.lbColorTemperature.Text = "0K";
            this.lbColorTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbColorTemperature.Click += new System.EventHandler(this.lbID_Click);
            this.lbColorTemperature.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.lbColorTemperature.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // P9
            // 
            this.P9.Controls.Add(this.chbColorTemperature);
            this.P9.Dock = System.Windows.Forms.DockStyle.Left;
            this.P9.Location = new System.Drawing.Point(0, 0);
            this.P9.Name = "P9";
            this.P9.Size = new System.Drawing.Size(20, 20);
            this.P9.TabIndex = 0;
            // 
            // chbColorTemperature
            // 
            this.chbColorTemperature.AutoSize = true;
            this.chbColorTemperature.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbColorTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbColorTemperature.Enabled = false;
            this.chbColorTemperature.Location = new System.Drawing.Point(0, 0);
            this.chbColorTemperature.Name = "chbColorTemperature";
            this.chbColorTemperature.Size = new System.Drawing.Size(20, 20);
            this.chbColorTemperature.TabIndex = 0;
            this.chbColorTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbColorTemperature.UseVisualStyleBackColor = true;
            this.chbColorTemperature.CheckedChanged += new System.EventHandler(this.chbColorTemperature_CheckedChanged);
            this.chbColorTemperature.Click += new System.EventHandler(this.lbID_Click);
            this.chbColorTemperature.MouseLeave += new System.EventHandler(this.lbID_MouseLeave);
            this.chbColorTemperature.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbID_MouseMove);
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "0");
            this.img.Images.SetKeyName(1, "iconfinder_Energy_Energy_Bulb_Lamp_Electric_Light_3911242.png");
            // 
            // UserScene
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.P2);
            this.Controls.Add(this.P1);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "UserScene";
            this.Size = new System.Drawing.Size(145, 40);
            this.Load += new System.EventHandler(this.UserScene_Load);
            this.P1.ResumeLayout(false);
            this.P6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicIcon)).EndInit();
            this.P5.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P4.ResumeLayout(false);
            this.P8.ResumeLayout(false);
            this.P7.ResumeLayout(false);
            this.P7.PerformLayout();
            this.P3.ResumeLayout(false);
            this.P9.ResumeLayout(false);
            this.P9.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Panel P4;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Panel P6;
        private System.Windows.Forms.Panel P5;
        private System.Windows.Forms.Panel P8;
        private System.Windows.Forms.Panel P7;
        private System.Windows.Forms.Panel P9;
        private System.Windows.Forms.ImageList img;
        private System.Windows.Forms.PictureBox PicIcon;
        public System.Windows.Forms.Label lbID;
        public System.Windows.Forms.Label lbScene;
        public System.Windows.Forms.CheckBox chbEnable;
        public System.Windows.Forms.Label lbColorTemperature;
        public System.Windows.Forms.CheckBox chbColorTemperature;
    }
}
