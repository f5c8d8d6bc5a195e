namespace EvtaLia._5
{
    partial class FrmEditPic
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditPic));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnl1 = new System.Windows.Forms.Panel();
            this.lbInput = new System.Windows.Forms.Label();
            this.txtDIY = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnClearText = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbHeightValue = new System.Windows.Forms.Label();
            this.lbWidthValue = new System.Windows.Forms.Label();
            this.sbHeight = new System.Windows.Forms.HScrollBar();
            this.lbHeight = new System.Windows.Forms.Label();
            this.sbWidth = new System.Windows.Forms.HScrollBar();
            this.lbWidth = new System.Windows.Forms.Label();
            this.btnInverse = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.picDIYTmp = new System.Windows.Forms.PictureBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Fonts = new System.Windows.Forms.FontDialog();
            this.picDIY = new System.Windows.Forms.PictureBox();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDIYTmp)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDIY)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.pnl1);
            this.groupBox4.Controls.Add(this.lbInput);
            this.groupBox4.Controls.Add(this.txtDIY);
            this.groupBox4.Controls.Add(this.btnFont);
            this.groupBox4.Controls.Add(this.btnClearText);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.numValue);
            this.groupBox4.Controls.Add(this.btnRight);
            this.groupBox4.Controls.Add(this.btnDown);
            this.groupBox4.Controls.Add(this.btnTop);
            this.groupBox4.Controls.Add(this.btnLeft);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(551, 181);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Text adjust";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(357, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 40;
            this.label1.Text = "Text color:";
            // 
            // pnl1
            // 
            this.pnl1.BackColor = System.Drawing.Color.Black;
            this.pnl1.Location = new System.Drawing.Point(441, 135);
            this.pnl1.Name = "pnl1";
            this.pnl1.Size = new System.Drawing.Size(40, 40);
            this.pnl1.TabIndex = 39;
            this.pnl1.Tag = "0";
            this.pnl1.Click += new System.EventHandler(this.pnl1_Click);
            // 
            // lbInput
            // 
            this.lbInput.AutoSize = true;
            this.lbInput.Location = new System.Drawing.Point(6, 18);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(68, 17);
            this.lbInput.TabIndex = 38;
            this.lbInput.Text = "Input text:";
            // 
            // txtDIY
            // 
            this.txtDIY.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDIY.Location = new System.Drawing.Point(89, 20);
            this.txtDIY.Multiline = true;
            this.txtDIY.Name = "txtDIY";
            this.txtDIY.Size = new System.Drawing.Size(220, 84);
            this.txtDIY.TabIndex = 37;
            this.txtDIY.TextChanged += new System.EventHandler(this.txtDIY_TextChanged);
            // 
            // btnFont
            // 
            this.btnFont.Font = new System.Drawing.Font("Calibri", 10F);
            this.btnFont.Location = new System.Drawing.Point(94, 130);
            this.btnFont.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(100, 28);
            this.btnFont.TabIndex = 32;
            this.btnFont.Text = "Font...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnClearText
            // 
            this.btnClearText.Font = new System.Drawing.Font("Calibri", 10F);
            this.btnClearText.Location = new System.Drawing.Point(209, 130);
            this.btnClearText.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearText.Name = "btnClearText";
            this.btnClearText.Size = new System.Drawing.Size(100, 28);
            this.btnClearText.TabIndex = 31;
            this.btnClearText.Text = "Clear all text";
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new System.EventHandler(this.btnClearText_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(356, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(164, 17);
            this.label16.TabIndex = 30;
            this.label16.Text = "Text position and size adjust";
            // 
            // numValue
            // 
            this.numValue.Location = new System.Drawing.Point(421, 74);
            this.numValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numValue.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numValue.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(60, 24);
            this.numValue.TabIndex = 29;
            this.numValue.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // btnRight
            // 
            this.btnRight.Image = ((System.Drawing.Image)(resources.GetObject("btnRight.Image")));
            this.btnRight.Location = new System.Drawing.Point(483, 73);
            this.btnRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(60, 23);
            this.btnRight.TabIndex = 28;
            this.btnRight.Tag = "1";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = global::EvtaLia._5.Properties.Resources.Down;
            this.btnDown.Location = new System.Drawing.Point(421, 102);
            this.btnDown.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(60, 23);
            this.btnDown.TabIndex = 27;
            this.btnDown.Tag = "3";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnTop
            // 
            this.btnTop.Image = global::EvtaLia._5.Properties.Resources.Up;
            this.btnTop.Location = new System.Drawing.Point(421, 42);
            this.btnTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(60, 23);
            this.btnTop.TabIndex = 26;
            this.btnTop.Tag = "2";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnLeft.Image")));
            this.btnLeft.Location = new System.Drawing.Point(359, 73);
            this.btnLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(60, 23);
            this.btnLeft.TabIndex = 25;
            this.btnLeft.Tag = "0";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.groupBox2.Controls.Add(this.lbHeightValue);
            this.groupBox2.Controls.Add(this.lbWidthValue);
            this.groupBox2.Controls.Add(this.sbHeight);
            this.groupBox2.Controls.Add(this.lbHeight);
            this.groupBox2.Controls.Add(this.sbWidth);
            this.groupBox2.Controls.Add(this.lbWidth);
            this.groupBox2.Controls.Add(this.picDIY);
            this.groupBox2.Controls.Add(this.btnInverse);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Controls.Add(this.picDIYTmp);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(551, 230);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Preview";
            // 
            // lbHeightValue
            // 
            this.lbHeightValue.AutoSize = true;
            this.lbHeightValue.Location = new System.Drawing.Point(343, 58);
            this.lbHeightValue.Name = "lbHeightValue";
            this.lbHeightValue.Size = new System.Drawing.Size(22, 17);
            this.lbHeightValue.TabIndex = 47;
            this.lbHeightValue.Text = "90";
            // 
            // lbWidthValue
            // 
            this.lbWidthValue.AutoSize = true;
            this.lbWidthValue.Location = new System.Drawing.Point(343, 29);
            this.lbWidthValue.Name = "lbWidthValue";
            this.lbWidthValue.Size = new System.Drawing.Size(29, 17);
            this.lbWidthValue.TabIndex = 46;
            this.lbWidthValue.Text = "220";
            // 
            // sbHeight
            // 
            this.sbHeight.LargeChange = 1;
            this.sbHeight.Location = new System.Drawing.Point(89, 58);
            this.sbHeight.Maximum = 128;
            this.sbHeight.Minimum = 1;
            this.sbHeight.Name = "sbHeight";
            this.sbHeight.Size = new System.Drawing.Size(220, 17);
            this.sbHeight.TabIndex = 45;
            this.sbHeight.Value = 90;
            this.sbHeight.ValueChanged += new System.EventHandler(this.sbHeight_ValueChanged);
            // 
            // lbHeight
            // 
            this.lbHeight.AutoSize = true;
            this.lbHeight.Location = new System.Drawing.Point(6, 58);
            this.lbHeight.Name = "lbHeight";
            this.lbHeight.Size = new System.Drawing.Size(50, 17);
            this.lbHeight.TabIndex = 44;
            this.lbHeight.Text = "Height:";
            // 
            // sbWidth
            // 
            this.sbWidth.LargeChange = 1;
            this.sbWidth.Location = new System.Drawing.Point(89, 24);
            this.sbWidth.Maximum = 300;
            this.sbWidth.Minimum = 1;
            this.sbWidth.Name = "sbWidth";
            this.sbWidth.Size = new System.Drawing.Size(220, 17);
            this.sbWidth.TabIndex = 43;
            this.sbWidth.Value = 220;
            this.sbWidth.ValueChanged += new System.EventHandler(this.sbWidth_ValueChanged);
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(6, 24);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(46, 17);
            this.lbWidth.TabIndex = 42;
            this.lbWidth.Text = "Width:";
            // 
            // btnInverse
            // 
            this.btnInverse.Location = new System.Drawing.Point(443, 90);
            this.btnInverse.Name = "btnInverse";
            this.btnInverse.Size = new System.Drawing.Size(100, 25);
            this.btnInverse.TabIndex = 41;
            this.btnInverse.Text = "Inverse";
            this.btnInverse.UseVisualStyleBackColor = true;
            this.btnInverse.Click += new System.EventHandler(this.btnInverse_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(443, 123);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 25);
            this.btnExport.TabIndex = 40;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // picDIYTmp
            // 
            this.picDIYTmp.BackColor = System.Drawing.SystemColors.Window;
            this.picDIYTmp.Location = new System.Drawing.Point(89, 89);
            this.picDIYTmp.Name = "picDIYTmp";
            this.picDIYTmp.Size = new System.Drawing.Size(220, 90);
            this.picDIYTmp.TabIndex = 32;
            this.picDIYTmp.TabStop = false;
            this.picDIYTmp.Tag = "1";
            this.picDIYTmp.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Calibri", 10F);
            this.btnClear.Location = new System.Drawing.Point(443, 154);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 25);
            this.btnClear.TabIndex = 25;
            this.btnClear.Text = "Clear all";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 411);
            this.panel1.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 230);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(551, 181);
            this.panel3.TabIndex = 5;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "BMP Image|*.bmp";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // picDIY
            // 
            this.picDIY.BackColor = System.Drawing.SystemColors.Window;
            this.picDIY.Location = new System.Drawing.Point(89, 90);
            this.picDIY.Name = "picDIY";
            this.picDIY.Size = new System.Drawing.Size(220, 90);
            this.picDIY.TabIndex = 28;
            this.picDIY.TabStop = false;
            this.picDIY.Tag = "1";
            this.picDIY.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picDIY_MouseDoubleClick);
            // 
            // FrmEditPic
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(551, 411);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "FrmEditPic";
            this.Text = "Bmp editor";
            this.Load += new System.EventHandler(this.FrmEditPic_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDIYTmp)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDIY)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtDIY;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnClearText;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numValue;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnInverse;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.PictureBox picDIYTmp;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lbInput;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.HScrollBar sbWidth;
        private System.Windows.Forms.Label lbWidth;
        private System.Windows.Forms.HScrollBar sbHeight;
        private System.Windows.Forms.Label lbHeight;
        private System.Windows.Forms.Label lbWidthValue;
        private System.Windows.Forms.Label lbHeightValue;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FontDialog Fonts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnl1;
        private System.Windows.Forms.PictureBox picDIY;
    }
}
