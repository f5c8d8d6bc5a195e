/*
 * Models a four-channel infrared sender and moves its configuration between the device and
 * in-memory observable collections. ReadDeviceConfig fills the collections page by page through
 * request/reply exchanges made with HDLUDP.AddBufToSndList, reading each reply at fixed byte
 * offsets. SaveDeviceConfig writes the same data back: everything when PageIndex is 0, otherwise
 * only items whose isSave flags are set. The constructor hooks every collection so that items
 * added later have their property changes re-raised by the sender under a collection-specific
 * prefix, and the nested UniversalSequence does the same for its steps. Section choice, counts and
 * address splits all depend on DeviceType, and both transfers stop with false at the first failed
 * exchange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Newtonsoft.Json;
using static DeviceCommon.PanelAC;

namespace DeviceCommon
{
    [Serializable]
    public class FourChannelIRSender : IRSenderBasic
    {
        #region 成员定义

        /// <summary>
        /// The marker field is private but still serialized because of JsonProperty.
        /// FourChannelIRSenderJsonMark exposes it read-only, so serialized output always carries
        /// this marker string unless deserialization wrote a different value into the field.
        /// </summary>
        [JsonProperty]
        private string _FourChannelIRSenderJsonMark = "FourChannelIRSender";

        //通道备注
        public ObservableCollection<FunctionBasic> ChannelRemark = new ObservableCollection<FunctionBasic>();

        //红外码（新的）
        public ObservableCollection<IRCode> NewIRCodes = new ObservableCollection<IRCode>();

        //类统一【对四通道红外支持的地址为：1~112】
        public ObservableCollection<UniversalFunction> myUVList = new ObservableCollection<UniversalFunction>();

        /// <summary>
        /// 通用序列【序列指令需要自行实现】
        /// </summary>
        public ObservableCollection<UniversalSequence> myUniversalSequence = new ObservableCollection<UniversalSequence>();

        //解码目标
        public ObservableCollection<byte> DetectionInfo = new ObservableCollection<byte>();
        /// <summary>
        /// After a read, DetectionTarget holds only the single SensorInfo built by the decode
        /// section. The save path writes element 0 alone and sends zeros in its place when the list
        /// is empty.
        /// </summary>
        public ObservableCollection<SensorInfo> DetectionTarget = new ObservableCollection<SensorInfo>();

        /// <summary>
        /// _isSaveDetectionInfo is a dirty flag kept with the object. SaveDeviceConfig writes
        /// DetectionInfo when PageIndex is 0 or this flag is set, and SaveDetectionInfo clears it
        /// only after the write succeeds.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDetectionInfo = false;
        /// <summary>
        /// _isSaveDetectionTarget is the dirty flag for DetectionTarget. It is cleared only after
        /// the control-address packet has been sent successfully in SaveDeviceConfig.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDetectionTarget = false;

        #endregion

        #region 构造

        /// <summary>
        /// Field initializers run before this body, so every collection already exists when the
        /// handlers are attached. All six handlers react to additions made afterwards; items placed
        /// in a collection by Replace, Move or Reset actions are never wired to forward their
        /// property changes.
        /// </summary>
        public FourChannelIRSender()
        {
            ChannelRemark.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ChannelRemark_CollectionChanged);

            NewIRCodes.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(NewIRCodes_CollectionChanged);

            myUVList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyUVList_CollectionChanged);
            myUniversalSequence.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyUniversalSequence_CollectionChanged);

            DetectionInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DetectionInfo_CollectionChanged);
            DetectionTarget.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DetectionTarget_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions are handled, and each added SensorInfo gets
        /// DetectionTarget_PropertyChanged attached. Remove, Replace and Reset do nothing here, so
        /// Clear followed by Add in ReadDeviceConfig wires only the new sensor.
        /// </summary>
        private void DetectionTarget_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is SensorInfo)
                    {
                        (item as SensorInfo).PropertyChanged += new PropertyChangedEventHandler(DetectionTarget_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Re-raises a sensor change through the two-argument NotifyPropertyChanged, with the
        /// sensor as the source and the name prefixed. For example, a change named Enable is
        /// reported as DetectionTarget_Enable.
        /// </summary>
        private void DetectionTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "DetectionTarget_"+ e.PropertyName);
        }

        /// <summary>
        /// Only Replace raises a notification. Assigning DetectionInfo[i] therefore reports a
        /// change, while the Clear and Add calls that ReadDeviceConfig uses to rebuild the list
        /// stay silent.
        /// </summary>
        private void DetectionInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(DetectionInfo, "DetectionInfo");
            }
        }

        /// <summary>
        /// Attaches MyUniversalSequence_PropertyChanged to each added UniversalSequence.
        /// FunctionBasic.PropertyChangeDelegate carries the new value as well as the property name.
        /// </summary>
        private void MyUniversalSequence_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is UniversalSequence)
                    {
                        (item as UniversalSequence).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(MyUniversalSequence_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Passes the source, its new value and the name prefixed with MyUniversalSequence_ to the
        /// three-argument NotifyPropertyChanged, so listeners can tell which collection the change
        /// came from.
        /// </summary>
        private void MyUniversalSequence_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "MyUniversalSequence_" + propertyname);
        }

        /// <summary>
        /// Attaches myUVList_PropertyChanged to each UniversalFunction added to myUVList, including
        /// the two entries per index that ReadDeviceConfig creates.
        /// </summary>
        private void MyUVList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is UniversalFunction)
                    {
                        (item as UniversalFunction).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myUVList_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Forwards a universal-definition change with the myUVList_ prefix and keeps the changed
        /// value.
        /// </summary>
        private void myUVList_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myUVList_" + propertyname);
        }

        /// <summary>
        /// Attaches NewIRCodes_PropertyChanged to each added IRCode. ReadDeviceConfig adds codes
        /// only for slots it has not seen before, so entries that already exist keep their existing
        /// subscription.
        /// </summary>
        private void NewIRCodes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is IRCode)
                    {
                        (item as IRCode).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(NewIRCodes_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Forwards an IR code change with the NewIRCodes_ prefix together with its value.
        /// </summary>
        private void NewIRCodes_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "NewIRCodes_" + propertyname);
        }

        /// <summary>
        /// Attaches ChannelRemark_PropertyChanged to each added FunctionBasic. The read clears and
        /// re-adds all four channel entries, so each fresh entry is wired once.
        /// </summary>
        private void ChannelRemark_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is FunctionBasic)
                    {
                        (item as FunctionBasic).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(ChannelRemark_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Forwards a channel remark change with the ChannelRemark_ prefix together with its value.
        /// </summary>
        private void ChannelRemark_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "ChannelRemark_" + propertyname);
        }

        #endregion

        #region 属性

        /// <summary>
        /// Has a getter only. Its value comes from the serialized private field.
        /// </summary>
        public string FourChannelIRSenderJsonMark
        {
            get { return _FourChannelIRSenderJsonMark; }
        }

        /// <summary>
        /// Number of learnable IR device slots that page 1 reads: 28 by default, or 10 for types in
        /// RENVETONewIRModuleDevuceType6100. It is computed from DeviceType and kept out of JSON.
        /// SaveDeviceConfig uses MaxIRDevice + 1, which is 29 or 11, as the table address for the
        /// temperature-code commands.
        /// </summary>
        [JsonIgnore]
        public byte MaxIRDevice
        {
            get
            {
                byte maxIRDevice = 28;
                if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                    maxIRDevice = 10;
                return maxIRDevice;
            }
        }

        /// <summary>
        /// Number of step rows read for each universal sequence: steps 1 to this count, after the
        /// header row at step 0. It is computed from DeviceType and not serialized.
        /// </summary>
        [JsonIgnore]
        public byte SequenceStepCount
        {
            get
            {
                //6.1.3.2版本17 中序列的指令修改为20行,原先为16行
                byte sequenceStepCount = 16;
                if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
                    sequenceStepCount = 20;
                return sequenceStepCount;
            }
        }

        /// <summary>
        /// Number of code-temperature entries. It is also sent as the count in the enable-bitmap
        /// request and gives the bitmap's size in bits. For example, 170 (type 1303) gives 170/8 =
        /// 21 remainder 2, so 22 bitmap bytes. A type present in both lists gets 180, because the
        /// 1302 test is made first.
        /// </summary>
        [JsonIgnore]
        public byte MaxIRLearnCount
        {
            get
            {
                byte maxIRLearnCount = 100;
                if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1302.Contains(DeviceType))
                    maxIRLearnCount = 180;
                else if (HDLIRSenderDeviceType.RENVETONewIRModuleDeviceType1303.Contains(DeviceType))
                    maxIRLearnCount = 170;
                return maxIRLearnCount;
            }
        }


        /// <summary>
        /// 保存解码配置
        /// </summary>
        public bool isSaveDetectionInfo
        {
            get { return _isSaveDetectionInfo; }
            // Stores the flag and raises a notification with the new value as the source. Clearing
            // the flag after a successful save therefore notifies as well.
            set
            {
                _isSaveDetectionInfo = value;
                NotifyPropertyChanged(_isSaveDetectionInfo, "");
            }
        }

        public bool isSaveDetectionTarget
        {
            get { return _isSaveDetectionTarget; }
            // Same pattern as isSaveDetectionInfo. SaveDeviceConfig sets this to false after the
            // control-address write, which raises the notification.
            set
            {
                _isSaveDetectionTarget = value;
                NotifyPropertyChanged(_isSaveDetectionTarget, "");
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 两次重试不成功后，可以使用此按钮读取
        /// </summary>
        public void ReadFourChannelIRSenderDefaulConfig()
        {
            // isReadDefaultConfig stays true for the whole full read (page 0). During that time
            // ReadDeviceConfig stores 0xff as every IR code's IRDeviceID instead of the byte
            // reported by the device.
            isReadDefaultConfig = true;
            // Any exception from the read is written to debug output and swallowed. The boolean
            // result is also discarded, so the caller learns nothing about failure, and the flag
            // is reset afterwards in either case.
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// PageIndex 0 reads every section; 1 reads channel names and IR codes, 2 the
        /// code-temperature table, 3 universal definitions, 4 universal sequences and 5 decode
        /// settings. Any other value goes straight on to the base read. After a true return from
        /// AddBufToSndList, the code reads the reply out of buf. A false return aborts at once, and
        /// sections read before that point stay updated.
        /// </summary>
        public override bool ReadDeviceConfig( byte PageIndex)
        {
            // The base common configuration is read before any section here. base.ReadDeviceConfig
            // runs only at the very end, once every selected section has succeeded.
            if (!base.ReadDeviceBasciCommonConfig(PageIndex))
                return false;

            // Progress steps: 1 to 2 at the start, up to 30 for IR slots (2 + slot), 30 to 40 for
            // temperature entries, 40 to 50 for universal definitions, 51 to 58 for sequences, 61
            // to 62 for decode, and 100 at the end.
            OnProcess(1);
            byte[] buf = null;

            //名称页
            if (PageIndex == 0 || PageIndex == 1)
            {
                // Only four-channel types have channel remarks. The list is cleared and rebuilt,
                // so after a successful read ChannelRemark holds exactly one entry for each
                // channel from 1 to 4.
                if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
                {
                    ChannelRemark.Clear();
                    for (byte i = 1; i <= 4; i++)
                    {
                        buf = new byte[2];
                        buf[0] = 1;//页1
                        buf[1] = i;//设备编号
                        // Bytes 27 to 46 of the reply hold the 20-byte channel name. isSaveName is
                        // cleared because the in-memory value now matches the device.
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRRmksConfig, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            FunctionBasic fb = new FunctionBasic(DeviceGuid);
                            fb.LoopID = i;
                            byte[] bufName = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                bufName[j] = buf[27 + j];
                            }
                            string str = CommonFunction.Byte2String(bufName);
                            fb.Name = str;
                            fb.isSaveName = false;
                            ChannelRemark.Add(fb);
                            // TimeBetwnNext inserts a pause before the next request. The read path
                            // passes 10 throughout, except for the 20 used between temperature
                            // rows.
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                    }
                }
                OnProcess(2);
                #region 读取红外名称和关联
                // Slot numbers are split into two address ranges. For four-channel and 1300 types,
                // slots 1 to 4 are sent unchanged with buf[2] = 1, and slots 5 to 28 are
                // renumbered from 1 with buf[2] = 0; for example, slot 7 goes out as 3 with flag
                // 0. For 6100 types the split is at 4, so slot 10 goes out as 7. All other types
                // send the slot number with buf[2] = 0.
                for (byte i = 1; i <= MaxIRDevice; i++)//4通道的从1-28
                {
                    buf = new byte[3];
                    buf[0] = i;

                    buf[1] = 0;//是否临时编址
                    if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType) || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1300.Contains(DeviceType))
                    {
                        if (i >= 5)
                        {
                            buf[0] = Convert.ToByte(buf[0] - 4);
                            buf[2] = 0;//临时序列【0：红外 1：超声】
                        }
                        else
                            buf[2] = 1;
                    }
                    else if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                    {
                        if (i >= 4)
                        {
                            buf[0] = Convert.ToByte(buf[0] - 3);
                            buf[2] = 0;//临时序列【0：红外 1：超声】
                        }
                        else
                            buf[2] = 1;
                    }

                    // Existing IRCode entries are looked up by LoopID and updated in place, and a
                    // missing slot gets a new entry. Repeated reads therefore reuse the same
                    // objects and keep their event subscriptions.
                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadSingleInfraredCodeConfig, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                    {
                        #region 加载红外名称
                        IRCode ic = null;
                        if (NewIRCodes.Where(p => p.LoopID == i).Count() > 0)
                        {
                            ic = NewIRCodes.Where(p => p.LoopID == i).FirstOrDefault();
                        }
                        else
                        {
                            ic = new IRCode(DeviceGuid);
                            ic.LoopID = i;
                            NewIRCodes.Add(ic);
                        }

                        // Reply layout used here: byte 27 is the device ID, bytes 28 and 29 the
                        // code index in big-endian order (0x01, 0x2C gives 300), byte 30 the code
                        // length, and bytes 32 to 51 the 20-byte name.
                        ic.IRDeviceID = buf[27];
                        if (isReadDefaultConfig)
                        {
                            ic.IRDeviceID = 0xff;
                        }
                        ic.IRDeviceCodeIndex = buf[28] * 256 + buf[29];
                        ic.IRLength = buf[30];
                        byte[] bufName = new byte[20];
                        Array.Copy(buf, 32, bufName, 0, 20);
                        ic.Name = CommonFunction.Byte2String(bufName);
                        ic.isSaveName = false;
                        #endregion

                        // Types 729 and 1300 never fetch code bytes. For every other type, a
                        // length of 0 or 255 also skips the fetch, and Codes keeps whatever value
                        // it had before.
                        if (!HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType729.Contains(DeviceType)
                            && !HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1300.Contains(DeviceType))
                        {
                            if (ic.IRLength != 0 && ic.IRLength != 255)
                            {
                                #region 加载红外码
                                // The code request repeats the slot renumbering above and sends
                                // buf[1] = 1 with the length in buf[2]. The reply holds IRLength
                                // bytes from offset 27, each written as two hex digits followed by
                                // a space, so 0x0A, 0xFF becomes "0A FF " with a trailing space.
                                buf = new byte[3];
                                buf[0] = i;
                                if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType) || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1300.Contains(DeviceType))
                                {
                                    if (i >= 5)
                                    {
                                        buf[0] = Convert.ToByte(buf[0] - 4);
                                    }
                                }
                                else if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                                {
                                    if (i >= 4)
                                    {
                                        buf[0] = Convert.ToByte(buf[0] - 3);
                                    }
                                }
                                buf[1] = 1;//红外代码/序列红外代码
                                buf[2] = (byte)ic.IRLength;
                                if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadSingleInfraredCodeConfig, SubnetID, DeviceID, false, true, true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                                {
                                    ic.Codes = "";
                                    for (int j = 0; j < ic.IRLength; j++)
                                        ic.Codes += ((byte)buf[27 + j]).ToString("X2") + " ";
                                    ic.isSaveCodes = false;
                                }
                                #endregion
                            }
                        }

                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    // Reports 2 plus the slot number, so the last of 28 slots reports 30.
                    OnProcess(2 + i);
                }
                #endregion
            }

            //代码温度对应关系
            if (PageIndex == 0 || PageIndex == 2)
            {
                //上位机一次获取一行  //2014-01-06 调整为1次8行
                if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType)
                    || HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
                {
                    // Only 6100 and four-channel types have temperature code tables. The first
                    // request asks for the enable flags of MaxIRLearnCount entries, starting from
                    // entry 0.
                    buf = new byte[3];
                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                        buf[0] = 11;
                    else
                        buf[0] = 29;////假温湿度设备是29! 紧急版本只针对这个假温湿度做区分
                    buf[1] = 0;//开始编号
                    buf[2] = MaxIRLearnCount;//读取数量
                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadInfraredTemperatureEnableConfig, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        #region 读取启用配置

                        // The enable bitmap takes ceil(MaxIRLearnCount / 8) bytes, starting at
                        // reply offset 28. For example, 100 entries give 12 remainder 4, so 13
                        // bytes are copied.
                        int maxRead = 13;
                        maxRead = MaxIRLearnCount / 8;
                        if (MaxIRLearnCount % 8 != 0)
                            maxRead++;
                        //arrIRlearnCode不包含两个指示值
                        byte[] arrIRlearnCode = new byte[maxRead];
                        Array.Copy(buf, 28, arrIRlearnCode, 0, arrIRlearnCode.Length);
                        string arrErOne = "";
                        // Bitmap bytes are taken from the last to the first, and each byte's
                        // binary digits are appended from position 7 back to 0. Once a byte is
                        // padded to eight digits, its lowest bit therefore comes first: 0x05,
                        // padded as "00000101", contributes "10100000". Entry i reads character
                        // i-1, so entry 1 is bit 0 of the last bitmap byte.
                        for (int j = maxRead - 1; j >= 0; j--)
                        {
                            string er1 = CommonFunction.AddLeftZero(Convert.ToString(arrIRlearnCode[j], 2), 8);
                            for (int k = 7; k >= 0; k--)
                            {
                                string rr1 = er1.Substring(k, 1);
                                arrErOne += rr1;
                            }
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                        // These entries live in IRCodes and are looked up by LoopID, as NewIRCodes
                        // are. Codes and FunctionEnable are reset for every entry, so a disabled
                        // entry ends up with empty Codes and FunctionEnable 0.
                        for (byte i = 1; i <= MaxIRLearnCount; i++)
                        {
                            #region 加载红外IC码
                            IRCode ictcd = null;
                            if (IRCodes.Where(p => p.LoopID == i).Count() > 0)
                            {
                                ictcd = IRCodes.Where(p => p.LoopID == i).FirstOrDefault();
                            }
                            else
                            {
                                ictcd = new IRCode(DeviceGuid);
                                ictcd.LoopID = i;
                                IRCodes.Add(ictcd);
                            }
                            string str = "";
                            ictcd.Codes = "";
                            ictcd.FunctionEnable = 0;
                            if (arrErOne.Trim() != "")
                            {
                                // Name, row count and code rows are fetched only for entries whose
                                // bit is 1. An empty bitmap string leaves every entry disabled.
                                if (arrErOne.Substring(i - 1, 1) == "1")
                                {
                                    ictcd.FunctionEnable = 1;//启用
                                    buf = new byte[2];
                                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                                        buf[0] = 11;
                                    else
                                        buf[0] = 29;////假温湿度设备是29! 紧急版本只针对这个假温湿度做区分
                                    buf[1] = i;//开始编号
                                    //先要获取红外代码名称
                                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadInfraredTemperatureConfig, SubnetID, DeviceID, false, true, true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                                    {
                                        byte[] bufName = new byte[20];
                                        if (HDLIRSenderDeviceType.RENVETONewIRModuleDeviceType1303.Contains(DeviceType))
                                        {
                                            // For 1303 types, reply bytes 49 and 50 form
                                            // CodesTemperatureID in big-endian order. The name
                                            // always comes from bytes 29 to 48.
                                            ictcd.CodesTemperatureID = buf[49] * 256 + buf[50];
                                        }
                                        for (int j = 0; j < 20; j++)
                                        {
                                            bufName[j] = buf[29 + j];
                                        }
                                        str = CommonFunction.Byte2String(bufName);
                                        ictcd.Name = str;
                                        ictcd.isSaveName = false;
                                        CommonFunction.TimeBetwnNext(10, this);
                                    }
                                    else
                                        return false;
                                    //先读取总共要读取的行数
                                    buf = new byte[3];
                                    buf[0] = 0;//温度间隔范围2度
                                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                                        buf[1] = 11;
                                    else
                                        buf[1] = 29;////假温湿度设备是29! 紧急版本只针对这个假温湿度做区分
                                    buf[2] = i;//开始编号
                                    int toreadrow = 0;//等待读取的行数
                                    int codesRow = 16;//代码总行数
                                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadInfraredTemperatureRowCnt, SubnetID, DeviceID, false, true, true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[1], buf[2]))
                                    {
                                        // Byte 28 of the reply is the total row count and byte 27
                                        // the number of rows to read. When the total is 0,
                                        // toreadrow stays 0 and no rows are fetched, so Codes
                                        // stays empty.
                                        codesRow = buf[28];
                                        if (codesRow != 0)
                                        {
                                            toreadrow = buf[27];
                                        }
                                    }
                                    else
                                        return false;

                                    //loopbuf每行16字节，是一行红外代码
                                    for (byte j = 0; j < toreadrow; j++)
                                    {
                                        // Each row request names the table, the entry, 16 bytes
                                        // and row index j. The 16 reply bytes from offset 27
                                        // become space-separated hex, and rows are chained with
                                        // ';'.
                                        buf = new byte[4];
                                        if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                                            buf[0] = 11;
                                        else
                                            buf[0] = 29;////假温湿度设备是29! 紧急版本只针对这个假温湿度做区分
                                        buf[1] = i;//开始编号
                                        buf[2] = 0x10;//读取多少字节
                                        buf[3] = j;//第几行
                                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadInfraredSingleTemperatureRow, SubnetID, DeviceID, false, true, true,
                                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                                        {
                                            byte[] bufSingleRow = new byte[16];
                                            Array.Copy(buf, 27, bufSingleRow, 0, 16);
                                            string singlerow = "";
                                            for (int k = 0; k < bufSingleRow.Length; k++)
                                            {
                                                singlerow += CommonFunction.AddLeftZero(((byte)bufSingleRow[k]).ToString("X"), 2) + " ";
                                            }
                                            singlerow = singlerow.Trim();
                                            // Rows build up as "row0;row1;", and the last ';' is
                                            // cut off after the loop, giving "row0;row1".
                                            // SaveDeviceConfig splits on the same separator.
                                            ictcd.Codes += singlerow + ";";

                                            CommonFunction.TimeBetwnNext(20, this);
                                        }
                                        else
                                            return false;
                                    }

                                    //初始化代码对应关系表

                                    if (ictcd.Codes.Length > 0)
                                        ictcd.Codes = ictcd.Codes.Trim().Substring(0, ictcd.Codes.Length - 1);
                                    #endregion
                                }
                            }
                            // Progress moves from 30 towards 40 in proportion to the entry number.
                            // For example, entry 50 of 100 reports 30 + 500/100 = 35.
                            OnProcess(30 + i * 10 / MaxIRLearnCount);
                        }
                        #endregion
                    }
                    else
                        return false;
                }
            }
            //通用定义
            if (PageIndex == 0 || PageIndex == 3)
            {
                #region 通用定义
                // 729 types have no universal definitions. Indexes run from 1 to 99, or to 100 for
                // 6100 types. Each index has two entries in myUVList, told apart by
                // FourChannelIRUVStatus: 1 for the on/enable configuration and 0 for the
                // off/disable one.
                if (!HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType729.Contains(DeviceType))
                {
                    byte minValue = 1, maxValue = 99;//默认最大通用 1 - 99
                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                        maxValue = 100;
                    for (byte i = minValue; i <= maxValue; i++)
                    {
                        #region 开通用启用/关闭通用
                        UniversalFunction uj1 = null;
                        // The lookup matches both LoopID and status, so repeated reads update the
                        // same pair of objects instead of adding duplicates.
                        if (myUVList.Where(p => p.LoopID == i && p.FourChannelIRUVStatus == 1).Count() > 0)//打开
                        {
                            uj1 = myUVList.Where(p => p.LoopID == i && p.FourChannelIRUVStatus == 1).FirstOrDefault();
                        }
                        else
                        {
                            uj1 = new UniversalFunction(DeviceGuid);
                            uj1.LoopID = i;
                            uj1.FourChannelIRUVStatus = 1;
                            myUVList.Add(uj1);
                        }
                        buf = new byte[2];
                        buf[0] = i;
                        buf[1] = 1;//打开/启用
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRUniversalTestParam, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            // The 11 bytes from reply offset 25 are stored as they are.
                            // SaveDeviceConfig later sends this same byte list back unchanged, so
                            // its order and length must be kept.
                            uj1.FourChannelIRUVConfig.Clear();
                            for (int j = 0; j < 11; j++)
                                uj1.FourChannelIRUVConfig.Add(buf[25 + j]);
                            uj1.isSaveFourChannelIRUVConfig = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                        #endregion
                        
                        #region 关闭通用启用/关闭通用
                        UniversalFunction uj2 = null;
                        if (myUVList.Where(p => p.LoopID == i && p.FourChannelIRUVStatus == 0).Count() > 0)//关闭
                        {
                            uj2 = myUVList.Where(p => p.LoopID == i && p.FourChannelIRUVStatus == 0).FirstOrDefault();
                        }
                        else
                        {
                            uj2 = new UniversalFunction(DeviceGuid);
                            uj2.LoopID = i;
                            uj2.FourChannelIRUVStatus = 0;
                            myUVList.Add(uj2);
                        }
                        buf = new byte[2];
                        buf[0] = i;
                        buf[1] = 0;//关闭/禁用
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRUniversalTestParam, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            uj2.FourChannelIRUVConfig.Clear();
                            for (int j = 0; j < 11; j++)
                                uj2.FourChannelIRUVConfig.Add(buf[25 + j]);
                            uj2.isSaveFourChannelIRUVConfig = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                        #endregion
                        // Progress moves from 40 towards 50. For example, index 50 of 99 reports
                        // 40 + 500/99 = 45.
                        OnProcess(40 + i * 10 / maxValue);
                    }
                }
                #endregion
            }
            //通用序列
            if (PageIndex == 0 || PageIndex == 4)
            {
                // There are eight sequences. A request for step 0 returns the header, with the
                // name at bytes 27 to 46 and the enable byte at 47. Steps 1 to SequenceStepCount
                // each return one step from offset 25.
                if (!HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType729.Contains(DeviceType))
                {
                    for (byte i = 1; i <= 8; i++)
                    {
                        #region 加载通用序列
                        UniversalSequence uj1 = null;
                        if (myUniversalSequence.Where(p => p.LoopID == i).Count() > 0)
                        {
                            uj1 = myUniversalSequence.Where(p => p.LoopID == i).FirstOrDefault();
                        }
                        else
                        {
                            uj1 = new UniversalSequence(DeviceGuid);
                            uj1.LoopID = i;
                            myUniversalSequence.Add(uj1);
                        }
                        buf = new byte[2];
                        buf[0] = i;
                        buf[1] = 0;

                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRSerialConfig, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            byte[] bufName = new byte[20];
                            Array.Copy(buf, 27, bufName, 0, 20);
                            uj1.Name = CommonFunction.Byte2String(bufName);
                            uj1.FunctionEnable = buf[47];
                            uj1.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);

                            // Steps are rebuilt from nothing on every read. Each becomes a new
                            // UniversalFunction whose LoopID is the step number and whose 12 bytes
                            // (one more than a universal definition) are sent back unchanged as
                            // the step's write payload.
                            uj1.mySequceConfig.Clear();
                            for (byte j = 1; j <= SequenceStepCount; j++)
                            {
                                buf = new byte[2];
                                buf[0] = i;
                                buf[1] = j;
                                if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRSerialConfig, SubnetID, DeviceID, false, true, true,
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                                {
                                    //为指令赋值
                                    UniversalFunction ic = new UniversalFunction(DeviceGuid);
                                    ic.LoopID = j;
                                    ic.FourChannelIRUVConfig.Clear();
                                    for (byte mm = 0; mm < 12; mm++)
                                        ic.FourChannelIRUVConfig.Add(buf[25 + mm]);
                                    ic.isSaveFourChannelIRUVConfig = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                    uj1.mySequceConfig.Add(ic);
                                }
                                else
                                    return false;
                            }
                        }
                        else
                            return false;
                        // Reports 51 to 58, one step for each sequence.
                        OnProcess(50 + i);
                        #endregion
                    }
                }
            }
            //红外解码
            if (PageIndex == 0 || PageIndex == 5)
            {
                #region 解码
                // Only four-channel types have decode settings. The enable request is sent with no
                // payload, and five reply bytes from offset 25 fill DetectionInfo; these Adds
                // raise no notification.
                if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
                {
                    DetectionInfo.Clear();
                    buf = null;
                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadInfraredEnableConfig, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (byte i = 0; i < 5; i++)
                            DetectionInfo.Add(buf[25 + i]);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    OnProcess(61);
                    buf = new byte[1];
                    // The control-address request sends a single zero byte. The reply gives the
                    // enable flag at 26, the channel at 27, and the subnet and device at 28 and
                    // 29, which are stored as the only DetectionTarget entry, built with
                    // ProjectGuid.
                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_ReadInfraredToControlAddress, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        DetectionTarget.Clear();
                        SensorInfo dt = new SensorInfo(ProjectGuid);
                        dt.Enable = buf[26];
                        dt.ChannelID = buf[27];
                        dt.SetSubnetIDAndDeviceIDManual(buf[28], buf[29]);
                        DetectionTarget.Add(dt);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    OnProcess(62);
                }
                #endregion
            }

            if (!base.ReadDeviceConfig(PageIndex))
                return false;
            OnProcess(100);
            buf = null;
            return true;
        }

        /// <summary>
        /// Unlike the read, PageIndex does not choose sections here. 0 writes every section, and
        /// any other value writes only items whose isSave flags are set. base.SaveDeviceConfig runs
        /// first. Each successful write clears its item's flag, so when a save fails partway, a
        /// later save with a nonzero page resends only what is still flagged.
        /// </summary>
        public override bool SaveDeviceConfig( byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex))
                return false;
            OnProcess(1);
            byte[] buf = null;

            // Channel names are sent with buf[0] = 0x02 on the same command the read uses with 1.
            // Each name is encoded with StringToByte and cut to 20 bytes; shorter names leave the
            // remaining bytes zero.
            if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
            {
                for (int i = 0; i < ChannelRemark.Count; i++)
                {
                    if (PageIndex == 0 || ChannelRemark[i].isSaveName)
                    {
                        buf = new byte[2 + 20];
                        buf[0] = 0x02;
                        buf[1] = (byte)ChannelRemark[i].LoopID;
                        byte[] tmpByte = CommonFunction.StringToByte(ChannelRemark[i].Name);
                        if (tmpByte.Length > 20)
                        {
                            Array.Copy(tmpByte, 0, buf, 2, 20);
                        }
                        else
                        {
                            Array.Copy(tmpByte, 0, buf, 2, tmpByte.Length);
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_ReadChinaIRRmksConfig, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            ChannelRemark[i].isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }
                }
            }
            OnProcess(2);

            //IR码
            for (byte i = 0; i < NewIRCodes.Count; i++)
            {
                // The header is 27 bytes for four-channel, 1300 and 6100 types and 26 bytes
                // otherwise. LoopIDs above intMaxValue are sent minus intMaxValue. In the 27-byte
                // form, byte 26 records the range: 1 up to intMaxValue, 0 above it.
                IRCode ic = NewIRCodes[i];
                if (PageIndex == 0 || ic.isSaveCodes)
                {
                    buf = new byte[26];
                    if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType)
                        || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1300.Contains(DeviceType) || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                        buf = new byte[27];

                    if (ic.LoopID <= intMaxValue)
                        buf[0] = Convert.ToByte(ic.LoopID);
                    else
                        buf[0] = Convert.ToByte(ic.LoopID - intMaxValue);

                    buf[1] = 0;
                    buf[2] = (byte)ic.IRDeviceID;
                    // The code index is split in big-endian order, so 300 becomes 0x01, 0x2C, the
                    // reverse of the read's buf[28] * 256 + buf[29].
                    buf[3] = (byte)(ic.IRDeviceCodeIndex / 256);
                    buf[4] = (byte)(ic.IRDeviceCodeIndex % 256);
                    buf[5] = (byte)ic.IRLength;
                    byte[] tmpByte = new byte[20];
                    tmpByte = CommonFunction.StringToByte(ic.Name);
                    if (tmpByte.Length > 20)
                    {
                        Array.Copy(tmpByte, 0, buf, 6, 20);
                    }
                    else
                    {
                        Array.Copy(tmpByte, 0, buf, 6, tmpByte.Length);
                    }
                    if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType)
                        || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1300.Contains(DeviceType) || HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                    {
                        if (ic.LoopID <= intMaxValue)
                            buf[26] = 1;
                        else
                            buf[26] = 0;
                    }
                    // The header packet and the code chunks that follow share the numeric command
                    // 4986. They differ only in layout, and the header always goes first.
                    if (HDLUDP.AddBufToSndList(ref buf, 4986, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;

                    // Codes is converted from hex into bytes and sent in chunks of at most 62
                    // bytes, each prefixed by the slot address and a 1-based chunk number. For
                    // example, 130 bytes give 3 chunks of 62, 62 and 6 bytes; 124 bytes give 2
                    // full chunks; 62 bytes or fewer give one chunk numbered 1.
                    byte[] sendcodes = CommonFunction.HexToByte(ic.Codes);
                    //分包发送
                    if (sendcodes.Length > 62)
                    {
                        int count = sendcodes.Length / 62;
                        if (sendcodes.Length % 62 != 0) count++;
                        for (int k = 0; k < count; k++)
                        {
                            if (sendcodes.Length % 62 != 0)
                            {
                                if (k == count - 1)
                                {
                                    buf = new byte[2 + sendcodes.Length % 62];
                                    if (ic.LoopID <= intMaxValue)
                                        buf[0] = Convert.ToByte(ic.LoopID);
                                    else buf[0] = Convert.ToByte(ic.LoopID - intMaxValue);
                                    buf[1] = Convert.ToByte(k + 1);
                                    for (int m = 0; m < sendcodes.Length % 62; m++)
                                        buf[2 + m] = sendcodes[k * 62 + m];
                                }
                                else
                                {
                                    buf = new byte[2 + 62];
                                    if (ic.LoopID <= intMaxValue)
                                        buf[0] = Convert.ToByte(ic.LoopID);
                                    else buf[0] = Convert.ToByte(ic.LoopID - intMaxValue);
                                    buf[1] = Convert.ToByte(k + 1);
                                    for (int m = 0; m < 62; m++)
                                        buf[2 + m] = sendcodes[k * 62 + m];
                                }
                            }
                            else
                            {
                                buf = new byte[2 + 62];
                                if (ic.LoopID <= intMaxValue)
                                    buf[0] = Convert.ToByte(ic.LoopID);
                                else buf[0] = Convert.ToByte(ic.LoopID - intMaxValue);
                                buf[1] = Convert.ToByte(k + 1);
                                for (int m = 0; m < 62; m++)
                                    buf[2 + m] = sendcodes[k * 62 + m];
                            }
                            if (HDLUDP.AddBufToSndList(ref buf, 4986, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        buf = new byte[2 + sendcodes.Length];
                        if (ic.LoopID <= intMaxValue)
                            buf[0] = Convert.ToByte(ic.LoopID);
                        else buf[0] = Convert.ToByte(ic.LoopID - intMaxValue);
                        buf[1] = 1;
                        sendcodes.CopyTo(buf, 2);
                        if (HDLUDP.AddBufToSndList(ref buf, 4986, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }
                    // isSaveCodes is cleared only after the header and every chunk have been sent.
                    ic.isSaveCodes = false;
                }
                OnProcess(2 + i);
            }

            // Temperature entries are written only for 6100 and four-channel types. buf[0] =
            // MaxIRDevice + 1 comes to 29 or 11, the same values the read picks for these types.
            if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType)
                || HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
            {
                for (byte j = 0; j < IRCodes.Count; j++)
                {
                    IRCode ict = IRCodes[j];
                    // An entry flagged isDeleteCodes is first deleted with numeric command 56186
                    // and its FunctionEnable set to 0, so the save block below skips it in the
                    // same pass.
                    if (ict.isDeleteCodes)
                    {
                        buf = new byte[2];
                        buf[0] = Convert.ToByte(MaxIRDevice + 1);
                        buf[1] = Convert.ToByte(ict.LoopID);
                        if (HDLUDP.AddBufToSndList(ref buf, 56186, SubnetID, DeviceID, false, true, true,
                            false, DeviceIP, this))
                        {
                            ict.FunctionEnable = 0;
                            ict.isDeleteCodes = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }

                    #region 保存代码温度对应关系
                    // Only enabled entries are written. The name packet holds the table address,
                    // LoopID, 20 name bytes, and CodesTemperatureID in big-endian order at bytes
                    // 22 and 23.
                    if (ict.FunctionEnable == 1)
                    {
                        if (PageIndex == 0 || ict.isSaveName)
                        {
                            buf = new byte[2 + 20 + 2];
                            buf[0] = Convert.ToByte(MaxIRDevice + 1);
                            buf[1] = Convert.ToByte(ict.LoopID);
                            byte[] tmpByte = CommonFunction.StringToByte(ict.Name);
                            if (tmpByte.Length >= 20)
                                Array.Copy(tmpByte, 0, buf, 2, 20);
                            else
                                Array.Copy(tmpByte, 0, buf, 2, tmpByte.Length);
                            buf[22] = (byte)(ict.CodesTemperatureID / 256);
                            buf[23] = (byte)(ict.CodesTemperatureID % 256);
                            if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetInfraredTemperatureConfig, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                            {
                                ict.isSaveName = false;
                                CommonFunction.TimeBetwnNext(100, this);
                            }
                            else
                                return false;
                        }

                        #region 保存代码对应
                        // Codes is split on ';' into rows. Each row's hex bytes fill a 16-byte
                        // slot in remainBuf, cut short or zero-padded as needed, so three rows
                        // give 48 bytes and three row packets.
                        if (PageIndex == 0 || ict.isSaveCodes)
                        {
                            string[] rr = new string[0];
                            if (ict.Codes.Contains(";"))
                                rr = ict.Codes.Trim().Split(';');
                            else
                            {
                                rr = new string[1];
                                rr[0] = ict.Codes;
                            }

                            byte[] remainBuf = new byte[rr.Length * 16];

                            for (int m = 0; m < rr.Length; m++)
                            {
                                byte[] tmpBuf = CommonFunction.HexToByte(rr[m]);
                                Array.Copy(tmpBuf, 0, remainBuf, 16 * m, Math.Min(tmpBuf.Length, 16));
                            }

                            ////1代发送开始保存码对应关系前，必须先发0x29清空
                            buf = new byte[4];
                            buf[0] = Convert.ToByte(MaxIRDevice + 1);
                            buf[1] = Convert.ToByte(ict.LoopID);
                            // The row-count packet copies bytes 2 and 3 of the first packed row
                            // into its last two bytes. It must succeed before any row is sent.
                            buf[2] = remainBuf[2];
                            buf[3] = remainBuf[3];
                            if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetInfraredTemperatureRowCnt, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true))
                            {
                                CommonFunction.TimeBetwnNext(20, this);

                                // Rows are sent in order, each as the table address, LoopID and 16
                                // bytes, with a pause of 50 between them. The first failure
                                // returns false.
                                for (int m = 0; m < rr.Length; m++)
                                {
                                    buf = new byte[2 + 16];
                                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(DeviceType))
                                        buf[0] = 11;
                                    else
                                        buf[0] = 29;////假温湿度设备是29! 紧急版本只针对这个假温湿度做区分
                                    buf[1] = Convert.ToByte(ict.LoopID);
                                    Array.Copy(remainBuf, m * 16, buf, 2, 16);
                                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetInfraredTemperatureRow, SubnetID, DeviceID, false, true, true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                                    {
                                        CommonFunction.TimeBetwnNext(50, this);
                                    }
                                    else
                                        return false;
                                }
                            }
                            else
                                return false;
                        }
                        #endregion
                    }
                    // Progress moves from 30 towards 40 by position in IRCodes. For example, index
                    // 5 of 10 reports 35.
                    OnProcess(30 + j * 10 / IRCodes.Count);
                    #endregion
                }
            }

            //通用定义
            if (!HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType729.Contains(DeviceType))
            {
                // Each entry's stored bytes are sent unchanged, and its first two bytes are also
                // passed to AddBufToSndList. Every FourChannelIRUVConfig must therefore hold at
                // least two bytes.
                for (int i = 0; i < myUVList.Count; i++)
                {
                    UniversalFunction uj = myUVList[i];
                    if (PageIndex == 0 || uj.isSaveFourChannelIRUVConfig)
                    {
                        buf = new byte[uj.FourChannelIRUVConfig.Count];
                        Array.Copy(uj.FourChannelIRUVConfig.ToArray(), 0, buf, 0, buf.Length);
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetChinaIRUniversalTestParam, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            uj.isSaveFourChannelIRUVConfig = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }

                }
            }

            //通用序列
            if (!HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType729.Contains(DeviceType))
            {
                // The header packet uses byte 0 for the sequence number, byte 1 = 0 for the header
                // row, bytes 2 to 21 for the name and byte 22 for the enable value, matching the
                // step 0 request of the read.
                for (byte i = 0; i < myUniversalSequence.Count; i++)
                {
                    UniversalSequence uj = myUniversalSequence[i];
                    if (PageIndex == 0 || uj.isSaveName)
                    {
                        buf = new byte[3 + 20];
                        buf[0] = (byte)uj.LoopID;
                        buf[1] = 0;
                        byte[] tmpByte = CommonFunction.StringToByte(uj.Name);
                        if (tmpByte.Length > 20)
                            Array.Copy(tmpByte, 0, buf, 2, 20);
                        else
                            Array.Copy(tmpByte, 0, buf, 2, tmpByte.Length);
                        buf[22] = uj.FunctionEnable;
                        if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetChinaIRSerialConfig, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            uj.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }

                    // Steps are written independently of the header, each only when PageIndex is 0
                    // or its own flag is set. Each is sent as its stored 12 bytes on the same
                    // command as the header.
                    for (int k = 0; k < uj.mySequceConfig.Count; k++)
                    {
                        UniversalFunction ic = uj.mySequceConfig[k];
                        if (PageIndex == 0 || ic.isSaveFourChannelIRUVConfig)
                        {
                            buf = new byte[ic.FourChannelIRUVConfig.Count];
                            Array.Copy(ic.FourChannelIRUVConfig.ToArray(), 0, buf, 0, buf.Length);
                            if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_BusPro_SetChinaIRSerialConfig, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                            {
                                ic.isSaveFourChannelIRUVConfig = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                                return false;
                        }
                    }
                    // Reports 50 plus the zero-based sequence position.
                    OnProcess(50 + i);
                }

            }
            #region 解码
            // Decode data is saved only for four-channel types. DetectionInfo goes through
            // SaveDetectionInfo, which clears its own flag.
            if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveDetectionInfo)
                {
                    if (!SaveDetectionInfo()) return false;
                }
                OnProcess(61);


                if (PageIndex == 0 || isSaveDetectionTarget)
                {
                    // The target packet starts with 1, followed by the enable flag, channel,
                    // subnet and device of DetectionTarget[0]. With no target these four bytes
                    // stay zero. It uses the same command code as the read, which sent a single
                    // byte.
                    buf = new byte[5];
                    buf[0] = 1;
                    if (DetectionTarget.Count > 0)
                    {
                        buf[1] = DetectionTarget[0].Enable;
                        buf[2] = DetectionTarget[0].ChannelID;
                        buf[3] = DetectionTarget[0].SubnetID;
                        buf[4] = DetectionTarget[0].DeviceID;
                    }
                    if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_ReadInfraredToControlAddress, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveDetectionTarget = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;
                }
                OnProcess(62);
            }
            #endregion
            // isDeviceInfoChanged is cleared only after every write above has succeeded.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }

        /// <summary>
        /// Sends the first four bytes of DetectionInfo (the read stores five) with
        /// MSG_WriteInfraredEnableConfig, and clears isSaveDetectionInfo on success. DetectionInfo
        /// must hold at least four bytes, otherwise Array.Copy throws. SaveDeviceConfig calls this,
        /// but it also works on its own.
        /// </summary>
        public bool SaveDetectionInfo()
        {
            byte[] buf = new byte[4];
            Array.Copy(DetectionInfo.ToArray(), 0, buf, 0, buf.Length);
            if (HDLUDP.AddBufToSndList(ref buf, UDPProtocol.MSG_WriteInfraredEnableConfig, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveDetectionInfo = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 包含通用内部配置信息
        /// </summary>
        [Serializable]
        public class UniversalSequence : UniversalFunction
        {
            /// <summary>
            /// Steps of the sequence, rebuilt on every read with LoopID as the step number. A
            /// change to any step is forwarded under the mySequceConfig_ prefix.
            /// </summary>
            public ObservableCollection<UniversalFunction> mySequceConfig = new ObservableCollection<UniversalFunction>();

            /// <summary>
            /// Both constructors wire the step collection, so an instance built by either one
            /// forwards changes from steps added later.
            /// </summary>
            public UniversalSequence()
            {
                SetEvent();
            }
            public UniversalSequence(Guid guid)
                : base(guid)
            {
                SetEvent();
            }
            private void SetEvent()
            {
                mySequceConfig.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MySequceConfig_CollectionChanged);
            }

            /// <summary>
            /// Only Add actions attach UniversalSequence_PropertyChanged, so each step added by
            /// ReadDeviceConfig reports through this sequence.
            /// </summary>
            private void MySequceConfig_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item is UniversalFunction)
                        {
                            (item as UniversalFunction).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(UniversalSequence_PropertyChanged);
                        }
                    }
                }
            }
            /// <summary>
            /// Uses the two-argument NotifyPropertyChanged, so the new value is dropped and only
            /// the source step and the prefixed name are reported.
            /// </summary>
            private void UniversalSequence_PropertyChanged(object obj, object propervalue, string propertyname)
            {
                NotifyPropertyChanged(obj, "mySequceConfig_" + propertyname);
            }

            /// <summary>
            /// Copies through a JSON round trip with Newtonsoft.Json, so serialized members, steps
            /// included, are rebuilt as new objects rather than shared. Members left out of
            /// serialization are not copied and take the values the constructor gives them.
            /// </summary>
            public UniversalSequence Clone()
            {
                string msg = Newtonsoft.Json.JsonConvert.SerializeObject(this);
                UniversalSequence model = Newtonsoft.Json.JsonConvert.DeserializeObject<UniversalSequence>(msg);
                return model;
            }

        }
        #endregion
    }
}
