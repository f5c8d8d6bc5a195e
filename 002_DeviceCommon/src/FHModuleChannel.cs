/*
 * Holds the settings and live readings of one heating channel as single bytes, and reports each
 * settings change through NotifyPropertyChanged with a group name such as
 * "OperationAndSensorSetting", "FHConfig", "WorkingControl", "SysEnable" or "TimerFlushSetting",
 * so listeners can tell which block of settings changed. The bool properties are views onto single
 * bits of those packed bytes, and they write back through the byte setters, so they raise the same
 * group notifications. Both constructors attach handlers to four observable collections, so that
 * edits inside sensor or target items are reported as changes of this channel. TestChannel toggles
 * the channel and sends its working-control block to the device, ReadChannelRemark fetches the
 * channel name from the device, and Clone copies the object through a JSON round trip.
 */
using System;
using System.Linq;
using static DeviceCommon.PanelAC;
using System.ComponentModel;
using CommonUserControl;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class FHModuleChannel : FHFunctionBasic
    {
        /// <summary>
        /// Used by JSON deserialization in Clone. It leaves Type and DeviceTextID as the base class
        /// or the deserialized data sets them, and only wires the collection handlers.
        /// </summary>
        public FHModuleChannel()
        {
            SetEvent();
        }

        /// <summary>
        /// Field initializers have already created the four collections when this body runs, so
        /// SetEvent can subscribe to them.
        /// </summary>
        public FHModuleChannel(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.FoolHeat;
            DeviceTextID = 104;
            SetEvent();
        }

        /// <summary>
        /// Must run exactly once per instance: a second call would attach every handler again and
        /// double each notification. Items already in a collection when this runs get no item
        /// handler, because only later Add actions are handled.
        /// </summary>
        private void SetEvent()
        {
            // Both sensor collections share one handler, so items added to either are reported
            // under the same group.
            mySensorInfo.CollectionChanged += new NotifyCollectionChangedEventHandler(MySensorInfo_CollectionChanged);
            myProtectionSensor.CollectionChanged += new NotifyCollectionChangedEventHandler(MySensorInfo_CollectionChanged);
            myTargets1.CollectionChanged += new NotifyCollectionChangedEventHandler(MyTargets1_CollectionChanged);
            myTargets2.CollectionChanged += new NotifyCollectionChangedEventHandler(MyTargets2_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions are handled. Each ControlTargets item in NewItems gets
        /// FMyTargets1_PropertyChanged, and items of other types are skipped. Remove, Replace and
        /// Reset actions attach and detach nothing here.
        /// </summary>
        private void MyTargets1_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is ControlTargets)
                    {
                        (item as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(FMyTargets1_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Same rule as the first targets list, but it routes item changes to the "MyTargets2"
        /// notification so that listeners can tell the two lists apart.
        /// </summary>
        private void MyTargets2_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is ControlTargets)
                    {
                        (item as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(FMyTargets2_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards any property change of a target item with the item itself as sender and the
        /// list name as the property name. Listeners learn which list changed, but not which
        /// property of the item.
        /// </summary>
        void FMyTargets1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyTargets1");
        }
        void FMyTargets2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyTargets2");
        }

        /// <summary>
        /// Subscribes each added SensorInfo from either sensor collection to
        /// MySensorInfo_PropertyChanged, and ignores other item types and non-Add actions.
        /// </summary>
        void MySensorInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is SensorInfo)
                    {
                        (item as SensorInfo).PropertyChanged += new PropertyChangedEventHandler(MySensorInfo_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Always passes mySensorInfo as sender, even when the changed item belongs to
        /// myProtectionSensor, so both collections look like one settings block to listeners.
        /// </summary>
        void MySensorInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(mySensorInfo, "OperationAndSensorSetting");
        }

        /// <summary>
        /// Every setter in this group stores the raw byte without a range check and then notifies
        /// with the new value and the group name "OperationAndSensorSetting".
        /// </summary>
        private byte _OperationMode = 0x00;
        public byte OperationMode
        {
            get { return _OperationMode; }
            set
            {
                _OperationMode = value;
                NotifyPropertyChanged(_OperationMode, "OperationAndSensorSetting");
            }
        }

        private byte _TemperatureSourceType = 0x00;
        public byte TemperatureSourceType
        {
            get { return _TemperatureSourceType; }
            set
            {
                _TemperatureSourceType = value;
                NotifyPropertyChanged(_TemperatureSourceType, "OperationAndSensorSetting");
            }
        }

        private byte _InternalSourceSensorID1;
        public byte InternalSourceSensorID1
        {
            get { return _InternalSourceSensorID1; }
            set
            {
                _InternalSourceSensorID1 = value;
                NotifyPropertyChanged(_InternalSourceSensorID1, "OperationAndSensorSetting");
            }
        }

        private byte _InternalSourceSensorID2;
        public byte InternalSourceSensorID2
        {
            get { return _InternalSourceSensorID2; }
            set
            {
                _InternalSourceSensorID2 = value;
                NotifyPropertyChanged(_InternalSourceSensorID2, "OperationAndSensorSetting");
            }
        }

        private byte _InternalSourceSensorID3;
        public byte InternalSourceSensorID3
        {
            get { return _InternalSourceSensorID3; }
            set
            {
                _InternalSourceSensorID3 = value;
                NotifyPropertyChanged(_InternalSourceSensorID3, "OperationAndSensorSetting");
            }
        }

        private byte _InternalSourceSensorID4;
        public byte InternalSourceSensorID4
        {
            get { return _InternalSourceSensorID4; }
            set
            {
                _InternalSourceSensorID4 = value;
                NotifyPropertyChanged(_InternalSourceSensorID4, "OperationAndSensorSetting");
            }
        }

        private byte _InternalSourceEnable = 0x00;
        public byte InternalSourceEnable
        {
            get { return _InternalSourceEnable; }
            set
            {
                _InternalSourceEnable = value;
                NotifyPropertyChanged(_InternalSourceEnable, "OperationAndSensorSetting");
            }
        }
        /// <summary>
        /// Bits 0 to 3 of InternalSourceEnable map to sources 1 to 4. For example, 0x05 reads as
        /// sources 1 and 3 enabled; setting InternalSource2Enable true writes 0x07 through the byte
        /// setter, which fires the group notification.
        /// </summary>
        public bool InternalSource1Enable
        {
            get { return CommonFunction.GetBit(InternalSourceEnable, 0) == 1; }
            set { if (value) InternalSourceEnable = CommonFunction.SetBit(InternalSourceEnable, 0); else InternalSourceEnable = CommonFunction.ClearBit(InternalSourceEnable, 0); }
        }
        public bool InternalSource2Enable
        {
            get { return CommonFunction.GetBit(InternalSourceEnable, 1) == 1; }
            set { if (value) InternalSourceEnable = CommonFunction.SetBit(InternalSourceEnable, 1); else InternalSourceEnable = CommonFunction.ClearBit(InternalSourceEnable, 1); }
        }
        public bool InternalSource3Enable
        {
            get { return CommonFunction.GetBit(InternalSourceEnable, 2) == 1; }
            set { if (value) InternalSourceEnable = CommonFunction.SetBit(InternalSourceEnable, 2); else InternalSourceEnable = CommonFunction.ClearBit(InternalSourceEnable, 2); }
        }
        public bool InternalSource4Enable
        {
            get { return CommonFunction.GetBit(InternalSourceEnable, 3) == 1; }
            set { if (value) InternalSourceEnable = CommonFunction.SetBit(InternalSourceEnable, 3); else InternalSourceEnable = CommonFunction.ClearBit(InternalSourceEnable, 3); }
        }

        private byte _ExternalSourceEnable = 0x00;
        public byte ExternalSourceEnable
        {
            get { return _ExternalSourceEnable; }
            set
            {
                _ExternalSourceEnable = value;
                NotifyPropertyChanged(_ExternalSourceEnable, "OperationAndSensorSetting");
            }
        }

        /// <summary>
        /// The only value reported under the "FHConfig" group.
        /// </summary>
        private byte _OutputInversion = 0x00;
        public byte OutputInversion
        {
            get { return _OutputInversion; }
            set
            {
                _OutputInversion = value;
                NotifyPropertyChanged(_OutputInversion, "FHConfig");
            }
        }

        private byte _ProtectionTemperatureEnableAndProtectionTemperatureType;
        public byte ProtectionTemperatureEnableAndProtectionTemperatureType
        {
            get { return _ProtectionTemperatureEnableAndProtectionTemperatureType; }
            set
            {
                _ProtectionTemperatureEnableAndProtectionTemperatureType = value;
                NotifyPropertyChanged(_ProtectionTemperatureEnableAndProtectionTemperatureType, "OperationAndSensorSetting");
            }
        }

        private byte _ProtectionInternalSensorID;
        public byte ProtectionInternalSensorID
        {
            get { return _ProtectionInternalSensorID; }
            set
            {
                _ProtectionInternalSensorID = value;
                NotifyPropertyChanged(_ProtectionInternalSensorID, "OperationAndSensorSetting");
            }
        }

        private byte _BrocastTemperatureEnableAndMaxTemperature;
        public byte BrocastTemperatureEnableAndMaxTemperature
        {
            get { return _BrocastTemperatureEnableAndMaxTemperature; }
            set
            {
                _BrocastTemperatureEnableAndMaxTemperature = value;
                NotifyPropertyChanged(_BrocastTemperatureEnableAndMaxTemperature, "OperationAndSensorSetting");
            }
        }

        private byte _TemperatureCompensation;
        public byte TemperatureCompensation
        {
            get { return _TemperatureCompensation; }
            set
            {
                _TemperatureCompensation = value;
                NotifyPropertyChanged(_TemperatureCompensation, "ProtectionInternalSensorID");
            }
        }

        /// <summary>
        /// Plain auto-properties such as these readings raise no notification when they change.
        /// </summary>
        public byte IndoorTemperature { get; set; }

        public byte FloorTemperature { get; set; }

        private byte _WorkingControlMode;
        public byte WorkingControlMode
        {
            get { return _WorkingControlMode; }
            set
            {
                _WorkingControlMode = value;
                NotifyPropertyChanged(_ChannelEnableAndType, "WorkingControl");
            }
        }

        private byte _ChannelEnableAndType;
        public byte ChannelEnableAndType
        {
            get { return _ChannelEnableAndType; }
            set
            {
                _ChannelEnableAndType = value;
                NotifyPropertyChanged(_ChannelEnableAndType, "WorkingControl");
            }
        }
        /// <summary>
        /// A TemperatureType of 1 selects the Fahrenheit unit string, and any other value,
        /// including 0 or 2, falls back to Celsius.
        /// </summary>
        public string strTemperatureType
        {
            get
            {
                string strs = CsConst.TemperatureUnitC;
                if (TemperatureType == 1)
                    strs = CsConst.TemperatureUnitF;
                return strs;
            }
        }
        /// <summary>
        /// The remaining working-control bytes follow the same pattern: store the value, then
        /// notify under "WorkingControl".
        /// </summary>
        private byte _TemperatureType;
        public byte TemperatureType
        {
            get { return _TemperatureType; }
            set
            {
                _TemperatureType = value;
                NotifyPropertyChanged(_TemperatureType, "WorkingControl");
            }
        }

        private byte _NormalTemperature;
        public byte NormalTemperature
        {
            get { return _NormalTemperature; }
            set
            {
                _NormalTemperature = value;
                NotifyPropertyChanged(_NormalTemperature, "WorkingControl");
            }
        }
        private byte _DayTemperature;
        public byte DayTemperature
        {
            get { return _DayTemperature; }
            set
            {
                _DayTemperature = value;
                NotifyPropertyChanged(_DayTemperature, "WorkingControl");
            }
        }
        private byte _NightTemperature;
        public byte NightTemperature
        {
            get { return _NightTemperature; }
            set
            {
                _NightTemperature = value;
                NotifyPropertyChanged(_NightTemperature, "WorkingControl");
            }
        }
        private byte _AwayTemperature;
        public byte AwayTemperature
        {
            get { return _AwayTemperature; }
            set
            {
                _AwayTemperature = value;
                NotifyPropertyChanged(_AwayTemperature, "WorkingControl");
            }
        }

        /// <summary>
        /// Picks language entry 1 when TimeMask is 0 and entry 2 for any non-zero value. The
        /// language list must hold at least three entries, or the indexer throws.
        /// </summary>
        public string strTimeMark
        {
            get
            {
                string strs = "";
                if (TimeMask == 0)
                {
                    strs = ControlCommonCscont.myLanguageList[1].CurrentDisplay;
                }
                else
                {
                    strs = ControlCommonCscont.myLanguageList[2].CurrentDisplay;
                }
                return strs;
            }
        }
        public byte TimeMask { get; set; }

        /// <summary>
        /// Decodes a sign-and-magnitude byte: bit 7 is the sign and bits 0 to 6 are the magnitude.
        /// 0x85 gives "-5", 0x19 gives "25", and 0x80 gives "-0".
        /// </summary>
        public string strProtectionCurrentTemperature
        {
            get
            {
                string strs = "";
                if ((ProtectionCurrentTemperature & 0x80) > 0)
                    strs = "-" + (ProtectionCurrentTemperature & 0x7f);
                else
                    strs = (ProtectionCurrentTemperature & 0x7f).ToString();
                return strs;
            }
        }
        /// <summary>
        /// Uses the same sign-and-magnitude decoding as the protection reading; for example, 0x83
        /// gives "-3".
        /// </summary>
        public string strCurrentTemperature
        {
            get
            {
                string strs = "";
                if ((CurrentTemperature & 0x80) > 0)
                    strs = "-" + (CurrentTemperature & 0x7f);
                else
                    strs = (CurrentTemperature & 0x7f).ToString();
                return strs;
            }
        }
        public byte CurrentTemperature { get; set; }

        public byte ProtectionCurrentTemperature { get; set; }

        /// <summary>
        /// Shows language entry 4 only when PWDStatus is exactly 1, and entry 3 for every other
        /// value.
        /// </summary>
        public string strCurrentStatus
        {
            get
            {
                string strs = ControlCommonCscont.myLanguageList[3].CurrentDisplay;
                if (PWDStatus == 1)
                {
                    strs = ControlCommonCscont.myLanguageList[4].CurrentDisplay;
                }
                return strs;
            }
        }

        public byte PWDStatus { get; set; }
        /// <summary>
        /// Appends a percent sign without clamping, so a raw 150 is shown as "150%".
        /// </summary>
        public string strCurrentPercent
        {
            get
            {
                string strs = "";
                strs = PWDPercent.ToString() + "%";
                return strs;
            }
        }
        public byte PWDPercent { get; set; }

        public byte WateringFlag { get; set; }
        public byte WateringTime { get; set; }

        /// <summary>
        /// Bits 0, 1 and 2 of this byte back isSysSwitch, isSysMode and isSysTemperature, and any
        /// change through them notifies under "SysEnable".
        /// </summary>
        private byte _SysEnable = 0x00;
        public byte SysEnable
        {
            get { return _SysEnable; }
            set
            {
                _SysEnable = value;
                NotifyPropertyChanged(_SysEnable, "SysEnable");
            }
        }
        /// <summary>
        /// Setting true ORs the mask in and setting false clears the bit. For example, SysEnable
        /// 0x03 with isSysTemperature set to true becomes 0x07, and clearing it again gives 0x03.
        /// </summary>
        public bool isSysTemperature
        {
            get { return (SysEnable & 0x04) > 0; }
            set { if (value) SysEnable = Convert.ToByte(SysEnable | 0x04); else SysEnable = CommonFunction.ClearBit(SysEnable, 2); }
        }
        public bool isSysMode
        {
            get { return (SysEnable & 0x02) > 0; }
            set { if (value) SysEnable = Convert.ToByte(SysEnable | 0x02); else SysEnable = CommonFunction.ClearBit(SysEnable, 1); }
        }
        public bool isSysSwitch
        {
            get { return (SysEnable & 0x01) > 0; }
            set { if (value) SysEnable = Convert.ToByte(SysEnable | 0x01); else SysEnable = CommonFunction.ClearBit(SysEnable, 0); }
        }

        /// <summary>
        /// TimerFlushEnable is a separate byte from TimerFlushItemEnable, whose bits 0 to 2 enable
        /// flush slots 1 to 3.
        /// </summary>
        private byte _TimerFlushEnable = 0x00;
        public byte TimerFlushEnable
        {
            get { return _TimerFlushEnable; }
            set
            {
                _TimerFlushEnable = value;
                NotifyPropertyChanged(_TimerFlushEnable, "TimerFlushSetting");
            }
        }
        private byte _TimerFlushItemEnable = 0x00;
        public byte TimerFlushItemEnable
        {
            get { return _TimerFlushItemEnable; }
            set
            {
                _TimerFlushItemEnable = value;
                NotifyPropertyChanged(_TimerFlushItemEnable, "TimerFlushSetting");
            }
        }
        /// <summary>
        /// For example, TimerFlushItemEnable 0x06 reads as slots 2 and 3 enabled; setting
        /// isEnableFlush1 true gives 0x07 through the notifying setter.
        /// </summary>
        public bool isEnableFlush1
        {
            get { return CommonFunction.GetBit(TimerFlushItemEnable, 0) == 1; }
            set { if (value) TimerFlushItemEnable = CommonFunction.SetBit(TimerFlushItemEnable, 0); else TimerFlushItemEnable = CommonFunction.ClearBit(TimerFlushItemEnable, 0); }
        }
        public bool isEnableFlush2
        {
            get { return CommonFunction.GetBit(TimerFlushItemEnable, 1) == 1; }
            set { if (value) TimerFlushItemEnable = CommonFunction.SetBit(TimerFlushItemEnable, 1); else TimerFlushItemEnable = CommonFunction.ClearBit(TimerFlushItemEnable, 1); }
        }
        public bool isEnableFlush3
        {
            get { return CommonFunction.GetBit(TimerFlushItemEnable, 2) == 1; }
            set { if (value) TimerFlushItemEnable = CommonFunction.SetBit(TimerFlushItemEnable, 2); else TimerFlushItemEnable = CommonFunction.ClearBit(TimerFlushItemEnable, 2); }
        }
        /// <summary>
        /// Three slots each hold a start hour, a start minute and an interval, all stored
        /// unchecked, so an hour of 25 is kept as given. Each change notifies under
        /// "TimerFlushSetting".
        /// </summary>
        private byte _Flush1StartTimeHour = 0x00;
        public byte Flush1StartTimeHour
        {
            get { return _Flush1StartTimeHour; }
            set
            {
                _Flush1StartTimeHour = value;
                NotifyPropertyChanged(_Flush1StartTimeHour, "TimerFlushSetting");
            }
        }
        private byte _Flush1StartTimeMinute = 0x00;
        public byte Flush1StartTimeMinute
        {
            get { return _Flush1StartTimeMinute; }
            set
            {
                _Flush1StartTimeMinute = value;
                NotifyPropertyChanged(_Flush1StartTimeMinute, "TimerFlushSetting");
            }
        }
        private byte _Flush1Interval = 0x00;
        public byte Flush1Interval
        {
            get { return _Flush1Interval; }
            set
            {
                _Flush1Interval = value;
                NotifyPropertyChanged(_Flush1Interval, "TimerFlushSetting");
            }
        }
        private byte _Flush2StartTimeHour = 0x00;
        public byte Flush2StartTimeHour
        {
            get { return _Flush2StartTimeHour; }
            set
            {
                _Flush2StartTimeHour = value;
                NotifyPropertyChanged(_Flush2StartTimeHour, "TimerFlushSetting");
            }
        }
        private byte _Flush2StartTimeMinute = 0x00;
        public byte Flush2StartTimeMinute
        {
            get { return _Flush2StartTimeMinute; }
            set
            {
                _Flush2StartTimeMinute = value;
                NotifyPropertyChanged(_Flush2StartTimeMinute, "TimerFlushSetting");
            }
        }
        private byte _Flush2Interval = 0x00;
        public byte Flush2Interval
        {
            get { return _Flush2Interval; }
            set
            {
                _Flush2Interval = value;
                NotifyPropertyChanged(_Flush2Interval, "TimerFlushSetting");
            }
        }
        private byte _Flush3StartTimeHour = 0x00;
        public byte Flush3StartTimeHour
        {
            get { return _Flush3StartTimeHour; }
            set
            {
                _Flush3StartTimeHour = value;
                NotifyPropertyChanged(_Flush3StartTimeHour, "TimerFlushSetting");
            }
        }
        private byte _Flush3StartTimeMinute = 0x00;
        public byte Flush3StartTimeMinute
        {
            get { return _Flush3StartTimeMinute; }
            set
            {
                _Flush3StartTimeMinute = value;
                NotifyPropertyChanged(_Flush3StartTimeMinute, "TimerFlushSetting");
            }
        }
        private byte _Flush3Interval = 0x00;
        public byte Flush3Interval
        {
            get { return _Flush3Interval; }
            set
            {
                _Flush3Interval = value;
                NotifyPropertyChanged(_Flush3Interval, "TimerFlushSetting");
            }
        }

        /// <summary>
        /// JsonProperty puts the private backing field into the serialized form as well. Unlike
        /// most properties here, the setter of these flags raises no notification.
        /// </summary>
        [JsonProperty]
        private bool _isSaveWorkingControl = false;
        public bool isSaveWorkingControl
        {
            get { return _isSaveWorkingControl; }
            set
            {
                _isSaveWorkingControl = value;
            }
        }
        [JsonProperty]
        private bool _isSaveWorkingSetting = false;
        public bool isSaveWorkingSetting
        {
            get { return _isSaveWorkingSetting; }
            set
            {
                _isSaveWorkingSetting = value;
            }
        }
        [JsonProperty]
        private bool _isSaveSysEnable = false;
        public bool isSaveSysEnable
        {
            get { return _isSaveSysEnable; }
            set
            {
                _isSaveSysEnable = value;
            }
        }
        /// <summary>
        /// Setting this flag, and the flush flag below it, notifies with an empty property name
        /// rather than a group name.
        /// </summary>
        private bool _isSaveOperationAndSensorSetting = false;
        public bool isSaveOperationAndSensorSetting
        {
            get { return _isSaveOperationAndSensorSetting; }
            set
            {
                _isSaveOperationAndSensorSetting = value;
                NotifyPropertyChanged(_isSaveOperationAndSensorSetting, "");
            }
        }

        private bool _isSaveFlushSetting = false;
        public bool isSaveFlushSetting
        {
            get { return _isSaveFlushSetting; }
            set
            {
                _isSaveFlushSetting = value;
                NotifyPropertyChanged(_isSaveFlushSetting, "");
            }
        }
        /// <summary>
        /// Public fields that SetEvent subscribes to. Assigning a new collection instance to any of
        /// them drops those subscriptions, because handlers are attached only in the constructors.
        /// </summary>
        public ObservableCollection<SensorInfo> myProtectionSensor = new ObservableCollection<SensorInfo>();
        public ObservableCollection<SensorInfo> mySensorInfo = new ObservableCollection<SensorInfo>();
        public ObservableCollection<ControlTargets> myTargets1 = new ObservableCollection<ControlTargets>();
        public ObservableCollection<ControlTargets> myTargets2 = new ObservableCollection<ControlTargets>();
        /// <summary>
        /// Toggles between a test-on and a test-off state, updates the grid cell image, and then
        /// sends eight bytes: the loop, the channel byte, the temperature type, the working mode
        /// and the four set temperatures.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            if (TestStatus == 0)
            {
                // Turning on sets only bit 0 and keeps the other bits. For example, 0x12 becomes
                // 0x13, and the setter fires "WorkingControl".
                ChannelEnableAndType = Convert.ToByte(ChannelEnableAndType | 0x01);
                TestStatus = 1;
                cell.Value = DeviceCommon.Properties.Resources.ON;
            }
            else
            {
                // Turning off keeps only the high nibble, so bits 0 to 3 are all cleared, not just
                // bit 0. For example, 0x13 becomes 0x10.
                ChannelEnableAndType = Convert.ToByte(ChannelEnableAndType & 0xf0);
                TestStatus = 0;
                cell.Value = DeviceCommon.Properties.Resources.OFF;
            }
            //-------------发送命令--------------
            byte[] SendBytes = new byte[] { (byte)LoopID, (byte)ChannelEnableAndType, TemperatureType, WorkingControlMode, (byte)NormalTemperature, (byte)DayTemperature, (byte)NightTemperature, (byte)AwayTemperature };
            // The byte array is built after the toggle, so the device receives the new channel
            // byte.
            HDLUDP.AddBufToSndList(ref SendBytes, 7260, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
            //-------------发送命令--------------
        }
        /// <summary>
        /// The copy is deserialized through the parameterless constructor, which wires fresh
        /// handlers. Items the deserializer adds to the existing collections then get item
        /// subscriptions through the Add handlers.
        /// </summary>
        public FHModuleChannel Clone()
        {
            string st = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            FHModuleChannel f=Newtonsoft.Json.JsonConvert.DeserializeObject<FHModuleChannel>(st);
            return f;
        }
        /// <summary>
        /// Sends the loop number as the request. When AddBufToSndList returns true, the bytes array
        /// passed by ref holds the reply, from which the name is taken. It returns false and leaves
        /// Name unchanged when the call does not succeed.
        /// </summary>
        public bool ReadChannelRemark(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] bytes = new byte[] { (byte)LoopID };
            if (HDLUDP.AddBufToSndList(ref bytes, 7426, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device, true, (byte)LoopID))
            {
                byte[] Name = new byte[20];
                // The 20 name bytes start at offset 26 of the reply, so the reply must hold at
                // least 46 bytes or Array.Copy throws.
                Array.Copy(bytes, 26, Name, 0, Name.Length);
                this.Name = CommonFunction.Byte22String(Name, true);
                // The name was just read from the device, so it is marked as not needing to be
                // saved back.
                this.isSaveName = false;
                CommonFunction.TimeBetwnNext(20, device);
                bytes = null;
                return true;
            }
            return false;
        }
    }
}
