/*
 * Keeps a lighting device's channels, zones, scenes, sequences and per-channel settings, and moves
 * that configuration to and from the device through HDLUDP.AddBufToSndList request/reply
 * exchanges. Each Read method sends a command and, when the call returns true, takes its values
 * from sndbuf, which by then holds the reply bytes; it copies them into the channel objects in
 * myLightDimmerList and clears the matching isSave flag. Each Save method packs channel values
 * into sndbuf and clears its flag only on success, and both kinds then pause through
 * CommonFunction.TimeBetwnNext, 10 after reads and 20 after writes. Handlers added in the
 * constructor forward changes from the scene, sequence, zone and restore collections through
 * NotifyPropertyChanged under prefixed names. SetTotalAreaCount and CheckZoneID renumber zones
 * from room and region assignments and keep TotalArea equal to the largest ZoneID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using CommonUserControl;
using System.Windows;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// Device model shared by relay, dimmer, DMX and dry-contact lighting devices; device-type
    /// lists decide which limits and frame layouts apply, and several methods index
    /// myLightDimmerList from 0 to intMaxValue - 1, so the list must hold at least intMaxValue
    /// channels before they run.
    /// </summary>
    [Serializable()]
    public class LightDeviceBasic : NetworkDeviceBasic
    {
        /// <summary>
        /// Backing value for BroadcastChannel; the setter keeps it at 0 or 1.
        /// </summary>
        private byte _BroadcastChannel;
        /// <summary>
        /// Backing value for BroadcastChannelSeconds, stored exactly as assigned.
        /// </summary>
        private byte _BroadcastChannelSeconds;
        public bool isHaveBroadcastChannel=true;
        /// <summary>
        /// Any value above 1 is stored as 0, so assigning 2 or 255 gives 0; the stored value, not
        /// the assigned one, is passed to NotifyPropertyChanged.
        /// </summary>
        public byte BroadcastChannel
        {
            set
            {
                _BroadcastChannel = value;
                if (_BroadcastChannel > 1) _BroadcastChannel = 0;
                NotifyPropertyChanged(_BroadcastChannel, "BroadcastChannel");
            }
            get
            {
                return _BroadcastChannel;
            }
        }
        /// <summary>
        /// Accepts the full byte range with no check and raises a change notification after
        /// storing.
        /// </summary>
        public byte BroadcastChannelSeconds
        {
            set
            {
                _BroadcastChannelSeconds = value;
                NotifyPropertyChanged(_BroadcastChannelSeconds, "BroadcastChannel");
            }
            get
            {
                return _BroadcastChannelSeconds;
            }
        }

        public bool isHaveVoltageType { get; set; }
        private byte _VoltageType=0;
        /// <summary>
        /// Stored without a range check; each assignment raises a change notification, even when
        /// the value is unchanged.
        /// </summary>
        public byte VoltageType {
            get
            {
                return _VoltageType;
            }
            set {
                _VoltageType = value;
                NotifyPropertyChanged(_VoltageType, "BroadcastChannel");
            }
        }

        /// <summary>
        /// Channels of the device in list order; LoopID is the channel number that goes into
        /// request frames and that some reads use to find a channel, while other reads and all
        /// saves map reply bytes by list position.
        /// </summary>
        public ObservableCollection<LightBasic> myLightDimmerList = new ObservableCollection<LightBasic>();
        /// <summary>
        /// Zones; the constructor's handler subscribes to each added zone and reports additions and
        /// removals.
        /// </summary>
        public ObservableCollection<LightZoneClass> myLightZoneClass = new ObservableCollection<LightZoneClass>();
        /// <summary>
        /// Scenes; each added scene is subscribed so its property changes are forwarded under a
        /// "myLightSceneClass_" prefix.
        /// </summary>
        public ObservableCollection<LightSceneClass> myLightSceneClass = new ObservableCollection<LightSceneClass>();
        /// <summary>
        /// Sequences; each added sequence is subscribed so its property changes are forwarded under
        /// a "myLightSequenceClass_" prefix.
        /// </summary>
        public ObservableCollection<LightSequenceClass> myLightSequenceClass = new ObservableCollection<LightSequenceClass>();
        /// <summary>
        /// JsonProperty makes Json.NET serialize this private flag, so its state survives a save
        /// and reload of the project; the same holds for every isSave backing field below.
        /// </summary>
        [JsonProperty]
        private bool _isSaveBroadcastChannel = false;
        public bool isSaveBroadcastChannel
        {
            get { return _isSaveBroadcastChannel; }
            set
            {
                _isSaveBroadcastChannel = value;
            }
        }

        /// <summary>
        /// Largest ZoneID among the channels, recomputed by SetTotalArea and in SetTotalAreaCount.
        /// </summary>
        public byte TotalArea { get; set; }

        [JsonProperty]
        private bool _isSaveLoadType = false;
        public bool isSaveLoadType
        {
            get { return _isSaveLoadType; }
            set
            {
                _isSaveLoadType = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadMinimum or SaveMinimum.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMinimum = false;
        public bool isSaveMinimum
        {
            get { return _isSaveMinimum; }
            set
            {
                _isSaveMinimum = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadMaxLimit or SaveMaxLimit.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMaxLimit = false;
        public bool isSaveMaxLimit
        {
            get
            {
                return _isSaveMaxLimit;
            }
            set
            {
                _isSaveMaxLimit = value;
            }
        }
        
        /// <summary>
        /// Cleared after a successful ReadMaxLevel or SaveMaxLevel.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMaxLevel = false;
        public bool isSaveMaxLevel
        {
            get { return _isSaveMaxLevel; }
            set
            {
                _isSaveMaxLevel = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadOnDelay or SaveOnDelay.
        /// </summary>
        [JsonProperty]
        private bool _isSaveOnDelay = false;
        public bool isSaveOnDelay
        {
            get { return _isSaveOnDelay; }
            set
            {
                _isSaveOnDelay = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadOFFDelay or SaveOFFDelay.
        /// </summary>
        [JsonProperty]
        private bool _isSaveOFFDelay = false;
        public bool isSaveOFFDelay
        {
            get { return _isSaveOFFDelay; }
            set
            {
                _isSaveOFFDelay = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadProtectDelay or SaveProtectDelay.
        /// </summary>
        [JsonProperty]
        private bool _isSaveProtectDelay = false;
        public bool isSaveProtectDelay
        {
            get { return _isSaveProtectDelay; }
            set
            {
                _isSaveProtectDelay = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadOFFProtectDelay or SaveOFFProtectDelay.
        /// </summary>
        [JsonProperty]
        private bool _isSaveOFFProtectDelay = false;
        public bool isSaveOFFProtectDelay
        {
            get { return _isSaveOFFProtectDelay; }
            set
            {
                _isSaveOFFProtectDelay = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadStairEnable or SaveStairEnable.
        /// </summary>
        [JsonProperty]
        private bool _isSaveStairEnable = false;
        public bool isSaveStairEnable
        {
            get { return _isSaveStairEnable; }
            set
            {
                _isSaveStairEnable = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadStairRuntime or SaveStairRuntime.
        /// </summary>
        [JsonProperty]
        private bool _isSaveStairAutoOFFDelay = false;
        public bool isSaveStairAutoOFFDelay
        {
            get { return _isSaveStairAutoOFFDelay; }
            set
            {
                _isSaveStairAutoOFFDelay = value;
            }
        }

        /// <summary>
        /// Scene limit chosen by device type; the checks run in order and the first list containing
        /// DeviceType wins, with 12 when none does.
        /// </summary>
        public int MaxSceneCount
        {
            get {
                int maxcount = 12;
                // DMX types and the listed older dimmers allow 99 scenes, DALI dimmers 15.
                if (DMXDeviceTypeList.HDLDMXDeviceTypeList.Contains(DeviceType))
                    maxcount = 99;
                else if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                    maxcount = 15;
                else if (DimmerDeviceType.DimmerModuleOldHighPerfoManceWith99Scene.Contains(DeviceType))
                    maxcount = 99;
                else if (RelayDeviceTypeList.RENVETORelayDeviceTypeList.Contains(DeviceType))
                {
                    // These relays allow two scenes per channel, so with intMaxValue 4 the limit
                    // is 8.
                    maxcount = intMaxValue * 2;
                }
                return maxcount;
            }
        }

        /// <summary>
        /// Sequence limit: 99 for DMX types, 6 for dimmers in DimmerModuleWithOneSequence that are
        /// not also in Dimmer010V, and 2 for everything else.
        /// </summary>
        public int MaxSequenceCount
        {
            get {
                int maxcount = 2;
                if (DMXDeviceTypeList.HDLDMXDeviceTypeList.Contains(DeviceType))
                    maxcount = 99;
                else if (DimmerDeviceType.DimmerModuleWithOneSequence.Contains(DeviceType) && !DimmerDeviceType.Dimmer010V.Contains(DeviceType))
                {
                    maxcount = 6;
                }
                return maxcount; 
            }
        }

        /// <summary>
        /// JsonIgnore keeps this computed value out of the serialized device; it is the ceiling
        /// SetTotalAreaCount uses when it creates new zone numbers.
        /// </summary>
        [JsonIgnore]
        public int MaxZoneCount
        {
            get {
                // By default one zone per channel; DALI dimmers allow 16 zones and DMXWith512
                // types 48.
                int maxcount = intMaxValue;
                if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                {
                    maxcount = 16;
                }
                else if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    maxcount = 48;
                }
                return maxcount;
            }
        }

        /// <summary>
        /// Channel count used to size alarm frames and to bound the stair and channel-link loops;
        /// only DryContact instances get type-specific counts, every other instance gets
        /// intMaxValue.
        /// </summary>
        public int MaxChannelCount
        {
            get { 
                int maxcount = intMaxValue;
                if (this is DryContact)
                {
                    // Checked in order: RENVETO IOU types have 12 inputs, bus RCU types 22 except
                    // the HDLRCUDeviceTypeSpecial3537 list with 20.
                    if (IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType))
                    {
                        maxcount = 12;
                    }
                    else if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType))
                    {
                        if(BusRCUDeviceTypeList.HDLRCUDeviceTypeSpecial3537.Contains(DeviceType))
                            maxcount = 20;
                        else
                            maxcount = 22;
                    }
                    else if(DryContactDeviceType.RelayWithDryContactDeviceType.Contains(DeviceType)
                        || DryContactDeviceType.DimmerWithDryContactDeviceType.Contains(DeviceType))
                    {
                        // Relay or dimmer modules with dry contacts start at 1 and are raised by
                        // the first channel-count sub-list that contains the type, for example 4
                        // for RelayWith4ch; a dry-contact type in none of these lists keeps
                        // intMaxValue.
                        maxcount=1;
                        if(DryContactDeviceType.WirelessMS04WithRelayWith2Chn.Contains(DeviceType)
                            || DryContactDeviceType.RelayWith2ch.Contains(DeviceType)
                            || DryContactDeviceType.DimmerWith2Ch.Contains(DeviceType))
                            maxcount = 2;
                        else if (DryContactDeviceType.RelayWith4ch.Contains(DeviceType))
                            maxcount = 4;
                        else if(DryContactDeviceType.RelayWith3ch.Contains(DeviceType))
                            maxcount = 3;
                        else if(DryContactDeviceType.RelayWith6ch.Contains(DeviceType))
                            maxcount = 6;
                        else if(DryContactDeviceType.RelayWith8ch.Contains(DeviceType))
                            maxcount = 8;
                        else if(DryContactDeviceType.RelayWith12ch.Contains(DeviceType))
                            maxcount = 12;
                    }
                }
                return maxcount; 
            }
        }

        /// <summary>
        /// Only Replace, which an indexer assignment such as ZoneInfo[2] = 5 raises, produces a
        /// notification; Add, Remove, Move and Reset stay silent.
        /// </summary>
        private void ZoneInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                // The whole collection is passed as the value so listeners read the current
                // contents themselves.
                NotifyPropertyChanged(ZoneInfo, "ZoneInfo");
            }
        }
        
        /// <summary>
        /// Per-zone bytes; assigning through the indexer raises a "ZoneInfo" notification via
        /// ZoneInfo_CollectionChanged.
        /// </summary>
        public ObservableCollection<byte> ZoneInfo = new ObservableCollection<byte>();
        /// <summary>
        /// Per-channel restore flags; replacing an element notifies "PowerOnRestoreFlag", while
        /// adding or clearing notifies "Read Device Config".
        /// </summary>
        public ObservableCollection<byte> PowerOnRestoreFlag = new ObservableCollection<byte>();
        /// <summary>
        /// Per-channel restore scenes, notified the same way as PowerOnRestoreFlag but under
        /// "CustomRestoreScene".
        /// </summary>
        public ObservableCollection<int> CustomRestoreScene = new ObservableCollection<int>();
        public ObservableCollection<DimmingCurveSetting> myDimmingCurveSetting = new ObservableCollection<DimmingCurveSetting>();
        public RelayCurrentDetection myRelayCurrentDetection = new RelayCurrentDetection();
        public ObservableCollection<byte> MutualExclusion = new ObservableCollection<byte>();
        /// <summary>
        /// Subscribes the collection handlers while every collection is still empty, so each later
        /// Add passes through them and each added scene, sequence or zone gets its PropertyChanged
        /// forwarded.
        /// </summary>
        public LightDeviceBasic()
        {
            myLightSceneClass.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightSceneClass_CollectionChanged);
            myLightSequenceClass.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightSequenceClass_CollectionChanged);
            myLightZoneClass.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightZoneClass_CollectionChanged);
            PowerOnRestoreFlag.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PowerOnRestoreFlag_CollectionChanged);
            CustomRestoreScene.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CustomRestoreScene_CollectionChanged);
            ZoneInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ZoneInfo_CollectionChanged);
        }

        /// <summary>
        /// Replace reports "CustomRestoreScene"; Add and Reset report "Read Device Config" instead,
        /// so refilling the list gives one notification per added element; Remove and Move raise
        /// nothing.
        /// </summary>
        private void CustomRestoreScene_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged("", "CustomRestoreScene"); 
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged("", "Read Device Config");
            }
        }

        /// <summary>
        /// Same rule as CustomRestoreScene_CollectionChanged: element replacement reports the
        /// collection name, Add and Reset report "Read Device Config", other actions nothing.
        /// </summary>
        void PowerOnRestoreFlag_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged("", "PowerOnRestoreFlag"); 
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged("", "Read Device Config");
            }
        }

        /// <summary>
        /// On Add, subscribes each new LightSceneClass so its changes reach
        /// myLightSceneClass_PropertyChanged; entries that are null or of another type are skipped,
        /// and other actions do nothing.
        /// </summary>
        void myLightSceneClass_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var items in e.NewItems)
                {
                    if (items != null && items is LightSceneClass)
                    {
                        (items as LightSceneClass).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightSceneClass_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// On Add, subscribes each new LightSequenceClass to myLightSequenceClass_PropertyChanged;
        /// null and foreign entries are skipped.
        /// </summary>
        void myLightSequenceClass_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var items in e.NewItems)
                {
                    if (items != null && items is LightSequenceClass)
                    {
                        (items as LightSequenceClass).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightSequenceClass_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Besides subscribing each added zone, reports every added zone as "Add Channel Zone" and
        /// every removed one as "Delete Channel Zone", passing the zone object itself.
        /// </summary>
        void myLightZoneClass_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var items in e.NewItems)
                {
                    if (items != null && items is LightZoneClass)
                    {
                        (items as LightZoneClass).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightZoneClass_PropertyChanged);
                        NotifyPropertyChanged(items as LightZoneClass, "Add Channel Zone");
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var items in e.OldItems)
                {
                    if (items != null && items is LightZoneClass)
                    {
                        NotifyPropertyChanged(items as LightZoneClass, "Delete Channel Zone");
                    }
                }
            }
        }

        /// <summary>
        /// Renames the scene's property to "myLightSceneClass_" plus its name; this handler calls
        /// the two-argument NotifyPropertyChanged, so propervalue is not passed on, while the
        /// sequence and zone handlers pass it.
        /// </summary>
        void myLightSceneClass_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, "myLightSceneClass_" + propertyname);
        }

        /// <summary>
        /// Forwards the sequence, its new value and the prefixed property name.
        /// </summary>
        void myLightSequenceClass_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myLightSequenceClass_" + propertyname);
        }

        /// <summary>
        /// Forwards the zone, its new value and the prefixed property name.
        /// </summary>
        void myLightZoneClass_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myLightZoneClass_" + propertyname);
        }

        /// <summary>
        /// Cleared nowhere in the code shown here.
        /// </summary>
        [JsonProperty]
        private bool _isSavePowerOnRestoreFlag = false;
        public bool isSavePowerOnRestoreFlag
        {
            get { return _isSavePowerOnRestoreFlag; }
            set
            {
                _isSavePowerOnRestoreFlag = value;
            }
        }
        [JsonProperty]
        private bool _isSaveCustomRestoreScene = false;
        public bool isSaveCustomRestoreScene
        {
            get { return _isSaveCustomRestoreScene; }
            set
            {
                _isSaveCustomRestoreScene = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadChannelMinnumWhenComDiming or
        /// SaveChannelMinnumWhenComDiming.
        /// </summary>
        [JsonProperty]
        private bool _isSaveMinnumWhenComDimming = false;
        public bool isSaveMinnumWhenComDimming
        {
            get { return _isSaveMinnumWhenComDimming; }
            set
            {
                _isSaveMinnumWhenComDimming = value;
            }
        }
        /// <summary>
        /// Cleared by ReadRelayAlarmSetting (command 1) and SaveAlarmSetting1.
        /// </summary>
        [JsonProperty]
        private bool _isSaveLoadshort = false;
        public bool isSaveLoadshort
        {
            get { return _isSaveLoadshort; }
            set
            {
                _isSaveLoadshort = value;
            }
        }
        /// <summary>
        /// Cleared by ReadRelayAlarmSetting (command 2) and SaveAlarmSetting2.
        /// </summary>
        [JsonProperty]
        private bool _isSaveExceedload = false;
        public bool isSaveExceedload
        {
            get { return _isSaveExceedload; }
            set
            {
                _isSaveExceedload = value;
            }
        }

        /// <summary>
        /// Cleared by ReadRelayAlarmSetting (command 3) and SaveAlarmSetting3.
        /// </summary>
        [JsonProperty]
        private bool _isSaveExceedCurrent = false;
        public bool isSaveExceedCurrent
        {
            get { return _isSaveExceedCurrent; }
            set
            {
                _isSaveExceedCurrent = value;
            }
        }
        /// <summary>
        /// Cleared after a successful ReadChannelLink or SaveChannelLink.
        /// </summary>
        [JsonProperty]
        private bool _isSaveChannelLink = false;
        public bool isSaveChannelLink
        {
            get { return _isSaveChannelLink; }
            set
            {
                _isSaveChannelLink = value;
            }
        }
        /// <summary>
        /// Reads one channel's name from the device into LightBasicTmp.Name; DMX-512 types address
        /// the channel with two bytes, others with one, and that extra byte moves the 20-byte name
        /// in the reply from offset 26 to 27. Returns false when the exchange fails, leaving the
        /// name unchanged.
        /// </summary>
        public bool ReadChannelRemark(LightBasic LightBasicTmp)
        {
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
            {
                // Two-byte channel number, high byte first: LoopID 300 gives 1 and 44.
                byte[] sndbuf = new byte[2];
                sndbuf[0] = (byte)(LightBasicTmp.LoopID / 256);
                sndbuf[1] = (byte)(LightBasicTmp.LoopID % 256);
                if (HDLUDP.AddBufToSndList(ref sndbuf, 61454, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sndbuf[0], sndbuf[1]))
                {
                    byte[] temp = new byte[20];
                    for (int I = 0; I < 20; I++)
                    {
                        // The name occupies 20 reply bytes starting right after the two-byte
                        // channel number.
                        temp[I] = sndbuf[27 + I];
                    }
                    // Byte2String decodes the 20 bytes and Trim removes surrounding whitespace;
                    // the name now matches the device, so isSaveName is cleared.
                    LightBasicTmp.Name = CommonFunction.Byte2String(temp).Trim();
                    temp = null;
                    LightBasicTmp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            else
            {
                // Non-DMX-512 devices take the channel number as a single byte.
                byte[] sndbuf = new byte[1] { (byte)LightBasicTmp.LoopID };

                if (HDLUDP.AddBufToSndList(ref sndbuf, 61454, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sndbuf[0]))
                {
                    byte[] temp = new byte[20];
                    for (int I = 0; I < 20; I++)
                    {
                        // With a one-byte channel number the name starts one byte earlier than in
                        // the DMX-512 branch.
                        temp[I] = sndbuf[26 + I];
                    }
                    LightBasicTmp.Name = CommonFunction.Byte2String(temp).Trim();
                    temp = null;
                    LightBasicTmp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Writes LightBasicTmp.Name to the device using the same channel addressing as
        /// ReadChannelRemark; names longer than 20 encoded bytes are cut to 20, shorter ones are
        /// followed by the zero bytes the new array already holds.
        /// </summary>
        public bool SaveChannelReamrk(LightBasic LightBasicTmp)
        {
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
            {
                // Frame layout: channel high byte, channel low byte, then 20 name bytes.
                byte[] sndbuf = new byte[22];
                byte[] temp = CommonFunction.StringToByte(LightBasicTmp.Name);
                sndbuf[0] = Convert.ToByte(LightBasicTmp.LoopID / 256);
                sndbuf[1] = Convert.ToByte(LightBasicTmp.LoopID % 256);
                // Copying at most 20 bytes keeps the name inside the fixed frame; a 25-byte name
                // loses its last 5 bytes.
                if (temp.Length > 20)
                {
                    Array.Copy(temp, 0, sndbuf, 2, 20);
                }
                else
                {
                    Array.Copy(temp, 0, sndbuf, 2, temp.Length);
                }
                if (HDLUDP.AddBufToSndList(ref sndbuf, 61456, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sndbuf[0], sndbuf[1]))
                {
                    LightBasicTmp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            else
            {
                // Frame layout: one channel byte followed by 20 name bytes.
                byte[] sndbuf = new byte[21];
                byte[] temp = CommonFunction.StringToByte(LightBasicTmp.Name);
                sndbuf[0] = (byte)LightBasicTmp.LoopID;
                if (temp.Length > 20)
                {
                    Array.Copy(temp, 0, sndbuf, 1, 20);
                }
                else
                {
                    Array.Copy(temp, 0, sndbuf, 1, temp.Length);
                }
                if (HDLUDP.AddBufToSndList(ref sndbuf, 61456, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sndbuf[0]))
                {
                    LightBasicTmp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads one byte per channel from reply offset 26 onward, in list order; when
        /// isReadDefaultConfig is set the reply is ignored and every channel gets 100, and any
        /// value above 100 is lowered to 100, so a reply byte of 150 becomes 100.
        /// </summary>
        public bool ReadChannelMinnumWhenComDiming()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 12692, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    if(isReadDefaultConfig) myLightDimmerList[i].MinnumWhenComDimming = 100;
                    else myLightDimmerList[i].MinnumWhenComDimming = sndbuf[26 + i];
                    if (myLightDimmerList[i].MinnumWhenComDimming > 100)
                        myLightDimmerList[i].MinnumWhenComDimming = 100;
                }
                isSaveMinnumWhenComDimming = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends a count byte equal to intMaxValue followed by that many values from
        /// myLightDimmerList; each of those entries must be a LightDimmer, because the as-cast
        /// gives null for any other type and reading the value then throws.
        /// </summary>
        public bool SaveChannelMinnumWhenComDiming()
        {
            byte[] sndbuf = new byte[intMaxValue + 1];
            sndbuf[0] = (byte)intMaxValue;
            for (int I = 0; I < intMaxValue; I++)
            {
                sndbuf[1 + I] = (myLightDimmerList[I] as LightDimmer).MinnumWhenComDimming;
            }
            if (HDLUDP.AddBufToSndList(ref sndbuf, 12694, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveMinnumWhenComDimming = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Reads relay current data in four steps, reporting progress 31 to 34 through OnProcess
        /// between them: per-channel current, per-channel load duration, per-channel fault status,
        /// then ReadRelayAlarmSetting. A failed step returns false at once and keeps whatever
        /// earlier steps already wrote; every channel must be a LightRelay.
        /// </summary>
        public bool ReadCurrentDetact()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57557, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 1; i <= myLightDimmerList.Count; i++)
                {
                    // sndbuf[25] holds how many channel values the reply carries; channels beyond
                    // that count keep their old Current.
                    if (i <= sndbuf[25])
                    {
                        (myLightDimmerList[i - 1] as LightRelay).Current = sndbuf[25 + i];
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            OnProcess(31);
            // One request per channel, addressed by LoopID, because the load duration is read
            // channel by channel.
            for (byte i = 0; i < myLightDimmerList.Count; i++)
            {
                sndbuf = new byte[1] { (byte)myLightDimmerList[i].LoopID };
                if (HDLUDP.AddBufToSndList(ref sndbuf, 57553, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)myLightDimmerList[i].LoopID))
                {
                    (myLightDimmerList[i] as LightRelay).CurrentLoadDuration =
                        sndbuf[27] * 256 * 256 * 256 +
                        sndbuf[28] * 256 * 256 +
                        sndbuf[29] * 256 +
                        sndbuf[30];
                    (myLightDimmerList[i] as LightRelay).isSaveCurrentLoadDuration = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            OnProcess(32);
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57563, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                // Reply holds one status byte per channel, channel 1 at offset 27.
                for (byte i = 1; i <= myLightDimmerList.Count; i++)
                {
                    byte temp = sndbuf[26 + i];
                    for (byte j = 0; j <= 2; j++)
                    {
                        // Bits 0, 1 and 2 of the status byte feed Loadshort, Exceedload and
                        // ExceedCurrent; for a status byte of 5 (binary 101) bits 0 and 2 are set
                        // and bit 1 is clear.
                        int getbirtmp = temp & (1 << j);
                        if (j == 0)
                        {
                            // A clear bit shows the display text of language entry 193, a set bit
                            // the text of entry 192; the same pair is used for all three fields.
                            if (getbirtmp == 0)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).Loadshort = ControlCommonCscont.myLanguageList[193].CurrentDisplay;
                            }
                            else
                            {
                                (myLightDimmerList[i - 1] as LightRelay).Loadshort = ControlCommonCscont.myLanguageList[192].CurrentDisplay;
                            }
                        }
                        else if (j == 1)
                        {
                            if (getbirtmp == 0)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).Exceedload = ControlCommonCscont.myLanguageList[193].CurrentDisplay;
                            }
                            else
                            {
                                (myLightDimmerList[i - 1] as LightRelay).Exceedload = ControlCommonCscont.myLanguageList[192].CurrentDisplay;
                            }
                        }
                        else if (j == 2)
                        {
                            if (getbirtmp == 0)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).ExceedCurrent = ControlCommonCscont.myLanguageList[193].CurrentDisplay;
                            }
                            else
                            {
                                (myLightDimmerList[i - 1] as LightRelay).ExceedCurrent = ControlCommonCscont.myLanguageList[192].CurrentDisplay;
                            }
                        }
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            OnProcess(33);
            if (!ReadRelayAlarmSetting())
                return false;
            OnProcess(34);
            return true;
        }

        /// <summary>
        /// Reads the three relay alarm groups by sending selector bytes 1, 2 and 3 in turn: load
        /// short alarm flags, exceed-load flags with one limit each, and exceed-current flags with
        /// two limits each. Each reply has a channel count at offset 27 and a flag bitmask from
        /// offset 28, eight channels per byte; only channels up to that count are updated.
        /// </summary>
        public bool ReadRelayAlarmSetting()
        {
            byte[] sndbuf = null;
            for (byte command = 1; command <= 3; command++)
            {
                sndbuf = new byte[1] { command };
                if (HDLUDP.AddBufToSndList(ref sndbuf, 57559, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, command))
                {
                    // Channel count reported by the device; list positions above it are left
                    // unchanged.
                    byte bytetmp = sndbuf[27];
                    if (command == 1)
                    {
                        // The flag byte is 28 + (LoopID - 1) / 8 and the bit is i - 8 * ((LoopID -
                        // 1) / 8) - 1; for i = 10 with LoopID 10 that is byte 29, bit 1.
                        for (byte i = 1; i <= myLightDimmerList.Count; i++)
                        {
                            if (i <= bytetmp)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).LoadshortAlarm = CommonFunction.GetBit(sndbuf[28 + (myLightDimmerList[i - 1].LoopID - 1) / 8],
                                    i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1) == 1;
                            }
                        }
                        // Clearing the flag here marks the load short alarm settings as matching
                        // the device.
                        isSaveLoadshort = false;
                    }
                    else if (command == 2)
                    {
                        // The limit bytes follow the flag bitmask, whose length is (Count - 1) / 8
                        // + 1 bytes.
                        for (byte i = 1; i <= myLightDimmerList.Count; i++)
                        {
                            if (i <= bytetmp)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).ExceedloadAlarm = CommonFunction.GetBit(sndbuf[28 + (myLightDimmerList[i - 1].LoopID - 1) / 8],
                                     i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1) == 1;
                                (myLightDimmerList[i - 1] as LightRelay).ExceedloadLimit = sndbuf[29 + (myLightDimmerList.Count - 1) / 8 + i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1];
                            }
                        }
                        isSaveExceedload = false;
                    }
                    else if (command == 3)
                    {
                        // Same bitmask layout; the second limit is read bytetmp bytes further on
                        // than the first.
                        for (byte i = 1; i <= myLightDimmerList.Count; i++)
                        {
                            if (i <= bytetmp)
                            {
                                (myLightDimmerList[i - 1] as LightRelay).ExceedCurrentAlarm = CommonFunction.GetBit(sndbuf[28 + (myLightDimmerList[i - 1].LoopID - 1) / 8],
                                    i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1) == 1;
                                (myLightDimmerList[i - 1] as LightRelay).ExceedCurrentLimit1 = sndbuf[29 + (myLightDimmerList.Count - 1) / 8 + i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1];
                                (myLightDimmerList[i - 1] as LightRelay).ExceedCurrentLimit2 = sndbuf[29 + (myLightDimmerList.Count - 1) / 8 + bytetmp + i - ((myLightDimmerList[i - 1].LoopID - 1) / 8) * 8 - 1];
                            }
                        }
                        isSaveExceedCurrent = false;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends the channel number followed by CurrentLoadDuration as four big-endian bytes, so
        /// 300 goes out as LoopID, 0, 0, 1, 44; temp must be a LightRelay.
        /// </summary>
        public bool SaveCurrentLoadDuration(LightBasic temp)
        {
            byte[] sndbuf = null;
            sndbuf = new byte[5];
            sndbuf[0] = (byte)temp.LoopID;
            sndbuf[1] = Convert.ToByte((((temp as LightRelay).CurrentLoadDuration) & (0xff000000)) >> 24);
            sndbuf[2] = Convert.ToByte((((temp as LightRelay).CurrentLoadDuration) & (0x00ff0000)) >> 16);
            sndbuf[3] = Convert.ToByte((((temp as LightRelay).CurrentLoadDuration) & (0x0000ff00)) >> 8);
            sndbuf[4] = Convert.ToByte((((temp as LightRelay).CurrentLoadDuration) & (0x000000ff)));
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57555, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                (temp as LightRelay).isSaveCurrentLoadDuration = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Builds a bitmask of channels with LoadshortAlarm set, bit LoopID - 1 for each, and sends
        /// it after selector byte 1, the same selector ReadRelayAlarmSetting uses for this group.
        /// Devices with more than 8 channels get two mask bytes, low byte first: alarms on channels
        /// 1 and 10 give mask 513 and frame 1, 1, 2.
        /// </summary>
        public bool SaveAlarmSetting1()
        {
            int temp = 0;
            foreach (LightBasic item in myLightDimmerList)
            {
                if ((item as LightRelay).LoadshortAlarm)
                {
                    temp |= (1 << (item.LoopID - 1));
                }
            }
            byte[] sndbuf = new byte[2];
            // Up to 8 channels fit in one mask byte; more than 8 need the second byte.
            if (myLightDimmerList.Count > 8)
            {
                sndbuf = new byte[3];
                sndbuf[1] = Convert.ToByte(temp % 256);
                sndbuf[2] = Convert.ToByte(temp / 256);
            }
            else
            {
                sndbuf[1] = Convert.ToByte(temp);
            }
            sndbuf[0] = 1;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57561, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            sndbuf = null;
            isSaveLoadshort = false;
            return true;
        }

        /// <summary>
        /// Sends selector 2, the ExceedloadAlarm bitmask built as in SaveAlarmSetting1, then one
        /// ExceedloadLimit per channel placed by LoopID; the buffer is sized from MaxChannelCount,
        /// so every LoopID must be at most MaxChannelCount.
        /// </summary>
        public bool SaveAlarmSetting2()
        {
            int temp = 0;
            foreach (LightBasic item in myLightDimmerList)
            {
                if ((item as LightRelay).ExceedloadAlarm)
                {
                    temp |= (1 << (item.LoopID - 1));
                }
            }
            byte[] sndbuf = new byte[2 + MaxChannelCount];
            if (myLightDimmerList.Count > 8)
            {
                sndbuf = new byte[3 + MaxChannelCount];
                sndbuf[1] = Convert.ToByte(temp % 256);
                sndbuf[2] = Convert.ToByte(temp / 256);
            }
            else
            {
                sndbuf[1] = Convert.ToByte(temp);
            }
            sndbuf[0] = 2;
            foreach (LightBasic item in myLightDimmerList)
            {
                // Limits start right after the mask: with 12 channels the frame is 2, low, high,
                // so LoopID 1 goes to index 3; with up to 8 channels it goes to index 2.
                sndbuf[2 + (myLightDimmerList.Count - 1) / 8 + item.LoopID - 1] = (item as LightRelay).ExceedloadLimit;
            }
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57561, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            isSaveExceedload = false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends selector 3, the ExceedCurrentAlarm bitmask, then a block of ExceedCurrentLimit1
        /// values and a block of ExceedCurrentLimit2 values, each block MaxChannelCount bytes long
        /// and indexed by LoopID.
        /// </summary>
        public bool SaveAlarmSetting3()
        {
            int temp = 0;
            foreach (LightBasic item in myLightDimmerList)
            {
                if ((item as LightRelay).ExceedCurrentAlarm)
                {
                    temp |= (1 << (item.LoopID - 1));
                }
            }
            byte[] sndbuf = new byte[2 + MaxChannelCount * 2];
            if (myLightDimmerList.Count > 8)
            {
                sndbuf = new byte[3 + MaxChannelCount * 2];
                sndbuf[1] = Convert.ToByte(temp % 256);
                sndbuf[2] = Convert.ToByte(temp / 256);
            }
            else
            {
                sndbuf[1] = Convert.ToByte(temp);
            }
            sndbuf[0] = 3;
            foreach (LightBasic item in myLightDimmerList)
            {
                sndbuf[2 + (myLightDimmerList.Count - 1) / 8 + item.LoopID - 1] = (item as LightRelay).ExceedCurrentLimit1;
                // The second block sits MaxChannelCount bytes after the first: with 4 channels and
                // MaxChannelCount 4, LoopID 1 puts Limit1 at index 2 and Limit2 at index 6 in a
                // 10-byte frame.
                sndbuf[2 + MaxChannelCount + (myLightDimmerList.Count - 1) / 8 + item.LoopID - 1] = (item as LightRelay).ExceedCurrentLimit2;
            }
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57561, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            isSaveExceedCurrent = false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Reads one on-delay byte per channel, channel 1 at reply offset 25, in list order; the
        /// flag is cleared only after a successful exchange.
        /// </summary>
        public bool ReadOnDelay()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 61517, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 1; i <= myLightDimmerList.Count; i++)
                {
                    myLightDimmerList[i - 1].OnDelay = sndbuf[24 + i];
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveOnDelay = false;
            return true;
        }

        /// <summary>
        /// Same layout as ReadOnDelay: one off-delay byte per channel from reply offset 25.
        /// </summary>
        public bool ReadOFFDelay()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 61572, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 1; i <= myLightDimmerList.Count; i++)
                {
                    myLightDimmerList[i - 1].OFFDelay = sndbuf[24 + i];
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveOFFDelay = false;
            return true;
        }

        /// <summary>
        /// Same layout as ReadOnDelay: one protect-delay byte per channel from reply offset 25.
        /// </summary>
        public bool ReadProtectDelay()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 61503, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 1; i <= myLightDimmerList.Count; i++)
                {
                    myLightDimmerList[i - 1].ProtectDelay = sndbuf[24 + i];
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveProtectDelay = false;
            return true;
        }

        /// <summary>
        /// Sends one off-delay byte per channel in list order with no count prefix, so frame length
        /// equals the channel count.
        /// </summary>
        public bool SaveOFFDelay()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I] = myLightDimmerList[I].OFFDelay;
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 61574, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveOFFDelay = false;
                return true;
            }
        }

        /// <summary>
        /// Sends one on-delay byte per channel in list order with no count prefix.
        /// </summary>
        public bool SaveOnDelay()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I] = myLightDimmerList[I].OnDelay;
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 61519, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveOnDelay = false;
                return true;
            }
        }

        /// <summary>
        /// Sends one protect-delay byte per channel in list order with no count prefix.
        /// </summary>
        public bool SaveProtectDelay()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I] = myLightDimmerList[I].ProtectDelay;
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 61505, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveProtectDelay = false;
                return true;
            }
        }

        /// <summary>
        /// Sends selector byte 0 followed by one minimum level per channel; ReadMinimum uses the
        /// same selector, while ReadMaxLimit and SaveMaxLimit use 1 with the same command numbers.
        /// DMX-512 types take command 4362 instead of 61464.
        /// </summary>
        public bool SaveMinimum()
        {
            // Sized by intMaxValue, so positions past the list's channels are sent as 0.
            byte[] sndbuf = new byte[1 + intMaxValue];
            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                    sndbuf[1 + i] = myLightDimmerList[i].Minimum;
            }
            int cmd = 61464;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4362;
            // The fifth argument is true only when the frame is longer than 65 bytes, that is more
            // than 64 channels; the argument after this is false for WirelessMS04WithDimmerChn
            // types.
            if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID, sndbuf.Length > 65, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this,!DryContactDeviceType.WirelessMS04WithDimmerChn.Contains(DeviceType),0))
            {
                isSaveMinimum = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Reads minimum levels with selector 0; DMX-512 replies carry the values from offset 28,
        /// other devices from offset 26, and for those other devices any value above 100 is
        /// replaced by 0 rather than capped.
        /// </summary>
        public bool ReadMinimum()
        {
            int cmd=61462;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4360;
            byte[] sndbuf = new byte[1];
            // The fifth argument is true for DMX-512 types here, matching the larger frames those
            // devices use.
            if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID, DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType), true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this,true,0))
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        myLightDimmerList[i].Minimum = sndbuf[28 + i];
                    }
                }
                else
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        myLightDimmerList[i].Minimum = sndbuf[26 + i];
                        if (myLightDimmerList[i].Minimum > 100)
                            myLightDimmerList[i].Minimum = 0;
                    }
                }
                isSaveMinimum = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Reads maximum limits with selector 1 on the command ReadMinimum uses; with
        /// isReadDefaultConfig set, channels get 255 on DMX-512 types and 100 on others instead of
        /// reply values.
        /// </summary>
        public bool ReadMaxLimit()
        {
            byte[] sndbuf = new byte[1] { 1 };
            int cmd = 61462;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4360;
            if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID, DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType), true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this,true,1))
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        if (isReadDefaultConfig) { myLightDimmerList[i].MaxLimit = 255; }
                        else
                        {
                            myLightDimmerList[i].MaxLimit = sndbuf[28 + i];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        if (isReadDefaultConfig) { myLightDimmerList[i].MaxLimit = 100; }
                        else
                        {
                            myLightDimmerList[i].MaxLimit = sndbuf[26 + i];
                            // Non-DMX values above 100 are capped at 100, so a reply byte of 120
                            // becomes 100.
                            if (myLightDimmerList[i].MaxLimit > 100)
                                myLightDimmerList[i].MaxLimit = 100;
                        }
                    }
                }
                isSaveMaxLimit = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Reads maximum levels with no payload; DMX-512 replies start at offset 27, others at 25,
        /// and no range check is applied to reply values.
        /// </summary>
        public bool ReadMaxLevel()
        {
           	byte[] sndbuf = null; 
			int cmd = 61472;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4364;
			if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID, DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType), true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        // Default-config reads give 255 on DMX-512 types and 100 otherwise,
                        // ignoring the reply.
                        if (isReadDefaultConfig) myLightDimmerList[i].MaxLevel = 255;
                        else
                            myLightDimmerList[i].MaxLevel = sndbuf[27 + i];
                    }
                }
                else
                {
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        if (isReadDefaultConfig) myLightDimmerList[i].MaxLevel = 100;
                        else
                            myLightDimmerList[i].MaxLevel = sndbuf[25 + i];
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
                isSaveMaxLevel = false;
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends selector byte 1 and one maximum limit per channel, on the same command as
        /// SaveMinimum; unused positions up to intMaxValue stay 0.
        /// </summary>
        public bool SaveMaxLimit()
        {
            byte[] sndbuf = new byte[1+intMaxValue];
            sndbuf[0] = 1;
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                    sndbuf[1 + I] = myLightDimmerList[I].MaxLimit;
            }
            int cmd=61464;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4362;
            if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID, sndbuf.Length > 65, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this,!DryContactDeviceType.WirelessMS04WithDimmerChn.Contains(DeviceType),1))
            {
                isSaveMaxLimit = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends one maximum-level byte per position up to intMaxValue with no selector, and sets
        /// the fifth argument when there are more than 64 of them.
        /// </summary>
        public bool SaveMaxLevel()
        {
            byte[] sndbuf = new byte[intMaxValue];
            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                sndbuf[i] = myLightDimmerList[i].MaxLevel;
            }
            int cmd = 61474;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                cmd = 4366;
            if (HDLUDP.AddBufToSndList(ref sndbuf, cmd, SubnetID, DeviceID,sndbuf.Length>64, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveMaxLevel = false;
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Looks each channel up by LoopID from 1 to MaxChannelCount, so list order does not matter
        /// and missing channel numbers are skipped; a reply too short to hold a channel's byte sets
        /// its StairsEnable to 0.
        /// </summary>
        public bool ReadStairEnable()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57572, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int intI = 1; intI <= MaxChannelCount; intI++)
                {
                    var temp = myLightDimmerList.Where(p => p.LoopID == intI).FirstOrDefault();
                    if (temp != null)
                    {
                        // Channel intI sits at index 24 + intI; a 27-byte reply covers channels 1
                        // and 2, and channel 3 then gets 0.
                        if (sndbuf.Length > 24 + intI)
                            temp.StairsEnable = sndbuf[24 + intI];
                        else
                            temp.StairsEnable = 0;
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveStairEnable = false;
            return true;
        }

        /// <summary>
        /// Sends one StairsEnable byte per channel in list order with no count prefix.
        /// </summary>
        public bool SaveStairEnable()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I] = myLightDimmerList[I].StairsEnable;
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 57574, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveStairEnable = false;
                return true;
            }
        }

        /// <summary>
        /// Reads two big-endian bytes per channel from offset 25, matched by LoopID up to
        /// MaxChannelCount; channel 2 uses offsets 27 and 28, and bytes 1, 44 give 300.
        /// </summary>
        public bool ReadStairRuntime()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 57576, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int intI = 1; intI <= MaxChannelCount; intI++)
                {
                    var temp = myLightDimmerList.Where(p => p.LoopID == intI).FirstOrDefault();
                    if (temp != null)
                    {
                        temp.StairLightAutoCloseDelay = sndbuf[25 + (intI - 1) * 2] * 256 + sndbuf[26 + (intI - 1) * 2];
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveStairAutoOFFDelay = false;
            return true;
        }

        /// <summary>
        /// Sends StairLightAutoCloseDelay as high then low byte per channel in list order: 300 goes
        /// out as 1, 44.
        /// </summary>
        public bool SaveStairRuntime()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count * 2];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I * 2] = (byte)(myLightDimmerList[I].StairLightAutoCloseDelay / 256);
                sndbuf[I * 2 + 1] = (byte)(myLightDimmerList[I].StairLightAutoCloseDelay % 256);
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 57578, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveStairAutoOFFDelay = false;
                return true;
            }
        }

        /// <summary>
        /// Reads one byte per channel from offset 25, matching channels by LoopID from 1 to
        /// intMaxValue; channel numbers absent from the list are skipped.
        /// </summary>
        public bool ReadOFFProtectDelay()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 61568, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int intI = 1; intI <= intMaxValue; intI++)
                {
                    var temp = myLightDimmerList.Where(p => p.LoopID == intI).FirstOrDefault();
                    if (temp != null)
                        temp.OFFProtectDelay = sndbuf[24 + intI];
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            isSaveOFFProtectDelay = false;
            return true;
        }

        /// <summary>
        /// Sends one OFFProtectDelay byte per channel in list order with no count prefix.
        /// </summary>
        public bool SaveOFFProtectDelay()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count];
            for (int I = 0; I < myLightDimmerList.Count; I++)
            {
                sndbuf[I] = myLightDimmerList[I].OFFProtectDelay;
            }
            if (!HDLUDP.AddBufToSndList(ref sndbuf, 61570, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                return false;
            else
            {
                CommonFunction.TimeBetwnNext(20, this);
                isSaveOFFProtectDelay = false;
                return true;
            }
        }

        /// <summary>
        /// Reassigns lightBasic's ZoneID after its room changed: it joins a zone already used by
        /// its room, or gets a new or free zone number, or, with no room, zone numbers are closed
        /// up. Downloading stays true during the work; any exception, including Max on an empty
        /// channel list, is written to the debug output and the method still clears Downloading.
        /// </summary>
        public void SetTotalAreaCount(LightBasic lightBasic)
        {
            Downloading = true;
            try
            {
                // Channels that shared the old zone but have no room inherit this channel's room;
                // this happens only when lightBasic's room is not empty, since the query requires
                // the two rooms to differ.
                if (lightBasic.ZoneID != 0)
                {
                    var temp = myLightDimmerList.Where(p => p.LoopID != lightBasic.LoopID && p.ZoneID == lightBasic.ZoneID
                        && p.RoomGuid == Guid.Empty && p.RoomGuid != lightBasic.RoomGuid).ToList();
                    foreach (LightBasic lightBasicTmp in temp)
                    {
                        lightBasicTmp.RoomGuid = lightBasic.RoomGuid;
                    }
                }

                lightBasic.ZoneID = 0;
                if (lightBasic.RoomGuid != Guid.Empty)
                {
                    // Highest zone number in use, taken before any new number is handed out.
                    byte maxZoneIDTmp = (byte)myLightDimmerList.Select(p => p.ZoneID).Max();
                    var temp = myLightDimmerList.Where(p => p.LoopID != lightBasic.LoopID && p.RoomGuid == lightBasic.RoomGuid).FirstOrDefault();
                    if (temp != null)
                    {
                        // Only the first other channel of the same room is examined; if it has a
                        // zone, lightBasic joins it.
                        if (temp.ZoneID != 0)
                            lightBasic.ZoneID = temp.ZoneID;
                        else
                        {
                            List<LightBasic> lightBasicTmp = myLightDimmerList.Where(p => p.LoopID != lightBasic.LoopID && p.RoomGuid == lightBasic.RoomGuid
                            && p.ZoneID == 0).ToList();
                            // Otherwise the room's zoneless channels and lightBasic share a new
                            // zone max + 1, but only when max + 1 is below MaxZoneCount; if not,
                            // they all stay at 0.
                            if (maxZoneIDTmp + 1 < MaxZoneCount)
                            {
                                foreach (LightBasic lightBasicTmp2 in lightBasicTmp)
                                {
                                    lightBasicTmp2.ZoneID = (byte)(maxZoneIDTmp + 1);
                                }
                                lightBasic.ZoneID = (byte)(maxZoneIDTmp + 1);
                            }
                        }
                    }
                    else
                    {
                        bool isFind = false;
                        // First channel of its room: takes the lowest unused number from 1 to max,
                        // so with zones 1, 2 and 4 in use it gets 3.
                        for (byte zoneIDTmp = 1; zoneIDTmp <= maxZoneIDTmp; zoneIDTmp++)
                        {
                            if (myLightDimmerList.Where(p => p.ZoneID == zoneIDTmp).Count() <= 0)
                            {
                                isFind = true;
                                lightBasic.ZoneID = zoneIDTmp;
                                break;
                            }
                        }
                        if (!isFind)
                        {
                            // With no gap, a new zone max + 1 is used when it does not exceed
                            // MaxZoneCount.
                            if (maxZoneIDTmp + 1 <= MaxZoneCount)
                                lightBasic.ZoneID = (byte)(maxZoneIDTmp + 1);
                        }
                    }
                }
                else
                {
                    // With no room, zone numbers are closed up: for each unused number every
                    // higher zone moves down by one, so zones 1, 3, 4 become 1, 2, 3.
                    if (myLightDimmerList.Where(p => p.ZoneID != 0).Count() > 0)
                    {
                        for (byte zoneIDTmp = 1; zoneIDTmp <= MaxZoneCount; zoneIDTmp++)
                        {
                            if (myLightDimmerList.Where(p => p.ZoneID == zoneIDTmp).Count() <= 0)
                            {
                                List<LightBasic> lightBasicTmp = myLightDimmerList.Where(p => p.ZoneID > zoneIDTmp).ToList();
                                if (lightBasicTmp != null && lightBasicTmp.Count > 0)
                                    lightBasicTmp.ForEach(t => t.ZoneID = Convert.ToByte(t.ZoneID - 1));
                            }
                        }
                    }
                }
                
                SetTotalArea();
                // Scene and sequence room syncing is skipped for relays without zones, dimmers
                // with only channel remarks, and dry-contact types not in
                // DryContactWithLightSceneDeviceType.
                if (!RelayDeviceTypeList.RelayWithoutZone.Contains(DeviceType)&&!DimmerDeviceType.DimmerJustWithChannelRemark.Contains(DeviceType) && !(this is DryContact && !DryContactDeviceType.DryContactWithLightSceneDeviceType.Contains(DeviceType)))
                {
                    TotalArea = (byte)myLightDimmerList.Select(p => p.ZoneID).Max();
                    {
                        for (int i = 0; i < myLightSceneClass.Count; i++)
                        {
                            // Each scene takes the room of the first channel in its zone whose
                            // strRegion differs from the display text of language entry 155.
                            LightBasic temp = myLightDimmerList.Where(p => p.ZoneID == myLightSceneClass[i].ZoneID && p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay).FirstOrDefault();
                            if (temp != null && temp.RoomGuid != myLightSceneClass[i].RoomGuid)
                                myLightSceneClass[i].RoomGuid = temp.RoomGuid;
                        }
                        // Sequences are synced the same way except on DALI dimmers.
                        if(!DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                        {
                            for (int i = 0; i < myLightSequenceClass.Count; i++)
                            {
                                LightBasic temp = myLightDimmerList.Where(p => p.ZoneID == myLightSequenceClass[i].ZoneID && p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay).FirstOrDefault();
                                if (temp != null && temp.RoomGuid != myLightSequenceClass[i].RoomGuid)
                                    myLightSequenceClass[i].RoomGuid = temp.RoomGuid;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            Downloading = false;
        }

        /// <summary>
        /// First gives channels whose strRegion equals the display text of language entry 155 and
        /// that have a zone the room of another-region channel in the same zone, then gives every
        /// zoneless channel of other regions a new zone per region. Ends with SetTotalArea; Max on
        /// an empty channel list throws here, and the exception reaches the caller.
        /// </summary>
        public void CheckZoneID()
        {
            List<LightBasic> channels = myLightDimmerList.Where(p => p.strRegion == ControlCommonCscont.myLanguageList[155].CurrentDisplay && p.ZoneID != 0).ToList();
            if(channels.Count>0)
            {
                foreach (LightBasic temp in channels)
                {
                    LightBasic lightBasicTmp = myLightDimmerList.Where(p => p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay && p.ZoneID == temp.ZoneID).FirstOrDefault();
                    if (lightBasicTmp != null)
                    {
                        temp.RoomGuid = lightBasicTmp.RoomGuid;
                    }
                }
            }
            channels = myLightDimmerList.Where(p => p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay && p.ZoneID == 0).ToList();
            if (channels.Count > 0)
            {
                byte maxZoneId = (byte)myLightDimmerList.Select(p => p.ZoneID).Max();
                // Regions are numbered in order of first appearance from max + 1: with max 3 and
                // zoneless channels in regions A, B, A, both A channels get 4 and the B channel 5.
                var temp = channels.GroupBy(p => p.strRegion);
                byte intI = 1;
                foreach (var temp2 in temp)
                {
                    foreach (var temp3 in temp2)
                    {
                        temp3.ZoneID = Convert.ToByte(maxZoneId + intI);
                    }
                    intI++;
                }
            }
            SetTotalArea();
        }

        /// <summary>
        /// Sets TotalArea to the largest ZoneID; throws InvalidOperationException when
        /// myLightDimmerList is empty.
        /// </summary>
        private void SetTotalArea()
        {
            TotalArea = (byte)myLightDimmerList.Select(p => p.ZoneID).Max();
        }

        /// <summary>
        /// Reads one link byte per channel from reply offset 27 in list order; default-config reads
        /// give 1, and any value above MaxChannelCount is reset to 1.
        /// </summary>
        public bool ReadChannelLink()
        {
            byte[] sndbuf = null;
            if (HDLUDP.AddBufToSndList(ref sndbuf, 21806, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    if (isReadDefaultConfig) myLightDimmerList[i].ChannelLink = 0x01;
                    else myLightDimmerList[i].ChannelLink = sndbuf[27 + i];
                    if (myLightDimmerList[i].ChannelLink > MaxChannelCount)
                        myLightDimmerList[i].ChannelLink = 1;
                }
                isSaveChannelLink = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

        /// <summary>
        /// Sends the channel count followed by each channel's ChannelLink in list order, so 4
        /// channels make a 5-byte frame.
        /// </summary>
        public bool SaveChannelLink()
        {
            byte[] sndbuf = new byte[myLightDimmerList.Count + 1];
            sndbuf[0] = (byte)myLightDimmerList.Count;
            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                sndbuf[1 + i] = myLightDimmerList[i].ChannelLink;
            }

            if (HDLUDP.AddBufToSndList(ref sndbuf, 21808, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveChannelLink = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            sndbuf = null;
            return true;
        }

    }
}
