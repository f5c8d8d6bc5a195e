using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 暖通（HVAC）模块的功能：空调部分继承ACCommon，另有主从机、DS18B20温度源、压缩机延时、制冷模式、
    /// 加热保护、保护间隔、继电器状态和特殊型号的制冷/制热逻辑、风机电压等
    /// </summary>
    [Serializable]
    public class HVACFunction : ACCommon
    {
        #region 操作码
        // 第一次提交的代码里没有这些操作码，下面的值是本项目自定的（读X，写X+2）
        private const int ReadRelayStatus_OPCODE = 0x2130;        // 写为DeviceGenericOperationCode.enumSetRelayTestStatus
        private const int ReadCompressorDelay_OPCODE = 0x1A04;
        private const int SaveCompressorDelay_OPCODE = 0x1A06;
        private const int ReadCoolMode_OPCODE = 0x1A08;
        private const int SaveCoolMode_OPCODE = 0x1A0A;
        private const int ReadCoolModeRelayRestore_OPCODE = 0x1A0C;
        private const int SaveCoolModeRelayRestore_OPCODE = 0x1A0E;
        private const int ReadHeatProtection_OPCODE = 0x1A10;
        private const int SaveHeatProtection_OPCODE = 0x1A12;
        private const int ReadHostFunction_OPCODE = 0x1A14;
        private const int SaveHostFunction_OPCODE = 0x1A16;
        private const int ReadProtectionInterval_OPCODE = 0x1A18;
        private const int SaveProtectionInterval_OPCODE = 0x1A1A;
        private const int ReadOperationComplexMode_OPCODE = 0x1A1C;
        private const int SaveOperationComplexMode_OPCODE = 0x1A1E;
        #endregion

        #region 嵌套类
        /// <summary>
        /// 特殊型号的制冷/制热温度逻辑的一段：温度、时间、三个开关、风机电压
        /// </summary>
        [Serializable]
        public class SpecialHVACTemperatureLogic
        {
            public byte ID { get; set; }
            public byte Temperature { get; set; }
            public int Time { get; set; }
            public byte Switch1 { get; set; }
            public byte Switch2 { get; set; }
            public byte Switch3 { get; set; }
            public byte Voltage { get; set; }
        }

        /// <summary>
        /// 主从机设置：是否主机、主机通道、主机地址、从机使能和从机列表
        /// </summary>
        [Serializable]
        public class HVACHostInfo : INotifyPropertyChanged
        {
            private byte _Enable;
            private byte _HostChannel;
            private byte _HostSubnetID;
            private byte _HostDeviceID;
            private byte _SlaveEnable;
            public ObservableCollection<PanelAC.SensorInfo> mySlaveList = new ObservableCollection<PanelAC.SensorInfo>();

            public HVACHostInfo()
            {
                mySlaveList.CollectionChanged += (s, e) => NotifyPropertyChanged("mySlaveList");
            }

            public byte Enable { get { return _Enable; } set { _Enable = value; NotifyPropertyChanged("Enable"); } }
            public byte HostChannel { get { return _HostChannel; } set { _HostChannel = value; NotifyPropertyChanged("HostChannel"); } }
            public byte HostSubnetID { get { return _HostSubnetID; } set { _HostSubnetID = value; NotifyPropertyChanged("HostSubnetID"); } }
            public byte HostDeviceID { get { return _HostDeviceID; } set { _HostDeviceID = value; NotifyPropertyChanged("HostDeviceID"); } }
            public byte SlaveEnable { get { return _SlaveEnable; } set { _SlaveEnable = value; NotifyPropertyChanged("SlaveEnable"); } }

            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 两路DS18B20温度源：操作方式、每路的使能、探头号、温度补偿、来源地址和通道
        /// </summary>
        [Serializable]
        public class HVACDS18B20Info : INotifyPropertyChanged
        {
            private byte _OperationType;
            private byte _SourceEnable1;
            private byte _SourceEnable2;
            private byte _DS18B20ID1;
            private byte _DS18B20ID2;
            private byte _TemperaturCompensation1;
            private byte _TemperaturCompensation2;
            private byte _ChannelID1;
            private byte _ChannelID2;
            [JsonProperty]
            private byte _SubnetID1;
            [JsonProperty]
            private byte _DeviceID1;
            [JsonProperty]
            private byte _SubnetID2;
            [JsonProperty]
            private byte _DeviceID2;

            public byte OperationType { get { return _OperationType; } set { _OperationType = value; NotifyPropertyChanged("OperationType"); } }
            public byte SourceEnable1 { get { return _SourceEnable1; } set { _SourceEnable1 = value; NotifyPropertyChanged("SourceEnable1"); } }
            public byte SourceEnable2 { get { return _SourceEnable2; } set { _SourceEnable2 = value; NotifyPropertyChanged("SourceEnable2"); } }
            public byte DS18B20ID1 { get { return _DS18B20ID1; } set { _DS18B20ID1 = value; NotifyPropertyChanged("DS18B20ID1"); } }
            public byte DS18B20ID2 { get { return _DS18B20ID2; } set { _DS18B20ID2 = value; NotifyPropertyChanged("DS18B20ID2"); } }
            public byte TemperaturCompensation1 { get { return _TemperaturCompensation1; } set { _TemperaturCompensation1 = value; NotifyPropertyChanged("TemperaturCompensation1"); } }
            public byte TemperaturCompensation2 { get { return _TemperaturCompensation2; } set { _TemperaturCompensation2 = value; NotifyPropertyChanged("TemperaturCompensation2"); } }
            public byte ChannelID1 { get { return _ChannelID1; } set { _ChannelID1 = value; NotifyPropertyChanged("ChannelID1"); } }
            public byte ChannelID2 { get { return _ChannelID2; } set { _ChannelID2 = value; NotifyPropertyChanged("ChannelID2"); } }

            [JsonIgnore]
            public byte SubnetID1 { get { return _SubnetID1; } }
            [JsonIgnore]
            public byte DeviceID1 { get { return _DeviceID1; } }
            [JsonIgnore]
            public byte SubnetID2 { get { return _SubnetID2; } }
            [JsonIgnore]
            public byte DeviceID2 { get { return _DeviceID2; } }

            /// <summary>
            /// 手动设置第一路温度来源的子网号和设备号
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual1(byte sub, byte dev)
            {
                _SubnetID1 = sub;
                _DeviceID1 = dev;
                NotifyPropertyChanged("Source1");
            }

            /// <summary>
            /// 手动设置第二路温度来源的子网号和设备号
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual2(byte sub, byte dev)
            {
                _SubnetID2 = sub;
                _DeviceID2 = dev;
                NotifyPropertyChanged("Source2");
            }

            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public HVACHostInfo myHVACHostInfo = new HVACHostInfo();
        public HVACDS18B20Info myHVACDS18B20Info = new HVACDS18B20Info();
        public ObservableCollection<SpecialHVACTemperatureLogic> CoolingLogic = new ObservableCollection<SpecialHVACTemperatureLogic>();
        public ObservableCollection<SpecialHVACTemperatureLogic> HeatingLogic = new ObservableCollection<SpecialHVACTemperatureLogic>();
        public ObservableCollection<int> SpecialCompressONOFFDelay = new ObservableCollection<int>();
        public ObservableCollection<int> SpecialPMWOutput = new ObservableCollection<int>();
        public ObservableCollection<int> SpecialRelayDelay = new ObservableCollection<int>();
        public ObservableCollection<byte> FanVoltageList = new ObservableCollection<byte>();
        public IList<byte> SpecialSlaveEnableChoose = new ObservableCollection<byte>();
        /// <summary>
        /// 三个继电器的测试状态
        /// </summary>
        public byte[] RelayTestStatus = new byte[3];

        /// <summary>
        /// 压缩机开、关延时
        /// </summary>
        public ObservableCollection<byte> CompressorDelay = new ObservableCollection<byte>();
        /// <summary>
        /// 复合工作模式设置（设备回复的全部字节，原样写回）
        /// </summary>
        public ObservableCollection<byte> OperationComplexModeConfig = new ObservableCollection<byte>();

        private byte _CoolMode;
        private byte _RelayRestore;
        private byte _HeatProtectionEnable;
        private byte _HeatProtectionTemperature;
        private int _ProtectionInterval;
        [JsonProperty]
        private bool _isSaveCompressorDelay;
        [JsonProperty]
        private bool _isSaveCoolMode;
        [JsonProperty]
        private bool _isSaveRelayRestore;
        [JsonProperty]
        private bool _isSaveHeatProtection;
        [JsonProperty]
        private bool _isSaveProtectionInterval;
        [JsonProperty]
        private bool _isSaveOperationComplexMode;

        public int CoolingONKeepTime { get; set; }
        public int CoolingOFFKeepTime { get; set; }
        public int SpecialFanProtectDelay { get; set; }

        /// <summary>
        /// 制冷方式
        /// </summary>
        public byte CoolMode
        {
            get { return _CoolMode; }
            set { _CoolMode = value; _isSaveCoolMode = true; NotifyPropertyChanged(_CoolMode, "CoolMode"); }
        }

        /// <summary>
        /// 上电后继电器恢复方式
        /// </summary>
        public byte RelayRestore
        {
            get { return _RelayRestore; }
            set { _RelayRestore = value; _isSaveRelayRestore = true; NotifyPropertyChanged(_RelayRestore, "RelayRestore"); }
        }

        /// <summary>
        /// 加热保护使能
        /// </summary>
        public byte HeatProtectionEnable
        {
            get { return _HeatProtectionEnable; }
            set { _HeatProtectionEnable = value; _isSaveHeatProtection = true; NotifyPropertyChanged(_HeatProtectionEnable, "HeatProtection"); }
        }

        /// <summary>
        /// 加热保护温度
        /// </summary>
        public byte HeatProtectionTemperature
        {
            get { return _HeatProtectionTemperature; }
            set { _HeatProtectionTemperature = value; _isSaveHeatProtection = true; NotifyPropertyChanged(_HeatProtectionTemperature, "HeatProtection"); }
        }

        /// <summary>
        /// 保护间隔（高字节在前的16位值）
        /// </summary>
        public int ProtectionInterval
        {
            get { return _ProtectionInterval; }
            set { _ProtectionInterval = value; _isSaveProtectionInterval = true; NotifyPropertyChanged(_ProtectionInterval, "ProtectionInterval"); }
        }

        #region 是否需要保存
        private bool _isHaveSpecialCompressONOFFDelay = true;
        public bool isHaveSpecialCompressONOFFDelay { get { return _isHaveSpecialCompressONOFFDelay; } set { _isHaveSpecialCompressONOFFDelay = value; } }
        public bool isSaveCoolingKeepTime { get; set; }
        public bool isSaveCoolingLogic { get; set; }
        public bool isSaveFanVoltage { get; set; }
        public bool isSaveHVACDS18B20Info { get; set; }
        public bool isSaveHVACHostInfo { get; set; }
        public bool isSaveHeatingLogic { get; set; }
        public bool isSaveRelayTestStatus { get; set; }
        public bool isSaveSpecialCompressONOFFDelay { get; set; }
        public bool isSaveSpecialFanProtectDelay { get; set; }
        public bool isSaveSpecialPMWOutput { get; set; }
        public bool isSaveSpecialRelayDelay { get; set; }
        public bool isSaveSpecialSlaveEnableChoose { get; set; }
        #endregion

        public HVACFunction()
        {
            SetEvent();
        }

        public HVACFunction(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.HVAC;
            SetEvent();
        }

        private void SetEvent()
        {
            myHVACHostInfo.PropertyChanged += (s, e) => { isSaveHVACHostInfo = true; NotifyPropertyChanged(s, "myHVACHostInfo_" + e.PropertyName); };
            myHVACDS18B20Info.PropertyChanged += (s, e) => { isSaveHVACDS18B20Info = true; NotifyPropertyChanged(s, "myHVACDS18B20Info_" + e.PropertyName); };
            CompressorDelay.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Replace) _isSaveCompressorDelay = true; };
            OperationComplexModeConfig.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Replace) _isSaveOperationComplexMode = true; };
        }

        private static bool isWireless(DeviceBasic dev)
        {
            return CsConst.minAllWirelessDeviceType.Contains(dev.DeviceType);
        }

        /// <summary>
        /// 发一条不带参数的读命令，成功时返回回复帧
        /// </summary>
        private static byte[] ReadBuffer(int opcode, DeviceBasic dev)
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, opcode, dev.SubnetID, dev.DeviceID, false, true, true, isWireless(dev), dev.DeviceIP, dev))
            {
                CommonFunction.TimeBetwnNext(10, dev);
                return buf;
            }
            return null;
        }

        /// <summary>
        /// 发一条写命令
        /// </summary>
        private static bool SaveBuffer(byte[] buf, int opcode, DeviceBasic dev)
        {
            if (HDLUDP.AddBufToSndList(ref buf, opcode, dev.SubnetID, dev.DeviceID, false, true, true, isWireless(dev), dev.DeviceIP, dev))
            {
                CommonFunction.TimeBetwnNext(20, dev);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 直接读取设备的继电器状态
        /// </summary>
        public bool ReadHVACRelayStatus(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadRelayStatus_OPCODE, dev);
            if (buf == null) return false;
            for (int i = 0; i < 3; i++) RelayTestStatus[i] = buf[25 + i];
            isSaveRelayTestStatus = false;
            return true;
        }

        public bool ReadHVACCompressorDelay(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadCompressorDelay_OPCODE, dev);
            if (buf == null) return false;
            CompressorDelay.Clear();
            CompressorDelay.Add(buf[25]);
            CompressorDelay.Add(buf[26]);
            _isSaveCompressorDelay = false;
            return true;
        }

        public bool SaveHVACCompressorDelay(byte PageIndex, DeviceBasic dev)
        {
            if ((PageIndex != 0 && !_isSaveCompressorDelay) || CompressorDelay.Count < 2) return true;
            if (!SaveBuffer(new byte[] { CompressorDelay[0], CompressorDelay[1] }, SaveCompressorDelay_OPCODE, dev)) return false;
            _isSaveCompressorDelay = false;
            return true;
        }

        public bool ReadHVACCoolMode(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadCoolMode_OPCODE, dev);
            if (buf == null) return false;
            CoolMode = buf[25];
            _isSaveCoolMode = false;
            return true;
        }

        public bool SaveHVACCoolMode(byte PageIndex, DeviceBasic dev)
        {
            if (PageIndex != 0 && !_isSaveCoolMode) return true;
            if (!SaveBuffer(new byte[] { CoolMode }, SaveCoolMode_OPCODE, dev)) return false;
            _isSaveCoolMode = false;
            return true;
        }

        public bool ReadHVACCoolModeRealyRestore(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadCoolModeRelayRestore_OPCODE, dev);
            if (buf == null) return false;
            RelayRestore = buf[25];
            _isSaveRelayRestore = false;
            return true;
        }

        public bool SaveHVACCoolModeRealyRestore(byte PageIndex, DeviceBasic dev)
        {
            if (PageIndex != 0 && !_isSaveRelayRestore) return true;
            if (!SaveBuffer(new byte[] { RelayRestore }, SaveCoolModeRelayRestore_OPCODE, dev)) return false;
            _isSaveRelayRestore = false;
            return true;
        }

        public bool ReadHVACHeatProtection(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadHeatProtection_OPCODE, dev);
            if (buf == null) return false;
            HeatProtectionEnable = buf[25];
            HeatProtectionTemperature = buf[26];
            _isSaveHeatProtection = false;
            return true;
        }

        public bool SaveHVACHeatProtection(byte PageIndex, DeviceBasic dev)
        {
            if (PageIndex != 0 && !_isSaveHeatProtection) return true;
            if (!SaveBuffer(new byte[] { HeatProtectionEnable, HeatProtectionTemperature }, SaveHeatProtection_OPCODE, dev)) return false;
            _isSaveHeatProtection = false;
            return true;
        }

        public bool ReadHVACProtectionInterval(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadProtectionInterval_OPCODE, dev);
            if (buf == null) return false;
            ProtectionInterval = buf[25] * 256 + buf[26];
            _isSaveProtectionInterval = false;
            return true;
        }

        public bool SaveHVACProtectionInterval(byte PageIndex, DeviceBasic dev)
        {
            if (PageIndex != 0 && !_isSaveProtectionInterval) return true;
            if (!SaveBuffer(new byte[] { (byte)(ProtectionInterval / 256), (byte)(ProtectionInterval % 256) }, SaveProtectionInterval_OPCODE, dev)) return false;
            _isSaveProtectionInterval = false;
            return true;
        }

        /// <summary>
        /// 读取主从机：是否主机、主机子网号、主机设备号、主机通道、从机使能
        /// </summary>
        public bool ReadHVACHostFunction(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadHostFunction_OPCODE, dev);
            if (buf == null) return false;
            myHVACHostInfo.Enable = buf[25];
            myHVACHostInfo.HostSubnetID = buf[26];
            myHVACHostInfo.HostDeviceID = buf[27];
            myHVACHostInfo.HostChannel = buf[28];
            myHVACHostInfo.SlaveEnable = buf[29];
            isSaveHVACHostInfo = false;
            return true;
        }

        public bool SaveHVACHostFunction(byte PageIndex, DeviceBasic dev)
        {
            if (PageIndex != 0 && !isSaveHVACHostInfo) return true;
            byte[] buf = new byte[] { myHVACHostInfo.Enable, myHVACHostInfo.HostSubnetID, myHVACHostInfo.HostDeviceID,
                myHVACHostInfo.HostChannel, myHVACHostInfo.SlaveEnable };
            if (!SaveBuffer(buf, SaveHostFunction_OPCODE, dev)) return false;
            isSaveHVACHostInfo = false;
            return true;
        }

        /// <summary>
        /// 读取复合工作模式设置
        /// </summary>
        public bool ReadyHVACOperationComplexModeConfig(DeviceBasic dev)
        {
            byte[] buf = ReadBuffer(ReadOperationComplexMode_OPCODE, dev);
            if (buf == null) return false;
            OperationComplexModeConfig.Clear();
            for (int i = 0; i < buf[16] - 11; i++) OperationComplexModeConfig.Add(buf[25 + i]);
            _isSaveOperationComplexMode = false;
            return true;
        }

        public bool SaveHVACOperationComplexModeConfig(byte PageIndex, DeviceBasic dev)
        {
            if ((PageIndex != 0 && !_isSaveOperationComplexMode) || OperationComplexModeConfig.Count == 0) return true;
            if (!SaveBuffer(OperationComplexModeConfig.ToArray(), SaveOperationComplexMode_OPCODE, dev)) return false;
            _isSaveOperationComplexMode = false;
            return true;
        }
    }
}
