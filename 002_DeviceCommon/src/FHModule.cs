/*
 * Holds a floor-heating module's configuration and moves it to and from the device through HDLUDP
 * request/reply exchanges. ReadDeviceConfig fills the settings from replies, selected by page. The
 * settings cover system time, summer time, per-loop channels, host and slave links, outdoor
 * sensors, control targets and pumps. SaveDeviceConfig writes each block back, either on a full
 * save (page 0) or when that block's isSave flag is set. The nested types raise PropertyChanged,
 * and the module re-raises each change through NotifyPropertyChanged with a prefix naming the
 * member. Setting isReadDefaultConfig around a read replaces selected loaded values with fixed
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;

namespace DeviceCommon
{
    /// <summary>
    /// Serializable for both binary and JSON use; the private fields marked JsonProperty below (the
    /// type mark and the isSave flags) go into JSON even though they are not public.
    /// </summary>
    [Serializable]
    public class FHModule : DeviceBasic
    {
        /// <summary>
        /// Private but serialized, so the JSON written for a module always carries this fixed
        /// value; only a getter is exposed, so nothing in this class changes it.
        /// </summary>
        [JsonProperty]
        string _FHModuleJsonMark = "FHModule"; //根据值判断是否为此类型

        #region	系统设置部分
        /// <summary>
        /// Clock settings of the device: the six date/time bytes are loaded from the reply to code
        /// 55710 and saved with 55708, the broadcast and clock-type bytes are loaded with 7186 and
        /// saved with 7184, each pair with its own isSave flag.
        /// </summary>
        public SystemTime mySystemTime = new SystemTime();
        /// <summary>
        /// Field initializers run before this body, so every child object and collection subscribed
        /// here already exists. These subscriptions let a change deep inside a child, such as a
        /// pump target, a channel or a slave sensor, surface as one PropertyChanged on the module.
        /// </summary>
        public FHModule()
        {
            mySystemTime.PropertyChanged +=new PropertyChangedEventHandler(mySystemTime_PropertyChanged);
            mySummers.PropertyChanged+=new PropertyChangedEventHandler(mySummers_PropertyChanged);
            myOutdoorSensor.PropertyChanged +=new PropertyChangedEventHandler(myOutdoorSensor_PropertyChanged);
            myFHChannel.CollectionChanged +=new NotifyCollectionChangedEventHandler(myFHChannel_CollectionChanged);
            // ChannelSysSetting gets a handler that reacts only to element replacement, so the
            // Clear and Add calls made while reading it raise nothing on the module.
            ChannelSysSetting.CollectionChanged +=new NotifyCollectionChangedEventHandler(AraySynChannel_CollectionChanged);
            myHostInfo.PropertyChanged +=new PropertyChangedEventHandler(MyHostInfo_PropertyChanged);
            // Pumps are subscribed one by one as they are added, through
            // myPumps_CollectionChanged, rather than here.
            myPumps.CollectionChanged += new NotifyCollectionChangedEventHandler(myPumps_CollectionChanged);
        }


        /// <summary>
        /// HostInfo always reports the name "HostInfoSetting", so every host or slave change
        /// arrives on the module as "myHostInfo_HostInfoSetting".
        /// </summary>
        void MyHostInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myHostInfo_" + e.PropertyName);
        }

        /// <summary>
        /// Re-raises only Replace actions, such as an indexer assignment like ChannelSysSetting[2]
        /// = value. The whole collection is passed as sender rather than the changed byte.
        /// </summary>
        void AraySynChannel_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(ChannelSysSetting, "ChannelSysSetting");
            }
        }

        /// <summary>
        /// Subscribes every Pumps object added to myPumps; other collection actions are ignored.
        /// Each read clears myPumps and adds seven new Pumps objects, so each read subscribes the
        /// fresh objects.
        /// </summary>
        void myPumps_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var adds in e.NewItems)
                {
                    if (adds is Pumps)
                    {
                        (adds as Pumps).PropertyChanged += new PropertyChangedEventHandler(myPumps_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Pumps already tag their own events, so a pump Enable change arrives here as "Config" and
        /// leaves as "myPumps_Config".
        /// </summary>
        void myPumps_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myPumps_" + e.PropertyName);
        }

        /// <summary>
        /// OutdoorSensor passes names such as "SensorID" or "mySensorInfo", which become
        /// "myOutdoorSensor_SensorID" and so on.
        /// </summary>
        void myOutdoorSensor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myOutdoorSensor_" + e.PropertyName);
        }

        /// <summary>
        /// FHModuleChannel.PropertyChanged takes a three-argument handler (sender, value, name),
        /// which is why the method group is attached directly instead of wrapping it in a
        /// PropertyChangedEventHandler. A channel created by ReadDeviceConfig is subscribed the
        /// moment it is added to myFHChannel.
        /// </summary>
        void myFHChannel_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var adds in e.NewItems)
                {
                    if (adds is FHModuleChannel)
                    {
                        (adds as FHModuleChannel).PropertyChanged += FHModuleChannel_PropertyChanged;

                    }
                }
            }
        }

        /// <summary>
        /// Forwards the changed value as well as the sender, using the three-argument overload of
        /// NotifyPropertyChanged, with the channel's property name prefixed by "myFHChannel_".
        /// </summary>
        void FHModuleChannel_PropertyChanged(object sender, object property, string propertynam)
        {
            NotifyPropertyChanged(sender, property, "myFHChannel_" + propertynam);
        }

        /// <summary>
        /// Summer-time changes are re-raised with the "mySummers_" prefix and the summer object as
        /// sender.
        /// </summary>
        void mySummers_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySummers_" + e.PropertyName);
        }

        /// <summary>
        /// System-time changes are re-raised with the "mySystemTime_" prefix and the time object as
        /// sender.
        /// </summary>
        void mySystemTime_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySystemTime_" + e.PropertyName);
        }
        #endregion
        /// <summary>
        /// JSon标志,确定是哪个类的对象
        /// </summary>
        public string FHModuleJsonMark
        {
            get
            {
                return _FHModuleJsonMark;
            }
        }
        byte _FHTargetEnable;
        /// <summary>
        /// Loaded from byte 25 of the reply to code 7402 and saved as the first byte of code 7400,
        /// both only for G2 device types. The setter passes the new value itself as the
        /// notification sender.
        /// </summary>
        public byte FHTargetEnable
        {
            get
            {
                return _FHTargetEnable;
            }
            set
            {
                _FHTargetEnable = value;
                NotifyPropertyChanged(_FHTargetEnable, "FHTargetEnable");
            }
        }
        byte _RelayTargetEnable;
        /// <summary>
        /// Loaded from byte 26 of the reply to code 7402 and saved as the second byte of code 7400,
        /// alongside FHTargetEnable.
        /// </summary>
        public byte RelayTargetEnable
        {
            get
            {
                return _RelayTargetEnable;
            }
            set
            {
                _RelayTargetEnable = value;
                NotifyPropertyChanged(_RelayTargetEnable, "RelayTargetEnable");
            }
        }

        byte _PumpsEnable;
        /// <summary>
        /// Loaded from byte 25 of the reply to code 7458 for pump-capable types. The save sends it
        /// with code 7456 only while isSavePumpsEnable is set, including on a full save.
        /// </summary>
        public byte PumpsEnable
        {
            get
            {
                return _PumpsEnable;
            }
            set
            {
                _PumpsEnable = value;
                NotifyPropertyChanged(_PumpsEnable, "PumpsEnable");
            }
        }

        /// <summary>
        /// Dirty flag for the FHTargetEnable/RelayTargetEnable pair. It is cleared after a read or
        /// a successful save, and on a partial save the pair is sent only while it is set. The
        /// setter notifies with an empty property name.
        /// </summary>
        [JsonProperty]
        bool _isSaveChannelTargetEnable = false;
        public bool isSaveChannelTargetEnable
        {
            get
            {
                return _isSaveChannelTargetEnable;
            }
            set
            {
                _isSaveChannelTargetEnable = value;
                NotifyPropertyChanged(_isSaveChannelTargetEnable, "");
            }
        }

        /// <summary>
        /// Dirty flag for ChannelSysSetting. It is cleared after the six bytes are read and after a
        /// successful save with code 7276.
        /// </summary>
        [JsonProperty]
        bool _isSaveChannelSysSetting = false;
        public bool isSaveChannelSysSetting
        {
            get
            {
                return _isSaveChannelSysSetting;
            }
            set
            {
                _isSaveChannelSysSetting = value;
                NotifyPropertyChanged(_isSaveChannelSysSetting, "");
            }
        }

        /// <summary>
        /// Dirty flag for PumpsEnable. Unlike the other flags, SaveDeviceConfig checks it even on a
        /// full save.
        /// </summary>
        [JsonProperty]
        bool _isSavePumpsEnable = false;
        public bool isSavePumpsEnable
        {
            get
            {
                return _isSavePumpsEnable;
            }
            set
            {
                _isSavePumpsEnable = value;
                NotifyPropertyChanged(_isSavePumpsEnable, "");
            }
        }

        /// <summary>
        /// One entry per loop, matched by LoopID from 1 to intMaxValue. Entries are created on the
        /// first read and reused on later ones. Saves walk the collection by position.
        /// </summary>
        public ObservableCollection<FHModuleChannel> myFHChannel = new ObservableCollection<FHModuleChannel>();
        /// <summary>
        /// Filled by a page 0 or 3 read with seven pumps whose IDs 0 to 6 match their positions.
        /// Saving relies on this match for the pump number sent with targets.
        /// </summary>
        public ObservableCollection<Pumps> myPumps = new ObservableCollection<Pumps>();
        /// <summary>
        /// Six raw bytes taken from offsets 25 to 30 of the reply to code 7278. The save sends as
        /// many bytes as the collection holds.
        /// </summary>
        public ObservableCollection<byte> ChannelSysSetting = new ObservableCollection<byte>();
        public Summers mySummers = new Summers();
        public OutdoorSensor myOutdoorSensor = new OutdoorSensor();
        /// <summary>
        /// Host/slave link settings: three header bytes plus four slave entries of subnet, device
        /// and channel.
        /// </summary>
        public HostInfo myHostInfo = new HostInfo();

        /// <summary>
        /// Runs a full page 0 read with isReadDefaultConfig set. The device is still queried for
        /// every block, but selected fields are then overwritten with fixed defaults.
        /// </summary>
        public void ReadFHModuleDefaulConfig()
        {
            // Must be set before the read, because each reply block tests it right after copying
            // device values.
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                // Any exception thrown by the read only goes to debug output. The boolean result
                // is also discarded, so a caller cannot tell whether the read completed.
                Debug.WriteLine(ex.ToString());
            }
            // Reset even after a failure, so later ordinary reads keep the device's own values.
            isReadDefaultConfig = false;
        }

          /// <summary>
          /// Reads blocks by page. Page 0 reads everything, page 1 reads time, summer time and
          /// channels, page 2 reads channels, host, channel system bytes and outdoor sensors, and
          /// page 3 reads targets and pumps. The first failed exchange returns false at once,
          /// leaving earlier blocks updated and later ones untouched.
          /// </summary>
          public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The common device settings are read before anything module-specific; if that fails,
            // nothing below is requested.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            OnProcess(1);
            byte[] buf = null;
            // Time and summer-time blocks belong to pages 0 and 1 only.
            if (PageIndex == 0 || PageIndex == 1)
            {
                // A null buf sends no payload. After a successful call, buf refers to the reply,
                // whose fields are then picked out by fixed offsets.
                if (HDLUDP.AddBufToSndList(ref buf, 55710, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    if (isReadDefaultConfig)
                    {
                        // Default mode ignores the device clock and takes the local clock instead.
                        // Subtracting 2000 keeps the year within a byte, and Convert.ToByte throws
                        // for any result outside 0 to 255.
                        mySystemTime.Year = Convert.ToByte(DateTime.Now.Year - 2000);
                        mySystemTime.Month = Convert.ToByte(DateTime.Now.Month);
                        mySystemTime.Day = Convert.ToByte(DateTime.Now.Day);
                        mySystemTime.Hour = Convert.ToByte(DateTime.Now.Hour);
                        mySystemTime.Minute = Convert.ToByte(DateTime.Now.Minute);
                        mySystemTime.Second = Convert.ToByte(DateTime.Now.Second);
                    }
                    else
                    {
                        // The device's year, month, day, hour, minute and second occupy reply
                        // bytes 25 to 30.
                        mySystemTime.Year = buf[25];
                        mySystemTime.Month = buf[26];
                        mySystemTime.Day = buf[27];
                        mySystemTime.Hour = buf[28];
                        mySystemTime.Minute = buf[29];
                        mySystemTime.Second = buf[30];
                    }
                    // Just loaded, so nothing is pending for the next partial save.
                    mySystemTime.isSaveSystemTme = false;
                    // Each successful exchange in this file is followed by TimeBetwnNext, with 10
                    // after reads and 20 after writes.
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(2);
                if (HDLUDP.AddBufToSndList(ref buf, 7186, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    mySystemTime.bytBroadCastTime = buf[25];
                    mySystemTime.bytClockType = buf[26];
                    // The default broadcast value is applied after the device byte, so it wins in
                    // default mode.
                    if (isReadDefaultConfig) mySystemTime.bytBroadCastTime = 1;
                    mySystemTime.isSaveBroadcastTme = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(3);
                // Cleared so that the reply from the previous exchange is not handed over as this
                // request's payload.
                buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 7450, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // The reply's bytes 26 to 41 line up with the save buffer's bytes 0 to 15.
                    // Bytes 27 to 28, 30, 35 to 36 and 38 are not kept here. The save rebuilds
                    // them from the current year and from GetDayofMonth.
                    mySummers.StartEnable = buf[26];
                    mySummers.StartMonth = buf[29];
                    mySummers.StartTime = buf[31];
                    mySummers.StartWeek = buf[32];
                    mySummers.StartDay = buf[33];
                    mySummers.EndEnable = buf[34];
                    mySummers.EndMonth = buf[37];
                    mySummers.EndTime = buf[39];
                    mySummers.EndWeek = buf[40];
                    mySummers.EndDay = buf[41];
                    // Default summer-time values replace only the start month, end week and end
                    // month; the other fields keep the device values.
                    if (isReadDefaultConfig)
                    {
                        mySummers.StartMonth = 4;
                        mySummers.EndWeek = 4;
                        mySummers.EndMonth = 10;
                    }
                    mySummers.isSaveInfo = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(4);
            }
            OnProcess(10);
            // The channel loop runs for pages 0, 1 and 2.
            if ((PageIndex == 0|| PageIndex == 1) || (PageIndex == 2))
            {
                // Loop IDs start at 1, and the per-loop requests below all send this ID as their
                // first payload byte.
                for (byte i = 1; i <= this.intMaxValue; i++)
                {
                    FHModuleChannel temp = null;
                    // Reuses the channel already holding this LoopID, so UI bindings to it survive
                    // a re-read. Otherwise a new channel is created and added, and the add also
                    // subscribes it to module notifications.
                    if (myFHChannel.Count > 0 && myFHChannel.Where(p => p.LoopID == i).Count() > 0)
                    {
                        temp = myFHChannel.Where(p => p.LoopID == i).FirstOrDefault();
                    }
                    else
                    {
                        temp = new FHModuleChannel(DeviceGuid);
                        temp.LoopID = i;
                        myFHChannel.Add(temp);
                    }
                    // The loop's remark is read by the channel itself, and a failure ends the
                    // whole read.
                    if (!temp.ReadChannelRemark(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    // Each loop gets ten progress steps. Loop 1 reports 11 to 16 and loop 2
                    // reports 21 to 26.
                    OnProcess(10 + (i - 1) * 10 + 1);
                    if (!ReadFHChannelTestInfo(i, temp)) return false;
                    OnProcess(10 + (i - 1) * 10 + 2);
                    // A one-byte payload naming the loop; the same index is also passed as the
                    // trailing argument of the call.
                    buf = new byte[] { i };
                    if (HDLUDP.AddBufToSndList(ref buf, 7258, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                    {
                        // Reply byte 30 is not kept, and the matching save sends 0 in that
                        // position.
                        temp.PIDEnable = buf[26];
                        temp.MinPWM = buf[27];
                        temp.WorkSpeed = buf[28];
                        temp.WorkCycle = buf[29];
                        temp.OutputInversion = buf[31];
                        temp.StartTimeH = buf[32];
                        temp.StartTimeM = buf[33];
                        temp.EndTimeH = buf[34];
                        temp.EndTimeM = buf[35];
                        // Defaults overwrite only these four working fields; MinPWM, WorkCycle,
                        // inversion and the minute fields keep their device values.
                        if (isReadDefaultConfig)
                        {
                            temp.PIDEnable = 1;
                            temp.WorkSpeed = 4;
                            temp.StartTimeH = 8;
                            temp.EndTimeH = 17;
                        }
                        temp.isSaveWorkingSetting = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    // Only day/night PWM types have MaxPWM, which is read with its own request. It
                    // has no isSave flag and is saved together with the working settings.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDayNightPWMDeviceType.Contains<int>(DeviceType))
                    {
                        buf = new byte[] { i };
                        if (HDLUDP.AddBufToSndList(ref buf, 7682, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                        {
                            temp.MaxPWM = buf[26];
                            if (isReadDefaultConfig) temp.MaxPWM = 4;
                        }
                        else return false;
                    }
                    OnProcess(10 + (i - 1) * 10 + 3);
                    // SysEnable exists only on G2 types and gets its default of 7 in default mode.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2DeviceType.Contains(this.DeviceType))
                    {
                        buf = new byte[] { i };
                        if (HDLUDP.AddBufToSndList(ref buf, 7434, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                        {
                            temp.SysEnable = buf[26];
                            if (isReadDefaultConfig) temp.SysEnable = 7;
                            temp.isSaveSysEnable = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    OnProcess(10 + (i - 1) * 10 + 4);
                    buf = new byte[] { i };
                    // Operation mode and temperature sources. The reply layout differs between G1
                    // types and all other types, so the branch below decides which offsets apply.
                    if (HDLUDP.AddBufToSndList(ref buf, 7254, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                    {
                        // G1 layout: a single source sensor at 29 to 31, a protection sensor at 34
                        // to 36, and temperature compensation at byte 38.
                        if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG1DeviceType.Contains(this.DeviceType))
                        {
                        temp.OperationMode = buf[26];
                        temp.TemperatureSourceType = buf[27];
                        temp.InternalSourceSensorID1 = buf[28];
                        // Clearing and re-adding gives the channel exactly one source sensor, with
                        // ID 1, each time it is read.
                        temp.mySensorInfo.Clear();
                        PanelAC.SensorInfo mySensorT1 = new PanelAC.SensorInfo(ProjectGuid);
                        mySensorT1.ID = 1;
                        mySensorT1.SetSubnetIDAndDeviceIDManual(buf[29], buf[30]);
                        mySensorT1.ChannelID = buf[31];
                        temp.mySensorInfo.Add(mySensorT1);
                        temp.ProtectionTemperatureEnableAndProtectionTemperatureType = buf[32];
                        temp.ProtectionInternalSensorID = buf[33];
                        temp.myProtectionSensor.Clear();
                        PanelAC.SensorInfo myProtectionSensorT1 = new PanelAC.SensorInfo(ProjectGuid);
                        myProtectionSensorT1.ID = 1;
                        myProtectionSensorT1.SetSubnetIDAndDeviceIDManual(buf[34], buf[35]);
                        myProtectionSensorT1.ChannelID = buf[36];
                        temp.myProtectionSensor.Add(myProtectionSensorT1);
                        temp.BrocastTemperatureEnableAndMaxTemperature = buf[37];
                        temp.TemperatureCompensation = buf[38];
                        temp.ProtectionCurrentTemperature = buf[40];
                        }
                        else
                        {
                            // Other types: the protection sensor again sits at 34 to 36, and four
                            // internal source IDs occupy bytes 39 to 42.
                            temp.OperationMode = buf[26];
                            temp.TemperatureSourceType = buf[27];
                            temp.ProtectionTemperatureEnableAndProtectionTemperatureType = buf[32];
                            temp.ProtectionInternalSensorID = buf[33];
                            temp.myProtectionSensor.Clear();
                            PanelAC.SensorInfo myProtectionSensorT1 = new PanelAC.SensorInfo(ProjectGuid);
                            myProtectionSensorT1.ID = 1;
                            myProtectionSensorT1.SetSubnetIDAndDeviceIDManual(buf[34], buf[35]);
                            myProtectionSensorT1.ChannelID = buf[36];
                            temp.myProtectionSensor.Add(myProtectionSensorT1);
                            temp.BrocastTemperatureEnableAndMaxTemperature = buf[37];
                            temp.InternalSourceEnable = buf[38];
                            temp.InternalSourceSensorID1 = buf[39];
                            temp.InternalSourceSensorID2 = buf[40];
                            temp.InternalSourceSensorID3 = buf[41];
                            temp.InternalSourceSensorID4 = buf[42];
                            temp.ProtectionCurrentTemperature = buf[44];
                            // Day/night PWM types replace the single source sensor with four
                            // external sensors read by a separate request.
                            if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDayNightPWMDeviceType.Contains<int>(DeviceType))
                            {
                                // Reassigning buf discards the 7254 reply, which is safe only
                                // because every field of that reply has been copied above.
                                buf = new byte[] { i };
                                if (HDLUDP.AddBufToSndList(ref buf, 7470, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                                {
                                    temp.mySensorInfo.Clear();
                                    temp.ExternalSourceEnable = buf[26];
                                    for (byte list = 1; list <= 4; list++)
                                    {
                                        PanelAC.SensorInfo m = new PanelAC.SensorInfo(ProjectGuid);
                                        m.ID = list;
                                        // Each external sensor takes three bytes. Sensor 1 reads
                                        // bytes 27 to 29, and sensor 4 reads bytes 36 to 38.
                                        m.SetSubnetIDAndDeviceIDManual(buf[27 + (list - 1) * 3], buf[28 + (list - 1) * 3]);
                                        m.ChannelID = buf[29 + (list - 1) * 3];
                                        temp.mySensorInfo.Add(m);
                                    }
                                }
                                else return false;
                            }
                            else
                            {
                                // Types without the external-sensor request take one source sensor
                                // from bytes 29 to 31 of the 7254 reply.
                                temp.mySensorInfo.Clear();
                                PanelAC.SensorInfo mySensorT1 = new PanelAC.SensorInfo(ProjectGuid);
                                mySensorT1.ID = 1;
                                mySensorT1.SetSubnetIDAndDeviceIDManual(buf[29], buf[30]);
                                mySensorT1.ChannelID = buf[31];
                                temp.mySensorInfo.Add(mySensorT1);
                            }
                        }
                        // Applied after either branch, so the default value is used whatever
                        // layout was read.
                        if (isReadDefaultConfig)
                        {
                            temp.BrocastTemperatureEnableAndMaxTemperature = 40;
                        }
                        temp.isSaveOperationAndSensorSetting = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    OnProcess(10 + (i - 1) * 10 + 5);
                    buf = new byte[] { i };
                    // Timer flush settings: two enable bytes, then three flush slots each of start
                    // hour, start minute and interval.
                    if (HDLUDP.AddBufToSndList(ref buf, 7266, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                    {
                        temp.TimerFlushEnable = buf[26];
                        temp.TimerFlushItemEnable = buf[27];
                        temp.Flush1StartTimeHour = buf[28];
                        temp.Flush1StartTimeMinute = buf[29];
                        temp.Flush1Interval = buf[30];
                        temp.Flush2StartTimeHour = buf[31];
                        temp.Flush2StartTimeMinute = buf[32];
                        temp.Flush2Interval = buf[33];
                        temp.Flush3StartTimeHour = buf[34];
                        temp.Flush3StartTimeMinute = buf[35];
                        temp.Flush3Interval = buf[36];
                        temp.isSaveFlushSetting = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    OnProcess(10 + (i - 1) * 10 + 6);
                }
            }
            OnProcess(70);
            // Channel system bytes, host/slave links and outdoor sensors are read for pages 0 and
            // 2.
            if (PageIndex == 0|| PageIndex == 2)
            {
                buf = null;
                // Cleared before the request, so a failed exchange leaves the collection empty
                // rather than stale.
                ChannelSysSetting.Clear();
                if (HDLUDP.AddBufToSndList(ref buf, 7278, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // Exactly six bytes are taken; the save later sends however many the
                    // collection holds at that time.
                    for (int i = 0; i < 6; i++)
                    {
                        ChannelSysSetting.Add(buf[25 + i]);
                    }
                    isSaveChannelSysSetting = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;

                OnProcess(71);
                buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 7398, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    myHostInfo.HostEnable = buf[25];
                    myHostInfo.HostChannel = buf[26];
                    // Only the host channel gets a default; the enable flags keep device values.
                    if (isReadDefaultConfig) myHostInfo.HostChannel = 1;
                    myHostInfo.SlaveEnable = buf[27];
                    // The slave list is rebuilt with four entries, IDs 1 to 4, every time.
                    myHostInfo.mySlaveList.Clear();
                    for (byte list = 1; list <= 4; list++)
                    {
                        PanelAC.SensorInfo m = new PanelAC.SensorInfo(ProjectGuid);
                        m.ID = list;
                        // Each slave takes three bytes starting at 28. Slave 2 reads bytes 31 to
                        // 33, and slave 4 reads bytes 37 to 39.
                        m.SetSubnetIDAndDeviceIDManual(buf[28 + (list - 1) * 3], buf[29 + (list - 1) * 3]);
                        m.ChannelID = buf[30 + (list - 1) * 3];
                        myHostInfo.mySlaveList.Add(m);
                    }
                    myHostInfo.isSaveSlaveInfo = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(72);
                // The single outdoor sensor setting is read only for types that have one, but the
                // sensor count and the per-sensor list below are read for every type.
                if (FloorHeatingDeviceTypeList.WithOutdoorSensorDeviceType.Contains<int>(DeviceType))
                {
                    if (!myOutdoorSensor.ReadOutdoorSensor(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                }
                OnProcess(73);
                buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 7442, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    myOutdoorSensor.SensorTemperatureType = buf[25];
                    myOutdoorSensor.SensorCount = buf[26];
                    // A reported count above 15 is cut to 15, which caps the per-sensor loop at 15
                    // requests; a count of 0 skips the loop entirely.
                    if (myOutdoorSensor.SensorCount > 15) myOutdoorSensor.SensorCount = 15;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(74);
                // Cleared before the loop, so a failure part-way leaves only the sensors read so
                // far.
                myOutdoorSensor.mySensorInfo.Clear();
                for (byte list = 1; list <= myOutdoorSensor.SensorCount; list++)
                {
                    buf = new byte[1];
                    buf[0] = list;
                    if (HDLUDP.AddBufToSndList(ref buf, 7446, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, list))
                    {
                        FHModule.FHSensorInfo fhsensor = new FHModule.FHSensorInfo();
                        fhsensor.ID = list;
                        fhsensor.DataTmp.Clear();
                        // Eight data bytes come from offsets 26 to 33; the save sends them back at
                        // buffer positions 1 to 8.
                        for (int i = 0; i <= 7; i++) fhsensor.DataTmp.Add(buf[26 + i]);
                        fhsensor.Compensation = buf[35];
                        //设备名称
                        byte[] tmpName = new byte[20];
                        // The name is a fixed 20-byte field at offsets 36 to 55 of the reply.
                        Array.Copy(buf, 36, tmpName, 0, 20);
                        fhsensor.Name = CommonFunction.Byte2String(tmpName);
                        fhsensor.DS18B20ID = buf[56];
                        fhsensor.CurrentTemperature = buf[57];
                        fhsensor.CurrentStatus = buf[34];
                        fhsensor.isSaveInfo = false;
                        myOutdoorSensor.mySensorInfo.Add(fhsensor);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                OnProcess(75);
            }
            // Targets and pumps are read for pages 0 and 3.
            if (PageIndex == 0 || PageIndex == 3)
            {
                if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2DeviceType.Contains(this.DeviceType))
                {
                    buf = null;
                    if (HDLUDP.AddBufToSndList(ref buf, 7402, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        FHTargetEnable = buf[25];
                        RelayTargetEnable = buf[26];
                        isSaveChannelTargetEnable = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                // Targets are read for whichever channels are already in myFHChannel. A page 3
                // read on a module whose channels were never loaded finds an empty collection and
                // reads no channel targets.
                foreach (FHModuleChannel fm in myFHChannel)
                {
                    fm.myTargets1.Clear();
                    // Four functions with five targets each give 20 requests per channel, each
                    // addressed by loop, function and slot.
                    for (byte funid = 0; funid < 4; funid++)
                    {
                        for (byte i = 0; i < 5; i++)
                        {
                            ControlTargets temptarget = new ControlTargets(DeviceGuid, fm.FunctionGuid);
                            temptarget.KeyID = (byte)fm.LoopID;
                            temptarget.FunctionID = funid;
                            temptarget.ID = i;
                            buf = new byte[3];
                            buf[0] = (byte)fm.LoopID;
                            buf[1] = funid;
                            buf[2] = i;
                            // The three-byte payload names loop, function and slot. The reply's
                            // target fields start at byte 28.
                            if (HDLUDP.AddBufToSndList(ref buf, 7394, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)fm.LoopID, funid, i))
                            {
                                temptarget.ID = i;
                                temptarget.Type = buf[28];
                                temptarget.SetSubnetIDAndDeviceID(buf[29], buf[30],this);
                                temptarget.Param1 = buf[31];
                                temptarget.Param2 = buf[32];
                                temptarget.Param3 = buf[33];
                                temptarget.Param4 = buf[34];
                                temptarget.isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;
                            // A target is added only after a successful reply, so a failure leaves
                            // myTargets1 holding only the targets read before it.
                            fm.myTargets1.Add(temptarget);
                        }
                    }

                    // G2 types have a second list of two functions with five targets each, giving
                    // ten more requests per channel.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2DeviceType.Contains(this.DeviceType))
                    {
                        fm.myTargets2.Clear();
                        for (byte funid = 0; funid < 2; funid++)
                        {
                            for (byte i = 0; i < 5; i++)
                            {
                                ControlTargets temptarget = new ControlTargets(DeviceGuid, fm.FunctionGuid);
                                temptarget.ID = i;
                                temptarget.KeyID = (byte)fm.LoopID;
                                temptarget.FunctionID = funid;
                                buf = new byte[3];
                                buf[0] = (byte)fm.LoopID;
                                buf[1] = funid;
                                buf[2] = i;
                                if (HDLUDP.AddBufToSndList(ref buf, 7406, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)fm.LoopID, funid, i))
                                {
                                    temptarget.Type = buf[28];
                                    temptarget.SetSubnetIDAndDeviceID(buf[29], buf[30], this);
                                    temptarget.Param1 = buf[31];
                                    temptarget.Param2 = buf[32];
                                    temptarget.Param3 = buf[33];
                                    temptarget.Param4 = buf[34];
                                    temptarget.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                                fm.myTargets2.Add(temptarget);
                            }
                        }
                    }
                    // Progress advances by the channel's position, starting at 75.
                    OnProcess(75 + myFHChannel.IndexOf(fm));
                }

                // Pump settings exist only for the HaPump device types.
                if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2HaPumpDeviceType.Contains(this.DeviceType))
                {
                    buf = null;
                    if (HDLUDP.AddBufToSndList(ref buf, 7458, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        PumpsEnable = buf[25];
                        isSavePumpsEnable = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    OnProcess(82);

                    myPumps.Clear();

                    // Seven pumps, numbered 0 to 6; each pump costs one settings request plus four
                    // target requests.
                    for (byte list = 0; list <= 6; list++)
                    {
                        buf = new byte[1];
                        buf[0] = list;
                        if (HDLUDP.AddBufToSndList(ref buf, 7462, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, list))
                        {
                            Pumps ptemp = new Pumps();
                            ptemp.ID = (byte)list;
                            ptemp.Enable = buf[26];
                            ptemp.ChooseChns = buf[27];
                            // Delays come as two bytes, high byte first. Bytes 1 and 44 give 1 ×
                            // 256 + 44 = 300.
                            ptemp.TrueDelay = buf[28] * 256 + buf[29];
                            ptemp.FalseDelay = buf[30] * 256 + buf[31];
                            ptemp.TrueTargets.Clear();
                            CommonFunction.TimeBetwnNext(10, this);
                            // True targets are requested with 0 as the middle payload byte, and
                            // false targets use 1.
                            for (byte funid = 0; funid < 2; funid++)
                            {
                                buf = new byte[3];
                                buf[0] = list;
                                buf[1] = 0;
                                buf[2] = funid;
                                if (HDLUDP.AddBufToSndList(ref buf, 7466, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)list, 0, funid))
                                {
                                    // Pump targets belong to no channel function, hence the empty
                                    // Guid.
                                    ControlTargets temptarget = new ControlTargets(DeviceGuid, Guid.Empty);
                                    temptarget.ID = funid;
                                    temptarget.Type = buf[28];
                                    temptarget.SetSubnetIDAndDeviceID(buf[29], buf[30], this);
                                    temptarget.Param1 = buf[31];
                                    temptarget.Param2 = buf[32];
                                    temptarget.Param3 = buf[33];
                                    temptarget.Param4 = buf[34];
                                    temptarget.isSaveTargets = false;
                                    ptemp.TrueTargets.Add(temptarget);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }
                            ptemp.FalseTargets.Clear();

                            for (byte funid = 0; funid < 2; funid++)
                            {
                                buf = new byte[3];
                                buf[0] = list;
                                buf[1] = 1;
                                buf[2] = funid;
                                if (HDLUDP.AddBufToSndList(ref buf, 7466, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)list, 1, funid))
                                {
                                    ControlTargets temptarget = new ControlTargets(DeviceGuid, Guid.Empty);
                                    temptarget.ID = funid;
                                    temptarget.Type = buf[28];
                                    temptarget.SetSubnetIDAndDeviceID(buf[29], buf[30], this);
                                    temptarget.Param1 = buf[31];
                                    temptarget.Param2 = buf[32];
                                    temptarget.Param3 = buf[33];
                                    temptarget.Param4 = buf[34];
                                    temptarget.isSaveTargets = false;
                                    ptemp.FalseTargets.Add(temptarget);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }
                            // The pump is added only after all four targets are loaded, so the Add
                            // events raised by its target collections reach no module handler.
                            myPumps.Add(ptemp);

                        }
                        else return false;
                        // Pump progress runs from 83 for pump 0 to 89 for pump 6.
                        OnProcess(83 + (byte)list);
                    }
                }
            }
            // The base class's page handling runs last, after all module-specific blocks have
            // succeeded.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            buf = null;
            return true;
        }

        /// <summary>
        /// Writes each block when saving page 0 or when the block's isSave flag is set, clearing
        /// the flag after a successful send. The first failed send returns false, so blocks not yet
        /// sent keep their flags and are retried by the next partial save.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] buf = null;
            // Unlike the read, the base class settings are saved first; a failure there stops the
            // whole save.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            if (PageIndex == 0 || mySystemTime.isSaveSystemTme)
            {
                // Seven bytes, with the day of week added after the date and time.
                buf = new byte[] { mySystemTime.Year, mySystemTime.Month, mySystemTime.Day, mySystemTime.Hour, mySystemTime.Minute, mySystemTime.Second, mySystemTime.Week };
                if (HDLUDP.AddBufToSndList(ref buf, 55708, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    mySystemTime.isSaveSystemTme = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(2);
            if (PageIndex == 0 || mySystemTime.isSaveBroadcastTme)
            {
                buf = new byte[] { mySystemTime.bytBroadCastTime, mySystemTime.bytClockType };
                if (HDLUDP.AddBufToSndList(ref buf, 7184, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    mySystemTime.isSaveBroadcastTme = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
                OnProcess(3);
            }
            // Summer time is resent whenever its flag is set; the flag is not cleared here.
            if (PageIndex == 0 || mySummers.isSaveInfo)
            {
                // The current year goes in twice as high and low bytes, computed as Year / 256 and
                // Year % 256. Positions 4 and 12 hold 0 until the next two lines fill them.
                buf = new byte[] {mySummers.StartEnable, Convert.ToByte(DateTime.Now.Year/256),Convert.ToByte(DateTime.Now.Year%256),mySummers.StartMonth,0,
                                mySummers.StartTime,mySummers.StartWeek,mySummers.StartDay,mySummers.EndEnable,Convert.ToByte(DateTime.Now.Year/256),Convert.ToByte(DateTime.Now.Year%256),
                                mySummers.EndMonth,0,mySummers.EndTime,mySummers.EndWeek,mySummers.EndDay};

                // Positions 3, 7 and 6 hold the start month, start day and start week, and the
                // week is passed plus one to CommonFunction.GetDayofMonth. The end block uses
                // positions 11, 15 and 14 the same way.
                buf[4] = CommonFunction.GetDayofMonth(buf[3], buf[7], Convert.ToByte(buf[6] + 1));
                buf[12] = CommonFunction.GetDayofMonth(buf[11], buf[15], Convert.ToByte(buf[14] + 1));
                if (HDLUDP.AddBufToSndList(ref buf, 7448, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
                OnProcess(4);
            }
            // The outdoor sensor ID block is saved only for types that have one.
            if (FloorHeatingDeviceTypeList.WithOutdoorSensorDeviceType.Contains<int>(DeviceType))
            {
                if (PageIndex == 0 || myOutdoorSensor.isSaveOutdoorSensorID)
                {
                    buf = new byte[] { myOutdoorSensor.Enable, myOutdoorSensor.SensorID, myOutdoorSensor.TemperatueCompensation, myOutdoorSensor.Currentemperature };
                    if (HDLUDP.AddBufToSndList(ref buf, 7428, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myOutdoorSensor.isSaveOutdoorSensorID = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            OnProcess(5);
            // The byte index compares against the int Count - 1. An empty list gives -1, so the
            // loop body never runs.
            for (byte i = 0; i <= myOutdoorSensor.mySensorInfo.Count - 1; i++)
            {
                FHModule.FHSensorInfo tempf = myOutdoorSensor.mySensorInfo[i];
                if (PageIndex == 0 || tempf.isSaveInfo)
                {
                    // Layout: ID at 0, eight data bytes at 1 to 8, compensation at 10, name at 11
                    // to 30, and DS18B20ID at 31. Byte 9 stays 0 from array creation.
                    buf = new byte[32];
                    buf[0] = tempf.ID;
                    // DataTmp must hold at least eight bytes, which a read always provides.
                    for (int list = 0; list <= 7; list++) buf[1 + list] = tempf.DataTmp[list];
                    buf[10] = tempf.Compensation;
                    // Names longer than 20 bytes are cut to 20. Shorter names leave the rest of
                    // the field zero.
                    byte[] tmpName = CommonFunction.StringToByte(tempf.Name);
                    //名称
                    if (tmpName.Length > 20)
                        Array.Copy(tmpName, 0, buf, 11, 20);
                    else Array.Copy(tmpName, 0, buf, 11, tmpName.Length);
                    buf[31] = tempf.DS18B20ID;
                    if (HDLUDP.AddBufToSndList(ref buf, 7444, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true))
                    {
                        tempf.isSaveInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            OnProcess(6);
            OnProcess(10);
            // Channels are saved in collection order, and each channel's blocks go out one after
            // another.
            for (int i = 0; i < myFHChannel.Count; i++)
            {
                FHModuleChannel temp = myFHChannel[i];
                if (PageIndex == 0 || temp.isSaveName)
                {
                    // Loop ID followed by a 20-byte name field; longer encodings are cut to 20
                    // bytes.
                    buf = new byte[21];
                    buf[0] = (byte)temp.LoopID;
                    byte[] tmpName = new byte[20];
                    tmpName = CommonFunction.StringTo2Byte(temp.Name, true);
                    if (tmpName.Length > 20)
                    {
                        Array.Copy(tmpName, 0, buf, 1, 20);
                    }
                    else
                    {
                        Array.Copy(tmpName, 0, buf, 1, tmpName.Length);
                    }
                    if (HDLUDP.AddBufToSndList(ref buf, 7424, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true))
                    {
                        temp.isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // Progress for a channel at index i runs from 10 + i × 5 + 1 upward; index 0
                // reports 11 to 17.
                OnProcess(10 + i * 5 + 1);
                if (PageIndex == 0 || temp.isSaveWorkingControl)
                {
                    // The test/working-control block is sent by the shared helper, which clears
                    // its own flag.
                    if (!SaveFHChannelTestInfo(temp)) return false;
                }
                OnProcess(10 + i * 5 + 2);
                // SysEnable is saved only for G2 types, matching the read.
                if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2DeviceType.Contains(this.DeviceType))
                {
                    if (PageIndex == 0 || temp.isSaveSysEnable)
                    {
                        buf = new byte[] { (byte)temp.LoopID, temp.SysEnable };
                        if (HDLUDP.AddBufToSndList(ref buf, 7432, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                        {
                            temp.isSaveSysEnable = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                if (PageIndex == 0 || temp.isSaveWorkingSetting)
                {
                    // Eleven bytes. The 0 at position 5 fills the reply byte that the read skips.
                    buf = new byte[] { (byte)temp.LoopID, temp.PIDEnable, temp.MinPWM, temp.WorkSpeed, temp.WorkCycle, (byte)0x00, temp.OutputInversion, temp.StartTimeH,
                            temp.StartTimeM, temp.EndTimeH, temp.EndTimeM};

                    if (HDLUDP.AddBufToSndList(ref buf, 7256, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                    {
                        temp.isSaveWorkingSetting = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                    // MaxPWM has no flag of its own and goes out right after the working settings,
                    // under the same condition.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDayNightPWMDeviceType.Contains<int>(DeviceType))
                    {
                        buf = new byte[] { (byte)temp.LoopID, temp.MaxPWM };
                        if (HDLUDP.AddBufToSndList(ref buf, 7680, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                OnProcess(10 + i * 5 + 3);
                if (PageIndex == 0 || temp.isSaveOperationAndSensorSetting)
                {
                    // The default 18-byte layout needs at least one entry in mySensorInfo and one
                    // in myProtectionSensor, or the indexing throws. InternalSourceSensorID1
                    // appears twice, at positions 3 and 14.
                    buf = new byte[]{(byte)temp.LoopID, temp.OperationMode, temp.TemperatureSourceType, temp.InternalSourceSensorID1, temp.mySensorInfo[0].SubnetID,
                                        temp.mySensorInfo[0].DeviceID, temp.mySensorInfo[0].ChannelID, temp.ProtectionTemperatureEnableAndProtectionTemperatureType,
                                        temp.ProtectionInternalSensorID, temp.myProtectionSensor[0].SubnetID, temp.myProtectionSensor[0].DeviceID,
                                        temp.myProtectionSensor[0].ChannelID, temp.BrocastTemperatureEnableAndMaxTemperature, temp.InternalSourceEnable,
                                        temp.InternalSourceSensorID1,temp.InternalSourceSensorID2,temp.InternalSourceSensorID3,temp.InternalSourceSensorID4};
                    // G1 types send a shorter 14-byte layout that ends with
                    // TemperatureCompensation instead of the four internal source IDs.
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG1DeviceType.Contains(this.DeviceType))
                    {
                        buf = new byte[]{(byte)temp.LoopID, temp.OperationMode, temp.TemperatureSourceType, temp.InternalSourceSensorID1, temp.mySensorInfo[0].SubnetID,
                                        temp.mySensorInfo[0].DeviceID, temp.mySensorInfo[0].ChannelID, temp.ProtectionTemperatureEnableAndProtectionTemperatureType,
                                        temp.ProtectionInternalSensorID, temp.myProtectionSensor[0].SubnetID, temp.myProtectionSensor[0].DeviceID,
                                        temp.myProtectionSensor[0].ChannelID, temp.BrocastTemperatureEnableAndMaxTemperature, temp.TemperatureCompensation};
                    }

                    if (HDLUDP.AddBufToSndList(ref buf, 7252, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)buf[0]))
                    {
                        temp.isSaveOperationAndSensorSetting = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                    //四通道温度
                    if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingDayNightPWMDeviceType.Contains<int>(DeviceType))
                    {
                        // Loop ID, external enable, then three bytes per sensor from position 2.
                        // Four sensors fill positions 2 to 13 exactly.
                        buf = new byte[14];
                        buf[0] = (byte)temp.LoopID;
                        buf[1] = temp.ExternalSourceEnable;
                        for (int i1 = 0; i1 < temp.mySensorInfo.Count; i1++)
                        {
                            PanelAC.SensorInfo s = temp.mySensorInfo[i1];
                            buf[2 + 3 * i1] = s.SubnetID;
                            buf[3 + 3 * i1] = s.DeviceID;
                            buf[4 + 3 * i1] = s.ChannelID;
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, 7468, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                OnProcess(10 + i * 5 + 4);
                // Twelve bytes: loop ID, two enable bytes, then three flush slots.
                if (PageIndex == 0 || temp.isSaveFlushSetting)
                {
                    buf = new byte[] { (byte)temp.LoopID, temp.TimerFlushEnable, temp.TimerFlushItemEnable, temp.Flush1StartTimeHour, temp.Flush1StartTimeMinute, 
                                        temp.Flush1Interval,temp.Flush2StartTimeHour,temp.Flush2StartTimeMinute,temp.Flush2Interval,temp.Flush3StartTimeHour,
                                        temp.Flush3StartTimeMinute,temp.Flush3Interval};

                    if (HDLUDP.AddBufToSndList(ref buf, 7264, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                    {
                        temp.isSaveFlushSetting = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                OnProcess(10 + i * 5 + 5);
                // Targets are saved one request each, addressed by KeyID, FunctionID and ID as in
                // the read.
                for (int i1 = 0; i1 < temp.myTargets1.Count; i1++)
                {
                    ControlTargets tt = temp.myTargets1[i1];
                    if (PageIndex == 0 || tt.isSaveTargets)
                    {
                        // A full save skips empty targets (type 0 or 255) and only clears their
                        // flag. A partial save sends flagged targets whatever their type.
                        if (PageIndex == 0 && (tt.Type == 0 || tt.Type == 255))
                        {
                            tt.isSaveTargets = false;
                            continue;
                        }
                        buf = new byte[] { tt.KeyID, tt.FunctionID, tt.ID, tt.Type, tt.SubnetID, tt.DeviceID, tt.Param1, tt.Param2, tt.Param3, tt.Param4 };
                        if (HDLUDP.AddBufToSndList(ref buf, 7392, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tt.KeyID, tt.FunctionID, tt.ID))
                        {
                            tt.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                OnProcess(10 + i * 5 + 6);
                // The second target list is empty on non-G2 types, so this loop does nothing for
                // them.
                for (int i1 = 0; i1 < temp.myTargets2.Count; i1++)
                {
                    ControlTargets tt = temp.myTargets2[i1];
                    if (PageIndex == 0 || tt.isSaveTargets)
                    {
                        if (PageIndex == 0 && (tt.Type == 0 || tt.Type == 255))
                        {
                            tt.isSaveTargets = false;
                            continue;
                        }
                        buf = new byte[] { tt.KeyID, tt.FunctionID, tt.ID, tt.Type, tt.SubnetID, tt.DeviceID, tt.Param1, tt.Param2, tt.Param3, tt.Param4 };

                        if (HDLUDP.AddBufToSndList(ref buf, 7404, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tt.KeyID, tt.FunctionID, tt.ID))
                        {
                            tt.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                OnProcess(10 + i * 5 + 7);
            }

            // The target enable pair is saved only for G2 types.
            if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2DeviceType.Contains(this.DeviceType))
            {
                if (PageIndex == 0 || isSaveChannelTargetEnable)
                {
                    byte[] tmp = new byte[2];
                    tmp[0] = FHTargetEnable;
                    tmp[1] = RelayTargetEnable;
                    if (HDLUDP.AddBufToSndList(ref tmp, 7400, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveChannelTargetEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            OnProcess(38);
            OnProcess(40);
            if (PageIndex == 0 || isSaveChannelSysSetting)
            {
                // The payload length follows the collection. An empty collection sends a
                // zero-length payload.
                buf = new byte[ChannelSysSetting.Count];
                ChannelSysSetting.CopyTo(buf, 0);
                if (HDLUDP.AddBufToSndList(ref buf, 7276, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveChannelSysSetting = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(41);
            if (PageIndex == 0 || myHostInfo.isSaveSlaveInfo)
            {
                // Three header bytes plus four slaves of three bytes each fill the fifteen
                // positions.
                buf = new byte[15];
                buf[0] = myHostInfo.HostEnable;
                buf[1] = myHostInfo.HostChannel;
                buf[2] = myHostInfo.SlaveEnable;
                for (int list = 0; list < myHostInfo.mySlaveList.Count; list++)
                {
                    buf[3 + 3 * list] = myHostInfo.mySlaveList[list].SubnetID;
                    buf[4 + 3 * list] = myHostInfo.mySlaveList[list].DeviceID;
                    buf[5 + 3 * list] = myHostInfo.mySlaveList[list].ChannelID;
                }
                if (HDLUDP.AddBufToSndList(ref buf, 7396, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(42);
            OnProcess(50);
            if (FloorHeatingDeviceTypeList.RENVETOFloorHeatingG2HaPumpDeviceType.Contains(this.DeviceType))
            {
                // This flag is checked even on a full save, so a page 0 save sends PumpsEnable
                // only if it was changed.
                if (isSavePumpsEnable)
                {
                    buf = new byte[1];
                    buf[0] = PumpsEnable;
                    if (HDLUDP.AddBufToSndList(ref buf, 7456, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSavePumpsEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // The loop index p doubles as the pump number in target payloads. It matches
                // tmp.ID only because the read adds pumps in ID order.
                for (byte p = 0; p < myPumps.Count; p++)
                {
                    Pumps tmp = myPumps[p];
                    if (PageIndex == 0 || tmp.isSavePump)
                    {
                        buf = new byte[7];
                        buf[0] = tmp.ID;
                        buf[1] = tmp.Enable;
                        buf[2] = tmp.ChooseChns;
                        // The pump with ID 6 always sends 0x3f as ChooseChns, whatever the stored
                        // value.
                        if (tmp.ID == 6) buf[2] = 0x3f;
                        // A delay of 300 is sent as 1 and 44. Convert.ToByte throws for delays of
                        // 65536 or more, and for negative ones.
                        buf[3] = Convert.ToByte(tmp.TrueDelay / 256);
                        buf[4] = Convert.ToByte(tmp.TrueDelay % 256);
                        buf[5] = Convert.ToByte(tmp.FalseDelay / 256);
                        buf[6] = Convert.ToByte(tmp.FalseDelay % 256);
                        if (HDLUDP.AddBufToSndList(ref buf, 7460, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmp.ID))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    // For pump targets, a failed send does not end the save. The target's flag
                    // stays set and the loop moves to the next target.
                    for (int i = 0; i < tmp.TrueTargets.Count; i++)
                    {
                        if (PageIndex == 0 || tmp.TrueTargets[i].isSaveTargets)
                        {
                            if (PageIndex == 0 && (tmp.TrueTargets[i].Type == 0 || tmp.TrueTargets[i].Type == 255))
                            {
                                tmp.TrueTargets[i].isSaveTargets = false;
                                continue;
                            }
                            buf = new byte[10];
                            buf[0] = p;
                            buf[1] = 0;
                            buf[2] = tmp.TrueTargets[i].ID;
                            buf[3] = tmp.TrueTargets[i].Type;
                            buf[4] = tmp.TrueTargets[i].SubnetID;
                            buf[5] = tmp.TrueTargets[i].DeviceID;
                            buf[6] = tmp.TrueTargets[i].Param1;
                            buf[7] = tmp.TrueTargets[i].Param2;
                            buf[8] = tmp.TrueTargets[i].Param3;
                            buf[9] = tmp.TrueTargets[i].Param4;
                            // The middle payload byte 0 marks the true-target list, matching the
                            // read.
                            if (HDLUDP.AddBufToSndList(ref buf, 7464, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, p, 0, tmp.TrueTargets[i].ID))
                            {
                                tmp.TrueTargets[i].isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                        }
                    }
                    for (int i = 0; i < tmp.FalseTargets.Count; i++)
                    {
                        if (PageIndex == 0 || tmp.FalseTargets[i].isSaveTargets)
                        {
                            if (PageIndex == 0 && (tmp.FalseTargets[i].Type == 0 || tmp.FalseTargets[i].Type == 255))
                            {
                                tmp.FalseTargets[i].isSaveTargets = false;
                                continue;
                            }
                            buf = new byte[10];
                            buf[0] = p;
                            buf[1] = 1;
                            buf[2] = tmp.FalseTargets[i].ID;
                            buf[3] = tmp.FalseTargets[i].Type;
                            buf[4] = tmp.FalseTargets[i].SubnetID;
                            buf[5] = tmp.FalseTargets[i].DeviceID;
                            buf[6] = tmp.FalseTargets[i].Param1;
                            buf[7] = tmp.FalseTargets[i].Param2;
                            buf[8] = tmp.FalseTargets[i].Param3;
                            buf[9] = tmp.FalseTargets[i].Param4;
                            // The middle payload byte 1 marks the false-target list.
                            if (HDLUDP.AddBufToSndList(ref buf, 7464, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, p, 1, tmp.FalseTargets[i].ID))
                            {
                                tmp.FalseTargets[i].isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                        }
                    }
                    OnProcess(70 + (byte)p);
                }
            }
            // Reached only when every aborting send succeeded; it marks the module as saved.
            isDeviceInfoChanged = false;
            buf = null;
            OnProcess(100);
            return true;
        }

        /// <summary>
        /// Reads one channel's enable/type, temperature setpoints, time mask, current temperature
        /// and PWM state, all from bytes 26 to 36. Failure returns false without touching the
        /// channel.
        /// </summary>
        public bool ReadFHChannelTestInfo(byte ChannelID, FHModuleChannel FHModuleChannelTmp)
        {
            byte[] buf = new byte[] { ChannelID };
            if (HDLUDP.AddBufToSndList(ref buf, 7262, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, ChannelID))
            {
                FHModuleChannelTmp.ChannelEnableAndType = buf[26];
                FHModuleChannelTmp.TemperatureType = buf[27];
                FHModuleChannelTmp.WorkingControlMode = buf[28];
                FHModuleChannelTmp.NormalTemperature = buf[29];
                FHModuleChannelTmp.DayTemperature = buf[30];
                FHModuleChannelTmp.NightTemperature = buf[31];
                FHModuleChannelTmp.AwayTemperature = buf[32];
                FHModuleChannelTmp.TimeMask = buf[33];
                FHModuleChannelTmp.CurrentTemperature = buf[34];
                FHModuleChannelTmp.PWDStatus = buf[35];
                FHModuleChannelTmp.PWDPercent = buf[36];
                FHModuleChannelTmp.isSaveWorkingControl = false;
                // Default mode overwrites enable/type, control mode and the four setpoints.
                // Current temperature and PWM state keep the device values.
                if (isReadDefaultConfig)
                {
                    FHModuleChannelTmp.ChannelEnableAndType = 17;
                    FHModuleChannelTmp.WorkingControlMode = 3;
                    FHModuleChannelTmp.NormalTemperature = 30;
                    FHModuleChannelTmp.DayTemperature = 28;
                    FHModuleChannelTmp.NightTemperature = 28;
                    FHModuleChannelTmp.AwayTemperature = 25;
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        /// <summary>
        /// Sends eight bytes: loop ID, then the six fields from ChannelEnableAndType to
        /// AwayTemperature. The read-only values such as current temperature and PWM state are not
        /// sent.
        /// </summary>
        public bool SaveFHChannelTestInfo(FHModuleChannel temp)
        {
            byte[] buf = new byte[] { (byte)temp.LoopID, temp.ChannelEnableAndType, temp.TemperatureType, temp.WorkingControlMode,
                                                temp.NormalTemperature,temp.DayTemperature,temp.NightTemperature,temp.AwayTemperature};
            if (HDLUDP.AddBufToSndList(ref buf, 7260, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
            {
                temp.isSaveWorkingControl = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }

        /// <summary>
        /// Host/slave settings. Every change, whether to its own bytes or to any slave sensor, is
        /// reported under the single name "HostInfoSetting".
        /// </summary>
        public class HostInfo : INotifyPropertyChanged
        {
            public ObservableCollection<PanelAC.SensorInfo> mySlaveList = new ObservableCollection<PanelAC.SensorInfo>();
            public HostInfo()
            {
                mySlaveList.CollectionChanged +=new NotifyCollectionChangedEventHandler(MySlaveList_CollectionChanged);
            }

             /// <summary>
             /// Only added slaves are subscribed. Clearing the list raises nothing here.
             /// </summary>
             void MySlaveList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var adds in e.NewItems)
                    {
                        if (adds is PanelAC.SensorInfo)
                        {
                            (adds as PanelAC.SensorInfo).PropertyChanged +=new PropertyChangedEventHandler(HostInfo_PropertyChanged);

                        }
                    }
                }
            }

             /// <summary>
             /// A change to any slave sensor is folded into the same single notification as the
             /// host bytes.
             /// </summary>
             void HostInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
             {
                 NotifyPropertyChanged();
             }
            byte _HostEnable;
            public byte HostEnable {
                get
                {
                    return _HostEnable;
                }
                set
                {
                    _HostEnable = value;
                    NotifyPropertyChanged();
                }
            }
            byte _HostChannel;
            public byte HostChannel {
                get
                {
                    return _HostChannel;
                }
                set
                {
                    _HostChannel = value;
                    NotifyPropertyChanged();
                }
            }
            byte _SlaveEnable;
            public byte SlaveEnable {
                get
                {
                    return _SlaveEnable;
                }
                set
                {
                    _SlaveEnable = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Setting the flag raises no notification, unlike the other properties of this class.
            /// </summary>
            bool _isSaveSlaveInfo;
            public bool isSaveSlaveInfo {
                get
                {
                    return _isSaveSlaveInfo;
                }
                set
                {
                    _isSaveSlaveInfo = value;
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The sender is always this HostInfo and the name is always "HostInfoSetting".
            /// </summary>
            protected virtual void NotifyPropertyChanged()
            {
                if (PropertyChanged != null)     //有属性值发生改变
                {
                    PropertyChanged(this, new
                    PropertyChangedEventArgs("HostInfoSetting"));
                }
            }
        }

        /// <summary>
        /// One pump: an enable, a channel selection, two delays and two lists of control targets.
        /// Targets are true or false lists by their middle payload byte (0 or 1) when sent to the
        /// device.
        /// </summary>
        [Serializable]
        public class Pumps : INotifyPropertyChanged
        {
            public Pumps()
            {
                TrueTargets.CollectionChanged += new NotifyCollectionChangedEventHandler(TureTargets_CollectionChanged);
                FalseTargets.CollectionChanged += new NotifyCollectionChangedEventHandler(FalseTargets_CollectionChanged);

            }

            /// <summary>
            /// Each added target is subscribed and announced with the target as sender. Removals
            /// are announced but the removed target is not unsubscribed.
            /// </summary>
            void TureTargets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var adds in e.NewItems)
                    {
                        if (adds is ControlTargets)
                        {
                            (adds as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(TureTarget_PropertyChanged);
                            NotifyPropertyChanged(adds, "TureTargets_Add Target");
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var adds in e.OldItems)
                    {
                        if (adds is ControlTargets)
                        {
                            NotifyPropertyChanged(adds, "TureTargets_Remove Target");
                        }
                    }
                }
            }

            /// <summary>
            /// Mirrors the true-target handler for the false list, with the "FalseTargets_" names.
            /// </summary>
            void FalseTargets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var adds in e.NewItems)
                    {
                        if (adds is ControlTargets)
                        {
                            (adds as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(FalseTarget_PropertyChanged);
                            NotifyPropertyChanged(adds, "FalseTargets_Add Target");
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var adds in e.OldItems)
                    {
                        if (adds is ControlTargets)
                        {
                            NotifyPropertyChanged(adds, "FalseTargets_Remove Target");
                        }
                    }
                }
            }
            /// <summary>
            /// The "Ture" spelling is only in the handler name; the forwarded name uses
            /// "TrueTargets_".
            /// </summary>
            void TureTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "TrueTargets_" + e.PropertyName);
            }
            void FalseTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "FalseTargets_" + e.PropertyName);
            }
            public ObservableCollection<ControlTargets> TrueTargets = new ObservableCollection<ControlTargets>();
            public ObservableCollection<ControlTargets> FalseTargets = new ObservableCollection<ControlTargets>();

            /// <summary>
            /// Plain auto-property; setting it raises no notification.
            /// </summary>
            public byte ID { get; set; }
            public byte _Enable;
            public byte Enable {
                get
                {
                    return _Enable;
                }
                set
                {
                    _Enable = value;
                    // Enable, ChooseChns and both delays all report the same name "Config", with
                    // the pump as sender.
                    NotifyPropertyChanged(this, "Config");
                }
            }
            byte _ChooseChns;
            public byte ChooseChns {
                get
                {
                    return _ChooseChns;
                }
                set
                {
                    _ChooseChns = value;
                    NotifyPropertyChanged(this, "Config");
                }
            }
            /// <summary>
            /// Stored as int but sent as two bytes, so only 0 to 65535 survive a save.
            /// </summary>
            int _TrueDelay;
            public int TrueDelay {
                get
                {
                    return _TrueDelay;
                }
                set
                {
                    _TrueDelay = value;
                    NotifyPropertyChanged(this, "Config");
                }
            }
            int _FalseDelay;
            public int FalseDelay {
                get
                {
                    return _FalseDelay;
                }
                set
                {
                    _FalseDelay = value;
                    NotifyPropertyChanged(this, "Config");
                }
            }
            /// <summary>
            /// Serialized through JsonProperty. The setter notifies with the flag value as sender
            /// and an empty name.
            /// </summary>
            [JsonProperty]
            bool _isSavePump;
            public bool isSavePump {
                get
                {
                    return _isSavePump;
                }
                set
                {
                    _isSavePump = value;
                    NotifyPropertyChanged(_isSavePump, "");
                }
            }
            /// <summary>
            /// Deep copy by JSON round trip: only members Json.NET serializes, the public ones plus
            /// those marked JsonProperty, reach the clone.
            /// </summary>
            public Pumps Clone()
            {
                string st = JsonConvert.SerializeObject(this);  //转成json文件对象
                Pumps cl = JsonConvert.DeserializeObject<Pumps>(st);  //转成对象
                return cl;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void NotifyPropertyChanged(Object porpertObject, String propertyName)
            {
                if (PropertyChanged != null)     //有属性值发生改变
                {
                    PropertyChanged(porpertObject, new
                    PropertyChangedEventArgs(propertyName));
                }
            }

        }
        /// <summary>
        /// The module's outdoor sensor setting plus the list of individual sensors read by count.
        /// </summary>
        [Serializable]
        public class OutdoorSensor : INotifyPropertyChanged
        {
            public ObservableCollection<FHModule.FHSensorInfo> mySensorInfo = new ObservableCollection<FHSensorInfo>();
            public OutdoorSensor()
            {
                mySensorInfo.CollectionChanged +=new NotifyCollectionChangedEventHandler(MySensorInfo_CollectionChanged);
            }

            /// <summary>
            /// Each added sensor is subscribed, so any of its notifications re-raises here as
            /// "mySensorInfo".
            /// </summary>
            void MySensorInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var adds in e.NewItems)
                    {
                        if (adds is FHModule.FHSensorInfo)
                        {
                            (adds as FHModule.FHSensorInfo).PropertyChanged += new PropertyChangedEventHandler(OutdoorSensor_PropertyChanged);

                        }
                    }
                }
            }

            /// <summary>
            /// The sending sensor is passed through, but the name is always "mySensorInfo",
            /// whatever changed.
            /// </summary>
            void OutdoorSensor_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "mySensorInfo");
            }

            byte _Enable;
            public byte Enable {
                get
                {
                    return _Enable;
                }
                set
                {
                    _Enable = value;
                    // Enable, SensorID and TemperatueCompensation all notify under the name
                    // "SensorID".
                    NotifyPropertyChanged(this, "SensorID");
                }
            }
            byte _SensorID;
            public byte SensorID {
                get
                {
                    return _SensorID;
                }
                set
                {
                    _SensorID = value;
                    NotifyPropertyChanged(this, "SensorID");
                }
            }
            /// <summary>
            /// Raw byte from reply offset 29. Bit 7 acts as a sign and the low seven bits as
            /// magnitude, as strCurrentTemperature shows.
            /// </summary>
            public byte Currentemperature {
                get;
                set;
            }
            [JsonIgnore]
            public string strCurrentTemperature {
                // When CommonFunction.GetBit reports bit 7 as 1, the low seven bits are shown with
                // a minus sign. A raw 0x85 gives "-5" and a raw 25 gives "25".
                get
                {
                    string temper = Currentemperature.ToString();

                    if (CommonFunction.GetBit(Currentemperature, 7) == 1)
                    {
                        temper = "-" + (Currentemperature & 0x7f).ToString();
                    }
                    return temper;
                }
            }
            public byte TemperatureType {
                get;
                set;
            }
            /// <summary>
            /// Returns the Fahrenheit unit string only for 1; every other value, including 0, gives
            /// the Celsius one.
            /// </summary>
            public string strTemperatureType {
                get
                {
                    string temper = CsConst.TemperatureUnitC;
                    if (TemperatureType == 1) temper = CsConst.TemperatureUnitF;
                    return temper;
                }
            }
            byte _TemperatueCompensation;
            public byte TemperatueCompensation {
                get
                {
                    return _TemperatueCompensation;
                }
                set
                {
                    _TemperatueCompensation = value;
                    NotifyPropertyChanged(this, "SensorID");
                }
            }
            public byte SensorTemperatureType {
                get;
                set;
            }
            /// <summary>
            /// Set from byte 26 of the reply to code 7442 and capped at 15 by the module before
            /// sensors are read.
            /// </summary>
            public byte SensorCount {
                get;
                set;
            }
            [JsonProperty]
            bool _isSaveOutdoorSensorID = false;
            /// <summary>
            /// Raises no notification. The module clears it after loading and after a successful
            /// save with code 7428.
            /// </summary>
            public bool isSaveOutdoorSensorID {
                get
                {
                    return _isSaveOutdoorSensorID;
                }
                set
                {
                    _isSaveOutdoorSensorID = value;
                }
            }


            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void NotifyPropertyChanged(Object property, String propertyName)
            {
                if (PropertyChanged != null)     //有属性值发生改变
                {
                    PropertyChanged(property, new
                    PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// Reads enable, sensor ID, compensation, temperature type and current temperature from
            /// bytes 25 to 29 of one reply. The device details come in as arguments because this
            /// nested class has no access to the module's fields.
            /// </summary>
            public bool ReadOutdoorSensor(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
            {
                byte[] buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 7430, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
                {
                    Enable = buf[25];
                    SensorID = buf[26];
                    TemperatueCompensation = buf[27];
                    Currentemperature = buf[29];
                    // The unit byte sits at 28, before the current temperature at 29.
                    TemperatureType = buf[28];
                    isSaveOutdoorSensorID = false;
                    CommonFunction.TimeBetwnNext(20, device);
                }
                else return false;
                return true;
            }
        }
        /// <summary>
        /// One individually addressed outdoor sensor. Only Name and Compensation notify, both under
        /// the name "FHSensorInfo".
        /// </summary>
        [Serializable]
        public class FHSensorInfo : INotifyPropertyChanged
        {
            public byte ID { get; set; }
            string _Name = "";
            public string Name {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                    NotifyPropertyChanged();
                }
            }
            byte _Compensation;
            public byte Compensation {
                get
                {
                    return _Compensation;
                }
                set
                {
                    _Compensation = value;
                    NotifyPropertyChanged();
                }
            }
            public byte DS18B20ID {
                get;
                set;
            }
            public byte CurrentTemperature { get; set; }
            public byte CurrentStatus { get; set; }
            public byte TemperatureType { get; set; }


            /// <summary>
            /// Eight raw data bytes from the device, kept in order and sent back unchanged at
            /// buffer positions 1 to 8.
            /// </summary>
            public ObservableCollection<byte> DataTmp = new System.Collections.ObjectModel.ObservableCollection<byte>();
            [JsonProperty]
            public bool _isSaveInfo = false;

            public bool isSaveInfo {
                get
                {
                    return _isSaveInfo;
                }
                set
                {
                    _isSaveInfo = value;
                }
            }
            /// <summary>
            /// JSON round-trip copy. The public fields, DataTmp and the public _isSaveInfo field
            /// are copied along with the properties.
            /// </summary>
            public FHModule.FHSensorInfo Clone()
            {
                string st = JsonConvert.SerializeObject(this);  //转成json文件对象
                FHModule.FHSensorInfo cl = JsonConvert.DeserializeObject<FHModule.FHSensorInfo>(st);  //转成对象
                return cl;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The sender is always the sensor and the name is always "FHSensorInfo".
            /// </summary>
            protected virtual void NotifyPropertyChanged()
            {
                if (PropertyChanged != null)     //有属性值发生改变
                {
                    PropertyChanged(this, new
                    PropertyChangedEventArgs("FHSensorInfo"));
                }
            }
        }
    }

}
