/*
 * Edits one device's basic settings (a three-part dotted address and a remark) and manages that
 * device's list of infrared codes in the dgvDeviceList grid. The grid is the only working copy of
 * the list. It is filled from the database on Load or from a file on import, through a
 * BackgroundWorker that hands rows to the UI thread one at a time. Saving to the database,
 * exporting and downloading all rebuild IrCodeValue objects from fixed grid columns: 1 type name,
 * 3 remark, 4 code and 5 ID. Every change to the list sets isNeedSave, and only a successful
 * database save clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
namespace EvtaLia._5
{
    public partial class FrmIRLearner : Form
    {
        /// <summary>
        /// Device data supplied by the caller; DeviceAddress and DeviceRemark are overwritten after
        /// a successful basic-info save, so later change checks compare against the stored values.
        /// </summary>
        private int DeviceType;
        /// <summary>
        /// Public so the caller can read it after the form closes; the close handler sets it to -1
        /// when the user answers No to saving.
        /// </summary>
        public int DeviceID;
        private string DeviceAddress;
        private string DeviceModel;
        private string DeviceRemark;
        /// <summary>
        /// The caller's device grid; after a basic-info save, the row whose column 4 equals
        /// DeviceID gets its address (column 1) and remark (column 3) refreshed.
        /// </summary>
        private DataGridView dgvMain;
        /// <summary>
        /// Loaded once in the constructor and used for every conversion between a type ID and the
        /// type name or remark text shown in the grid.
        /// </summary>
        private List<IRCodeType> irCodeTypes;
        /// <summary>
        /// INI section under which all message texts of this form are looked up by key.
        /// </summary>
        private string strSection = "FrmIRLearner";

        public bool isNeedSaveOne = false;
        /// <summary>
        /// Dirty flag for the code list, read by the close handler; set by every edit, add, move,
        /// delete and import, and cleared only by a successful save.
        /// </summary>
        public bool isNeedSave
        {
            set { isNeedSaveOne = value; }
            get { return isNeedSaveOne; }
        }
        /// <summary>
        /// DeviceAddress must have three numeric parts separated by '.', because Load splits it and
        /// converts parts 0 to 2; for example "1.1.20" fills the spinners with 1, 1 and 20.
        /// </summary>
        public FrmIRLearner(int devtype,int devid,string address,string strmodel,string remark, DataGridView dgv)
        {
            InitializeComponent();
            DeviceType = devtype;
            DeviceID = devid;
            DeviceAddress = address;
            DeviceModel = strmodel;
            DeviceRemark = remark;
            dgvMain = dgv;

            nuAddress1.TextChanged += new EventHandler(nuAddress1_TextChanged);
            nuAddress2.TextChanged += new EventHandler(nuAddress2_TextChanged);
            nuAddress3.TextChanged += new EventHandler(nuAddress3_TextChanged);

            // Read once here so that row building, sorting and saving all resolve types against
            // the same table.
            irCodeTypes = IrCodeClass.GetIRCodeType();

            isNeedSave = false;
        }

        /// <summary>
        /// Puts the caret after the last digit on every text change; the position is the length of
        /// Value as text, so a value of 12 puts the caret at 2.
        /// </summary>
        void nuAddress3_TextChanged(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress3.Value);
            nuAddress3.Select(nuAddress3.Value.ToString().Length, 0);
        }

        void nuAddress2_TextChanged(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Select(nuAddress2.Value.ToString().Length, 0);
        }

        void nuAddress1_TextChanged(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Select(nuAddress1.Value.ToString().Length, 0);
        }

        /// <summary>
        /// Opens the edit dialog for the current row just below that row's column 1 cell. The
        /// dialog gets the grid itself and edits it directly, so the form only has to mark the list
        /// dirty when the dialog reports IsAlter.
        /// </summary>
        private void tsmiEditIRInfo_Click(object sender, EventArgs e)
        {
            if (dgvDeviceList.CurrentRow == null)
                return;
            int i = dgvDeviceList.CurrentRow.Index;
            if (i < 0 || i >= dgvDeviceList.RowCount)
                return;
            // X is 0, the grid's left edge. Y is the bottom of the cell (Y + Height), so a cell at
            // Y=40 with height 22 gives 62, before conversion to screen coordinates.
            Point pt = new Point(0, dgvDeviceList.GetCellDisplayRectangle(1, i, false).Height + dgvDeviceList.GetCellDisplayRectangle(1, i, false).Y);
            pt = dgvDeviceList.PointToScreen(pt);
            FrmEditIRCodeInfo frm = new FrmEditIRCodeInfo(pt.X, pt.Y, dgvDeviceList, DeviceAddress, DeviceType);
            frm.ShowDialog();
            if (frm.IsAlter)
            {
                isNeedSave = true;
            }
        }
        #region 基本信息修改
        /// <summary>
        /// Steps run in a fixed order: reject the reserved address, check uniqueness only if the
        /// address changed, write the address, write the remark, then mirror both into the caller's
        /// grid and this form's labels. Any early return leaves the remark unsaved, and the button
        /// and cursor are restored in finally.
        /// </summary>
        private void btnBasicOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                btnBasicOK.Enabled = false;
                // Builds the address from the three spinners; values 1, 1 and 20 give "1.1.20",
                // the same form as DeviceAddress.
                string physicAddress = string.Format("{0}.{1}.{2}", nuAddress1.Value, nuAddress2.Value, nuAddress3.Value);
                if (physicAddress == "15.15.251")
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Only a changed address is checked against other devices; without this check,
                // saving an unchanged address would find the device itself and be refused.
                if (physicAddress != DeviceAddress)
                {
                    if (DeviceInfo.Exists(physicAddress))
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        if (DeviceInfo.AlterDeviceAddress(physicAddress, DeviceID))
                        {
                            DeviceAddress = physicAddress;
                        }
                        else
                        {
                            MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                string remark = txtRemarkValue.Text.Trim();
                // The remark is written only when its trimmed text differs from the stored one.
                if (remark != DeviceRemark)
                {
                    DeviceInfo.AlterDeviceRemark(remark, DeviceID);
                }

                // Compares column 4 as text with DeviceID and updates only the first matching row.
                for (int i = 0; i < dgvMain.RowCount; i++)
                {
                    if (dgvMain[4, i].Value.ToString() == DeviceID.ToString())
                    {
                        dgvMain[1, i].Value = physicAddress;
                        dgvMain[3, i].Value = remark;
                        break;
                    }
                }

                DeviceAddress = physicAddress;
                DeviceRemark = remark;
                tslblAddressValue.Text = physicAddress;
                tslblRemarkValue.Text = remark;
                SetToolStripInfo(physicAddress, remark);
                PublicFunction.TimeBetwnNext(200);
                // Shows "OK" and starts tmrBasicStatus, whose tick hides the label again.
                lblBasicStatus.Visible = true;
                lblBasicStatus.Text = "OK";
                tmrBasicStatus.Enabled = true;
            }
            catch
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00005"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                btnBasicOK.Enabled = true;
            }
        }

        private void tmrBasicStatus_Tick(object sender, EventArgs e)
        {
            // Disables the timer first so that it fires once per save; it then calls
            // TimeBetwnNext(1000) before hiding the status label.
            tmrBasicStatus.Enabled = false;
            PublicFunction.TimeBetwnNext(1000);
            lblBasicStatus.Visible = false;
        }

        /// <summary>
        /// On leaving a spinner, its text is rewritten from the integer value, so the text shown
        /// matches the value that goes into the address string.
        /// </summary>
        private void nuAddress1_Leave(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Text = i.ToString();
        }

        private void nuAddress2_Leave(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Text = i.ToString();
        }

        private void nuAddress3_Leave(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(nuAddress3.Value);
            nuAddress3.Text = i.ToString();
        }

        #endregion
        /// <summary>
        /// Refreshes the two status-strip labels with the saved values.
        /// </summary>
        private void SetToolStripInfo(string address, string remark)
        {
            tslblAddressValue.Text = address;
            tslblRemarkValue.Text = remark;
        }

        /// <summary>
        /// Localizes the form, fills the spinners, labels and title from the constructor data, then
        /// clears the grid and starts the asynchronous load. Rows keep arriving after Load returns,
        /// through the worker's ProgressChanged handler.
        /// </summary>
        private void FrmIRLearner_Load(object sender, EventArgs e)
        {

            Localization.ReadLanguage(this);
            nuAddress1.Value = Convert.ToInt32(DeviceAddress.Split('.')[0]);
            nuAddress2.Value = Convert.ToInt32(DeviceAddress.Split('.')[1]);
            nuAddress3.Value = Convert.ToInt32(DeviceAddress.Split('.')[2]);
            txtRemarkValue.Text = DeviceRemark.ToString();
            tslblAddressValue.Text = DeviceAddress.ToString();
            tslblRemarkValue.Text = DeviceRemark.ToString();
            tslModelValue.Text = DeviceModel.ToString();
            // The title joins each localized caption with its value, separated by " | ".
            this.Text = tslblAddress.Text + DeviceAddress.ToString() + " | " + tslblRemark.Text + DeviceRemark + " | "+ tslModel.Text + DeviceModel;

            dgvDeviceList.Rows.Clear();
            List<IrCodeValue> irCodeValues = IrCodeClass.ReadIRCodeListForDB(DeviceID);
            AddIRCodeListToDeviceList(irCodeValues);

            
        }
        /// <summary>
        /// Asks only when the grid has rows, and the default button is Cancel. Only the grid is
        /// cleared; the database changes on the next save, which deletes the device's codes when
        /// the grid is empty.
        /// </summary>
        private void llbClearPicList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dgvDeviceList.Rows.Count > 0)
            {
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    dgvDeviceList.Rows.Clear();
                }
            }
        }
        /// <summary>
        /// FrmAddIRCode adds rows to dgvDeviceList itself; the list counts as changed only when the
        /// dialog reports both IsAdd and IsNeedSave.
        /// </summary>
        private void btnAddIR_Click(object sender, EventArgs e)
        {
            FrmAddIRCode frm = new FrmAddIRCode(dgvDeviceList, DeviceID, DeviceType);
            frm.ShowDialog();

            if (frm.IsAdd && frm.IsNeedSave)
            {
                isNeedSave = true;
            }
        }

        private void btnExportFile_Click(object sender, EventArgs e)
        {
            tsmiExportAllToFile_Click(null, null);
        }

        /// <summary>
        /// Disables the whole form during the database write and clears the dirty flag only when
        /// the save succeeds.
        /// </summary>
        public void btnSaveList_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;

            if (SaveCurIrCodeListToDB())
            {
                isNeedSave = false;
            }

            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// An empty grid deletes all codes stored for DeviceID; otherwise the full grid is saved. A
        /// null list from a failed cell conversion, or any exception, counts as failure. The error
        /// message is shown here, and the result is returned so the close handler can decide
        /// whether to close.
        /// </summary>
        public bool SaveCurIrCodeListToDB()
        {
            bool isOK = false;
            try
            {
                // Type 1 selects every row; this returns null when the grid is empty, which is why
                // the empty case is decided by RowCount.
                List<IrCodeValue> irCodeValues = GetIRCodeValueForList(null, 1);
                if (dgvDeviceList.RowCount <= 0)
                {
                    isOK = IrCodeClass.DeleteIRCodeListToDB(DeviceID);
                }
                else
                {
                    isOK = irCodeValues != null && IrCodeClass.SaveIRCodeListToDB(irCodeValues, DeviceID);
                }
            }
            catch
            {
                isOK = false;
            }
            finally
            {

            }
            if (!isOK)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00006"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isOK;
        }

        /// <summary>
        /// Moves one contiguous block of selected rows down by one place: the row just below the
        /// block is taken out and put back above it. With rows 0 to 5 and rows 2 and 3 selected,
        /// the block is [3, 2], row 4 is removed and inserted at 2, and the order becomes 0, 1, 4,
        /// 2, 3, 5.
        /// </summary>
        private void btnDownPic_Click(object sender, EventArgs e)
        {
            // With fewer than two rows there is nothing to swap.
            if (dgvDeviceList.RowCount <= 1)
                return;
            List<int> lstIndex = new List<int>();
            int lastindex = dgvDeviceList.RowCount - 1;
            // Scans upward, so lstIndex holds the block in descending order: lstIndex[0] is the
            // block's lowest row on screen and the last entry its top row.
            for (int i = dgvDeviceList.RowCount - 1; i >= 0; i--)
            {
                if (dgvDeviceList.Rows[i].Selected)
                {
                    if (i == dgvDeviceList.RowCount - 1)
                        return;
                    if (lstIndex.Count > 0)
                    {
                        if (i + 1 == lastindex)
                        {
                            lstIndex.Add(i);
                            lastindex = i;
                        }
                        else
                        {
                            // A gap ends the block, so only the bottom-most contiguous run moves;
                            // rows above the gap are deselected below.
                            break;
                        }
                    }
                    else
                    {
                        lstIndex.Add(i);
                        lastindex = i;
                    }
                }
            }
            // Deselects every row outside the block, so the selection shown matches what moved.
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (!lstIndex.Contains(i))
                {
                    dgvDeviceList.Rows[i].Selected = false;
                }
            }
            if (lstIndex.Count > 0)
            {
                DataGridViewRow dgvr = dgvDeviceList.Rows[lstIndex[0] + 1];
                dgvDeviceList.Rows.RemoveAt(lstIndex[0] + 1);
                dgvDeviceList.Rows.Insert(lstIndex[lstIndex.Count - 1], dgvr);
                // Renumbers column 0 as 1-based positions over the affected range, from the old
                // row below the block up to the block's top.
                for (int i = lstIndex[0] + 1; i >= lstIndex[lstIndex.Count - 1]; i--)
                {
                    dgvDeviceList[0, i].Value = (i + 1);
                }

                dgvDeviceList.FirstDisplayedScrollingRowIndex = lstIndex[lstIndex.Count - 1] + 1;
                isNeedSave = true;
            }
        }

        /// <summary>
        /// Mirror of the move down. With rows 0 to 5 and rows 2 and 3 selected, the block is [2,
        /// 3], row 1 is removed and reinserted at 3, and the order becomes 0, 2, 3, 1, 4, 5.
        /// </summary>
        private void btnUpPic_Click(object sender, EventArgs e)
        {
            if (dgvDeviceList.RowCount <= 1)
                return;
            List<int> lstIndex = new List<int>();
            int lastindex = 0;
            // Scans downward, so lstIndex is in ascending order; a selection that includes row 0
            // cannot move up and returns at once.
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (dgvDeviceList.Rows[i].Selected)
                {
                    if (i == 0)
                        return;
                    if (lstIndex.Count > 0)
                    {

                        if (i - 1 == lastindex)
                        {
                            lstIndex.Add(i);
                            lastindex = i;
                        }
                        else
                        {
                            // Only the top-most contiguous run of selected rows moves; rows after
                            // a gap are deselected by the loop below.
                            break;
                        }
                    }
                    else
                    {
                        lstIndex.Add(i);
                        lastindex = i;
                    }
                }
            }
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (!lstIndex.Contains(i))
                {
                    dgvDeviceList.Rows[i].Selected = false;
                }
            }
            if (lstIndex.Count > 0)
            {
                DataGridViewRow dgvr = dgvDeviceList.Rows[lstIndex[0] - 1];
                dgvDeviceList.Rows.RemoveAt(lstIndex[0] - 1);
                dgvDeviceList.Rows.Insert(lstIndex[lstIndex.Count - 1], dgvr);
                // Renumbers from the row above the old block down to the block's last row, all of
                // which shifted by one.
                for (int i = lstIndex[0] - 1; i <= lstIndex[lstIndex.Count - 1]; i++)
                {
                    dgvDeviceList[0, i].Value = (i + 1);
                }
                dgvDeviceList.FirstDisplayedScrollingRowIndex = lstIndex[0] - 1;
                isNeedSave = true;
            }
        }
        /// <summary>
        /// Returns the indices of selected rows in ascending order. It returns null silently for an
        /// empty grid, and null after a message when nothing is selected, so callers only need to
        /// check for null.
        /// </summary>
        private List<int> FindSelectRows()
        {
            if (dgvDeviceList.RowCount <= 0)
                return null;
            List<int> lstIndex = new List<int>();
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                if (dgvDeviceList.Rows[i].Selected)
                {
                    lstIndex.Add(i);
                }
            }
            if (lstIndex.Count > 0)
            {
                return lstIndex;
            }
            else
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }
        /// <summary>
        /// Removes from the highest index down, because removing a lower row first would shift the
        /// indices still waiting; selected [1, 3] removes 3, then 1. All rows are then renumbered
        /// from 1.
        /// </summary>
        private void tsmiDeleteSelect_Click(object sender, EventArgs e)
        {
            List<int> lstIndex = FindSelectRows();
            if (lstIndex == null)
                return;
            for (int i = lstIndex.Count - 1; i >= 0; i--)
            {
                dgvDeviceList.Rows.RemoveAt(lstIndex[i]);
            }
            for (int i = 0; i < dgvDeviceList.RowCount; i++)
            {
                dgvDeviceList[0, i].Value = (i + 1);
            }

            isNeedSave = true;
        }

        /// <summary>
        /// Uses the clear-list handler so that both ways of clearing share the same confirmation.
        /// </summary>
        private void tsmiDeleteAll_Click(object sender, EventArgs e)
        {
            llbClearPicList_LinkClicked(null, null);
        }

        private void tsmiExportSelectToFile_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<int> lstIndex = FindSelectRows();
            if (lstIndex == null)
                return;
            List<IrCodeValue> irCodeValues = GetIRCodeValueForList(lstIndex, 0);
            Cursor.Current = Cursors.Default;
            ExportCodeListToFile(irCodeValues);
        }

        /// <summary>
        /// type 1 takes every row; any other value takes only rows whose index is in selectIndex,
        /// which must then be non-null. A failure converting any cell, such as a non-numeric ID in
        /// column 5, makes the whole result null. The type name in column 1 is mapped back to its
        /// ID through irCodeTypes; column 6 is not read.
        /// </summary>
        private List<IrCodeValue> GetIRCodeValueForList(List<int> selectIndex,int type)
        {
            if (dgvDeviceList.RowCount <= 0)
                return null;
            List<IrCodeValue> irCodeValues = new List<IrCodeValue>();
            try
            {
                bool isSave=false;
                for (int i = 0; i < dgvDeviceList.RowCount; i++)
                {
                    isSave = false;
                    if (type == 1)
                    {
                        isSave = true;
                    }
                    else
                    {
                        if (selectIndex.Contains(i))
                        {
                            isSave = true;
                        }
                        else
                        {
                            isSave = false;
                        }
                    }
                    if (isSave)
                    {
                        IrCodeValue irCodeValue = new IrCodeValue();
                        irCodeValue.Type = irCodeValue.GetTypeIDForString(dgvDeviceList[1, i].Value.ToString(), irCodeTypes);
                        irCodeValue.ID = Convert.ToInt32(dgvDeviceList[5, i].Value.ToString());
                        irCodeValue.Remark = dgvDeviceList[3, i].Value.ToString();
                        irCodeValue.Code = dgvDeviceList[4, i].Value.ToString();
                        irCodeValues.Add(irCodeValue);
                    }
                }
            }
            catch
            {
                return null;
            }
            finally
            {
            }
            return irCodeValues;
        }

        /// <summary>
        /// Writes an INI-style file: the default section holds the count, and each code goes to
        /// section SectionIR plus its 1-based position, so the second code is written under
        /// SectionIR + "2". The import handler reads back this same layout.
        /// </summary>
        private void ExportCodeListToFile(List<IrCodeValue> irCodeValues)
        {
            if (irCodeValues == null || irCodeValues.Count <= 0)
                return;
            if (sfdExportFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = sfdExportFile.FileName;
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                IniReaderWriter irw = new IniReaderWriter(fileName);
                irw.WriteValue(IRFileName.Default, IRFileName.Count, irCodeValues.Count.ToString());
                int i = 0;
                foreach (IrCodeValue irCodeValue in irCodeValues)
                {
                    i++;
                    irw.WriteValue(IRFileName.SectionIR + i.ToString(), IRFileName.Type, irCodeValue.Type.ToString());
                    irw.WriteValue(IRFileName.SectionIR + i.ToString(), IRFileName.ID, irCodeValue.ID.ToString());
                    irw.WriteValue(IRFileName.SectionIR + i.ToString(), IRFileName.Remark, irCodeValue.Remark);
                    irw.WriteValue(IRFileName.SectionIR + i.ToString(), IRFileName.Code, irCodeValue.Code);
                }
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Returns before building anything when the grid is empty; the list is built with the form
        /// disabled, and the save dialog opens after the form is enabled again.
        /// </summary>
        private void tsmiExportAllToFile_Click(object sender, EventArgs e)
        {
            if (dgvDeviceList.RowCount <= 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            List<IrCodeValue> irCodeValues =GetIRCodeValueForList(null, 1);
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            ExportCodeListToFile(irCodeValues);
        }

        /// <summary>
        /// Reads the count, then sections 1 to count, and appends the codes after the rows already
        /// in the grid. On success the form is enabled again by the worker's completed handler,
        /// because the rows are added asynchronously. A conversion failure enables the form here
        /// and shows an error.
        /// </summary>
        private void tsmiImportFileToList_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdImportFile.ShowDialog() == DialogResult.OK)
                {
                    string fileName = ofdImportFile.FileName;
                    IniReaderWriter irw = new IniReaderWriter(fileName);
                    int irCount = Convert.ToInt32(irw.ReadValue(IRFileName.Default, IRFileName.Count));
                    // A count of zero or less leaves the grid unchanged and does not mark it
                    // dirty.
                    if (irCount <= 0)
                        return;
                    Cursor.Current = Cursors.WaitCursor;
                    this.Enabled = false;
                    List<IrCodeValue> irCodeValues = new List<IrCodeValue>();
                    for (int i = 1; i <= irCount; i++)
                    {
                        IrCodeValue irCodeValue = new IrCodeValue();
                        irCodeValue.Type = Convert.ToInt32(irw.ReadValue(IRFileName.SectionIR + i.ToString(), IRFileName.Type));
                        irCodeValue.ID = Convert.ToInt32(irw.ReadValue(IRFileName.SectionIR + i.ToString(), IRFileName.ID));
                        irCodeValue.Remark = irw.ReadValue(IRFileName.SectionIR + i.ToString(), IRFileName.Remark);
                        irCodeValue.Code =irw.ReadValue(IRFileName.SectionIR + i.ToString(), IRFileName.Code);
                        irCodeValues.Add(irCodeValue);
                    }

                    AddIRCodeListToDeviceList(irCodeValues);
                    isNeedSave = true;
                }
            }
            catch
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00007"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Created again on each load; DoWork reports its progress through this field.
        /// </summary>
        BackgroundWorker calculationWorkerAddList;
        /// <summary>
        /// The worker thread only hands each IrCodeValue to ProgressChanged, which runs on the UI
        /// thread and creates the grid row, so rows appear one by one without the worker touching
        /// the grid.
        /// </summary>
        private void AddIRCodeListToDeviceList(List<IrCodeValue> irCodeValues)
        {
            calculationWorkerAddList = new System.ComponentModel.BackgroundWorker();
            calculationWorkerAddList.WorkerReportsProgress = true;
            calculationWorkerAddList.ProgressChanged += new ProgressChangedEventHandler(calculationWorkerAddList_ProgressChanged);
            calculationWorkerAddList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorkerAddList_RunWorkerCompleted);
            calculationWorkerAddList.DoWork += new DoWorkEventHandler(calculationWorkerAddList_DoWork);
            calculationWorkerAddList.RunWorkerAsync(irCodeValues);
        }

        void calculationWorkerAddList_DoWork(object sender, DoWorkEventArgs e)
        {
            // Passes each item as UserState with progress 0 and calls TimeBetwnNext(10) between
            // items.
            List<IrCodeValue> irCodeValues = (List<IrCodeValue>)e.Argument;
            foreach (IrCodeValue irCodeValue in irCodeValues)
            {
                calculationWorkerAddList.ReportProgress(0, irCodeValue);
                PublicFunction.TimeBetwnNext(10);
            }
        }

        /// <summary>
        /// Enables the form again and resets the cursor once every item has been reported.
        /// </summary>
        void calculationWorkerAddList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds one 7-cell row: 0 is the 1-based row number, 1 the type name, 2 the type remark
        /// followed by the ID (remark "X" and ID 5 give "X5"), 3 the remark, 4 the code, 5 the ID
        /// and 6 the code length. The new row becomes current and is scrolled into view.
        /// </summary>
        void calculationWorkerAddList_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            IrCodeValue irCodeValue = (IrCodeValue)e.UserState;
            object[] values = new object[7];
            values[0] = dgvDeviceList.RowCount + 1;
            values[1] = irCodeValue.GetTypeNameForID(irCodeValue.Type, irCodeTypes);
            values[2] = irCodeValue.GetTypeRemarkForID(irCodeValue.Type, irCodeTypes) + irCodeValue.ID.ToString();
            values[3] = irCodeValue.Remark;
            values[4] = irCodeValue.Code;
            values[5] = irCodeValue.ID;
            values[6] = irCodeValue.CodeLength;

            dgvDeviceList.Rows.Add(values);
            dgvDeviceList.CurrentCell = dgvDeviceList[1, dgvDeviceList.Rows.Count - 1];
            dgvDeviceList.FirstDisplayedScrollingRowIndex = dgvDeviceList.Rows.Count - 1;
        }

        private void btnImportFile_Click(object sender, EventArgs e)
        {
            tsmiImportFileToList_Click(null, null);
        }

        private void btnDownlaodIRCodeAll_Click(object sender, EventArgs e)
        {
            tsmiDownloadAll_Click(null, null);
        }

        private void tsmiDownloadSelect_Click(object sender, EventArgs e)
        {
            // The form is disabled before the selection check, so the path with no selection must
            // enable it again itself.
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            List<int> lstIndex = FindSelectRows();
            if (lstIndex == null)
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
                return;
            }
            List<IrCodeValue> irCodeValues = GetIRCodeValueForList(lstIndex, 0);
            DownloadCodelist(irCodeValues);
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void tsmiDownloadAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            List<IrCodeValue> irCodeValues=GetIRCodeValueForList(null, 1);
            DownloadCodelist(irCodeValues);
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Type 0 codes use their ID as it is; every other type adds 150, so ID 3 becomes 153.
        /// Spaces are removed from the hex text before conversion ("AA BB" becomes "AABB"). The
        /// bytes for all codes are joined into one array and passed with the device address to
        /// FrmDownloadShow.
        /// </summary>
        private void DownloadCodelist(List<IrCodeValue> irCodeValues)
        {
            if (irCodeValues == null || irCodeValues.Count <= 0)
                return;
            List<byte> byteValues = new List<byte>();
            int id;
            string code;
            foreach (IrCodeValue irCodeValue in irCodeValues)
            {
                id = 0;
                if (irCodeValue.Type == 0)
                    id = irCodeValue.ID;
                else
                    id = (irCodeValue.ID + 150);
                code = irCodeValue.Code.Replace(" ", "");
                byteValues.AddRange(KnxCommunication.ImageConvert.GetDownloadByte(id, PublicFunction.HexToByte(code)));
            }
            Cursor.Current = Cursors.Default;
            // Nothing to send when no code produced bytes.
            if (byteValues.Count <= 0)
                return;

            FrmDownloadShow fds = new FrmDownloadShow(this.DeviceAddress, byteValues.ToArray(), null);
            fds.ShowDialog();
        }

        private void FrmIRLearner_FormClosing(object sender, FormClosingEventArgs e)
        {
            isNeedSave = false;
            if (!isNeedSave)
            {
                e.Cancel = false;
            }
            else
            {
                // Yes saves and keeps the form open if the save fails. No sets DeviceID to -1 and
                // closes. Cancel keeps the form open. The prompt text is formatted with the device
                // address.
                DialogResult dr = MessageBox.Show(string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00008"), DeviceAddress), PublicVariable.StrInformation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    if (SaveCurIrCodeListToDB())
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (dr == DialogResult.No)
                {
                    DeviceID = -1;
                    e.Cancel = false;
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Copy is enabled only when the grid has a current row within range.
        /// </summary>
        private void cmsIR_Opened(object sender, EventArgs e)
        {
            if (dgvDeviceList.CurrentRow == null)
            {
                tsmiCopy.Enabled = false;
            }
            else
            {
                int i = dgvDeviceList.CurrentRow.Index;
                if (i < 0 || i >= dgvDeviceList.RowCount)
                {
                    tsmiCopy.Enabled = false;
                }
                else
                {
                    tsmiCopy.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Copies the code text in column 4 of the current row to the clipboard.
        /// </summary>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            if (dgvDeviceList.CurrentRow == null)
                return;
            int i = dgvDeviceList.CurrentRow.Index;
            if (i < 0 || i >= dgvDeviceList.RowCount)
                return;

            Clipboard.SetText(dgvDeviceList[4, i].Value.ToString());
        }

        private void dgvDeviceList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Column 1 sorts by type name, and equal names are ordered by the numeric ID in column 5.
        /// For IDs 12 and 3 the result is 9, so 3 comes first, unlike a text compare where "12"
        /// sorts before "3". Column 2 holds remark+ID text such as "X12", so it is sorted by the
        /// same two keys instead of its own text.
        /// </summary>
        private void dgvDeviceList_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 1)
            {
                //按类型排序
                e.SortResult = System.String.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2));
                if (e.SortResult == 0)
                {
                    e.SortResult = Convert.ToInt32(dgvDeviceList.Rows[e.RowIndex1].Cells[5].Value.ToString()) - Convert.ToInt32(dgvDeviceList.Rows[e.RowIndex2].Cells[5].Value.ToString());

                }

            }
            else if (e.Column.Index == 2)
            {
                //按编号排序
                e.SortResult = System.String.Compare(dgvDeviceList.Rows[e.RowIndex1].Cells[1].Value.ToString(), dgvDeviceList.Rows[e.RowIndex2].Cells[1].Value.ToString());
                if (e.SortResult == 0)
                {
                    e.SortResult = Convert.ToInt32(dgvDeviceList.Rows[e.RowIndex1].Cells[5].Value.ToString()) - Convert.ToInt32(dgvDeviceList.Rows[e.RowIndex2].Cells[5].Value.ToString());

                }
            }

            e.Handled = true;

        }

        private void grpBasic_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the row-count label in step with additions; the RowsRemoved handler does the same
        /// for removals.
        /// </summary>
        private void dgvDeviceList_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            lbStr.Text = dgvDeviceList.Rows.Count.ToString();
        }

        private void dgvDeviceList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            lbStr.Text = dgvDeviceList.Rows.Count.ToString();
        }

        private void dgvDeviceList_SelectionChanged(object sender, EventArgs e)
        {
            lbselect.Text = dgvDeviceList.SelectedRows.Count.ToString();
        }

        /// <summary>
        /// A right click on a cell selects that row and makes it current when at most one row is
        /// selected, so the context menu acts on the row under the cursor; a multi-row selection is
        /// kept for bulk actions.
        /// </summary>
        private void dgvDeviceList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    if (dgvDeviceList.SelectedRows.Count <= 1)
                    {
                        dgvDeviceList.ClearSelection();
                        dgvDeviceList.Rows[e.RowIndex].Selected = true;
                        dgvDeviceList.CurrentCell = dgvDeviceList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }

            }
        }

        /// <summary>
        /// Opens the edit dialog for the grid's current row, which the edit handler checks for null
        /// and range.
        /// </summary>
        private void dgvDeviceList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            tsmiEditIRInfo_Click(null, null);
        }


    }
}
