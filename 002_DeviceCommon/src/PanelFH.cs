/*
 * Keeps one floor-heating panel loop's settings and state in memory, and reads and writes them
 * over HDLUDP. Each Read method sends a request with its own opcode, then unpacks fixed byte
 * offsets of the reply into properties and observable collections. Each Save method packs the same
 * fields into a smaller buffer in the same order, so a reply offset minus 25 gives the write
 * index. Panels in EnviroNewPanelDeviceTypeList also carry LoopID in most requests. Property
 * setters and collection handlers raise NotifyPropertyChanged with a group tag, and the isSave
 * flags are cleared after a successful read or write.
 */
using System.Collections.ObjectModel;
using CommonUserControl;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.Windows.Forms;
using DeviceCommon.Properties;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System;

namespace DeviceCommon
{
    /// <summary>
    /// Floor-heating panel function whose read and write methods translate between device reply or
    /// request buffers and the properties and collections below.
    /// </summary>
    [Serializable]
    public class PanelFH : FHFunctionBasic
    {
        /// <summary>
        /// Only this constructor sets Type to FoolHeatPanel. Both constructors must call SetEvent,
        /// or the four collections would not forward item changes.
        /// </summary>
        public PanelFH(Guid guid)
            : base(guid)
        {
            this.Type = CommonEnum.FunctionList.FoolHeatPanel;
            SetEvent();
        }
        /// <summary>
        /// Parameterless constructor, used by JsonConvert in Clone. It hooks the collection events
        /// but leaves Type to whatever the base class or deserialized data supplies.
        /// </summary>
        public PanelFH()
        {

            SetEvent();
        }
        /// <summary>
        /// Sensor slots filled by ReadFHConfig; that read always adds four entries, which
        /// SaveFHConfig packs into bytes 2 to 17.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> mySensorInfo = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Relay entries rebuilt by ReadRelayChoose, always eight, which fill bytes 0 to 31 in
        /// SaveRelayChoose.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> myRelayChoose = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Filled with eight entries by ReadFHChannelChoose, or with a single entry by ReadFHConfig
        /// on Enviro panels; both reads clear it first.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> myFHChannelChoose = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Advanced control targets read by ReadFHAdvTarget, one per target ID from 0x64 to 0x73.
        /// </summary>
        public ObservableCollection<DeviceCommon.ControlTargets> myFHAdvTarget = new ObservableCollection<ControlTargets>();
        /// <summary>
        ///设置事件
        /// </summary>
        private void SetEvent()
        {
            // Subscribes before any item is added, so each item added later gets its
            // PropertyChanged handler attached in the matching CollectionChanged handler.
            mySensorInfo.CollectionChanged += MySensorInfo_CollectionChanged;
            myRelayChoose.CollectionChanged += MyRelayChoose_CollectionChanged;
            myFHChannelChoose.CollectionChanged += MyFHChannelChoose_CollectionChanged;
            myFHAdvTarget.CollectionChanged += MyFHAdvTarget_CollectionChanged;
        }
        /// <summary>
        /// Handles only Add actions, so Clear, Remove and Replace raise no notification here and
        /// leave earlier item handlers attached.
        /// </summary>
        private void MyFHAdvTarget_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    // The "is" test already rejects null, so only ControlTargets instances get the
                    // handler.
                    if (item != null && item is ControlTargets)
                    {
                        (item as ControlTargets).PropertyChanged += MyFHAdvTarget_PropertyChanged;
                    }
                }
                // Raised once per Add event rather than per item; ReadFHAdvTarget adds items one
                // at a time, so it fires once for each target read.
                NotifyPropertyChanged(null, "Add Target");
            }
        }

        /// <summary>
        /// Prefixes the item's property name with "myFHAdvTarget_", so listeners can see which
        /// target field changed; the sender is the changed target.
        /// </summary>
        private void MyFHAdvTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myFHAdvTarget_" + e.PropertyName);
        }
        /// <summary>
        /// Same pattern as the other handlers: hook each added SensorInfo, then raise "Read Device
        /// Config" once per Add event.
        /// </summary>
        private void MyFHChannelChoose_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is PanelAC.SensorInfo)
                    {
                        (item as PanelAC.SensorInfo).PropertyChanged += MyFHChannelChoose_PropertyChanged;
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }
        /// <summary>
        /// Item edits raise the same "myFHChannelChoose" tag as the FHChannelChooseMainChannel
        /// setter, so one listener covers the whole channel block.
        /// </summary>
        private void MyFHChannelChoose_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myFHChannelChoose");
        }
        /// <summary>
        /// Relay entries forward their edits as "myRelayChoose", matching the RelayChooseBitEnable
        /// setter.
        /// </summary>
        private void MyRelayChoose_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is PanelAC.SensorInfo)
                    {
                        (item as PanelAC.SensorInfo).PropertyChanged += MyRelayChoose_PropertyChanged;
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }
        private void MyRelayChoose_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myRelayChoose");
        }
        /// <summary>
        /// Sensor entries forward their edits as "FHConfig", the same tag used by the floor-heating
        /// configuration setters, because both belong to one config buffer.
        /// </summary>
        private void MySensorInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is PanelAC.SensorInfo)
                    {
                        (item as PanelAC.SensorInfo).PropertyChanged += SensorInfo_PropertyChanged;
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }
        private void SensorInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "FHConfig");
        }
        /// <summary>
        /// Plain properties without change notification; nothing in this class reads or writes
        /// them.
        /// </summary>
        public byte IconID { get; set; }
        public byte PageID { get; set; }
        #region 保存标识区
        /// <summary>
        /// The [JsonProperty] attribute makes Json.NET serialize these private backing fields, so
        /// Clone copies the flag values.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMode = false;
        /// <summary>
        /// Each save flag raises NotifyPropertyChanged with only the new value when it is set.
        /// </summary>
        public bool isSaveMode { get { return _isSaveMode; } set { _isSaveMode = value; NotifyPropertyChanged(_isSaveMode); } }
        [JsonProperty]
        private bool _isSaveLimit = false;
        public bool isSaveLimit { get { return _isSaveLimit; } set { _isSaveLimit = value; NotifyPropertyChanged(_isSaveLimit); } }
        [JsonProperty]
        private bool _isSavebytisWorkingMode = false;
        public bool isSavebytisWorkingMode { get { return _isSavebytisWorkingMode; } set { _isSavebytisWorkingMode = value; NotifyPropertyChanged(_isSavebytisWorkingMode); } }
        [JsonProperty]
        private bool _isSavebytCycle = false;
        public bool isSavebytCycle { get { return _isSavebytCycle; } set { _isSavebytCycle = value; } }
        [JsonProperty]
        private bool _issSavePMW = false;
        public bool issSavePMW { get { return _issSavePMW; } set { _issSavePMW = value; NotifyPropertyChanged(_issSavePMW); } }
        [JsonProperty]
        private bool _isSaveWorkSpeed = false;
        public bool isSaveWorkSpeed { get { return _isSaveWorkSpeed; } set { _isSaveWorkSpeed = value; NotifyPropertyChanged(_isSaveWorkSpeed); } }
        private bool _isSaveHeatingType = false;
        public bool isSaveHeatingType { get { return _isSaveHeatingType; } set { _isSaveHeatingType = value; NotifyPropertyChanged(_isSaveHeatingType); } }
        [JsonProperty]
        private bool _isSaveRunningTime = false;
        public bool isSaveRunningTime { get { return _isSaveRunningTime; } set { _isSaveRunningTime = value; NotifyPropertyChanged(_isSaveRunningTime); } }
        [JsonProperty]
        private bool _isSaveShowTemperatrueEnable = false;
        [JsonProperty]
        private byte _ShowTemperatrueEnable;
        public byte ShowTemperatrueEnable { get { return _ShowTemperatrueEnable; } set { _ShowTemperatrueEnable = value; NotifyPropertyChanged(_ShowTemperatrueEnable, "ShowTemperatrueEnable"); } }
        public bool isSaveShowTemperatrueEnable { get { return _isSaveShowTemperatrueEnable; } set { _isSaveShowTemperatrueEnable = value; NotifyPropertyChanged(_isSaveShowTemperatrueEnable); } }
        [JsonProperty]
        private bool _isSaveModeTemprature = false;
        public bool isSaveModeTemprature { get { return _isSaveModeTemprature; } set { _isSaveModeTemprature = value; NotifyPropertyChanged(_isSaveModeTemprature); } }
        #endregion
        #region 地暖配置
        /// <summary>
        /// Backing fields for the block sent by opcode 0x194a and read by 0x1940; each setter
        /// raises "FHConfig".
        /// </summary>
        private byte _Enable;
        private byte _TemperatureSourceType;
        private byte _OutputType;
        private byte _ModeChoose;
        private byte _AlwaysONEnable;
        private byte _ProtectTemperature;
        private byte _WorkingMode;
        private byte _HeatingType;
        private byte _SysCMDEnable;
        private byte _Compensation;
        /// <summary>
        /// Initial limits of 5 and 35 stay in place until ReadFHConfig reads an Enviro panel, which
        /// overwrites them from reply bytes 65 and 66.
        /// </summary>
        private byte _FhLowLimit = 5;
        private byte _FhHighLimit = 35;
        /// <summary>
        /// Every setter in this region stores the byte as is, with no range check, then raises the
        /// group tag "FHConfig"; reads therefore raise one notification per field.
        /// </summary>
        public byte Enable
        {
            set
            {
                _Enable = value;
                NotifyPropertyChanged(_Enable, "FHConfig");
            }
            get
            {
                return _Enable;
            }
        }
        public byte TemperatureSourceType
        {
            set
            {
                _TemperatureSourceType = value;
                NotifyPropertyChanged(_TemperatureSourceType, "FHConfig");
            }
            get
            {
                return _TemperatureSourceType;
            }
        }
        public byte OutputType
        {
            set
            {
                _OutputType = value;
                NotifyPropertyChanged(_OutputType, "FHConfig");
            }
            get
            {
                return _OutputType;
            }
        }
        public byte ModeChoose
        {
            set
            {
                _ModeChoose = value;
                NotifyPropertyChanged(_ModeChoose, "FHConfig");
            }
            get
            {
                return _ModeChoose;
            }
        }
        public byte AlwaysONEnable
        {
            set
            {
                _AlwaysONEnable = value;
                NotifyPropertyChanged(_AlwaysONEnable, "FHConfig");
            }
            get
            {
                return _AlwaysONEnable;
            }
        }
        public byte ProtectTemperature
        {
            set
            {
                _ProtectTemperature = value;
                NotifyPropertyChanged(_ProtectTemperature, "FHConfig");
            }
            get
            {
                return _ProtectTemperature;
            }
        }
        public byte WorkingMode
        {
            set
            {
                _WorkingMode = value;
                NotifyPropertyChanged(_WorkingMode, "FHConfig");
            }
            get
            {
                return _WorkingMode;
            }
        }
        public byte HeatingType
        {
            set
            {
                _HeatingType = value;
                NotifyPropertyChanged(_HeatingType, "FHConfig");
            }
            get
            {
                return _HeatingType;
            }
        }
        public byte SysCMDEnable
        {
            set
            {
                _SysCMDEnable = value;
                NotifyPropertyChanged(_SysCMDEnable, "FHConfig");
            }
            get
            {
                return _SysCMDEnable;
            }
        }
        public byte Compensation
        {
            set
            {
                _Compensation = value;
                NotifyPropertyChanged(_Compensation, "FHConfig");
            }
            get
            {
                return _Compensation;
            }
        }
        /// <summary>
        /// Written to request bytes 40 and 41 by SaveFHConfig, for Enviro panels only.
        /// </summary>
        public byte FhLowLimit
        {
            get
            {
                return _FhLowLimit;
            }
            set
            {
                _FhLowLimit = value;
                NotifyPropertyChanged(_FhLowLimit, "FHConfig");
            }
        }
        public byte FhHighLimit
        {
            get
            {
                return _FhHighLimit;
            }
            set
            {
                _FhHighLimit = value;
                NotifyPropertyChanged(_FhHighLimit, "FHConfig");
            }
        }
        #endregion
        #region 继电器子网配置
        /// <summary>
        /// Single byte read from reply offset 57 of opcode 0x1962 and written back at index 32 of
        /// SaveRelayChoose's buffer.
        /// </summary>
        private byte _RelayChooseBitEnable;
        public byte RelayChooseBitEnable
        {
            set
            {
                _RelayChooseBitEnable = value;
                NotifyPropertyChanged(_RelayChooseBitEnable, "myRelayChoose");
            }
            get
            {
                return _RelayChooseBitEnable;
            }
        }
        #endregion
        #region 地暖通道选择
        /// <summary>
        /// Written to byte 0 of the SaveFHChannelChoose buffer and byte 2 of the TestChannel
        /// payload; ReadFHChannelChoose limits it to 0 to 8.
        /// </summary>
        private byte _FHChannelChooseMainChannel;
        public byte FHChannelChooseMainChannel
        {
            set
            {
                _FHChannelChooseMainChannel = value;
                NotifyPropertyChanged(_FHChannelChooseMainChannel, "myFHChannelChoose");
            }
            get
            {
                return _FHChannelChooseMainChannel;
            }
        }
        #endregion
        #region 地暖当前状态
        /// <summary>
        /// Read-only in practice: filled from reply byte 26 of opcode 0x196c, never sent back, and
        /// raises no notification.
        /// </summary>
        public byte CurrentTemperature { set; get; }
        private byte _FHStatusSwitch;
        private byte _FHStatusMode;
        private byte _FHStatusNormalTemperature;
        private byte _FHStatusDayTemperature;
        private byte _FHStatusNightTemperature;
        private byte _FHStatusAwayTemperature;
        /// <summary>
        /// The status setters all raise "FHStatus"; SaveCurrentStatus sends these six values in
        /// this order after the temperature unit.
        /// </summary>
        public byte FHStatusSwitch
        {
            set
            {
                _FHStatusSwitch = value;
                NotifyPropertyChanged(_FHStatusSwitch, "FHStatus");
            }
            get
            {
                return _FHStatusSwitch;
            }
        }
        public byte FHStatusMode
        {
            set
            {
                _FHStatusMode = value;
                NotifyPropertyChanged(_FHStatusMode, "FHStatus");
            }
            get
            {
                return _FHStatusMode;
            }
        }
        public byte FHStatusNormalTemperature
        {
            set
            {
                _FHStatusNormalTemperature = value;
                NotifyPropertyChanged(_FHStatusNormalTemperature, "FHStatus");
            }
            get
            {
                return _FHStatusNormalTemperature;
            }
        }
        public byte FHStatusDayTemperature
        {
            set
            {
                _FHStatusDayTemperature = value;
                NotifyPropertyChanged(_FHStatusDayTemperature, "FHStatus");
            }
            get
            {
                return _FHStatusDayTemperature;
            }
        }
        public byte FHStatusNightTemperature
        {
            set
            {
                _FHStatusNightTemperature = value;
                NotifyPropertyChanged(_FHStatusNightTemperature, "FHStatus");
            }
            get
            {
                return _FHStatusNightTemperature;
            }
        }
        public byte FHStatusAwayTemperature
        {
            set
            {
                _FHStatusAwayTemperature = value;
                NotifyPropertyChanged(_FHStatusAwayTemperature, "FHStatus");
            }
            get
            {
                return _FHStatusAwayTemperature;
            }
        }
        /// <summary>
        /// Cleared by ReadCurrentStatus and SaveCurrentStatus after a successful exchange.
        /// </summary>
        bool _isSaveFHStatus = false;
        public bool isSaveFHStatus { get { return _isSaveFHStatus; } set { _isSaveFHStatus = value; NotifyPropertyChanged(_isSaveFHStatus); } }
        #endregion
        #region 获取保存标识
        /// <summary>
        /// These four flags have no [JsonProperty] and are private fields, so Clone does not copy
        /// their values; the copy starts with false.
        /// </summary>
        private bool _isSaveFHConfig = false;
        public bool isSaveFHConfig { get { return _isSaveFHConfig; } set { _isSaveFHConfig = value; NotifyPropertyChanged(_isSaveFHConfig); } }
        private bool _isSaveFHChannelChoose = false;
        public bool isSaveFHChannelChoose { get { return _isSaveFHChannelChoose; } set { _isSaveFHChannelChoose = value; NotifyPropertyChanged(_isSaveFHChannelChoose); } }
        private bool _isSaveRelayChoose = false;
        public bool isSaveRelayChoose { get { return _isSaveRelayChoose; } set { _isSaveRelayChoose = value; NotifyPropertyChanged(_isSaveRelayChoose); } }
        private bool _isSaveTemperatureSource = false;
        public bool isSaveTemperatureSource { get { return _isSaveTemperatureSource; } set { _isSaveTemperatureSource = value; NotifyPropertyChanged(_isSaveTemperatureSource); } }
        #endregion

        /// <summary>
        /// 获取一个新的实例
        /// </summary>
        /// <returns></returns>
        public PanelFH Clone()
        {
            // Deep copy by round trip through JSON: only what Json.NET serializes, meaning public
            // members plus the [JsonProperty] fields, reaches the new instance, and the copy goes
            // through the parameterless constructor.
            var jsonString = JsonConvert.SerializeObject(this);
            var newInstance = JsonConvert.DeserializeObject<PanelFH>(jsonString);
            return newInstance;
        }
        /// <summary>
        ///读取环境面板备注
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadEnviroRemark(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Any exception, for example from a reply shorter than 46 bytes, is caught and
            // reported as false.
            try
            {
                byte[] SndBuf = null;
                int Opcode = 0xE004;
                // Only Enviro panels get a request payload, with LoopID + 1 in the first byte;
                // other types send a null buffer and rely on HDLUDP for the request.
                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    SndBuf = new Byte[4];
                    SndBuf[0] = Convert.ToByte(LoopID + 1);
                    SndBuf[1] = 0x06;
                    SndBuf[2] = 0x00;
                    SndBuf[3] = 0x09;
                }
                // On success SndBuf holds the reply, because the code then reads fields from it at
                // fixed offsets.
                if (HDLUDP.AddBufToSndList(ref SndBuf, Opcode, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
                {
                    Byte[] Buf = new byte[20];
                    // The remark is the 20 bytes from reply offset 26 through 45, turned into Name
                    // by CommonFunction.Byte2String; isSaveName is cleared because Name now
                    // matches the device.
                    Array.Copy(SndBuf, 26, Buf, 0, 20);
                    this.Name = CommonFunction.Byte2String(Buf);
                    this.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike ReadEnviroRemark, this method has no try/catch, so a short reply throws an index
        /// exception to the caller.
        /// </summary>
        public bool ReadFHConfig(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = null;
            // Enviro panels need the loop number as the whole payload; for other types the buffer
            // stays null.
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                SndBuf = new Byte[] { (byte)LoopID };
            }
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x1940, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                // The reply is parsed only for these device type lists. For any other type the
                // send can still succeed, and the method returns true without changing the config.
                if (DLPPanelDeviceTypeList.mintNewDLPFHSetupDeviceType.Contains(DeviceType) ||
                    NormalPanelDeviceTypeList.WirelessSimpleFloorHeatingDeviceTypeList.Contains(DeviceType) ||
                    NormalPanelDeviceTypeList.minNewOLEDWithHeatDeviceType.Contains(DeviceType)
                     || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType)
                    )//DLP16HFZ/DLP08HFZ新DLP地暖面板 8HFZ
                {
                    this.Enable = SndBuf[25];
                    this.TemperatureSourceType = SndBuf[26];
                    mySensorInfo.Clear();
                    // Four sensors, four bytes each, starting at 27: enable, subnet, device,
                    // channel. For example, i = 2 reads 31, 32, 33 and 34, and i = 4 reads 39 to
                    // 42.
                    for (int i = 1; i <= 4; i++)
                    {
                        PanelAC.SensorInfo temp = new PanelAC.SensorInfo(this.ProjectStructGuid);
                        temp.ID = (byte)i;
                        temp.Enable = SndBuf[27 + (i - 1) * 4];

                        Byte SubnetID1 = SndBuf[28 + (i - 1) * 4];
                        Byte DeviceID1 = SndBuf[29 + (i - 1) * 4];

                        temp.ChannelID = SndBuf[30 + (i - 1) * 4];
                        // When reading default config, every sensor channel becomes 0xFF, while
                        // enable and address still come from the reply.
                        if (device.isReadDefaultConfig)
                        {
                            temp.ChannelID = 0xFF;
                        }
                        temp.SetSubnetIDAndDeviceIDManual(SubnetID1, DeviceID1);
                        mySensorInfo.Add(temp);
                    }

                    // Offsets 43 to 61 map one-to-one to SaveFHConfig indexes 18 to 36 (offset
                    // minus 25); offset 56 is skipped, matching reserved index 31.
                    this.PIDEnable = SndBuf[43];
                    this.OutputType = SndBuf[44];
                    this.MinPWM = SndBuf[45];
                    this.MaxPWM = SndBuf[46];
                    this.WorkSpeed = SndBuf[47];
                    this.WorkCycle = SndBuf[48];
                    this.ModeChoose = SndBuf[49];
                    this.AlwaysONEnable = SndBuf[50];
                    this.StartTimeH = SndBuf[51];
                    this.StartTimeM = SndBuf[52];
                    this.EndTimeH = SndBuf[53];
                    this.EndTimeM = SndBuf[54];
                    this.ProtectTemperature = SndBuf[55];
                    this.WorkingMode = SndBuf[57];
                    this.HeatingType = SndBuf[58];
                    this.SysCMDEnable = SndBuf[59];
                    this.TempAndModeSysEnable = SndBuf[60];
                    this.Compensation = SndBuf[61];
                    // Enviro replies carry one extra channel selection at 62 to 64 and the low and
                    // high limits at 65 and 66; this replaces the whole channel list with a single
                    // entry whose ID is 1.
                    if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        myFHChannelChoose.Clear();
                        PanelAC.SensorInfo temp = new PanelAC.SensorInfo(this.ProjectStructGuid);
                        temp.ID = 1;
                        Byte SubnetID1 = SndBuf[62];
                        Byte DeviceID1 = SndBuf[63];

                        temp.ChannelID = SndBuf[64];
                        temp.SetSubnetIDAndDeviceIDManual(SubnetID1, DeviceID1);
                        myFHChannelChoose.Add(temp);
                        this.FhLowLimit = SndBuf[65];
                        FhHighLimit = SndBuf[66];
                    }
                    CommonFunction.TimeBetwnNext(10, device);
                }
                // The defaults run after parsing and for any device type whose send succeeded, so
                // they overwrite values just read; fields not listed here, such as OutputType and
                // MinPWM, keep the device values.
                if (device.isReadDefaultConfig)
                {
                    this.Enable = 0x01;
                    this.PIDEnable = 0x01;
                    // The RENVETO floor-heating type gets MaxPWM 4, and every other type gets 100.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDeviceType.Contains(device.DeviceType))
                        this.MaxPWM = 4;
                    else
                        this.MaxPWM = 100;
                    this.WorkSpeed = 4;
                    // The OR of these flags gives 0x1F.
                    this.ModeChoose = 0x03 | 0x04 | 0x08 | 0x10;
                    this.StartTimeH = 8;
                    this.EndTimeH = 17;
                    this.ProtectTemperature = 50;
                    this.WorkingMode = 0x01;
                    this.SysCMDEnable = 0x01;
                    this.TempAndModeSysEnable = 0x7;
                    this.Compensation = 3;
                }
            }
            else
            {
                return false;
            }
            // The flag is reached only when the send succeeded, so a failed read leaves
            // isSaveFHConfig unchanged.
            isSaveFHConfig = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// TemperatureUnit is a parameter rather than a property and is sent only for Enviro
        /// panels, at index 42.
        /// </summary>
        public bool SaveFHConfig(Byte SubnetID, Byte DeviceID, int DeviceType, byte TemperatureUnit, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = null;
            // Same device type gate as ReadFHConfig; for other types nothing is sent, yet the
            // method still clears isSaveFHConfig and returns true.
            if (DLPPanelDeviceTypeList.mintNewDLPFHSetupDeviceType.Contains(DeviceType) ||
                NormalPanelDeviceTypeList.WirelessSimpleFloorHeatingDeviceTypeList.Contains(DeviceType) ||
                NormalPanelDeviceTypeList.minNewOLEDWithHeatDeviceType.Contains(DeviceType)
                || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType)
                )//构建新DLP地暖面板 8HFZ
            {
                // There are 38 bytes for ordinary types and 44 for Enviro; the six extra bytes
                // hold the channel selection, limits, unit and LoopID.
                SndBuf = new byte[38];
                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    SndBuf = new byte[44];

                SndBuf[0] = this.Enable;
                SndBuf[1] = this.TemperatureSourceType;
                // Each sensor takes four bytes starting at 2 + 4 × i. Four sensors fill 2 to 17; a
                // fifth would write 18 to 21, which the lines below then overwrite.
                for (int i = 0; i < this.mySensorInfo.Count; i++)
                {
                    PanelAC.SensorInfo temp = mySensorInfo[i];
                    SndBuf[2 + (4 * i)] = temp.Enable;
                    SndBuf[3 + (4 * i)] = temp.SubnetID;
                    SndBuf[4 + (4 * i)] = temp.DeviceID;
                    SndBuf[5 + (4 * i)] = temp.ChannelID;
                }
                // The order here mirrors reply offsets 43 to 61 in ReadFHConfig, so a read
                // followed by a save sends back the same values.
                SndBuf[18] = this.PIDEnable;
                SndBuf[19] = this.OutputType;
                SndBuf[20] = this.MinPWM;
                SndBuf[21] = this.MaxPWM;
                SndBuf[22] = this.WorkSpeed;
                SndBuf[23] = this.WorkCycle;
                SndBuf[24] = this.ModeChoose;
                SndBuf[25] = this.AlwaysONEnable;
                SndBuf[26] = this.StartTimeH;
                SndBuf[27] = this.StartTimeM;
                SndBuf[28] = this.EndTimeH;
                SndBuf[29] = this.EndTimeM;
                SndBuf[30] = this.ProtectTemperature;
                //index 31 预留字节
                SndBuf[32] = this.WorkingMode;
                SndBuf[33] = this.HeatingType;
                SndBuf[34] = this.SysCMDEnable;
                SndBuf[35] = this.TempAndModeSysEnable;
                SndBuf[36] = this.Compensation;

                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    // With an empty channel list, bytes 37 to 39 stay zero.
                    if (this.myFHChannelChoose.Count > 0)
                    {
                        SndBuf[37] = this.myFHChannelChoose[0].SubnetID;
                        SndBuf[38] = this.myFHChannelChoose[0].DeviceID;
                        SndBuf[39] = this.myFHChannelChoose[0].ChannelID;
                    }
                    SndBuf[40] = this.FhLowLimit;
                    SndBuf[41] = this.FhHighLimit;
                    SndBuf[42] = TemperatureUnit;
                    SndBuf[43] = (byte)LoopID;
                }
                // Opcode 0x194a sends the packed config; success is followed by TimeBetwnNext with
                // 20, and failure returns false before the flag is cleared.
                if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x194a, SubnetID, DeviceID, false, true, true
                        , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
                {
                    CommonFunction.TimeBetwnNext(20, device);
                }
                else
                {
                    return false;
                }
            }
            isSaveFHConfig = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// For Enviro panels the request payload is LoopID; other types send a null buffer. There
        /// is no try/catch, so a reply shorter than 58 bytes throws.
        /// </summary>
        public bool ReadRelayChoose(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = null;
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                SndBuf = new Byte[] { (byte)LoopID };
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x1962, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                myRelayChoose.Clear();
                // Eight relays, four bytes each, from offset 25: i = 1 reads 25 to 28, and i = 8
                // reads 53 to 56. With default config every channel is set to 1.
                for (int i = 1; i <= 8; i++)
                {
                    PanelAC.SensorInfo temp = new PanelAC.SensorInfo(ProjectStructGuid);
                    temp.ID = (byte)i;
                    temp.Enable = SndBuf[25 + (i - 1) * 4];

                    Byte SubnetID1 = SndBuf[26 + (i - 1) * 4];
                    Byte DeviceID1 = SndBuf[27 + (i - 1) * 4];

                    temp.ChannelID = SndBuf[28 + (i - 1) * 4];
                    if (device.isReadDefaultConfig)
                        temp.ChannelID = 0x01;
                    temp.SetSubnetIDAndDeviceIDManual(SubnetID1, DeviceID1);
                    myRelayChoose.Add(temp);
                }
                // Offset 57 follows the last relay entry directly.
                this.RelayChooseBitEnable = SndBuf[57];
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }
            isSaveRelayChoose = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// The write layout is the read layout minus 25: entries at 0 to 31, the bit enable at 32,
        /// and for Enviro panels LoopID at 33.
        /// </summary>
        public bool SaveRelayChoose(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = new byte[33];
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                SndBuf = new byte[34];
                SndBuf[33] = (byte)LoopID;
            }
            // The index is a byte and the buffer holds eight entries, so the list must not hold
            // more than eight, or index 4 × i would pass the end of the buffer.
            for (byte i = 0; i < myRelayChoose.Count; i++)
            {
                SndBuf[4 * i] = myRelayChoose[i].Enable;
                SndBuf[4 * i + 1] = myRelayChoose[i].SubnetID;
                SndBuf[4 * i + 2] = myRelayChoose[i].DeviceID;
                SndBuf[4 * i + 3] = myRelayChoose[i].ChannelID;
            }
            SndBuf[32] = this.RelayChooseBitEnable;
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x1964, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false;
            }
            isSaveRelayChoose = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// This request never carries LoopID, even on Enviro panels, and has no try/catch.
        /// </summary>
        public bool ReadFHChannelChoose(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = null;
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x1966, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                myFHChannelChoose.Clear();
                this.FHChannelChooseMainChannel = SndBuf[25];
                // A main channel above 8 from the device is stored as 0; the property is set twice
                // in that case, so "myFHChannelChoose" is raised twice.
                if (FHChannelChooseMainChannel > 8)
                    FHChannelChooseMainChannel = 0;
                // Eight entries of four bytes start at 26, one byte later than in the relay reply
                // because the main channel takes offset 25: i = 8 reads 54 to 57.
                for (int i = 1; i <= 8; i++)
                {
                    PanelAC.SensorInfo temp = new PanelAC.SensorInfo(ProjectStructGuid);
                    temp.ID = (byte)i;
                    temp.Enable = SndBuf[26 + (i - 1) * 4];

                    Byte SubnetID1 = SndBuf[27 + (i - 1) * 4];
                    Byte DeviceID1 = SndBuf[28 + (i - 1) * 4];

                    temp.ChannelID = SndBuf[29 + (i - 1) * 4];
                    // The clamps run after the default override: channel 0x0B or higher becomes 1,
                    // and any enable value other than 0 or 1 becomes 0.
                    if (device.isReadDefaultConfig)
                        temp.ChannelID = 0x01;
                    if (temp.ChannelID > 10)
                        temp.ChannelID = 1;
                    if (temp.Enable > 1)
                        temp.Enable = 0;
                    temp.SetSubnetIDAndDeviceIDManual(SubnetID1, DeviceID1);
                    myFHChannelChoose.Add(temp);
                }
                // With default config, main channel 1 and entry 1 are enabled. The entry always
                // exists because the loop above adds IDs 1 to 8.
                if (device.isReadDefaultConfig)
                {
                    FHChannelChooseMainChannel = 1;
                    myFHChannelChoose.Where(p => p.ID == 1).FirstOrDefault().Enable = 1;
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }
            isSaveFHChannelChoose = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// Byte 0 is the main channel, and entry i takes bytes 4 × i + 1 to 4 × i + 4, so eight
        /// entries end at index 32; no LoopID is added for any type.
        /// </summary>
        public bool SaveFHChannelChoose(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = new byte[33];
            SndBuf[0] = this.FHChannelChooseMainChannel;
            // If ReadFHConfig last filled the list on an Enviro panel, it holds only one entry,
            // and bytes 5 to 32 stay zero.
            for (int i = 0; i < myFHChannelChoose.Count; i++)
            {
                SndBuf[4 * i + 1] = myFHChannelChoose[i].Enable;
                SndBuf[4 * i + 2] = myFHChannelChoose[i].SubnetID;
                SndBuf[4 * i + 3] = myFHChannelChoose[i].DeviceID;
                SndBuf[4 * i + 4] = myFHChannelChoose[i].ChannelID;
            }
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x1968, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false;
            }
            isSaveFHChannelChoose = false;
            SndBuf = null;
            return true;
        }

        /// <summary>
        /// Reads 16 targets, one request each; the list is cleared first, and each added target
        /// raises "Add Target".
        /// </summary>
        public bool ReadFHAdvTarget(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            ProjectStruct project = CsConst.myProjectList.Where(p => p.ProjectGuid == this.ProjectStructGuid).FirstOrDefault();
            myFHAdvTarget.Clear();
            // IDs 0x64 to 0x73 are 100 to 115. The loop variable is a byte, so the bound 0x73 ends
            // it at 0x74 without wrapping.
            for (Byte i = 0x64; i <= 0x73; i++)//100-115 控制目标
            {
                byte[] SndBuf = new byte[1];
                SndBuf[0] = i;
                // Enviro panels add LoopID as a second request byte after the target ID.
                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    SndBuf = new byte[2];
                    SndBuf[0] = i;
                    SndBuf[1] = (byte)LoopID;
                }
                // The two extra arguments, true and the target ID, are passed only by this read.
                if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x195A, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device, true, i))
                {
                    ControlTargets aControlTarget = new ControlTargets(DeviceGuid, FunctionGuid);
                    aControlTarget.ID = i;
                    // Each reply holds type at 27, subnet and device at 28 and 29, and four
                    // parameters at 30 to 33.
                    aControlTarget.Type = SndBuf[27];
                    aControlTarget.SetSubnetIDAndDeviceID(SndBuf[28], SndBuf[29], device);
                    aControlTarget.Param1 = SndBuf[30];
                    aControlTarget.Param2 = SndBuf[31];
                    aControlTarget.Param3 = SndBuf[32];
                    aControlTarget.Param4 = SndBuf[33];
                    // The existing comment gives the reason; every target read here starts
                    // unmarked for saving.
                    aControlTarget.isSaveTargets = false;//读设备初始化为FALSE,因为不用保存，实际的保存设备状态在当前状态中.保存为TRUE时，发现右键菜单没有FUNCTION GUID
                    myFHAdvTarget.Add(aControlTarget);
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    // The first failed target ends the read with false, and targets already added
                    // stay in the list.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Opcode 0x196c returns the live state; the replacement buffer for Enviro panels has the
        /// same single LoopID byte as the default one.
        /// </summary>
        public bool ReadCurrentStatus(Byte SubnetID, Byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] SndBuf = new byte[] { (byte)LoopID };
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                SndBuf = new Byte[] { (byte)LoopID };
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x196c, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                // The reply starts at offset 26 with the current temperature, then switch, mode
                // and the four mode temperatures at 27 to 32.
                this.CurrentTemperature = SndBuf[26];
                this.FHStatusSwitch = SndBuf[27];
                this.FHStatusMode = SndBuf[28];
                this.FHStatusNormalTemperature = SndBuf[29];
                this.FHStatusDayTemperature = SndBuf[30];
                this.FHStatusNightTemperature = SndBuf[31];
                this.FHStatusAwayTemperature = SndBuf[32];
                // Default config overrides mode and the four set temperatures, but keeps the
                // switch and current temperature from the device.
                if (device.isReadDefaultConfig)
                {
                    this.FHStatusMode = 3;
                    this.FHStatusNormalTemperature = 30;
                    this.FHStatusDayTemperature = 28;
                    this.FHStatusNightTemperature = 28;
                    this.FHStatusAwayTemperature = 25;
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }
            isSaveFHStatus = false;
            SndBuf = null;
            return true;
        }
        /// <summary>
        /// Toggles a live channel test on the device and shows the new state in the grid cell. The
        /// send result is ignored, and there is no wait or save flag.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            byte[] SndBuf = new byte[5];
            SndBuf[0] = 0x14;
            // Only the values 0 and 1 toggle. Any other TestStatus value is sent unchanged and the
            // cell is not updated.
            if (TestStatus == 0)
            {
                TestStatus = 1;
                cell.Value = Resources.ON;
            }
            else if (TestStatus == 1)
            {
                TestStatus = 0;
                cell.Value = Resources.OFF;
            }
            // The five-byte payload is 0x14, the new test status, the main channel, then two zero
            // bytes.
            SndBuf[1] = TestStatus;
            SndBuf[2] = this.FHChannelChooseMainChannel;
            // All the boolean arguments are false here, and the address comes from the passed
            // device instead of separate parameters.
            HDLUDP.AddBufToSndList(ref SndBuf, 0xe3d8, temp.SubnetID, temp.DeviceID,
                false, false, false, false, temp.DeviceIP, temp);
        }
        /// <summary>
        /// Writes the status block through opcode 0x196e; unlike the other writes, this one also
        /// needs the temperature unit as its first byte.
        /// </summary>
        public bool SaveCurrentStatus(Byte SubnetID, Byte DeviceID, int DeviceType, Byte TemperatureUnit, string DeviceIP, DeviceBasic device)
        {
            // The eighth byte is HeatingType for ordinary panels. The buffer below keeps the first
            // seven bytes but puts LoopID eighth for Enviro panels.
            byte[] SndBuf = new byte[] { TemperatureUnit, FHStatusSwitch, FHStatusMode
                                    , FHStatusNormalTemperature, FHStatusDayTemperature, FHStatusNightTemperature, FHStatusAwayTemperature
                                    ,this.HeatingType};
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                SndBuf = new byte[] { TemperatureUnit, FHStatusSwitch, FHStatusMode
                                    , FHStatusNormalTemperature, FHStatusDayTemperature, FHStatusNightTemperature, FHStatusAwayTemperature
                                    ,(byte)LoopID};//第八位赋逻辑路数
            // On success this waits with TimeBetwnNext(20) and clears isSaveFHStatus; on failure
            // it returns false and leaves the flag set.
            if (HDLUDP.AddBufToSndList(ref SndBuf, (int)0x196e, SubnetID, DeviceID, false, true, true
                    , CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false;
            }
            isSaveFHStatus = false;
            SndBuf = null;
            return true;
        }
    }
}
