namespace EvtaLia._5
{
    partial class FrmMPTLC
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
            this.dgvPic = new System.Windows.Forms.DataGridView();
            this.lblShowMode = new System.Windows.Forms.Label();
            this.cboShowMode = new System.Windows.Forms.ComboBox();
            this.lblWorkMode = new System.Windows.Forms.Label();
            this.cboWorkMode = new System.Windows.Forms.ComboBox();
            this.lblButton = new System.Windows.Forms.Label();
            this.cboButton = new System.Windows.Forms.ComboBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.clIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.clPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clImageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPic)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPic
            // 
            this.dgvPic.AllowUserToAddRows = false;
            this.dgvPic.AllowUserToDeleteRows = false;
            this.dgvPic.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPic.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clIndex,
            this.clName,
            this.clSize,
            this.clImage,
            this.clPosition,
            this.clImageIndex});
            this.dgvPic.Location = new System.Drawing.Point(12, 50);
            this.dgvPic.MultiSelect = false;
            this.dgvPic.Name = "dgvPic";
            this.dgvPic.ReadOnly = true;
            this.dgvPic.RowHeadersVisible = false;
            this.dgvPic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPic.Size = new System.Drawing.Size(736, 360);
            this.dgvPic.TabIndex = 9;
            this.dgvPic.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPic_CellDoubleClick);
            // 
            // lblShowMode
            // 
            this.lblShowMode.AutoSize = true;
            this.lblShowMode.Location = new System.Drawing.Point(12, 18);
            this.lblShowMode.Name = "lblShowMode";
            this.lblShowMode.TabIndex = 0;
            this.lblShowMode.Text = "Display mode:";
            // 
            // cboShowMode
            // 
            this.cboShowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowMode.Location = new System.Drawing.Point(107, 15);
            this.cboShowMode.Name = "cboShowMode";
            this.cboShowMode.Size = new System.Drawing.Size(145, 24);
            this.cboShowMode.TabIndex = 1;
            this.cboShowMode.SelectedIndexChanged += new System.EventHandler(this.cboSelect_SelectedIndexChanged);
            // 
            // lblWorkMode
            // 
            this.lblWorkMode.AutoSize = true;
            this.lblWorkMode.Location = new System.Drawing.Point(262, 18);
            this.lblWorkMode.Name = "lblWorkMode";
            this.lblWorkMode.TabIndex = 2;
            this.lblWorkMode.Text = "Work mode:";
            // 
            // cboWorkMode
            // 
            this.cboWorkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkMode.Location = new System.Drawing.Point(357, 15);
            this.cboWorkMode.Name = "cboWorkMode";
            this.cboWorkMode.Size = new System.Drawing.Size(145, 24);
            this.cboWorkMode.TabIndex = 3;
            this.cboWorkMode.SelectedIndexChanged += new System.EventHandler(this.cboSelect_SelectedIndexChanged);
            // 
            // lblButton
            // 
            this.lblButton.AutoSize = true;
            this.lblButton.Location = new System.Drawing.Point(512, 18);
            this.lblButton.Name = "lblButton";
            this.lblButton.TabIndex = 4;
            this.lblButton.Text = "Button:";
            // 
            // cboButton
            // 
            this.cboButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboButton.Location = new System.Drawing.Point(607, 15);
            this.cboButton.Name = "cboButton";
            this.cboButton.Size = new System.Drawing.Size(145, 24);
            this.cboButton.TabIndex = 5;
            this.cboButton.SelectedIndexChanged += new System.EventHandler(this.cboSelect_SelectedIndexChanged);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(12, 420);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(105, 27);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "Edit picture";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(127, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(105, 27);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(242, 420);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(105, 27);
            this.btnDownload.TabIndex = 12;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(357, 420);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(105, 27);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete device";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(472, 420);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(105, 27);
            this.btnExit.TabIndex = 14;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // clIndex
            // 
            this.clIndex.FillWeight = 30F;
            this.clIndex.HeaderText = "Index";
            this.clIndex.Name = "clIndex";
            // 
            // clName
            // 
            this.clName.FillWeight = 100F;
            this.clName.HeaderText = "Name";
            this.clName.Name = "clName";
            // 
            // clSize
            // 
            this.clSize.FillWeight = 50F;
            this.clSize.HeaderText = "Picture size";
            this.clSize.Name = "clSize";
            // 
            // clImage
            // 
            this.clImage.FillWeight = 100F;
            this.clImage.HeaderText = "Picture";
            this.clImage.Name = "clImage";
            this.clImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            // 
            // clPosition
            // 
            this.clPosition.FillWeight = 30F;
            this.clPosition.HeaderText = "ID";
            this.clPosition.Name = "clPosition";
            // 
            // clImageIndex
            // 
            this.clImageIndex.FillWeight = 30F;
            this.clImageIndex.HeaderText = "ImageIndex";
            this.clImageIndex.Name = "clImageIndex";
            this.clImageIndex.Visible = false;
            // 
            // FrmMPTLC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(760, 459);
            this.Controls.Add(this.lblShowMode);
            this.Controls.Add(this.cboShowMode);
            this.Controls.Add(this.lblWorkMode);
            this.Controls.Add(this.cboWorkMode);
            this.Controls.Add(this.lblButton);
            this.Controls.Add(this.cboButton);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.dgvPic);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "FrmMPTLC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MPT-LC";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMPTLC_FormClosed);
            this.Load += new System.EventHandler(this.FrmMPTLC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvPic;
        private System.Windows.Forms.Label lblShowMode;
        private System.Windows.Forms.ComboBox cboShowMode;
        private System.Windows.Forms.Label lblWorkMode;
        private System.Windows.Forms.ComboBox cboWorkMode;
        private System.Windows.Forms.Label lblButton;
        private System.Windows.Forms.ComboBox cboButton;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn clName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSize;
        private System.Windows.Forms.DataGridViewImageColumn clImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn clImageIndex;
    }
}
