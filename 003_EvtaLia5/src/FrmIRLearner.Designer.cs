namespace EvtaLia._5
{
    partial class FrmIRLearner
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpBasic = new System.Windows.Forms.GroupBox();
            this.lblBasicStatus = new System.Windows.Forms.Label();
            this.btnBasicOK = new System.Windows.Forms.Button();
            this.txtRemarkValue = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.lblSplit1 = new System.Windows.Forms.Label();
            this.nuAddress1 = new System.Windows.Forms.NumericUpDown();
            this.nuAddress3 = new System.Windows.Forms.NumericUpDown();
            this.lblSplit2 = new System.Windows.Forms.Label();
            this.nuAddress2 = new System.Windows.Forms.NumericUpDown();
            this.lblPhsicAddress = new System.Windows.Forms.Label();
            this.tmrBasicStatus = new System.Windows.Forms.Timer(this.components);
            this.grpIRInfo = new System.Windows.Forms.GroupBox();
            this.lbselect = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.LbCount = new System.Windows.Forms.Label();
            this.lbStr = new System.Windows.Forms.Label();
            this.btnExportFile = new System.Windows.Forms.Button();
            this.btnImportFile = new System.Windows.Forms.Button();
            this.btnDownlaodIRCodeAll = new System.Windows.Forms.Button();
            this.btnDownPic = new System.Windows.Forms.Button();
            this.btnUpPic = new System.Windows.Forms.Button();
            this.llbClearPicList = new System.Windows.Forms.LinkLabel();
            this.dgvDeviceList = new System.Windows.Forms.DataGridView();
            this.clIRCodeIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRCodeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRCodeRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRCodeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRCodeIDInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIRCodeLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsIR = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEditIRInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDownloadSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownloadAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiImportFileToList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExportSelectToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportAllToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveList = new System.Windows.Forms.Button();
            this.btnAddIR = new System.Windows.Forms.Button();
            this.tsDevice = new System.Windows.Forms.ToolStrip();
            this.tslblAddress = new System.Windows.Forms.ToolStripLabel();
            this.tslblAddressValue = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblRemark = new System.Windows.Forms.ToolStripLabel();
            this.tslblRemarkValue = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tslModel = new System.Windows.Forms.ToolStripLabel();
            this.tslModelValue = new System.Windows.Forms.ToolStripLabel();
            this.sfdExportFile = new System.Windows.Forms.SaveFileDialog();
            this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.grpBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).BeginInit();
            this.grpIRInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).BeginInit();
            this.cmsIR.SuspendLayout();
            this.tsDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBasic
            // 
            this.grpBasic.Controls.Add(this.lblBasicStatus);
            this.grpBasic.Controls.Add(this.btnBasicOK);
            this.grpBasic.Controls.Add(this.txtRemarkValue);
            this.grpBasic.Controls.Add(this.lblRemark);
            this.grpBasic.Controls.Add(this.lblSplit1);
            this.grpBasic.Controls.Add(this.nuAddress1);
            this.grpBasic.Controls.Add(this.nuAddress3);
            this.grpBasic.Controls.Add(this.lblSplit2);
            this.grpBasic.Controls.Add(this.nuAddress2);
            this.grpBasic.Controls.Add(this.lblPhsicAddress);
            this.grpBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpBasic.Location = new System.Drawing.Point(0, 0);
            this.grpBasic.Name = "grpBasic";
            this.grpBasic.Size = new System.Drawing.Size(1004, 59);
            this.grpBasic.TabIndex = 0;
            this.grpBasic.TabStop = false;
            this.grpBasic.Text = "Basic information";
            this.grpBasic.Enter += new System.EventHandler(this.grpBasic_Enter);
            // 
            // lblBasicStatus
            // 
            this.lblBasicStatus.AutoSize = true;
            this.lblBasicStatus.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBasicStatus.ForeColor = System.Drawing.Color.Red;
            this.lblBasicStatus.Location = new System.Drawing.Point(814, 28);
            this.lblBasicStatus.Name = "lblBasicStatus";
            this.lblBasicStatus.Size = new System.Drawing.Size(23, 14);
            this.lblBasicStatus.TabIndex = 16;
            this.lblBasicStatus.Text = "OK";
            this.lblBasicStatus.Visible = false;
            // 
            // btnBasicOK
            // 
            this.btnBasicOK.Location = new System.Drawing.Point(878, 22);
            this.btnBasicOK.Name = "btnBasicOK";
            this.btnBasicOK.Size = new System.Drawing.Size(120, 25);
            this.btnBasicOK.TabIndex = 15;
            this.btnBasicOK.Text = "Modify";
            this.btnBasicOK.UseVisualStyleBackColor = true;
            this.btnBasicOK.Click += new System.EventHandler(this.btnBasicOK_Click);
            // 
            // txtRemarkValue
            // 
            this.txtRemarkValue.Location = new System.Drawing.Point(406, 24);
            this.txtRemarkValue.Name = "txtRemarkValue";
            this.txtRemarkValue.Size = new System.Drawing.Size(232, 24);
            this.txtRemarkValue.TabIndex = 14;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(322, 28);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(56, 17);
            this.lblRemark.TabIndex = 13;
            this.lblRemark.Text = "Remark:";
            // 
            // lblSplit1
            // 
            this.lblSplit1.AutoSize = true;
            this.lblSplit1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblSplit1.Location = new System.Drawing.Point(181, 27);
            this.lblSplit1.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit1.Name = "lblSplit1";
            this.lblSplit1.Size = new System.Drawing.Size(12, 18);
            this.lblSplit1.TabIndex = 11;
            this.lblSplit1.Text = ".";
            // 
            // nuAddress1
            // 
            this.nuAddress1.Location = new System.Drawing.Point(136, 22);
            this.nuAddress1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress1.Name = "nuAddress1";
            this.nuAddress1.Size = new System.Drawing.Size(41, 24);
            this.nuAddress1.TabIndex = 8;
            this.nuAddress1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuAddress1.Leave += new System.EventHandler(this.nuAddress1_Leave);
            // 
            // nuAddress3
            // 
            this.nuAddress3.Location = new System.Drawing.Point(262, 22);
            this.nuAddress3.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.nuAddress3.Name = "nuAddress3";
            this.nuAddress3.Size = new System.Drawing.Size(41, 24);
            this.nuAddress3.TabIndex = 10;
            this.nuAddress3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuAddress3.Leave += new System.EventHandler(this.nuAddress3_Leave);
            // 
            // lblSplit2
            // 
            this.lblSplit2.AutoSize = true;
            this.lblSplit2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblSplit2.Location = new System.Drawing.Point(244, 27);
            this.lblSplit2.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit2.Name = "lblSplit2";
            this.lblSplit2.Size = new System.Drawing.Size(12, 18);
            this.lblSplit2.TabIndex = 12;
            this.lblSplit2.Text = ".";
            // 
            // nuAddress2
            // 
            this.nuAddress2.Location = new System.Drawing.Point(198, 22);
            this.nuAddress2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nuAddress2.Name = "nuAddress2";
            this.nuAddress2.Size = new System.Drawing.Size(41, 24);
            this.nuAddress2.TabIndex = 9;
            this.nuAddress2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuAddress2.Leave += new System.EventHandler(this.nuAddress2_Leave);
            // 
            // lblPhsicAddress
            // 
            this.lblPhsicAddress.AutoSize = true;
            this.lblPhsicAddress.Location = new System.Drawing.Point(6, 28);
            this.lblPhsicAddress.Name = "lblPhsicAddress";
            this.lblPhsicAddress.Size = new System.Drawing.Size(102, 17);
            this.lblPhsicAddress.TabIndex = 0;
            this.lblPhsicAddress.Text = "Physical address:";
            // 
            // tmrBasicStatus
            // 
            this.tmrBasicStatus.Interval = 1000;
            this.tmrBasicStatus.Tick += new System.EventHandler(this.tmrBasicStatus_Tick);
            // 
            // grpIRInfo
            // 
            this.grpIRInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpIRInfo.Controls.Add(this.lbselect);
            this.grpIRInfo.Controls.Add(this.lb1);
            this.grpIRInfo.Controls.Add(this.LbCount);
            this.grpIRInfo.Controls.Add(this.lbStr);
            this.grpIRInfo.Controls.Add(this.btnExportFile);
            this.grpIRInfo.Controls.Add(this.btnImportFile);
            this.grpIRInfo.Controls.Add(this.btnDownlaodIRCodeAll);
            this.grpIRInfo.Controls.Add(this.btnDownPic);
            this.grpIRInfo.Controls.Add(this.btnUpPic);
            this.grpIRInfo.Controls.Add(this.llbClearPicList);
            this.grpIRInfo.Controls.Add(this.dgvDeviceList);
            this.grpIRInfo.Controls.Add(this.btnSaveList);
            this.grpIRInfo.Controls.Add(this.btnAddIR);
            this.grpIRInfo.Location = new System.Drawing.Point(0, 59);
            this.grpIRInfo.Name = "grpIRInfo";
            this.grpIRInfo.Size = new System.Drawing.Size(1004, 594);
            this.grpIRInfo.TabIndex = 2;
            this.grpIRInfo.TabStop = false;
            // 
            // lbselect
            // 
            this.lbselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbselect.AutoSize = true;
            this.lbselect.Location = new System.Drawing.Point(552, 568);
            this.lbselect.Name = "lbselect";
            this.lbselect.Size = new System.Drawing.Size(15, 17);
            this.lbselect.TabIndex = 20;
            this.lbselect.Text = "0";
            // 
            // lb1
            // 
            this.lb1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lb1.AutoSize = true;
            this.lb1.Location = new System.Drawing.Point(584, 569);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(13, 17);
            this.lb1.TabIndex = 19;
            this.lb1.Text = "/";
            // 
            // LbCount
            // 
            this.LbCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LbCount.AutoSize = true;
            this.LbCount.Location = new System.Drawing.Point(356, 568);
            this.LbCount.Name = "LbCount";
            this.LbCount.Size = new System.Drawing.Size(157, 17);
            this.LbCount.TabIndex = 18;
            this.LbCount.Text = "Select number/IR amount:";
            this.LbCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbStr
            // 
            this.lbStr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStr.AutoSize = true;
            this.lbStr.Location = new System.Drawing.Point(615, 568);
            this.lbStr.Name = "lbStr";
            this.lbStr.Size = new System.Drawing.Size(18, 17);
            this.lbStr.TabIndex = 17;
            this.lbStr.Text = "0 ";
            // 
            // btnExportFile
            // 
            this.btnExportFile.Location = new System.Drawing.Point(451, 16);
            this.btnExportFile.Name = "btnExportFile";
            this.btnExportFile.Size = new System.Drawing.Size(120, 25);
            this.btnExportFile.TabIndex = 16;
            this.btnExportFile.Text = "Export to file";
            this.btnExportFile.UseVisualStyleBackColor = true;
            this.btnExportFile.Click += new System.EventHandler(this.btnExportFile_Click);
            // 
            // btnImportFile
            // 
            this.btnImportFile.Location = new System.Drawing.Point(303, 16);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Size = new System.Drawing.Size(120, 25);
            this.btnImportFile.TabIndex = 15;
            this.btnImportFile.Text = "Import of file";
            this.btnImportFile.UseVisualStyleBackColor = true;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // btnDownlaodIRCodeAll
            // 
            this.btnDownlaodIRCodeAll.Image = global::EvtaLia._5.Properties.Resources.Download;
            this.btnDownlaodIRCodeAll.Location = new System.Drawing.Point(587, 16);
            this.btnDownlaodIRCodeAll.Name = "btnDownlaodIRCodeAll";
            this.btnDownlaodIRCodeAll.Size = new System.Drawing.Size(120, 25);
            this.btnDownlaodIRCodeAll.TabIndex = 14;
            this.btnDownlaodIRCodeAll.Text = "Download all";
            this.btnDownlaodIRCodeAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownlaodIRCodeAll.UseVisualStyleBackColor = true;
            this.btnDownlaodIRCodeAll.Click += new System.EventHandler(this.btnDownlaodIRCodeAll_Click);
            // 
            // btnDownPic
            // 
            this.btnDownPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownPic.Image = global::EvtaLia._5.Properties.Resources.Down;
            this.btnDownPic.Location = new System.Drawing.Point(41, 562);
            this.btnDownPic.Name = "btnDownPic";
            this.btnDownPic.Size = new System.Drawing.Size(23, 25);
            this.btnDownPic.TabIndex = 12;
            this.btnDownPic.TabStop = false;
            this.btnDownPic.UseVisualStyleBackColor = true;
            this.btnDownPic.Click += new System.EventHandler(this.btnDownPic_Click);
            // 
            // btnUpPic
            // 
            this.btnUpPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpPic.Image = global::EvtaLia._5.Properties.Resources.Up;
            this.btnUpPic.Location = new System.Drawing.Point(12, 562);
            this.btnUpPic.Name = "btnUpPic";
            this.btnUpPic.Size = new System.Drawing.Size(23, 25);
            this.btnUpPic.TabIndex = 13;
            this.btnUpPic.TabStop = false;
            this.btnUpPic.UseVisualStyleBackColor = true;
            this.btnUpPic.Click += new System.EventHandler(this.btnUpPic_Click);
            // 
            // llbClearPicList
            // 
            this.llbClearPicList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llbClearPicList.AutoSize = true;
            this.llbClearPicList.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llbClearPicList.Location = new System.Drawing.Point(83, 566);
            this.llbClearPicList.Name = "llbClearPicList";
            this.llbClearPicList.Size = new System.Drawing.Size(101, 17);
            this.llbClearPicList.TabIndex = 11;
            this.llbClearPicList.TabStop = true;
            this.llbClearPicList.Text = "Clear current list";
            this.llbClearPicList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbClearPicList_LinkClicked);
            // 
            // dgvDeviceList
            // 
            this.dgvDeviceList.AllowDrop = true;
            this.dgvDeviceList.AllowUserToAddRows = false;
            this.dgvDeviceList.AllowUserToDeleteRows = false;
            this.dgvDeviceList.AllowUserToResizeRows = false;
            this.dgvDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDeviceList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDeviceList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 10F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clIRCodeIndex,
            this.clIRType,
            this.clIRCodeID,
            this.clIRCodeRemark,
            this.clIRCodeValue,
            this.clIRCodeIDInt,
            this.clIRCodeLength});
            this.dgvDeviceList.ContextMenuStrip = this.cmsIR;
            this.dgvDeviceList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDeviceList.EnableHeadersVisualStyles = false;
            this.dgvDeviceList.Location = new System.Drawing.Point(0, 48);
            this.dgvDeviceList.Name = "dgvDeviceList";
            this.dgvDeviceList.RowHeadersVisible = false;
            this.dgvDeviceList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Peru;
            this.dgvDeviceList.RowTemplate.Height = 34;
            this.dgvDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceList.Size = new System.Drawing.Size(1004, 508);
            this.dgvDeviceList.TabIndex = 3;
            this.dgvDeviceList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDeviceList_CellMouseDoubleClick);
            this.dgvDeviceList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDeviceList_CellMouseDown);
            this.dgvDeviceList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDeviceList_ColumnHeaderMouseClick);
            this.dgvDeviceList.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvDeviceList_RowsAdded);
            this.dgvDeviceList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvDeviceList_RowsRemoved);
            this.dgvDeviceList.SelectionChanged += new System.EventHandler(this.dgvDeviceList_SelectionChanged);
            this.dgvDeviceList.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvDeviceList_SortCompare);
            // 
            // clIRCodeIndex
            // 
            this.clIRCodeIndex.HeaderText = "Index";
            this.clIRCodeIndex.Name = "clIRCodeIndex";
            this.clIRCodeIndex.ReadOnly = true;
            this.clIRCodeIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clIRCodeIndex.Visible = false;
            // 
            // clIRType
            // 
            this.clIRType.FillWeight = 55.78801F;
            this.clIRType.HeaderText = "Type";
            this.clIRType.Name = "clIRType";
            this.clIRType.ReadOnly = true;
            this.clIRType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clIRCodeID
            // 
            this.clIRCodeID.FillWeight = 87.21763F;
            this.clIRCodeID.HeaderText = "Code No.";
            this.clIRCodeID.Name = "clIRCodeID";
            this.clIRCodeID.ReadOnly = true;
            this.clIRCodeID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clIRCodeRemark
            // 
            this.clIRCodeRemark.FillWeight = 84.17801F;
            this.clIRCodeRemark.HeaderText = "Remark";
            this.clIRCodeRemark.Name = "clIRCodeRemark";
            this.clIRCodeRemark.ReadOnly = true;
            this.clIRCodeRemark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clIRCodeValue
            // 
            this.clIRCodeValue.FillWeight = 172.8164F;
            this.clIRCodeValue.HeaderText = "IR code";
            this.clIRCodeValue.Name = "clIRCodeValue";
            this.clIRCodeValue.ReadOnly = true;
            this.clIRCodeValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clIRCodeIDInt
            // 
            this.clIRCodeIDInt.HeaderText = "IDInt";
            this.clIRCodeIDInt.Name = "clIRCodeIDInt";
            this.clIRCodeIDInt.ReadOnly = true;
            this.clIRCodeIDInt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clIRCodeIDInt.Visible = false;
            // 
            // clIRCodeLength
            // 
            this.clIRCodeLength.HeaderText = "IR code length";
            this.clIRCodeLength.Name = "clIRCodeLength";
            this.clIRCodeLength.ReadOnly = true;
            this.clIRCodeLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clIRCodeLength.Visible = false;
            // 
            // cmsIR
            // 
            this.cmsIR.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmsIR.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditIRInfo,
            this.tsmiCopy,
            this.toolStripSeparator1,
            this.tsmiDownloadSelect,
            this.tsmiDownloadAll,
            this.toolStripSeparator2,
            this.tsmiDeleteSelect,
            this.tsmiDeleteAll,
            this.toolStripSeparator3,
            this.tsmiImportFileToList,
            this.toolStripSeparator6,
            this.tsmiExportSelectToFile,
            this.tsmiExportAllToFile});
            this.cmsIR.Name = "cmsIR";
            this.cmsIR.Size = new System.Drawing.Size(238, 226);
            this.cmsIR.Opened += new System.EventHandler(this.cmsIR_Opened);
            // 
            // tsmiEditIRInfo
            // 
            this.tsmiEditIRInfo.Name = "tsmiEditIRInfo";
            this.tsmiEditIRInfo.Size = new System.Drawing.Size(237, 22);
            this.tsmiEditIRInfo.Text = "Edit";
            this.tsmiEditIRInfo.Click += new System.EventHandler(this.tsmiEditIRInfo_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShowShortcutKeys = false;
            this.tsmiCopy.Size = new System.Drawing.Size(237, 22);
            this.tsmiCopy.Text = "Copy current ir code";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(234, 6);
            // 
            // tsmiDownloadSelect
            // 
            this.tsmiDownloadSelect.Name = "tsmiDownloadSelect";
            this.tsmiDownloadSelect.Size = new System.Drawing.Size(237, 22);
            this.tsmiDownloadSelect.Text = "ownload theses select list";
            this.tsmiDownloadSelect.Click += new System.EventHandler(this.tsmiDownloadSelect_Click);
            // 
            // tsmiDownloadAll
            // 
            this.tsmiDownloadAll.Name = "tsmiDownloadAll";
            this.tsmiDownloadAll.Size = new System.Drawing.Size(237, 22);
            this.tsmiDownloadAll.Text = "Download all";
            this.tsmiDownloadAll.Click += new System.EventHandler(this.tsmiDownloadAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(234, 6);
            // 
            // tsmiDeleteSelect
            // 
            this.tsmiDeleteSelect.Name = "tsmiDeleteSelect";
            this.tsmiDeleteSelect.Size = new System.Drawing.Size(237, 22);
            this.tsmiDeleteSelect.Text = "Delete these selected";
            this.tsmiDeleteSelect.Click += new System.EventHandler(this.tsmiDeleteSelect_Click);
            // 
            // tsmiDeleteAll
            // 
            this.tsmiDeleteAll.Name = "tsmiDeleteAll";
            this.tsmiDeleteAll.Size = new System.Drawing.Size(237, 22);
            this.tsmiDeleteAll.Text = "Clear list";
            this.tsmiDeleteAll.Click += new System.EventHandler(this.tsmiDeleteAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(234, 6);
            // 
            // tsmiImportFileToList
            // 
            this.tsmiImportFileToList.Name = "tsmiImportFileToList";
            this.tsmiImportFileToList.Size = new System.Drawing.Size(237, 22);
            this.tsmiImportFileToList.Text = "Import file to List";
            this.tsmiImportFileToList.Click += new System.EventHandler(this.tsmiImportFileToList_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(234, 6);
            // 
            // tsmiExportSelectToFile
            // 
            this.tsmiExportSelectToFile.Name = "tsmiExportSelectToFile";
            this.tsmiExportSelectToFile.Size = new System.Drawing.Size(237, 22);
            this.tsmiExportSelectToFile.Text = "Export these select list to file";
            this.tsmiExportSelectToFile.Click += new System.EventHandler(this.tsmiExportSelectToFile_Click);
            // 
            // tsmiExportAllToFile
            // 
            this.tsmiExportAllToFile.Name = "tsmiExportAllToFile";
            this.tsmiExportAllToFile.Size = new System.Drawing.Size(237, 22);
            this.tsmiExportAllToFile.Text = "Export all to file";
            this.tsmiExportAllToFile.Click += new System.EventHandler(this.tsmiExportAllToFile_Click);
            // 
            // btnSaveList
            // 
            this.btnSaveList.Location = new System.Drawing.Point(159, 16);
            this.btnSaveList.Name = "btnSaveList";
            this.btnSaveList.Size = new System.Drawing.Size(120, 25);
            this.btnSaveList.TabIndex = 1;
            this.btnSaveList.Text = "Save list";
            this.btnSaveList.UseVisualStyleBackColor = true;
            this.btnSaveList.Click += new System.EventHandler(this.btnSaveList_Click);
            // 
            // btnAddIR
            // 
            this.btnAddIR.Location = new System.Drawing.Point(14, 16);
            this.btnAddIR.Name = "btnAddIR";
            this.btnAddIR.Size = new System.Drawing.Size(120, 25);
            this.btnAddIR.TabIndex = 0;
            this.btnAddIR.Text = "Add";
            this.btnAddIR.UseVisualStyleBackColor = true;
            this.btnAddIR.Click += new System.EventHandler(this.btnAddIR_Click);
            // 
            // tsDevice
            // 
            this.tsDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsDevice.Font = new System.Drawing.Font("Calibri", 10F);
            this.tsDevice.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.tsDevice.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblAddress,
            this.tslblAddressValue,
            this.toolStripSeparator4,
            this.tslblRemark,
            this.tslblRemarkValue,
            this.toolStripSeparator5,
            this.tslModel,
            this.tslModelValue});
            this.tsDevice.Location = new System.Drawing.Point(0, 657);
            this.tsDevice.Name = "tsDevice";
            this.tsDevice.ShowItemToolTips = false;
            this.tsDevice.Size = new System.Drawing.Size(1004, 25);
            this.tsDevice.TabIndex = 1;
            this.tsDevice.Text = "tsDevice";
            // 
            // tslblAddress
            // 
            this.tslblAddress.Name = "tslblAddress";
            this.tslblAddress.Size = new System.Drawing.Size(102, 22);
            this.tslblAddress.Text = "Physical address:";
            // 
            // tslblAddressValue
            // 
            this.tslblAddressValue.Name = "tslblAddressValue";
            this.tslblAddressValue.Size = new System.Drawing.Size(37, 22);
            this.tslblAddressValue.Text = "1.1.1";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tslblRemark
            // 
            this.tslblRemark.Name = "tslblRemark";
            this.tslblRemark.Size = new System.Drawing.Size(56, 22);
            this.tslblRemark.Text = "Remark:";
            // 
            // tslblRemarkValue
            // 
            this.tslblRemarkValue.Name = "tslblRemarkValue";
            this.tslblRemarkValue.Size = new System.Drawing.Size(93, 22);
            this.tslblRemarkValue.Text = "toolStripLabel1";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tslModel
            // 
            this.tslModel.Name = "tslModel";
            this.tslModel.Size = new System.Drawing.Size(48, 22);
            this.tslModel.Text = "Model:";
            // 
            // tslModelValue
            // 
            this.tslModelValue.ActiveLinkColor = System.Drawing.Color.RosyBrown;
            this.tslModelValue.Name = "tslModelValue";
            this.tslModelValue.Size = new System.Drawing.Size(97, 22);
            this.tslModelValue.Text = "M/IRAC.1(V1.0)";
            // 
            // sfdExportFile
            // 
            this.sfdExportFile.Filter = "INI FILE(*.ini)|*.ini";
            // 
            // ofdImportFile
            // 
            this.ofdImportFile.Filter = "INI FILE(*.ini)|*.ini";
            // 
            // FrmIRLearner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1004, 682);
            this.Controls.Add(this.tsDevice);
            this.Controls.Add(this.grpIRInfo);
            this.Controls.Add(this.grpBasic);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(728, 524);
            this.Name = "FrmIRLearner";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmIRLearner";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIRLearner_FormClosing);
            this.Load += new System.EventHandler(this.FrmIRLearner_Load);
            this.grpBasic.ResumeLayout(false);
            this.grpBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).EndInit();
            this.grpIRInfo.ResumeLayout(false);
            this.grpIRInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).EndInit();
            this.cmsIR.ResumeLayout(false);
            this.tsDevice.ResumeLayout(false);
            this.tsDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBasic;
        private System.Windows.Forms.Label lblPhsicAddress;
        private System.Windows.Forms.TextBox txtRemarkValue;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.Label lblSplit1;
        private System.Windows.Forms.NumericUpDown nuAddress1;
        private System.Windows.Forms.NumericUpDown nuAddress3;
        private System.Windows.Forms.Label lblSplit2;
        private System.Windows.Forms.NumericUpDown nuAddress2;
        private System.Windows.Forms.Label lblBasicStatus;
        private System.Windows.Forms.Button btnBasicOK;
        private System.Windows.Forms.Timer tmrBasicStatus;
        private System.Windows.Forms.GroupBox grpIRInfo;
        private System.Windows.Forms.Button btnAddIR;
        private System.Windows.Forms.Button btnSaveList;
        private System.Windows.Forms.DataGridView dgvDeviceList;
        private System.Windows.Forms.Button btnDownPic;
        private System.Windows.Forms.Button btnUpPic;
        private System.Windows.Forms.LinkLabel llbClearPicList;
        private System.Windows.Forms.Button btnDownlaodIRCodeAll;
        private System.Windows.Forms.Button btnExportFile;
        private System.Windows.Forms.Button btnImportFile;
        private System.Windows.Forms.ContextMenuStrip cmsIR;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditIRInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownloadSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownloadAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportSelectToFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiImportFileToList;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportAllToFile;
        private System.Windows.Forms.ToolStrip tsDevice;
        private System.Windows.Forms.ToolStripLabel tslblAddress;
        private System.Windows.Forms.ToolStripLabel tslblAddressValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel tslblRemark;
        private System.Windows.Forms.ToolStripLabel tslblRemarkValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.SaveFileDialog sfdExportFile;
        private System.Windows.Forms.OpenFileDialog ofdImportFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.Label lbselect;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lbStr;
        private System.Windows.Forms.ToolStripLabel tslModel;
        private System.Windows.Forms.ToolStripLabel tslModelValue;
        public System.Windows.Forms.Label LbCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeIDInt;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIRCodeLength;
    }
}
