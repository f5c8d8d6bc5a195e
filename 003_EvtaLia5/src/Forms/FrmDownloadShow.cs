/*
 * Shows progress for one of four device transfers, chosen by which constructor is used. Mode 0
 * hands data and pictures to KnxFalconCommunicate, whose events may arrive off the UI thread and
 * are marshalled back with Invoke. Modes 1 to 3 run on a BackgroundWorker that reads or writes
 * button RGB memory, or sends changed DALI groups or scenes through the gateway. Every path ends
 * in ShowResult, which sets the shared DownLoadSuccee, DownLoadFail and DownLoadCancel flags. It
 * closes the form on success or cancel, but on failure keeps it open and turns the cancel button
 * into a close button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using KnxCommunication;

namespace EvtaLia._5
{
    /// <summary>
    /// 下载进度窗口：
    /// 红外码/图片下载到设备（KnxFalconCommunicate），按键RGB读写（设备内存），DALI组和场景上传（网关组地址报文）
    /// </summary>
    public partial class FrmDownloadShow : Form
    {
        private string strSection = "FrmDownloadShow";

        private const int MODE_DOWNLOAD = 0;    //数据/图片下载
        private const int MODE_RGB = 1;         //按键RGB读(0x04)写(0x05)
        private const int MODE_DALIGROUP = 2;   //DALI组上传
        private const int MODE_DALISCENE = 3;   //DALI场景上传
        private int iMode = MODE_DOWNLOAD;

        //按键RGB平衡在设备内存中的位置：每4个按键一包12字节（R G B ×4）
        private const int RGBMemoryAddress = 0xFF00;

        private string strAddress = "";
        private byte[] arayData = null;
        private List<PicInfo> picInfos = null;
        private int iButtonCount = 0;
        private byte bytCmd = 0;
        private DALI oDALI = null;

        private KnxFalconCommunicate knxDownload = null;
        private BackgroundWorker bgWork = null;
        /// <summary>
        /// Set only by ShowResult; until then closing is refused and the cancel button requests
        /// cancellation instead of closing.
        /// </summary>
        private bool isFinished = false;

        /// <summary>
        /// 下载数据（红外码）或图片到设备
        /// </summary>
        public FrmDownloadShow(string address, byte[] data, List<PicInfo> pics)
        {
            InitializeComponent();
            iMode = MODE_DOWNLOAD;
            strAddress = address;
            arayData = data;
            picInfos = pics;
        }

        /// <summary>
        /// 按键RGB：0x04 读 buttonCount 个按键到 PublicVariable.ReadMemoryForRGB；0x05 写 PublicVariable.WirteMemoryForRGB
        /// </summary>
        public FrmDownloadShow(string address, int buttonCount, byte cmd)
        {
            InitializeComponent();
            iMode = MODE_RGB;
            strAddress = address;
            iButtonCount = buttonCount;
            bytCmd = cmd;
        }

        /// <summary>
        /// DALI组上传（type 1）
        /// </summary>
        public FrmDownloadShow(string address, byte[] data, DALI dl, int type)
        {
            InitializeComponent();
            iMode = MODE_DALIGROUP;
            strAddress = address;
            oDALI = dl;
        }

        /// <summary>
        /// DALI场景上传（type 9）
        /// </summary>
        public FrmDownloadShow(int type, DALI dl)
        {
            InitializeComponent();
            iMode = MODE_DALISCENE;
            oDALI = dl;
        }

        private void FrmDownloadShow_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                lbInfo.Text = PublicVariable.iniOthers.ReadValue(strSection, "00000");
            }
            catch
            {
            }
        }

        private void FrmDownloadShow_Shown(object sender, EventArgs e)
        {
            try
            {
                // Cleared at the start so callers reading them after the dialog see only this
                // transfer's outcome.
                PublicVariable.DownLoadSuccee = false;
                PublicVariable.DownLoadFail = false;
                PublicVariable.DownLoadCancel = false;
                if (iMode == MODE_DOWNLOAD)
                {
                    // Device type and start address are both derived from the address; the
                    // remaining arguments are fixed at 0, empty or the given picture list.
                    int iType = DeviceInfo.GetDeviceTypeForAddress(strAddress);
                    int iStart = DeviceInfo.GetStartAddressForAddress(iType);
                    knxDownload = new KnxFalconCommunicate();
                    knxDownload.ProgressChanged += new ProgressChangedHander(knxDownload_ProgressChanged);
                    knxDownload.DownloadResult += new DownloadResultHander(knxDownload_DownloadResult);
                    knxDownload.DownloadInfoToDevice(0, strAddress, arayData, "", 0, iStart, iType, picInfos);
                }
                else
                {
                    bgWork = new BackgroundWorker();
                    bgWork.WorkerReportsProgress = true;
                    bgWork.WorkerSupportsCancellation = true;
                    bgWork.DoWork += new DoWorkEventHandler(bgWork_DoWork);
                    bgWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgWork_ProgressChanged);
                    bgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWork_RunWorkerCompleted);
                    bgWork.RunWorkerAsync();
                }
            }
            catch
            {
                // A setup failure counts as an error, so the form stays open with the close
                // button.
                ShowResult(CompleteStatus.Error);
            }
        }

        #region 进度和结果
        private void ShowProgress(int value)
        {
            // Clamped to 0 to 100 because callers pass percentages and a value outside the bar's
            // range would throw.
            pbDownload.Value = Math.Max(0, Math.Min(100, value));
            lbInfo.Text = PublicVariable.iniOthers.ReadValue(strSection, "00000") + " " + pbDownload.Value.ToString() + "%";
        }

        private void ShowResult(CompleteStatus status)
        {
            isFinished = true;
            PublicVariable.DownLoadSuccee = status == CompleteStatus.Success;
            PublicVariable.DownLoadFail = status == CompleteStatus.Error;
            PublicVariable.DownLoadCancel = status == CompleteStatus.Cancel;
            if (status == CompleteStatus.Success)
            {
                pbDownload.Value = 100;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (status == CompleteStatus.Cancel)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                //失败：提示并等待用户关闭
                lbInfo.Text = PublicVariable.iniOthers.ReadValue(strSection, "00001");
                // After an error isFinished is already true, so the relabelled button closes the
                // form with Abort.
                btnCancel.Text = PublicVariable.iniOthers.ReadValue(strSection, "00002");
            }
        }

        private void knxDownload_ProgressChanged(KnxCommunication.ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The handler re-enters itself on the UI thread; Invoke blocks the calling thread
                // until that call has run.
                this.Invoke(new ProgressChangedHander(knxDownload_ProgressChanged), e);
                return;
            }
            // Math.Max guards a zero maximum; e.g. 30 of 120 gives 25.
            ShowProgress(e.CurValue * 100 / Math.Max(1, e.MaxValue));
        }

        private void knxDownload_DownloadResult(DownloadResultEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DownloadResultHander(knxDownload_DownloadResult), e);
                return;
            }
            ShowResult(e.Result);
        }

        private void bgWork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ShowProgress(e.ProgressPercentage);
        }

        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Order matters: e.Result throws when read while Cancelled or Error is set, so
            // Cancelled is tested first and the || skips Result when an error exists; a false
            // result also counts as an error.
            if (e.Cancelled)
                ShowResult(CompleteStatus.Cancel);
            else if (e.Error != null || !(bool)e.Result)
                ShowResult(CompleteStatus.Error);
            else
                ShowResult(CompleteStatus.Success);
        }
        #endregion

        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Mode 0 never starts the worker, so everything other than modes 1 and 2 runs as DALI
            // scene upload.
            if (iMode == MODE_RGB)
                e.Result = ReadWriteRGB(e);
            else if (iMode == MODE_DALIGROUP)
                e.Result = UploadDALIGroup(e);
            else
                e.Result = UploadDALIScene(e);
        }

        #region 按键RGB
        private bool ReadWriteRGB(DoWorkEventArgs e)
        {
            myConnectionlessClass myConnection = new myConnectionlessClass();
            try
            {
                // A failed Run returns false and so becomes an error; the finally block still
                // calls stopReceive.
                if (!myConnection.Run(strAddress))
                    return false;
                if (bytCmd == 0x04)
                {
                    // Four buttons per 12-byte package, rounded up; e.g. 10 buttons give 3
                    // packages, the last using 2 of its 4 slots.
                    int nPackageCount = (iButtonCount + 3) / 4;
                    for (int j = 0; j < nPackageCount; j++)
                    {
                        if (bgWork.CancellationPending)
                        {
                            e.Cancel = true;
                            return false;
                        }
                        // A missing or short reply ends the run as an error, with the buttons read
                        // so far already added to ReadMemoryForRGB.
                        byte[] data = myConnection.ReadMemory(12, RGBMemoryAddress + j * 12);
                        if (data == null || data.Length < 12)
                            return false;
                        // Each button takes 3 consecutive bytes, and the j*4+i bound stops at the
                        // real button count inside the last package.
                        for (int i = 0; i < 4 && j * 4 + i < iButtonCount; i++)
                        {
                            PublicVariable.ReadMemoryForRGB.Add(new byte[] { data[i * 3], data[i * 3 + 1], data[i * 3 + 2] });
                        }
                        // E.g. package 2 of 3 reports 66.
                        bgWork.ReportProgress((j + 1) * 100 / nPackageCount);
                    }
                }
                else if (bytCmd == 0x05)
                {
                    for (int j = 0; j < PublicVariable.WirteMemoryForRGB.Count; j++)
                    {
                        if (bgWork.CancellationPending)
                        {
                            e.Cancel = true;
                            return false;
                        }
                        // Entry j of WirteMemoryForRGB is written as package j at 0xFF00 + j*12,
                        // so the list order must follow package order.
                        if (!myConnection.WriteMemory(RGBMemoryAddress + j * 12, PublicVariable.WirteMemoryForRGB[j]))
                            return false;
                        bgWork.ReportProgress((j + 1) * 100 / PublicVariable.WirteMemoryForRGB.Count);
                    }
                }
                else
                {
                    // Any command other than 0x04 or 0x05 ends as an error.
                    return false;
                }
                return true;
            }
            finally
            {
                myConnection.stopReceive();
            }
        }
        #endregion

        #region DALI
        //发送一帧并等待网关应答 [5] [6] [7] 与请求相同
        private bool SendDALI(string strData, byte p1, byte p2, byte p3, Func<bool> isAnswered)
        {
            // The values the reply is checked against are held in shared static fields, so only
            // one DALI request may be waiting for its answer at a time.
            PublicVariable.bytCheckParam1 = p1;
            PublicVariable.bytCheckParam2 = p2;
            PublicVariable.bytCheckParam3 = p3;
            return oDALI.SendAndWait(strData, isAnswered);
        }

        //上传有变化的地址的组（cmd 70）
        private bool UploadDALIGroup(DoWorkEventArgs e)
        {
            List<int> changed = new List<int>();
            // An address counts as changed when any of its 16 group flags differs from the
            // last-sent copy, and it is added once however many flags differ.
            for (int i = 0; i < 64; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (PublicVariable.groupAddressInfo[j, i] != PublicVariable.groupCheckNeedSendAddress[j, i])
                    {
                        changed.Add(i);
                        break;
                    }
                }
            }
            for (int n = 0; n < changed.Count; n++)
            {
                if (bgWork.CancellationPending)
                {
                    e.Cancel = true;
                    return false;
                }
                int i = changed[n];
                int groups = 0;
                for (int j = 0; j < 16; j++)
                {
                    // The mask is built from oDALI.addressinfo with bit j for group j; e.g. groups
                    // 0 and 9 give 0x0201, so low is 1 and high is 2.
                    if (oDALI.addressinfo[i].GroupInclude[j] == 1)
                        groups |= 1 << j;
                }
                byte low = (byte)(groups & 0xFF);
                byte high = (byte)(groups >> 8);
                // Cleared before sending so a true left by an earlier reply cannot be taken as
                // this answer.
                PublicVariable.IsAddressManageSuccess3 = false;
                string strData = "0 70 255 255 1 " + i.ToString() + " " + low.ToString() + " " + high.ToString() + " 0 0 0 0 0 0";
                if (!SendDALI(strData, (byte)i, low, high, () => PublicVariable.IsAddressManageSuccess3))
                    return false;
                for (int j = 0; j < 16; j++)
                {
                    // The last-sent copy is updated only after the gateway answers, so an address
                    // that failed or was cancelled still differs and is sent on the next run.
                    PublicVariable.groupCheckNeedSendAddress[j, i] = PublicVariable.groupAddressInfo[j, i];
                }
                // With no changed addresses the loop is skipped, no progress is reported, and the
                // upload succeeds.
                bgWork.ReportProgress((n + 1) * 100 / changed.Count);
            }
            return true;
        }

        //上传修改过的场景亮度（cmd 72）和色温（cmd 74）
        private bool UploadDALIScene(DoWorkEventArgs e)
        {
            // Pending scenes are collected first so progress has a fixed total; only addresses
            // marked as existing are scanned.
            List<KeyValuePair<int, DALI.SceneInfo>> changed = new List<KeyValuePair<int, DALI.SceneInfo>>();
            foreach (DALI.AddressInfo ai in oDALI.addressinfo)
            {
                if (!ai.IsExsit)
                    continue;
                foreach (DALI.SceneInfo si in ai.mySceneInfo)
                {
                    if (si.isSaveScenePercent || si.isSaveColorTemperature)
                        changed.Add(new KeyValuePair<int, DALI.SceneInfo>(ai.ID, si));
                }
            }
            for (int n = 0; n < changed.Count; n++)
            {
                if (bgWork.CancellationPending)
                {
                    e.Cancel = true;
                    return false;
                }
                DALI.SceneInfo si = changed[n].Value;
                byte address = (byte)changed[n].Key;
                byte scene = (byte)si.SceneID;
                if (si.isSaveScenePercent)
                {
                    PublicVariable.IsManageScenesInfoSuccess = false;
                    string strData = "0 72 255 255 1 " + address.ToString() + " " + scene.ToString() + " " + si.ScenePercent.ToString() + " 0 0 0 0 0 0";
                    if (!SendDALI(strData, address, scene, si.ScenePercent, () => PublicVariable.IsManageScenesInfoSuccess))
                        return false;
                    // Each pending flag is cleared only after its own reply, so a failure after
                    // the brightness send leaves just the colour temperature pending.
                    si.isSaveScenePercent = false;
                }
                if (si.isSaveColorTemperature)
                {
                    // Colour temperature is sent high byte first; e.g. 4000 gives high 15 and low
                    // 160, and the high byte is also the third check value.
                    byte high = (byte)((si.ColorTemperature >> 8) & 0xFF);
                    byte low = (byte)(si.ColorTemperature & 0xFF);
                    PublicVariable.IsManageScenesColorTemperatureValue = false;
                    string strData = "0 74 255 255 1 " + address.ToString() + " " + scene.ToString() + " " + high.ToString() + " " + low.ToString() + " 0 0 0 0 0";
                    if (!SendDALI(strData, address, scene, high, () => PublicVariable.IsManageScenesColorTemperatureValue))
                        return false;
                    si.isSaveColorTemperature = false;
                }
                bgWork.ReportProgress((n + 1) * 100 / changed.Count);
            }
            return true;
        }
        #endregion

        //取消下载；失败后为关闭
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // After a failure the button only closes; Abort sets this exit apart from success
                // (OK) and cancel (Cancel).
                if (isFinished)
                {
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                }
                else if (knxDownload != null)
                {
                    // Only requests a stop; the form closes later, when the download or worker
                    // reports a Cancel result through ShowResult.
                    knxDownload.StopDownload();
                }
                else if (bgWork != null)
                {
                    bgWork.CancelAsync();
                }
            }
            catch
            {
            }
        }

        private void FrmDownloadShow_FormClosing(object sender, FormClosingEventArgs e)
        {
            //下载中不能直接关闭，先取消
            if (!isFinished)
            {
                // ShowResult sets isFinished before calling Close, so its own close passes while
                // any earlier close becomes a cancel request.
                e.Cancel = true;
                btnCancel_Click(null, null);
            }
        }
    }
}
