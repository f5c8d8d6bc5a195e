/*
 * Downloads a byte image to a KNX device over a COM-based connection on a background worker, and
 * reports progress and a final status through two events. DownloadInfoToDevice packs its arguments
 * into a DownloadParams, and Run starts calculationWorker. The worker's DoWork opens a connection
 * to the target address, checks a chip signature for some device types, then streams the data in
 * small writes to a fixed start address. Worker progress is forwarded to ProgressChanged on a
 * 0–100 scale, and RunWorkerCompleted turns the worker result into a CompleteStatus for
 * DownloadResult. The COM objects live in instance fields shared by the worker, CloseConnection
 * and StopDownload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EIBA.Interop.Falcon;
using System.ComponentModel;
using System.Windows.Forms;
using EvtaLia._5;
using System.Drawing;
using Color = System.Drawing.Color;

namespace KnxCommunication
{
    [Serializable]
    public class KnxFalconCommunicate : IKnxCommunicate
    {
        #region 本地变量
        public static int AckIndex = 20;    //收到确认帧趟数---默认20趟
        /// <summary>
        /// Shared by every instance. When null or empty the default connection is opened; otherwise
        /// the first connection manager entry whose Name equals this text is used, with the default
        /// as fallback when none matches.
        /// </summary>
        public static string strInterface = "";//记忆接口名称
        public static bool isChangeName = false;
        public static string ActrulName = "";//真实数据

        /// <summary>
        /// Memory-access object bound to the open connection. Every data write of a download goes
        /// through it, and a new one is created for each connection attempt.
        /// </summary>
        private IMemoryAccess _ptrMemoryAccess;
        /// <summary>
        /// Set to the same object as _ptrMemoryAccess once the real connection opens, and used for
        /// the chip signature read; CloseConnection and StopDownload release both fields.
        /// </summary>
        private IMemoryAccess _ptrMemoryAccess2;

        /// <summary>
        /// Device object created only after a completed download, to send the reset over the same
        /// connection.
        /// </summary>
        private DeviceClass idevice;
        #endregion
        #region OnProgressChange
        public event ProgressChangedHander ProgressChanged;
        /// <summary>
        /// Raises ProgressChanged with the given range and source info; the worker's progress
        /// handler calls it with maxValue 100.
        /// </summary>
        void OnWriteChange(int maxValue, int curValue, Object obj)
        {
            ProgressChangedEventArgs args = new ProgressChangedEventArgs();

            args.MaxValue = maxValue;
            args.CurValue = curValue;
            args.SrcInfo = obj;

            ProgressChanged(args);
        }
        #endregion
        #region OnResult
        public event DownloadResultHander DownloadResult;
        /// <summary>
        /// Raises DownloadResult with the final status and an empty Info text; the completion
        /// handler invokes it once per run.
        /// </summary>
        void OnResult(CompleteStatus value)
        {
            DownloadResultEventArgs args = new DownloadResultEventArgs();
            args.Result = value;
            args.Info = "";

            DownloadResult(args);
        }
        #endregion
        #region IsSendReset
        /// <summary>
        /// Copied into DownloadParams when DownloadInfoToDevice is called, so changing it while a
        /// download runs does not touch that run's parameters.
        /// </summary>
        private bool isSendReset = false;
        /// <summary>
        /// 下载完成是否自动复位
        /// </summary>
        public bool IsSendReset
        {
            get { return isSendReset; }
            set { isSendReset = value; }
        }
        #endregion
        #region DownloadInfoToDevice
        /// <summary>
        /// Returns as soon as the worker starts; the outcome arrives only through ProgressChanged
        /// and DownloadResult. The same BackgroundWorker is reused, so calling this again while a
        /// download is still busy makes RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        public void DownloadInfoToDevice(int srcAddress, string dstAddress, byte[] downloadData, string downloadIP, int downloadPort, int startAddress,
            int deviceType, List<PicInfo> picInfos)
        {
            DownloadParams param = new DownloadParams();

            param.SrcAddress = srcAddress;
            param.DstAddress = dstAddress;
            param.DownloadData = downloadData;
            param.DownloadIP = downloadIP;
            param.DownloadPort = downloadPort;
            param.StartAddress = startAddress;
            param.IsSendReset = isSendReset;
            param.DeviceType = deviceType;
            param.picInfos = picInfos;

            Run(param);
        }

        #endregion
        #region StopDownload
        /// <summary>
        /// Releases the COM objects held in fields, then requests cancellation, which the worker
        /// observes only where it checks CancellationPending.
        /// </summary>
        public void StopDownload()
        {
            if (_ptrMemoryAccess2 != null)
            {
                Marshal.ReleaseComObject(_ptrMemoryAccess2);
                _ptrMemoryAccess2 = null;
            }
            if (_ptrMemoryAccess != null)
            {
                Marshal.ReleaseComObject(_ptrMemoryAccess);
                _ptrMemoryAccess = null;
            }
            if (idevice != null)
            {
                Marshal.ReleaseComObject(idevice);
                idevice = null;
            }

            // Run clears this flag again when the next download starts.
            GlobalClass.IsDownloadReturn = true;

            // Only the hex-write loop turns the request into e.Cancel and a Cancel status; the
            // synchronous picture loop merely stops sending the current picture when it sees it.
            this.calculationWorker.CancelAsync();
        }
        #endregion
        #region BackgroundWorker
        /// <summary>
        /// One worker per instance, reused for every download.
        /// </summary>
        private BackgroundWorker calculationWorker = new BackgroundWorker();

        /// <summary>
        /// Each handler is removed before it is added, so repeated downloads keep exactly one
        /// subscription per event instead of raising progress and results several times.
        /// </summary>
        private void Run(DownloadParams param)
        {
            GlobalClass.IsDownloadReturn = false;

            this.calculationWorker.DoWork -= calculationWorker_DoWork;
            this.calculationWorker.DoWork +=
                new DoWorkEventHandler(calculationWorker_DoWork);
            this.calculationWorker.ProgressChanged -= calculationWorker_ProgressChanged;
            this.calculationWorker.ProgressChanged +=
                new ProgressChangedEventHandler(calculationWorker_ProgressChanged);
            // Both flags are set before RunWorkerAsync; without them ReportProgress and
            // CancelAsync throw InvalidOperationException.
            this.calculationWorker.WorkerReportsProgress = true;
            this.calculationWorker.RunWorkerCompleted -= calculationWorker_RunWorkerCompleted;
            this.calculationWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(calculationWorker_RunWorkerCompleted);
            this.calculationWorker.WorkerSupportsCancellation = true;
            this.calculationWorker.RunWorkerAsync(param);
        }
        #endregion
        #region calculationWorker_DoWork()
        /// <summary>
        /// Runs on a worker thread and leaves a bool in e.Result. It is false after a failed
        /// signature check or an exception outside the probe window, and true otherwise, including
        /// a cancelled run or a picture download with no pictures. The while loop makes a second
        /// pass only through the catch's continue, with isGwConnect set so the probe step is
        /// skipped.
        /// </summary>
        private void calculationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Becomes true only after an exception during the probe window. The retry then skips
            // the probe, does not raise MaxAPDULengthToUse, and leaves size at its default of 12
            // for device types 6 and 8.
            bool isGwConnect = false;

            // True only between a successful probe open and the reset below; an exception in that
            // window leads to a retry instead of a failure.
            bool isTestConnected = false;

            bool rst = true;
            IConnectionCustom3 ptrConnection;

            DownloadParams arg = (DownloadParams)e.Argument;
            while (true)
            {
                ptrConnection = null;
                DeviceOpenError openResult = 0;

                //没有连接时
                IConnectionManager ptrConnectionManager = new ConnectionManagerClass();
                try
                {
                    // Probe pass: opens a connection the same way as the real one, copies
                    // MaxAPDULengthSupported into MaxAPDULengthToUse, and closes it. The close
                    // also releases the memory-access object created here.
                    if (!isGwConnect)
                    {
                        _ptrMemoryAccess = new MemoryAccessClass();
                        if (_ptrMemoryAccess != null)
                        {
                            ptrConnection = CreateConnection();
                            if (!ptrConnection.Equals(null))
                            {
                                // Both the probe and the real connection use the KnxNetIp_to_TP1
                                // mode and address the device given by DstAddress.
                                ptrConnection.Mode = ConnectionMode.KnxNetIp_to_TP1;
                                string str = arg.DstAddress;
                                ptrConnection.TargetAddress = str;//"1.3.30";
                                // The same interface selection is repeated for the real
                                // connection: empty name means the default connection, otherwise
                                // the first manager entry with a matching Name, falling back to
                                // the default when no entry matches.
                                if (strInterface == null || strInterface == "")
                                {
                                    object Pars = ptrConnectionManager.GetDefaultConnection().Parameters;
                                    openResult = ptrConnection.Open2(ptrConnectionManager.GetDefaultConnection().guidEdi, Pars);
                                }
                                else
                                {
                                    bool flag = true;
                                    for (int i = 0; i < ptrConnectionManager.Count; i++)
                                    {
                                        if (strInterface == ptrConnectionManager.Item(i).Name.ToString())
                                        {
                                            flag = false;
                                            object Pars = ptrConnectionManager.Item(i).Parameters;
                                            Guid guidEdi = ptrConnectionManager.Item(i).guidEdi;
                                            openResult = ptrConnection.Open2(guidEdi, Pars);

                                            break;
                                        }
                                    }
                                    if (flag)
                                    {
                                        object Pars = ptrConnectionManager.GetDefaultConnection().Parameters;
                                        openResult = ptrConnection.Open2(ptrConnectionManager.GetDefaultConnection().guidEdi, Pars);
                                    }
                                }

                                // Any other open result leaves the probe as it is, and the real
                                // attempt below runs anyway.
                                if (openResult == DeviceOpenError.NoError)
                                {
                                    isTestConnected = true;
                                    ptrConnection.MaxAPDULengthToUse = ptrConnection.MaxAPDULengthSupported;
                                    CloseConnection(ptrConnection);
                                }
                            }
                        }
                    }
                    // Cleared before the real connection, so exceptions from here on set rst to
                    // false instead of retrying.
                    isTestConnected = false;

                    // A fresh memory-access object is created for the real connection even when
                    // the probe ran.
                    _ptrMemoryAccess = new MemoryAccessClass();
                    if (_ptrMemoryAccess != null)
                    {
                        ptrConnection = CreateConnection();
                        if (!ptrConnection.Equals(null))
                        {
                            ptrConnection.Mode = ConnectionMode.KnxNetIp_to_TP1;
                            string str = arg.DstAddress;
                            ptrConnection.TargetAddress = str;//"1.3.30";
                            if (strInterface == null || strInterface == "")
                            {
                                object Pars = ptrConnectionManager.GetDefaultConnection().Parameters;
                                openResult = ptrConnection.Open2(ptrConnectionManager.GetDefaultConnection().guidEdi, Pars);
                            }
                            else
                            {
                                bool flag = true;
                                for (int i = 0; i < ptrConnectionManager.Count; i++)
                                {
                                    if (strInterface == ptrConnectionManager.Item(i).Name.ToString())
                                    {
                                        flag = false;
                                        object Pars = ptrConnectionManager.Item(i).Parameters;
                                        Guid guidEdi = ptrConnectionManager.Item(i).guidEdi;
                                        openResult = ptrConnection.Open2(guidEdi, Pars);
                                        break;
                                    }
                                }
                                if (flag)
                                {
                                    object Pars = ptrConnectionManager.GetDefaultConnection().Parameters;
                                    openResult = ptrConnection.Open2(ptrConnectionManager.GetDefaultConnection().guidEdi, Pars);
                                }
                            }

                            if (openResult == DeviceOpenError.NoError)
                            {
                                // On the retry pass the probe-derived length is not applied, so
                                // the connection keeps whatever MaxAPDULengthToUse it already has.
                                if (!isGwConnect)
                                    ptrConnection.MaxAPDULengthToUse = ptrConnection.MaxAPDULengthSupported;

                                // From here every Write on _ptrMemoryAccess travels over this
                                // connection.
                                _ptrMemoryAccess.Connection = (IConnection)ptrConnection;
                                if (!_ptrMemoryAccess.Equals(null))
                                {
                                    bool isDownloadOK = false;
                                    string strHex = "";
                                    string destHex = "";
                                    //判断芯片型号																																	
                                    _ptrMemoryAccess2 = _ptrMemoryAccess;
                                    // Only these device types are checked before writing. Each
                                    // reads 5 bytes at a type-specific address and compares the
                                    // first four with a fixed signature; other types go straight
                                    // to the download.
                                    if (arg.DeviceType == 4 || arg.DeviceType == 5 || arg.DeviceType == 6 || arg.DeviceType == 7 ||
                                        arg.DeviceType == 8 || arg.DeviceType == 10 || arg.DeviceType == 11 || arg.DeviceType == 12)
                                    {
                                        object data = null;
                                        if (arg.DeviceType == 5)
                                            data = _ptrMemoryAccess2.Read(5, 19016);
                                        else if (arg.DeviceType == 4)
                                            data = _ptrMemoryAccess2.Read(5, 19592);
                                        else if (arg.DeviceType == 6)
                                            data = _ptrMemoryAccess2.Read(5, 20280);
                                        else if (arg.DeviceType == 7)
                                            data = _ptrMemoryAccess2.Read(5, 18696);
                                        else if (arg.DeviceType == 8)
                                            data = _ptrMemoryAccess2.Read(5, 17472);
                                        else if (arg.DeviceType == 10)
                                            data = _ptrMemoryAccess2.Read(5, 18696);
                                        else if (arg.DeviceType == 11)
                                            data = _ptrMemoryAccess2.Read(5, 19184);
                                        else if (arg.DeviceType == 12)
                                            data = _ptrMemoryAccess2.Read(5, 65529);

                                        byte[] deviceArr = (byte[])data;
                                        // On a mismatch, rst becomes false, the connection is
                                        // closed, and the text stored under Public/00013 in the
                                        // ini data is shown. MessageBox.Show blocks the worker
                                        // until the user closes it. Control then jumps to overturn
                                        // with isDownloadOK still false, so no reset is sent.
                                        if (arg.DeviceType == 5)
                                        {
                                            if (deviceArr[0] == 0x01 && deviceArr[1] == 0x21 && deviceArr[2] == 0x30 && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 4)
                                        {
                                            if (deviceArr[0] == 0x04 && deviceArr[1] == 0x20 && deviceArr[2] == 0x89 && deviceArr[3] == 0x11)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 6)
                                        {
                                            if (deviceArr[0] == 0x06 && deviceArr[1] == 0x21 && deviceArr[2] == 0x31 && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 7)
                                        {
                                            if (deviceArr[0] == 0x06 && deviceArr[1] == 0x20 && deviceArr[2] == 0xf0 && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 8)
                                        {
                                            if (deviceArr[0] == 0x07 && deviceArr[1] == 0x24 && deviceArr[2] == 0x10 && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 10)
                                        {
                                            if (deviceArr[0] == 0x06 && deviceArr[1] == 0x20 && deviceArr[2] == 0xf0 && deviceArr[3] == 0x11)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 11)
                                        {
                                            if (deviceArr[0] == 0x07 && deviceArr[1] == 0x20 && deviceArr[2] == 0x6b && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                        else if (arg.DeviceType == 12)
                                        {
                                            if (deviceArr[0] == 0x0A && deviceArr[1] == 0x21 && deviceArr[2] == 0x46 && deviceArr[3] == 0x10)
                                            {

                                            }
                                            else
                                            {
                                                rst = false;
                                                CloseConnection(ptrConnection);
                                                MessageBox.Show(EvtaLia._5.PublicVariable.iniOthers.ReadValue("Public", "00013"),
                                                    EvtaLia._5.PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);
                                                goto overturn;
                                            }
                                        }
                                    }

                                    destHex = "";
                                    strHex = "";
                                    string writeStr = "";
                                    isDownloadOK = false;
                                    // size is the per-write figure. It defaults to 12; for types 6
                                    // and 8 on the first pass it becomes MaxAPDULengthToUse capped
                                    // at 62. Type 6 turns it into a hex-character count: 62 gives
                                    // (62-4)*2 = 116 characters, i.e. 58 bytes per write, and the
                                    // retry default 12 gives 16 characters, i.e. 8 bytes.
                                    int size = 12;
                                    // For type 6 the first data byte is the segment count. It
                                    // controls how often SetpTop repeats, and it scales the
                                    // progress figures.
                                    int someTotalCount = 1;
                                    // Counts finished pictures on the type 8 path and started
                                    // segments on the type 6 path. It feeds the progress figures
                                    // and, for type 6, selects the segment's four descriptor
                                    // bytes.
                                    int k = 0;
                                    // Running payload offset for type 6: the sum of the lengths of
                                    // the segments already taken.
                                    int hasSomeSend = 0;
                                    if (arg.DeviceType == 6 || arg.DeviceType == 8)
                                    {
                                        if (!isGwConnect)
                                        {
                                            size = 62;      //最大为62
                                            size = ptrConnection.MaxAPDULengthToUse;
                                            if (size > 62)
                                                size = 62;
                                        }
                                        if (arg.DeviceType == 6)
                                        {
                                            size = (size - 4) * 2;
                                            someTotalCount = (int)((byte)(arg.DownloadData[0]));
                                        }
                                    }

                                    //K52需要下载图片
                                    if (arg.DeviceType == 8)
                                    {
                                        // With no pictures nothing is written, isDownloadOK stays
                                        // false and no reset is sent, while e.Result stays true.
                                        if (arg.picInfos != null && arg.picInfos.Count != 0)
                                        {
                                            isDownloadOK = false;

                                            foreach (PicInfo pif in arg.picInfos)
                                            {
                                                // Each picture is converted with its Width and
                                                // Height, then announced by a header. The header
                                                // holds the position as two bytes, three 255 values,
                                                // and the array length as three big-endian bytes;
                                                // for position 300 and length 70000 it reads "1 44
                                                // 255 255 255 1 17 112".
                                                byte[] array = ImageConvert.ColorfulImageToByte((Bitmap)pif.Img, pif.Width, pif.Height);
                                                writeStr = "";
                                                writeStr = (pif.ImagPosition / 256).ToString() + " " + (pif.ImagPosition % 256).ToString() + " 255 255 255 " +
                                                    ((array.Length / 256 / 256) % 256).ToString() + " " + ((array.Length / 256) % 256).ToString()
                                                    + " " + (array.Length % 256).ToString();

                                                // The header goes to the same StartAddress as every
                                                // data write.
                                                _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                                // Mode 32 sends runs of non-zero bytes, each cut at
                                                // a zero byte or at the window size and prefixed
                                                // with an offset. The other modes send fixed chunks
                                                // and leave out chunks that are all zero.
                                                if (pif.Mode == 32)
                                                {
                                                    //同步法时
                                                    PublicFunction.TimeBetwnNext(1000);
                                                    // aa is the next array index to scan; bb is the
                                                    // offset sent with each run.
                                                    int aa = 0;
                                                    int bb = 0;
                                                    bool pif32_FlashEnd = false;
                                                // Each pass scans a window of at most size-27 bytes
                                                // starting at aa. With size 62 that is 35 bytes;
                                                // with size 12 the window is empty, so only the
                                                // header is sent for this picture.
                                                SetpXinChuLi:
                                                    writeStr = "";
                                                    for (int m = aa; m < aa + size - 27; m++)
                                                    {
                                                        //最后一个字节和分块最后一个字节会一样
                                                        if (m < array.Length)
                                                        {
                                                            // A zero byte ends the run and moves aa past it. A
                                                            // value at an even index whose next byte is zero is
                                                            // kept together with that zero, and aa skips both.
                                                            if (array[m] != 0)
                                                            {
                                                                if (m % 2 == 0)
                                                                {
                                                                    writeStr = writeStr + array[m].ToString() + " ";
                                                                    if (m + 1 < array.Length)
                                                                    {
                                                                        if (array[m + 1] == 0)
                                                                        {
                                                                            writeStr += "0 ";
                                                                            aa = m + 1 + 1;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (writeStr == "")
                                                                    {
                                                                        writeStr = "0 " + writeStr + " ";
                                                                    }
                                                                    else
                                                                    {
                                                                        writeStr = writeStr + array[m].ToString() + " ";
                                                                    }
                                                                }
                                                                // When the window fills without meeting a zero, aa
                                                                // advances by the full window.
                                                                if (m == aa + size - 27 - 1)
                                                                {
                                                                    aa = aa + size - 27;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                aa = m + 1;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Running past the end of the array marks the
                                                            // picture as finished after this pass.
                                                            pif32_FlashEnd = true;
                                                            break;
                                                        }
                                                    }
                                                    // After every non-empty run, the run is written,
                                                    // followed by a 30 ms pause and a progress report,
                                                    // and the scan restarts. The end, size and
                                                    // cancellation checks below are reached only when a
                                                    // pass gathered nothing.
                                                    if (writeStr.Trim() != "")
                                                    {
                                                        //准确数据
                                                        bb = aa - writeStr.Trim().Split(' ').Length - 1;
                                                        // bb is aa minus the number of gathered values minus
                                                        // one, sent as three big-endian bytes after the
                                                        // picture position; aa 40 with 10 values gives bb
                                                        // 29.
                                                        writeStr = (pif.ImagPosition / 256).ToString() + " " + (pif.ImagPosition % 256).ToString() + " " + 
                                                            ((bb / 256 / 256) % 256).ToString() + " " + ((bb / 256) % 256).ToString()
                                                            + " " + (bb % 256).ToString() + " " + writeStr.Trim();
                                                        _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                                        PublicFunction.TimeBetwnNext(30);
                                                        //近似值，因为PC需要计算展开的不规则数据
                                                        double nbc = 100 / arg.picInfos.Count;
                                                        // Progress is the share of the finished pictures
                                                        // plus this picture's share scaled by aa over the
                                                        // array length. 100 / Count is integer division, so
                                                        // 3 pictures give 33 each, and halfway through the
                                                        // second picture 16.5 + 33 = 49.5 rounds to 50.
                                                        double percentValue = nbc * aa / array.Length;
                                                        double percentValue2 = nbc * k;
                                                        calculationWorker.ReportProgress(int.Parse(Math.Round(percentValue + percentValue2, 0).ToString()),
                                             writeStr);
                                                        goto SetpXinChuLi;
                                                    }
                                                    // Scanning continues unless the end was hit, the
                                                    // window is empty, or cancellation was requested. A
                                                    // cancellation ends only this picture: the foreach
                                                    // still moves on to the next one.
                                                    if (!pif32_FlashEnd && size > 27 && !calculationWorker.CancellationPending)
                                                        goto SetpXinChuLi;
                                                }
                                                else
                                                {
                                                    //非同步
                                                    PublicFunction.TimeBetwnNext(3000);
                                                    //每次分块数--除最后一次分块
                                                    int totalCount = (array.Length) / (size - 5);
                                                    // totalCount is the ceiling of the length over
                                                    // size-5. With size 62, chunks are 57 bytes, so
                                                    // 70000 bytes give 1228 full chunks plus one of 4
                                                    // bytes, 1229 in all.
                                                    if ((array.Length) % (size - 5) != 0)
                                                        totalCount += 1;
                                                    int aa = 0;
                                                    for (int j = 0; j < totalCount; j++)
                                                    {
                                                        bool NoAllForZero = false;
                                                        // Each chunk header carries the picture position and
                                                        // the chunk's byte offset aa as three big-endian
                                                        // bytes; with 57-byte chunks, chunk 2 starts at
                                                        // offset 114, sent as "0 0 114".
                                                        aa = j * (size - 5);
                                                        writeStr = (pif.ImagPosition / 256).ToString() + " " + (pif.ImagPosition % 256).ToString() + " " + ((aa / 256 / 256) % 256).ToString() + " " + ((aa / 256) % 256).ToString()
                                                            + " " + (aa % 256).ToString() + " ";
                                                        // The three loops differ only in length: the last
                                                        // chunk takes the remainder when the length is not a
                                                        // multiple of size-5, and all others take size-5
                                                        // bytes.
                                                        if ((array.Length) % (size - 5) != 0)
                                                        {
                                                            if (j == totalCount - 1)
                                                            {
                                                                //最后一次分块数
                                                                for (int n = 0; n < (array.Length) % (size - 5); n++)
                                                                {
                                                                    if (NoAllForZero == false)
                                                                    {
                                                                        // Latches true at the first non-zero byte of the
                                                                        // chunk.
                                                                        NoAllForZero = !(array[j * (size - 5) + n] == 0);
                                                                    }
                                                                    writeStr = writeStr + array[j * (size - 5) + n].ToString() + " ";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                for (int n = 0; n < (size - 5); n++)
                                                                {
                                                                    if (NoAllForZero == false)
                                                                    {
                                                                        NoAllForZero = !(array[j * (size - 5) + n] == 0);
                                                                    }
                                                                    writeStr = writeStr + array[j * (size - 5) + n].ToString() + " ";
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            for (int n = 0; n < (size - 5); n++)
                                                            {
                                                                if (NoAllForZero == false)
                                                                {
                                                                    NoAllForZero = !(array[j * (size - 5) + n] == 0);
                                                                }
                                                                writeStr = writeStr + array[j * (size - 5) + n].ToString() + " ";
                                                            }
                                                        }
                                                        writeStr = writeStr.Trim();

                                                        // Chunks of only zeros are not written, but progress
                                                        // is still reported for them.
                                                        if (NoAllForZero)
                                                        {
                                                            _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                                            PublicFunction.TimeBetwnNext(30);
                                                        }

                                                        //近似值，因为PC需要计算展开的不规则数据
                                                        double nbc = 100 / arg.picInfos.Count;
                                                        // Same scheme as mode 32, but using the chunk index
                                                        // j over totalCount; for 3 pictures, chunk 600 of
                                                        // 1200 in the first picture gives 16.5, which rounds
                                                        // to 16.
                                                        double percentValue = nbc * j / totalCount;
                                                        double percentValue2 = nbc * k;
                                                        calculationWorker.ReportProgress(int.Parse(Math.Round(percentValue + percentValue2, 0).ToString()),
                                             writeStr);
                                                    }
                                                }
                                                // k feeds the progress offset of the following
                                                // pictures.
                                                k++;
                                            }

                                            // Set after the loop however each picture ended, so
                                            // the device reset below follows any pass through the
                                            // picture list.
                                            isDownloadOK = true;
                                        }
                                    }
                                    else
                                    {
                                    // Entered once per download for most device types, and once
                                    // per segment for type 6 through the goto at the end of this
                                    // block.
                                    SetpTop:
                                        isDownloadOK = false;
                                        if (arg.DeviceType == 6)
                                        {
                                            if (someTotalCount <= 0)
                                            {
                                                goto overturn;
                                            }
                                            // Type 6 layout: DownloadData[0] is the segment count
                                            // N, followed by N four-byte descriptors whose last
                                            // two bytes give the segment length big-endian. The
                                            // payloads follow back to back from offset 4N+1. For
                                            // N=2 and a first descriptor ending in 16 0, the first
                                            // segment is 4096 bytes taken from offset 9, and the
                                            // second starts at 9+4096.
                                            int jj = (int)((byte)(arg.DownloadData[3 + 4 * k])) * 256 + (int)((byte)(arg.DownloadData[4 + 4 * k]));
                                            strHex = GlobalClass.ByteToHex(arg.DownloadData, hasSomeSend + 4 * (int)((byte)(arg.DownloadData[0])) + 1, jj);
                                            hasSomeSend = hasSomeSend + (int)((byte)(arg.DownloadData[3 + 4 * k])) * 256 + (int)((byte)
                                                (arg.DownloadData[4 + 4 * k]));
                                            // Each segment is announced by a write of five fixed
                                            // values followed by its four descriptor bytes, before
                                            // its data is sent.
                                            writeStr = "77 80 84 76 67 " + arg.DownloadData[1 + 4 * k] + " " + arg.DownloadData[2 + 4 * k]
                                                + " " + arg.DownloadData[3 + 4 * k] + " " + arg.DownloadData[4 + 4 * k];//"77 80 84 76 67 2 16 0 4096";
                                            _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                            k++;
                                        }
                                        else
                                        {
                                            // Other types send the whole DownloadData as one hex
                                            // string.
                                            strHex = GlobalClass.ByteToHex(arg.DownloadData);
                                        }

                                        // The loop ends on cancellation, which sets e.Cancel, or
                                        // after the write that took the last piece, which sets
                                        // isDownloadOK.
                                        for (int j = 0; ; j++)
                                        {
                                            if (calculationWorker.CancellationPending)
                                            {
                                                e.Cancel = true;
                                                break;
                                            }

                                            if (isDownloadOK)
                                            {
                                                break;
                                            }

                                            if (arg.DeviceType == 6)
                                            {
                                                // Type 6 takes size hex characters per write. When
                                                // the remaining text is not longer than one piece,
                                                // the rest is taken and ends the loop, so for 232
                                                // characters with size 116 there are exactly two
                                                // writes and no empty trailing one.
                                                if (strHex.Length > size * (j + 1))
                                                {
                                                    destHex = strHex.Substring(j * size, size);
                                                }
                                                else
                                                {
                                                    destHex = strHex.Substring(j * size);
                                                    isDownloadOK = true;
                                                }
                                                writeStr = "";
                                                // Each pair of hex characters becomes its decimal
                                                // value, so "0A1F" turns into "10 31".
                                                for (int n = 0; n < destHex.Length / 2; n++)
                                                    writeStr = writeStr + Convert.ToInt32(destHex.Substring(n * 2, 2), 16).ToString() + " ";
                                                writeStr = writeStr.Trim();
                                                writeStr = (destHex.Length / 2).ToString() + " " + writeStr;
                                                // The piece is sent led by its byte count, e.g. "58
                                                // …" for 116 characters. Progress then uses integer
                                                // arithmetic with k already advanced: for N=2, k=1,
                                                // j=5 and 10 pieces it is 5*99/2/10 = 24, and the
                                                // second segment starts from 99/2 = 49.
                                                _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                                //近似值，因为PC需要计算展开的不规则数据
                                                calculationWorker.ReportProgress(
                                                    (j * 99 / arg.DownloadData[0] / Math.Max(1, strHex.Length / size)) + 99 * (k - 1) / arg.DownloadData[0],
                                                    destHex);
                                            }
                                            else
                                            {
                                                // Other types send 24 hex characters, i.e. 12 bytes,
                                                // per write as decimal values without a count
                                                // prefix. Progress is j*100 over the number of full
                                                // pieces, so piece 3 of a 240-character string
                                                // reports 30.
                                                if (strHex.Length > 24 * (j + 1))
                                                {
                                                    destHex = strHex.Substring(j * 24, 24);
                                                }
                                                else
                                                {
                                                    destHex = strHex.Substring(j * 24);
                                                    isDownloadOK = true;
                                                }
                                                writeStr = "";
                                                for (int n = 0; n < destHex.Length / 2; n++)
                                                    writeStr = writeStr + Convert.ToInt32(destHex.Substring(n * 2, 2), 16).ToString() + " ";
                                                writeStr = writeStr.Trim();
                                                _ptrMemoryAccess.Write(arg.StartAddress, writeStr, false);
                                                //近似值，因为PC需要计算展开的不规则数据
                                                calculationWorker.ReportProgress((j) * 100 / Math.Max(1, strHex.Length / 24), destHex);
                                            }
                                        }
                                        //下载完成
                                        if (isDownloadOK)
                                        {
                                            // For type 6 the next segment starts at SetpTop until
                                            // someTotalCount reaches zero; after the last segment
                                            // control falls through to overturn with isDownloadOK
                                            // true.
                                            if (arg.DeviceType == 6)
                                            {
                                                someTotalCount--;
                                                if (someTotalCount > 0)
                                                {
                                                    //重新发送相关数据
                                                    goto SetpTop;
                                                }
                                            }
                                        }
                                    }
                                // Reached by every path of the download, including a failed
                                // signature check and a cancelled run. Only when isDownloadOK is
                                // true is a device object bound to the connection to send the
                                // reset and 100 reported.
                                overturn:
                                    if (isDownloadOK)
                                    {
                                        // Kept in the field so StopDownload or CloseConnection can
                                        // release it.
                                        idevice = new DeviceClass();
                                        idevice.Connection = (IConnection)ptrConnection;
                                        idevice.Reset();
                                        Marshal.ReleaseComObject(ptrConnection);
                                        calculationWorker.ReportProgress(100, destHex);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception lands here. While the probe flag is still set, the connection
                    // is released and the loop retries with isGwConnect; otherwise the run fails
                    // with rst false.
                    if (isTestConnected)
                    {
                        CloseConnection(ptrConnection);
                        isGwConnect = true;
                        continue;
                    }
                    else
                    {
                        rst = false;
                    }
                }
                break;
            }
            // Releases whatever connection objects remain and hands the outcome flag to the
            // completion handler.
            CloseConnection(ptrConnection);
            e.Result = rst;
        }
        #endregion
        #region CloseConnection
        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <param name="ptrConnection">连接接口类</param>
        private void CloseConnection(IConnectionCustom3 ptrConnection)
        {
            // Releases the memory-access objects, the device object and the passed connection,
            // each only when non-null, and nulls the fields so a later call skips them. Assigning
            // null to the parameter changes only this method's copy.
            if (_ptrMemoryAccess2 != null)
            {
                Marshal.ReleaseComObject(_ptrMemoryAccess2);
                _ptrMemoryAccess2 = null;
            }
            if (_ptrMemoryAccess != null)
            {
                Marshal.ReleaseComObject(_ptrMemoryAccess);
                _ptrMemoryAccess = null;
            }
            if (idevice != null)
            {
                Marshal.ReleaseComObject(idevice);
                idevice = null;
            }
            if (ptrConnection != null)
            {
                Marshal.ReleaseComObject(ptrConnection);
                ptrConnection = null;
            }
        }
        #endregion
        #region CreateConnection
        /// <summary>
        /// 新建一个连接
        /// </summary>
        /// <returns>连接接口类</returns>
        private IConnectionCustom3 CreateConnection()
        {
            // Creates the connection object in a local out-of-process COM server through
            // ClassCreator.CreateInstanceLic; any exception is swallowed and null is returned.
            IConnectionCustom3 ptrConnection;

            try
            {
                string str = "Demo";
                ClassCreatorClass ClassCreator = new ClassCreatorClass();
                ptrConnection = (IConnectionCustom3)ClassCreator.CreateInstanceLic("Falcon.ConnectionObject", tagCLSCTX.CLSCTX_LOCAL_SERVER, "", str);
            }
            catch
            {
                return null;
            }
            return ptrConnection;
        }
        #endregion
        /// <summary>
        /// 进度条进度更新的对应函数
        /// </summary>
        private void calculationWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the context captured when RunWorkerAsync ran. The
            // percentage is forwarded with 100 as the maximum and the hex or write text as source
            // info.
            OnWriteChange(100, e.ProgressPercentage, e.UserState);
        }
        /// <summary>
        /// 计算后动作
        /// </summary>
        /// <remarks>
        /// 1.线程退出后需要如何处理现在的情况
        ///   异常退出
        ///   处理完成退出
        /// 2.批处理完后
        /// </remarks>
        private void calculationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Cancelled is tested first and Error next, because reading e.Result in either case
            // throws. A null or non-bool Result falls into the catch and also maps to Error.
            CompleteStatus retFlag;
            if (e.Cancelled)
            {
                retFlag = CompleteStatus.Cancel;
            }
            else
            {
                if (e.Error != null)
                {
                    retFlag = CompleteStatus.Error;
                }
                else
                {
                    try
                    {
                        //rstFlag为true已经将功能码全部发送完毕 
                        if ((bool)e.Result)
                        {
                            retFlag = CompleteStatus.Success;
                        }
                        else
                        {
                            retFlag = CompleteStatus.Error;
                        }
                    }
                    catch
                    {
                        retFlag = CompleteStatus.Error;
                    }
                }
            }

            OnResult(retFlag);
        }
    }
}
