/*
 * Models one button of a bus device and copies its settings between this object and the device. It
 * handles the button's name, its list of control targets and, on some panel types, its ON and OFF
 * icon bitmaps. Each Read method sends a request through HDLUDP.AddBufToSndList, reads the reply
 * out of the same array and fills properties or collections. Each Save method packs current values
 * into a request and clears the matching isSave flag once the call succeeds. Device type and Mode
 * choose the payload layout, the command code and the target ID ranges, and GetTargetIDRange1,
 * GetTargetIDRange2 and GetMaxCount state those same device-type and Mode rules as start IDs, end
 * IDs and counts. Changes inside the collections and the clock info are passed on through
 * NotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using DeviceCommon;
using CommonUserControl;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// A button function whose state lives in the inherited identity (LoopID, DeviceType,
    /// DeviceGuid, ProjectStructGuid, Name) plus the fields below. Every device exchange is
    /// addressed by LoopID, so that value must be set before any Read or Save method is called.
    /// </summary>
    [Serializable]
    public class ButtonBasic:FunctionBasic
    {
        private byte _LEDDispalyEnable;
       
        /// <summary>
        /// One byte carries two flags: bit 4 is DimmingEnable and bit 0 is DimmingMemoryEnable.
        /// JsonProperty makes Json.NET serialize this private field, while the two flag properties
        /// are JsonIgnore.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        private byte _DimmingEnableAndDimmingMemoryEnable;
        private byte _Mode;
        private byte _Mutex;
        private byte _Link;
        private int _Delay;
        private int _OFFDelay;

        /// <summary>
        /// Public and replaced by nothing in this class; any property change on it is re-raised
        /// under the name "myClockInfo" by the handler wired in SetEvent.
        /// </summary>
        public ClockInfo myClockInfo = new ClockInfo();
        /// <summary>
        /// Dirty flags for the UI. Of these, only isSaveONIcon and isSaveOFFIcon are cleared here,
        /// by the icon read and save methods; the others change only when set through their
        /// properties.
        /// </summary>
        private bool _isSaveONIcon = false;
        private bool _isSaveONDelay = false;
        private bool _isSaveOFFDelay = false;
        private bool _isSaveOFFIcon = false;
        private bool _isSaveMetalPanleIconType = false;

        /// <summary>
        /// Raw icon bytes, one bit per pixel, exchanged in 20-byte chunks. An 8-button panel uses 8
        /// chunks (160 bytes, a 40x32 image) and a 14-button panel uses 12 chunks (240 bytes, a
        /// 40x48 image).
        /// </summary>
        public ObservableCollection<byte> ONICon=new ObservableCollection<byte>();
        public ObservableCollection<byte> OFFIcon = new ObservableCollection<byte>();

        /// <summary>
        /// Targets read from the device by ReadTargets or ReadRCUDoorbellTargets and written back
        /// by the Save methods. Each target added is subscribed so that its own property edits
        /// surface as a "KeyTargets" change.
        /// </summary>
        public ObservableCollection<ControlTargets> KeyTargets = new ObservableCollection<ControlTargets>();

        /// <summary>
        /// Json.NET calls this parameterless constructor when Clone deserializes. It wires the
        /// events but leaves Type unset.
        /// </summary>
        public ButtonBasic()
        {
            SetEvent();
        }

        /// <summary>
        /// Used for a new button: passes the guid to the base, marks the function as a Button and
        /// wires the events.
        /// </summary>
        public ButtonBasic(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.Button;
            SetEvent();
        }

        /// <summary>
        /// Each constructor must call this. Without it, edits to the clock info, targets or icon
        /// bytes would raise no notification on the button.
        /// </summary>
        private void SetEvent()
        {
            myClockInfo.PropertyChanged+=new PropertyChangedEventHandler(myClockInfo_PropertyChanged);
            KeyTargets.CollectionChanged+=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(KeyTargets_CollectionChanged);
            ONICon.CollectionChanged+=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ONICon_CollectionChanged);
            OFFIcon.CollectionChanged+=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OFFIcon_CollectionChanged);
        }

        /// <summary>
        /// Only Add, Reset and Replace are forwarded, so a Remove or Move on OFFIcon raises nothing
        /// here. The image setter fires Add or Replace once per byte it touches.
        /// </summary>
        void OFFIcon_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
                || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset
                || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(this, "OFFICon");
            }
        }

        /// <summary>
        /// Same filter as the OFFIcon handler. ReadButtonONIcon adds 160 or 240 bytes, so this
        /// fires once per byte.
        /// </summary>
        void ONICon_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
                || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset
                || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(this, "ONICon");
            }
        }

        /// <summary>
        /// Clear raises Reset, which neither branch handles, so KeyTargets.Clear in ReadTargets
        /// sends no "KeyTargets" notification.
        /// </summary>
        void KeyTargets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // Each new target gets this button's handler, so a later change to its Type or
                // Params re-raises "KeyTargets" with the target as sender.
                foreach (var obj in e.NewItems)
                {
                    if (obj != null && obj is ControlTargets)
                    {
                        (obj as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(KeyTargets_PropertyChanged);
                        NotifyPropertyChanged(obj, "KeyTargets");
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // Removal raises a notification per removed target; the PropertyChanged
                // subscription made on Add is left in place.
                foreach (var obj in e.OldItems)
                {
                    if (obj != null && obj is ControlTargets)
                    {
                        
                        NotifyPropertyChanged(obj, "KeyTargets");
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a target's own property change under the single name "KeyTargets", so
        /// listeners cannot tell which field of which target changed except through the sender.
        /// </summary>
        private void KeyTargets_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "KeyTargets");
        }

        /// <summary>
        /// The clock info object is passed as sender, not the button.
        /// </summary>
        void myClockInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myClockInfo");
        }

        public byte IconID { get; set; }
        /// <summary>
        /// PageID is 1-based as used here: the icon methods send PageID - 1 for OFF icons and
        /// PageID - 1 + 4 for ON icons. For example, PageID 2 gives page byte 1 (OFF) and 5 (ON).
        /// </summary>
        public byte PageID { get; set; }

        public byte LEDDispalyEnable
        {
            get { return _LEDDispalyEnable; }
            set
            {
                _LEDDispalyEnable = value;
                // The boxed new value, not the button, is passed as the sender argument. The
                // setters below follow the same pattern.
                NotifyPropertyChanged((object)_LEDDispalyEnable, "LEDDispalyEnable");
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public bool DimmingEnable
        {
            // Tests bit 4 of the combined byte. For example, 0x11 reads as true, and 0x01 reads as
            // false.
            get { return ((_DimmingEnableAndDimmingMemoryEnable >> 4) & 1) > 0 ? true : false; }
            set
            {
                // Setting true ORs in 0x10. Setting false keeps only the low nibble, so 0x11
                // becomes 0x01 and any other high-nibble bits are also dropped.
                if (value)
                    _DimmingEnableAndDimmingMemoryEnable |= 0x10;
                else
                    _DimmingEnableAndDimmingMemoryEnable &= 0x0F;
                // Both flag setters notify under the combined property's name, because that byte
                // is what is stored and serialized.
                NotifyPropertyChanged((object)_DimmingEnableAndDimmingMemoryEnable, "DimmingEnableAndDimmingMemoryEnable");
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public bool DimmingMemoryEnable
        {
            // Tests bit 0. For example, 0x10 reads as false and 0x11 as true.
            get { return (_DimmingEnableAndDimmingMemoryEnable & 1) > 0 ? true : false; }
            set
            {
                // Setting true ORs in bit 0. Setting false keeps only the high nibble, so 0x11
                // becomes 0x10 and bits 1 to 3 are also dropped.
                if (value)
                    _DimmingEnableAndDimmingMemoryEnable |= 1;
                else
                    _DimmingEnableAndDimmingMemoryEnable &= 0xF0;
                NotifyPropertyChanged((object)_DimmingEnableAndDimmingMemoryEnable, "DimmingEnableAndDimmingMemoryEnable");
            }
        }

        /// <summary>
        /// Raw access to both flags at once. Assigning here overwrites bit 4 and bit 0 together
        /// with whatever else the byte holds.
        /// </summary>
        public byte DimmingEnableAndDimmingMemoryEnable
        {
            get { return _DimmingEnableAndDimmingMemoryEnable; }
            set
            {
                _DimmingEnableAndDimmingMemoryEnable = value;
                NotifyPropertyChanged((object)_DimmingEnableAndDimmingMemoryEnable, "DimmingEnableAndDimmingMemoryEnable");
            }
        }

        /// <summary>
        /// Mode drives everything target-related. GetTargetIDRange1, GetTargetIDRange2, GetMaxCount
        /// and ReadTargets all branch on it, so changing Mode changes which IDs are read.
        /// </summary>
        public byte Mode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;
                NotifyPropertyChanged((object)_Mode, "Mode");
            }
        }
        public byte Mutex
        {
            get { return _Mutex; }
            set
            {
                _Mutex = value;
                NotifyPropertyChanged((object)_Mutex, "Mutex");
            }
        }
        public byte Link
        {
            get { return _Link; }
            set
            {
                _Link = value;
                NotifyPropertyChanged((object)_Link, "Link");
            }
        }
        /// <summary>
        /// Delay and OFFDelay are plain ints with notification only; this class sends neither of
        /// them to the device.
        /// </summary>
        public int Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                NotifyPropertyChanged((object)_Delay, "Delay");
            }
        }
        
        public int OFFDelay
        {
            get { return _OFFDelay; }
            set
            {
                _OFFDelay = value;
                NotifyPropertyChanged((object)_OFFDelay, "OFFDelay");
            }
        }



        /// <summary>
        /// These flag setters pass only the value, so the property name comes from the base
        /// overload of NotifyPropertyChanged.
        /// </summary>
        public bool isSaveONIcon
        {
            get { return _isSaveONIcon; }
            set
            {
                _isSaveONIcon = value;
                NotifyPropertyChanged((object)_isSaveONIcon);
            }
        }
        public bool isSaveONDelay
        {
            get { return _isSaveONDelay; }
            set
            {
                _isSaveONDelay = value;
                NotifyPropertyChanged((object)_isSaveONDelay);
            }
        }
        public bool isSaveOFFDelay
        {
            get { return _isSaveOFFDelay; }
            set
            {
                _isSaveOFFDelay = value;
                NotifyPropertyChanged((object)_isSaveOFFDelay);
            }
        }
        public bool isSaveOFFIcon
        {
            get { return _isSaveOFFIcon; }
            set
            {
                _isSaveOFFIcon = value;
                NotifyPropertyChanged((object)_isSaveOFFIcon);
            }
        }
        public bool isSaveMetalPanleIconType
        {
            get { return _isSaveMetalPanleIconType; }
            set
            {
                _isSaveMetalPanleIconType = value;
                NotifyPropertyChanged((object)_isSaveMetalPanleIconType);
            }
        }

        /// <summary>
        /// JsonIgnore means Clone does not carry this value, and the copy starts at 0.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Byte ButtonStatus { get; set; }

        //Mode=0x9,0xa,0xb, 按键目标范围是设备种类相关的，1-50, 51-100, 101-150
        public byte GetTargetIDRange1(int DeviceType, int bytType = 0)
        {
            // Start ID of a target range for bytType 0 to 3. The default is 1, which any device
            // type outside the two groups below also gets.
            byte value = 1;
            if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType)
                || HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType)
                || DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType)
                || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                // For panel types, bytType 1 gives the second range's start. Modes 0x9, 0xB, 0xE,
                // 0x10, 0x11 and 0x15 start it at 50, matching bStartCmdDryContact in ReadTargets.
                if (Mode == 0x9 || Mode == 0xB || Mode == 0xE || Mode == 0x10 || Mode == 0x11 || Mode == 0x15)
                {
                    if (bytType == 1) value = 50;
                }

                if (Mode == 0xA)
                {
                    if (bytType == 1) value = 50;
                }

                // Modes 0x12 and 0x13 split the targets into four blocks of 24: starts 1, 25, 49
                // and 73 for bytType 0 to 3.
                if (Mode == 0x12 || Mode == 0x13)
                {
                    if (bytType == 1) value = 25;
                    else if (bytType == 2) value = 49;
                    else if (bytType == 3) value = 73;
                }
                
            }
            else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType) ||
                IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
                BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)
)
            {
                //IO模块W485已经重新划分了区域
                if (DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(DeviceType) || IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                {
                    // Only devices that use the E000 command get a shifted second range: 101 for
                    // dry contacts and 51 for IOU types. bytType 0 keeps the default 1.
                    byte byt = 101;
                    if (IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                    {
                        byt = 51;
                    }

                    if (bytType == 1)
                    {
                        value = byt;
                    }
                }
                else
                {
                    // Every other dry contact, IOU or RCU type returns 0 for every bytType,
                    // because those devices are read with zero-based IDs (see the decrement in
                    // ReadTargets).
                    value = 0;
                }
            }
            return value;
        }

        //按键连接目标总范围是设备种类相关的
        //旧NormalPanel和HotelPanel
        //0xA0(Scene2Status)：1-50
        //0xA1（LightingStatus）：1-50
        //0xA2（CurtainStatus）：51-99
        //0xA3（HVACStatus）：51-99
        public byte GetTargetIDRange2(int DeviceType, int bytType = 0)
        {
            // End ID of a target range. The default is 99 for device types outside both groups.
            byte value = 99;
            if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType)
                || HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType)
                || DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType)
                      || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                // Mode 0 and the modes in PanelBasic.SimpleModeList have a single target, so the
                // range ends at 1 for any bytType.
                if (Mode == 0 || PanelBasic.SimpleModeList.Contains(Mode))
                {
                    value = 1;
                }
                else if (Mode == 0x9 || Mode == 0xB || Mode == 0x10 || Mode == 0x11 || Mode == 0x15)
                {
                    // For bytType 0, the first block ends at 49; for bytType 1, the second block
                    // ends at 98. For example, Mode 0x9 spans 1..49 and 50..98.
                    if (bytType == 0) value = 49;//PIC
                    else if (bytType == 1) value = 98;
                }
                else if (Mode == 0xA)
                {
                    // Mode 0xA has one target in the first block (1..1) but a full second block
                    // ending at 98.
                    if (bytType == 0) value = 1;//PIC
                    else if (bytType == 1) value = 98;
                }
                else if (Mode == 0x12 || Mode == 0x13)
                {
                    // Ends of the four 24-ID blocks of Modes 0x12 and 0x13: 24, 48, 72 and 96.
                    if (bytType == 0) value = 24;//PIC
                    else if (bytType == 1) value = 48;
                    else if (bytType == 2) value = 72;//PIC
                    else if (bytType == 3) value = 96;
                }
            }
            else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType) ||
                IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
                BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)
)
            {
                // Set when the device is not an E000 type; the end ID is then lowered by one to
                // match zero-based IDs.
                bool followPublicCMD = false;
                // Modes 0x04 to 0x07 take a per-device-type limit, checked in list order, so the
                // first list that contains the type wins. For example, an IO module type gives 20.
                if (Mode == 0x04 || Mode == 0x05 || Mode == 0x06 || Mode == 0x07)
                {
                    value = 99;
                    if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType)) value = 20;
                    else if (DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType)) value = 49;
                    else if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType)) value = 40;
                    else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType)) value = 48;
                    else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                    {
                        if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                        {
                            value = 48;
                        }
                        else
                            value = 49;
                    }
                }
                else if (Mode == 0x00 ||
                    Mode == 0x09 ||
                    Mode == 0x0A ||
                    Mode == 0x0B || 
                    Mode == 0x0C)
                {
                    // The limit here depends only on the device type, as the existing comment
                    // notes, with 99 when no list matches.
                    value = 99;
                    //查询场景和Mode相关，这里只与DEVICETYPE相关
                    if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType) ||
                        DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                    {
                        value = 20;
                    }
                    else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                    {
                        value = 48;
                    }

                    // This is a separate if, not an else, so a type in the MS38 or max-49 lists
                    // ends up at 49 even if the wireless or IOU check above set 20 or 48.
                    if (DryContactDeviceType.MS04DryContactMS38DryType.Contains(DeviceType) || DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType))
                    {
                        value = 49;
                    }
                    else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                    {
                        if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                        {
                            value = 48;
                        }
                        else
                            value = 49;
                    }
                }
                else
                {
                    // Any other Mode has a single target, so the end is 1 before the adjustments
                    // below.
                    value = 1;
                }

                //IO模块有普通场景命令了，E000
                if (DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(DeviceType) || IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                {
                    // E000 devices shift only the second range (bytType 1). For example, an MS38
                    // dry contact in Mode 0 with end 49 gives 49 + 100 = 149, and an E000 IOU type
                    // with end 48 gives 48 + 50 = 98.
                    byte byt = 100;
                    if (IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                    {
                        byt = 50;
                    }

                    if (bytType == 1)
                    {
                        // The byte addition cannot exceed 255 here, since the largest base is 99
                        // and the largest shift is 100.
                        value += byt;
                    }
                }
                else
                {
                    followPublicCMD = true;
                }

                if (followPublicCMD)
                {
                    // Example: an RCU type with a 48-target cap in Mode 0x04 returns 47, so IDs
                    // run 0..47.
                    value--;
                }
            }
            return value;
        }

        //按键连接目标数量是设备种类相关的
        //旧NormalPanel和HotelPanel
        //0xA0(Scene2Status)：1-50
        //0xA1（LightingStatus）：1-50
        //0xA2（CurtainStatus）：51-99
        //0xA3（HVACStatus）：51-99
        public byte GetMaxCount(int DeviceType, int bytType = 0)
        {
            // Number of targets per range rather than an end ID. The default is 99 for device
            // types outside both groups.
            byte value = 99;
            if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType)
                || HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType)
                || DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType)
                      || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                // These panel modes have exactly one target.
                if (Mode == 0x1 || Mode == 0x2 || Mode == 0x3 || Mode == 0x6 || Mode == 0xF || Mode == 0x8 || Mode == 0x14)
                {
                    value = 1;
                }
                else if (Mode == 0x4 || Mode == 0x5 || Mode == 0x7 || Mode == 0xD)
                {
                    value = 99;
                }
                else if (Mode == 0x9 || Mode == 0xB || Mode == 0x10 || Mode == 0x11 || Mode == 0x15)
                {
                    // A count of 49 matches both blocks of these modes: 1..49 and 50..98.
                    value = 49;
                }
                else if (Mode == 0xA)
                {
                    // Mode 0xA allows one target in block 0 and 49 in block 1.
                    if (bytType == 0) value = 1;
                    else if (bytType == 1) value = 49;
                }
                else if (Mode == 0x12 || Mode == 0x13)
                {
                    // Modes 0x12 and 0x13 have four blocks of 24 each, so every bytType gets 24.
                    value = 24;
                }
            }
            else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType) ||
                IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
                BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)
)
            {
                // The same per-device-type limits as GetTargetIDRange2, but without the zero-based
                // decrement or the E000 shift, because a count does not depend on where IDs start.
                if (Mode == 0x04 || Mode == 0x05 || Mode == 0x06 || Mode == 0x07)
                {
                    value = 99;
                    if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType)) value = 20;
                    else if (DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType)) value = 49;
                    else if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType)) value = 40;
                    else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType)) value = 48;
                    else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                    {
                        if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                        {
                            value = 48;
                        }
                        else
                            value = 49;
                    }
                }
                else if (Mode == 0x00 ||
                   Mode == 0x09 ||
                   Mode == 0x0A ||
                   Mode == 0x0B ||
                    Mode == 0x0C)
                {
                    // Unlike GetTargetIDRange2, this is a single else-if chain, so the wireless or
                    // IO module check takes precedence over the MS38 and max-49 lists.
                    value = 99;
                    //查询场景和Mode相关，这里只与DEVICETYPE相关
                    if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType) ||
                        DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                    {
                        value = 20;
                    }
                    else if (DryContactDeviceType.MS04DryContactMS38DryType.Contains(DeviceType) || DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType))
                    {
                        value = 49;
                    }
                    else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                    {
                        value = 48;
                    }
                    else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                    {
                        if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                        {
                            value = 48;
                        }
                        else
                            value = 49;
                    }

                }
                else
                {
                    // Any other Mode has one target.
                    value = 1;
                }
            }
            return value;
        }

        /// <summary>
        /// Reads the button's name from the device and stores it in Name. Returns false if the
        /// request fails, leaving Name unchanged.
        /// </summary>
        public bool ReadRemark(DeviceBasic device,byte RemoteAddress=0)
        {
            byte[] p = null;

            // The request layout depends on device type. New enviro panels send 4 bytes (loop, a
            // 0x04 or 0x08 selector, 0, and a max-length byte), wireless gateways send loop plus
            // RemoteAddress, and all others send just the loop number.
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                p = new byte[4];
                p[0] = (byte)(this.LoopID);
                p[1] = 0x04;
                p[2] = 0;
                p[3] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has36Coutent;

                if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType))
                {
                    p[1] = 0x08;
                    p[3] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has60Coutent;
                }
            }
            else if (GatewayDeviceTypeList.WirelessGatewayWithButtonSetting.Contains(DeviceType))
            {
                p = new byte[2];
                p[0] = (byte)this.LoopID;
                p[1] = RemoteAddress;
            }
            else
            {
                p = new byte[] { (byte)this.LoopID };
            }

            // On success, the code reads reply bytes from p, so the call must have replaced p with
            // the received frame through the ref argument.
            if (HDLUDP.AddBufToSndList(ref p, 0xE004, device.SubnetID, device.DeviceID, false, true, true,
                                  CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device,true,(byte)LoopID))
            {
                byte[] bl = new byte[20];
                // The name occupies 20 bytes starting at offset 26 of the reply.
                Array.Copy(p, 26, bl, 0, 20);
                this.Name = CommonFunction.Byte2String(bl);
                // The name now matches the device, so it no longer needs saving. The pause gives
                // the device time before the next request.
                isSaveName = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Writes Name to the device with command 0xE006, using one of three payload layouts chosen
        /// like those in ReadRemark. Returns false if the send fails.
        /// </summary>
        public bool SaveRemark(DeviceBasic device, int RemoteAddress = 0)
        {
            byte[] p = null;

            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                // The new array is zero-filled, so a name shorter than 20 bytes is padded with
                // zeros up to the trailer bytes.
                p = new byte[24];
                p[0] = (byte)(this.LoopID);
                byte[] b = CommonFunction.StringToByte(this.Name);
                // Names are capped at 20 bytes. For example, a string that encodes to 25 bytes has
                // only its first 20 sent.
                if (b.Length > 20)
                {
                    Array.Copy(b, 0, p, 1, 20);
                }
                else
                {
                    Array.Copy(b, 0, p, 1, b.Length);
                }

                // The three enviro trailer bytes follow the 20-byte name field, in the same order
                // as in ReadRemark's request.
                p[21] = 0x04;
                p[22] = 0;
                p[23] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has36Coutent;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType))
                {
                    p[21] = 0x08;
                    p[22] = 0;
                    p[23] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has60Coutent;
                }
            }
            else if (GatewayDeviceTypeList.WirelessGatewayWithButtonSetting.Contains(DeviceType))
            {
                // The gateway layout is loop, a 20-byte name, then RemoteAddress at offset 21.
                p = new byte[22];
                p[0] = (byte)this.LoopID;
                byte[] b = CommonFunction.StringToByte(this.Name);
                if (b.Length > 20)
                {
                    Array.Copy(b, 0, p, 1, 20);
                }
                else
                {
                    Array.Copy(b, 0, p, 1, b.Length);
                }
                p[21] = (byte)RemoteAddress;
            }
            else
            {
                // The plain layout is loop plus a 20-byte name: 21 bytes.
                p = new byte[21];
                p[0] = (byte)(this.LoopID);
                byte[] b = CommonFunction.StringToByte(this.Name);
                if (b.Length > 20)
                {
                    Array.Copy(b, 0, p, 1, 20);
                }
                else
                {
                    Array.Copy(b, 0, p, 1, b.Length);
                }
            }
            // isSaveName is cleared only after a successful send, so a failure leaves the name
            // marked for saving.
            if (HDLUDP.AddBufToSndList(ref p, 0xE006, device.SubnetID, device.DeviceID, false, true, true, true, device.DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
                isSaveName = false;
            }
            else
            {
                return false;
            }
            p = null;
            return true;
        }
      
        /// <summary>
        /// Clears KeyTargets and re-reads every target of this button. It sets up to four ID ranges
        /// from device type and Mode, then reads each range in order through the private overload.
        /// </summary>
        public bool ReadTargets(DeviceBasic device,  byte RemoteAddress = 0)
        {
            byte bytMode = 0;
            // If the project or device cannot be found by guid, the method returns true without
            // touching KeyTargets.
            ProjectStruct ProjectStructTmp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
            if (ProjectStructTmp != null)
            {
                DeviceBasic temp = ProjectStructTmp.myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                if (temp != null)
                {
                    // These wireless OLED types always skip the enable bitmap, so every ID in
                    // range is requested.
                    if (NormalPanelDeviceTypeList.minWirelessOLEDCheckTargetsDeviceType.Contains(DeviceType))
                    {
                        temp.isReadTargetEnable = false;
                    }

                    // Extra request bytes after loop and ID: 1 holds RemoteAddress for gateways,
                    // and 3 hold the enviro selector bytes.
                    byte bytExtra = 0;
                    if (GatewayDeviceTypeList.WirelessGatewayWithButtonSetting.Contains(DeviceType))
                    {
                        bytExtra = 1;
                    }
                    else if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        bytExtra = 3;
                    }

                    byte[] arayEnable = null;
                    // When enabled, an E474 request fetches a bitmap of which target IDs are set,
                    // and the private reader then skips IDs whose bit is 0. If the request fails,
                    // the flag is turned off for this device, so all IDs are read this time and
                    // later.
                    if (temp.isReadTargetEnable)
                    {
                        byte[] bytTmp = null;
                        if (HDLUDP.AddBufToSndList(ref bytTmp, 0xE474, device.SubnetID, device.DeviceID, false, false, true, true, device.DeviceIP, device))
                        {
                            // The bitmap length comes from byte 16 of the reply minus 13. For
                            // example, a value of 24 yields 11 bytes, covering IDs 1..88.
                            arayEnable = new byte[bytTmp[16] - 11 - 2];
                            Array.Copy(bytTmp, 27, arayEnable, 0, arayEnable.Length);
                        }
                        else
                        {
                            temp.isReadTargetEnable = false;
                        }
                    }

                    // Clearing here means a failed read part-way leaves only the targets read so
                    // far.
                    KeyTargets.Clear();

                    // Four start/end pairs. A pair whose end stays 0 reads nothing, because the
                    // loop 'i <= 0' never runs from a start above 0. For example, the C2 and C3
                    // pairs are used only by Modes 0x12 and 0x13.
                    byte bStartCmd = 1;
                    byte bToCmd = 0;
                    byte bStartCmdDryContact = 50;
                    byte bToCmdDryContact = 0;
                    byte bStartCmdC2 = 49;
                    byte bToCmdC2 = 0;
                    byte bStartCmdC3 = 73;
                    byte bToCmdC3 = 0;

                    if (NormalPanelDeviceTypeList.RENVETONormalPanelDeviceTypeList.Contains(DeviceType)
                        || HotelACPanelDeviceTypeList.mintHotelACDeviceType.Contains(DeviceType)
                        || DLPPanelDeviceTypeList.HDLDLPPanelDeviceTypeList.Contains(DeviceType)
                      || EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        // Panel types use zero-based-free IDs. For example, Mode 0x12 reads 1..24,
                        // then 25..48 with status 1, then 49..72 and 73..96.
                        if (Mode == 0 || Mode == 0x1 || Mode == 0x2 || Mode == 0x3 || Mode == 0x6 || Mode == 0xF || Mode == 0x8 || Mode == 0x14)
                        {
                            bToCmd = 1;
                        }
                        else if (Mode == 0x4 || Mode == 0x5 || Mode == 0x7 || Mode == 0xD)
                        {
                            bToCmd = 99;
                        }
                        else if (Mode == 0x9 || Mode == 0xB || Mode == 0x10 || Mode == 0x11 || Mode == 0x15)
                        {
                            // Two blocks: 1..49 with status bytMode (0), then 50..98 with status
                            // 1.
                            bToCmd = 49;
                            bToCmdDryContact = 98;
                        }
                        else if (Mode == 0xA)
                        {
                            bToCmd = 1;
                            bToCmdDryContact = 98;
                        }
                        else if (Mode == 0x12 || Mode == 0x13)
                        {
                            // The second block's start moves down from 50 to 25 to make the four
                            // 24-ID blocks.
                            bToCmd = 24;
                            bStartCmdDryContact = 25;
                            bToCmdDryContact = 48;
                            bToCmdC2 = 72;
                            bToCmdC3 = 96;
                        }
                    }
                    else if (DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType) ||
                        IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
                        BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)
)

                    {
                        // Dry contact, IOU and RCU types start both ranges at 1 before the E000
                        // shift or the zero-based decrement below.
                        bStartCmdDryContact = 1;
                        bool followPublicCMD = false;
                        // Modes 0x04 to 0x07 read a single range with status 1. The second range's
                        // end stays 0, so it is skipped.
                        if (Mode == 0x04 || Mode == 0x05 || Mode == 0x06 || Mode == 0x07)
                        {
                            bytMode = 1;
                            bToCmd = 99;
                            if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType)) bToCmd = 20;
                            else if (DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType)) bToCmd = 49;
                            else if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType)) bToCmd = 40;
                            else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType)) bToCmd = 48;
                            else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                            {
                                if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                                {
                                    bToCmd = 48;
                                }
                                else
                                    bToCmd = 49;
                            }
                        }
                        else if (Mode == 0x00 ||
                            Mode == 0x09 ||
                            Mode == 0x0A ||
                            Mode == 0x0B ||
                            Mode == 0x0C
)
                        {
                            // These modes read two ranges of the same length, one per status value
                            // (0 and 1).
                            bToCmd = 99;
                            bToCmdDryContact = 99;
                            if (DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType) ||
                                DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                            {
                                bToCmd = 20;
                                bToCmdDryContact = 20;
                            }
                            else if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                            {
                                bToCmd = 48;
                                bToCmdDryContact = 48;
                            }
                            else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))//跟下面的DryContactDeviceType兼容判断顺序
                            {
                                if (BusRCUDeviceTypeList.HDLRCUMechineMaxTargetCountIs48.Contains(DeviceType))
                                {
                                    bToCmd = 48;
                                    bToCmdDryContact = 48;
                                }
                                else
                                {
                                    bToCmd = 49;
                                    bToCmdDryContact = 49;
                                }
                            }
                            else if (DryContactDeviceType.MS04DryContactMS38DryType.Contains(DeviceType) || DryContactDeviceType.MS04DryContactWithMax49TargetsCountDeviceType.Contains(DeviceType))
                            {
                                bToCmd = 49;
                                bToCmdDryContact = 49;
                            }
                            
                        }
                        else
                        {
                            // Other modes read a single target with status 1.
                            bytMode = 1;
                            bToCmd = 1;
                        }

                        // E000 devices move only the second range up by 100 (dry contact) or 50
                        // (IOU). For example, end 49 gives a second range of 101..149, and an IOU
                        // type with end 48 gives 51..98.
                        if (DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(DeviceType) || IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                        {
                            byte byt = 100;
                            if (IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                            {
                                byt = 50;
                            }

                            if (bToCmdDryContact > 0)
                            {
                                bStartCmdDryContact += byt;
                                bToCmdDryContact += byt;
                            }
                        }
                        else
                        {
                            // Non-E000 devices use the alternate command, whose request is loop,
                            // status, ID. Setting bytExtra to 1 gives the private reader a 3-byte
                            // array for that layout.
                            bytExtra = 1;
                            followPublicCMD = true;
                        }

                        if (followPublicCMD)
                        {
                            // Shifts both ranges down by one for zero-based IDs. For example, a
                            // device with end 49 in Mode 0 reads 0..48 with status 0, then 0..48
                            // with status 1.
                            if (bToCmd > 0)
                            {
                                bStartCmd--;
                                bToCmd--;
                            }


                            if (bToCmdDryContact > 0)
                            {
                                bStartCmdDryContact--;
                                bToCmdDryContact--;
                            }
                        }
                    }

                    // The order is fixed: each call appends to KeyTargets, so targets end up
                    // grouped by range, and the first failing range aborts the rest.
                    if (!ReadTargets(ProjectStructTmp,temp, arayEnable, bStartCmd, bToCmd, bytExtra, RemoteAddress, bytMode)) return false;
                    if (!ReadTargets(ProjectStructTmp, temp, arayEnable, bStartCmdDryContact, bToCmdDryContact, bytExtra, RemoteAddress, 1)) return false;
                    if (!ReadTargets(ProjectStructTmp, temp, arayEnable, bStartCmdC2, bToCmdC2, bytExtra, RemoteAddress, 0)) return false;
                    if (!ReadTargets(ProjectStructTmp, temp, arayEnable, bStartCmdC3, bToCmdC3, bytExtra, RemoteAddress, 0)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads targets bStartCmd..bToCmd with the plain E000 request (loop, ID) and appends them.
        /// It does not clear KeyTargets first, and it ignores any enable bitmap.
        /// </summary>
        public bool ReadRCUDoorbellTargets(DeviceBasic temp, byte bStartCmd, byte bToCmd)
        {
            int j = 0;
            // bToCmd must be below 255, because a byte loop variable cannot pass 255 and the loop
            // would never end.
            for (byte i = bStartCmd; i <= bToCmd; i++)
            {
                byte[] p = new byte[2];
                p[0] = (byte)(this.LoopID);
                p[1] = i;

                int intCmd = 0xE000;
                if (HDLUDP.AddBufToSndList(ref p,intCmd, temp.SubnetID, temp.DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(temp.DeviceType), temp.DeviceIP, temp,true,p[0],i))
                {
                    ControlTargets tc = new ControlTargets(this.DeviceGuid, this.FunctionGuid);
                    tc.ID = i;
                    // In the E000 reply, type is at 27, subnet and device IDs at 28 and 29, and
                    // the four params at 30 to 33.
                    tc.Type = p[27];
                    tc.SetSubnetIDAndDeviceID(p[28], p[29], temp);
                    tc.Param1 = p[30];
                    tc.Param2 = p[31];
                    tc.Param3 = p[32];
                    tc.Param4 = p[33];
                    KeyTargets.Add(tc);
                    // Counts consecutive targets of type 0xFF, and stops after the third in a row,
                    // so the trailing unused IDs are not all queried. The three 0xFF entries are
                    // still added.
                    if (tc.Type == (byte)0xFF)
                        j++;
                    else
                        j = 0;
                    if (j >= 3)
                    {
                        break;
                    }
                    CommonFunction.TimeBetwnNext(10, temp);
                }
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Writes targets back with E002 using a 9-byte payload, and stops with false at the first
        /// failed send.
        /// </summary>
        public bool SaveRCUDoorbellTargets(DeviceBasic temp, byte PageIndex)
        {
            byte i = 0;
            while (i < KeyTargets.Count)
            {
                ControlTargets tc = KeyTargets[i];
                // PageIndex 0 means upload everything. Any other value sends only targets whose
                // isSaveTargets flag is set.
                if (PageIndex == 0 || tc.isSaveTargets)
                {
                    // On a full upload, empty targets (type 0 or 0xFF) are not sent, only marked
                    // clean.
                    if (PageIndex == 0 && (tc.Type == 0 || tc.Type == 0xff))
                    {
                        tc.isSaveTargets = false;
                    }
                    else
                    {
                        byte[] p = new byte[9];
                        p[0] = (byte)(this.LoopID);
                        p[1] = tc.ID;
                        p[2] = tc.Type;
                        p[3] = tc.SubnetID;
                        p[4] = tc.DeviceID;
                        p[5] = tc.Param1;
                        p[6] = tc.Param2;
                        p[7] = tc.Param3;
                        p[8] = tc.Param4;
                        if (HDLUDP.AddBufToSndList(ref p,0xE002, temp.SubnetID, temp.DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(temp.DeviceType), temp.DeviceIP, temp,true,p[0],p[1]))
                        {
                            tc.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, temp);
                        }
                        else
                            return false;
                    }
                }

                i++;
            }
            return true;
        }

        /// <summary>
        /// Reads IDs bStartCmd..bToCmd into KeyTargets. DryContactStatus is sent as the status byte
        /// in the alternate command, and it is stored as the target's FunctionID.
        /// </summary>
        private bool ReadTargets(ProjectStruct ProjectStructTmp, DeviceBasic temp, byte[] arayEnable, byte bStartCmd, byte bToCmd, byte ExtraLength, byte RemoteAddress,byte DryContactStatus=0)
        {
            int j = 0;
            for (byte i = bStartCmd; i <= bToCmd; i++)
            {
                // With the bitmap enabled, ID i maps to byte (i - 1) / 8, bit (i - 1) % 8. For
                // example, ID 10 checks bit 1 of byte 1.
                if (!temp.isReadTargetEnable || (temp.isReadTargetEnable && CommonFunction.GetBit(arayEnable[(i - 1) / 8], (i - 1) % 8) == 1))
                {
                    // The array holds loop, ID and ExtraLength extra bytes; the alternate command
                    // below overwrites its first three bytes.
                    byte[] p = new byte[2 + ExtraLength];
                    p[0] = (byte)(this.LoopID);
                    p[1] = i;
                    if (ExtraLength != 0)
                    {
                        // The enviro selector is 0x04 with the 36-length byte, or 0x05 with the
                        // 60-length byte for 60-button panels.
                        if (ExtraLength == 3)
                        {
                            p[2] = 0x04;
                            p[3] = 0;
                            p[4] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has36Coutent;
                            if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(temp.DeviceType))
                            {
                                p[2] = 0x05;
                                p[4] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has60Coutent;
                            }
                        }
                        else if (ExtraLength == 1)
                        {
                            p[2] = (byte)RemoteAddress;
                        }
                    }
                    int intCmd = 0xE000; 
                    bool followPubliccmd = false;
                    // Dry contact and IOU types without E000 support, and all RCU types, use the
                    // alternate command. This is the same test the caller used to choose
                    // zero-based IDs.
                    if (((DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(temp.DeviceType)
                        && !DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(temp.DeviceType))
                        || (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(temp.DeviceType)
                        && !IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(temp.DeviceType)))
                        || BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(temp.DeviceType))

                    {
                        // The alternate command takes a zero-based loop number. For example,
                        // LoopID 3 is sent as 2.
                        p[0] = (byte)(this.LoopID - 1);
                        followPubliccmd = true;
                        intCmd = 0xD21C;
                        if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(temp.DeviceType))
                        {
                            intCmd = 0x1CEE;
                        }

                        // The request becomes loop - 1, status, ID, which is why the caller set
                        // bytExtra to 1 for these devices.
                        p[1] = DryContactStatus;
                        p[2] = i;
                        if (HDLUDP.AddBufToSndList(ref p, intCmd, temp.SubnetID, temp.DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(temp.DeviceType), temp.DeviceIP, temp,true,p[0],DryContactStatus,i))
                        {
                        }
                        else
                            return false;
                    }
                    else
                    {
                        if (HDLUDP.AddBufToSndList(ref p,intCmd, temp.SubnetID, temp.DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(temp.DeviceType), temp.DeviceIP, temp,true,p[0],i))
                        {
                        }
                        else
                            return false;
                    }


                    // A short pause between requests; it runs after every successful read,
                    // including the last one.
                    CommonFunction.TimeBetwnNext(10, temp);

                    ControlTargets tc = new ControlTargets(this.DeviceGuid, FunctionGuid);

                    // The status byte is kept on the target so that SaveTargets can send it back
                    // in the same position.
                    if (followPubliccmd)
                        tc.FunctionID = DryContactStatus;
                    
                    tc.ID = i;

                    
                    if (((DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(temp.DeviceType)
                        && !DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(temp.DeviceType))
                        || (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(temp.DeviceType)
                        && !IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(temp.DeviceType))) 
                        || BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(temp.DeviceType))
                    {
                        // In the alternate reply every field sits two bytes later than in the E000
                        // reply: type at 29, addresses at 30 and 31, params at 32 to 35.
                        tc.Type = p[29];
                        // For MS04 normal and RCU types, the device's type code is mapped to the
                        // panel's code. isNeedChangeType tells SaveTargets to map it back with
                        // GetValueAfterChangeType.
                        if (DryContactDeviceType.MS04NormalDeviceTypeList.Contains(DeviceType)||
                            BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(temp.DeviceType))
                        {
                            tc.isNeedChangeType = true;
                            tc.Type = ControlTargets.ChangeTypeAsPanelType(tc.Type);
                        }
                        
                        tc.SetSubnetIDAndDeviceID(p[30], p[31], temp);
                        tc.Param1 = p[32];
                        tc.Param2 = p[33];
                        tc.Param3 = p[34];
                        tc.Param4 = p[35];
                    }
                    else
                    {
                        // The E000 reply layout, the same as in ReadRCUDoorbellTargets.
                        tc.Type = p[27];
                        tc.SetSubnetIDAndDeviceID(p[28], p[29], temp);
                        tc.Param1 = p[30];
                        tc.Param2 = p[31];
                        tc.Param3 = p[32];
                        tc.Param4 = p[33];
                    }
                    KeyTargets.Add(tc);
                    // The 0xFF run counter only counts IDs actually requested, because IDs skipped
                    // by the bitmap leave it unchanged.
                    if (tc.Type == (byte)0xFF)
                        j++;
                    else
                        j = 0;
                    if (j >= 3)
                    {
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes KeyTargets to the device. For every target it either sends a 9-byte E002 payload
        /// plus extras, or a rebuilt 10-byte alternate payload, and it returns false at the first
        /// failure.
        /// </summary>
        public bool SaveTargets(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device,byte UploadPageIndex, int RemoteAddress = 0)
        {
            byte bytExtra = 0;
            if (GatewayDeviceTypeList.WirelessGatewayWithButtonSetting.Contains(DeviceType))
                bytExtra = 1;
            else if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                bytExtra = 3;

            if (this.KeyTargets != null)
            {
                foreach (ControlTargets tc in this.KeyTargets)
                {
                    // UploadPageIndex 0 sends all non-empty targets. Any other value sends only
                    // those flagged isSaveTargets.
                    if (UploadPageIndex == 0 || tc.isSaveTargets)
                    {
                        // Empty targets are not sent on a full upload, only marked clean.
                        if (UploadPageIndex == 0 && (tc.Type == 0 || tc.Type == 0xff))
                        {
                            tc.isSaveTargets = false;
                        }
                        else
                        {
                            byte[] p = new byte[9 + bytExtra];
                            p[0] = (byte)(this.LoopID);
                            p[1] = tc.ID;
                            p[2] = tc.Type;
                            p[3] = tc.SubnetID;
                            p[4] = tc.DeviceID;
                            p[5] = tc.Param1;
                            p[6] = tc.Param2;
                            p[7] = tc.Param3;
                            p[8] = tc.Param4;

                            if (bytExtra != 0)
                            {
                                if (bytExtra == 3)
                                {
                                    p[9] = 0x04;
                                    p[10] = 0;
                                    p[11] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has36Coutent;
                                    if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType))
                                    {
                                        p[9] = 0x05;
                                        p[11] = (byte)CommonEnum.EnviroButtonSettingMaxLength.Has60Coutent;
                                    }
                                }
                                else if (bytExtra == 1)
                                {
                                    p[9] = (byte)RemoteAddress;
                                }
                            }

                            // The same device-type test as the private ReadTargets, so a target is
                            // written with the command family it was read with.
                            int intCmd = 0xE002; 
                            if ((DryContactDeviceType.RENVETODryContactDeviceTypeList.Contains(DeviceType)
                                && !DryContactDeviceType.MS04DryContactWithE000PublicCMD.Contains(DeviceType)) 
                                || (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) 
                                && !IOUDeviceTypeList.IOUDeviceTypeUseE000CMD.Contains(DeviceType))
                            || BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                            {
                                intCmd = 0xD21E;
                                if (DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                                {
                                    intCmd = 0x1CEC;
                                }
                                
                                // The alternate payload is rebuilt: zero-based loop, the stored
                                // FunctionID status, ID, type, then addresses and params. It never
                                // carries extra bytes.
                                p = new byte[10];
                                p[0] = (byte)(this.LoopID - 1);
                                p[1] = tc.FunctionID;
                                p[2] = tc.ID;
                                p[3] = tc.Type;
                                // Reverses the type mapping applied when the target was read.
                                if (tc.isNeedChangeType)
                                {
                                    p[3] = ControlTargets.GetValueAfterChangeType(tc.Type);
                                }
                                p[4] = tc.SubnetID;
                                p[5] = tc.DeviceID;
                                p[6] = tc.Param1;
                                p[7] = tc.Param2;
                                p[8] = tc.Param3;
                                p[9] = tc.Param4;

                                if (HDLUDP.AddBufToSndList(ref p, intCmd, SubnetID, DeviceID, false, true, true,
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,(byte)(LoopID-1),tc.FunctionID,tc.ID))
                                {
                                    tc.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, device);
                                }
                                else
                                    return false;
                            }
                            else
                            {
                                // Targets with ID 0 are skipped without a send and keep their
                                // isSaveTargets flag.
                                if (tc.ID == 0) continue;
                                if (HDLUDP.AddBufToSndList(ref p,intCmd, SubnetID, DeviceID, false, true, true,
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,(byte)LoopID,tc.ID))
                                {
                                    tc.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, device);
                                }
                                else
                                    return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the ON icon with command 0xE118. Only 8-button DLP panels, and 14-button DLP
        /// panels outside the FZ list, have icons; any other type returns true without sending.
        /// </summary>
        public bool SaveButtonONIcon(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // A type found in both lists is treated as 8-button, because that check comes first.
            if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType) || (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType) && !DLPPanelDeviceTypeList.minFZDLPDeviceType.Contains(DeviceType)))
            {
                byte bytTmpCount = 8;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 8;
                }
                else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 12;
                }

                // 8 chunks of 20 bytes (160) for 8-button panels, 12 chunks (240) for 14-button
                // panels. ONICon must hold that many bytes.
                for (byte i = 0; i < bytTmpCount; i++)
                {
                    byte[] p = new byte[22];
                    // ON icons use page byte PageID - 1 + 4, and OFF icons use PageID - 1.
                    p[0] = (byte)(this.PageID - 1 + 4);
                    // The chunk index is the button's slot times the chunk count, plus i. For
                    // example, 8-button LoopID 3 gives 16..23, and 14-button LoopID 14 gives (13 %
                    // 12) * 12 = 12, so 12..23.
                    p[1] = (byte)((this.LoopID - 1) % bytTmpCount * bytTmpCount + i);
                    for (int j = 0; j < 20; j++)
                    {
                        // Chunk i takes bytes 20 * i to 20 * i + 19 of ONICon.
                        p[2 + j] = this.ONICon[j + 20 * i];
                    }

                    if (HDLUDP.AddBufToSndList(ref p, 0xE118, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
                    {
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                        return false;

                }
                // The flag is cleared only when chunks were actually sent.
                isSaveONIcon = false;
            }
            return true;
        }

        /// <summary>
        /// Clears ONICon, then reads the icon chunk by chunk with command 0x194C, appending 20
        /// bytes per reply. On failure it returns false with a partial collection.
        /// </summary>
        public bool ReadButtonONIcon(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Cleared even for device types without icons, which therefore end with an empty
            // collection.
            ONICon.Clear();
            if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType) || (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType) && !DLPPanelDeviceTypeList.minFZDLPDeviceType.Contains(DeviceType)))
            {
                byte bytTmpCount = 8;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 8;
                }
                else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 12;
                }
                for (byte i = 0; i < bytTmpCount; i++)
                {
                    byte[] p = new byte[2];
                    p[0] = (byte)(this.PageID - 1 + 4);
                    p[1] = (byte)((this.LoopID - 1) % bytTmpCount * bytTmpCount + i);

                    // The request addresses the chunk the same way as the save, and each reply
                    // carries its 20 bytes from offset 27.
                    if (HDLUDP.AddBufToSndList(ref p, 0x194C, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,p[0],p[1]))
                    {
                        for (int j = 0; j < 20; j++)
                        {
                            ONICon.Add(p[27 + j]);
                        }
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                        return false;

                }
                isSaveONIcon = false;
            }
            return true;
        }

        /// <summary>
        /// The OFF counterpart of SaveButtonONIcon, with page byte PageID - 1 and OFFIcon as the
        /// source.
        /// </summary>
        public bool SavedButtonOFFIcon(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType) || (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType) && !DLPPanelDeviceTypeList.minFZDLPDeviceType.Contains(DeviceType)))
            {
                byte bytTmpCount = 8;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 8;
                }
                else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 12;
                }

                for (byte i = 0; i < bytTmpCount; i++)
                {
                    byte[] p = new byte[22];
                    // The OFF page byte has no +4 offset; for example, PageID 1 sends page 0.
                    p[0] = (byte)(this.PageID - 1);
                    p[1] = (byte)((this.LoopID - 1) % bytTmpCount * bytTmpCount + i);
                    for (int j = 0; j < 20; j++)
                    {
                        p[2 + j] = this.OFFIcon[j + 20 * i];
                    }

                    if (HDLUDP.AddBufToSndList(ref p, 0xE118, SubnetID, DeviceID, false, true, true,
                     CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
                    {
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                        return false;
                }
            }
            // Unlike the ON variant, the flag is cleared even when the device type has no icons
            // and nothing was sent.
            isSaveOFFIcon = false;
            return true;
        }

        public bool ReadButtonOFFIcon(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Cleared before the type check, so non-icon types end with an empty OFFIcon. The flag
            // below is cleared for them too.
            OFFIcon.Clear();
            if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType) || (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType) && !DLPPanelDeviceTypeList.minFZDLPDeviceType.Contains(DeviceType)))
            {
                byte bytTmpCount = 8;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 8;
                }
                else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(DeviceType))
                {
                    bytTmpCount = 12;
                }
                for (byte i = 0; i < bytTmpCount; i++)
                {
                    byte[] p = new byte[2];
                    p[0] = (byte)(this.PageID - 1);
                    p[1] = (byte)((this.LoopID - 1) % bytTmpCount * bytTmpCount + i);

                    if (HDLUDP.AddBufToSndList(ref p, 0x194C, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,p[0],p[1]))
                    {
                        for (int j = 0; j < 20; j++)
                        {
                            OFFIcon.Add(p[27 + j]);
                        }
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                        return false;

                }
            }
            isSaveOFFIcon = false;
            return true;
        }

        /// <summary>
        /// The pixel size that matches the icon bytes: 40 wide for both DLP icon types, and 0
        /// otherwise.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int BasicImageWidth
        {
            get
            {
                int bytImageWidth = 0;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(this.DeviceType) || DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(this.DeviceType))
                    bytImageWidth = 40;
                return bytImageWidth;
            }
        }
        /// <summary>
        /// 32 rows for 8-button panels (160 bytes), 48 for 14-button panels (240 bytes). Other
        /// types report 0.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int BasicImageHeight
        {
            get
            {
                int bytImageHeight = 0;
                if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(this.DeviceType))
                    bytImageHeight = 32;
                else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(this.DeviceType))
                    bytImageHeight = 48;
                return bytImageHeight;
            }
        }
        /// <summary>
        /// Renders OFFIcon as a bitmap. Each byte covers 8 pixels of a row, 5 bytes per 40-pixel
        /// row, and a bit of 1 is drawn black while a 0 is drawn white.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Image OFFImage
        {
            get
            {
                // Empty icon bytes or a non-DLP type return this blank 40x32 bitmap.
                Image img = new Bitmap(40, 32);
                if (OFFIcon != null && OFFIcon.Count > 0)
                {
                    if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(this.DeviceType))
                    {
                        int i = 0;
                        img = new Bitmap(40, 32);
                        for (int j = 0; j < img.Height; j++)
                        {
                            // Width / 8 = 5 bytes per row. If the collection is shorter than the
                            // image needs, the remaining pixels keep the bitmap's initial value.
                            for (int k = 0; k < (img.Width / 8); k++)
                            {
                                if (i < OFFIcon.Count)
                                {
                                    byte a = OFFIcon[i];
                                    for (int l = 0; l < 8; l++)
                                    {
                                        // Bit index l becomes x = k * 8 + l, so the byte at row 2,
                                        // column k = 1 fills pixels 8 to 15 of row 2.
                                        if (CommonFunction.GetBit(a, l) == 1)
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.Black);
                                        }
                                        else
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.White);
                                        }
                                    }
                                    i++;
                                }
                            }
                        }
                    }
                    else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(this.DeviceType))
                    {
                        int i = 0;
                        img = new Bitmap(40, 48);
                        for (int j = 0; j < img.Height; j++)
                        {
                            for (int k = 0; k < (img.Width / 8); k++)
                            {
                                if (i < OFFIcon.Count)
                                {
                                    byte a = OFFIcon[i];
                                    for (int l = 0; l < 8; l++)
                                    {
                                        if (CommonFunction.GetBit(a, l) == 1)
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.Black);
                                        }
                                        else
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.White);
                                        }
                                    }
                                    i++;
                                }
                            }
                        }
                    }
                }
                return img;
            }
            // Packs any bitmap into OFFIcon row by row, 8 pixels per byte. A pixel with red 220 or
            // more clears its bit, and anything darker sets it; for example, a 40x32 image fills
            // 160 bytes.
            set
            {
                int i = 0;
                int j = 0;
                for (int k = 0; k < value.Height; k++)
                {
                    for (int l = 0; l < value.Width; l++)
                    {
                        System.Drawing.Color p = (value as Bitmap).GetPixel(l, k);
                        // The collection grows by zero bytes as needed but never shrinks, so bytes
                        // beyond the image keep their old values.
                        if (i >= OFFIcon.Count) OFFIcon.Add(0);
                        if (i < OFFIcon.Count)
                        {
                            // Each write replaces one byte, which raises a Replace change and so a
                            // notification per pixel.
                            if (p.R >= 220)
                                OFFIcon[i] = CommonFunction.ClearBit(OFFIcon[i], j);
                            else
                                OFFIcon[i] = CommonFunction.SetBit(OFFIcon[i], j);
                        }
                        // The bit position carries across rows, so a width that is not a multiple
                        // of 8 makes a row's bits continue in the same byte as the next row.
                        j++;
                        if (j == 8)
                        {
                            i++;
                            j = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The ON counterpart of OFFImage: the same bit layout, sizes and threshold, backed by
        /// ONICon.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Image ONImage
        {
            get
            {
                Image img = new Bitmap(40, 32);
                if (ONICon != null && ONICon.Count > 0)
                {
                    if (DLPPanelDeviceTypeList.min8ButtonDLPDeviceType.Contains(this.DeviceType))
                    {
                        int i = 0;
                        img = new Bitmap(40, 32);
                        for (int j = 0; j < img.Height; j++)
                        {
                            for (int k = 0; k < (img.Width / 8); k++)
                            {
                                if (i < ONICon.Count)
                                {
                                    byte a = ONICon[i];
                                    for (int l = 0; l < 8; l++)
                                    {
                                        if (CommonFunction.GetBit(a, l) == 1)
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.Black);
                                        }
                                        else
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.White);
                                        }
                                    }
                                    i++;
                                }
                            }
                        }
                    }
                    else if (DLPPanelDeviceTypeList.min14ButtonDLPDeviceType.Contains(this.DeviceType))
                    {
                        int i = 0;
                        img = new Bitmap(40, 48);
                        for (int j = 0; j < img.Height; j++)
                        {
                            for (int k = 0; k < (img.Width / 8); k++)
                            {
                                if (i < ONICon.Count)
                                {
                                    byte a = ONICon[i];
                                    for (int l = 0; l < 8; l++)
                                    {
                                        if (CommonFunction.GetBit(a, l) == 1)
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.Black);
                                        }
                                        else
                                        {
                                            (img as Bitmap).SetPixel(k * 8 + l, j, System.Drawing.Color.White);
                                        }
                                    }
                                    i++;
                                }
                            }
                        }
                    }
                }
                return img;
            }
            set
            {
                int i = 0;
                int j = 0;
                for (int k = 0; k < value.Height; k++)
                {
                    for (int l = 0; l < value.Width; l++)
                    {
                        System.Drawing.Color p = (value as Bitmap).GetPixel(l, k);
                        if (i >= ONICon.Count) ONICon.Add(0);
                        if (ONICon.Count > i)
                        {
                            if (p.R >= 220)
                            {
                                ONICon[i] = CommonFunction.ClearBit(ONICon[i], j);
                            }
                            else
                            {
                                ONICon[i] = CommonFunction.SetBit(ONICon[i], j);
                            }
                        }
                        j++;
                        if (j == 8)
                        {
                            i++;
                            j = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the button by round-tripping it through Json.NET. Only serialized members carry
        /// over: ButtonStatus resets to 0, and the images are rebuilt from the copied icon bytes.
        /// The copy's event wiring comes from its own parameterless constructor.
        /// </summary>
        public ButtonBasic Clone()
        {
            string strTmp = JsonConvert.SerializeObject(this);
            ButtonBasic bb = JsonConvert.DeserializeObject<ButtonBasic>(strTmp);
            return bb;
        }
    }
}
