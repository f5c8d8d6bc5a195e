/*
 * Edits one DALI gateway device through a single DALI instance that every child dialog shares.
 * Load splits the dotted address into three fields. It then loads the group address strings, the
 * person data and the cached address table from the database, and opens the gateway. The buttons
 * save the address and remark, save the group addresses and reopen the gateway, read all 64
 * addresses from the gateway, or open the group, level and scene dialogs. After any of those
 * dialogs the address table is written back with SaveToDatabase. Closing the form closes the
 * gateway.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //DALI网关编辑：基本信息、请求/应答组地址、读取地址、编组、亮度、场景
    public partial class frmDALI : Form
    {
        private int DeviceType;
        private int DeviceID;
        private string DeviceAddress;
        private string DeviceModel;
        private string DeviceRemark;
        private DataGridView dgvMain;
        /// <summary>
        /// Child dialogs receive this same object, so their edits are present when SaveToDatabase
        /// runs here.
        /// </summary>
        private DALI DL = new DALI();
        private string strSection = "frmDALI";

        public frmDALI(int devtype, int devid, string address, string strmodel, string remark, DataGridView dgv)
        {
            InitializeComponent();
            DeviceType = devtype;
            DeviceID = devid;
            DeviceAddress = address;
            DeviceModel = strmodel;
            DeviceRemark = remark;
            dgvMain = dgv;
        }

        private void frmDALI_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                // The address must have three dot-separated numbers, e.g. "1.20.5" gives 1, 20 and
                // 5. A shorter string throws, and the catch then skips the rest of Load, including
                // opening the gateway.
                nuAddress1.Value = Convert.ToInt32(DeviceAddress.Split('.')[0]);
                nuAddress2.Value = Convert.ToInt32(DeviceAddress.Split('.')[1]);
                nuAddress3.Value = Convert.ToInt32(DeviceAddress.Split('.')[2]);
                txtRemarkValue.Text = DeviceRemark;
                SetTitle();
                // Group addresses are loaded into DL before the text boxes copy them.
                DeviceInfo.ReadDALIGroupAddressString(DL, DeviceID);
                DeviceInfo.ReadDALIPerson(DL, DeviceID);
                txtRequest.Text = DL.Requeststring;
                txtResponse.Text = DL.Responsestring;
                // The address table is read from the database before the gateway opens.
                DL.ReadFromDatabase(DeviceID);
                OpenGateway();
            }
            catch
            {
            }
        }

        private void SetTitle()
        {
            this.Text = DeviceAddress + " | " + DeviceRemark + " | " + DeviceModel;
        }

        /// <summary>
        /// An exception from Open counts as not opened. An empty status means opened; otherwise it
        /// shows ini message 00006.
        /// </summary>
        private void OpenGateway()
        {
            bool isOpen = false;
            try
            {
                isOpen = DL.Open();
            }
            catch
            {
            }
            lbStatus.Text = isOpen ? "" : PublicVariable.iniOthers.ReadValue(strSection, "00006");
        }

        #region 基本信息修改
        private void btnBasicOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string physicAddress = string.Format("{0}.{1}.{2}", nuAddress1.Value, nuAddress2.Value, nuAddress3.Value);
                // This exact address is refused with message 00000 before any database change.
                if (physicAddress == "15.15.251")
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Database checks run only for a changed address, and an address already used by
                // another device is rejected.
                if (physicAddress != DeviceAddress)
                {
                    if (DeviceInfo.Exists(physicAddress))
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (!DeviceInfo.AlterDeviceAddress(physicAddress, DeviceID))
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                string remark = txtRemarkValue.Text.Trim();
                if (remark != DeviceRemark)
                {
                    DeviceInfo.AlterDeviceRemark(remark, DeviceID);
                }
                // The main grid holds the device ID in column 4, the address in column 1 and the
                // remark in column 3. Only the first matching row is updated.
                for (int i = 0; i < dgvMain.RowCount; i++)
                {
                    if (dgvMain[4, i].Value.ToString() == DeviceID.ToString())
                    {
                        dgvMain[1, i].Value = physicAddress;
                        dgvMain[3, i].Value = remark;
                        break;
                    }
                }
                // The fields and title change only after every save above returned without
                // stopping.
                DeviceAddress = physicAddress;
                DeviceRemark = remark;
                SetTitle();
                lbStatus.Text = "OK";
            }
            catch
            {
                // Any exception, including a malformed main grid cell, shows message 00003.
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        //请求/应答组地址
        private void btnGroupAddressOK_Click(object sender, EventArgs e)
        {
            try
            {
                string request = txtRequest.Text.Trim();
                string response = txtResponse.Text.Trim();
                // GroupAddressToInt serves only as a format check here: its results are discarded,
                // and any exception means bad input.
                try
                {
                    DALI.GroupAddressToInt(request);
                    DALI.GroupAddressToInt(response);
                }
                catch
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The database is saved first. DL is updated and the gateway reopened only if that
                // save succeeds.
                if (!DeviceInfo.AlterDALIGroupAddress(request, response, DeviceID))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00005"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DL.Requeststring = request;
                DL.Responsestring = response;
                OpenGateway();
                // OpenGateway leaves the status empty on success, so OK replaces it only then and
                // a failure message stays visible.
                if (lbStatus.Text == "")
                    lbStatus.Text = "OK";
            }
            catch
            {
            }
        }

        //从网关读取64个地址
        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                int count = 0;
                pbRead.Value = 0;
                // Addresses 0..63 are read one at a time. The first failure shows its index and
                // returns, and finally re-enables the form without saving.
                for (int i = 0; i < 64; i++)
                {
                    if (!DL.ReadAddressInfo(i))
                    {
                        MessageBox.Show(string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00007"), i), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (DL.addressinfo[i].IsExsit)
                        count++;
                    pbRead.Value = i + 1;
                    // Lets the progress bar repaint while the form is disabled.
                    Application.DoEvents();
                }
                // The table is saved only after all 64 reads succeed, and count reports how many
                // addresses exist.
                DL.SaveToDatabase(DeviceID);
                lbStatus.Text = string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00008"), count);
            }
            catch
            {
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnGroupEdit_Click(object sender, EventArgs e)
        {
            try
            {
                FrmGroupEdit frm = new FrmGroupEdit(DL, DeviceID, DeviceAddress);
                frm.ShowDialog();
                // Person data is reloaded after group editing, before the table is saved.
                DeviceInfo.ReadDALIPerson(DL, DeviceID);
                DL.SaveToDatabase(DeviceID);
            }
            catch
            {
            }
        }

        private void btnLevel_Click(object sender, EventArgs e)
        {
            try
            {
                // Finds the first existing address. With none, FrmLevel receives 2 and 0; if
                // address 5 is the first, it receives 0 and 5.
                int first = DL.addressinfo.FindIndex(P => P.IsExsit);
                FrmLevel frm = new FrmLevel(DL, first < 0 ? 2 : 0, first < 0 ? 0 : first);
                frm.ShowDialog();
                DL.SaveToDatabase(DeviceID);
            }
            catch
            {
            }
        }

        private void btnScene_Click(object sender, EventArgs e)
        {
            try
            {
                FrmGloableScene frm = new FrmGloableScene(DL);
                frm.ShowDialog();
                DL.SaveToDatabase(DeviceID);
            }
            catch
            {
            }
        }

        private void frmDALI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the gateway opened in Load or by the group address button.
            DL.Close();
        }
    }
}
