/*
 * Keeps a device list (selected flag, physical address, firmware file) in sync with
 * PublicVariable.myIRACCUpgradeList. Version reads or upgrades run for the checked rows on a
 * BackgroundWorker. For each device the worker reads the IRACC version. When upgrading and that
 * read succeeded, it writes the file through frmUpgrade.WriteFirmware and reads the version again
 * to confirm. Results return through ReportProgress as {row, version, message} into grid columns 3
 * and 4. Version reads rely on shared PublicVariable flags and buffers that are not set in this
 * form, so devices are handled one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 单独升级IRACC（2.2.04的方式）：升级列表 PublicVariable.myIRACCUpgradeList（选中、物理地址、固件文件），
    /// 读IRACC版本（设备以报文发送版本，F8 F8结束），把IRACC固件分帧写入设备，设备转给IRACC后再读版本确认
    /// </summary>
    public partial class FrmUpgradeIRACC : Form
    {
        private string strSection = "FrmUpgradeIRACC";

        //IRACC固件写入设备内存的地址（IRACC数据口）
        public const int IRACCMemoryAddress = 0xFFD8;
        //写此地址（1字节 0）请设备报告IRACC版本
        public const int IRACCVersionMemoryAddress = 0xFFC0;

        /// <summary>
        /// Also serves as the busy indicator checked by Start and by form closing.
        /// </summary>
        private BackgroundWorker bgWork;

        public FrmUpgradeIRACC()
        {
            InitializeComponent();
        }

        private void FrmUpgradeIRACC_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                dgvList.Rows.Clear();
                foreach (PublicVariable.UpgradeList item in PublicVariable.myIRACCUpgradeList)
                {
                    // The version and result columns start empty; they are not stored in the list.
                    dgvList.Rows.Add(item.obj[0], item.obj[1], item.obj[2], "", "");
                }
            }
            catch
            {
            }
        }

        //保存升级列表
        private void SaveList()
        {
            // The list is rebuilt from the grid on every change, so it mirrors the grid's order,
            // addresses, files and checkboxes.
            PublicVariable.myIRACCUpgradeList = new List<PublicVariable.UpgradeList>();
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                PublicVariable.UpgradeList item = new PublicVariable.UpgradeList();
                item.obj = new object[] { Convert.ToBoolean(row.Cells[0].Value), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString() };
                PublicVariable.myIRACCUpgradeList.Add(item);
            }
        }

        #region 列表
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                int iAddress = 0;
                string address = txtAddress.Text.Trim();
                if (!PublicFunction.CheckPhAddress(address, ref iAddress))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ofdFirmware.ShowDialog() != DialogResult.OK)
                    return;
                // An address already listed gets its firmware file replaced instead of a duplicate
                // row. Addresses are compared as exact trimmed text.
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    if (row.Cells[1].Value.ToString() == address)
                    {
                        row.Cells[2].Value = ofdFirmware.FileName;
                        SaveList();
                        return;
                    }
                }
                // New rows start checked.
                dgvList.Rows.Add(true, address, ofdFirmware.FileName, "", "");
                SaveList();
            }
            catch
            {
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvList.CurrentRow != null)
                {
                    dgvList.Rows.Remove(dgvList.CurrentRow);
                    SaveList();
                }
            }
            catch
            {
            }
        }

        private void dgvList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only checkbox edits are saved here; adding and deleting call SaveList
                // themselves.
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                    SaveList();
            }
            catch
            {
            }
        }

        private void dgvList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing at once makes a checkbox click raise CellValueChanged immediately rather
            // than when the cell loses focus.
            dgvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        #endregion

        #region 读版本和升级
        private void btnRead_Click(object sender, EventArgs e)
        {
            Start(false);
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            Start(true);
        }

        private void Start(bool isUpgrade)
        {
            try
            {
                // During a run btnRead is disabled and btnUpgrade is relabeled, so clicking it
                // again requests cancellation instead of starting a second run.
                if (bgWork != null && bgWork.IsBusy)
                {
                    bgWork.CancelAsync();
                    return;
                }
                List<string[]> devices = new List<string[]>();
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        // Each job holds the row index, address, file and "1" for upgrade or "0"
                        // for read only. The row index lets progress reports find the grid row,
                        // because the worker never touches the grid itself.
                        devices.Add(new string[] { row.Index.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString(), isUpgrade ? "1" : "0" });
                        row.Cells[4].Value = "";
                    }
                }
                if (devices.Count == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                btnRead.Enabled = false;
                btnUpgrade.Text = PublicVariable.iniOthers.ReadValue(strSection, "00002");
                bgWork = new BackgroundWorker();
                bgWork.WorkerReportsProgress = true;
                bgWork.WorkerSupportsCancellation = true;
                bgWork.DoWork += new DoWorkEventHandler(bgWork_DoWork);
                bgWork.ProgressChanged += new ProgressChangedEventHandler(bgWork_ProgressChanged);
                bgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWork_RunWorkerCompleted);
                // The job list is the worker's only input. Grid updates come back through
                // ProgressChanged, which runs on the UI thread.
                bgWork.RunWorkerAsync(devices);
            }
            catch
            {
            }
        }

        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (string[] device in (List<string[]>)e.Argument)
            {
                // Cancellation is checked only between devices here; a write in progress sees it
                // through the bgWork passed to WriteFirmware.
                if (bgWork.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //当前版本
                string version = ReadIRACCVersion(device[1]);
                // An empty version means the device did not answer, so the row also gets message
                // 00003.
                bgWork.ReportProgress(0, new string[] { device[0], version, version == "" ? PublicVariable.iniOthers.ReadValue(strSection, "00003") : "" });
                // Read-only jobs and devices that did not answer skip the upgrade.
                if (version == "" || device[3] != "1")
                    continue;
                string result = UpgradeIRACC(device[1], device[2], device[0]);
                // The confirmed version comes from the shared buffer left by the second
                // ReadIRACCVersion inside UpgradeIRACC, and is empty if that read failed.
                version = PublicVariable.isReadIRACCVersionSucccess ? PublicFunction.ByteToHex(PublicVariable.IRACCVersion.ToArray(), 0, PublicVariable.IRACCVersion.Count, " ").Trim() : "";
                bgWork.ReportProgress(100, new string[] { device[0], version, result });
            }
        }

        //读设备中IRACC的版本：请求后设备以报文发送版本字节，F8 F8结束
        private string ReadIRACCVersion(string address)
        {
            myConnectionlessClass myConnection = new myConnectionlessClass();
            try
            {
                if (!myConnection.Run(address))
                    return "";
                //等总线上之前的报文过去，再请求版本
                Thread.Sleep(300);
                // The buffer and success flag are reset before the request is sent, so a reply
                // collected for an earlier device cannot count for this one.
                PublicVariable.IRACCVersion.Clear();
                PublicVariable.isReadIRACCVersionSucccess = false;
                myConnection.isReadIRACCVersion = true;
                if (!myConnection.WriteMemory(IRACCVersionMemoryAddress, new byte[] { 0 }))
                    return "";
                DateTime start = DateTime.Now;
                // Polls every 20 ms and returns as soon as the flag is set, giving up after 5000
                // ms; each read waits at most about 5 s after the request.
                while (!PublicVariable.isReadIRACCVersionSucccess && (DateTime.Now - start).TotalMilliseconds < 5000)
                {
                    Thread.Sleep(20);
                }
            }
            finally
            {
                // Runs on every path, including the early returns, so the connection never stays
                // receiving.
                myConnection.stopReceive();
            }
            if (!PublicVariable.isReadIRACCVersionSucccess)
                return "";
            // The collected bytes are turned into text by ByteToHex with a space separator, then
            // trimmed.
            return PublicFunction.ByteToHex(PublicVariable.IRACCVersion.ToArray(), 0, PublicVariable.IRACCVersion.Count, " ").Trim();
        }

        //升级一个设备的IRACC，返回结果文字
        private string UpgradeIRACC(string address, string file, string row)
        {
            // Both failure flags are reset so they describe only this device.
            PublicVariable.isUprageIRACCDeviceFailCauseDeviceReceiveFail = false;
            PublicVariable.isUpradeIRACCDeviceFailCauseIRACCReceiveFail = false;
            byte[] firmware = null;
            try
            {
                firmware = File.ReadAllBytes(file);
            }
            catch
            {
                // A file that cannot be read ends here, before any connection is opened.
                return PublicVariable.iniOthers.ReadValue(strSection, "00004");
            }
            myConnectionlessClass myConnection = new myConnectionlessClass();
            try
            {
                //设备接收IRACC工作数据
                if (!myConnection.Run(address) || !frmUpgrade.WriteFirmware(myConnection, IRACCMemoryAddress, firmware, bgWork, row))
                {
                    // Cancellation is reported with its own message and does not set the
                    // device-receive failure flag.
                    if (bgWork.CancellationPending)
                        return PublicVariable.iniOthers.ReadValue(strSection, "00005");
                    PublicVariable.isUprageIRACCDeviceFailCauseDeviceReceiveFail = true;
                    return PublicVariable.iniOthers.ReadValue(strSection, "00006");
                }
            }
            finally
            {
                // Stopped before the confirming read, because ReadIRACCVersion opens its own
                // connection to the same address.
                myConnection.stopReceive();
            }
            //IRACC接收后报告新版本
            if (ReadIRACCVersion(address) == "")
            {
                PublicVariable.isUpradeIRACCDeviceFailCauseIRACCReceiveFail = true;
                return PublicVariable.iniOthers.ReadValue(strSection, "00007");
            }
            return PublicVariable.iniOthers.ReadValue(strSection, "00008");
        }

        private void bgWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped to 0..100 so the progress bar is only given values within that range.
            // Reports without a string[] state only move the bar.
            pbUpgrade.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            string[] info = e.UserState as string[];
            if (info != null)
            {
                int row = Convert.ToInt32(info[0]);
                dgvList[3, row].Value = info[1];
                dgvList[4, row].Value = info[2];
            }
        }

        /// <summary>
        /// Restores the buttons however the run ended: finished, cancelled or stopped by an
        /// exception.
        /// </summary>
        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnAdd.Enabled = true;
            btnDelete.Enabled = true;
            btnRead.Enabled = true;
            btnUpgrade.Text = PublicVariable.iniOthers.ReadValue(strSection, "00009");
        }
        #endregion

        private void FrmUpgradeIRACC_FormClosing(object sender, FormClosingEventArgs e)
        {
            //升级中不能关闭
            if (bgWork != null && bgWork.IsBusy)
                e.Cancel = true;
        }
    }
}
