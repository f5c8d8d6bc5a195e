namespace EvtaLia._5
{
    partial class FrmAddPicList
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
            this.lblMode = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblButtonMode = new System.Windows.Forms.Label();
            this.cboButtonMode = new System.Windows.Forms.ComboBox();
            this.lblButton = new System.Windows.Forms.Label();
            this.cboButton = new System.Windows.Forms.ComboBox();
            this.lblPage = new System.Windows.Forms.Label();
            this.nuPage = new System.Windows.Forms.NumericUpDown();
            this.lblLeftorRight = new System.Windows.Forms.Label();
            this.cboLeftorRight = new System.Windows.Forms.ComboBox();
            this.lblSingleorCombin = new System.Windows.Forms.Label();
            this.cboSingleorCombin = new System.Windows.Forms.ComboBox();
            this.dgvPic = new System.Windows.Forms.DataGridView();
            this.clStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.clPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.ofdPic = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nuPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPic)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(12, 18);
            this.lblMode.Name = "lblMode";
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Display mode:";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.Location = new System.Drawing.Point(140, 15);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(180, 24);
            this.cboMode.TabIndex = 1;
            this.cboMode.SelectedIndexChanged += new System.EventHandler(this.cboMode_SelectedIndexChanged);
            // 
            // lblButtonMode
            // 
            this.lblButtonMode.AutoSize = true;
            this.lblButtonMode.Location = new System.Drawing.Point(12, 50);
            this.lblButtonMode.Name = "lblButtonMode";
            this.lblButtonMode.TabIndex = 2;
            this.lblButtonMode.Text = "Button mode:";
            // 
            // cboButtonMode
            // 
            this.cboButtonMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboButtonMode.Location = new System.Drawing.Point(140, 47);
            this.cboButtonMode.Name = "cboButtonMode";
            this.cboButtonMode.Size = new System.Drawing.Size(180, 24);
            this.cboButtonMode.TabIndex = 3;
            this.cboButtonMode.SelectedIndexChanged += new System.EventHandler(this.cboButtonMode_SelectedIndexChanged);
            // 
            // lblButton
            // 
            this.lblButton.AutoSize = true;
            this.lblButton.Location = new System.Drawing.Point(12, 82);
            this.lblButton.Name = "lblButton";
            this.lblButton.TabIndex = 4;
            this.lblButton.Text = "Button:";
            // 
            // cboButton
            // 
            this.cboButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboButton.Location = new System.Drawing.Point(140, 79);
            this.cboButton.Name = "cboButton";
            this.cboButton.Size = new System.Drawing.Size(180, 24);
            this.cboButton.TabIndex = 5;
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(12, 114);
            this.lblPage.Name = "lblPage";
            this.lblPage.TabIndex = 6;
            this.lblPage.Text = "Page:";
            // 
            // nuPage
            // 
            this.nuPage.Location = new System.Drawing.Point(140, 111);
            this.nuPage.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.nuPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nuPage.Name = "nuPage";
            this.nuPage.Size = new System.Drawing.Size(180, 24);
            this.nuPage.TabIndex = 7;
            this.nuPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblLeftorRight
            // 
            this.lblLeftorRight.AutoSize = true;
            this.lblLeftorRight.Location = new System.Drawing.Point(12, 146);
            this.lblLeftorRight.Name = "lblLeftorRight";
            this.lblLeftorRight.TabIndex = 8;
            this.lblLeftorRight.Text = "Left/Right:";
            // 
            // cboLeftorRight
            // 
            this.cboLeftorRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeftorRight.Location = new System.Drawing.Point(140, 143);
            this.cboLeftorRight.Name = "cboLeftorRight";
            this.cboLeftorRight.Size = new System.Drawing.Size(180, 24);
            this.cboLeftorRight.TabIndex = 9;
            // 
            // lblSingleorCombin
            // 
            this.lblSingleorCombin.AutoSize = true;
            this.lblSingleorCombin.Location = new System.Drawing.Point(12, 178);
            this.lblSingleorCombin.Name = "lblSingleorCombin";
            this.lblSingleorCombin.TabIndex = 10;
            this.lblSingleorCombin.Text = "Single/Combination:";
            // 
            // cboSingleorCombin
            // 
            this.cboSingleorCombin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSingleorCombin.Location = new System.Drawing.Point(140, 175);
            this.cboSingleorCombin.Name = "cboSingleorCombin";
            this.cboSingleorCombin.Size = new System.Drawing.Size(180, 24);
            this.cboSingleorCombin.TabIndex = 11;
            // 
            // dgvPic
            // 
            this.dgvPic.AllowUserToAddRows = false;
            this.dgvPic.AllowUserToDeleteRows = false;
            this.dgvPic.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPic.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clStatus,
            this.clSize,
            this.clImage,
            this.clPosition});
            this.dgvPic.Location = new System.Drawing.Point(335, 15);
            this.dgvPic.Name = "dgvPic";
            this.dgvPic.ReadOnly = true;
            this.dgvPic.RowHeadersVisible = false;
            this.dgvPic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPic.Size = new System.Drawing.Size(450, 300);
            this.dgvPic.TabIndex = 12;
            this.dgvPic.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPic_CellDoubleClick);
            // 
            // clStatus
            // 
            this.clStatus.HeaderText = "Button status";
            this.clStatus.Name = "clStatus";
            // 
            // clSize
            // 
            this.clSize.FillWeight = 50F;
            this.clSize.HeaderText = "Picture size";
            this.clSize.Name = "clSize";
            // 
            // clImage
            // 
            this.clImage.HeaderText = "Picture";
            this.clImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.clImage.Name = "clImage";
            // 
            // clPosition
            // 
            this.clPosition.FillWeight = 40F;
            this.clPosition.HeaderText = "ID";
            this.clPosition.Name = "clPosition";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(140, 220);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 27);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(235, 220);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(85, 27);
            this.btnExit.TabIndex = 14;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FrmAddPicList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(797, 327);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.cboMode);
            this.Controls.Add(this.lblButtonMode);
            this.Controls.Add(this.cboButtonMode);
            this.Controls.Add(this.lblButton);
            this.Controls.Add(this.cboButton);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.nuPage);
            this.Controls.Add(this.lblLeftorRight);
            this.Controls.Add(this.cboLeftorRight);
            this.Controls.Add(this.lblSingleorCombin);
            this.Controls.Add(this.cboSingleorCombin);
            this.Controls.Add(this.dgvPic);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnExit);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddPicList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add pictures";
            this.Load += new System.EventHandler(this.FrmAddPicList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nuPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblButtonMode;
        private System.Windows.Forms.ComboBox cboButtonMode;
        private System.Windows.Forms.Label lblButton;
        private System.Windows.Forms.ComboBox cboButton;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.NumericUpDown nuPage;
        private System.Windows.Forms.Label lblLeftorRight;
        private System.Windows.Forms.ComboBox cboLeftorRight;
        private System.Windows.Forms.Label lblSingleorCombin;
        private System.Windows.Forms.ComboBox cboSingleorCombin;
        private System.Windows.Forms.DataGridView dgvPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn clStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSize;
        private System.Windows.Forms.DataGridViewImageColumn clImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPosition;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.OpenFileDialog ofdPic;
    }
}
