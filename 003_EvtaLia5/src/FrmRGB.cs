/*
 * Reads per-button RGB levels from the device at a three-part address, shows them in a grid for
 * editing, and writes them back. Reading and writing both go through the modal FrmDownloadShow
 * dialog, which is given the address string and a mode byte (0x04 when reading, 0x05 when saving).
 * Data is exchanged through PublicVariable lists: ReadMemoryForRGB is cleared before a read and
 * shown once the dialog closes, and WirteMemoryForRGB is filled before a save. Both button
 * handlers swallow any exception, so bad data simply stops the operation without a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EvtaLia._5
{
    public class FrmRGB : Form
    {
        private Panel panel1;
        private Panel panel3;
        private Label lbChooseButton;
        private Label lblSplit1;
        private Label lblAddress;
        private NumericUpDown nuAddress1;
        private NumericUpDown nuAddress3;
        private Label label1;
        private NumericUpDown nuAddress2;
        private ComboBox cbButton;
        private Button btnSave;
        private Button btnRead;
        private DataGridView dgvBalance;
        private DataGridViewTextBoxColumn clW1;
        private DataGridViewTextBoxColumn clW2;
        private DataGridViewTextBoxColumn clW3;
        private DataGridViewTextBoxColumn clW4;

        /// <summary>
        /// Starts as "1.1.1" to match the three spinners' initial values; nuAddress1_ValueChanged
        /// rebuilds it.
        /// </summary>
        private string strPhysicalAddress = "1.1.1";
        private IContainer components = null;

        public FrmRGB()
        {
            InitializeComponent();
            Localization.ReadLanguage(this);
        }

        private void FrmRGB_Load(object sender, EventArgs e)
        {
            cbButton.Items.Clear();
            // Offers button counts 1 to 20; index 0 selects a count of 1.
            for (int i = 1; i <= 20; i++)
                cbButton.Items.Add(i.ToString());
            cbButton.SelectedIndex = 0;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                dgvBalance.Rows.Clear();
                // A new list is created so a read cannot show rows from an earlier one.
                PublicVariable.ReadMemoryForRGB = new System.Collections.Generic.List<byte[]>();
                int nBtnCount = Convert.ToInt32(cbButton.Text);
                FrmDownloadShow frmDownloadShow = new FrmDownloadShow(strPhysicalAddress, nBtnCount, (byte)0x04);
                frmDownloadShow.ShowDialog();

                for (int i = 0; i < PublicVariable.ReadMemoryForRGB.Count; i++)
                {
                    // RowCount + 1 is taken before the row is added, so the Button ID column is
                    // 1-based. Bytes 0, 1 and 2 of each entry fill R, G and B.
                    dgvBalance.Rows.Add(dgvBalance.RowCount + 1,
                        PublicVariable.ReadMemoryForRGB[i][0].ToString(),
                        PublicVariable.ReadMemoryForRGB[i][1].ToString(),
                        PublicVariable.ReadMemoryForRGB[i][2].ToString());
                }
            }
            catch { }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                PublicVariable.WirteMemoryForRGB = new System.Collections.Generic.List<byte[]>();
                // Packs rows four to a package, rounding up: 10 rows give 2 full packages and 1
                // partial, so 3.
                int nPackageCount = dgvBalance.RowCount / 4;
                if (dgvBalance.RowCount % 4 != 0) nPackageCount++;

                for (int j = 0; j < nPackageCount; j++)
                {
                    // Each package holds 12 bytes, 3 per row, with row i at offset i*3. Zero-based
                    // row 9 gives j=2 and i=1, so offset 3. Unused slots in the last package stay
                    // zero.
                    byte[] data = new byte[12];
                    for (int i = 0; i < 4; i++)
                    {
                        if (j * 4 + i < dgvBalance.RowCount)
                        {
                            // If any cell fails to convert, the empty catch abandons the whole
                            // save before the dialog opens.
                            Array.Copy(new byte[] {
                                Convert.ToByte(PublicFunction.IsNumStringMode(dgvBalance[1,j*4+i].Value.ToString(),0,100)),
                                Convert.ToByte(PublicFunction.IsNumStringMode(dgvBalance[2,j*4+i].Value.ToString(),0,100)),
                                Convert.ToByte(PublicFunction.IsNumStringMode(dgvBalance[3,j*4+i].Value.ToString(),0,100))
                            }, 0, data, i * 3, 3);
                        }
                    }
                    PublicVariable.WirteMemoryForRGB.Add(data);
                }

                // The count is 0 here. The rows to write are already in WirteMemoryForRGB.
                FrmDownloadShow frmDownloadShow = new FrmDownloadShow(strPhysicalAddress, 0, (byte)0x05);
                frmDownloadShow.ShowDialog();
            }
            catch { }
        }

        private void nuAddress1_ValueChanged(object sender, EventArgs e)
        {
            // All three spinners share this handler. For example, 2, 3 and 17 give "2.3.17".
            strPhysicalAddress = nuAddress1.Value.ToString() + "." + nuAddress2.Value.ToString() + "." + nuAddress3.Value.ToString();
        }

        private void dgvBalance_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                if (dgvBalance[e.ColumnIndex, e.RowIndex] == null) return;
                // Copies the edited value into the same column of every selected row, so one edit
                // updates a whole multi-row selection.
                if (!dgvBalance.Rows[e.RowIndex].Selected) return;
                for (int i = 0; i < dgvBalance.SelectedRows.Count; i++)
                {
                    dgvBalance.SelectedRows[i].Cells[e.ColumnIndex].Value = dgvBalance[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
            }
            catch { }
        }

        private void dgvBalance_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing on each keystroke makes CellValueChanged fire while the user is still
            // typing, not only when the cell is left.
            dgvBalance.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the address spinner ranges to 0-15, 0-15 and 0-254, makes Button ID read-only, and
        /// limits RGB cells to 3 characters.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.btnSave = new Button();
            this.btnRead = new Button();
            this.cbButton = new ComboBox();
            this.lbChooseButton = new Label();
            this.lblSplit1 = new Label();
            this.lblAddress = new Label();
            this.nuAddress1 = new NumericUpDown();
            this.nuAddress3 = new NumericUpDown();
            this.label1 = new Label();
            this.nuAddress2 = new NumericUpDown();
            this.panel3 = new Panel();
            this.dgvBalance = new DataGridView();
            this.clW1 = new DataGridViewTextBoxColumn();
            this.clW2 = new DataGridViewTextBoxColumn();
            this.clW3 = new DataGridViewTextBoxColumn();
            this.clW4 = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalance)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnRead);
            this.panel1.Controls.Add(this.cbButton);
            this.panel1.Controls.Add(this.lbChooseButton);
            this.panel1.Controls.Add(this.lblSplit1);
            this.panel1.Controls.Add(this.lblAddress);
            this.panel1.Controls.Add(this.nuAddress1);
            this.panel1.Controls.Add(this.nuAddress3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.nuAddress2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(538, 106);
            this.panel1.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(268, 72);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(119, 28);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(16, 72);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(119, 28);
            this.btnRead.TabIndex = 11;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // cbButton
            // 
            this.cbButton.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbButton.FormattingEnabled = true;
            this.cbButton.Location = new System.Drawing.Point(162, 36);
            this.cbButton.Name = "cbButton";
            this.cbButton.Size = new System.Drawing.Size(225, 23);
            this.cbButton.TabIndex = 10;
            // 
            // lbChooseButton
            // 
            this.lbChooseButton.AutoSize = true;
            this.lbChooseButton.Location = new System.Drawing.Point(13, 37);
            this.lbChooseButton.Margin = new Padding(4, 0, 4, 0);
            this.lbChooseButton.Name = "lbChooseButton";
            this.lbChooseButton.Size = new System.Drawing.Size(127, 17);
            this.lbChooseButton.TabIndex = 9;
            this.lbChooseButton.Text = "Choose button count:";
            // 
            // lblSplit1
            // 
            this.lblSplit1.AutoSize = true;
            this.lblSplit1.Location = new System.Drawing.Point(222, 12);
            this.lblSplit1.Margin = new Padding(0);
            this.lblSplit1.Name = "lblSplit1";
            this.lblSplit1.Size = new System.Drawing.Size(12, 17);
            this.lblSplit1.TabIndex = 7;
            this.lblSplit1.Text = ".";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(13, 6);
            this.lblAddress.Margin = new Padding(4, 0, 4, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(96, 17);
            this.lblAddress.TabIndex = 3;
            this.lblAddress.Text = "Device address:";
            // 
            // nuAddress1
            // 
            this.nuAddress1.Location = new System.Drawing.Point(162, 4);
            this.nuAddress1.Margin = new Padding(4);
            this.nuAddress1.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.nuAddress1.Name = "nuAddress1";
            this.nuAddress1.Size = new System.Drawing.Size(55, 24);
            this.nuAddress1.TabIndex = 4;
            this.nuAddress1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nuAddress1.ValueChanged += new System.EventHandler(this.nuAddress1_ValueChanged);
            // 
            // nuAddress3
            // 
            this.nuAddress3.Location = new System.Drawing.Point(332, 3);
            this.nuAddress3.Margin = new Padding(4);
            this.nuAddress3.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
            this.nuAddress3.Name = "nuAddress3";
            this.nuAddress3.Size = new System.Drawing.Size(55, 24);
            this.nuAddress3.TabIndex = 5;
            this.nuAddress3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nuAddress3.ValueChanged += new System.EventHandler(this.nuAddress1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(306, 12);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = ".";
            // 
            // nuAddress2
            // 
            this.nuAddress2.Location = new System.Drawing.Point(245, 4);
            this.nuAddress2.Margin = new Padding(4);
            this.nuAddress2.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.nuAddress2.Name = "nuAddress2";
            this.nuAddress2.Size = new System.Drawing.Size(55, 24);
            this.nuAddress2.TabIndex = 6;
            this.nuAddress2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nuAddress2.ValueChanged += new System.EventHandler(this.nuAddress1_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvBalance);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 106);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(538, 287);
            this.panel3.TabIndex = 2;
            // 
            // dgvBalance
            // 
            this.dgvBalance.AllowUserToAddRows = false;
            this.dgvBalance.AllowUserToDeleteRows = false;
            this.dgvBalance.AllowUserToResizeRows = false;
            this.dgvBalance.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBalance.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBalance.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.Color.AliceBlue;
            cellStyle.Font = new System.Drawing.Font("Calibri", 10F);
            cellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvBalance.ColumnHeadersDefaultCellStyle = cellStyle;
            this.dgvBalance.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBalance.Columns.AddRange(new DataGridViewColumn[] { this.clW1, this.clW2, this.clW3, this.clW4 });
            this.dgvBalance.Dock = DockStyle.Fill;
            this.dgvBalance.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvBalance.EnableHeadersVisualStyles = false;
            this.dgvBalance.Location = new System.Drawing.Point(0, 0);
            this.dgvBalance.Name = "dgvBalance";
            this.dgvBalance.RowHeadersVisible = false;
            this.dgvBalance.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBalance.Size = new System.Drawing.Size(538, 287);
            this.dgvBalance.TabIndex = 1;
            this.dgvBalance.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBalance_CellValueChanged);
            this.dgvBalance.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvBalance_CurrentCellDirtyStateChanged);
            // 
            // clW1
            // 
            this.clW1.FillWeight = 55.65216F;
            this.clW1.HeaderText = "Button ID";
            this.clW1.Name = "clW1";
            this.clW1.ReadOnly = true;
            this.clW1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clW2
            // 
            this.clW2.FillWeight = 103.3719F;
            this.clW2.HeaderText = "R(0-100%)";
            this.clW2.MaxInputLength = 3;
            this.clW2.Name = "clW2";
            this.clW2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clW3
            // 
            this.clW3.FillWeight = 115.4344F;
            this.clW3.HeaderText = "G(0-100%)";
            this.clW3.MaxInputLength = 3;
            this.clW3.Name = "clW3";
            this.clW3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clW4
            // 
            this.clW4.FillWeight = 125.5415F;
            this.clW4.HeaderText = "B(0-100%)";
            this.clW4.MaxInputLength = 3;
            this.clW4.Name = "clW4";
            this.clW4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmRGB
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(538, 393);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Margin = new Padding(4);
            this.MinimumSize = new System.Drawing.Size(554, 431);
            this.Name = "FrmRGB";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Button RGB Adjust";
            this.Load += new System.EventHandler(this.FrmRGB_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuAddress2)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalance)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
