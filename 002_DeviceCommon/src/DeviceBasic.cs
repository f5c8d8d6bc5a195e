/*
 * Models one bus device as a serializable base object: its address (subnet and device ID, with old
 * values kept for readdressing), type, remark, MAC, version strings, and UI and transfer flags,
 * plus the byte-level exchanges that read or write them through HDLUDP.AddBufToSndList. Property
 * setters and the observable collections feed NotifyPropertyChanged, which stamps
 * DevicePropertieChangedTime and raises PropertyChanged only while Downloading is false;
 * ReadDeviceBasciCommonConfig sets Downloading, and ReadDeviceRemarkAddSetReadPages or
 * ReadDefaulConfig clear it. Readdressing tries SaveDeviceAddressWithRondom first and falls back
 * to SaveDeviceAddressWithMAC, both polling UDPReceive reply queues in a loop. Static helpers map
 * a DeviceType code to a category label, a sort rank and a concrete subclass, and the lookup
 * methods find a FunctionBasic in whichever list the runtime subclass owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUserControl;
using System.Drawing;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace DeviceCommon
{
    /// <summary>
    /// 设备基类，包括“设备基本信息（子网ID，设备ID，设备型号，描述，远程控制密码）”，设备基本操作（读取设备型号、备注、固件，保存设备备注，读写设备当前场景）
    /// </summary>
    [Serializable]
    public class DeviceBasic
    {
        /// <summary>
        /// 设备发生属性改变的委托
        /// </summary>
        /// <param name="objDev"></param>
        /// <param name="objProperty"></param>
        /// <param name="propertyname"></param>
        public delegate void PropertyChangeDelegate(System.Object objDev, object objFunction, System.Object objProperty, System.String propertyname);
        /// <summary>
        /// Raised by both NotifyPropertyChanged overloads with this device as the first argument.
        /// Nothing is raised while Downloading is true, so a listener misses every change made
        /// during a download and must re-read the device afterwards if it needs the final values.
        /// </summary>
        public event PropertyChangeDelegate PropertyChanged;
        /// <summary>
        /// Private fields marked [JsonProperty] are written and read by Newtonsoft.Json, which is
        /// how Clone carries them. Public properties without [JsonIgnore] are serialized by default
        /// as well. Fields with no attribute, such as _SubnetID below, reach the JSON only through
        /// their public property.
        /// </summary>
        [JsonPropertyAttribute]
        private Guid _DeviceChildNodeGuid;

        [JsonPropertyAttribute]
        private Guid _ProjectGuid;//设备所在的项目的ID

        [JsonPropertyAttribute]
        private Guid _DeviceGuid;//设备的物理地址存储，子网号＋设备号

        /// <summary>
        /// Neither address byte carries [JsonProperty]; both travel in JSON through the SubnetID
        /// and DeviceID properties, whose setters notify.
        /// </summary>
        private byte _SubnetID;//设备子网号
        private byte _DeviceID;//设备ID

        /// <summary>
        /// Overwritten with DateTime.Now on every NotifyPropertyChanged call, even when Downloading
        /// suppresses the event itself, so it records the last change attempt rather than the last
        /// event delivered.
        /// </summary>
        private DateTime _DevicePropertieChangedTime = new DateTime();//设备属性改变时间
        private DateTime _AddInProjectDateTime;//设置加入项目时间

        [JsonPropertyAttribute]
        private string _Remark = "";//设备备注
        /// <summary>
        /// Unlike ReadedPages, DeviceUpgradeLog, AnalogInfo and AnalogInfoBroadcastsetting, this
        /// collection gets no CollectionChanged handler in the constructor, so edits to it raise no
        /// PropertyChanged.
        /// </summary>
        public ObservableCollection<byte> SimpleDesignAry = new ObservableCollection<byte>();

        private int _DeviceType = 0;//设备类型

        [JsonPropertyAttribute]
        private string _MAC = "";//设备MAC地址 

        /// <summary>
        ///固件版本
        /// </summary>
        [JsonPropertyAttribute]
        private string _FirmwareVersion = CsConst.mstrUnRead;

        /// <summary>
        /// 读取到的设备升级成功的版本
        /// </summary>
        [JsonPropertyAttribute]
        private string _UpgradedVersion = "";//升级完成的固件版本
        /// <summary>
        ///硬件版本
        /// </summary>
        [JsonPropertyAttribute]
        private string _MCUHint = "";

        [JsonPropertyAttribute]
        private string _HardwareVersion = CsConst.mstrUnRead;

        private bool _isHasE548Resopne = false;//是否收到过E548回复，为了处理某些设备如双色温，防止叠加回复
        private CommonEnum.DeviceAddType _DeviceAddType = CommonEnum.DeviceAddType.OffLineAdd;//ADD DEVICE BY WAY

        /// <summary>
        /// Defaults to 255, not 0. ReadDeviceRemarkAddSetReadPages and SaveDeviceBasciCommonConfig
        /// treat page 0 specially, but they take the page as a parameter, not from this field.
        /// </summary>
        [JsonPropertyAttribute]
        private byte _PageIndex = 255;


        /// <summary>
        /// Hooks the four collections' CollectionChanged events so that additions (and, for the two
        /// analog lists, replacements) flow into NotifyPropertyChanged. The collections are created
        /// by field initializers, which run before this body, so none of them is null here;
        /// subclasses chaining to this constructor get the same wiring.
        /// </summary>
        public DeviceBasic()
        {
            DeviceUpgradeLog.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DeviceUpgradeLog_CollectionChanged);
            ReadedPages.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ReadedPages_CollectionChanged);
            AnalogInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AnalogInfo_CollectionChanged);
            AnalogInfoBroadcastsetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AnalogInfoBroadcastsetting_CollectionChanged);
        }

        /// <summary>
        /// Only Add and Replace notify; Remove, Move and the Reset raised by Clear stay silent. So
        /// in ReadAnalogInfo the Clear raises nothing, and each following Add raises one
        /// "AnalogInfo" notification unless Downloading is set.
        /// </summary>
        void AnalogInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(null, "AnalogInfo");
            }
        }

        /// <summary>
        /// Same rule as AnalogInfo. SaveAnalogBroadcastSetting's index assignments are Replace
        /// actions, so each byte it corrects raises one "AnalogInfoBroadcastsetting" notification.
        /// </summary>
        void AnalogInfoBroadcastsetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(null, "AnalogInfoBroadcastsetting");
            }
        }

        /// <summary>
        /// Fires only on Add. ReadDeviceRemarkAddSetReadPages adds each non-zero page at most once,
        /// so a listener sees one "Read Device Config" per newly read page, and none while
        /// Downloading is true.
        /// </summary>
        void ReadedPages_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }

        /// <summary>
        /// Only new log entries notify; removing entries from the upgrade log or clearing it is
        /// silent.
        /// </summary>
        void DeviceUpgradeLog_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                NotifyPropertyChanged(null, "UpgradeLog");
            }
        }
        [JsonPropertyAttribute]
        public Guid DeviceChildNodeGuid
        {
            get { return _DeviceChildNodeGuid; }
            // The single-argument overload puts the new value in the objFunction slot of
            // PropertyChangeDelegate and passes null as objProperty, so handlers of these setters
            // find the value in the second argument, not the third.
            set { _DeviceChildNodeGuid = value; NotifyPropertyChanged(_DeviceChildNodeGuid, "DeviceChildNodeGuid"); }
        }

        /// <summary>
        /// 设备所在的项目的ID
        /// </summary>
        public Guid ProjectGuid
        {
            get { return _ProjectGuid; }
            set { _ProjectGuid = value; NotifyPropertyChanged(_ProjectGuid, "ProjectGuid"); }
        }

        /// <summary>
        /// 设备的物理地址存储，子网号＋设备号
        /// </summary>
        public Guid DeviceGuid
        {
            get { return _DeviceGuid; }
            // Unlike the setters around it, this one raises no notification and leaves
            // DevicePropertieChangedTime unchanged.
            set { _DeviceGuid = value; }
        }

        /// <summary>
        /// 设备子网号
        /// </summary>
        public byte SubnetID
        {
            get { return _SubnetID; }
            // Setting SubnetID does not touch OldSubnetID. The address-saving methods send to the
            // Old values and expect the confirmation from the new ones, so during a readdress the
            // new value goes here while the old one stays in OldSubnetID until success copies it
            // over.
            set { _SubnetID = value; NotifyPropertyChanged(_SubnetID, "SubnetID"); }
        }

        /// <summary>
        /// 新地址系统要用到的变量
        /// </summary>
        public byte OldSubnetID
        {
            // Holds the subnet the physical device still answers on while isNeedSysDeviceAddress
            // is set. ReadDeviceMac and all readdress commands target it, and a confirmed 0xF006
            // reply copies SubnetID into it.
            get;
            set;
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        public byte DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; NotifyPropertyChanged(_DeviceID, "DeviceID"); }

        }

        /// <summary>
        /// 新地址系统要用到的变量
        /// </summary>
        public byte OldDeviceID
        {
            // Counterpart of OldSubnetID for the device number, updated together with it when a
            // readdress is confirmed.
            get;
            set;
        }

        /// <summary>
        /// 是否随机地址后重新加主机，民宿、highpowered系统被复制新设备需要设置随机地址并修改主机网关
        /// </summary>
        public bool isNeedSysDeviceAddress
        {
            // When true, ReadDeviceBasciCommonConfig and SaveDeviceBasciCommonConfig readdress the
            // device before anything else, and ReadDeviceMac addresses the old subnet and device.
            // A matching 0xF006 confirmation in either address-saving method sets it back to
            // false.
            get;
            set;
        }

        /// <summary>
        /// 设备信息可能被修改了，着重看子网、设备号、mac地址等是否更改
        /// </summary>
        public bool isDeviceInfoChanged
        {
            get;
            set;
        }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            // The setter notifies, but reading the remark from the device writes _Remark directly
            // in ReadDeviceRemarkAddSetReadPages, so a freshly read remark raises no "Remark"
            // notification.
            set { _Remark = value; NotifyPropertyChanged(_Remark, "Remark"); }
        }
        /// <summary>
        /// 是否保存备注到设备，有的时候只是读取了而没有修改
        /// </summary>
        public bool isSaveRemark
        {
            // Cleared after a remark is read from the device. SaveDeviceBasciCommonConfig writes
            // the remark when this is true or when the page is 0, and does not clear it after a
            // successful write.
            get;
            set;
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public int DeviceType
        {
            get { return _DeviceType; }
            // Every derived member below (model, catalog, description, category, sensor checks)
            // looks DeviceType up in the static type lists on each read. ReCheckDeviceType sets it
            // from a reply, and SetDeviceCatalog sets it after choosing the subclass; changing it
            // here does not change the object's class.
            set { _DeviceType = value; NotifyPropertyChanged(_DeviceType, "DeviceType"); }

        }
        /// <summary>
        /// 设备MAC地址
        /// </summary>
        public string MAC
        {
            get
            {
                return _MAC;
            }
            set
            {
                // Kept as eight two-digit hex groups joined by dots, as ReadDeviceMac builds it,
                // e.g. "00.1A.2B.3C.4D.5E.6F.70". Both address-saving methods split on '.' and
                // parse each part in base 16, so a value in another shape makes Convert.ToByte
                // throw there.
                _MAC = value; NotifyPropertyChanged(_MAC, "MAC");
            }
        }
        /// <summary>
        ///固件版本
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this._FirmwareVersion;
            }
            set
            {
                // Plain store with no notification; ReadDeviceFireWare bypasses even this setter
                // by writing the field.
                _FirmwareVersion = value;
            }
        }
        /// <summary>
        /// 读取到的设备升级成功的版本
        /// </summary>
        public string UpgradedVersion
        {
            get
            {
                return this._UpgradedVersion;
            }
            set
            {
                _UpgradedVersion = value;
            }
        }
        /// <summary>
        ///硬件版本
        /// </summary>
        public string MCUHint
        {
            get
            {
                return this._MCUHint;
            }
            set
            {
                // ReadDeviceHardWare fills this with a 20-byte segment of its reply and also
                // appends the same text to HardwareVersion, so the two values overlap.
                _MCUHint = value;
            }
        }

        /// <summary>
        /// Starts as CsConst.mstrUnRead. ReadDeviceHardWare replaces it with space-joined segments
        /// of its reply and is the one path in this class that then notifies "HardwareVersion".
        /// </summary>
        public string HardwareVersion
        {
            get
            {
                return this._HardwareVersion;
            }
            set
            {
                _HardwareVersion = value;
            }
        }

        /// <summary>
        /// 设备IP，DeviceIP之所以关联改变_MAC，是明白jsonio设备传输时包含了IP地址，方便远程进行设备，直接通过IP地址通讯
        /// </summary>
        public string DeviceIP
        {
            // Passed along with the address to most AddBufToSndList calls in this class; the
            // remark read and write and the readdress commands use overloads that take no IP.
            get;
            set;
        }

        /// <summary>
        /// 是否收到过E548回复，为了处理某些设备如双色温，防止叠加回复
        /// </summary>
        public bool isHasE548Resopne
        {
            get { return _isHasE548Resopne; }
            set { _isHasE548Resopne = value; }
        }
        /// <summary>
        /// 添加设备方式
        /// </summary>
        public CommonEnum.DeviceAddType DeviceAddType
        {
            // Defaults to OffLineAdd. ReadAnalogInfo and ReadAnalogBroadcastSetting copy a fixed
            // number of reply bytes for OffLineAdd devices and a count taken from the reply for
            // any other add type.
            get
            {
                return _DeviceAddType;
            }
            set
            {
                _DeviceAddType = value;
            }
        }

        /// <summary>
        /// 显示的设备提示信息，子网-设备号\备注
        /// </summary>
        [JsonIgnore]
        public string DeviceHint
        {
            get
            {
                // Subnet, device and remark, e.g. SubnetID 1, DeviceID 12 and Remark "Hall" give
                // "1-12\Hall"; an empty remark leaves "1-12\".
                return string.Format("{0}-{1}\\{2}", SubnetID, DeviceID, Remark);
            }
        }

        [JsonIgnore]
        public string strModel
        {
            get
            {
                // Resolved from DeviceType on every read with nothing cached, so it follows a
                // DeviceType change immediately.
                return DeviceTypeList.GetDeviceModel(DeviceType).ToString().Trim();
            }
        }

        [JsonIgnore]
        public string DeviceCatalogType
        {
            get
            {
                return DeviceTypeList.GetDeviceCatalogType(DeviceType);
            }
        }

        /// <summary>
        /// 获取设备描述
        /// </summary>
        [JsonIgnore]
        public string strDescription
        {
            get
            {
                // Keeps only the text before the first '(' and trims it, e.g. "Dimmer 4ch (old)"
                // becomes "Dimmer 4ch"; a description without '(' is only trimmed.
                string strTmp = DeviceTypeList.GetDeviceDescribe(DeviceType).ToString();

                if (strTmp.Contains('('))
                {
                    strTmp = strTmp.Split('(')[0].ToString();
                }
                return strTmp.Trim();
            }
        }

        /// <summary>
        /// 根据设备类型获取群组最大值
        /// </summary>
        [JsonIgnore]
        public int intMaxValue
        {
            get { return DeviceTypeList.GetMaxValueFromPublicModeGroup(DeviceType); }
        }

        /// <summary>
        /// 是否单通道温度传感器
        /// </summary>
        [JsonIgnore]
        public bool isOneChannelTemperatureSensor
        {
            get
            {
                // True when DeviceType is in any of nine sensor lists. These are the lists
                // DeviceCategory labels as sensors, minus the temperature-sensor list, which
                // isFourChannelTemperatureSensor checks instead.
                if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                    Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(DeviceType) ||
                    Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(DeviceType) ||
                    Sensor_MiniDeviceTypeList.RENVETOMiniSenserDeviceTypeList.Contains(DeviceType) ||
                    Sensor_MontionDeviceTypeList.RENVETOMotionSenserDeviceTypeList.Contains(DeviceType) ||
                    Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(DeviceType) ||
                    Sensor_MSPUBRFDeviceTypeList.RENVETONormalWirelessSensorDeviceTypeList.Contains(DeviceType) ||
                    Sensor_MSPUDeviceTypeList.HDLMSPUSenserDeviceTypeList.Contains(DeviceType) ||
                    Sensor_MSWDeviceTypeList.RENVETOWindRainSensorDeviceType.Contains(DeviceType))
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// 是否四通道温度传感器
        /// </summary>
        [JsonIgnore]
        public bool isFourChannelTemperatureSensor
        {
            get
            {
                // Checks only the temperature-sensor list, the one sensor list left out of
                // isOneChannelTemperatureSensor.
                if (Sensor_TemperatueDeviceTypeList.RENVETOTsensorDeviceType.Contains(DeviceType))
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// 是否地暖模块
        /// </summary>
        [JsonIgnore]
        public bool isFHModule
        {
            get
            {
                if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDeviceType.Contains(DeviceType))
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// 根据设备类型获取设备类别名称
        /// </summary>
        [JsonIgnore]
        public string DeviceCategory
        {
            get
            {
                // The lists are tested top to bottom and the first match wins, so a type held by
                // two lists gets the earlier label; a type in both the dimmer and a sensor list is
                // labelled a dimmer. Labels are language-table texts, and CompareStrings turns
                // them back into ranks by comparing the same texts.
                string strCategory = "";
                if (DimmerDeviceType.RENVETODimmerDeviceTypeList.Contains(DeviceType) || DMXDeviceTypeList.HDLDMXDeviceTypeList.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[53].CurrentDisplay;//调光模块
                }
                else if (RelayDeviceTypeList.RENVETORelayDeviceTypeList.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[54].CurrentDisplay;//彩灯模块
                }
                else if (CurtainDeviceTypeList.RENVETOCurtainModuleDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[56].CurrentDisplay;//窗帘模块
                }
                else if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType) ||
                         DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType) ||
                         EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType) ||
                         MatalMultiFunctionDeviceTypeList.AllMatalMultiFunctionDeviceTypeList.Contains(DeviceType) ||
                         HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[57].CurrentDisplay;//面板模块
                }
                else if (AudioDeviceTypeList.AudioBoxDeviceTypeList.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[58].CurrentDisplay;//音源模块
                }
                else if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[59].CurrentDisplay;
                }
                else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType))
                {
                    // Wireless dry-contact variants with a relay, dimmer or curtain channel get
                    // their own labels (866, 867, 868). Within the relay and dimmer sets, a type
                    // also listed in the matching ...WithDryContactDeviceType list is labelled as
                    // an ordinary relay (54) or dimmer (53) module instead.
                    if (DryContactDeviceType.WirelessMS04WithRelayChn.Contains(DeviceType))
                    {
                        if (DryContactDeviceType.RelayWithDryContactDeviceType.Contains(DeviceType))
                            strCategory = ControlCommonCscont.myLanguageList[54].CurrentDisplay;
                        else
                            strCategory = ControlCommonCscont.myLanguageList[866].CurrentDisplay;
                    }
                    else if (DryContactDeviceType.WirelessMS04WithDimmerChn.Contains(DeviceType))
                    {
                        if (DryContactDeviceType.DimmerWithDryContactDeviceType.Contains(DeviceType))
                            strCategory = ControlCommonCscont.myLanguageList[53].CurrentDisplay;
                        else
                            strCategory = ControlCommonCscont.myLanguageList[867].CurrentDisplay;
                    }
                    else if (DryContactDeviceType.WirelessMS04WithOneCurtain.Contains(DeviceType))
                    {
                        strCategory = ControlCommonCscont.myLanguageList[868].CurrentDisplay;
                    }
                    else
                    {
                        strCategory = ControlCommonCscont.myLanguageList[60].CurrentDisplay;//干接点
                    }
                }
                else if (HDLIRSenderDeviceType.HDOldIrModuleDeviceTypeLists.Contains(DeviceType) || HDLIRSenderDeviceType.HDNewIrModuleDeviceTypeLists.Contains(DeviceType))
                {
                    // Old and new IR module lists share one label, although SetDeviceCatalog
                    // builds different classes for them.
                    strCategory = ControlCommonCscont.myLanguageList[577].CurrentDisplay;//红外转发器
                }
                else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[62].CurrentDisplay;//暖通模块
                }
                else if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                         Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(DeviceType) ||
                         Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(DeviceType) ||
                         Sensor_MiniDeviceTypeList.RENVETOMiniSenserDeviceTypeList.Contains(DeviceType) ||
                         Sensor_MontionDeviceTypeList.RENVETOMotionSenserDeviceTypeList.Contains(DeviceType) ||
                         Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(DeviceType) ||
                         Sensor_MSPUBRFDeviceTypeList.RENVETONormalWirelessSensorDeviceTypeList.Contains(DeviceType) ||
                         Sensor_MSPUDeviceTypeList.HDLMSPUSenserDeviceTypeList.Contains(DeviceType) ||
                         Sensor_MSWDeviceTypeList.RENVETOWindRainSensorDeviceType.Contains(DeviceType) ||
                         Sensor_TemperatueDeviceTypeList.RENVETOTsensorDeviceType.Contains(DeviceType))
                {
                    // Covers the nine lists of isOneChannelTemperatureSensor plus the temperature
                    // list, but only for types not already claimed by an earlier branch such as
                    // floor heating.
                    strCategory = ControlCommonCscont.myLanguageList[63].CurrentDisplay;//传感器
                }
                else if (FanModuleDeviceTypeList.RENVETOFanModuleDeviceTypeLists.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[64].CurrentDisplay;//风机模块
                }
                else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[65].CurrentDisplay;//RCU总线遥控
                }
                else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[66].CurrentDisplay;//I/O模块
                }
                else if (DoorbellDeviceTypeList.RENVETODoorBellDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[67].CurrentDisplay;//门铃模块
                }
                else if (MHICDeviceTypeList.RENVETOCardReaderDeviceType.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[68].CurrentDisplay;//读卡器模块
                }
                else if (HotelHostDeviceTypeList.RENVETOHotelHostModuleDeviceTypeLists.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[69].CurrentDisplay;//酒店总机
                }
                else if (GatewayDeviceTypeList.HDLIPModuleDeviceTypeLists.Contains(DeviceType))
                {
                    strCategory = ControlCommonCscont.myLanguageList[71].CurrentDisplay;//网关
                }
                else if (LogicDeviceTypeList.LogicDeviceType.Contains(DeviceType) ||
                         Rs232DeviceTypeList.RENVETORs232DeviceType.Contains(DeviceType) ||
                         SecurityDeviceTypeList.RENVETOSecurityDeviceTypeList.Contains(DeviceType))
                {
                    // Logic, RS232 and security types all share the control label, so
                    // CompareStrings gives them the same rank 11.
                    strCategory = ControlCommonCscont.myLanguageList[925].CurrentDisplay;//控制
                }
                else
                {
                    // Types found in no list get language entry 132, which CompareStrings never
                    // tests, so such devices rank 254 there.
                    strCategory = ControlCommonCscont.myLanguageList[132].CurrentDisplay;
                }
                return strCategory;
            }
        }

        #region 设备控件改变
        /// <summary>
        /// OnProcess
        /// </summary>
        /// <param name="proces"></param>
        public virtual void OnProcess(int proces)
        {
            // Stores the value in CurrenProcess before raising the event, so a handler reading
            // CurrenProcess sees the same number; an override that skips base.OnProcess leaves
            // both undone.
            CurrenProcess = proces;
            if (this.DownloadOrUploadProcessEvent != null)
                this.DownloadOrUploadProcessEvent(proces);
        }

        /// <summary>
        /// 通知进度控件改变
        /// </summary>
        /// <param name="process"></param>
        public delegate void DownloadOrUploadProcessHandle(int process);
        /// <summary>
        /// 通知进度控件改变
        /// </summary>
        public event DownloadOrUploadProcessHandle DownloadOrUploadProcessEvent;

        /// <summary>
        /// 设备属性改变，主要有如下属性，Remark="备注",DeviceType="设备类型",RoomGuid="房间ID",DeviceScene="设备场景",isReadTargetEnable="是否读取目标按钮使能",ResetFail="重设地址是否失败",
        /// 			/// Resetting="正在重设地址",ResetSuccess=" 重设地址是否成功",UploaFail="上传是否失败"
        /// </summary>
        /// <param name="property">Property事实都是null</param>
        /// <param name="propertyName"></param>
        protected virtual void NotifyPropertyChanged(Object property, [System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            // The timestamp is taken before the Downloading check, so it moves even when the event
            // is suppressed.
            DevicePropertieChangedTime = DateTime.Now;
            // While Downloading is true nothing is raised; for example, pages recorded by
            // ReadDeviceRemarkAddSetReadPages during a read started by ReadDeviceBasciCommonConfig
            // produce no event, because Downloading is cleared only after the page is added.
            if (this.PropertyChanged != null && !Downloading)
            {
                this.PropertyChanged(this, property, null, propertyName);
            }
        }

        /// <summary>
        /// Passes function and property through in their own slots, unlike the overload above,
        /// which puts its value in the function slot and null in the property slot.
        /// </summary>
        protected virtual void NotifyPropertyChanged(Object function, Object property, String propertyName)
        {
            DevicePropertieChangedTime = DateTime.Now;
            if (this.PropertyChanged != null && !Downloading)
            {
                this.PropertyChanged(this, function, property, propertyName);
            }
        }
        #endregion

        /// <summary>
        /// 设备属性变化时间
        /// </summary>
        public DateTime DevicePropertieChangedTime
        {
            get { return _DevicePropertieChangedTime; }
            set { _DevicePropertieChangedTime = value; }
        }

        /// <summary>
        /// 最近同步备份Cloud的时间
        /// </summary>
        public System.DateTime LastSysCloudTime
        {
            get;
            set;
        }

        /// <summary>
        /// 设置加入项目时间
        /// </summary>
        public DateTime AddInProjectDateTime
        {
            get { return _AddInProjectDateTime; }
            set { _AddInProjectDateTime = value; }
        }

        /// <summary>
        /// 房间
        /// </summary>
        public Guid RoomGuid
        {
            get { return _RoomGuid; }
            // Notifies with null rather than the new Guid. strRegion resolves this Guid against
            // the BuildingGuid values of the device's project.
            set { _RoomGuid = value; NotifyPropertyChanged(null, "RoomGuid"); }
        }
        private Guid _RoomGuid;

        /// <summary>
        /// 读取目标按钮可用，如果正在读取目标按钮需要进行读保护，禁用读取按钮
        /// </summary>
        public bool isReadTargetEnable
        {
            get;
            set;
        }

        /// <summary>
        /// 获取区域
        /// </summary>
        [JsonIgnore]
        public string strRegion
        {
            get
            {
                // Starts from language entry 155 and returns it unchanged when RoomGuid is empty,
                // when no project in CsConst.myProjectList has this ProjectGuid, or when no
                // building in that project has a BuildingGuid equal to RoomGuid; otherwise
                // BuildingStruct.GetZoneAllName builds the full name.
                string strZoneName = ControlCommonCscont.myLanguageList[155].CurrentDisplay;
                if (this.RoomGuid != Guid.Empty)
                {
                    #region 查找该设备对象
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == this.ProjectGuid).Count() > 0)
                    {
                        ProjectStruct currentPrj = CsConst.myProjectList.Where(p => p.ProjectGuid == this.ProjectGuid).FirstOrDefault();
                        if (currentPrj.myBuildingList.Where(p => p.BuildingGuid == this.RoomGuid).Count() > 0)
                        {
                            BuildingStruct currentBuilding = currentPrj.myBuildingList.Where(p => p.BuildingGuid == this.RoomGuid).FirstOrDefault();
                            // This getter has a side effect: a matched building whose ProjectGuid
                            // is still empty gets this device's ProjectGuid before its zone name
                            // is built.
                            if (currentBuilding.ProjectGuid == Guid.Empty) currentBuilding.ProjectGuid = ProjectGuid;
                            strZoneName = BuildingStruct.GetZoneAllName(currentBuilding, currentPrj);
                        }
                    }
                    #endregion
                }
                return strZoneName;
            }
        }

        /// <summary>
        /// 当前进度
        /// </summary>
        [JsonIgnore]
        public int CurrenProcess { get; set; }

        [JsonIgnore]
        public DateTime SendBufferTime { get; set; }

        #region 上传下载设备自身设计参数
        /// <summary>
        /// 发送缓存次数，当发送次数超过管理共享，不能发送其它设备的上传下载数据
        /// </summary>
        int _SendCount = 0;
        [JsonIgnore]
        public int SendCount
        {
            get
            {
                return _SendCount;
            }
            set
            {
                _SendCount = value;
            }
        }
        /// <summary>
        /// 接收缓存次数，当接收此数超过定义，也不能进行共享传输
        /// </summary>
        int _ReceiveCount = 0;
        [JsonIgnore]
        public int ReceiveCount
        {
            get
            {
                return _ReceiveCount;
            }
            set
            {
                _ReceiveCount = value;
            }
        }
        /// <summary>
        /// 正在上传
        /// </summary>
        [JsonIgnore]
        bool _Uploading = false;
        [JsonIgnore]
        public bool Uploading
        {
            get
            {
                return _Uploading;
            }
            set
            {
                // Starting an upload clears UploaFail, so a previous failure no longer shows
                // during the new attempt; setting false leaves UploaFail as it is. No notification
                // is raised here.
                _Uploading = value;
                if (_Uploading)
                {
                    UploaFail = false;
                }
            }
        }
        bool _ResetSuccess = false;
        [JsonIgnore]
        public bool ResetSuccess
        {
            get
            {
                return _ResetSuccess;
            }
            set
            {
                _ResetSuccess = value;
                // Notifies with the value read back through the getter, which is the value just
                // stored.
                NotifyPropertyChanged(ResetSuccess, "ResetSuccess");
            }
        }
        bool _ResetFail = false;

        /// <summary>
        /// 重设地址是否失败
        /// </summary>
        [JsonIgnore]
        public bool ResetFail
        {
            get
            {
                return _ResetFail;
            }
            set
            {
                _ResetFail = value;
                NotifyPropertyChanged(_ResetFail, "ResetFail");
            }
        }
        //设定当前设备是否重复设备地址，主要用于通迅双色温模块
        bool _Resetting = false;

        /// <summary>
        /// 正在重设地址
        /// </summary>
        [JsonIgnore]
        public bool Resetting
        {
            get
            {
                return _Resetting;
            }
            set
            {
                // Entering the resetting state first clears ResetSuccess and then ResetFail, each
                // raising its own notification, and only then raises "Resetting". Listeners
                // therefore see two false results before Resetting becomes true; leaving the state
                // touches neither result.
                _Resetting = value;
                if (_Resetting)
                {
                    ResetSuccess = false;
                    ResetFail = false;
                }
                NotifyPropertyChanged(Resetting, "Resetting");
            }
        }
        #endregion

        /// <summary>
        /// 当前页面
        /// </summary>
        [JsonPropertyAttribute]
        public byte PageIndex
        {
            get
            {
                return _PageIndex;
            }
            set
            {
                // Plain store; unlike most settable members it raises no notification.
                _PageIndex = value;
            }
        }
        /// <summary>
        /// 是否初始化成功
        /// </summary>
        public bool isInitializeSuccee
        {
            get;
            set;
        }

        #region 上传参数设定
        /// <summary>
        /// 上传是否失败
        /// </summary>
        [JsonIgnore]
        public bool UploaFail { get; set; }
        /// <summary>
        /// 已经上传成功过
        /// </summary>
        [JsonPropertyAttribute]
        public bool isUploaded { get; set; }
        /// <summary>
        /// 正在下载
        /// </summary>
        [JsonIgnore]
        public bool Downloading { get; set; }
        /// <summary>
        /// 界面是否正在刷新的过程中，此时要避免如模块输出变更刷新界面
        /// </summary>
        [JsonIgnore]
        public bool isRefresh { get; set; }
        /// <summary>
        /// 字符所在矩形区域
        /// </summary>
        [JsonIgnore]
        public RectangleF StringRectangle { get; set; }
        /// <summary>
        /// 是否已经选中
        /// </summary>
        [JsonIgnore]
        public bool isSelected { get; set; }
        /// <summary>
        /// 是否拖拽在设备之上
        /// </summary>
        [JsonIgnore]
        public bool isDragOver { get; set; }
        /// <summary>
        /// Pages already read, each stored at most once; page 0 is never added. Additions notify
        /// through ReadedPages_CollectionChanged unless Downloading is set.
        /// </summary>
        public ObservableCollection<byte> ReadedPages = new ObservableCollection<byte>();
        [JsonIgnore]
        public byte DeviceTestStatus { get; set; }
        /// <summary>
        /// 是否已经初始化了设备默认参数
        /// </summary>
        [JsonIgnore]
        public bool isReadDefaultConfig
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 升级状况记录
        /// </summary>
        public ObservableCollection<UpgradeLog> DeviceUpgradeLog = new ObservableCollection<UpgradeLog>();

        #region 上传下载数据项目
        /// <summary>
        /// 是否上载数据
        /// </summary>
        [JsonIgnore]
        public bool isSelectUpload
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Filled only by ReadAnalogInfo with payload bytes of its reply; the broadcast list beside
        /// it is filled by ReadAnalogBroadcastSetting and written back by
        /// SaveAnalogBroadcastSetting.
        /// </summary>
        public ObservableCollection<byte> AnalogInfo = new ObservableCollection<byte>();//环境量设置
        public ObservableCollection<byte> AnalogInfoBroadcastsetting = new ObservableCollection<byte>();//广播设置

        /// <summary>
        /// 读取环境量设置
        /// </summary>
        /// <returns></returns>
        public bool ReadAnalogInfo(byte[] arayTmp)
        {
            // On success the reply replaces arayTmp through the ref parameter, and the payload
            // read here starts at index 25. An offline-added device takes exactly four bytes; any
            // other takes reply byte 16 minus 11, capped at the array end. E.g. byte 16 = 15
            // copies indices 25 to 28, and 11 or less copies nothing.
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xE440, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                AnalogInfo.Clear();
                if (DeviceAddType == CommonEnum.DeviceAddType.OffLineAdd)
                {
                    for (int i = 0; i < 4; i++)
                        AnalogInfo.Add(arayTmp[25 + i]);
                }
                else
                {
                    for (int i = 0; i < arayTmp[16] - 11 && 25 + i < arayTmp.Length; i++)
                    {
                        AnalogInfo.Add(arayTmp[25 + i]);
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 是否需要保存广播设置
        /// </summary>
        public bool isSaveAnalogInfoBroadcastsetting
        {
            get;
            set;
        }

        /// <summary>
        /// 读取广播设置
        /// </summary>
        /// <returns></returns>
        public bool ReadAnalogBroadcastSetting(byte[] arayTmp)
        {
            // Same pattern as ReadAnalogInfo with 0xE444: an offline-added device takes eight
            // fixed bytes from index 25, any other takes reply byte 16 minus 11, capped at the
            // array length.
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xE444, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                AnalogInfoBroadcastsetting.Clear();
                if (DeviceAddType == CommonEnum.DeviceAddType.OffLineAdd)
                {
                    for (int i = 0; i < 8; i++)
                        AnalogInfoBroadcastsetting.Add(arayTmp[25 + i]);
                    // These four values are the same ones SaveAnalogBroadcastSetting enforces, so
                    // after this read an offline-added device already holds what a save would
                    // write in those positions. The assignments are Replace actions and each one
                    // notifies.
                    AnalogInfoBroadcastsetting[0] = (byte)2;//指令类型
                    AnalogInfoBroadcastsetting[3] = (byte)2;//广播设置寄存器
                    AnalogInfoBroadcastsetting[6] = (byte)1;//广播设置寄存器长度
                    AnalogInfoBroadcastsetting[7] = (byte)36;//广播时间、间隔
                }
                else
                {
                    for (int i = 0; i < arayTmp[16] - 11 && 25 + i < arayTmp.Length; i++)
                        AnalogInfoBroadcastsetting.Add(arayTmp[25 + i]);
                }
                // A fresh read leaves nothing pending, so the save flag is cleared.
                this.isSaveAnalogInfoBroadcastsetting = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 保存广播设置
        /// </summary>
        /// <returns></returns>
        public bool SaveAnalogBroadcastSetting()
        {
            // Builds the 8-byte payload from the collection. When the collection holds fewer than
            // 8 bytes, each missing slot is appended as 0 while the array slot keeps its default
            // 0, so both end equal; e.g. a 5-byte collection gains three zeros.
            byte[] arayTmp = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                if (this.AnalogInfoBroadcastsetting.Count > i)
                    arayTmp[i] = this.AnalogInfoBroadcastsetting[i];
                else
                {
                    this.AnalogInfoBroadcastsetting.Add(0);
                }
            }
            // Bytes 0, 3, 6 and 7 are forced to 2, 2, 1 and 36 in both the payload and the
            // collection whatever the device or user supplied; each collection write is a Replace
            // and notifies.
            if (arayTmp[0] != 2)
            {
                this.AnalogInfoBroadcastsetting[0] = (byte)2;
                arayTmp[0] = 2;
            }
            if (arayTmp[3] != 2)
            {
                this.AnalogInfoBroadcastsetting[3] = (byte)2;
                arayTmp[3] = 2;
            }
            if (arayTmp[6] != (byte)1)
            {
                this.AnalogInfoBroadcastsetting[6] = (byte)1;
                arayTmp[6] = (byte)1;
            }
            if (arayTmp[7] != 36)
            {
                this.AnalogInfoBroadcastsetting[7] = (byte)36;
                arayTmp[7] = 36;
            }
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xE446, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                // The pending-save flag is cleared only after a successful send; a failed send
                // returns false and leaves it set.
                this.isSaveAnalogInfoBroadcastsetting = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 强制再次检测设备类型
        /// </summary>
        /// <returns></returns>
        public bool ReCheckDeviceType()
        {
            byte[] arayTmp = null;
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0x000E, SubnetID, DeviceID, false, false, true, false, true, DeviceIP, this))
            {
                // The type arrives big-endian in reply bytes 19 and 20, e.g. 0x02 and 0x58 give 2
                // × 256 + 88 = 600. Assigning through DeviceType notifies and changes all derived
                // category values, but the object keeps its class; only SetDeviceCatalog picks a
                // subclass.
                DeviceType = arayTmp[19] * 256 + arayTmp[20];
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 读取相关固件版本
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceFireWare()
        {
            byte[] arayTmp = null;
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xEFFD, SubnetID, DeviceID, false, false, true, false, true, DeviceIP, this))
            {
                // Reply bytes 25 to 46 (22 bytes) hold the firmware text; it is written to the
                // field directly, so no notification fires, unlike ReadDeviceHardWare.
                byte[] TmpAry = new byte[22];
                for (int j = 0; j < 22; j++)
                {
                    TmpAry[j] = arayTmp[j + 25];
                }
                arayTmp = null;
                _FirmwareVersion = CommonFunction.Byte2String(TmpAry);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        ///  设备地址延时同步jsonio搜索，因可能已经加入到项目中，发jsonio之后的用户回复直接就进行了操作，
        ///  导致了发送一个命令后，一直没有收到回复，无法进行后续操作，若延时同步处理，使得设备连续紧接着的操作不被jsonio搜索包中断，保证可读不能正常要下载的问题
        /// </summary>
        public void QuickFindDevice()
        {
            byte[] arayTmp = null;
            // The call's result is discarded and no reply is read here; this method only sends the
            // 0xE442 request to the current address.
            HDLUDP.AddBufToSndList(ref arayTmp, 0xE442, SubnetID, DeviceID, false, false, false, false, false, DeviceIP, this);//发送jsonio搜索请求，快速检测一下设备在线时间，供给设备备份定时器使用
        }

        /// <summary>
        ///  设备硬件版本和固化程序版本是否修改
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceHardWare()
        {
            byte[] arayTmp = null;
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0x3024, SubnetID, DeviceID, false, false, true, false, true, DeviceIP, this))
            {
                // Reply layout read here: bytes 25 to 34 start HardwareVersion, bytes 35 to 54
                // become MCUHint and are appended after a space, then 10-byte segments at 55, 65
                // and 75 are appended when byte 16 exceeds 41, 51 and 61 and the reply is long
                // enough. E.g. byte 16 = 52 with a 75-byte reply yields four parts.
                byte lengec = 10;
                byte[] TmpAry = new byte[lengec];
                Array.Copy(arayTmp, 25, TmpAry, 0, lengec);
                _HardwareVersion = CommonFunction.Byte2String(TmpAry);//反馈回来的无线模块 mix power...
                lengec = 20;
                TmpAry = new byte[lengec];
                Array.Copy(arayTmp, 35, TmpAry, 0, lengec);
                _MCUHint = CommonFunction.Byte2String(TmpAry);
                _HardwareVersion += " " + _MCUHint;//12in1信号强度
                if (arayTmp[16] > 41 && arayTmp.Length >= 65)
                {
                    lengec = 10;
                    TmpAry = new byte[lengec];
                    Array.Copy(arayTmp, 55, TmpAry, 0, lengec);
                    _HardwareVersion += " " + CommonFunction.Byte2String(TmpAry);
                }
                if (arayTmp[16] > 51 && arayTmp.Length >= 75)
                {
                    lengec = 10;
                    TmpAry = new byte[lengec];
                    Array.Copy(arayTmp, 65, TmpAry, 0, lengec);
                    _HardwareVersion += " " + CommonFunction.Byte2String(TmpAry);
                }
                if (arayTmp[16] > 61 && arayTmp.Length >= 85)
                {
                    lengec = 10;
                    TmpAry = new byte[lengec];
                    Array.Copy(arayTmp, 75, TmpAry, 0, lengec);
                    _HardwareVersion += " " + CommonFunction.Byte2String(TmpAry);
                }
                // The assembled string is passed as the value, so a listener receives the full
                // space-joined text.
                NotifyPropertyChanged(HardwareVersion, "HardwareVersion");
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 读取设备备注并同步设置已读页数
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="isReadRemark"></param>
        /// <returns></returns>
        public bool ReadDeviceRemarkAddSetReadPages(byte PageIndex, bool isReadRemark = false)
        {
            //记录已读页
            if (PageIndex != 0 && !ReadedPages.Contains(PageIndex))
                ReadedPages.Add(PageIndex);
            // Non-zero pages were recorded just above. The remark is fetched only for page 0 with
            // isReadRemark true; ReadDeviceConfig passes no isReadRemark, so through that path
            // this method only records pages and clears Downloading.
            if (PageIndex == 0 & isReadRemark)
            {
                #region 读取设备备注
                byte[] arayTmp = null;//读取备注
                // Uses the same 0x000E request as ReCheckDeviceType, but reads reply bytes 25 to
                // 44 as the remark instead of bytes 19 and 20 as the type.
                if (HDLUDP.AddBufToSndList(ref arayTmp, 0x000E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), this))
                {
                    byte[] TmpAry = new byte[20];
                    Array.Copy(arayTmp, 25, TmpAry, 0, TmpAry.Length);
                    // The field is written directly, bypassing the Remark setter and its
                    // notification.
                    _Remark = CommonFunction.Byte2String(TmpAry);//读取备注
                    arayTmp = null;
                    TmpAry = null;
                    isSaveRemark = false;//刚读入备注
                }
                else return false;
                #endregion
            }
            // Clears Downloading on every path that reaches here, ending the suppression
            // ReadDeviceBasciCommonConfig started; a failed remark read returns earlier and leaves
            // Downloading as it was.
            Downloading = false;
            return true;
        }

        /// <summary>
        /// 读取设备MAC地址
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceMac()
        {
            byte[] arayTmp = null;
            //读取设备MAC地址
            if (HDLUDP.AddBufToSndList(ref arayTmp, 0xF003, isNeedSysDeviceAddress ? OldSubnetID : SubnetID, isNeedSysDeviceAddress ? OldDeviceID : DeviceID, false, false, true, false, true, DeviceIP, this))
            {
                // Reply bytes 25 to 32 become eight uppercase two-digit hex groups joined by dots,
                // e.g. 0x0A and 0xFF become "0A" and "FF"; the request went to the old address
                // when isNeedSysDeviceAddress is set, and the MAC setter notifies.
                MAC = arayTmp[25].ToString("X2") + "." + arayTmp[26].ToString("X2") + "." + arayTmp[27].ToString("X2") + "." + arayTmp[28].ToString("X2") + "." + arayTmp[29].ToString("X2")
                   + "." + arayTmp[30].ToString("X2") + "." + arayTmp[31].ToString("X2") + "." + arayTmp[32].ToString("X2");
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// 采用MAC地址保存设备地址
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveDeviceAddressWithMAC()
        {
            int reSendTCount = 0;
            bool isSuccess = false;
            bool isReSend = true;
            // Payload layout: bytes 0 to 7 are the MAC parsed back from the dotted hex string,
            // byte 8 the new SubnetID and byte 9 the new DeviceID; the command itself is addressed
            // to OldSubnetID and OldDeviceID.
            byte[] Send_Buffer_MAC = new byte[10];
            string[] TmpAryMac = MAC.Split('.');//将"."分割为8个byte
            for (int i = 0; i < TmpAryMac.Length; i++)
            {
                Send_Buffer_MAC[i] = Convert.ToByte(TmpAryMac[i], 16);
            }
            Send_Buffer_MAC[8] = SubnetID;//延续目标设备原来的地址
            Send_Buffer_MAC[9] = DeviceID;

            DateTime nowTime = DateTime.Now;
            DateTime compareTime = DateTime.Now;
            // Loop without a sleep: each pass either resends, detects a timeout or scans
            // CMD_F006Queue. A timeout is CommonFunction.Compare(now, last send) above 2000; the
            // counter breaks out once it passes 4, so the command is sent five times in all before
            // the method gives up.
            while (!isSuccess)
            {
                if (isReSend)
                {
                    HDLUDP.AddBufToSndList(ref Send_Buffer_MAC, 0xF005, OldSubnetID, OldDeviceID, false, false, false, false, this);
                    nowTime = DateTime.Now;
                    isReSend = false;
                }
                compareTime = DateTime.Now;
                if (CommonFunction.Compare(compareTime, nowTime) > 2000)
                {
                    reSendTCount++;
                    if (reSendTCount > 4)
                    {
                        break;
                    }
                    isReSend = true;
                    continue;
                }
                if (UDPReceive.CMD_F006Queue.Count > 0)
                {
                    for (int j = 0; j < UDPReceive.CMD_F006Queue.Count; j++)
                    {
                        AppSession sessionTmp = UDPReceive.CMD_F006Queue[j];
                        // A reply counts only if it comes from the new address (bytes 17 and 18)
                        // and carries 0xF0 0x06 at bytes 21 and 22; sessions that do not match are
                        // left untouched.
                        if (sessionTmp.BytesData[17] == SubnetID && sessionTmp.BytesData[18] == DeviceID && sessionTmp.BytesData[21] == 0xf0 && sessionTmp.BytesData[22] == 0x06)
                        {
                            // Success makes the new address current: the Old values catch up,
                            // readdressing is no longer pending, and the consumed reply session is
                            // disposed.
                            OldSubnetID = SubnetID;
                            OldDeviceID = DeviceID;
                            this.isNeedSysDeviceAddress = false;//重设地址成功过
                            sessionTmp.Dispose();
                            isSuccess = true;
                            break;
                        }
                    }
                }
            }
            if (!isSuccess)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 采用随机安全码，对233设备保存地址
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveDeviceAddressWithRondom()
        {
            // Three exchanges in order: 0xFE03 to the old address to obtain six bytes, 0xFE05
            // carrying the buffer from CommonFunction.AddressNewPWDSetup, then the same 0xF005
            // exchange as SaveDeviceAddressWithMAC. The MAC is read first because every payload
            // starts with it, and ReadDeviceMac targets the old address while
            // isNeedSysDeviceAddress is set.
            if (!ReadDeviceMac())
                return false;
            byte[] Send_Buffer_MAC = new byte[10];
            string[] TmpAryMac = MAC.Split('.');//将"."分割为8个byte
            for (int i = 0; i < TmpAryMac.Length; i++)
            {
                Send_Buffer_MAC[i] = Convert.ToByte(TmpAryMac[i], 16);
            }
            Send_Buffer_MAC[8] = SubnetID;//延续目标设备原来的地址
            Send_Buffer_MAC[9] = DeviceID;
            #region 重设地址
            // Send_Buffer_2 is 15 bytes: the 10-byte MAC and address buffer is copied to positions
            // 0 to 9, and the six reply bytes are later written to 9 to 14, replacing byte 9.
            byte[] Send_Buffer_2 = new byte[15];
            Send_Buffer_MAC.CopyTo(Send_Buffer_2, 0);
            bool isSuccess = false;
            bool isReSend = true;
            int reSendTCount = 0;

            DateTime nowTime = DateTime.Now;
            DateTime compareTime = DateTime.Now;
            while (!isSuccess)
            {
                if (isReSend)
                {
                    HDLUDP.AddBufToSndList(ref Send_Buffer_MAC, 0xFE03, OldSubnetID, OldDeviceID, false, false, false, false, this);
                    nowTime = DateTime.Now;
                    isReSend = false;
                }
                compareTime = DateTime.Now;
                // The first two exchanges use a 1000 timeout and a limit of 3, so each sends at
                // most four times and then returns false directly instead of breaking out.
                if (CommonFunction.Compare(compareTime, nowTime) > 1000)
                {
                    reSendTCount++;
                    if (reSendTCount > 3)
                    {
                        return false;
                    }
                    isReSend = true;
                    continue;
                }
                if (UDPReceive.CMD_FE04Queue.Count > 0)
                {
                    for (int j = 0; j < UDPReceive.CMD_FE04Queue.Count; j++)
                    {
                        AppSession sessionTmp = UDPReceive.CMD_FE04Queue[j];
                        if (sessionTmp != null)
                        {
                            // FE04 replies shorter than 33 bytes are skipped. The match is on the
                            // old address, because the device has not moved yet at this stage.
                            if (sessionTmp.BytesData.Length >= 33)
                            {
                                if (sessionTmp.BytesData[17] == OldSubnetID && sessionTmp.BytesData[18] == OldDeviceID && sessionTmp.BytesData[21] == 0xfe && sessionTmp.BytesData[22] == 0x04)
                                {
                                    for (int k = 0; k < 6; k++)
                                    {
                                        Send_Buffer_2[9 + k] = sessionTmp.BytesData[25 + k];//安全密码
                                    }
                                    sessionTmp.Dispose();
                                    isSuccess = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Reached with isSuccess true only after the first loop matched, since its failure
            // path returns; the flag is then reset for the next exchange.
            if (isSuccess)
            {
                isSuccess = false;
                // The helper receives both buffers, and its result replaces Send_Buffer_2 as the
                // 0xFE05 payload.
                Send_Buffer_2 = CommonFunction.AddressNewPWDSetup(Send_Buffer_MAC, Send_Buffer_2);
                reSendTCount = 0;
                isReSend = true;

                while (!isSuccess)
                {
                    if (isReSend)
                    {
                        HDLUDP.AddBufToSndList(ref Send_Buffer_2, 0xFE05, OldSubnetID, OldDeviceID, false, false, false, false, this);//发送重设地址命令
                        nowTime = DateTime.Now;
                        isReSend = false;
                    }
                    compareTime = DateTime.Now;
                    if (CommonFunction.Compare(compareTime, nowTime) > 1000)
                    {
                        reSendTCount++;
                        if (reSendTCount > 3)
                        {
                            return false;
                        }
                        isReSend = true;
                        continue;
                    }
                    if (UDPReceive.CMD_FE06Queue.Count > 0)
                    {
                        for (int j = 0; j < UDPReceive.CMD_FE06Queue.Count; j++)
                        {
                            AppSession sessionTmp = UDPReceive.CMD_FE06Queue[j];
                            if (sessionTmp != null)
                            {
                                // Like the FE04 check, the FE06 confirmation is matched on the old
                                // address and the command bytes 0xFE 0x06.
                                if (sessionTmp.BytesData[17] == OldSubnetID && sessionTmp.BytesData[18] == OldDeviceID && sessionTmp.BytesData[21] == 0xfe && sessionTmp.BytesData[22] == 0x06)
                                {
                                    sessionTmp.Dispose();
                                    isSuccess = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // Counters reset for the final 0xF005 exchange, which repeats
            // SaveDeviceAddressWithMAC: a 2000 timeout, five sends, a break on failure, and a
            // success matched on the new address that updates the Old values.
            reSendTCount = 0;
            isSuccess = false;
            isReSend = true;

            while (!isSuccess)
            {
                if (isReSend)
                {
                    HDLUDP.AddBufToSndList(ref Send_Buffer_MAC, 0xF005, OldSubnetID, OldDeviceID, false, false, false, false, this);
                    nowTime = DateTime.Now;
                    isReSend = false;
                }
                compareTime = DateTime.Now;
                if (CommonFunction.Compare(compareTime, nowTime) > 2000)
                {
                    reSendTCount++;
                    if (reSendTCount > 4)
                    {
                        break;
                    }
                    isReSend = true;
                    continue;
                }
                if (UDPReceive.CMD_F006Queue.Count > 0)
                {
                    for (int j = 0; j < UDPReceive.CMD_F006Queue.Count; j++)
                    {
                        AppSession sessionTmp = UDPReceive.CMD_F006Queue[j];
                        if (sessionTmp != null)
                        {
                            if (sessionTmp.BytesData[17] == SubnetID && sessionTmp.BytesData[18] == DeviceID && sessionTmp.BytesData[21] == 0xf0 && sessionTmp.BytesData[22] == 0x06)
                            {
                                OldSubnetID = SubnetID;
                                OldDeviceID = DeviceID;
                                this.isNeedSysDeviceAddress = false;//重设地址成功过
                                sessionTmp.Dispose();
                                isSuccess = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (!isSuccess)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取设备默认配置参数
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public virtual bool ReadDeviceConfig(byte PageIndex)
        {

            // Base behaviour only records PageIndex in ReadedPages and clears Downloading; the
            // method is virtual, so a subclass's version runs in its place.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex))
                return false;
            return true;
        }

        /// <summary>
        /// 采用MAC地址保存设备之前
        /// 读取素有设备参数
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public bool ReadDeviceBasciCommonConfig(byte PageIndex)
        {
            // Downloading is set before readdressing so the notifications that follow are held
            // back; this method does not clear it, and ReadDeviceRemarkAddSetReadPages or
            // ReadDefaulConfig does. The random-code method is tried first and the MAC method only
            // when it fails.
            this.Downloading = true;
            if (this.isNeedSysDeviceAddress)
            {
                if (!SaveDeviceAddressWithRondom())
                {
                    if (!SaveDeviceAddressWithMAC())
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 设备地址存储前
        /// 保存设备参数
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public bool SaveDeviceBasciCommonConfig(byte PageIndex)
        {
            //重设地址
            if (this.isNeedSysDeviceAddress)
            {
                // Same fallback as the read side: the random-code readdress first, then the
                // MAC-only one; when both fail, the remark is not written.
                if (!SaveDeviceAddressWithRondom())
                {
                    if (!SaveDeviceAddressWithMAC())
                        return false;
                }
            }
            // The remark is written on page 0 every time and on other pages only when isSaveRemark
            // is set. StringToByte's bytes go into a fixed 20-byte buffer via
            // CopyRemarkBufferToSendBuffer, the same size the read side takes from reply bytes 25
            // to 44.
            if (PageIndex == 0 || isSaveRemark)
            {
                byte[] arayTmp = new byte[20];
                byte[] aryByteTmp = CommonFunction.StringToByte(_Remark);
                CommonFunction.CopyRemarkBufferToSendBuffer(aryByteTmp, arayTmp, 0, 20);
                aryByteTmp = null;
                if (HDLUDP.AddBufToSndList(ref arayTmp, 0x0010, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), this))//发送设备备注
                {
                    CommonFunction.TimeBetwnNext(20, this);
                    arayTmp = null;
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// 保存设备默认配置
        /// </summary>        
        /// <returns></returns>
        public virtual bool SaveDeviceConfig(byte PageIndex)
        {
            // Virtual entry point for saving; the base version does only the readdress and remark
            // work, and false from that step is passed straight back.
            if (!SaveDeviceBasciCommonConfig(PageIndex))
                return false;
            return true;
        }

        /// <summary>
        /// 克隆设备
        /// </summary>
        /// <returns></returns>
        public DeviceBasic Clone()
        {
            // Deep copy by JSON round trip: only what Newtonsoft.Json serializes survives, meaning
            // public members not marked [JsonIgnore] and private fields marked [JsonProperty].
            // Ignored state such as Uploading, SendCount or isSelected starts at its default in
            // the copy, and deserialization goes through the two DeviceConvert converters.
            string strTmp = JsonConvert.SerializeObject(this);
            DeviceBasic newTmp = JsonConvert.DeserializeObject<DeviceBasic>(strTmp, new DeviceConvert.DeviceBasicConverter(), new DeviceConvert.LightBasicConverter());
            return newTmp;
        }

        /// <summary>
        /// 检测设备默认情况，用于继电器可能有的
        /// </summary>
        public void ReadDefaulConfig()
        {
            //网关
            if (this is GatewayStruct)
            {
                (this as GatewayStruct).ReadGatewayDefaulConfig();
            }
            //彩灯模块
            if (this is Relay)
            {
                (this as Relay).ReadRelayDefaulConfig();
            }
            //调光模块
            else if (this is Dimmer)
            {
                (this as Dimmer).ReadDimmerDefaulConfig();
            }
            //调光模块
            else if (this is DMX)
            {
                (this as DMX).ReadDMXDefaulConfig();
            }
            //面板—常规系统
            else if (this is NormalPanle)
            {
                (this as NormalPanle).ReadNormalPanleDefaulConfig();
            }
            //面板—DLP面板
            else if (this is DLPPanel)
            {
                (this as DLPPanel).ReadDLPPanleDefaulConfig();
            }
            //面板—折线式酒店系统
            else if (this is HotelACPanel)
            {
                (this as HotelACPanel).ReadHotelACPanelDefaulConfig();
            }
            //面板—新环控面板
            else if (this is EnviroPanel)
            {
                (this as EnviroPanel).ReadEnviroPanleDefaulConfig();
            }
            //面板—金属面板
            else if (this is MatalMultiFunction)
            {
                (this as MatalMultiFunction).ReadMataPanleDefaulConfig();
            }
            //面板—HVAC模块
            else if (this is HVAC)
            {
                (this as HVAC).ReadHVACDefaulConfig();
            }
            //面板—新地暖模块
            else if (this is FHModule)
            {
                (this as FHModule).ReadFHModuleDefaulConfig();
            }
            //器件—窗帘模块
            else if (this is CurtainModule)
            {
                (this as CurtainModule).ReadCurtainDefaulConfig();
            }
            //器件—卷帘帘模块
            else if (this is RollerCurtainModule)
            {
                (this as RollerCurtainModule).ReadRollerCurtainDefaulConfig();
            }
            //器件-贝加莱窗帘模块
            else if (this is TrietexCurtainModule)
            {
                (this as TrietexCurtainModule).ReadTrietexCurtainDefaulConfig();
            }
            //器件-101-104干接点
            else if (this is DryContact)
            {
                // Within the DryContact branch the more specific classes are tested before the
                // plain DryContact call, so each object gets the most specific reader listed; IOU
                // is only reachable here, so an IOU object gets its reader only as a DryContact.
                if (this is DryContact2R)
                {
                    (this as DryContact2R).ReadDryContact2RDefaulConfig();
                }
                else if (this is DryContactD)
                {
                    (this as DryContactD).ReadDryContactDDefaulConfig();
                }
                else if (this is DryContactCurtain)
                {
                    (this as DryContactCurtain).ReadDryContactCurtainDefaulConfig();
                }
                else if (this is IOU)
                {
                    (this as IOU).ReadIOUDefaulConfig();
                }
                else
                    (this as DryContact).ReadDryContactDefaulConfig();
            }
            //器件-A-BUS音源模块
            else if (this is Music)
            {
                (this as Music).ReadMusicDefaulConfig();
            }
            //器件—1探头红外转发器
            else if (this is OneChannelIRSender)
            {
                (this as OneChannelIRSender).ReadOneChannelIRSenderDefaulConfig();
            }
            //器件—4探头红外转发器
            else if (this is FourChannelIRSender)
            {
                (this as FourChannelIRSender).ReadFourChannelIRSenderDefaulConfig();
            }
            //传感器-微型传感器
            else if (this is MiniSensor)
            {
                (this as MiniSensor).ReadMiniSensorDefaulConfig();
            }
            //传感器-12in1传感器
            else if (this is Sensor_12In1)
            {
                (this as Sensor_12In1).ReadSensor12In1DefaulConfig();
            }
            //传感器-8in1探头
            else if (this is Sensor_8In1)
            {
                (this as Sensor_8In1).ReadSensor8In1DefaulConfig();
            }
            //传感器-7in1探头
            else if (this is Sensor_7In1)
            {
                (this as Sensor_7In1).ReadSensor7In1DefaulConfig();
            }
            //传感器-外置干接点型
            else if (this is Sensor_MSOUT)
            {
                (this as Sensor_MSOUT).ReadSensor_MSOUTDefaulConfig();
            }
            //RS232-RS232接口
            else if (this is RS232)
            {
                (this as RS232).ReadRS232DefaulConfig();
            }
            //控制-逻辑块单元
            else if (this is Logic)
            {
                (this as Logic).ReadLogicDefaulConfig();
            }
            //传感器-安全模块
            else if (this is SecurityModule)
            {
                (this as SecurityModule).ReadSecurityDefaulConfig();
            }
            // Clears Downloading after whichever reader ran, or when none matched. The gateway
            // test above is a separate if, so a GatewayStruct is still tested against the else-if
            // chain that follows it.
            this.Downloading = false;
        }

        /// <summary>
        /// 获取灯光设备的情景点功能名称
        /// </summary>
        /// <param name="ZoneID"></param>
        /// <returns></returns>
        public string GetLightDeviceZone(byte ZoneID)
        {
            string strTmp = "";
            if (this is LightDeviceBasic)
            {
                // Collects the lights in the zone and returns the first region name that differs
                // from the language entry 155 text strRegion uses when no room resolves; returns
                // "" for non-light devices, empty zones, or zones whose lights all lack a room.
                List<LightBasic> tmpList = (this as LightDeviceBasic).myLightDimmerList.Where(p => p.ZoneID == ZoneID).ToList();
                if (tmpList != null && tmpList.Count > 0)
                {
                    List<string> strZoneName = tmpList.Where(p => p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay).Select(p => p.strRegion).ToList();
                    strTmp += strZoneName.FirstOrDefault();
                }
            }
            return strTmp;
        }


        /// <summary>
        /// 获取灯光设备的Scene功能名称
        /// </summary>
        /// <param name="ZoneID"></param>
        /// <returns></returns>
        public string GetLightDeviceSceneRemark(byte ZoneID, byte SceneID, bool isShowSceneID = false)
        {
            string strTmp = "";
            if (this is LightDeviceBasic)
            {
                // Matches on ZoneID and on LoopID equal to SceneID; the first match's Name is used
                // even when it is empty.
                LightSceneClass tmpScenes = (this as LightDeviceBasic).myLightSceneClass.Where(p => p.ZoneID == ZoneID && p.LoopID == SceneID).FirstOrDefault();
                if (tmpScenes != null)
                {
                    strTmp = tmpScenes.Name;
                }
            }
            // An empty result, whether no scene or an empty name, becomes the number when asked,
            // e.g. scene 5 with no name and isShowSceneID true returns "5".
            if (strTmp == "" & isShowSceneID)
                strTmp = SceneID.ToString();
            return strTmp;
        }

        /// <summary>
        /// 获取灯光设备的Sequence名称
        /// </summary>
        /// <param name="ZoneID"></param>
        /// <returns></returns>
        public string GetLightDeviceSequenceRemark(byte ZoneID, byte SequenceID, bool isShowSequenceID = false)
        {
            string strTmp = "";
            if (this is LightDeviceBasic)
            {
                // Same lookup and fallback as the scene version, over myLightSequenceClass with
                // SequenceID.
                LightSequenceClass tmpSequences = (this as LightDeviceBasic).myLightSequenceClass.Where(p => p.ZoneID == ZoneID && p.LoopID == SequenceID).FirstOrDefault();
                if (tmpSequences != null)
                {
                    strTmp = tmpSequences.Name;
                }
            }
            if (strTmp == "" & isShowSequenceID)
                strTmp = SequenceID.ToString();
            return strTmp;
        }

        #region 根据功能Guid号查找并返回一个FunctionBasic

        /// <summary>
        /// 根据功能Guid号查找并返回一个FunctionBasic
        /// </summary>
        /// <param name="functionguid"></param>
        /// <returns></returns>
        public FunctionBasic GetFunctionBasicByGuid(string functionguid)
        {
            // Matches on FunctionGuid.ToString(), which yields the lowercase hyphenated "D"
            // format, so functionguid must be written that way; an uppercase or braced string
            // finds nothing. Lists are searched one after another until a hit, and null comes back
            // when nothing matches or the runtime type has no branch here.
            FunctionBasic currentFunction = null;
            if (this is LightDeviceBasic)
            {
                // Light devices search dimmer channels, then dry-contact keys when the object is
                // also a DryContact, then scenes, then sequences.
                if ((this as LightDeviceBasic).myLightDimmerList.Count > 0 &&
                    ((this as LightDeviceBasic).myLightDimmerList.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as LightDeviceBasic).myLightDimmerList.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
                if (currentFunction == null)
                {
                    if (this is DryContact)
                    {
                        if ((this as DryContact).myDryContactKey.Count > 0 &&
                            ((this as DryContact).myDryContactKey.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                        {
                            currentFunction = (this as DryContact).myDryContactKey.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                        }
                    }
                }
                if (currentFunction == null)
                {
                    if ((this as LightDeviceBasic).myLightSceneClass.Count > 0 &&
                        ((this as LightDeviceBasic).myLightSceneClass.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as LightDeviceBasic).myLightSceneClass.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                    }
                }
                if (currentFunction == null)
                {
                    if ((this as LightDeviceBasic).myLightSequenceClass.Count > 0 &&
                        ((this as LightDeviceBasic).myLightSequenceClass.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as LightDeviceBasic).myLightSequenceClass.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                    }
                }
            }
            else if (this is PanelBasic)
            {
                // Panel lists are searched in the order buttons, AC, floor heating, music, fresh
                // air; the first list holding the Guid wins.
                bool isFind = false;
                if ((this as PanelBasic).myButtonList.Count > 0 &&
                      ((this as PanelBasic).myButtonList.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as PanelBasic).myButtonList.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                    isFind = true;
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelACList.Count > 0 &&
                          ((this as PanelBasic).myPanelACList.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelACList.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanleFHList.Count > 0 &&
                          ((this as PanelBasic).myPanleFHList.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanleFHList.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelMusic.Count > 0 &&
                          ((this as PanelBasic).myPanelMusic.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelMusic.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelFreshAir.Count > 0 &&
                          ((this as PanelBasic).myPanelFreshAir.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelFreshAir.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                        isFind = true;
                    }
                }
            }
            else if (this is CurtainModule)
            {
                if ((this as CurtainModule).myCurtainChannel.Count > 0 &&
                      ((this as CurtainModule).myCurtainChannel.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as CurtainModule).myCurtainChannel.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is RollerCurtainModule)
            {
                if ((this as RollerCurtainModule).myRollerCurtain.Count > 0 &&
                      ((this as RollerCurtainModule).myRollerCurtain.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as RollerCurtainModule).myRollerCurtain.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is TrietexCurtainModule)
            {
                if ((this as TrietexCurtainModule).myCurtainTrietex.Count > 0 &&
                      ((this as TrietexCurtainModule).myCurtainTrietex.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as TrietexCurtainModule).myCurtainTrietex.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is Music)
            {
                if ((this as Music).myMusicModule.Count > 0 &&
                     ((this as Music).myMusicModule.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as Music).myMusicModule.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is HVAC)
            {
                if ((this as HVAC).myHVACFunction.Count > 0 &&
                     ((this as HVAC).myHVACFunction.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as HVAC).myHVACFunction.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is FHModule)
            {
                if ((this as FHModule).myFHChannel.Count > 0 &&
                     ((this as FHModule).myFHChannel.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as FHModule).myFHChannel.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is IRSenderBasic)
            {
                if ((this as IRSenderBasic).IRCodes.Count > 0 &&
                     ((this as IRSenderBasic).IRCodes.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as IRSenderBasic).IRCodes.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            else if (this is RS232)
            {
                if ((this as RS232).myBusToRS232.Count > 0 &&
                     ((this as RS232).myBusToRS232.Where(p => p.FunctionGuid.ToString() == functionguid).Count() > 0))
                {
                    currentFunction = (this as RS232).myBusToRS232.Where(p => p.FunctionGuid.ToString() == functionguid).FirstOrDefault();
                }
            }
            return currentFunction;
        }
        #endregion

        #region 根据功能LoopID号查找并返回一个FunctionBasic

        /// <summary>
        /// 根据功能LoopID号查找并返回一个FunctionBasic；需要将参数1定为32768，表明可以查找到参数2（1）任意空情景
        /// 才能处理，如果是串口
        /// </summary>
        /// <param name="LoopID"></param>
        /// <returns></returns>
        public FunctionBasic GetFunctionBasicByLoopID(int LoopID, byte Param2 = 0)
        {
            // Like the Guid lookup but on LoopID, and the branches are tried in the order shown,
            // so an object matching LightDeviceBasic never reaches the later ones. Roller and
            // Trietex curtain modules ignore LoopID and return their first entry, and Logic
            // searches myUvList.
            FunctionBasic currentFunction = null;
            if (this is LightDeviceBasic)
            {
                if ((this as LightDeviceBasic).myLightDimmerList.Count > 0 &&
                    ((this as LightDeviceBasic).myLightDimmerList.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as LightDeviceBasic).myLightDimmerList.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is PanelBasic)
            {
                bool isFind = false;
                if ((this as PanelBasic).myButtonList.Count > 0 &&
                      ((this as PanelBasic).myButtonList.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as PanelBasic).myButtonList.Where(p => p.LoopID == LoopID).FirstOrDefault();
                    isFind = true;
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelACList.Count > 0 &&
                          ((this as PanelBasic).myPanelACList.Where(p => p.LoopID == LoopID).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelACList.Where(p => p.LoopID == LoopID).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanleFHList.Count > 0 &&
                          ((this as PanelBasic).myPanleFHList.Where(p => p.LoopID == LoopID).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanleFHList.Where(p => p.LoopID == LoopID).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelMusic.Count > 0 &&
                          ((this as PanelBasic).myPanelMusic.Where(p => p.LoopID == LoopID).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelMusic.Where(p => p.LoopID == LoopID).FirstOrDefault();
                        isFind = true;
                    }
                }
                if (!isFind)
                {
                    if ((this as PanelBasic).myPanelFreshAir.Count > 0 &&
                          ((this as PanelBasic).myPanelFreshAir.Where(p => p.LoopID == LoopID).Count() > 0))
                    {
                        currentFunction = (this as PanelBasic).myPanelFreshAir.Where(p => p.LoopID == LoopID).FirstOrDefault();
                        isFind = true;
                    }
                }
            }
            else if (this is CurtainModule)
            {
                if ((this as CurtainModule).myCurtainChannel.Count > 0 &&
                      ((this as CurtainModule).myCurtainChannel.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as CurtainModule).myCurtainChannel.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is RollerCurtainModule)
            {
                if ((this as RollerCurtainModule).myRollerCurtain.Count > 0)
                    currentFunction = (this as RollerCurtainModule).myRollerCurtain[0];
            }
            else if (this is TrietexCurtainModule)
            {
                if ((this as TrietexCurtainModule).myCurtainTrietex.Count > 0)
                {
                    currentFunction = (this as TrietexCurtainModule).myCurtainTrietex[0];
                }
            }
            else if (this is Music)
            {
                if ((this as Music).myMusicModule.Count > 0 &&
                     ((this as Music).myMusicModule.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as Music).myMusicModule.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is FHModule)
            {
                if ((this as FHModule).myFHChannel.Count > 0 &&
                     ((this as FHModule).myFHChannel.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as FHModule).myFHChannel.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is HVAC)
            {
                if ((this as HVAC).myHVACFunction.Count > 0 &&
                     ((this as HVAC).myHVACFunction.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as HVAC).myHVACFunction.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is Logic)
            {
                if ((this as Logic).myUvList.Count > 0 &&
                     ((this as Logic).myUvList.Where(p => p.LoopID == LoopID).Count() > 0))
                {
                    currentFunction = (this as Logic).myUvList.Where(p => p.LoopID == LoopID).FirstOrDefault();
                }
            }
            else if (this is RS232)
            {
                // LoopID is compared with Param1; an entry whose Param2 also matches is preferred,
                // otherwise the first Param1 match comes back. E.g. with LoopID 3 and entries
                // (3,1) and (3,2), Param2 2 returns (3,2) and Param2 5 returns (3,1).
                if ((this as RS232).myBusToRS232.Count > 0 &&
                     ((this as RS232).myBusToRS232.Where(p => p.Param1 == LoopID).Count() > 0))
                {
                    if ((this as RS232).myBusToRS232.Where(p => p.Param1 == LoopID && p.Param2 == Param2).Count() > 0)
                    {
                        currentFunction = (this as RS232).myBusToRS232.Where(p => p.Param1 == LoopID && p.Param2 == Param2).FirstOrDefault();
                    }
                    else
                    {
                        currentFunction = (this as RS232).myBusToRS232.Where(p => p.Param1 == LoopID).FirstOrDefault();
                    }
                }
            }
            else if (this is IRSenderBasic)//IR通道
            {
                // For types in this list only FourChannelIRSender objects are searched. LoopID up
                // to 200 selects a UV entry whose FourChannelIRUVStatus is 1 when Param2 is 255
                // and 0 otherwise; LoopID above 200 selects universal sequence LoopID − 200, e.g.
                // 203 gives sequence 3.
                if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceTypeWith200Learner.Contains(this.DeviceType))//4通道IR模块
                {
                    if (this is FourChannelIRSender)
                    {
                        if (LoopID <= 200)//标准码
                        {
                            if ((this as FourChannelIRSender).myUVList.Count > 0)//有通道要查单按键信息
                            {
                                if (Param2 == 255)
                                {
                                    if ((this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID && p.FourChannelIRUVStatus == 1).Count() > 0)
                                    {
                                        currentFunction = (this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID && p.FourChannelIRUVStatus == 1).FirstOrDefault();
                                    }
                                }
                                else
                                {
                                    if ((this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID && p.FourChannelIRUVStatus == 0).Count() > 0)
                                    {
                                        currentFunction = (this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID && p.FourChannelIRUVStatus == 0).FirstOrDefault();
                                    }
                                }
                            }
                        }
                        else//扩展码
                        {
                            if ((this as FourChannelIRSender).myUniversalSequence.Count > 0)
                            {
                                if ((this as FourChannelIRSender).myUniversalSequence.Where(p => p.LoopID == LoopID - 200).Count() > 0)
                                {
                                    currentFunction = (this as FourChannelIRSender).myUniversalSequence.Where(p => p.LoopID == LoopID - 200).FirstOrDefault();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Types in this list use three ranges: up to 100 looks up IRCodes by LoopID,
                    // 101 to 200 looks up UV entry LoopID − 100 with the same Param2 rule (150
                    // gives UV 50), and above 200 looks up universal sequence LoopID − 200.
                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1301.Contains(DeviceType))//单通道红外模块 ，与4通道一样包含有1再包含有2，就必须区分标准码1、4通道带UV1，2、4通道带序列2
                    {
                        if (LoopID <= 100)//标准码
                        {
                            if ((this as IRSenderBasic).IRCodes.Count > 0 && ((this as IRSenderBasic).IRCodes.Where(p => p.LoopID == LoopID).Count() > 0))
                            {
                                currentFunction = (this as IRSenderBasic).IRCodes.Where(p => p.LoopID == LoopID).FirstOrDefault();
                            }
                        }
                        else if (LoopID > 100 && LoopID <= 200)
                        {
                            if ((this as FourChannelIRSender).myUVList.Count > 0)//有通道要查单按键信息
                            {
                                if (Param2 == 255)
                                {
                                    if ((this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID - 100 && p.FourChannelIRUVStatus == 1).Count() > 0)
                                    {
                                        currentFunction = (this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID - 100 && p.FourChannelIRUVStatus == 1).FirstOrDefault();
                                    }
                                }
                                else
                                {
                                    if ((this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID - 100 && p.FourChannelIRUVStatus == 0).Count() > 0)
                                    {
                                        currentFunction = (this as FourChannelIRSender).myUVList.Where(p => p.LoopID == LoopID - 100 && p.FourChannelIRUVStatus == 0).FirstOrDefault();
                                    }
                                }
                            }
                        }
                        else if (LoopID > 200)
                        {
                            if ((this as FourChannelIRSender).myUniversalSequence.Count > 0)
                            {
                                if ((this as FourChannelIRSender).myUniversalSequence.Where(p => p.LoopID == LoopID - 200).Count() > 0)
                                {
                                    currentFunction = (this as FourChannelIRSender).myUniversalSequence.Where(p => p.LoopID == LoopID - 200).FirstOrDefault();
                                }
                            }
                        }
                    }
                    else
                    {
                        // All other IR types look up IRCodes by LoopID directly, with no range
                        // split.
                        if ((this as IRSenderBasic).IRCodes.Count > 0 && ((this as IRSenderBasic).IRCodes.Where(p => p.LoopID == LoopID).Count() > 0))
                        {
                            currentFunction = (this as IRSenderBasic).IRCodes.Where(p => p.LoopID == LoopID).FirstOrDefault();
                        }
                    }
                }
                // This step sits inside the IRSenderBasic branch, so it runs only for objects that
                // are both. It searches myLogicUVInfo1 IDs first, replacing any function found
                // above; myLogicUVInfo2 is searched only when the result is still null.
                if (this is SensorBasic && LoopID > 200)//传感器红外扩展码
                {
                    SensorBasic.SensorLogic tmpSensorLogicList = (this as SensorBasic).mySensorLogicList.Where(p => p.myLogicUVInfo1 != null && p.myLogicUVInfo1.ID == LoopID).FirstOrDefault();
                    if (tmpSensorLogicList != null)
                    {
                        currentFunction = tmpSensorLogicList.myLogicUVInfo1;
                    }
                    if (currentFunction == null)
                    {
                        tmpSensorLogicList = (this as SensorBasic).mySensorLogicList.Where(p => p.myLogicUVInfo2 != null && p.myLogicUVInfo2.ID == LoopID).FirstOrDefault();
                        if (tmpSensorLogicList != null)
                        {
                            currentFunction = tmpSensorLogicList.myLogicUVInfo2;
                        }
                    }

                    // When the result is a LogicUVInfo and myUVRemark has an entry whose UVID
                    // equals LoopID, that remark is written into the object's Name, so this lookup
                    // also changes stored data.
                    if (currentFunction != null && (currentFunction is SensorBasic.SensorLogic.LogicUVInfo))
                    {
                        SensorBasic.UVRemark myUVRemark = (this as SensorBasic).myUVRemark.Where(p => p.UVID == LoopID).FirstOrDefault();
                        if (myUVRemark != null)
                            (currentFunction as SensorBasic.SensorLogic.LogicUVInfo).Name = myUVRemark.Remark;
                    }
                }
            }
            return currentFunction;
        }
        #endregion

        /// <summary>
        /// 根据设备类型生成对应的设备类型子类
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static DeviceBasic SetDeviceCatalog(int DeviceType)
        {
            // The first list holding DeviceType decides the subclass, and a type matched by none
            // gets a plain DeviceBasic. IOU and bus RCU lists are consulted only inside the
            // dry-contact branch, so those types reach their classes only when the dry-contact
            // list holds them too; motion, MSPU, wind/rain and temperature sensor types have no
            // branch and become DeviceBasic.
            DeviceBasic currentDevice = null;
            if (DimmerDeviceType.RENVETODimmerDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new Dimmer();
            }
            else if (RelayDeviceTypeList.RENVETORelayDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new Relay();
            }
            else if (DMXDeviceTypeList.HDLDMXDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new DMX();
            }
            else if (CurtainDeviceTypeList.NormalCurtainDeviceType.Contains(DeviceType))
            {
                currentDevice = new CurtainModule();
            }
            else if (CurtainDeviceTypeList.NormalMotorCurtainDeviceType.Contains(DeviceType))
            {
                currentDevice = new TrietexCurtainModule();
            }
            else if (CurtainDeviceTypeList.RollerCurtainDeviceType.Contains(DeviceType))
            {
                currentDevice = new RollerCurtainModule();
            }
            else if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new NormalPanle();
            }
            else if (HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType))
            {
                currentDevice = new HotelACPanel();
            }
            else if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new EnviroPanel();
            }
            else if (DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new DLPPanel();
            }
            else if (MatalMultiFunctionDeviceTypeList.AllMatalMultiFunctionDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new MatalMultiFunction();
            }
            else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType))
            {
                currentDevice = new HVAC();
            }
            else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType))
            {
                if (DryContactDeviceType.WirelessMS04WithRelayChn.Contains(DeviceType))
                {
                    currentDevice = new DryContact2R();
                }
                else if (DryContactDeviceType.WirelessMS04WithDimmerChn.Contains(DeviceType))
                {
                    currentDevice = new DryContactD();
                }
                else if (DryContactDeviceType.WirelessMS04WithOneCurtain.Contains(DeviceType))
                {
                    currentDevice = new DryContactCurtain();
                }
                else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                {
                    currentDevice = new IOU();
                }
                else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                {
                    currentDevice = new BusRCU();
                }
                else
                {
                    currentDevice = new DryContact();
                }
            }
            else if (AudioDeviceTypeList.AudioBoxDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new Music();
            }
            else if (HDLIRSenderDeviceType.HDOldIrModuleDeviceTypeLists.Contains(DeviceType))
            {
                currentDevice = new OneChannelIRSender();
            }
            else if (HDLIRSenderDeviceType.HDNewIrModuleDeviceTypeLists.Contains(DeviceType))
            {
                currentDevice = new FourChannelIRSender();
            }
            else if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDeviceType.Contains(DeviceType))
            {
                currentDevice = new FHModule();
            }
            else if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType))
            {
                currentDevice = new Sensor_12In1();
            }
            else if (Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(DeviceType))
            {
                currentDevice = new Sensor_7In1();
            }
            else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(DeviceType))
            {
                currentDevice = new Sensor_8In1();
            }
            else if (Sensor_MiniDeviceTypeList.RENVETOMiniSenserDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new MiniSensor();
            }
            else if (Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(DeviceType))
            {
                currentDevice = new Sensor_MSOUT();
            }
            else if (Rs232DeviceTypeList.RENVETORs232DeviceType.Contains(DeviceType))
            {
                currentDevice = new RS232();
            }
            else if (GatewayDeviceTypeList.HDLIPModuleDeviceTypeLists.Contains(DeviceType))
            {
                currentDevice = new GatewayStruct();
            }
            else if (LogicDeviceTypeList.LogicDeviceType.Contains(DeviceType))
            {
                currentDevice = new Logic();
            }
            else if (SecurityDeviceTypeList.RENVETOSecurityDeviceTypeList.Contains(DeviceType))
            {
                currentDevice = new SecurityModule();

            }
            else
            {
                currentDevice = new DeviceBasic();
            }
            // Set through the property after construction, so the type-derived getters work on the
            // returned object at once.
            currentDevice.DeviceType = DeviceType;
            return currentDevice;
        }

        public static bool CheckCompanyDeviceType(int DeviceType)
        {
            // Returns true unless a restriction flag is set and the type is missing from that
            // flag's list. The four flags are tested in order and only the first one set applies;
            // with none set, every type passes.
            bool isAdd = true;
            if (CsConst.isEltavik)
            {
                if (!CsConst.DalvoTixDeviceTypeList.Contains(DeviceType))
                {
                    isAdd = false;
                }
            }
            else if (CsConst.isTorsatec)
            {
                if (!CsConst.TorsatecDeviceTypeList.Contains(DeviceType))
                {
                    isAdd = false;
                }
            }
            else if (CsConst.isZalmeBex)
            {
                if (!CsConst.ZalmebexDeviceTypeList.Contains(DeviceType))
                {
                    isAdd = false;
                }
            }
            else if (CsConst.isFenbeNex)
            {
                if (!CsConst.FenbeNexDeviceTypeList.Contains(DeviceType))
                {
                    isAdd = false;
                }
            }
            return isAdd;
        }

        /// <summary>
        /// 排序设备
        /// </summary>
        /// <param name="strDeviceCategory"></param>
        /// <returns></returns>
        public static int CompareStrings(string strDeviceCategory)
        {
            // Maps a DeviceCategory label back to a rank by comparing display texts: gateway 0,
            // unknown labels 254. The wireless dry-contact labels share ranks with dimmer (1),
            // relay (2) and curtain (3), and floor heating ranks 10. If two language entries had
            // the same text, the earliest test here would decide.
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[53].CurrentDisplay) return 1;//调光模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[54].CurrentDisplay) return 2;//彩灯模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[56].CurrentDisplay) return 3;//窗帘模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[57].CurrentDisplay) return 4;//面板模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[58].CurrentDisplay) return 5;//音源模块
            if (strDeviceCategory ==
              ControlCommonCscont.myLanguageList[59].CurrentDisplay) return 10;
            if (strDeviceCategory ==
              ControlCommonCscont.myLanguageList[866].CurrentDisplay) return 2;
            if (strDeviceCategory ==
              ControlCommonCscont.myLanguageList[867].CurrentDisplay) return 1;
            if (strDeviceCategory ==
              ControlCommonCscont.myLanguageList[868].CurrentDisplay) return 3;
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[60].CurrentDisplay) return 7;//干接点
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[577].CurrentDisplay) return 8;//红外转发器
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[62].CurrentDisplay) return 9;//暖通模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[63].CurrentDisplay) return 6;//传感器
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[71].CurrentDisplay) return 0;//网关
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[925].CurrentDisplay) return 11;//控制
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[64].CurrentDisplay) return 12;//风机模块（2-10V）
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[65].CurrentDisplay) return 13;//RCU总线遥控（RENVETO-BUS_RCU485）
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[66].CurrentDisplay) return 14;//I/O模块
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[67].CurrentDisplay) return 15;//门铃模块(临时设备类型0x072D)
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[68].CurrentDisplay) return 16;//读卡器模块(临时设备类型0x0723)
            if (strDeviceCategory == ControlCommonCscont.myLanguageList[69].CurrentDisplay) return 17;//酒店总机(临时基类型0x073)
            return 254;
        }
    }
}
