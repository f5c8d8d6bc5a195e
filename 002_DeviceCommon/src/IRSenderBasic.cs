/*
 * Reads an infrared transmitter's learned codes and settings from the unit over HDLUDP
 * request/reply calls, and writes them back. IRSenderBasic keeps an observable list of IRCode
 * slots and forwards each code's property changes as device notifications.
 * OneChannelIRSender.ReadDeviceConfig runs page-selected reads: remote enable, storage use, the
 * code table, power-on state and load detection. SaveDeviceConfig writes remote enable, codes,
 * power-on and detection settings in that order, and stops at the first stage that returns false.
 * Per-item isSave flags mark pending writes for non-zero pages, while page 0 forces each write;
 * every request is followed by a TimeBetwnNext pause and progress goes through OnProcess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// Shared base for infrared senders; it owns the IRCodes list and the notifications that come
    /// from it.
    /// </summary>
    [Serializable]
    public class IRSenderBasic : DeviceBasic
    {
        /// <summary>
        /// Private serialized marker, exposed read-only through IRSenderJsonMark; its default value
        /// is written with the object's JSON.
        /// </summary>
        [JsonProperty] string _IRSenderJsonMark = "IRSender";

        public IRSenderBasic()
        {
            // The collection already exists here because field initializers run before the
            // constructor body; assigning a new collection to IRCodes later would leave it without
            // this handler.
            IRCodes.CollectionChanged += new NotifyCollectionChangedEventHandler(IRCodes_CollectionChanged);
        }

        private void IRCodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled, so removed or replaced items keep their subscription and are
            // not reported.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object n in e.NewItems)
                {
                    // Items that are not IRCode are skipped; each added code gets its changes
                    // forwarded through IRCodes_PropertyChanged.
                    if (n is IRCode)
                    {
                        (n as IRCode).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(IRCodes_PropertyChanged);
                    }
                }

                // Raised once per Add event, after all new items are hooked, with a null value.
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }

        private void IRCodes_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            // Prefixes the property name so device listeners can tell code edits apart, e.g. Name
            // becomes "IRCodes_Name"; the first argument received is passed on as the value.
            NotifyPropertyChanged(obj, "IRCodes_" + propertyname);
        }
        
        /// <summary>
        /// 识别永远新增的红外数据组；
        /// </summary>
        public string IRSenderJsonMark
        {
            get{return _IRSenderJsonMark;}
        }

        /// <summary>
        /// One IRCode per loop slot; LoopID is 1-based while the device numbers slots from 0, so
        /// every request sends LoopID - 1.
        /// </summary>
        public ObservableCollection<IRCode> IRCodes = new ObservableCollection<IRCode>();

        /// <summary>
        /// 当前红外码使用量
        /// </summary>
        public double CurrentUseSpace
        {
            // Fraction of code storage in use, filled by ReadDeviceConfig from the 0xD978 reply.
            get;
            set;
        }

        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Only delegates; OneChannelIRSender calls this to reach DeviceBasic's read.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            return true;
        }

        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            // Progress 1 signals that the common save has finished.
            OnProcess(1);
            return true;
        }
    }

    /// <summary>
    /// 单通道红外转发器
    /// </summary>
    public class OneChannelIRSender : IRSenderBasic
    {
        /// <summary>
        /// Raw remote-control and power-on values; their setters notify with the property name and
        /// the new value.
        /// </summary>
        byte _RemoteEnable = 0;
        byte _mbytOne = 0;
        byte _mbytTwo = 0;

        byte _DectionLoadWaitTime;
        byte _DectionLoadCurrent;
        /// <summary>
        /// Pending-write flags: the Save methods send the matching data when the flag is set (or
        /// the page is 0) and clear it on success, and the reads reset them to false.
        /// </summary>
        [JsonProperty] bool _isSaveDectionLoadInfo = false;
        [JsonProperty] bool _isSaveRemoteEnable = false;
        [JsonProperty] bool _isSavePowerkey = false;

        [JsonProperty] string _OneChannelIRSenderJsonMark = "OneChannelIRSender";

        /// <summary>
        /// The base constructor has already hooked the IRCodes events.
        /// </summary>
        public OneChannelIRSender()
        {

        }
        /// <summary>
        /// 识别红外模块
        /// </summary>
        public string OneChannelIRSenderJsonMark
        {
            get { return _OneChannelIRSenderJsonMark; }
        }
        
        #region 状态检测器模块属性

        /// <summary>
        /// 启用遥控模式
        /// </summary>
        public byte RemoteEnable
        {
            get { return _RemoteEnable; }
            set
            {
                _RemoteEnable = value;
                NotifyPropertyChanged(_RemoteEnable, "RemoteEnable");
            }
        }

        /// <summary>
        /// 上电开关选择
        /// </summary>
        public byte mbytOne
        {
            get { return _mbytOne; }
            set
            {
                _mbytOne = value;
                NotifyPropertyChanged(_mbytOne, "mbytOne");
            }
        }

        /// <summary>
        /// 上电状态
        /// </summary>
        public byte mbytTwo
        {
            get { return _mbytTwo; }
            set
            {
                _mbytTwo = value;
                NotifyPropertyChanged(_mbytTwo, "mbytTwo");
            }
        }

        /// <summary>
        /// 检测时间
        /// </summary>
        public byte DectionLoadWaitTime
        {
            get { return _DectionLoadWaitTime; }
            set
            {
                _DectionLoadWaitTime = value;
                // Both detection setters notify under the shared name "DectionLoadInfo", because
                // the two values are read and saved as one pair.
                NotifyPropertyChanged(_DectionLoadWaitTime, "DectionLoadInfo");
            }
        }
         /// <summary>
         /// 状态检测链路
         /// </summary>
        public byte DectionLoadCurrent
        {
            get { return _DectionLoadCurrent; }
            set
            {
                _DectionLoadCurrent = value;
                NotifyPropertyChanged(_DectionLoadCurrent, "DectionLoadInfo");
            }
        }
        /// <summary>
        /// 0:断开；1:接上
        /// </summary>
        public byte LoadStatus
        {
            // Set by ReadDectionLoadInfo only when the reply byte is 0 or 1; any other value
            // leaves the previous status.
            get;
            set;
        }

        public bool isSaveDectionLoadInfo
        {
            get { return _isSaveDectionLoadInfo; }
            set
            {
                _isSaveDectionLoadInfo = value;
                // These flag setters notify with an empty property name.
                NotifyPropertyChanged(_isSaveDectionLoadInfo, "");
            }
        }

        public bool isSaveRemoteEnable
        {
            get { return _isSaveRemoteEnable; }
            set
            {
                _isSaveRemoteEnable = value;
                NotifyPropertyChanged(_isSaveRemoteEnable, "");
            }
        }

        public bool isSavePowerkey
        {
            get { return _isSavePowerkey; }
            set
            {
                _isSavePowerkey = value;
                NotifyPropertyChanged(_isSavePowerkey, "");
            }
        }

        #endregion

        /// <summary>
        /// 读取并识别已有的码库；
        /// </summary>
        /// <returns></returns>
        public bool ReadCodesValid()
        {

            // Reads the code table in three stages: which slots hold a code (0xD914, then 0xD916
            // pages), then the 20-byte name of each used slot, then its raw code packets. Any
            // failed request returns false at once and leaves IRCodes partly updated.
            byte[] TempDataBytes = null;

            //默认的，链数据列表应该有249条，
            
                    for (int i = 1; i <= 249; i++)
                    {
                        // Pads the list so that each LoopID from 1 to 249 has an entry; existing
                        // entries keep their data, and only missing IDs get a blank, disabled
                        // placeholder. This runs before any request, so the list is filled even
                        // when the device read fails.
                        if (IRCodes.Where(p => p.LoopID == i).Count() <= 0)
                        {
                            IRCode ir = new IRCode(DeviceGuid);
                            ir.IRLength = 0;
                            ir.LoopID = i;
                            ir.Codes = "";
                            ir.Name = "";
                            ir.FunctionEnable = 0;
                            ir.isDeleteCodes = false;
                            IRCodes.Add(ir);
                        }
                    }

            int rowsCounts = 0;
            byte PackCounts = 0;
            byte PackID = 0;
            byte lastnumbers = 0;
            // The summary reply gives the number of used slots at byte 26 and the first page id at
            // byte 27; the power-on save flag is also cleared here.
            if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD914, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
            {
                PackCounts = TempDataBytes[26];
                PackID = TempDataBytes[27];
                isSavePowerkey = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;

            // Splits the slots into requests of up to 11. For 25 slots: 25/11 = 2 with remainder
            // 3, so 3 requests, the last asking for 3. For 22: two requests of 11. For 1 to 11:
            // one request asking for 11. For 0: no requests, and every code ends up disabled.
            if (PackCounts > 11)
            {
                rowsCounts = PackCounts / 11;
                if (PackCounts % 11 != 0)
                {
                    rowsCounts++;
                    lastnumbers = System.Convert.ToByte(PackCounts % 11);
                }
            }
            else if (PackCounts != 0 && !(PackCounts > 11))
                rowsCounts = 1;

            List<byte> IRTempCodes = new List<byte>();
            for (int j = 0; j < rowsCounts; j++)
            {
                // Each page request sends the current page id and a count; byte 40 of the reply
                // carries the id for the next request.
                TempDataBytes = new byte[2];
                TempDataBytes[0] = PackID; 
                TempDataBytes[1] = 11;
                if (j == rowsCounts - 1 && lastnumbers != 0)
                {
                    TempDataBytes[1] = lastnumbers;
                }
                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD916, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                {
                    PackID = TempDataBytes[40];
                    for (int i = 0; i < 11; i++)
                    {
                        // Reply bytes 29 to 39 are zero-based slot numbers. Duplicates are
                        // skipped, and the cap stops extra bytes of a short last page from being
                        // taken once PackCounts slots are stored.
                        if (!IRTempCodes.Contains(TempDataBytes[29 + i]) && IRTempCodes.Count < PackCounts)
                        {
                            IRTempCodes.Add(TempDataBytes[29 + i]);
                        }
                    }
                    CommonFunction.TimeBetwnNext(10, this);                    
                }
                else
                    return false;
                // Progress from 10 up to below 20 across the page requests; three requests report
                // 10, 13 and 16.
                OnProcess(10 + j * 10 / rowsCounts);
            }
            OnProcess(20);
            //经过过滤之后的红外码列表
            IRCodes.ToList().ForEach(t => t.FunctionEnable = (byte)(0));
            // Every code was disabled just before this; here a code is enabled when its LoopID - 1
            // matches a reported slot, so slot 0 enables LoopID 1.
            for (int i = 0; i < IRCodes.Count; i++)
            {
                for (int j = 0; j < IRTempCodes.Count; j++)
                {

                    if (IRCodes[i].LoopID - 1 == System.Convert.ToInt32(IRTempCodes[j]))
                    {
                        IRCodes[i].FunctionEnable = (byte)1;
                        break;
                    }
                }
            }


            for (int i = 0; i < IRCodes.Count; i++)
            {
                if (IRCodes[i].FunctionEnable == 1)
                {
                    //键码名称可以从两个包中读取；需要先有键码；
                    //20字节，第一个包的为名称的前10字节，第二个包包为后面的10字节；
                    TempDataBytes = new byte[2];
                    // The name is fetched in two halves: second byte 0 returns name bytes 0 to 9
                    // and 1 returns bytes 10 to 19, each copied from reply offset 29.
                    TempDataBytes[0] = System.Convert.ToByte(IRCodes[i].LoopID - 1);
                    TempDataBytes[1] = 0;
                    byte[] NameByte = new byte[20];

                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD90C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this,true,TempDataBytes[0],TempDataBytes[1]))
                    {
                        Array.Copy(TempDataBytes, 29, NameByte, 0, 10);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    TempDataBytes = new byte[2];
                    TempDataBytes[0] = System.Convert.ToByte(IRCodes[i].LoopID - 1);
                    TempDataBytes[1] = 1;
                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD90C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this,true,TempDataBytes[0],TempDataBytes[1]))
                    {
                        Array.Copy(TempDataBytes, 29, NameByte, 10, 10);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    //键码名称；
                    IRCodes[i].Name = CommonFunction.Byte2String(NameByte);
                    // Name and codes come straight from the device, so their save flags are
                    // cleared and a later partial save does not rewrite them.
                    IRCodes[i].isSaveName = false;

                    TempDataBytes = new byte[1];
                    TempDataBytes[0] = System.Convert.ToByte(IRCodes[i].LoopID - 1);
                    int CodeCounts = 0;
                    int newpackcounts = 0;
                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD908, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                    {
                        // Reply bytes 26 and 27 hold the code length, high byte first.
                        CodeCounts = TempDataBytes[26] * 256 + TempDataBytes[27];
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    // Packet count: subtract 12, count one packet for that part, one per full 14
                    // of the rest, and one more for a remainder. 40 gives 28, then 2 + 1 = 3; 41
                    // gives 29, then 2 + 1 + 1 = 4; 0 gives -12, then 0 + 1 + 1 = 2. A result of
                    // 255 or more becomes 0, so no packets are read and Codes ends up empty.
                    CodeCounts -= 12;
                    newpackcounts = CodeCounts / 14;
                    newpackcounts++;
                    if (CodeCounts % 14 != 0) newpackcounts++;
                    if (newpackcounts >= 255)
                        newpackcounts = 0;

                    string Irtest = "";
                    for (int j = 0; j < newpackcounts; j++)
                    {
                        TempDataBytes = new byte[0];
                        // The request carries an empty payload; only the preceding 0xD908 request
                        // names the slot.
                        if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD90A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                        {
                            // Each packet becomes one segment: "84" plus 15 hex bytes from reply
                            // offset 26, padded with "00" when the reply is shorter. That gives
                            // the 16 tokens UpLoadCodesToDevice parses, and segments are joined
                            // with ';' with none after the last.
                            string strtemp = "84 ";
                            for (int sj = 0; sj < 15; sj++)
                            {
                                if (26 + sj < TempDataBytes.Length)
                                {
                                    strtemp = strtemp + TempDataBytes[26 + sj].ToString("X2") + " ";
                                }
                                else
                                {
                                    strtemp += "00 ";
                                }
                            }

                            strtemp = strtemp.Trim();
                            if (j < newpackcounts - 1) strtemp += ";";
                            Irtest += strtemp;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    IRCodes[i].Codes = Irtest;
                    IRCodes[i].isSaveCodes = false;
                }
                // Progress from 20 up to below 70 across all entries, used or not.
                OnProcess(20 + i * 50 / IRCodes.Count);
            }
            OnProcess(70);
            TempDataBytes = null;
            return true;
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        public void ReadOneChannelIRSenderDefaulConfig()
        {
            // Flags a full page-0 read. Exceptions are only written to debug output, so the flag
            // is reset afterwards in every case; the read's bool result is ignored.
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// 读取指定模块的配置信息；
        /// </summary>
        /// <param name="PageIndex">0:代表读取所有信息；1：指已有红外信息；2：指上电状态、检测链路状态和时间；</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Page 0 reads everything, page 1 only remote enable, storage and the code list, and
            // page 2 only power-on and detection; the common config is read first and the base
            // read last.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            OnProcess(1);
            byte[] TempDataBytes = null;
            if (PageIndex == 0 || PageIndex == 1)
            {
                //遥控器功能；
                if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType306.Contains(DeviceType))
                {
                    // Remote enable is read only for types in RENVETONewIRModuleDevuceType306
                    // (306, 313, 319, 10319); the payload is 255 and reply byte 26 is the value.
                    TempDataBytes = new byte[1];
                    TempDataBytes[0] = 255;
                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xE017, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                    {
                        RemoteEnable = TempDataBytes[26];
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }

                //红外存储
                OnProcess(2);
                TempDataBytes = null;
                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD978, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    // Used space (bytes 27 and 28) over capacity (bytes 25 and 26), both high byte
                    // first; 0x0100 over 0x0400 gives 0.25. The double division yields Infinity or
                    // NaN instead of throwing when capacity is zero.
                    CurrentUseSpace = (TempDataBytes[27] * 256 + TempDataBytes[28]) / (double)(TempDataBytes[25] * 256 + TempDataBytes[26]);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;

                //红外码列表
                if (!ReadCodesValid()) return false;

            }

            //上电状态
            if (PageIndex == 0 || PageIndex == 2)
            {
                if (!ReadPowerONOFF()) return false;
                if (!ReadDectionLoadInfo()) return false;
                OnProcess(80);
            }
            // This runs IRSenderBasic's version, which only calls DeviceBasic's.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            TempDataBytes = null;
            return true;
        }

        /// <summary>
        /// 读取上电状态开关
        /// </summary>
        /// <returns></returns>
        public bool ReadPowerONOFF()
        {
            // Only types in RENVETONewIRModuleDevuceType302 (302, 306, 313, 319, 10319) are
            // queried; other types return true without a request and keep mbytOne and mbytTwo as
            // they were.
            if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType302.Contains(DeviceType))
            {
                byte[] TempDataBytes = null;
                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD962, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                {
                    // Reply bytes 25 and 26 are the power-on selection and the power-on state.
                    mbytOne = TempDataBytes[25];
                    mbytTwo = TempDataBytes[26];
                    isSavePowerkey = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            // Order: common save through the base classes, remote enable, codes, power-on,
            // detection; a stage that returns false skips all later stages. Progress goes 1, 2,
            // 100.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            byte[] TempDataBytes = null;
            if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType306.Contains(DeviceType))
            {
                // Written on page 0, when the flag is pending, or whenever RemoteEnable is not 1,
                // so a value of 0 is sent on every save. A failed send does not return false; the
                // flag stays set and the save continues.
                if (PageIndex == 0 || isSaveRemoteEnable || RemoteEnable != 1)
                {
                    TempDataBytes = new byte[2];
                    TempDataBytes[0] = 255;
                    TempDataBytes[1] = RemoteEnable;
                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xE01C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                    {
                        isSaveRemoteEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }

                }
            }
            OnProcess(2);

            if (!UpLoadCodesToDevice(PageIndex)) return false;

            if (!SendBytesToDevice(PageIndex)) return false;

            if (!SaveDectionLoadInfo(PageIndex)) return false;

            OnProcess(100);
            return true;
        }

        /// <summary>
        /// 保存红外码列表；
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public bool UpLoadCodesToDevice(byte PageIndex)
        {
            // Walks the entries in list order. A deletion is handled before the upload checks, and
            // it sets FunctionEnable to 0, so the same entry is not re-sent in this pass.
            if (IRCodes == null) return false;
            byte[] TempDataBytes = null;

            foreach (IRCode tempIR in IRCodes)
            {
                if (tempIR.isDeleteCodes)
                {
                    TempDataBytes = new byte[1];
                    // 0xD904 takes the zero-based slot number.
                    TempDataBytes[0] = System.Convert.ToByte(tempIR.LoopID - 1);
                    if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD904, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        tempIR.FunctionEnable = 0;
                        tempIR.isDeleteCodes = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }

                if (tempIR.FunctionEnable == 1)
                {
                    //先保存键码名称；
                    if (PageIndex == 0 || tempIR.isSaveName)
                    {
                        // The name is encoded with CommonFunction.StringToByte, then cut to 20
                        // bytes or zero-padded; a 6-byte name leaves 14 zeros.
                        string StrName = tempIR.Name;
                        byte[] TempByte = CommonFunction.StringToByte(StrName);
                        byte[] NameBytes = new byte[20];
                        //判断长度；
                        if (TempByte.Length > 20)
                        {
                            Array.Copy(TempByte, 0, NameBytes, 0, 20);
                        }
                        else
                        {
                            Array.Copy(TempByte, 0, NameBytes, 0, TempByte.Length);
                        }

                        // Each half is 12 bytes: slot, half index 0 or 1, then ten name bytes,
                        // matching the two-part 0xD90C read.
                        TempDataBytes = new byte[12];
                        TempDataBytes[0] = byte.Parse((tempIR.LoopID - 1).ToString());
                        TempDataBytes[1] = 0;
                        for (int i = 0; i <= 9; i++) TempDataBytes[i + 2] = NameBytes[i];
                        if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD90E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;

                        TempDataBytes = new byte[12];
                        TempDataBytes[0] = byte.Parse((tempIR.LoopID - 1).ToString());
                        TempDataBytes[1] = 1;
                        for (int i = 0; i <= 9; i++) TempDataBytes[i + 2] = NameBytes[10 + i];
                        if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD90E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;

                        tempIR.isSaveName = false;
                    }

                    if (PageIndex == 0 || tempIR.isSaveCodes)
                    {
                        // Codes must be ';'-separated segments of at least 16 space-separated hex
                        // tokens, as ReadCodesValid builds them; an empty or shorter string makes
                        // the indexing or the hex parsing throw.
                        string[] aa = tempIR.Codes.Split(';');
                        TempDataBytes = new byte[3];
                        TempDataBytes[0] = byte.Parse((tempIR.LoopID - 1).ToString());
                        // The header length joins tokens 2 and 3 of the first segment as hex, high
                        // byte first: "01" and "2C" give 0x012C = 300, sent as bytes 1 and 44.
                        int length = System.Convert.ToInt32(aa[0].Split(' ')[2] + aa[0].Split(' ')[3], 16);
                        TempDataBytes[1] = byte.Parse((length / 256).ToString());
                        TempDataBytes[2] = byte.Parse((length % 256).ToString());

                        if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD900, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                            for (int i = 0; i < aa.Length; i++)
                            {
                                // Each segment is sent as 16 bytes, including the leading "84"
                                // token; tokens beyond the sixteenth are ignored.
                                byte[] Test = new byte[16];
                                string[] bb = aa[i].Split(' ');
                                for (int j = 0; j <= 15; j++)
                                {
                                    Test[j] = System.Convert.ToByte(bb[j].ToString(), 16);
                                }
                                if (HDLUDP.AddBufToSndList(ref Test, 0xD906, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                                {
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else return false;
                            }
                            // Cleared only after the header and all segments succeed; a failure
                            // partway returns false with the flag still set.
                            tempIR.isSaveCodes = false;
                        }
                        else
                            return false;
                    }
                }
            }
            TempDataBytes = null;
            return true;
        }
        /// <summary>
        /// 将上电开关保存到模块当中；
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public bool SendBytesToDevice(byte PageIndex)
        {
            // Two 0xD960 writes, index 0 carrying mbytOne and index 1 carrying mbytTwo; the flag
            // is cleared only after both succeed. No device-type check is made here, unlike in
            // ReadPowerONOFF.
            if (PageIndex == 0 || isSavePowerkey)
            {
                byte[] TempDataBytes = new byte[2];
                TempDataBytes[0] = 0;
                TempDataBytes[1] = mbytOne;
                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD960, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;

                TempDataBytes = new byte[2];
                TempDataBytes[0] = 1;
                if (mbytTwo != 0)
                {
                    TempDataBytes[1] = mbytTwo;
                }
                else
                {
                    TempDataBytes[1] = 0;
                }

                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD960, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
                isSavePowerkey = false;
            }
            return true;
        }

        /// <summary>
        /// 读取检测链路数据
        /// </summary>
        /// <returns></returns>
        public bool ReadDectionLoadInfo()
        {
            // 0xD970 returns the wait time at byte 25 and the detection current at byte 26; both
            // setters notify before the save flag is reset.
            byte[] TempDataBytes = new byte[0];
            if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD970, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                DectionLoadWaitTime = TempDataBytes[25];
                DectionLoadCurrent = TempDataBytes[26];
                isSaveDectionLoadInfo = false;
            }
            else
                return false;
            //读链路状态；
            CommonFunction.TimeBetwnNext(10, this);
            // A failed status request is ignored; the method still returns true and LoadStatus
            // keeps its previous value.
            if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD964, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                if (TempDataBytes[25] == 1) LoadStatus = 1;
                else if (TempDataBytes[25] == 0) LoadStatus = 0;
                CommonFunction.TimeBetwnNext(10, this);
            }
            return true;
        }

        /// <summary>
        /// 保存检测时间和状态检测链路
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public bool SaveDectionLoadInfo(byte PageIndex)
        {
            // Wait time and current go together as the two bytes of one 0xD972 write; the flag is
            // cleared only after it succeeds.
            if (PageIndex == 0 || isSaveDectionLoadInfo)
            {
                byte[] TempDataBytes = new byte[2];
                TempDataBytes[0] = System.Convert.ToByte(DectionLoadWaitTime);
                TempDataBytes[1] = System.Convert.ToByte(DectionLoadCurrent);

                if (HDLUDP.AddBufToSndList(ref TempDataBytes, 0xD972, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;

                isSaveDectionLoadInfo = false;
            }
            return true;
        }
    }
}
