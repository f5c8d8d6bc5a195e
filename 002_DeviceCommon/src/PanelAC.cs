/*
 * Holds the air-conditioner settings of one panel loop and moves them to and from the device as
 * byte frames sent through HDLUDP.AddBufToSndList, reading each reply back from the same ref
 * buffer. Each Read method parses reply bytes into properties and collections and clears the
 * matching isSave flag. Each Save method packs the current values into a buffer and clears the
 * flag only when the send succeeds. Addresses of the bound host, sensors and slave units stay tied
 * to device Guids by lookups in the CsConst.myProjectList entry for the owner's project.
 * Collection handlers wired by the constructors forward item changes as NotifyPropertyChanged
 * names.
 */
using System;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// Derives from ACCommon, which supplies the members used below such as LoopID, DeviceGuid,
    /// FunctionGuid, ProjectStructGuid, Name, SwingEnable, PowerSaveEnable, FanSpeedChoose,
    /// ModeChoose, TeamperatureRange and the NotifyPropertyChanged overloads; LoopID is written
    /// into requests for the newer panel types.
    /// </summary>
    [Serializable]
    public class PanelAC : ACCommon
    {
        /// <summary>
        /// Used when no Guid is at hand, including by JsonConvert when Clone rebuilds an object.
        /// Field initializers have already created the five collections, so SetEvent can subscribe
        /// to them. Unlike the Guid constructor, it leaves Type untouched.
        /// </summary>
        public PanelAC()
        {
            SetEvent();
        }

        /// <summary>
        /// Passes the Guid to ACCommon and marks the function as CommonEnum.FunctionList.ACPanel
        /// before wiring the collection handlers.
        /// </summary>
        public PanelAC(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.ACPanel;
            SetEvent();
        }

        /// <summary>
        /// Wires one handler per collection. Item-level PropertyChanged subscriptions are added
        /// later by those handlers as items arrive, and every collection starts empty, so every
        /// item added afterwards is covered. Each constructor calls this once; a second call would
        /// subscribe each handler twice and double every notification.
        /// </summary>
        private void SetEvent()
        {
            mySensorInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SensorInfo_CollectionChanged);
            ACDefaultSetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ACDefaultSetting_CollectionChanged);
            ACSlaveInfoList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ACSlaveInfoList_CollectionChanged);
            ACSynchronousList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ACSynchronousList_CollectionChanged);
            myIRAClist.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyIRAClist_CollectionChanged);
        }

        /// <summary>
        /// On an Add, subscribes each new ControlTargets entry so its property changes are
        /// forwarded, then raises one "Read Device Config" notification for that Add. ReadInfrared
        /// adds targets one at a time, so reading 31 new targets raises 31 notifications. Remove,
        /// Replace, Move and Reset raise nothing here and leave earlier subscriptions in place;
        /// null or differently typed items are skipped.
        /// </summary>
        private void MyIRAClist_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is ControlTargets)
                    {
                        (item as ControlTargets).PropertyChanged +=new PropertyChangedEventHandler(MyIRAClist_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null,"Read Device Config");
            }
        }

        /// <summary>
        /// Forwards every property change of an IR target under the fixed name "myIRAClist", with
        /// the target as sender. The original property name is dropped, so a listener can tell
        /// which target changed only from the sender.
        /// </summary>
        private void MyIRAClist_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myIRAClist");
        }

        /// <summary>
        /// Same Add-only subscription pattern, for synchronous-list entries. ReadACSysnchronousList
        /// adds eight entries after its Clear, so a successful read raises eight "Read Device
        /// Config" notifications and the Reset from Clear raises none.
        /// </summary>
        private void ACSynchronousList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is ACSlaveInfo)
                    {
                        (item as ACSlaveInfo).PropertyChanged += new PropertyChangedEventHandler(ACSynchronousList_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null,"Read Device Config");
            }
        }

        /// <summary>
        /// Prefixes the entry's property name: a SubnetID change is forwarded as
        /// "ACSynchronousList_SubnetID", and an Enable change, which ACSlaveInfo reports as
        /// "_Enable", arrives as "ACSynchronousList__Enable".
        /// </summary>
        void ACSynchronousList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "ACSynchronousList_" + e.PropertyName);
        }

        /// <summary>
        /// Add-only subscription for the additional-unit list. ReadPanelSlaveList adds one entry
        /// after each successful request, so each of its eight round trips raises its own "Read
        /// Device Config" notification.
        /// </summary>
        private void ACSlaveInfoList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is ACSlaveInfo)
                    {
                        (item as ACSlaveInfo).PropertyChanged += new PropertyChangedEventHandler(ACSlaveInfoList_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null,"Read Device Config");
            }
        }

        /// <summary>
        /// Forwards with the "ACSlaveInfoList_" prefix. ACSlaveInfo raises an empty name from
        /// DeviceGuid and isSavePanelSlaveList, which arrives here as the bare prefix
        /// "ACSlaveInfoList_".
        /// </summary>
        void ACSlaveInfoList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "ACSlaveInfoList_" + e.PropertyName);
        }


        /// <summary>
        /// ACDefaultSetting holds plain bytes, so there are no item subscriptions. Add, Replace and
        /// Reset raise "ACDefaultSetting" while Remove and Move raise nothing; the Clear plus eight
        /// Adds in ReadACDefaultSetting therefore produce nine notifications.
        /// </summary>
        private void ACDefaultSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged(null, "ACDefaultSetting");
            }
        }

        /// <summary>
        /// Add-only subscription for sensor entries. ReadACSensorInfo adds eight and
        /// ReadDLPACPageSettings adds two, each Add raising "Read Device Config". A sensor's own
        /// setters run before it is added, so those earlier changes reach no PanelAC handler.
        /// </summary>
        private void SensorInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SensorInfo)
                    {
                        (item as SensorInfo).PropertyChanged += new PropertyChangedEventHandler(SensorInfo_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null,"Read Device Config");
            }
        }

        /// <summary>
        /// A sensor change is reported under two names, "mySensorInfo" and "EnviroACSeting",
        /// matching the two save paths that pack sensor blocks: SaveACSensorInfo and
        /// SaveDLPACPageSettings.
        /// </summary>
        void SensorInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySensorInfo");
            NotifyPropertyChanged(sender, "EnviroACSeting");
        }
        
        /// <summary>
        /// 显示图标顺序
        /// </summary>
        public byte IconID { get; set; }

        /// <summary>
        /// 运程自定义控制分页码
        /// </summary>
        public byte PageID { get; set; }

        /// <summary>
        /// 控制面板是否根据地址显示或隐藏功能
        /// </summary>
        public bool isShowMode { get; set; }

        /// <summary>
        /// The isSave flags mark setting groups with pending changes; the Read and Save methods set
        /// them back to false after a successful exchange. [JsonProperty] makes Newtonsoft.Json
        /// include this private field, so Clone carries the flag over.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMode = false;
        /// <summary>
        /// 是否需要保存“模式选项”
        /// </summary>
        public bool isSaveMode
        {
            get
            {
                return _isSaveMode;
            }
            set
            {
                _isSaveMode = value;
                NotifyPropertyChanged(_isSaveMode);
            }
        }

        [JsonProperty]
        private bool _isSaveFan = false;
        /// <summary>
        /// 是否需要保存“风量选项”
        /// </summary>
        public bool isSaveFan
        {
            get
            {
                return _isSaveFan;
            }
            set
            {
                _isSaveFan = value;
                NotifyPropertyChanged(_isSaveFan);
            }
        }

        [JsonProperty]
        private bool _isSaveOperationType = false;
        /// <summary>
        /// 是否需要保存“控制方式”
        /// </summary>
        public bool isSaveOperationType
        {
            get
            {
                return _isSaveOperationType;
            }
            set
            {
                _isSaveOperationType = value;
                NotifyPropertyChanged(_isSaveOperationType);
            }
        }

        private byte _OperationType;
        /// <summary>
        /// 控制方式
        /// </summary>
        public byte OperationType
        {
            get
            {
                return _OperationType;
            }
            set
            {
                _OperationType = value;
                NotifyPropertyChanged(_OperationType, "OperationType");
            }
        }

        [JsonProperty]
        private bool _isSaveEnenergy = false;
        /// <summary>
        /// 是否需要节能选项
        /// </summary>
        public bool isSaveEnenergy
        {
            get
            {
                return _isSaveEnenergy;
            }
            set
            {
                _isSaveEnenergy = value;
                NotifyPropertyChanged(_isSaveEnenergy);
            }
        }

        [JsonProperty]
        private byte _ShowTemperatrueEnable;
        /// <summary>
        /// 同面板的显示温度选择
        /// </summary>
        public byte ShowTemperatrueEnable
        {
            get
            {
                return _ShowTemperatrueEnable;
            }
            set
            {
                _ShowTemperatrueEnable = value;
                NotifyPropertyChanged(_ShowTemperatrueEnable, "ShowTemperatrueEnable");
            }
        }

        [JsonProperty]
        private bool _isSaveShowTemperatrueEnable = false;
        /// <summary>
        /// 是否需要保存“同面板显示温度”
        /// </summary>
        public bool isSaveShowTemperatrueEnable
        {
            get
            {
                return _isSaveShowTemperatrueEnable;
            }
            set
            {
                _isSaveShowTemperatrueEnable = value;
                NotifyPropertyChanged(_isSaveShowTemperatrueEnable);
            }
        }

        /// <summary>
        /// Written by SaveHVACInfo and SaveDLPACPageSettings, which is why the setter raises both
        /// "HVACInfo" and "EnviroACSeting". Values above 1 are folded to 0, so a reply byte of 2
        /// from ReadHVACInfo or ReadDLPACPageSettings is stored as 0.
        /// </summary>
        private byte _Enable;
        /// <summary>
        /// 是否启用环境控制
        /// </summary>
        public byte Enable
        {
            get
            {
                return _Enable;
            }
            set
            {
                _Enable = value;
                if (_Enable > 1)
                    _Enable = 0;
                NotifyPropertyChanged(_Enable, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        [JsonProperty]
        private Guid _HVACDeviceGuid = Guid.Empty;
        /// <summary>
        /// 环境空调主机的Guid
        /// </summary>
        public Guid HVACDeviceGuid
        {
            get
            {
                return _HVACDeviceGuid;
            }
            // Stores the Guid and, when it is non-empty and a device with that Guid exists in the
            // project whose ProjectGuid equals ProjectStructGuid, copies that device's SubnetID
            // and DeviceID into the backing fields. It writes the fields rather than the
            // HVACSubnetID and HVACDevID setters, so those setters, which assign this property, do
            // not call back into each other. When nothing matches, the stored address bytes stay
            // as they were.
            set
            {
                _HVACDeviceGuid = value;
                if (_HVACDeviceGuid != Guid.Empty)
                {
                    // After a positive Count, the FirstOrDefault calls below find an element, so
                    // the project and device are not null as long as the lists do not change in
                    // between.
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _HVACDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _HVACDeviceGuid).FirstOrDefault();
                            _HVACSubnetID = device.SubnetID;
                            _HVACDevID = device.DeviceID;
                        }
                    }
                }
                // Both notifications are raised even when the Guid did not change or did not
                // resolve to a device.
                NotifyPropertyChanged(HVACDeviceGuid, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// 清除绑定的环境控制主机
        /// </summary>
        public void SetHVACDeviceGuidEmpty()
        {
            // Zeroes the address bytes first, then assigns Guid.Empty through the property so the
            // usual notifications fire; the empty Guid skips the lookup, so both bytes remain 0.
            _HVACSubnetID = 0;
            _HVACDevID = 0;
            HVACDeviceGuid = Guid.Empty;
        }

        [JsonProperty]
        private byte _HVACSubnetID;
        /// <summary>
        /// 环境控制主机网段地址，用于订阅或查询用
        /// </summary>
        public byte HVACSubnetID
        {
            // Prefers the live address: while a Guid is bound and that device is in the project,
            // this returns the device's current SubnetID, so renumbering the device in the project
            // changes what SaveDLPACPageSettings sends. Otherwise it returns the stored byte, for
            // example a reply address that matched no project device.
            get
            {
                if (HVACDeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == HVACDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == HVACDeviceGuid).FirstOrDefault();
                            return device.SubnetID;
                        }
                        else
                        {
                            return _HVACSubnetID;
                        }
                    }
                    else
                    {
                        return _HVACSubnetID;
                    }
                }
                else
                {
                    return _HVACSubnetID;
                }
            }
            // Stores the subnet, then looks for a project device at the pair of the new subnet and
            // the current _HVACDevID, passing the current Guid to
            // CommonFunction.GetDeviceBySubnetIDAndDeviceID. A match rebinds the Guid through the
            // property, which copies both bytes again. No match clears a bound Guid through the
            // property, so the getter stops following the old device.
            private set
            {
                _HVACSubnetID = value;
                bool HaveSetDeviceGuid = false;
                if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                {
                    ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                    DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_HVACSubnetID, _HVACDevID, projectss, HVACDeviceGuid);
                    if (deviceAC != null)
                    {
                        HVACDeviceGuid = deviceAC.DeviceGuid;
                        HaveSetDeviceGuid = true;
                    }
                }
                if (!HaveSetDeviceGuid)
                {
                    if (_HVACDeviceGuid != Guid.Empty)
                    {
                        HVACDeviceGuid = Guid.Empty;
                    }
                }
                // An empty name is raised after either branch; an assignment to HVACDeviceGuid
                // above may already have raised "HVACInfo" and "EnviroACSeting".
                NotifyPropertyChanged(null, "");
            }
        }

        [JsonProperty]
        private byte _HVACDevID;
        /// <summary>
        /// 环境控制主机设备编号，用于订阅或查询用
        /// </summary>
        public byte HVACDevID
        {
            // Returns the bound host's current DeviceID only when this object's own DeviceGuid is
            // non-empty and the project holds a device whose Guid equals HVACDeviceGuid; in every
            // other case it returns the stored byte.
            get
            {
                if (DeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == HVACDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == HVACDeviceGuid).FirstOrDefault();
                            return device.DeviceID;
                        }
                        else
                        {
                            return _HVACDevID;
                        }
                    }
                    else
                    {
                        return _HVACDevID;
                    }
                }
                else
                {
                    return _HVACDevID;
                }
            }
            // Runs the address lookup only when at least one of the two bytes is non-zero, so a
            // 0/0 pair keeps whatever Guid is bound. When the lookup fails, it clears
            // _HVACDeviceGuid directly, so no Guid notification is raised, and then one change
            // with an empty name follows.
            private set
            {
                _HVACDevID = value;
                if (_HVACSubnetID != 0 || _HVACDevID != 0)
                {
                    bool HaveSetDeviceGuid = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_HVACSubnetID, _HVACDevID, projectss, HVACDeviceGuid);
                        if (deviceAC != null)
                        {
                            HVACDeviceGuid = deviceAC.DeviceGuid;
                            HaveSetDeviceGuid = true;
                        }
                    }
                    if (!HaveSetDeviceGuid)
                    {
                        if (_HVACDeviceGuid != Guid.Empty)
                        {
                            _HVACDeviceGuid = Guid.Empty;
                        }
                    }
                }

                NotifyPropertyChanged(null, "");
            }
        }

        /// <summary>
        /// Sets the subnet before the device ID, so the first lookup pairs the new subnet with the
        /// old device ID. With a stored pair of 1/2, SetHVACDevID(3, 4) first searches 3/2 and then
        /// 3/4. The second search decides the final binding, but the first can already rebind or
        /// clear the Guid and raise notifications. When both new bytes are 0, the device setter
        /// skips its lookup and the first result stands.
        /// </summary>
        public void SetHVACDevID(byte byt1, byte byt2)
        {
            HVACSubnetID = byt1;
            HVACDevID = byt2;
        }

        private byte _ACNum;
        /// <summary>
        /// 空调台数
        /// </summary>
        public byte ACNum
        {
            get
            {
                return _ACNum;
            }
            // Values outside 1..127 are replaced by 1, so both 0 and 200 are stored as 1 and the
            // stored count is never 0.
            set
            {
                _ACNum = value;
                if (_ACNum > 127 || _ACNum < 1)
                    _ACNum = 1;
                NotifyPropertyChanged(_ACNum, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        private byte _ControlWays;
        /// <summary>
        /// 控制方式(0-冷/暖总线，1-独立总线)
        /// </summary>
        public byte ControlWays
        {
            get
            {
                return _ControlWays;
            }
            // Values above 1 fold to 0, so assigning 5 stores 0 and the field only ever holds 0 or
            // 1.
            set
            {
                _ControlWays = value;
                if (_ControlWays > 1)
                    _ControlWays = 0;
                NotifyPropertyChanged(_ControlWays, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Stored with no range check and sent unchanged by SaveHVACInfo; ReadHVACInfo puts 10 here
        /// when the default configuration is requested.
        /// </summary>
        [JsonProperty]
        private byte _TemperatureCompensation;
        /// <summary>
        /// 温度补偿
        /// </summary>
        public byte TemperatureCompensation
        {
            get
            {
                return _TemperatureCompensation;
            }
            set
            {
                _TemperatureCompensation = value;
                NotifyPropertyChanged(_TemperatureCompensation, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Carried by both the host frame and the DLP page frame, which is why it and the
        /// neighbouring host settings raise "HVACInfo" as well as "EnviroACSeting".
        /// </summary>
        private byte _SendIRWhenPowerOn;
        /// <summary>
        /// 开机状态（0-不发送，1-发送，2-记忆）
        /// </summary>
        public byte SendIRWhenPowerOn
        {
            get
            {
                return _SendIRWhenPowerOn;
            }
            set
            {
                _SendIRWhenPowerOn = value;
                NotifyPropertyChanged(_SendIRWhenPowerOn, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        private byte _PowerONStatus;
        /// <summary>
        /// 上电按钮状态（0-全关闭，1-全开启）
        /// </summary>
        public byte PowerONStatus
        {
            get
            {
                return _PowerONStatus;
            }
            set
            {
                _PowerONStatus = value;
                NotifyPropertyChanged(_PowerONStatus, "HVACInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Carried on three paths: ReadIRACEnable and SaveIRACEnable exchange it alone, and the DLP
        /// page settings carry it at reply byte 34 and payload byte 9.
        /// </summary>
        private byte _IRACEnable;
        /// <summary>
        /// 是否启用红外空调调节
        /// </summary>
        public byte IRACEnable
        {
            get
            {
                return _IRACEnable;
            }
            set
            {
                _IRACEnable = value;
                NotifyPropertyChanged(_IRACEnable, "IRACEnable");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// SaveIRAutomaticControl packs this into the high nibble of one byte shared with
        /// IRAutoControl, so only values 0..15 come back unchanged after a save and a later
        /// ReadIRAutomaticControl.
        /// </summary>
        private byte _ControlACRunning;
        /// <summary>
        /// 设备开启状态
        /// </summary>
        public byte ControlACRunning
        {
            get
            {
                return _ControlACRunning;
            }
            set
            {
                _ControlACRunning = value;
                NotifyPropertyChanged(_ControlACRunning, "ControlACRunning");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Raises "ControlACRunning" rather than its own name because it travels in the low nibble
        /// of the same byte as ControlACRunning; values 0..15 round-trip through that nibble.
        /// </summary>
        private byte _IRAutoControl;
        /// <summary>
        /// 红外控制设备开启
        /// </summary>
        public byte IRAutoControl
        {
            get
            {
                return _IRAutoControl;
            }
            set
            {
                _IRAutoControl = value;
                NotifyPropertyChanged(_IRAutoControl, "ControlACRunning");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Raised under "SensorInfo", the group whose frame starts with this value in
        /// SaveACSensorInfo; SaveDLPACPageSettings sends it at payload byte 32.
        /// </summary>
        private byte _SensorType;
        /// <summary>
        /// 探测模式（0-探温，1-探湿，2-平均）
        /// </summary>
        public byte SensorType
        {
            get
            {
                return _SensorType;
            }
            set
            {
                _SensorType = value;
                NotifyPropertyChanged(_SensorType, "SensorInfo");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Sent as byte 0 of the synchronization frame and read from reply byte 25 by
        /// ReadACSysnchronousList, hence the "ACSynchronousList" notification name.
        /// </summary>
        private byte _SynchronousEnable = 0;
        /// <summary>
        /// 是否启用面板间联动
        /// </summary>
        public byte SynchronousEnable
        {
            get
            {
                return _SynchronousEnable;
            }
            set
            {
                _SynchronousEnable = value;
                NotifyPropertyChanged(_SynchronousEnable, "ACSynchronousList");
                NotifyPropertyChanged(_Enable, "EnviroACSeting");
            }
        }

        [JsonProperty]
        private bool _isSaveSensorInfo = false;
        /// <summary>
        /// 是否需要保存“传感器信息”
        /// </summary>
        public bool isSaveSensorInfo
        {
            get
            {
                return _isSaveSensorInfo;
            }
            // Unlike the other isSave flags, this setter raises no notification, so changing it
            // alone does not notify listeners.
            set
            {
                _isSaveSensorInfo = value;
            }
        }

        [JsonProperty]
        private bool _isSaveIRACEnable = false;
        /// <summary>
        /// 是否需要保存“红外调节空调使用”
        /// </summary>
        public bool isSaveIRACEnable
        {
            get
            {
                return _isSaveIRACEnable;
            }
            set
            {
                _isSaveIRACEnable = value;
                NotifyPropertyChanged(_isSaveIRACEnable);
            }
        }

        [JsonProperty]
        private bool _isSaveControlACRunning = false;
        /// <summary>
        /// 是否需要保存“设备开启状态”
        /// </summary>
        public bool isSaveControlACRunning
        {
            get
            {
                return _isSaveControlACRunning;
            }
            set
            {
                _isSaveControlACRunning = value;
                NotifyPropertyChanged(_isSaveControlACRunning);
            }
        }

        [JsonProperty]
        private bool _isSaveHVACInfo = false;
        /// <summary>
        /// 是否需要保存环境空调信息
        /// </summary>
        public bool isSaveHVACInfo
        {
            get
            {
                return _isSaveHVACInfo;
            }
            set
            {
                _isSaveHVACInfo = value;
                NotifyPropertyChanged(_isSaveHVACInfo);
            }
        }

        [JsonProperty]
        private bool _isSaveEnviroACSeting = false;
        /// <summary>
        /// 是否需要保存“环境空调设置”
        /// </summary>
        public bool isSaveEnviroACSeting
        {
            get
            {
                return _isSaveEnviroACSeting;
            }
            set
            {
                _isSaveEnviroACSeting = value;
                NotifyPropertyChanged(_isSaveEnviroACSeting);
            }
        }

        [JsonProperty]
        private bool _isSaveAddtionalACList = false;
        /// <summary>
        /// 是否需要保存附加空调清单
        /// </summary>
        public bool isSaveAddtionalACList
        {
            get
            {
                return _isSaveAddtionalACList;
            }
            set
            {
                _isSaveAddtionalACList = value;
                NotifyPropertyChanged(_isSaveAddtionalACList);
            }
        }

        [JsonProperty]
        private bool _isSaveSynchronousACList = false;
        /// <summary>
        /// 是否需要保存同步模式空调清单
        /// </summary>
        public bool isSaveSynchronousACList
        {
            get
            {
                return _isSaveSynchronousACList;
            }
            set
            {
                _isSaveSynchronousACList = value;
                NotifyPropertyChanged(_isSaveSynchronousACList);
            }
        }
        /// <summary>
        /// 环境空调默认设置
        /// </summary>
        public ObservableCollection<byte> ACDefaultSetting = new ObservableCollection<byte>();
        /// <summary>
        /// 环境空调传感器信息
        /// </summary>
        public ObservableCollection<SensorInfo> mySensorInfo = new ObservableCollection<SensorInfo>();

        /// <summary>
        /// 附加空调清单
        /// </summary>
        public ObservableCollection<ACSlaveInfo> ACSlaveInfoList = new ObservableCollection<ACSlaveInfo>();

        /// <summary>
        /// 同步模式空调清单
        /// </summary>
        public ObservableCollection<ACSlaveInfo> ACSynchronousList = new ObservableCollection<ACSlaveInfo>();

        /// <summary>
        /// 红外空调控制目标清单
        /// </summary>
        public ObservableCollection<ControlTargets> myIRAClist = new ObservableCollection<ControlTargets>();

        /// <summary>
        /// A sensor slot: an enable byte, a channel, an inversion byte, a remark, and an address
        /// that can be bound to a project device by Guid. Address handling follows the same pattern
        /// as PanelAC's host address but resolves against the project named by the sensor's own
        /// ProjectGuid. Most setters report through PropertyChanged under the name "SensorInfo".
        /// </summary>
        [Serializable]
        public class SensorInfo : INotifyPropertyChanged
        {
            /// <summary>
            /// [JsonProperty] on these private fields lets Clone's JSON round trip carry the
            /// project, address and Guid, since SubnetID and DeviceID have private setters that
            /// Newtonsoft.Json does not use without the attribute.
            /// </summary>
            [JsonProperty]
            private Guid _ProjectGuid;
            private byte _Enable;
            [JsonProperty]
            private byte _SubnetID;
            [JsonProperty]
            private byte _DeviceID;
            private byte _ChannelID;
            private byte _Inversion;
            private string _Remark = "";
            [JsonProperty]
            private Guid _DeviceGuid= Guid.Empty;

            [JsonProperty]
            private bool _isSaveSensorInfo = false;
            /// <summary>
            /// 是否需要保存控制面板的传感器
            /// </summary>
            public bool isSaveSensorInfo
            {
                get
                {
                    return _isSaveSensorInfo;
                }
                set
                {
                    _isSaveSensorInfo = value;
                }
            }

            [JsonProperty]
            private bool _isSaveRemark = false;
            /// <summary>
            /// 是否需要保存备注
            /// </summary>
            public bool isSaveRemark
            {
                get
                {
                    return _isSaveRemark;
                }
                set
                {
                    _isSaveRemark = value;
                }
            }

            /// <summary>
            /// Used by JsonConvert in Clone; the project Guid then comes from the serialized
            /// _ProjectGuid field.
            /// </summary>
            public SensorInfo()
            { }
            /// <summary>
            /// Fixes the project whose device list every address lookup on this sensor searches;
            /// PanelAC passes its ProjectStructGuid.
            /// </summary>
            public SensorInfo(Guid project)
            {
                ProjectGuid = project;
            }
            /// <summary>
            /// 生成id
            /// </summary>
            public byte ID { get; set; }
            /// <summary>
            /// 地址所在Project的Guid
            /// </summary>
            public Guid ProjectGuid
            {
                get
                {
                    return _ProjectGuid;
                }
                set
                {
                    _ProjectGuid = value;
                }
            }
            /// <summary>
            /// 探头是否启用
            /// </summary>
            public byte Enable
            {
                get
                {
                    return _Enable;
                }
                // A plain stored byte with no range check or lookup; both PanelAC save paths send
                // it as the first byte of the sensor's four-byte block.
                set
                {
                    _Enable = value;
                    NotifyPropertyChanged("SensorInfo");
                }
            }
            /// <summary>
            /// 网段地址
            /// </summary>
            public byte SubnetID
            {
                // Returns the bound device's current subnet when DeviceGuid is set and found in
                // this sensor's project, otherwise the stored byte, so save frames carry the live
                // address of a bound device.
                get
                {
                    if (DeviceGuid != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                            {
                                DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                                return device.SubnetID;
                            }
                            else
                            {
                                return _SubnetID;
                            }
                        }
                        else
                        {
                            return _SubnetID;
                        }
                    }
                    else
                    {
                        return _SubnetID;
                    }
                }
                // Stores the subnet and looks up a device at the pair of the new subnet and the
                // current _DeviceID. A match rebinds through DeviceGuid, which copies both bytes
                // again and notifies. With no match, a bound Guid is cleared directly on the
                // field, so only the final "SensorInfo" notification is raised.
                private set
                {
                    _SubnetID = value;
                    bool HaveSetDeviceGuid = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, projectss, DeviceGuid);
                        if (deviceAC != null)
                        {
                            DeviceGuid = deviceAC.DeviceGuid;
                            HaveSetDeviceGuid = true;
                        }
                    }
                    if (!HaveSetDeviceGuid)
                    {
                        if (_DeviceGuid != Guid.Empty)
                        {
                            _DeviceGuid = Guid.Empty;
                        }
                    }
                    NotifyPropertyChanged("SensorInfo");
                }
            }
            /// <summary>
            /// 设备编号
            /// </summary>
            public byte DeviceID
            {
                get
                {
                    if (DeviceGuid != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                            {
                                DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                                return device.DeviceID;
                            }
                            else
                            {
                                return _DeviceID;
                            }
                        }
                        else
                        {
                            return _DeviceID;
                        }
                    }
                    else
                    {
                        return _DeviceID;
                    }
                }
                // Mirrors the SubnetID setter, pairing the current _SubnetID with the new device
                // ID. Here an unmatched lookup clears the Guid through the DeviceGuid property,
                // which raises an extra "SensorInfo" notification before the final one.
                private set
                {
                    _DeviceID = value;
                    bool HaveSetDeviceGuid = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, projectss, DeviceGuid);
                        if (deviceAC != null)
                        {
                            DeviceGuid = deviceAC.DeviceGuid;
                            HaveSetDeviceGuid = true;
                        }
                    }
                    if (!HaveSetDeviceGuid)
                    {
                        if (_DeviceGuid != Guid.Empty)
                        {
                            DeviceGuid = Guid.Empty;
                        }
                    }
                    NotifyPropertyChanged("SensorInfo");
                }
            }

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                get
                {
                    return _Remark;
                }
                set
                {
                    _Remark = value;
                    NotifyPropertyChanged("Remark");
                }
            }
            /// <summary>
            /// 手动设置网段地址
            /// </summary>
            /// <param name="sub"></param>
            public void SetSubnetIDManual(byte sub)
            {
                // Runs a lookup that pairs the new subnet with the current device ID, so setting
                // the two halves one at a time passes through an intermediate pair.
                SubnetID = sub;
            }
            /// <summary>
            /// 手动设置设备编号
            /// </summary>
            /// <param name="dev"></param>
            public void SetDeviceIDManual(byte dev)
            {
                // Runs a lookup that pairs the new device ID with the current subnet.
                DeviceID = dev;
            }
            /// <summary>
            /// 手动设置网段地址和设备地址
            /// </summary>
            /// <param name="sub"></param>
            /// <param name="dev"></param>
            public void SetSubnetIDAndDeviceIDManual(byte sub, byte dev)
            {
                // Called by the PanelAC read methods with reply bytes. Clearing the Guid first
                // means the lookup is not handed the previous binding. Writing _SubnetID on the
                // field avoids a lookup with a half-updated pair, so exactly one search runs for
                // the new pair. For example, (1, 20) either binds the sensor to the project device
                // at 1/20 or leaves it unbound with those two bytes stored.
                DeviceGuid = Guid.Empty;
                _SubnetID = sub;
                DeviceID = dev;
            }
            /// <summary>
            /// 传感器通道ID
            /// </summary>
            public byte ChannelID
            {
                get
                {
                    return _ChannelID;
                }
                // Sent as the last byte of the sensor's four-byte block; stored with no range
                // check and no lookup.
                set
                {
                    _ChannelID = value;
                    NotifyPropertyChanged("SensorInfo");
                }
            }
            /// <summary>
            /// 信号反转
            /// </summary>
            public byte Inversion
            {
                get
                {
                    return _Inversion;
                }
                set
                {
                    _Inversion = value;
                        NotifyPropertyChanged("SensorInfo");
                }
            }

            /// <summary>
            /// 控制面板的Guid
            /// </summary>
            public Guid DeviceGuid
            {
                get
                {
                    return _DeviceGuid;
                }
                // Assigning a non-empty Guid that exists in this sensor's project copies that
                // device's subnet and device ID into the fields. An unknown Guid is kept with the
                // old address bytes, and an empty Guid leaves the bytes untouched.
                set
                {

                    _DeviceGuid = value;
                    if (_DeviceGuid != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).Count() > 0)
                            {
                                DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).FirstOrDefault();
                                _SubnetID = device.SubnetID;
                                _DeviceID = device.DeviceID;
                            }
                        }
                    }
                    NotifyPropertyChanged("SensorInfo");
                }
            }

            /// <summary>
            /// 清除Guid，并清除网段和设备地址
            /// </summary>
            public void SetGuidEmptyAndClearID()
            {
                // Clears all three fields directly, bypassing the setters and their lookups, and
                // raises a single "SensorInfo" notification.
                _SubnetID = 0;
                _DeviceID = 0;
                _DeviceGuid = Guid.Empty;
                NotifyPropertyChanged("SensorInfo");
            }
            /// <summary>
            /// 克隆该对象
            /// </summary>
            /// <returns></returns>
            public SensorInfo Clone()
            {
                // Serializes to JSON and back, giving an independent object; the event is not
                // serialized, so the copy starts with no PropertyChanged subscribers.
                string temp = JsonConvert.SerializeObject(this);
                SensorInfo Clones = JsonConvert.DeserializeObject<SensorInfo>(temp);
                return Clones;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises PropertyChanged with this sensor as sender only when someone is subscribed;
            /// PanelAC subscribes only after the sensor is added to mySensorInfo.
            /// </summary>
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// The address of an additional or synchronized air conditioner: an enable byte plus a
        /// subnet and device ID that can be bound to a project device by Guid. Address handling
        /// mirrors SensorInfo with three differences. DeviceGuid runs its lookup for every value
        /// and notifies with an empty name. SetSubnetIDAndDeviceIDManual keeps the current Guid
        /// during its lookup. setSubAndDev writes the bytes with no lookup and no notification.
        /// </summary>
        [Serializable]
        public class ACSlaveInfo : INotifyPropertyChanged
        {
            [JsonProperty]
            private Guid _ProjectGuid;
            private byte _Enable;
            [JsonProperty]
            private byte _SubnetID;
            [JsonProperty]
            private byte _DeviceID;
            [JsonProperty]
            private Guid _DeviceGuid = Guid.Empty;

            [JsonProperty]
            private bool _isSavePanelSlaveList = false;
            /// <summary>
            /// 是否需要保存从机设置
            /// </summary>
            public bool isSavePanelSlaveList
            {
                get
                {
                    return _isSavePanelSlaveList;
                }
                // Notifies with an empty property name, which PanelAC forwards as the bare list
                // prefix.
                set
                {
                    _isSavePanelSlaveList = value;
                    NotifyPropertyChanged("");
                }
            }

            public ACSlaveInfo()
            { }
            public ACSlaveInfo(Guid project)
            {
                ProjectGuid = project;
            }
            /// <summary>
            /// 生成id
            /// </summary>
            public byte ID { get; set; }
            /// <summary>
            /// 地址所在Project的Guid
            /// </summary>
            public Guid ProjectGuid
            {
                get
                {
                    return _ProjectGuid;
                }
                // Unlike SensorInfo, changing the project raises "ProjectGuid"; the change does
                // not re-run any address lookup.
                set
                {
                    _ProjectGuid = value;
                    NotifyPropertyChanged("ProjectGuid");
                }
            }
            /// <summary>
            /// 是否启用该空调
            /// </summary>
            public byte Enable
            {
                get
                {
                    return _Enable;
                }
                // Notifies under "_Enable", the field name rather than the property name; PanelAC
                // listeners see it with the list prefix added.
                set
                {
                    _Enable = value;
                    NotifyPropertyChanged("_Enable");
                }
            }

            /// <summary>
            /// Writes both bytes with no lookup and no notification. A bound Guid stays bound, so
            /// while that device is in the project the getters keep returning its address: for an
            /// entry bound to a device at 1/5, setSubAndDev(2, 6) still reads back as 1/5.
            /// </summary>
            public void setSubAndDev(byte Sub, byte Dev)
            {
                _SubnetID = Sub;
                _DeviceID = Dev;
            }

            /// <summary>
            /// 网段地址
            /// </summary>
            public byte SubnetID
            {
                // Returns the bound device's live subnet when the Guid resolves in this entry's
                // project, and the stored byte otherwise; SavePanelSlaveList and
                // SaveACSysnchronousList send this value.
                get
                {
                    if (DeviceGuid != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                            {
                                DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                                return device.SubnetID;
                            }
                            else
                            {
                                return _SubnetID;
                            }
                        }
                        else
                        {
                            return _SubnetID;
                        }
                    }
                    else
                    {
                        return _SubnetID;
                    }
                }
                // Stores the subnet and searches for the pair of the new subnet and the current
                // _DeviceID. A match rebinds through DeviceGuid. No match clears a bound Guid
                // through the DeviceGuid property. "SubnetID" is raised last.
                private set
                {
                    _SubnetID = value;
                    bool HaveSetDeviceGuid = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, projectss, DeviceGuid);
                        if (deviceAC != null)
                        {
                            DeviceGuid = deviceAC.DeviceGuid;
                            HaveSetDeviceGuid = true;
                        }
                    }
                    if (!HaveSetDeviceGuid)
                    {
                        if (_DeviceGuid != Guid.Empty)
                        {
                            DeviceGuid = Guid.Empty;
                        }
                    }
                    NotifyPropertyChanged("SubnetID");
                }
            }
            /// <summary>
            /// 设备编号
            /// </summary>
            public byte DeviceID
            {
                get
                {
                    if (DeviceGuid != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                            {
                                DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                                return device.DeviceID;
                            }
                            else
                            {
                                return _DeviceID;
                            }
                        }
                        else
                        {
                            return _DeviceID;
                        }
                    }
                    else
                    {
                        return _DeviceID;
                    }
                }
                // Same steps as SubnetID with the new device ID; any DeviceGuid assignment
                // notifies with an empty name before "DeviceID" is raised.
                private set
                {
                    _DeviceID = value;
                    bool HaveSetDeviceGuid = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct projectss = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic deviceAC = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, projectss, DeviceGuid);
                        if (deviceAC != null)
                        {
                            DeviceGuid = deviceAC.DeviceGuid;
                            HaveSetDeviceGuid = true;
                        }
                    }
                    if (!HaveSetDeviceGuid)
                    {
                        if (_DeviceGuid != Guid.Empty)
                        {
                            DeviceGuid = Guid.Empty;
                        }
                    }
                    NotifyPropertyChanged("DeviceID");
                }
            }

            /// <summary>
            /// 手动设置网段地址
            /// </summary>
            /// <param name="sub"></param>
            public void SetSubnetIDManual(byte sub)
            {
                SubnetID = sub;
            }
            /// <summary>
            /// 手动设置设备编号
            /// </summary>
            /// <param name="dev"></param>
            public void SetDeviceIDManual(byte dev)
            {
                DeviceID = dev;
            }
            /// <summary>
            /// 手动设置网段地址和设备地址
            /// </summary>
            /// <param name="sub"></param>
            /// <param name="dev"></param>
            public void SetSubnetIDAndDeviceIDManual(byte sub, byte dev)
            {
                // Writes the subnet on the field and lets the DeviceID setter run one lookup for
                // the new pair. The current Guid is not cleared first, unlike the SensorInfo
                // version, so the lookup is handed the existing binding.
                _SubnetID = sub;
                DeviceID = dev;
            }

            /// <summary>
            /// 控制面板的Guid
            /// </summary>
            public Guid DeviceGuid
            {
                get
                {
                    return _DeviceGuid;
                }
                // Stores the Guid and, when the project holds a device with it, copies that
                // device's subnet and device ID into the fields. The lookup runs for every
                // assigned value, and listeners get an empty property name.
                set
                {
                    _DeviceGuid = value;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).FirstOrDefault();
                            _SubnetID = device.SubnetID;
                            _DeviceID = device.DeviceID;
                        }
                    }
                    NotifyPropertyChanged("");
                }
            }

            /// <summary>
            /// 克隆该对象
            /// </summary>
            /// <returns></returns>
            public ACSlaveInfo Clone()
            {
                // JSON round trip as in SensorInfo; the copy starts without PropertyChanged
                // subscribers.
                string temp = JsonConvert.SerializeObject(this);
                ACSlaveInfo Clones = JsonConvert.DeserializeObject<ACSlaveInfo>(temp);
                return Clones;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// 读取环境面板备注
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadEnviroRemark(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads the panel's remark into Name. New environment panel types get a four-byte
            // request of LoopID + 1 followed by 5, 0 and 9, so loop 0 is requested as 1; for other
            // types sndbuf stays null and no payload is built here. On success, Name is marked as
            // not needing a save. A failed send, or any exception such as a reply too short for
            // the copy, returns false.
            try
            {
                byte[] sndbuf = null;
                int subid_devid = 0xe004;
                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    sndbuf = new byte[4] { Convert.ToByte(LoopID + 1), 5, 0, 9 };
                }
                if (HDLUDP.AddBufToSndList(ref sndbuf, subid_devid, SubnetID, DeviceID,
                    false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                    DeviceIP, device))
                {
                    byte[] arayTmp = new byte[20];
                    // Copies reply bytes 26..45, which needs a reply of at least 46 bytes;
                    // CommonFunction.Byte2String turns them into the remark text.
                    Array.Copy(sndbuf, 26, arayTmp, 0, 20);
                    Name = CommonFunction.Byte2String(arayTmp);
                    isSaveName = false;
                    // Most reads in this class call TimeBetwnNext with 10 after success, and the
                    // writes call it with 20.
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
        /// 读取红外情景对应模式设置
        /// </summary>
        /// <param name="device"></param>
        /// <param name="isReadOneFunction"></param>
        /// <param name="FunctionID"></param>
        /// <returns></returns>
        public bool ReadInfrared(DeviceBasic device, Byte temperatrueUnit, bool isReadOneFunction = false, byte FunctionID = 0)
        {
            // Walks IR function slots and, for each slot, reads a range of target numbers j, one
            // request per number. Replies fill or update myIRAClist. Offline-added devices get
            // placeholder targets instead, marked to be saved. With isReadOneFunction only slot
            // FunctionID is read, and a FunctionID at or beyond the slot count reads nothing. A
            // failed request returns false at once; exceptions are written to debug output and the
            // method then returns true.
            try
            {
                // The slot count limits which branches below can be reached: 42 covers slots
                // 0..41, while 23 for old hotel types stops at slot 22.
                byte FunctionTotalCount = 42;
                if (NormalPanelDeviceTypeList.mintHotelACDeviceTypeInfraredWithOld.Contains(DeviceType))
                {
                    FunctionTotalCount = 23;
                }
                for (byte i = 0; i < FunctionTotalCount; i++)
                {
                    if (isReadOneFunction)
                    {
                        if (i != FunctionID)
                        {
                            continue;
                        }
                    }
                    // Device types in neither list below keep both bounds at 0, so every slot
                    // requests number 0 only. The same happens for ranged slots when
                    // temperatrueUnit is neither 0 nor 1.
                    int startNum = 0;
                    int endNum = 0;
                    if (DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType) ||
                        HotelACPanelDeviceTypeList.mintHotelNewACDeviceType.Contains(DeviceType) ||
                        NormalPanelDeviceTypeList.minWirelessOLEDDeviceType.Contains(DeviceType) ||
                        EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        if (i == 0)
                        {
                            startNum = 0;
                            endNum = 0;
                        }
                        else if (1 <= i && i <= 8)
                        {
                            // Ranged slots take 31 numbers for unit 0 and 55 for unit 1, each slot
                            // starting 55 after the previous one: slot 3 covers 111..141 with unit
                            // 0 and 111..165 with unit 1.
                            if (temperatrueUnit == 0)
                            {
                                startNum = 1 + (i - 1) * 55;
                                endNum = 31 + (i - 1) * 55;
                            }
                            else if (temperatrueUnit == 1)
                            {
                                startNum = 1 + (i - 1) * 55;
                                endNum = 55 + (i - 1) * 55;
                            }
                        }
                        else if (9 <= i && i <= 12)
                        {
                            // Slots 9..12 each map to a single number, 441..444.
                            startNum = 432 + i;
                            endNum = 432 + i;
                        }
                        else if (13 <= i && i <= 25)
                        {
                            if (temperatrueUnit == 0)
                            {
                                // The second ranged group starts at 445: slot 13 covers 445..475
                                // or 445..499, and slot 25 covers 1105..1135 or 1105..1159.
                                startNum = 445 + (i - 13) * 55;
                                endNum = 475 + (i - 13) * 55;
                            }
                            else if (temperatrueUnit == 1)
                            {
                                startNum = 445 + (i - 13) * 55;
                                endNum = 499 + (i - 13) * 55;
                            }
                        }
                        else if (26 <= i && i <= 29)
                        {
                            // Slots 26..29 each map to a single number, 1186..1189.
                            startNum = 1160 + i;
                            endNum = 1160 + i;
                        }
                        else if (30 <= i && i <= 34)
                        {
                            if (temperatrueUnit == 0)
                            {
                                // The third ranged group starts at 1164; slot 34 covers 1384..1414
                                // or 1384..1439.
                                startNum = 1164 + (i - 30) * 55;
                                endNum = 1194 + (i - 30) * 55;
                            }
                            else if (temperatrueUnit == 1)
                            {
                                startNum = 1164 + (i - 30) * 55;
                                endNum = 1219 + (i - 30) * 55;
                            }
                        }
                        else
                        {
                            // Remaining slots 35..41 map to single numbers 1474..1480.
                            startNum = 1439 + i;
                            endNum = 1439 + i;
                        }
                    }
                    else if (NormalPanelDeviceTypeList.mintHotelACDeviceTypeInfraredWithOld.Contains(DeviceType))
                    {
                        // Old hotel types share the first two groups, but the second ranged group
                        // ends at slot 16 (610..640 or 610..664), and slots 17..22 map to single
                        // numbers 665..670.
                        if (i == 0)
                        {
                            startNum = 0;
                            endNum = 0;
                        }
                        else if (1 <= i && i <= 8)
                        {
                            if (temperatrueUnit == 0)
                            {
                                startNum = 1 + (i - 1) * 55;
                                endNum = 31 + (i - 1) * 55;
                            }
                            else if (temperatrueUnit == 1)
                            {
                                startNum = 1 + (i - 1) * 55;
                                endNum = 55 + (i - 1) * 55;
                            }
                        }
                        else if (9 <= i && i <= 12)
                        {
                            startNum = 432 + i;
                            endNum = 432 + i;
                        }
                        else if (13 <= i && i <= 16)
                        {
                            if (temperatrueUnit == 0)
                            {
                                startNum = 445 + (i - 13) * 55;
                                endNum = 475 + (i - 13) * 55;
                            }
                            else if (temperatrueUnit == 1)
                            {
                                startNum = 445 + (i - 13) * 55;
                                endNum = 499 + (i - 13) * 55;
                            }
                        }
                        else
                        {
                            startNum = 648 + i;
                            endNum = 648 + i;
                        }
                    }
                    // One request per number: j is split into high byte j / 256 and low byte j %
                    // 256, which also serve as the target's KeyID and ID; j = 445 becomes 1 and
                    // 189.
                    for (int j = startNum; j <= endNum; j++)
                    {
                        byte[] arayTmp = new byte[2];
                        arayTmp[0] = Convert.ToByte(j / 256);
                        arayTmp[1] = Convert.ToByte(j % 256);
                        // The payload format follows the passed device's type, adding LoopID as a
                        // third byte, while the slot table above follows this object's DeviceType.
                        if (NormalPanelDeviceTypeList.minNewOLEDDeviceType.Contains(device.DeviceType) ||
                            EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(device.DeviceType))
                        {
                            arayTmp = new byte[3];
                            arayTmp[0] = Convert.ToByte(j / 256);
                            arayTmp[1] = Convert.ToByte(j % 256);
                            arayTmp[2] = (byte)LoopID;
                        }
                        // Offline-added devices are not contacted. A placeholder target keyed by
                        // KeyID, ID, LoopID and slot is created only when missing, with
                        // isSaveTargets set so SaveInfrared writes it later; existing placeholders
                        // are left unchanged.
                        if (device.DeviceAddType == CommonEnum.DeviceAddType.OffLineAdd)
                        {
                            ControlTargets tar = myIRAClist.Where(p => p.KeyID == j / 256 && p.ID == j % 256 && p.ACIRID == this.LoopID && p.FunctionID == i).FirstOrDefault();
                            if (tar == null)
                            {
                                tar = new ControlTargets(DeviceGuid, FunctionGuid);
                                tar.FunctionID = i;
                                tar.ACIRID = (byte)LoopID;
                                tar.KeyID = Convert.ToByte(j / 256);
                                tar.ID = Convert.ToByte(j % 256);
                                tar.isSaveTargets = true;
                                myIRAClist.Add(tar);
                            }
                        }
                        else
                        {
                            // The two number bytes are also passed as the trailing arguments of
                            // AddBufToSndList. Reply bytes 26..34 hold key, ID, type, subnet,
                            // device and four parameters.
                            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xe0f4, device.SubnetID, device.DeviceID,
                            false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType),
                            device.DeviceIP, device,
                            true, arayTmp[0], arayTmp[1]))
                            {
                                // An existing target is matched on KeyID, ID and LoopID only, and
                                // its FunctionID is then overwritten with the current slot.
                                ControlTargets tar = myIRAClist.Where(p => p.KeyID == arayTmp[26] && p.ID == arayTmp[27] && p.ACIRID == this.LoopID).FirstOrDefault();
                                bool isAddTar = false;
                                if (tar == null)
                                {
                                    isAddTar = true;
                                    tar = new ControlTargets(DeviceGuid, FunctionGuid);
                                }
                                tar.FunctionID = i;
                                tar.ACIRID = (byte)LoopID;
                                tar.KeyID = arayTmp[26];
                                tar.ID = arayTmp[27];
                                tar.Type = arayTmp[28];
                                // Subnet and device are applied together through
                                // SetSubnetIDAndDeviceID with the device, rather than as two
                                // separate assignments.
                                tar.SetSubnetIDAndDeviceID(arayTmp[29], arayTmp[30],device);
                                tar.Param1 = arayTmp[31];
                                tar.Param2 = arayTmp[32];
                                tar.Param3 = arayTmp[33];
                                tar.Param4 = arayTmp[34];
                                // A target just read matches the device, so it is marked as not
                                // needing a save. Adding a new one triggers
                                // MyIRAClist_CollectionChanged, which subscribes it and raises
                                // "Read Device Config".
                                tar.isSaveTargets = false;
                                if (isAddTar)
                                    myIRAClist.Add(tar);
                            }
                            else
                            {
                                // Returns on the first failed request. Targets already read stay
                                // in the list, and later numbers and slots are not attempted.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// 保存红外情景对应模式设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveInfrared(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device, byte PageIndex)
        {
            // Writes IR targets with one 0xe0f6 frame each. Only targets flagged isSaveTargets are
            // sent, except that PageIndex 0 sends every target. Each success clears that target's
            // flag, so after a failure partway through, a repeat with a non-zero PageIndex resends
            // only the targets not yet written. Exceptions go to debug output and the method
            // returns true.
            try
            {
                if (myIRAClist != null && myIRAClist.Count > 0)
                {
                    for (int j = 0; j < myIRAClist.Count; j++)
                    {
                        if (myIRAClist[j].isSaveTargets || PageIndex == 0)
                        {
                            // Nine bytes: key, ID, type, the target's SubnetID and DeviceID
                            // properties, and four parameters. The DeviceType argument decides
                            // whether LoopID is appended as a tenth byte.
                            byte[] arayTmp = new byte[9] { myIRAClist[j].KeyID, myIRAClist[j].ID,
                        myIRAClist[j].Type, myIRAClist[j].SubnetID,
                        myIRAClist[j].DeviceID, myIRAClist[j].Param1,
                        myIRAClist[j].Param2,myIRAClist[j].Param3,myIRAClist[j].Param4 };
                            if (NormalPanelDeviceTypeList.minNewOLEDDeviceType.Contains(DeviceType) ||
                            EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                            {
                                arayTmp = new byte[10] { myIRAClist[j].KeyID, myIRAClist[j].ID,
                        myIRAClist[j].Type, myIRAClist[j].SubnetID,
                        myIRAClist[j].DeviceID, myIRAClist[j].Param1,
                        myIRAClist[j].Param2,myIRAClist[j].Param3,myIRAClist[j].Param4,(byte)LoopID};
                            }
                            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xe0f6, SubnetID, DeviceID,
                                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                DeviceIP, device))
                            {
                                myIRAClist[j].isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(20, device);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// 读取面板空调同步设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadACSysnchronousList(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads the synchronization frame: reply byte 25 is the enable flag and bytes 26..41
            // hold eight subnet/device pairs, entry i at 26 + 2i and 27 + 2i, so entry 3 comes
            // from bytes 32 and 33. The list is cleared before sending, so a failed request leaves
            // it empty and returns false with the save flag untouched.
            byte[] sndbuf = null;
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                // Only new environment panel types send LoopID; for others sndbuf stays null.
                sndbuf = new byte[1] { (byte)LoopID };
            }
            ACSynchronousList.Clear();
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1960, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                SynchronousEnable = sndbuf[25];
                for (byte i = 0; i < 8; i++)
                {
                    ACSlaveInfo mySlave = new ACSlaveInfo(ProjectStructGuid);
                    mySlave.ID = (byte)(i + 1);
                    byte tmpSubnetID = sndbuf[26 + 2 * i];
                    byte tmpDeviceID = sndbuf[27 + 2 * i];
                    // The address is set before the entry is added, so the notifications from its
                    // lookup reach no PanelAC handler; the entry may end up bound to a project
                    // device.
                    mySlave.SetSubnetIDAndDeviceIDManual(tmpSubnetID, tmpDeviceID);
                    ACSynchronousList.Add(mySlave);
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false; ;
            }
            isSaveSynchronousACList = false;
            return true;
        }

        /// <summary>
        /// 保存面板空调同步设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveACSysnchronousList(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Builds a 17-byte frame: byte 0 is the enable flag and bytes 1..16 hold eight
            // subnet/device pairs, entry i at 1 + 2i and 2 + 2i, so entry 7 fills bytes 15 and 16.
            // New environment panel types get an 18th byte holding LoopID. A shorter list leaves
            // the remaining pair bytes at 0. Addresses come through the entry getters, so bound
            // entries send their device's current address.
            byte[] sndbuf = new byte[17];
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                sndbuf = new byte[18];
                sndbuf[17] = (byte)LoopID;
            }
            sndbuf[0] = SynchronousEnable;
            for (byte i = 0; i < ACSynchronousList.Count; i++)
            {
                sndbuf[1 + 2 * i] = ACSynchronousList[i].SubnetID;
                sndbuf[2 + 2 * i] = ACSynchronousList[i].DeviceID;
            }
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1962, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            isSaveSynchronousACList = false;
            return true;
        }

        /// <summary>
        /// 读取面板附加空调清单
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadPanelSlaveList(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Requests the eight additional-unit slots one by one, passing the slot number 1..8 as
            // payload and as a trailing argument. Each reply gives enable at byte 27 and subnet
            // and device at 28 and 29, and becomes an entry whose ID is the slot. The list is
            // cleared first, so a failure at slot n returns false with only the earlier slots
            // listed and the save flag still set.
            byte[] sndbuf = new byte[1];
            ACSlaveInfoList.Clear();
            for (byte j = 1; j <= 8; j++)
            {
                sndbuf[0] = j;
                if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0e8, SubnetID, DeviceID,
                    false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                    DeviceIP, device, true, j))
                {
                    ACSlaveInfo mySlave = new ACSlaveInfo(ProjectStructGuid);
                    mySlave.ID = j;
                    mySlave.Enable = sndbuf[27];
                    byte tmpSubnetID = sndbuf[28];
                    byte tmpDeviceID = sndbuf[29];
                    mySlave.SetSubnetIDAndDeviceIDManual(tmpSubnetID, tmpDeviceID);
                    ACSlaveInfoList.Add(mySlave);
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false; ;
                }
            }
            isSaveAddtionalACList = false;
            return true;
        }

        /// <summary>
        /// 保存面板附加空调清单
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SavePanelSlaveList(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Sends one 0xe0ea frame per entry with ID, enable, subnet and device. The slot
            // written is the entry's ID, not its position in the list. An empty list sends
            // nothing, still clears the save flag and returns true; the first failure returns
            // false without clearing it.
            byte[] sndbuf = new byte[4];
            for (byte j = 0; j < ACSlaveInfoList.Count; j++)
            {
                ACSlaveInfo tmp = ACSlaveInfoList[j];
                sndbuf[0] = tmp.ID;
                sndbuf[1] = tmp.Enable;
                sndbuf[2] = tmp.SubnetID;
                sndbuf[3] = tmp.DeviceID;
                if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0ea, SubnetID, DeviceID,
                    false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                    DeviceIP, device))
                {
                    CommonFunction.TimeBetwnNext(20, device);
                }
                else
                {
                    return false; ;
                }
            }
            isSaveAddtionalACList = false;
            return true;
        }

        /// <summary>
        /// 读取DLP空调控制面板的设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadDLPACPageSettings(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads the whole AC page for this loop in one frame. Each reply byte sits 25 above
            // the matching payload index of SaveDLPACPageSettings: Enable at 26 matches payload 1,
            // fan speeds at 38..42 match 13..17, and the sensor blocks at 58..65 match 33..40. A
            // failed send changes no property or list and returns false.
            byte[] sndbuf = new byte[] { (byte)this.LoopID };
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x19aa, SubnetID, DeviceID,
               false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
               DeviceIP, device))
            {
                Enable = sndbuf[26];
                // Writing the subnet on the field lets the HVACDevID setter below run a single
                // lookup with the complete new pair.
                this._HVACSubnetID = sndbuf[27];
                HVACDevID = sndbuf[28];
                ACNum = sndbuf[29];
                // The ACNum setter has already mapped 0 and values above 127 to 1.
                if (ACNum < 1 || ACNum > 128)
                    ACNum = 1;
                ControlWays = sndbuf[30];
                ControlACRunning = sndbuf[31];
                PowerONStatus = sndbuf[32];
                IRAutoControl = sndbuf[33];
                IRACEnable = sndbuf[34];
                SendIRWhenPowerOn = sndbuf[35];
                SwingEnable = sndbuf[36];
                PowerSaveEnable = sndbuf[37];
                // The three lists are rebuilt to exactly 5, 6 and 8 entries, the counts
                // SaveDLPACPageSettings indexes.
                FanSpeedChoose.Clear();
                for (int i = 0; i < 5; i++)
                    FanSpeedChoose.Add(sndbuf[38 + i]);
                ModeChoose.Clear();
                for (int i = 0; i < 6; i++)
                    ModeChoose.Add(sndbuf[43 + i]);
                TeamperatureRange.Clear();
                for (int i = 0; i < 8; i++)
                    TeamperatureRange.Add(sndbuf[49 + i]);
                if (device.isReadDefaultConfig)
                {
                    // With isReadDefaultConfig, fixed defaults replace the parsed values except
                    // SwingEnable, the host address and the sensors. The fan list becomes 4, 0, 1,
                    // 2, 3 and the mode list 5, 0, 1, 2, 3, 4, so the counts are unchanged.
                    Enable = 1;
                    ACNum = 1;
                    ControlWays = 1;
                    FanSpeedChoose.Clear();
                    FanSpeedChoose.Add(4);
                    for (byte i = 0; i < 4; i++)
                        FanSpeedChoose.Add(i);
                    ModeChoose.Clear();
                    ModeChoose.Add(5);
                    for (byte i = 0; i < 5; i++)
                        ModeChoose.Add(i);
                    // The index assignments work because the read above already filled eight
                    // entries; the four pairs become 0 and 30.
                    TeamperatureRange[0] = 0;
                    TeamperatureRange[1] = 30;
                    TeamperatureRange[2] = 0;
                    TeamperatureRange[3] = 30;
                    TeamperatureRange[4] = 0;
                    TeamperatureRange[5] = 30;
                    TeamperatureRange[6] = 0;
                    TeamperatureRange[7] = 30;
                    ControlACRunning = 1;
                    PowerONStatus = 1;
                    IRACEnable = 1;
                    IRAutoControl = 1;
                    SendIRWhenPowerOn = 1;
                    PowerSaveEnable = 1;
                }

                // Sensor i uses bytes 58 + 4i to 61 + 4i for enable, subnet, device and channel,
                // so sensor 1 reads 62..65.
                mySensorInfo.Clear();
                SensorType = sndbuf[57];
                for (int i = 0; i < 2; i++)
                {
                    SensorInfo mySensor = new SensorInfo(ProjectStructGuid);
                    mySensor.ID = (byte)(i + 1);
                    mySensor.Enable = sndbuf[57 + i * 4 + 1];
                    byte tmpSubnetID = sndbuf[57 + i * 4 + 2];
                    byte tmpDeviceID = sndbuf[57 + i * 4 + 3];
                    mySensor.ChannelID = sndbuf[57 + i * 4 + 4];
                    mySensor.SetSubnetIDAndDeviceIDManual(tmpSubnetID, tmpDeviceID);
                    mySensorInfo.Add(mySensor);
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false; ;
            }
            isSaveEnviroACSeting = false;
            return true;
        }

        /// <summary>
        /// 保存DLP空调控制面板的设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveDLPACPageSettings(byte SubnetID, byte DeviceID, int DeviceType, byte TemperatureUinit, string DeviceIP, DeviceBasic device)
        {
            // Packs the AC page into 42 bytes: LoopID, host enable and address, host flags at
            // 4..12, fan speeds 13..17, modes 18..23, temperature range 24..31, sensor type 32,
            // sensor blocks from 33, and the unit at 41. The host address comes from the
            // HVACSubnetID and HVACDevID getters. FanSpeedChoose, ModeChoose and TeamperatureRange
            // must hold at least 5, 6 and 8 entries.
            byte[] sndbuf = new byte[42];
            sndbuf[0] = (byte)this.LoopID;
            sndbuf[1] = Enable;
            sndbuf[2] = HVACSubnetID;
            sndbuf[3] = HVACDevID;
            sndbuf[4] = ACNum;
            sndbuf[5] = ControlWays;
            sndbuf[6] = ControlACRunning;
            sndbuf[7] = PowerONStatus;
            sndbuf[8] = IRAutoControl;
            sndbuf[9] = IRACEnable;
            sndbuf[10] = SendIRWhenPowerOn;
            sndbuf[11] = SwingEnable;
            sndbuf[12] = PowerSaveEnable;
            for (int i = 0; i < 5; i++)
                sndbuf[13 + i] = FanSpeedChoose[i];
            for (int i = 0; i < 6; i++)
                sndbuf[18 + i] = ModeChoose[i];
            for (int i = 0; i < 8; i++)
                sndbuf[24 + i] = TeamperatureRange[i];
            sndbuf[32] = SensorType;
            // Two sensors fill bytes 33..40, the layout ReadDLPACPageSettings reads back at
            // 58..65.
            for (int i = 0; i < mySensorInfo.Count; i++)
            {
                sndbuf[33 + i * 4] = mySensorInfo[i].Enable;
                sndbuf[34 + i * 4] = mySensorInfo[i].SubnetID;
                sndbuf[35 + i * 4] = mySensorInfo[i].DeviceID;
                sndbuf[36 + i * 4] = mySensorInfo[i].ChannelID;
            }
            sndbuf[41] = TemperatureUinit;//控制面板当前使用的单位，0-℃；1-℉

            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x19ac, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            isSaveEnviroACSeting = false;
            return true;
        }

        /// <summary>
        /// 读取空调面板设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadACDefaultSetting(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Only types in EnviroNewPanelHKNewVersionDeviceTypeList are queried; for every other
            // type the method returns true without sending. Reply bytes 25..32 replace
            // ACDefaultSetting. No save flag is cleared, and a failed send leaves the list as it
            // was.
            byte[] sndbuf = null;
            if (EnviroPanelDeviceTypeList.EnviroNewPanelHKNewVersionDeviceTypeList.Contains(DeviceType))
            {
                sndbuf = new byte[1] { (byte)LoopID };
                if (HDLUDP.AddBufToSndList(ref sndbuf, 0x19c2, SubnetID, DeviceID,
                      false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                      DeviceIP, device))
                {
                    ACDefaultSetting.Clear();
                    for (int i = 0; i < 8; i++)
                        ACDefaultSetting.Add(sndbuf[25 + i]);
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false; ;
                }
            }
            return true;
        }

        /// <summary>
        /// 读取控制面板空调主机设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadHVACInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads host settings with no request payload: reply byte 26 is enable, 27 and 28 the
            // host address, 29 the temperature compensation, 30 the count, 31 the control way, and
            // 32 and 33 the power-on settings. Setters fold out-of-range values, for example a
            // count of 0 becomes 1. With isReadDefaultConfig the non-address values are then
            // replaced, compensation becoming 10. Failure returns false and leaves isSaveHVACInfo
            // set.
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0e4, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {

                Enable = sndbuf[26];//启用主机
                // The subnet goes on the field first so the HVACDevID setter's lookup sees the
                // complete new address.
                _HVACSubnetID = sndbuf[27];
                HVACDevID = sndbuf[28];
                TemperatureCompensation = sndbuf[29];
                ACNum = sndbuf[30];
                ControlWays = sndbuf[31];
                SendIRWhenPowerOn = sndbuf[32];
                PowerONStatus = sndbuf[33];
                CommonFunction.TimeBetwnNext(10, device);
                if (device.isReadDefaultConfig)
                {
                    Enable = 1;
                    ACNum = 1;
                    ControlWays = 1;
                    SendIRWhenPowerOn = 1;
                    PowerONStatus = 1;
                    TemperatureCompensation = 10;
                }
            }
            else
            {
                return false; ;
            }
            isSaveHVACInfo = false;
            return true;
        }

        /// <summary>
        /// 保存控制面板空调主机设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveHVACInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Writes the eight host values in the order ReadHVACInfo reads them, payload index 0
            // matching reply byte 26. Unlike SaveDLPACPageSettings, the host address is taken from
            // the backing fields rather than from the getters that follow a bound device.
            byte[] sndbuf = new byte[8];
            sndbuf[0] = Enable;
            sndbuf[1] = _HVACSubnetID;
            sndbuf[2] = _HVACDevID;
            sndbuf[3] = TemperatureCompensation;
            sndbuf[4] = ACNum;
            sndbuf[5] = ControlWays;
            sndbuf[6] = SendIRWhenPowerOn;
            sndbuf[7] = PowerONStatus;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0e6, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            sndbuf = null;
            isSaveHVACInfo = false;
            return true;
        }

        /// <summary>
        /// 读取红外调节空调使用
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadIRACEnable(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads one byte at reply offset 25 into IRACEnable; isReadDefaultConfig forces 1.
            // Failure returns false and leaves isSaveIRACEnable unchanged.
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0f0, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                IRACEnable = sndbuf[25];
                if (device.isReadDefaultConfig)
                    IRACEnable = 1;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false; ;
            }
            isSaveIRACEnable = false;
            return true;
        }

        /// <summary>
        /// 保存红外调节空调使用
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveIRACEnable(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Sends IRACEnable as a one-byte frame and clears isSaveIRACEnable on success.
            byte[] sndbuf = new byte[] { IRACEnable };
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0xe0f2, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            isSaveIRACEnable = false;
            return true;
        }

        /// <summary>
        /// 读取控制面板当前使用空调主机
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadIRAutomaticControl(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Splits reply byte 25 into nibbles: the high nibble becomes ControlACRunning and the
            // low nibble IRAutoControl, so 0x31 gives 3 and 1. isReadDefaultConfig then sets both
            // to 1.
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1906, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                ControlACRunning = Convert.ToByte(((sndbuf[25] >> 4) & 0x0f));
                IRAutoControl = Convert.ToByte(((sndbuf[25] >> 0) & 0x0f));
                if (device.isReadDefaultConfig)
                {
                    ControlACRunning = 1;
                    IRAutoControl = 1;
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false; ;
            }
            isSaveControlACRunning = false;
            return true;
        }

        /// <summary>
        /// 保存控制面板当前使用空调主机
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveIRAutomaticControl(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Recombines the pair as ControlACRunning * 16 + IRAutoControl, so 1 and 1 give 17
            // (0x11). ReadIRAutomaticControl recovers both only while each stays within 0..15.
            byte[] sndbuf = new byte[1];
            sndbuf[0] = Convert.ToByte((ControlACRunning << 4) + IRAutoControl);
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1908, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            isSaveControlACRunning = false;
            return true;
        }

        /// <summary>
        /// 读取控制面板空调传感器选择设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadACSensorInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Reads the sensor group: reply byte 25 is SensorType, followed by eight four-byte
            // blocks, sensor i at 26 + 4i to 29 + 4i (enable, subnet, device, channel), so sensor
            // 8 reads 54..57. The list is cleared and rebuilt only after a successful send.
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1913, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                SensorType = sndbuf[25];
                mySensorInfo.Clear();
                for (byte i = 0; i < 8; i++)
                {
                    SensorInfo mySensor = new SensorInfo(ProjectStructGuid);
                    mySensor.ID = (byte)(i + 1);
                    mySensor.Enable = sndbuf[25 + i * 4 + 1];
                    byte tmpSubnetID = sndbuf[25 + i * 4 + 2];
                    byte tmpDeviceID = sndbuf[25 + i * 4 + 3];
                    mySensor.ChannelID = sndbuf[25 + i * 4 + 4];
                    mySensor.SetSubnetIDAndDeviceIDManual(tmpSubnetID, tmpDeviceID);
                    mySensorInfo.Add(mySensor);
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false; ;
            }
            isSaveSensorInfo = false;
            return true;
        }

        /// <summary>
        /// 保存控制面板空调传感器选择设置
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveACSensorInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Packs 33 bytes: SensorType, then up to eight four-byte blocks at 1 + 4i, so sensor 8
            // occupies 29..32 and missing sensors leave zeros. Each payload index is 25 below the
            // matching ReadACSensorInfo reply byte. Addresses come from the sensor getters, so
            // bound sensors send their device's current address.
            byte[] sndbuf = new byte[33];
            sndbuf[0] = SensorType;
            for (int i = 0; i < mySensorInfo.Count; i++)
            {
                SensorInfo mySensor = mySensorInfo[i];
                sndbuf[i * 4 + 1] = mySensor.Enable;
                sndbuf[i * 4 + 2] = mySensor.SubnetID;
                sndbuf[i * 4 + 3] = mySensor.DeviceID;
                sndbuf[i * 4 + 4] = mySensor.ChannelID;
            }
            if (HDLUDP.AddBufToSndList(ref sndbuf, 0x1915, SubnetID, DeviceID,
                false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false; ;
            }
            isSaveSensorInfo = false;
            return true;
        }

        /// <summary>
        /// 克隆该对象
        /// </summary>
        /// <returns></returns>
        public PanelAC Clone()
        {
            // Deep copy by JSON round trip. The copy is built through the parameterless
            // constructor, so its collections get their own handlers and restored items are
            // subscribed as they are added; listeners of the original are not carried over.
            string temp = JsonConvert.SerializeObject(this);
            PanelAC Clones = JsonConvert.DeserializeObject<PanelAC>(temp);
            return Clones;
        }
    }
}
