/*
 * Keeps a grid of devices to upgrade in step with the shared PublicVariable.myUpgradeList, then
 * writes each checked device's firmware file to it on a BackgroundWorker. Every grid edit (add,
 * find, delete, tick) rebuilds the shared list through SaveList, so the grid is the source and the
 * list follows it. UpgradeDevice connects to one address, can read and check device info, sends
 * the firmware in numbered frames through WriteFirmware and then resets the device. Results return
 * as progress reports that fill the status column. Pressing the upgrade button again cancels the
 * run, and the form will not close while the worker is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    /// <summary>
    /// 设备固件升级：升级列表（PublicVariable.myUpgradeList：选中、物理地址、固件文件），
    /// 通过FrmCheckAddress找到处于升级模式（"Upgrade Mode!"）的设备，把固件分帧写入设备，然后复位设备
    /// </summary>
    public partial class frmUpgrade : Form
    {
        /// <summary>
        /// Section of iniOthers that holds this form's message and button texts, which are looked
        /// up by five-digit keys.
        /// </summary>
        private string strSection = "frmUpgrade";

        //升级帧写入设备内存的地址（升级数据口）
        public const int UpgradeMemoryAddress = 0xFFD0;
        //设备信息：0xFFA0 12字节 [0]ProductIDH [1]ProductIDL [2]AppVersion [3]ReviseVersion [4..11]CPU；0xFFAC 12字节 产品型号
        public const int DeviceInfoMemoryAddress = 0xFFA0;

        /// <summary>
        /// A new worker is created for each run; a non-null, busy worker is what turns the upgrade
        /// button into cancel and blocks closing.
        /// </summary>
        private BackgroundWorker bgWork;

        public frmUpgrade()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from the shared list with columns tick, address, file and an empty
        /// status. Any error is swallowed and can leave the grid partly filled.
        /// </summary>
        private void frmUpgrade_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                //读取升级列表
                dgvList.Rows.Clear();
                foreach (PublicVariable.UpgradeList item in PublicVariable.myUpgradeList)
                {
                    dgvList.Rows.Add(item.obj[0], item.obj[1], item.obj[2], "");
                }
            }
            catch
            {
            }
        }

        //保存升级列表
        private void SaveList()
        {
            // Replaces the shared list rather than editing it, so after each call its order
            // matches the grid rows.
            PublicVariable.myUpgradeList = new List<PublicVariable.UpgradeList>();
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                PublicVariable.UpgradeList item = new PublicVariable.UpgradeList();
                item.obj = new object[] { Convert.ToBoolean(row.Cells[0].Value), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString() };
                PublicVariable.myUpgradeList.Add(item);
            }
        }

        #region 列表
        //增加一个地址和固件
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                int iAddress = 0;
                // iAddress is not used afterwards; the row keeps the trimmed text exactly as
                // typed.
                if (!PublicFunction.CheckPhAddress(txtAddress.Text.Trim(), ref iAddress))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ofdFirmware.ShowDialog() == DialogResult.OK)
                {
                    AddRow(txtAddress.Text.Trim(), ofdFirmware.FileName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// An address already in the grid keeps its row and tick and only gets the new file. The
        /// comparison is an exact string match, so the same device written another way becomes a
        /// second row.
        /// </summary>
        private void AddRow(string address, string file)
        {
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (row.Cells[1].Value.ToString() == address)
                {
                    row.Cells[2].Value = file;
                    SaveList();
                    return;
                }
            }
            dgvList.Rows.Add(true, address, file, "");
            SaveList();
        }

        //查找处于升级模式的设备，加入列表，固件为当前行的固件
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that only devices reported during this dialog are added.
                PublicVariable.OnBootModeDeviceList.Clear();
                new FrmCheckAddress().ShowDialog(this);
                // Every found device gets the firmware of the row selected before the search. With
                // no row selected the path is empty, and UpgradeDevice then returns the 00005 text
                // when it tries to read the file.
                string file = dgvList.CurrentRow == null ? "" : dgvList.CurrentRow.Cells[2].Value.ToString();
                // Iterates a copy of the found addresses.
                foreach (string address in PublicVariable.OnBootModeDeviceList.ToArray())
                {
                    AddRow(address, file);
                }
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
                // Only changes in the tick column are saved here; the address and file cells are
                // changed in code, which saves on its own.
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                    SaveList();
            }
            catch
            {
            }
        }

        private void dgvList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once, so CellValueChanged fires now instead of when the
            // cell loses focus, and the shared list stays current.
            dgvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        #endregion

        #region 升级
        /// <summary>
        /// The same button starts and cancels. While a run is busy, a click only requests
        /// cancellation, which the worker checks between devices and between frames.
        /// </summary>
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                if (bgWork != null && bgWork.IsBusy)
                {
                    bgWork.CancelAsync();
                    return;
                }
                // Each entry is {row index, address, file path} as strings, so the worker never
                // reads grid cells from its own thread. The status cell of each chosen row is
                // cleared first.
                List<string[]> devices = new List<string[]>();
                foreach (DataGridViewRow row in dgvList.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        devices.Add(new string[] { row.Index.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString() });
                        row.Cells[3].Value = "";
                    }
                }
                if (devices.Count == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The buttons are locked and the caption is switched before the worker starts;
                // RunWorkerCompleted restores them.
                SetRunning(true);
                bgWork = new BackgroundWorker();
                bgWork.WorkerReportsProgress = true;
                bgWork.WorkerSupportsCancellation = true;
                bgWork.DoWork += new DoWorkEventHandler(bgWork_DoWork);
                bgWork.ProgressChanged += new ProgressChangedEventHandler(bgWork_ProgressChanged);
                bgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWork_RunWorkerCompleted);
                bgWork.RunWorkerAsync(devices);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables list editing while running, but leaves the upgrade button enabled so it can
        /// cancel.
        /// </summary>
        private void SetRunning(bool isRunning)
        {
            btnAdd.Enabled = !isRunning;
            btnCheck.Enabled = !isRunning;
            btnDelete.Enabled = !isRunning;
            btnUpgrade.Text = PublicVariable.iniOthers.ReadValue(strSection, isRunning ? "00002" : "00003");
        }

        /// <summary>
        /// Runs on the worker thread. For each device it reports 0 with a working text for that
        /// row, upgrades the device, then reports 100 with the result text. A pending cancellation
        /// ends the loop before the next device, and WriteFirmware also stops between frames.
        /// </summary>
        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (string[] device in (List<string[]>)e.Argument)
            {
                if (bgWork.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                bgWork.ReportProgress(0, new string[] { device[0], PublicVariable.iniOthers.ReadValue(strSection, "00004") });
                string result = UpgradeDevice(device[1], device[2], device[0]);
                bgWork.ReportProgress(100, new string[] { device[0], result });
            }
        }

        //升级一个设备，返回结果文字
        private string UpgradeDevice(string address, string file, string row)
        {
            // Each failure returns an INI text instead of throwing, so one bad device only marks
            // its own row and the loop goes on. An unreadable file gives 00005.
            byte[] firmware = null;
            try
            {
                firmware = File.ReadAllBytes(file);
            }
            catch
            {
                return PublicVariable.iniOthers.ReadValue(strSection, "00005");
            }
            // The finally block stops this connection on every path out of the try, including the
            // early returns.
            myConnectionlessClass myConnection = new myConnectionlessClass();
            try
            {
                if (!myConnection.Run(address))
                    return string.Format(PublicVariable.iniOthers.ReadValue("Public", "00056"), address);
                // When info reading is on, the device must answer the 12-byte reads at 0xFFA0 and
                // 0xFFAC. The outcome is also stored in shared PublicVariable flags.
                if (PublicVariable.isSupportUpgradebyReadInfo)
                {
                    //升级前读出设备信息
                    PublicVariable.isReadUpgradeDeviceInfoSuccess = ReadDeviceInfo(myConnection);
                    // The product check turns the whole firmware into text and requires the
                    // device's product type string to appear in it, compared ordinally. Firmware
                    // for another model is refused before any frame is written.
                    if (!PublicVariable.isReadUpgradeDeviceInfoSuccess)
                        return PublicVariable.iniOthers.ReadValue(strSection, "00006");
                    //固件中须含有设备的产品型号
                    if (PublicVariable.isNeedCheckUpradeFirmware &&
                        PublicFunction.Byte2String(firmware).IndexOf(PublicVariable.UpgradeDeviceInfoTmp.strProductType, StringComparison.Ordinal) < 0)
                        return PublicVariable.iniOthers.ReadValue(strSection, "00007");
                }
                // False means either a failed write or a cancellation, and CancellationPending
                // tells them apart (00008 cancelled, 00009 failed). The device is not reset in
                // either case.
                if (!WriteFirmware(myConnection, UpgradeMemoryAddress, firmware, bgWork, row))
                    return PublicVariable.iniOthers.ReadValue(strSection, bgWork.CancellationPending ? "00008" : "00009");
                //复位设备，运行新固件
                DeviceClass idevice = new DeviceClass();
                // Reset uses the open connection's handle, so it has to run before stopReceive in
                // the finally block.
                idevice.Connection = myConnection.ptrConnection;
                idevice.Reset();
            }
            finally
            {
                myConnection.stopReceive();
            }
            if (PublicVariable.isSupportUpgradebyReadInfo)
            {
                //升级后再读设备信息确认
                myConnection = new myConnectionlessClass();
                // After the reset, a fresh connection reads the info again. The && skips the read
                // when the device does not answer, and either failure gives 00006.
                PublicVariable.isUpgradeDeviceInfoSuccess = myConnection.Run(address) && ReadDeviceInfo(myConnection);
                myConnection.stopReceive();
                if (!PublicVariable.isUpgradeDeviceInfoSuccess)
                    return PublicVariable.iniOthers.ReadValue(strSection, "00006");
            }
            // 00010 is the success text, reached only when every enabled step has passed.
            return PublicVariable.iniOthers.ReadValue(strSection, "00010");
        }

        //读设备信息到 PublicVariable.UpgradeDeviceInfoTmp
        private static bool ReadDeviceInfo(myConnectionlessClass myConnection)
        {
            // Reads 12 info bytes, then the next 12 bytes of product type. Info shorter than 12
            // bytes, or a missing type, counts as failure and leaves UpgradeDeviceInfoTmp
            // unchanged.
            byte[] info = myConnection.ReadMemory(12, DeviceInfoMemoryAddress);
            byte[] type = myConnection.ReadMemory(12, DeviceInfoMemoryAddress + 12);
            if (info == null || info.Length < 12 || type == null)
                return false;
            PublicVariable.UpgradeDeviceInfo deviceInfo = new PublicVariable.UpgradeDeviceInfo();
            deviceInfo.ProductIDH = info[0];
            deviceInfo.ProductIDL = info[1];
            deviceInfo.AppVersion = info[2];
            deviceInfo.ReviseVersion = info[3];
            // Bytes 4 to 11 of the info block are the CPU field.
            deviceInfo.arayCPU = new byte[8];
            Array.Copy(info, 4, deviceInfo.arayCPU, 0, 8);
            deviceInfo.arayProductType = type;
            PublicVariable.UpgradeDeviceInfoTmp = deviceInfo;
            return true;
        }

        /// <summary>
        /// 分帧写固件：帧 = [帧序号高, 帧序号低, 总帧数高, 总帧数低, 本帧数据长度] + 数据
        /// 扩展帧53字节固定长度（数据48字节，不足补0xFF），否则12字节（数据7字节）
        /// </summary>
        public static bool WriteFirmware(myConnectionlessClass myConnection, int memoryAddress, byte[] firmware, BackgroundWorker worker, object state)
        {
            // Each frame carries 48 payload bytes with extended frames, otherwise 7. With the
            // 5-byte header, frames are 53 or 12 bytes long.
            int dataSize = PublicVariable.isUseExtendedframeForUpgradeDevice ? 48 : 7;
            // Ceiling division. For 100 bytes with extended frames, (100+47)/48 = 3 frames
            // carrying 48, 48 and 4 bytes; with normal frames it gives 15 frames, the last
            // carrying 2 bytes. Empty firmware gives 0 frames and returns true with nothing
            // written.
            int total = (firmware.Length + dataSize - 1) / dataSize;
            for (int i = 0; i < total; i++)
            {
                if (worker.CancellationPending)
                    return false;
                int len = Math.Min(dataSize, firmware.Length - i * dataSize);
                byte[] frame = new byte[5 + dataSize];
                // The frame is prefilled with 0xFF so the unused tail of the last frame is padded.
                for (int n = 0; n < frame.Length; n++) frame[n] = 0xFF;
                // The frame number and the total are written big-endian in two bytes each. The
                // length fits in one byte because it is at most 48.
                frame[0] = (byte)(i >> 8);
                frame[1] = (byte)i;
                frame[2] = (byte)(total >> 8);
                frame[3] = (byte)total;
                frame[4] = (byte)len;
                Array.Copy(firmware, i * dataSize, frame, 5, len);
                // Every frame goes to the same address; the device tells them apart by the numbers
                // in the header.
                if (!myConnection.WriteMemory(memoryAddress, frame))
                    return false;
                // Reports a percentage after each frame; for example, frame 2 of 3 reports 200/3 =
                // 66. The state here is the row index string, not a string array, so the handler
                // only moves the progress bar.
                worker.ReportProgress((i + 1) * 100 / total, state);
            }
            return true;
        }

        private void bgWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamps the value to 0..100 before setting the bar. A string[] state of {row index,
            // text} also writes that row's status column.
            pbUpgrade.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            string[] info = e.UserState as string[];
            if (info != null)
                dgvList[3, Convert.ToInt32(info[0])].Value = info[1];
        }

        /// <summary>
        /// Runs after both normal completion and cancellation, and restores the buttons and
        /// caption.
        /// </summary>
        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetRunning(false);
        }
        #endregion

        /// <summary>
        /// Closing is refused while the worker is busy, so the user has to cancel and wait for it
        /// to finish.
        /// </summary>
        private void frmUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            //升级中不能关闭
            if (bgWork != null && bgWork.IsBusy)
                e.Cancel = true;
        }
    }
}
