namespace EvtaLia._5
{
    partial class FrmCurrentAdjust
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
            this.P1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grp1 = new System.Windows.Forms.GroupBox();
            this.lbP6 = new System.Windows.Forms.Label();
            this.lbC6 = new System.Windows.Forms.Label();
            this.lbV6 = new System.Windows.Forms.Label();
            this.txtP1 = new System.Windows.Forms.TextBox();
            this.txtV1 = new System.Windows.Forms.TextBox();
            this.txtC1 = new System.Windows.Forms.TextBox();
            this.lbP1 = new System.Windows.Forms.Label();
            this.lbC1 = new System.Windows.Forms.Label();
            this.lbV1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbAddress = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.cbPhase = new System.Windows.Forms.ComboBox();
            this.lbPhase = new System.Windows.Forms.Label();
            this.lbH3 = new System.Windows.Forms.Label();
            this.btnH = new System.Windows.Forms.Button();
            this.txtH = new System.Windows.Forms.TextBox();
            this.lbH2 = new System.Windows.Forms.Label();
            this.lbH1 = new System.Windows.Forms.Label();
            this.lbS3 = new System.Windows.Forms.Label();
            this.btnS = new System.Windows.Forms.Button();
            this.txtS = new System.Windows.Forms.TextBox();
            this.lbS2 = new System.Windows.Forms.Label();
            this.lbS1 = new System.Windows.Forms.Label();
            this.lbP5 = new System.Windows.Forms.Label();
            this.btnP = new System.Windows.Forms.Button();
            this.txtP = new System.Windows.Forms.TextBox();
            this.lbP4 = new System.Windows.Forms.Label();
            this.lbP3 = new System.Windows.Forms.Label();
            this.lbC5 = new System.Windows.Forms.Label();
            this.btnC = new System.Windows.Forms.Button();
            this.txtC = new System.Windows.Forms.TextBox();
            this.lbC4 = new System.Windows.Forms.Label();
            this.lbC3 = new System.Windows.Forms.Label();
            this.lbV5 = new System.Windows.Forms.Label();
            this.btnV = new System.Windows.Forms.Button();
            this.txtV = new System.Windows.Forms.TextBox();
            this.lbV4 = new System.Windows.Forms.Label();
            this.lbV3 = new System.Windows.Forms.Label();
            this.lbH5 = new System.Windows.Forms.Label();
            this.txtH2 = new System.Windows.Forms.TextBox();
            this.lbH4 = new System.Windows.Forms.Label();
            this.lbS5 = new System.Windows.Forms.Label();
            this.txtS2 = new System.Windows.Forms.TextBox();
            this.lbS4 = new System.Windows.Forms.Label();
            this.lbP8 = new System.Windows.Forms.Label();
            this.txtP2 = new System.Windows.Forms.TextBox();
            this.lbP7 = new System.Windows.Forms.Label();
            this.lbC8 = new System.Windows.Forms.Label();
            this.txtC2 = new System.Windows.Forms.TextBox();
            this.lbC7 = new System.Windows.Forms.Label();
            this.lbV8 = new System.Windows.Forms.Label();
            this.txtV2 = new System.Windows.Forms.TextBox();
            this.lbV7 = new System.Windows.Forms.Label();
            this.P1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grp1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // P1
            // 
            this.P1.Controls.Add(this.panel2);
            this.P1.Controls.Add(this.panel1);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(0, 0);
            this.P1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(724, 111);
            this.P1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grp1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(724, 64);
            this.panel2.TabIndex = 2;
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.lbP6);
            this.grp1.Controls.Add(this.lbC6);
            this.grp1.Controls.Add(this.lbV6);
            this.grp1.Controls.Add(this.txtP1);
            this.grp1.Controls.Add(this.txtV1);
            this.grp1.Controls.Add(this.txtC1);
            this.grp1.Controls.Add(this.lbP1);
            this.grp1.Controls.Add(this.lbC1);
            this.grp1.Controls.Add(this.lbV1);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grp1.Name = "grp1";
            this.grp1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grp1.Size = new System.Drawing.Size(724, 64);
            this.grp1.TabIndex = 0;
            this.grp1.TabStop = false;
            this.grp1.Text = "Measurement value";
            // 
            // lbP6
            // 
            this.lbP6.AutoSize = true;
            this.lbP6.Location = new System.Drawing.Point(576, 29);
            this.lbP6.Name = "lbP6";
            this.lbP6.Size = new System.Drawing.Size(20, 17);
            this.lbP6.TabIndex = 15;
            this.lbP6.Text = "W";
            // 
            // lbC6
            // 
            this.lbC6.AutoSize = true;
            this.lbC6.Location = new System.Drawing.Point(368, 31);
            this.lbC6.Name = "lbC6";
            this.lbC6.Size = new System.Drawing.Size(16, 17);
            this.lbC6.TabIndex = 10;
            this.lbC6.Text = "A";
            // 
            // lbV6
            // 
            this.lbV6.AutoSize = true;
            this.lbV6.Location = new System.Drawing.Point(169, 31);
            this.lbV6.Name = "lbV6";
            this.lbV6.Size = new System.Drawing.Size(16, 17);
            this.lbV6.TabIndex = 9;
            this.lbV6.Text = "V";
            // 
            // txtP1
            // 
            this.txtP1.Location = new System.Drawing.Point(477, 28);
            this.txtP1.Name = "txtP1";
            this.txtP1.ReadOnly = true;
            this.txtP1.Size = new System.Drawing.Size(91, 24);
            this.txtP1.TabIndex = 8;
            this.txtP1.Text = "0";
            // 
            // txtV1
            // 
            this.txtV1.Location = new System.Drawing.Point(72, 28);
            this.txtV1.Name = "txtV1";
            this.txtV1.ReadOnly = true;
            this.txtV1.Size = new System.Drawing.Size(91, 24);
            this.txtV1.TabIndex = 7;
            this.txtV1.Text = "0";
            // 
            // txtC1
            // 
            this.txtC1.Location = new System.Drawing.Point(271, 28);
            this.txtC1.Name = "txtC1";
            this.txtC1.ReadOnly = true;
            this.txtC1.Size = new System.Drawing.Size(91, 24);
            this.txtC1.TabIndex = 6;
            this.txtC1.Text = "0";
            // 
            // lbP1
            // 
            this.lbP1.AutoSize = true;
            this.lbP1.Location = new System.Drawing.Point(418, 31);
            this.lbP1.Name = "lbP1";
            this.lbP1.Size = new System.Drawing.Size(48, 17);
            this.lbP1.TabIndex = 4;
            this.lbP1.Text = "Power:";
            // 
            // lbC1
            // 
            this.lbC1.AutoSize = true;
            this.lbC1.Location = new System.Drawing.Point(197, 31);
            this.lbC1.Name = "lbC1";
            this.lbC1.Size = new System.Drawing.Size(55, 17);
            this.lbC1.TabIndex = 2;
            this.lbC1.Text = "Current:";
            // 
            // lbV1
            // 
            this.lbV1.AutoSize = true;
            this.lbV1.Location = new System.Drawing.Point(11, 31);
            this.lbV1.Name = "lbV1";
            this.lbV1.Size = new System.Drawing.Size(55, 17);
            this.lbV1.TabIndex = 0;
            this.lbV1.Text = "Voltage:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbPhase);
            this.panel1.Controls.Add(this.lbAddress);
            this.panel1.Controls.Add(this.lbPhase);
            this.panel1.Controls.Add(this.lblAddress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(724, 47);
            this.panel1.TabIndex = 1;
            // 
            // lbAddress
            // 
            this.lbAddress.AutoSize = true;
            this.lbAddress.Location = new System.Drawing.Point(162, 12);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(37, 17);
            this.lbAddress.TabIndex = 10;
            this.lbAddress.Text = "1.1.3";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 12);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(143, 17);
            this.lblAddress.TabIndex = 9;
            this.lblAddress.Text = "Device physical address:";
            // 
            // P2
            // 
            this.P2.Controls.Add(this.lbH5);
            this.P2.Controls.Add(this.txtH2);
            this.P2.Controls.Add(this.lbH4);
            this.P2.Controls.Add(this.lbS5);
            this.P2.Controls.Add(this.txtS2);
            this.P2.Controls.Add(this.lbS4);
            this.P2.Controls.Add(this.lbP8);
            this.P2.Controls.Add(this.txtP2);
            this.P2.Controls.Add(this.lbP7);
            this.P2.Controls.Add(this.lbC8);
            this.P2.Controls.Add(this.txtC2);
            this.P2.Controls.Add(this.lbC7);
            this.P2.Controls.Add(this.lbV8);
            this.P2.Controls.Add(this.txtV2);
            this.P2.Controls.Add(this.lbV7);
            this.P2.Controls.Add(this.lbH3);
            this.P2.Controls.Add(this.btnH);
            this.P2.Controls.Add(this.txtH);
            this.P2.Controls.Add(this.lbH2);
            this.P2.Controls.Add(this.lbH1);
            this.P2.Controls.Add(this.lbS3);
            this.P2.Controls.Add(this.btnS);
            this.P2.Controls.Add(this.txtS);
            this.P2.Controls.Add(this.lbS2);
            this.P2.Controls.Add(this.lbS1);
            this.P2.Controls.Add(this.lbP5);
            this.P2.Controls.Add(this.btnP);
            this.P2.Controls.Add(this.txtP);
            this.P2.Controls.Add(this.lbP4);
            this.P2.Controls.Add(this.lbP3);
            this.P2.Controls.Add(this.lbC5);
            this.P2.Controls.Add(this.btnC);
            this.P2.Controls.Add(this.txtC);
            this.P2.Controls.Add(this.lbC4);
            this.P2.Controls.Add(this.lbC3);
            this.P2.Controls.Add(this.lbV5);
            this.P2.Controls.Add(this.btnV);
            this.P2.Controls.Add(this.txtV);
            this.P2.Controls.Add(this.lbV4);
            this.P2.Controls.Add(this.lbV3);
            this.P2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P2.Location = new System.Drawing.Point(0, 111);
            this.P2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(724, 220);
            this.P2.TabIndex = 1;
            // 
            // cbPhase
            // 
            this.cbPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPhase.FormattingEnabled = true;
            this.cbPhase.Items.AddRange(new object[] {
            "A",
            "B",
            "C"});
            this.cbPhase.Location = new System.Drawing.Point(376, 9);
            this.cbPhase.Name = "cbPhase";
            this.cbPhase.Size = new System.Drawing.Size(90, 23);
            this.cbPhase.TabIndex = 26;
            // 
            // lbPhase
            // 
            this.lbPhase.AutoSize = true;
            this.lbPhase.Location = new System.Drawing.Point(257, 12);
            this.lbPhase.Name = "lbPhase";
            this.lbPhase.Size = new System.Drawing.Size(88, 17);
            this.lbPhase.TabIndex = 25;
            this.lbPhase.Text = "Choose phase:";
            // 
            // lbH3
            // 
            this.lbH3.AutoSize = true;
            this.lbH3.Location = new System.Drawing.Point(361, 181);
            this.lbH3.Name = "lbH3";
            this.lbH3.Size = new System.Drawing.Size(20, 17);
            this.lbH3.TabIndex = 24;
            this.lbH3.Text = "W";
            // 
            // btnH
            // 
            this.btnH.Location = new System.Drawing.Point(630, 178);
            this.btnH.Name = "btnH";
            this.btnH.Size = new System.Drawing.Size(91, 23);
            this.btnH.TabIndex = 23;
            this.btnH.Text = "Adjust";
            this.btnH.UseVisualStyleBackColor = true;
            this.btnH.Click += new System.EventHandler(this.btnH_Click);
            // 
            // txtH
            // 
            this.txtH.Location = new System.Drawing.Point(264, 178);
            this.txtH.MaxLength = 10;
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(90, 24);
            this.txtH.TabIndex = 22;
            this.txtH.Text = "0";
            this.txtH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtV_KeyPress);
            this.txtH.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtV_KeyUp);
            // 
            // lbH2
            // 
            this.lbH2.AutoSize = true;
            this.lbH2.Location = new System.Drawing.Point(165, 181);
            this.lbH2.Name = "lbH2";
            this.lbH2.Size = new System.Drawing.Size(80, 17);
            this.lbH2.TabIndex = 21;
            this.lbH2.Text = "Adjust value:";
            // 
            // lbH1
            // 
            this.lbH1.AutoSize = true;
            this.lbH1.Location = new System.Drawing.Point(12, 182);
            this.lbH1.Name = "lbH1";
            this.lbH1.Size = new System.Drawing.Size(114, 17);
            this.lbH1.TabIndex = 20;
            this.lbH1.Text = "High power adjust:";
            // 
            // lbS3
            // 
            this.lbS3.AutoSize = true;
            this.lbS3.Location = new System.Drawing.Point(360, 140);
            this.lbS3.Name = "lbS3";
            this.lbS3.Size = new System.Drawing.Size(20, 17);
            this.lbS3.TabIndex = 19;
            this.lbS3.Text = "W";
            // 
            // btnS
            // 
            this.btnS.Location = new System.Drawing.Point(629, 137);
            this.btnS.Name = "btnS";
            this.btnS.Size = new System.Drawing.Size(91, 23);
            this.btnS.TabIndex = 18;
            this.btnS.Text = "Adjust";
            this.btnS.UseVisualStyleBackColor = true;
            this.btnS.Click += new System.EventHandler(this.btnS_Click);
            // 
            // txtS
            // 
            this.txtS.Location = new System.Drawing.Point(263, 137);
            this.txtS.MaxLength = 10;
            this.txtS.Name = "txtS";
            this.txtS.Size = new System.Drawing.Size(90, 24);
            this.txtS.TabIndex = 17;
            this.txtS.Text = "0";
            this.txtS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtV_KeyPress);
            this.txtS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtV_KeyUp);
            // 
            // lbS2
            // 
            this.lbS2.AutoSize = true;
            this.lbS2.Location = new System.Drawing.Point(164, 140);
            this.lbS2.Name = "lbS2";
            this.lbS2.Size = new System.Drawing.Size(80, 17);
            this.lbS2.TabIndex = 16;
            this.lbS2.Text = "Adjust value:";
            // 
            // lbS1
            // 
            this.lbS1.AutoSize = true;
            this.lbS1.Location = new System.Drawing.Point(11, 141);
            this.lbS1.Name = "lbS1";
            this.lbS1.Size = new System.Drawing.Size(118, 17);
            this.lbS1.TabIndex = 15;
            this.lbS1.Text = "Small power adjust:";
            // 
            // lbP5
            // 
            this.lbP5.AutoSize = true;
            this.lbP5.Location = new System.Drawing.Point(361, 99);
            this.lbP5.Name = "lbP5";
            this.lbP5.Size = new System.Drawing.Size(20, 17);
            this.lbP5.TabIndex = 14;
            this.lbP5.Text = "W";
            // 
            // btnP
            // 
            this.btnP.Location = new System.Drawing.Point(630, 96);
            this.btnP.Name = "btnP";
            this.btnP.Size = new System.Drawing.Size(91, 23);
            this.btnP.TabIndex = 13;
            this.btnP.Text = "Adjust";
            this.btnP.UseVisualStyleBackColor = true;
            this.btnP.Click += new System.EventHandler(this.btnP_Click);
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(264, 96);
            this.txtP.MaxLength = 10;
            this.txtP.Name = "txtP";
            this.txtP.Size = new System.Drawing.Size(90, 24);
            this.txtP.TabIndex = 12;
            this.txtP.Text = "0";
            this.txtP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtV_KeyPress);
            this.txtP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtV_KeyUp);
            // 
            // lbP4
            // 
            this.lbP4.AutoSize = true;
            this.lbP4.Location = new System.Drawing.Point(165, 99);
            this.lbP4.Name = "lbP4";
            this.lbP4.Size = new System.Drawing.Size(80, 17);
            this.lbP4.TabIndex = 11;
            this.lbP4.Text = "Adjust value:";
            // 
            // lbP3
            // 
            this.lbP3.AutoSize = true;
            this.lbP3.Location = new System.Drawing.Point(12, 100);
            this.lbP3.Name = "lbP3";
            this.lbP3.Size = new System.Drawing.Size(85, 17);
            this.lbP3.TabIndex = 10;
            this.lbP3.Text = "Power adjust:";
            // 
            // lbC5
            // 
            this.lbC5.AutoSize = true;
            this.lbC5.Location = new System.Drawing.Point(360, 58);
            this.lbC5.Name = "lbC5";
            this.lbC5.Size = new System.Drawing.Size(16, 17);
            this.lbC5.TabIndex = 9;
            this.lbC5.Text = "A";
            // 
            // btnC
            // 
            this.btnC.Location = new System.Drawing.Point(629, 55);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(91, 23);
            this.btnC.TabIndex = 8;
            this.btnC.Text = "Adjust";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // txtC
            // 
            this.txtC.Location = new System.Drawing.Point(263, 55);
            this.txtC.MaxLength = 10;
            this.txtC.Name = "txtC";
            this.txtC.Size = new System.Drawing.Size(90, 24);
            this.txtC.TabIndex = 7;
            this.txtC.Text = "0";
            this.txtC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtV_KeyPress);
            this.txtC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtV_KeyUp);
            // 
            // lbC4
            // 
            this.lbC4.AutoSize = true;
            this.lbC4.Location = new System.Drawing.Point(164, 58);
            this.lbC4.Name = "lbC4";
            this.lbC4.Size = new System.Drawing.Size(80, 17);
            this.lbC4.TabIndex = 6;
            this.lbC4.Text = "Adjust value:";
            // 
            // lbC3
            // 
            this.lbC3.AutoSize = true;
            this.lbC3.Location = new System.Drawing.Point(11, 59);
            this.lbC3.Name = "lbC3";
            this.lbC3.Size = new System.Drawing.Size(92, 17);
            this.lbC3.TabIndex = 5;
            this.lbC3.Text = "Current adjust:";
            // 
            // lbV5
            // 
            this.lbV5.AutoSize = true;
            this.lbV5.Location = new System.Drawing.Point(361, 17);
            this.lbV5.Name = "lbV5";
            this.lbV5.Size = new System.Drawing.Size(16, 17);
            this.lbV5.TabIndex = 4;
            this.lbV5.Text = "V";
            // 
            // btnV
            // 
            this.btnV.Location = new System.Drawing.Point(630, 14);
            this.btnV.Name = "btnV";
            this.btnV.Size = new System.Drawing.Size(91, 23);
            this.btnV.TabIndex = 3;
            this.btnV.Text = "Adjust";
            this.btnV.UseVisualStyleBackColor = true;
            this.btnV.Click += new System.EventHandler(this.btnV_Click);
            // 
            // txtV
            // 
            this.txtV.Location = new System.Drawing.Point(264, 14);
            this.txtV.MaxLength = 10;
            this.txtV.Name = "txtV";
            this.txtV.Size = new System.Drawing.Size(90, 24);
            this.txtV.TabIndex = 2;
            this.txtV.Text = "0";
            this.txtV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtV_KeyPress);
            this.txtV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtV_KeyUp);
            // 
            // lbV4
            // 
            this.lbV4.AutoSize = true;
            this.lbV4.Location = new System.Drawing.Point(165, 17);
            this.lbV4.Name = "lbV4";
            this.lbV4.Size = new System.Drawing.Size(80, 17);
            this.lbV4.TabIndex = 1;
            this.lbV4.Text = "Adjust value:";
            // 
            // lbV3
            // 
            this.lbV3.AutoSize = true;
            this.lbV3.Location = new System.Drawing.Point(12, 18);
            this.lbV3.Name = "lbV3";
            this.lbV3.Size = new System.Drawing.Size(92, 17);
            this.lbV3.TabIndex = 0;
            this.lbV3.Text = "Voltage adjust:";
            // 
            // lbH5
            // 
            this.lbH5.AutoSize = true;
            this.lbH5.Location = new System.Drawing.Point(600, 182);
            this.lbH5.Name = "lbH5";
            this.lbH5.Size = new System.Drawing.Size(20, 17);
            this.lbH5.TabIndex = 39;
            this.lbH5.Text = "W";
            // 
            // txtH2
            // 
            this.txtH2.Location = new System.Drawing.Point(503, 179);
            this.txtH2.MaxLength = 10;
            this.txtH2.Name = "txtH2";
            this.txtH2.Size = new System.Drawing.Size(90, 24);
            this.txtH2.TabIndex = 38;
            this.txtH2.Text = "0";
            // 
            // lbH4
            // 
            this.lbH4.AutoSize = true;
            this.lbH4.Location = new System.Drawing.Point(395, 181);
            this.lbH4.Name = "lbH4";
            this.lbH4.Size = new System.Drawing.Size(102, 17);
            this.lbH4.TabIndex = 37;
            this.lbH4.Text = "Measured value:";
            // 
            // lbS5
            // 
            this.lbS5.AutoSize = true;
            this.lbS5.Location = new System.Drawing.Point(599, 141);
            this.lbS5.Name = "lbS5";
            this.lbS5.Size = new System.Drawing.Size(20, 17);
            this.lbS5.TabIndex = 36;
            this.lbS5.Text = "W";
            // 
            // txtS2
            // 
            this.txtS2.Location = new System.Drawing.Point(503, 137);
            this.txtS2.MaxLength = 10;
            this.txtS2.Name = "txtS2";
            this.txtS2.Size = new System.Drawing.Size(90, 24);
            this.txtS2.TabIndex = 35;
            this.txtS2.Text = "0";
            // 
            // lbS4
            // 
            this.lbS4.AutoSize = true;
            this.lbS4.Location = new System.Drawing.Point(395, 140);
            this.lbS4.Name = "lbS4";
            this.lbS4.Size = new System.Drawing.Size(102, 17);
            this.lbS4.TabIndex = 34;
            this.lbS4.Text = "Measured value:";
            // 
            // lbP8
            // 
            this.lbP8.AutoSize = true;
            this.lbP8.Location = new System.Drawing.Point(600, 100);
            this.lbP8.Name = "lbP8";
            this.lbP8.Size = new System.Drawing.Size(20, 17);
            this.lbP8.TabIndex = 33;
            this.lbP8.Text = "W";
            // 
            // txtP2
            // 
            this.txtP2.Location = new System.Drawing.Point(503, 97);
            this.txtP2.MaxLength = 10;
            this.txtP2.Name = "txtP2";
            this.txtP2.Size = new System.Drawing.Size(90, 24);
            this.txtP2.TabIndex = 32;
            this.txtP2.Text = "0";
            // 
            // lbP7
            // 
            this.lbP7.AutoSize = true;
            this.lbP7.Location = new System.Drawing.Point(395, 100);
            this.lbP7.Name = "lbP7";
            this.lbP7.Size = new System.Drawing.Size(102, 17);
            this.lbP7.TabIndex = 31;
            this.lbP7.Text = "Measured value:";
            // 
            // lbC8
            // 
            this.lbC8.AutoSize = true;
            this.lbC8.Location = new System.Drawing.Point(599, 59);
            this.lbC8.Name = "lbC8";
            this.lbC8.Size = new System.Drawing.Size(16, 17);
            this.lbC8.TabIndex = 30;
            this.lbC8.Text = "A";
            // 
            // txtC2
            // 
            this.txtC2.Location = new System.Drawing.Point(502, 56);
            this.txtC2.MaxLength = 10;
            this.txtC2.Name = "txtC2";
            this.txtC2.Size = new System.Drawing.Size(90, 24);
            this.txtC2.TabIndex = 29;
            this.txtC2.Text = "0";
            // 
            // lbC7
            // 
            this.lbC7.AutoSize = true;
            this.lbC7.Location = new System.Drawing.Point(395, 58);
            this.lbC7.Name = "lbC7";
            this.lbC7.Size = new System.Drawing.Size(102, 17);
            this.lbC7.TabIndex = 28;
            this.lbC7.Text = "Measured value:";
            // 
            // lbV8
            // 
            this.lbV8.AutoSize = true;
            this.lbV8.Location = new System.Drawing.Point(600, 18);
            this.lbV8.Name = "lbV8";
            this.lbV8.Size = new System.Drawing.Size(16, 17);
            this.lbV8.TabIndex = 27;
            this.lbV8.Text = "V";
            // 
            // txtV2
            // 
            this.txtV2.Location = new System.Drawing.Point(503, 15);
            this.txtV2.MaxLength = 10;
            this.txtV2.Name = "txtV2";
            this.txtV2.Size = new System.Drawing.Size(90, 24);
            this.txtV2.TabIndex = 26;
            this.txtV2.Text = "0";
            // 
            // lbV7
            // 
            this.lbV7.AutoSize = true;
            this.lbV7.Location = new System.Drawing.Point(395, 17);
            this.lbV7.Name = "lbV7";
            this.lbV7.Size = new System.Drawing.Size(102, 17);
            this.lbV7.TabIndex = 25;
            this.lbV7.Text = "Measured value:";
            // 
            // FrmCurrentAdjust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 331);
            this.Controls.Add(this.P2);
            this.Controls.Add(this.P1);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(740, 370);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(740, 370);
            this.Name = "FrmCurrentAdjust";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adjust";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCurrentAdjust_FormClosed);
            this.Load += new System.EventHandler(this.FrmCurrentAdjust_Load);
            this.P1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.GroupBox grp1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label lbP1;
        private System.Windows.Forms.Label lbC1;
        private System.Windows.Forms.Label lbV1;
        private System.Windows.Forms.Label lbH3;
        private System.Windows.Forms.Button btnH;
        private System.Windows.Forms.TextBox txtH;
        private System.Windows.Forms.Label lbH2;
        private System.Windows.Forms.Label lbH1;
        private System.Windows.Forms.Label lbS3;
        private System.Windows.Forms.Button btnS;
        private System.Windows.Forms.TextBox txtS;
        private System.Windows.Forms.Label lbS2;
        private System.Windows.Forms.Label lbS1;
        private System.Windows.Forms.Label lbP5;
        private System.Windows.Forms.Button btnP;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label lbP4;
        private System.Windows.Forms.Label lbP3;
        private System.Windows.Forms.Label lbC5;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.TextBox txtC;
        private System.Windows.Forms.Label lbC4;
        private System.Windows.Forms.Label lbC3;
        private System.Windows.Forms.Label lbV5;
        private System.Windows.Forms.Button btnV;
        private System.Windows.Forms.TextBox txtV;
        private System.Windows.Forms.Label lbV4;
        private System.Windows.Forms.Label lbV3;
        private System.Windows.Forms.ComboBox cbPhase;
        private System.Windows.Forms.Label lbPhase;
        private System.Windows.Forms.Label lbP6;
        private System.Windows.Forms.Label lbC6;
        private System.Windows.Forms.Label lbV6;
        private System.Windows.Forms.TextBox txtP1;
        private System.Windows.Forms.TextBox txtV1;
        private System.Windows.Forms.TextBox txtC1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.Label lbH5;
        private System.Windows.Forms.TextBox txtH2;
        private System.Windows.Forms.Label lbH4;
        private System.Windows.Forms.Label lbS5;
        private System.Windows.Forms.TextBox txtS2;
        private System.Windows.Forms.Label lbS4;
        private System.Windows.Forms.Label lbP8;
        private System.Windows.Forms.TextBox txtP2;
        private System.Windows.Forms.Label lbP7;
        private System.Windows.Forms.Label lbC8;
        private System.Windows.Forms.TextBox txtC2;
        private System.Windows.Forms.Label lbC7;
        private System.Windows.Forms.Label lbV8;
        private System.Windows.Forms.TextBox txtV2;
        private System.Windows.Forms.Label lbV7;
    }
}
