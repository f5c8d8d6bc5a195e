using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using DeviceCommon;

namespace DeviceCommon
{
    /// <summary>
    /// Binary-serializable dimmer model built on LightDeviceBasic; the channel list, curve list,
    /// scene list, zone count and the request helpers it uses all come from that base.
    /// </summary>
    [Serializable]
    public class Dimmer : LightDeviceBasic
    {
        /// <summary>
        /// Backing value for CurveForDALI; ReadCustomCurve fills it from reply byte 26 of request
        /// 0xF014FE and SaveCustomCurve sends it as byte 1 of request 0x14FE.
        /// </summary>
        private byte _CurveForDALI;//调光曲线。
        /// <summary>
        /// Set by ReadCurveAndDimmingMode when the device reports one dimming mode per channel;
        /// SaveCurveAndDimmingMode reads it to choose between one device-wide mode byte and a mode
        /// byte per channel. It is excluded from binary serialization, so a deserialized object has
        /// it false until the next read.
        /// </summary>
        [field: NonSerializedAttribute]//该特性告诉运行库该变量不会被序列化
        public bool isHasDimmingModeInEachChannel { get; set; }
        /// <summary>
        /// Reset to false on every successful ReadCurveAndDimmingMode and set true only for types
        /// in DimmerTraidingLeadingProblemDeviceTypeList whose firmware string contains a specific
        /// version marker. It is excluded from binary serialization.
        /// </summary>
        [field: NonSerializedAttribute]//该特性告诉运行库该变量不会被序列化
        public bool isHasDimmingModeProblem { get; set; }
        /// <summary>
        /// Device-wide dimming mode, used only when channels do not carry their own mode; it goes
        /// out as byte 0 of request 0x1804.
        /// </summary>
        private byte _DimmingMode = 0;

        /// <summary>
        /// Json.NET writes this private field because of the attribute, so serialized JSON for this
        /// type always carries the fixed marker text; DimmerJsonMark exposes it read-only.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        private string _DimmerJsonMark = "Dimmer";

        /// <summary>
        /// Created together with the object so the constructor can subscribe to its PropertyChanged
        /// and forward changes with a "myHighPowerDimmerTemperatureInfo_" prefix.
        /// </summary>
        public HighPowerDimmerTemperatureInfo myHighPowerDimmerTemperatureInfo = new HighPowerDimmerTemperatureInfo();

        public ObservableCollection<byte> HighPowerDimmerTemperatureSensor = new ObservableCollection<byte>();

        /// <summary>
        /// Only OverTemperatureAlarmEnable raises PropertyChanged; the other three properties are
        /// plain auto-properties, so changing them notifies nobody.
        /// </summary>
        public class HighPowerDimmerTemperatureInfo : System.ComponentModel.INotifyPropertyChanged
        {
            private byte _OverTemperatureAlarmEnable = 0;
            public byte OverTemperatureAlarmEnable
            {
                get { return _OverTemperatureAlarmEnable; }
                set
                {
                    _OverTemperatureAlarmEnable = value;
                    // The new byte value, not this object, is passed as the event sender, so
                    // forwarding handlers receive that value as their sender.
                    NotifyPropertyChanged(_OverTemperatureAlarmEnable, "OverTemperatureAlarmEnable");
                }
            }
            public byte TemperatureAlarmType { get; set; }
            public byte isHaveOuputStaus { get; set; }
            public byte OuputPercent { get; set; }
            // Declare the PropertyChanged event
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            // NotifyPropertyChanged will raise the PropertyChanged event passing the
            // source property that is being updated.
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                // Raising only when PropertyChanged has subscribers keeps a change without
                // listeners from throwing NullReferenceException.
                if (PropertyChanged != null)
                {
                    PropertyChanged(property, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Read-only view of the marker field; with no setter, deserialization can only restore the
        /// value through the attributed private field.
        /// </summary>
        public string DimmerJsonMark
        {
            get { return _DimmerJsonMark; }
        }

        /// <summary>
        /// These private dirty flags carry JsonProperty, so Json.NET writes and restores them; a
        /// configuration saved to JSON keeps its list of unsent edits.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isReadedChannelInfo = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSavePowerFailureLevel = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSavePowerOnLevel = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveDimmingModeAndCurve = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveFireIntensity = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveCurveForDALI = false;
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveDALIAddresList = false;

        /// <summary>
        /// Changes are announced under the name "CurveForDALI", with the new value as the sender,
        /// through the base class notification method.
        /// </summary>
        public byte CurveForDALI
        {
            get { return _CurveForDALI; }
            set
            {
                _CurveForDALI = value;
                NotifyPropertyChanged(_CurveForDALI, "CurveForDALI");
            }
        }

        /// <summary>
        /// Read0_10VWorkType sets this to true when the first 0xE464 request with byte 1 = 0 fails,
        /// and both the 0xE464 read and the 0xE466 write then put 1 in byte 1. Once set, nothing in
        /// the shown code resets it.
        /// </summary>
        public bool bRD0610E464Old { get; set; }//0代表RD-0610-E标配  1代表 RD-0610-E464
        /// <summary>
        /// 调光模式，0为前调光，1为后调光
        /// </summary>
        public byte DimmingMode
        {
            get { return _DimmingMode; }
            // The setter raises under the name "DimmingModeAndCurve" rather than "DimmingMode", so
            // listeners treat mode and curve as one group, matching the single
            // isSaveDimmingModeAndCurve flag.
            set
            {
                _DimmingMode = value;
                NotifyPropertyChanged(_DimmingMode, "DimmingModeAndCurve");
            }
        }
        /// <summary>
        /// Only ReadChannelInfo sets this, and only after every step succeeds; ReadDeviceConfig
        /// page 1 then skips the channel-info read unless isRefresh is set.
        /// </summary>
        public bool isReadedChannelInfo
        {
            get { return _isReadedChannelInfo; }
            private set
            {
                _isReadedChannelInfo = value;
                NotifyPropertyChanged(_isReadedChannelInfo);
            }
        }
        /// <summary>
        /// Dirty flag for the DALI power-failure levels: SaveDeviceConfig sends them when it is
        /// true or PageIndex is 0, and both ReadDALIFailedLevel and SaveDALIFailedLevel clear it
        /// after success.
        /// </summary>
        public bool isSavePowerFailureLevel
        {
            get { return _isSavePowerFailureLevel; }
            set
            {
                _isSavePowerFailureLevel = value;
                NotifyPropertyChanged(_isSavePowerFailureLevel);
            }
        }
        /// <summary>
        /// Dirty flag for the DALI power-on levels, set and cleared the same way as
        /// isSavePowerFailureLevel by the power-on read and save methods.
        /// </summary>
        public bool isSavePowerOnLevel
        {
            get { return _isSavePowerOnLevel; }
            set
            {
                _isSavePowerOnLevel = value;
                NotifyPropertyChanged(_isSavePowerOnLevel);
            }
        }
        /// <summary>
        /// Dirty flag for curve profile and dimming mode; SaveDeviceConfig checks it only for types
        /// in DimmerModuleV2DimCurve.
        /// </summary>
        public bool isSaveDimmingModeAndCurve
        {
            get { return _isSaveDimmingModeAndCurve; }
            set
            {
                _isSaveDimmingModeAndCurve = value;
                NotifyPropertyChanged(_isSaveDimmingModeAndCurve);
            }
        }
        /// <summary>
        /// Dirty flag for per-channel fire intensity, cleared by ReadHighPerfoManceFire and
        /// SaveHighPerfoManceFire.
        /// </summary>
        public bool isSaveFireIntensity
        {
            get { return _isSaveFireIntensity; }
            set
            {
                _isSaveFireIntensity = value;
                NotifyPropertyChanged(_isSaveFireIntensity);
            }
        }
        /// <summary>
        /// Dirty flag for CurveForDALI; outside page 0, SaveCustomCurve sends 0x14FE only while it
        /// is true.
        /// </summary>
        public bool isSaveCurveForDALI
        {
            get { return _isSaveCurveForDALI; }
            set
            {
                _isSaveCurveForDALI = value;
                NotifyPropertyChanged(isSaveCurveForDALI);
            }
        }
        /// <summary>
        /// Must be true, with both address lists non-empty, for SaveDeviceConfig to send any DALI
        /// address changes; it is cleared after the change loop completes.
        /// </summary>
        public bool isSaveDALIAddresList
        {
            get { return _isSaveDALIAddresList; }
            set
            {
                _isSaveDALIAddresList = value;
                NotifyPropertyChanged(_isSaveDALIAddresList);
            }
        }
        #region RENVETO Method

        /// <summary>
        /// Field initializers have already created every watched collection and the temperature
        /// object when this body runs. Each handler hooks only items added later, so anything added
        /// before subscription would not be forwarded.
        /// </summary>
        public Dimmer()
        {
            this.myLightDimmerList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightDimmerList_CollectionChanged);
            this.myHighPowerDimmerTemperatureInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(myHighPowerDimmerTemperatureInfo_PropertyChanged);
            this.myPhaseInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myPhaseInfo_CollectionChanged);
            this.myDimmingCurveSetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myDimmingCurveSetting_CollectionChanged);
            myDALICustomSequence.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myDALICustomSequence_CollectionChanged);
            DALIAddresList.CollectionChanged+=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DALIAddresList_CollectionChanged);
        }

        /// <summary>
        /// Only Replace, that is assigning through the indexer, raises "DALIAddresList"; Add,
        /// Remove and Clear on this list raise nothing here.
        /// </summary>
        void DALIAddresList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(DALIAddresList, "DALIAddresList");
            }
        }

        /// <summary>
        /// Only Add actions attach the handler; removed or cleared sequences keep their
        /// subscription. The null and type check skips entries that are not LightSequenceClass.
        /// </summary>
        void myDALICustomSequence_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                    if (temp != null && temp is LightSequenceClass)
                    {
                        (temp as LightSequenceClass).PropertyChanged += myDALICustomSequence_PropertyChanged;
                    }
            }
        }
        /// <summary>
        /// LightSequenceClass uses a three-argument delegate, so the object, the value and a
        /// prefixed name go to the three-argument base overload.
        /// </summary>
        void myDALICustomSequence_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myDALICustomSequence_" + propertyname);
        }

        /// <summary>
        /// Hooks each added curve so edits to its points reach listeners through
        /// myDimmingCurveSetting_PropertyChanged. ReadCustomCurve's Add calls pass through here.
        /// </summary>
        void myDimmingCurveSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                    if (temp != null && temp is DimmingCurveSetting)
                    {
                        (temp as DimmingCurveSetting).PropertyChanged += myDimmingCurveSetting_PropertyChanged;
                    }
            }
        }


        /// <summary>
        /// Forwards a curve change under "myDimmingCurveSetting_" plus the curve's own property
        /// name, keeping the curve object as the sender.
        /// </summary>
        void myDimmingCurveSetting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myDimmingCurveSetting_" + e.PropertyName);
        }
        /// <summary>
        /// One phase's status. Its notifications add "_" and PhaseID to the property name, so a
        /// LackPhaseAlarm change on phase 2 arrives at the dimmer as "LackPhaseAlarm_2" and is
        /// forwarded as "myPhaseInfo_LackPhaseAlarm_2".
        /// </summary>
        [Serializable]
        public class PhaseInfo : System.ComponentModel.INotifyPropertyChanged
        {

            private byte _LackPhaseAlarm = 0;
            public byte PhaseID { get; set; }
            public byte LackPhaseAlarm
            {
                get { return _LackPhaseAlarm; }
                set
                {
                    _LackPhaseAlarm = value;
                    NotifyPropertyChanged(_LackPhaseAlarm, "LackPhaseAlarm");
                }
            }

            public byte Frequency { get; set; }

            public Int32 Phase { get; set; }

            /// <summary>
            /// Copies by serializing to a JSON string and deserializing, which gives a separate
            /// PhaseInfo carrying the same public property values. The copy's PropertyChanged
            /// starts with no subscribers.
            /// </summary>
            public PhaseInfo Clone()
            {
                string tempStr = Newtonsoft.Json.JsonConvert.SerializeObject(this);
                PhaseInfo temp = Newtonsoft.Json.JsonConvert.DeserializeObject<PhaseInfo>(tempStr);
                return temp;
            }
            // Declare the PropertyChanged event
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            // NotifyPropertyChanged will raise the PropertyChanged event passing the
            // source property that is being updated.
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(property, new System.ComponentModel.PropertyChangedEventArgs(propertyName + "_" + PhaseID.ToString()));
                }
            }
        }
        /// <summary>
        /// The sender type check and the Add check together mean only items added to an
        /// ObservableCollection&lt;PhaseInfo&gt; get hooked.
        /// </summary>
        void myPhaseInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (sender is ObservableCollection<PhaseInfo>)
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var temp in e.NewItems)
                        if (temp is PhaseInfo)
                        {
                            (temp as PhaseInfo).PropertyChanged += myPhaseInfo_PropertyChanged;
                        }
                }
        }

        /// <summary>
        /// Forwards a phase change under the "myPhaseInfo_" prefix with the PhaseInfo instance as
        /// the sender.
        /// </summary>
        void myPhaseInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myPhaseInfo_" + e.PropertyName);
        }
        /// <summary>
        /// Phases added here are hooked by the constructor's collection handler, so their alarm
        /// changes bubble up.
        /// </summary>
        public ObservableCollection<PhaseInfo> myPhaseInfo = new ObservableCollection<PhaseInfo>();

        /// <summary>
        /// DALI custom sequences keyed by LoopID; ReadDeviceConfig page 3 fills and reuses entries,
        /// and SaveDeviceConfig sends each one.
        /// </summary>
        public ObservableCollection<LightSequenceClass> myDALICustomSequence = new ObservableCollection<LightSequenceClass>();

        /// <summary>
        /// The sender received here is the new byte value that HighPowerDimmerTemperatureInfo
        /// passes, not the info object.
        /// </summary>
        void myHighPowerDimmerTemperatureInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myHighPowerDimmerTemperatureInfo_" + e.PropertyName);
        }

        /// <summary>
        /// After hooking every added channel, one "Add Channel Zone" notification goes out per Add
        /// event with a null sender; ReadDimmerChannelRemark's creation of missing channels
        /// triggers it.
        /// </summary>
        void myLightDimmerList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp is LightDimmer)
                    {
                        (temp as LightDimmer).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightDimmerList_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null, "Add Channel Zone");
            }
        }

        /// <summary>
        /// Forwards a channel's change under the "myLightDimmerList_" prefix; the original property
        /// value argument is dropped.
        /// </summary>
        void myLightDimmerList_PropertyChanged(object sender, object property, string propertyname)
        {
            NotifyPropertyChanged(sender, "myLightDimmerList_" + propertyname);
        }
        /// <summary>
        /// Channel remarks are always read first, and they also create any missing channel objects
        /// the later per-position reads index into. Types in DimmerJustWithChannelRemark stop
        /// there. Others read minimum and max limit, then either max level or, for DALI types,
        /// failure and power-on levels, then optional type-specific groups. Progress goes from 10
        /// to 18, and any failure returns false with isReadedChannelInfo unchanged.
        /// </summary>
        public bool ReadChannelInfo()
        {
            if (!ReadDimmerChannelRemark()) return false;
            OnProcess(10);

            if (!DimmerDeviceType.DimmerJustWithChannelRemark.Contains(DeviceType))
            {
                if (!ReadMinimum()) return false;
                OnProcess(11);

                if (!ReadMaxLimit()) return false;
                OnProcess(12);
                // DALI types have no max-level read and take failure and power-on levels instead;
                // the two branches are exclusive.
                if (!DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                {
                    if (!ReadMaxLevel()) return false;
                }
                else
                {
                    if (!ReadDALIFailedLevel()) return false;
                    if (!ReadDALIPowerOnLevel()) return false;
                }
                OnProcess(13);

                if (DimmerDeviceType.DimmerModuleV2DimCurve.Contains(DeviceType))
                {
                    if (!ReadCurveAndDimmingMode()) return false;
                }
                OnProcess(14);

                if (DimmerDeviceType.DimmerMRDAHas10VSpecial.Contains(DeviceType))
                {
                    if (!Read0_10VWorkType()) return false;
                }
                OnProcess(15);

                if (DimmerDeviceType.DimmerHasCombinationDimmingLimit.Contains(DeviceType))
                {
                    if (!ReadChannelMinnumWhenComDiming()) return false;
                }
                OnProcess(16);

                if (DimmerDeviceType.DimmerHasChannelLink.Contains(DeviceType))
                {
                    if (!ReadChannelLink()) return false;
                }
                OnProcess(17);

                if (DimmerDeviceType.DimmerModuleOldHighPerfoManceHasFireSetting.Contains(DeviceType))
                {
                    if (!ReadHighPerfoManceFire()) return false;
                }
                OnProcess(18);
            }

            // Reached only after every applicable step has succeeded, so a partial read never
            // marks the channel info as loaded.
            isReadedChannelInfo = true;
            return true;
        }
        /// <summary>
        /// Sends 0xF016 with subtype 3. Reply byte 26+i is the level for list position i, for
        /// intMaxValue positions, and anything above 100 is clamped. For example, a reply byte of
        /// 120 gives 100. In default-config mode each level is forced to 100 instead.
        /// </summary>
        public bool ReadDALIFailedLevel()
        {
            byte[] sentByteArray = new byte[1];
            sentByteArray[0] = 3;
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF016, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, 3))
            {
                // Indexes the channel list by position, so it relies on ReadDimmerChannelRemark
                // having created at least intMaxValue channels.
                for (int i = 0; i < intMaxValue; i++)
                {
                    if (isReadDefaultConfig) myLightDimmerList[i].PowerFailureLevel = 100;
                    else myLightDimmerList[i].PowerFailureLevel = sentByteArray[26 + i];
                    if (myLightDimmerList[i].PowerFailureLevel > 100)
                        myLightDimmerList[i].PowerFailureLevel = 100;
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            sentByteArray = null;
            isSavePowerFailureLevel = false;
            return true;
        }
        /// <summary>
        /// Builds [3, level1, level2, …] with one byte per channel in list order and sends 0xF018.
        /// With four channels at 0, 50, 100, 100 the payload is [3, 0, 50, 100, 100]. Success
        /// clears the power-failure dirty flag.
        /// </summary>
        public bool SaveDALIFailedLevel()
        {
            byte[] sentByteArray = new byte[1 + intMaxValue];
            sentByteArray[0] = 3;

            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                sentByteArray[1 + i] = myLightDimmerList[i].PowerFailureLevel;
            }
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF018, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, 3))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            sentByteArray = null;
            isSavePowerFailureLevel = false;
            return true;
        }
        /// <summary>
        /// Same exchange as ReadDALIFailedLevel with subtype 4, filling PowerOnLevel. Reply bytes
        /// from 26 are clamped to 100, or set to 100 in default-config mode.
        /// </summary>
        public bool ReadDALIPowerOnLevel()
        {
            byte[] sentByteArray = new byte[1];
            sentByteArray[0] = 4;
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF016, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, 4))
            {
                for (int i = 0; i < intMaxValue; i++)
                {
                    if (isReadDefaultConfig) myLightDimmerList[i].PowerOnLevel = 100;
                    else myLightDimmerList[i].PowerOnLevel = sentByteArray[26 + i];
                    if (myLightDimmerList[i].PowerOnLevel > 100)
                        myLightDimmerList[i].PowerOnLevel = 100;
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            sentByteArray = null;
            isSavePowerOnLevel = false;
            return true;
        }

        /// <summary>
        /// Writes power-on levels as [4, level per channel] with 0xF018, mirroring
        /// SaveDALIFailedLevel.
        /// </summary>
        public bool SaveDALIPowerOnLevel()
        {
            byte[] sentByteArray = new byte[1 + intMaxValue];
            sentByteArray[0] = 4;

            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                sentByteArray[1 + i] = myLightDimmerList[i].PowerOnLevel;
            }
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF018, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, 4))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            sentByteArray = null;
            isSavePowerOnLevel = false;
            return true;
        }
        /// <summary>
        /// Payload layout: byte 0 is the device-wide mode, bytes 1..N are channel profiles and, for
        /// V2 curve types, bytes N+1..2N are per-channel modes. With N = 4 and per-channel modes,
        /// that is [0, p1..p4, m1..m4], 9 bytes. With a device-wide mode, the mode bytes stay zero.
        /// SaveDeviceConfig calls this only for DimmerModuleV2DimCurve types, so the longer array
        /// applies there.
        /// </summary>
        public bool SaveCurveAndDimmingMode()
        {
            byte[] sentByteArray = new byte[intMaxValue + 1];
            if (DimmerDeviceType.DimmerModuleV2DimCurve.Contains(DeviceType))
            {
                sentByteArray = new byte[intMaxValue + 1 + intMaxValue];
            }
            for (int i = 0; i < intMaxValue; i++)
            {
                sentByteArray[1 + i] = (myLightDimmerList[i] as LightDimmer).DimmingProfile;
            }
            // When channels carry their own mode, byte 0 is left at 0 and the per-channel modes
            // fill the tail instead.
            if (!isHasDimmingModeInEachChannel) sentByteArray[0] = DimmingMode;
            else
                for (int i = 0; i < intMaxValue; i++)
                {
                    sentByteArray[1 + i + intMaxValue] = (myLightDimmerList[i] as LightDimmer).DimmingMode;
                }//之后的字节有必要才存进去

            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1804, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            isSaveDimmingModeAndCurve = false;
            sentByteArray = null;
            return true;
        }

        /// <summary>
        /// Sends 0x1802 without a payload. For types without trailing/leading handling, reply byte
        /// 16, a length field, decides the layout. With N = 4, a value above 17 means per-channel:
        /// profiles at 27..30 and modes at 31..34. Otherwise one mode sits at byte 26 and profiles
        /// start at 27. Trailing/leading types always take the single mode from byte 26.
        /// </summary>
        public bool ReadCurveAndDimmingMode()
        {
            byte[] sentByteArray = null;
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1802, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isHasDimmingModeInEachChannel = false;
                if (!DimmerDeviceType.DimmerModuleHasTrailingLeading.Contains(DeviceType))
                {
                    byte buffLen = sentByteArray[16];
                    if (buffLen > 13 + intMaxValue) isHasDimmingModeInEachChannel = true;
                    else DimmingMode = sentByteArray[26];
                    // In default-config mode the per-channel layout is forced whatever the length
                    // byte says.
                    if (isReadDefaultConfig) isHasDimmingModeInEachChannel = true;
                }
                else
                {
                    DimmingMode = sentByteArray[26];
                }

                isHasDimmingModeProblem = false;
                // If the firmware string is still empty it is read first, and a failed firmware
                // read fails this whole method.
                if (DimmerDeviceType.DimmerTraidingLeadingProblemDeviceTypeList.Contains(DeviceType))
                {
                    if (FirmwareVersion == null || FirmwareVersion.Trim() == "")
                    {
                        if (!ReadDeviceFireWare()) return false;
                    }
                    if (FirmwareVersion.Contains("2017/07")) isHasDimmingModeProblem = true;
                }

                if (isHasDimmingModeInEachChannel)
                {
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        (myLightDimmerList[i] as LightDimmer).DimmingProfile = sentByteArray[27 + i];
                    }
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        (myLightDimmerList[i] as LightDimmer).DimmingMode = sentByteArray[27 + intMaxValue + i];
                        // Only modes 0 and 1 are accepted; any other reported value is reset to 0.
                        if ((myLightDimmerList[i] as LightDimmer).DimmingMode > 1) (myLightDimmerList[i] as LightDimmer).DimmingMode = 0;
                    }
                }
                else
                {
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        (myLightDimmerList[i] as LightDimmer).DimmingProfile = sentByteArray[27 + i];
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            sentByteArray = null;
            isSaveDimmingModeAndCurve = false;
            return true;
        }

        /// <summary>
        /// For each channel, sends 0xE464 with [1, variant, LoopID] and takes the profile from
        /// reply byte 31 and the 0–10V output type from byte 32, with types above 2 reset to 0. The
        /// argument j != 0 is false only for the first channel's request.
        /// </summary>
        public bool Read0_10VWorkType()
        {
            for (int j = 0; j < myLightDimmerList.Count; j++)
            {
                byte[] sendArray = new byte[3];
                sendArray[0] = 1; sendArray[1] = 0; if (bRD0610E464Old) sendArray[1] = 1; sendArray[2] = (byte)myLightDimmerList[j].LoopID;
                if (HDLUDP.AddBufToSndList(ref sendArray, (int)0xE464, SubnetID, DeviceID, false, j != 0, true,
                      CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    (myLightDimmerList[j] as LightDimmer).DimmingProfile = sendArray[31];
                    (myLightDimmerList[j] as LightDimmer).OutPutTypeFor0To10V = sendArray[32];
                    if ((myLightDimmerList[j] as LightDimmer).OutPutTypeFor0To10V > 2) (myLightDimmerList[j] as LightDimmer).OutPutTypeFor0To10V = 0;
                    CommonFunction.TimeBetwnNext(10, this);
                    (myLightDimmerList[j] as LightDimmer).isSave0To10VOutputTypeAndCurve = false;
                }
                else
                {
                    // If the very first request with variant 0 fails, the device is switched to
                    // variant 1 and j is set to -1 so the loop increment restarts at channel 0. A
                    // second failure, or a failure on any later channel, returns false.
                    if (sendArray[1] == 0 && j == 0)
                    {
                        bRD0610E464Old = true;
                        j = -1;
                        continue;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Walks loop IDs 1..intMaxValue. It reuses the channel whose LoopID matches or creates
        /// one, LightDALI for DALI types and LightDimmer otherwise, then reads that channel's
        /// remark. The Add raises the collection handler, which hooks the new channel.
        /// </summary>
        public bool ReadDimmerChannelRemark()
        {
            for (byte i = 1; i <= intMaxValue; i++)
            {
                LightBasic myCustomLoopNameTag = null;
                if (myLightDimmerList.Count > 0 && myLightDimmerList.Where(p => p.LoopID == i).Count() > 0)
                {
                    myCustomLoopNameTag = myLightDimmerList.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType)) myCustomLoopNameTag = new LightDALI(DeviceGuid);
                    else myCustomLoopNameTag = new LightDimmer(DeviceGuid);
                    myCustomLoopNameTag.LoopID = i;
                    myLightDimmerList.Add(myCustomLoopNameTag);
                }
                if (!ReadChannelRemark(myCustomLoopNameTag)) return false;
                // Progress uses integer division over 0–10. With intMaxValue = 4 it reports 2, 5,
                // 7 and 10.
                OnProcess(i * 10 / intMaxValue);
            }
            return true;
        }
        /// <summary>
        /// Sends 0xEFF8. Fire intensity for list position i comes from reply byte 25+i, one byte
        /// earlier than the 26-based level replies, and is not clamped. In default-config mode it
        /// is 100.
        /// </summary>
        public bool ReadHighPerfoManceFire()
        {
            byte[] sentByteArray = null;
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xEFF8, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    if (isReadDefaultConfig) (myLightDimmerList[i] as LightDimmer).FireIntensity = 100;
                    else (myLightDimmerList[i] as LightDimmer).FireIntensity = sentByteArray[25 + i];
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            sentByteArray = null;
            isSaveFireIntensity = false;
            return true;
        }

        /// <summary>
        /// Sends 0xEFFA with one fire-intensity byte per channel and no subtype byte; it indexes
        /// intMaxValue positions of the channel list.
        /// </summary>
        public bool SaveHighPerfoManceFire()
        {
            byte[] sentByteArray = new byte[intMaxValue];
            for (int i = 0; i < intMaxValue; i++)
            {
                sentByteArray[i] = (myLightDimmerList[i] as LightDimmer).FireIntensity;
            }
            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xEFFA, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;

            sentByteArray = null;
            isSaveFireIntensity = false;
            return true;
        }

        /// <summary>
        /// Does nothing for types outside DimmerWithCustomCurveDeviceType. DALI types first send
        /// [0, CurveForDALI] with 0x14FE when PageIndex is 0 or the flag is set. Each curve that
        /// needs saving then goes out in two 0xE602 packets. Part 1 is [ID, 1, points 0..49], 52
        /// bytes. Part 2 is [ID, 2, points 50..100], 53 bytes.
        /// </summary>
        public bool SaveCustomCurve(byte PageIndex)
        {
            byte[] sentByteArray = null;
            if (DimmerDeviceType.DimmerWithCustomCurveDeviceType.Contains(DeviceType))//保存自定义曲线
            {
                if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                {
                    if (PageIndex == 0 || isSaveCurveForDALI)
                    {
                        sentByteArray = new byte[2];
                        sentByteArray[0] = 0;
                        sentByteArray[1] = CurveForDALI;
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x14FE, SubnetID, DeviceID, false, true, true,
                           CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                            isSaveCurveForDALI = false;
                        }
                        else return false;
                    }
                }
                for (byte i = 0; i < myDimmingCurveSetting.Count; i++)
                {
                    DimmingCurveSetting cuobj = this.myDimmingCurveSetting[i];
                    if (PageIndex == 0 || cuobj.isSaveCurve)
                    {
                        sentByteArray = new byte[52];
                        sentByteArray[0] = cuobj.ID;
                        sentByteArray[1] = 1;
                        // CurveData must hold at least 101 points; with fewer, Array.Copy throws
                        // ArgumentException.
                        Array.Copy(cuobj.CurveData.ToArray(), 0, sentByteArray, 2, 50);
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xe602, SubnetID, DeviceID, false, true, true,
                           CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                        sentByteArray = new byte[53];
                        sentByteArray[0] = cuobj.ID;
                        sentByteArray[1] = 2;
                        Array.Copy(cuobj.CurveData.ToArray(), 50, sentByteArray, 2, 51);
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xe602, SubnetID, DeviceID, false, true, true,
                           CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                        // The curve's flag is cleared only after both halves were accepted, so a
                        // failure on part 2 leaves it marked for the next save.
                        cuobj.isSaveCurve = false;
                    }

                }
                sentByteArray = null;
            }
            return true;
        }
        /// <summary>
        /// DALI types read CurveForDALI from reply byte 26 of 0x14FE, sent with [1, 0]. The curve
        /// list is then cleared and rebuilt: curve 1 always, curve 2 only for
        /// DimmerWithTwoCustomCurveDeviceType. Each curve takes two 0xE600 exchanges, 50 points
        /// then 51, read from reply byte 27 onward. A failure midway leaves only the curves
        /// finished so far.
        /// </summary>
        public bool ReadCustomCurve()
        {
            byte[] sentByteArray = null;
            if (DimmerDeviceType.DimmerWithCustomCurveDeviceType.Contains(DeviceType))//读取自定义曲线
            {
                if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                {
                    sentByteArray = new byte[2];
                    sentByteArray[0] = 1;
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x14FE, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CurveForDALI = sentByteArray[26];
                        CommonFunction.TimeBetwnNext(10, this);
                        isSaveCurveForDALI = false;
                    }
                    else return false;
                }

                myDimmingCurveSetting.Clear();
                for (byte i = 1; i <= 2; i++)
                {
                    // The local variable shares the field's name, so the field is reached through
                    // this. when the finished curve is added.
                    if (i == 2 && !DimmerDeviceType.DimmerWithTwoCustomCurveDeviceType.Contains(DeviceType)) continue;
                    DimmingCurveSetting myDimmingCurveSetting = new DimmingCurveSetting();
                    myDimmingCurveSetting.ID = i;
                    sentByteArray = new byte[2];
                    sentByteArray[0] = i;
                    sentByteArray[1] = 1;
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xe600, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int k = 0; k < 50; k++)
                        {
                            // The default curve is a straight ramp computed in integer math, 255 *
                            // k / 100. k = 1 gives 2, k = 50 gives 127 and k = 100 gives 255.
                            if (isReadDefaultConfig) myDimmingCurveSetting.CurveData.Add((byte)(255 * k / 100));
                            else myDimmingCurveSetting.CurveData.Add(sentByteArray[27 + k]);
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    sentByteArray = new byte[2];
                    sentByteArray[0] = i;
                    sentByteArray[1] = 2;
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xe600, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int k = 0; k < 51; k++)
                        {
                            if (isReadDefaultConfig) myDimmingCurveSetting.CurveData.Add((byte)(255 * (50 + k) / 100));
                            else myDimmingCurveSetting.CurveData.Add(sentByteArray[27 + k]);
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    myDimmingCurveSetting.isSaveCurve = false;
                    this.myDimmingCurveSetting.Add(myDimmingCurveSetting);
                }
                sentByteArray = null;
            }
            return true;
        }
        /// <summary>
        /// 完全按照厂家的默认参数做校验，并不正式地读取整个设备的设置
        /// </summary>
        public void ReadDimmerDefaulConfig()
        {
            // Raises isReadDefaultConfig around a full page-0 read. The requests are still sent,
            // but the read methods replace levels, fire intensity, curves and mode layout with
            // fixed defaults. Exceptions are written to debug output and swallowed, the boolean
            // result is discarded, and the flag is always lowered afterwards.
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
        /// PageIndex有五个选项卡的值
        /// 0 全部一起读
        /// 1 通道基本
        /// 2 场景--不包括通道定制场景
        /// 3 场景--通道定制场景
        /// 4 传感器（按场景的， RD--OnOffController不用它）
        /// </summary>
        public override bool ReadDeviceConfig(Byte PageIndex)
        {
            // The base class's common settings are read first; if that fails, nothing
            // dimmer-specific is attempted.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;

            byte[] sentByteArray = null;
            if (PageIndex == 0 || PageIndex == 1)
            {
                // Page 1 reloads channel info only on refresh or when it has not been read yet,
                // while page 0 always reloads it.
                if (PageIndex == 0 || (PageIndex == 1 && isRefresh) || (PageIndex == 1 && !isReadedChannelInfo))
                    if (!ReadChannelInfo()) return false;
                OnProcess(20);
                // Types in DimmerWithoutBroadcast never get the broadcast exchange; the flag is
                // cleared before the check below.
                if (DimmerDeviceType.DimmerWithoutBroadcast.Contains(DeviceType)) isHaveBroadcastChannel = false;

                if (isHaveBroadcastChannel)//read 广播通道和电压模式
                {
                    // Reply byte 26 is the broadcast channel. When length byte 16 is 14 or more,
                    // byte 27 is the voltage type. A failed exchange does not fail the read; it
                    // only marks the device as having no broadcast channel.
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1806, SubnetID, DeviceID, false, false, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), true, DeviceIP, this))
                    {
                        BroadcastChannel = sentByteArray[26];
                        if (!(sentByteArray[16] < 14))
                        {
                            isHaveVoltageType = true;
                            VoltageType = sentByteArray[27];
                        }
                        if (isReadDefaultConfig) isHaveVoltageType = true;
                        isSaveBroadcastChannel = false;

                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        isHaveBroadcastChannel = false;
                    }
                }
                OnProcess(21);
                if (!ReadCustomCurve()) return false;
                OnProcess(22);
            }
            OnProcess(30);
            // Pages 0, 1, 2 and 4 read the zone table with 0x0004. DALI replies keep the zone
            // count at byte 25 with per-channel zones from 26, while other types use 29 and 30,
            // and a count of 255 means none. A reported zone is taken only when the channel still
            // has zone 0 and the value is at most 48 and at most TotalArea. For example, with
            // TotalArea = 3 a reported 5 is ignored.
            if (PageIndex == 0 || PageIndex == 1 || PageIndex == 2 || PageIndex == 4)
            {
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x0004, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                    {
                        TotalArea = sentByteArray[25];
                        if (TotalArea == 255)
                            TotalArea = 0;
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            var item = myLightDimmerList.Where(p => p.LoopID == i + 1).FirstOrDefault();
                            if (item != null)
                            {
                                if (item.ZoneID == 0)
                                {
                                    if (sentByteArray[26 + i] <= 48 && sentByteArray[26 + i] <= TotalArea)
                                        item.ZoneID = sentByteArray[26 + i];
                                }
                            }
                        }
                    }
                    else
                    {
                        TotalArea = sentByteArray[29];
                        if (TotalArea == 255)
                            TotalArea = 0;
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            var item = myLightDimmerList.Where(p => p.LoopID == i + 1).FirstOrDefault();
                            if (item != null)
                            {
                                if (item.ZoneID == 0)
                                {
                                    if (sentByteArray[30 + i] <= 48 && sentByteArray[30 + i] <= TotalArea)
                                        item.ZoneID = sentByteArray[30 + i];
                                }
                            }
                        }
                    }
                }
                else return false;


                CommonFunction.TimeBetwnNext(10, this);
            }
            // Scenes exist per zone, numbered 0..MaxSceneCount inclusive, so a zone has
            // MaxSceneCount + 1 scenes, with the scene number stored in LoopID. Existing scenes
            // are updated in place and missing ones appended. Each scene borrows RoomGuid from the
            // first channel in its zone whose region text differs from one localized display
            // string.
            if (PageIndex == 0 || PageIndex == 2)
            {
                byte i = 1;
                for (i = 1; i <= TotalArea; i++)
                {
                    for (byte j = 0; j <= MaxSceneCount; j++)
                    {
                        LightSceneClass myScene = new LightSceneClass(DeviceGuid);
                        if (myLightSceneClass.Where(p => p.ZoneID == i && p.LoopID == j).Count() > 0)
                            myScene = myLightSceneClass.Where(p => p.ZoneID == i && p.LoopID == j).FirstOrDefault();
                        else
                        {
                            myScene.LoopID = j;
                            myScene.ZoneID = i;
                            myLightSceneClass.Add(myScene);
                        }
                        var temp = myLightDimmerList.Where(p => p.ZoneID == i && p.strRegion != CommonUserControl.ControlCommonCscont.myLanguageList[155].CurrentDisplay).FirstOrDefault();
                        if (temp != null) myScene.RoomGuid = temp.RoomGuid;
                        sentByteArray = new byte[] { i, j };
                        // Scene name request 0xF024 with [zone, scene]; the name is 20 bytes
                        // starting at reply byte 27.
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF024, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sentByteArray[0], sentByteArray[1]))
                        {
                            byte[] sceneName = new byte[20];
                            for (int k = 0; k < 20; k++)
                            {
                                sceneName[k] = sentByteArray[27 + k];
                            }
                            myScene.isSaveName = false;
                            myScene.Name = CommonFunction.Byte2String(sceneName);
                        }
                        else
                            return false;
                        CommonFunction.TimeBetwnNext(10, this);

                        sentByteArray = new byte[] { i, j };
                        // Request 0x0 returns levels. DALI types have a one-byte run time at 27
                        // and levels from 28. Others have a big-endian two-byte run time at 27–28,
                        // so 0x01, 0x2C gives 300, and levels from 29. Each level is clamped to
                        // 100 before it is stored.
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x0, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                            {
                                myScene.DALIRunTime = sentByteArray[27];
                                myScene.SceneBrightnessList.Clear();
                                for (int k = 0; k < intMaxValue; k++)
                                {
                                    if (sentByteArray[28 + k] > 100)
                                        sentByteArray[28 + k] = 100;
                                    myScene.SceneBrightnessList.Add(sentByteArray[28 + k]);
                                }
                            }
                            else
                            {
                                myScene.SceneRunTime = sentByteArray[27] * 256 + sentByteArray[28];
                                myScene.isSaveSceneRunningTime = false;
                                myScene.SceneBrightnessList.Clear();
                                for (int k = 0; k < intMaxValue; k++)
                                {
                                    if (sentByteArray[29 + k] > 100)
                                        sentByteArray[29 + k] = 100;
                                    myScene.SceneBrightnessList.Add(sentByteArray[29 + k]);
                                }
                            }
                            myScene.isSaveSceneLightBrightness = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        // Colour temperatures come in two halves, page byte 0 then 1. Each holds
                        // 32 big-endian 16-bit values from reply byte 28, so 0x0F, 0xA0 gives 4000
                        // and the list ends with 64 entries. The list is cleared only before the
                        // first half.
                        if (DimmerDeviceType.DALIDimmerDeviceTypeWithColorTemperature.Contains(DeviceType))//读取场景色温
                        {
                            sentByteArray = new byte[] { i, j, 0 };
                            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x19DA, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i, j, (byte)0))
                            {
                                myScene.SceneColorTemperatureList.Clear();
                                for (int k = 0; k < 32; k++)
                                {
                                    myScene.SceneColorTemperatureList.Add(sentByteArray[28 + (k * 2)] * 256 + sentByteArray[29 + (k * 2)]);
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;
                            sentByteArray = new byte[] { i, j, 1 };
                            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x19DA, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i, j, (byte)1))
                            {
                                for (int k = 0; k < 32; k++)
                                {
                                    myScene.SceneColorTemperatureList.Add(sentByteArray[28 + (k * 2)] * 256 + sentByteArray[29 + (k * 2)]);
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                                myScene.isSaveSceneColorTemperature = false;
                            }
                            else return false;
                        }
                    }
                    // The division by TotalArea can't fail on zero, because a zero count means the
                    // zone loop never runs.
                    OnProcess(30 + i * 10 / TotalArea);
                }
                sentByteArray = null;
                // Power-on restore flags come from 0xF051 as one byte per zone starting at reply
                // byte 25, replacing the list.
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF051, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    PowerOnRestoreFlag.Clear();
                    for (int k = 0; k < TotalArea; k++)
                    {
                        PowerOnRestoreFlag.Add(sentByteArray[25 + k]);
                    }
                    isSavePowerOnRestoreFlag = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                sentByteArray = null;
                // Custom restore scenes come from 0xF055 in the same one-byte-per-zone layout from
                // reply byte 25.
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF055, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CustomRestoreScene.Clear();
                    for (int k = 0; k < TotalArea; k++)
                    {
                        CustomRestoreScene.Add(sentByteArray[25 + k]);
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                    isSaveCustomRestoreScene = false;
                }
                else return false;
            }
            OnProcess(40);

            // DALI custom-scene types hold 16 sequences, or 64 for the larger list. Request 0x1314
            // gives the sequence config at reply bytes 26–29. Request 0x1310 gives intMaxValue
            // step scene IDs from byte 26, and steps are numbered from 1. The step count always
            // equals intMaxValue, not TotalStepCount.
            if (PageIndex == 0 || PageIndex == 3)
            {
                if (DimmerDeviceType.DALIDimmerWithCustomSceneDeviceTyple.Contains(DeviceType))
                {
                    byte sceneMax = 16;

                    if (DimmerDeviceType.DALIDimmerWith64CustomSceneDeviceTyple.Contains(DeviceType)) sceneMax = 64;

                    for (byte i = 1; i <= sceneMax; i++)
                    {
                        sentByteArray = new byte[1];
                        sentByteArray[0] = i;

                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1314, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                        {
                            LightSequenceClass myLightSequence = null;
                            if (myDALICustomSequence.Count > 0 && myDALICustomSequence.Where(p => p.LoopID == i).Count() > 0)
                            {
                                myLightSequence = myDALICustomSequence.Where(p => p.LoopID == i).FirstOrDefault();
                            }
                            else
                            {
                                myLightSequence = new LightSequenceClass(DeviceGuid);
                                myLightSequence.LoopID = i;
                                myDALICustomSequence.Add(myLightSequence);
                            }
                            myLightSequence.FunctionEnable = sentByteArray[26];
                            myLightSequence.StepDeley = sentByteArray[27];
                            myLightSequence.TotalStepCount = sentByteArray[28];
                            myLightSequence.RunTimes = sentByteArray[29];
                            myLightSequence.mySequenStepSetting.Clear();
                            myLightSequence.isSaveSequenConfig = false;

                            sentByteArray = new byte[1];
                            sentByteArray[0] = i;

                            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1310, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sentByteArray[0]))
                            {
                                for (int k = 0; k < intMaxValue; k++)
                                {
                                    LightSequenceClass.SequenStepSetting ss = new LightSequenceClass.SequenStepSetting();
                                    ss.SequenStepID = (byte)(k + 1);
                                    ss.StepSenceID = sentByteArray[26 + k];
                                    myLightSequence.mySequenStepSetting.Add(ss);
                                }
                                myLightSequence.isSaveSequenStepInfo = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                        OnProcess(40 + i * 10 / sceneMax);
                    }
                }
            }
            OnProcess(50);
            // The base class's own page data is read last, after the dimmer-specific groups;
            // progress jumps to 100 only when it succeeds.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            sentByteArray = null;
            return true;
        }

        /// <summary>
        /// 存储设置和通道名称。
        /// </summary>
        public override bool SaveDeviceConfig(Byte PageIndex)
        {
            byte[] sentByteArray = null;
            // Saving runs in the opposite order to reading: the base class's settings go first,
            // then the dimmer-specific groups.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            if (isHaveBroadcastChannel)//保存需要单独保存广播通道和电压模式
            {
                if (PageIndex == 0 || isSaveBroadcastChannel)
                {
                    sentByteArray = new byte[] { BroadcastChannel, VoltageType };
                    // A failed broadcast write does not stop the save; isSaveBroadcastChannel
                    // stays set, so the next save sends it again.
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x1808, SubnetID, DeviceID, false, false, true,
                       CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    { isSaveBroadcastChannel = false; CommonFunction.TimeBetwnNext(20, this); }
                }
            }
            OnProcess(2);
            foreach (LightBasic myLight in myLightDimmerList)
            {
                if (PageIndex == 0 || myLight.isSaveName)
                {
                    if (!SaveChannelReamrk(myLight)) return false;
                }
                // Progress is computed from each channel's LoopID, so it climbs from 2 toward 12
                // in integer steps.
                OnProcess(2 + 10 * myLight.LoopID / intMaxValue);
            }

            OnProcess(12);

            // Remark-only types stop after the channel names, skipping every group below as well
            // as the zone, scene, restore and sequence writes; the DALI address step further down
            // still runs.
            if (!DimmerDeviceType.DimmerJustWithChannelRemark.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveMinimum)
                {
                    if (!SaveMinimum()) return false;
                }
                OnProcess(13);

                if (PageIndex == 0 || isSaveMaxLimit)
                {
                    if (!SaveMaxLimit()) return false;
                }
                OnProcess(14);
                if (!DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                {
                    if (PageIndex == 0 || isSaveMaxLevel)
                    {
                        if (!SaveMaxLevel()) return false;
                    }
                }
                else
                {
                    if (PageIndex == 0 || isSavePowerFailureLevel)
                    {
                        if (!SaveDALIFailedLevel()) return false;
                    }
                    if (PageIndex == 0 || isSavePowerOnLevel)
                    {
                        if (!SaveDALIPowerOnLevel()) return false;
                    }
                }
                OnProcess(15);

                // Progress 16 is reported only for types with the combination-dimming limit, and
                // the same pattern holds for 19 and 20 below.
                if (DimmerDeviceType.DimmerHasCombinationDimmingLimit.Contains(DeviceType))
                {
                    if (PageIndex == 0 || isSaveMinnumWhenComDimming)
                    {
                        if (!SaveChannelMinnumWhenComDiming()) return false;
                    }
                    OnProcess(16);
                }

                if ((PageIndex == 0 || isSaveDimmingModeAndCurve) && DimmerDeviceType.DimmerModuleV2DimCurve.Contains(DeviceType))
                {
                    if (!SaveCurveAndDimmingMode()) return false;
                }
                OnProcess(17);

                if (DimmerDeviceType.DimmerMRDAHas10VSpecial.Contains(DeviceType))
                {
                    foreach (LightBasic myLight in myLightDimmerList)
                    {
                        if (PageIndex == 0 || (myLight as LightDimmer).isSave0To10VOutputTypeAndCurve)
                        {
                            // Each 0–10V channel is written with 0xE466 as [1, variant, LoopID, 2,
                            // 1, 4, profile, output type]. The variant byte reuses whatever
                            // Read0_10VWorkType decided for bRD0610E464Old.
                            sentByteArray = new byte[8];
                            sentByteArray[0] = 1; sentByteArray[1] = 0;
                            if (bRD0610E464Old) sentByteArray[1] = 1; sentByteArray[2] = (byte)myLight.LoopID;
                            sentByteArray[3] = 2; sentByteArray[4] = 1; sentByteArray[5] = 4;
                            sentByteArray[6] = (myLight as LightDimmer).DimmingProfile;
                            sentByteArray[7] = (myLight as LightDimmer).OutPutTypeFor0To10V;
                            if (HDLUDP.AddBufToSndList(ref sentByteArray, (int)0xE466, SubnetID, DeviceID, false, true, true,
                                  CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                CommonFunction.TimeBetwnNext(20, this);
                                (myLight as LightDimmer).isSave0To10VOutputTypeAndCurve = false;
                            }
                            else return false;
                        }
                        sentByteArray = null;
                    }
                }
                OnProcess(18);

                if (DimmerDeviceType.DimmerHasChannelLink.Contains(DeviceType))
                {
                    if (PageIndex == 0 || isSaveChannelLink)
                    {
                        if (!SaveChannelLink()) return false;
                    }
                    OnProcess(19);
                }
                if (DimmerDeviceType.DimmerModuleOldHighPerfoManceHasFireSetting.Contains(DeviceType))
                {
                    if (PageIndex == 0 || isSaveFireIntensity)
                    {
                        if (!SaveHighPerfoManceFire()) return false;
                    }
                    OnProcess(20);
                }

                // Curves are saved only for types that are not remark-only, because this call sits
                // inside that block.
                if(!SaveCustomCurve(PageIndex))  return false;
                OnProcess(21);

                OnProcess(30);
                // Zone table request 0x6 is [SubnetID, DeviceID, zone count, zone per channel in
                // list order]. A count of 0 is sent as 1. This write happens on every save,
                // whatever the page and dirty flags.
                sentByteArray = new byte[intMaxValue + 3];
                sentByteArray[0] = SubnetID;
                sentByteArray[1] = DeviceID;
                sentByteArray[2] = TotalArea;
                if (sentByteArray[2] == 0) sentByteArray[2] = 1;
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    sentByteArray[3 + i] = myLightDimmerList[i].ZoneID;
                }
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x6, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;

                for (int z = 0; z < myLightSceneClass.Count; z++)
                {
                    LightSceneClass myScene = myLightSceneClass[z];
                    // Scenes belonging to zones beyond the current zone count are skipped
                    // entirely.
                    if (myScene.ZoneID > TotalArea) continue;
                    if (PageIndex == 0 || myScene.isSaveName)
                    {
                        sentByteArray = new byte[22];
                        sentByteArray[0] = myScene.ZoneID;
                        sentByteArray[1] = Convert.ToByte(myScene.LoopID);
                        byte[] sceneName = CommonFunction.StringToByte(myScene.Name);
                        // The name field is a fixed 20 bytes: longer encodings are cut to 20, and
                        // shorter ones leave the rest zero.
                        if (sceneName.Length <= 20) sceneName.CopyTo(sentByteArray, 2);
                        else Array.Copy(sceneName, 0, sentByteArray, 2, 20);
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF026, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, sentByteArray[0], sentByteArray[1]))
                        {
                            myScene.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }

                        else return false;
                    }
                    // The brightness flag alone triggers this write even on a non-zero page, just
                    // as the run-time flag does.
                    if ((PageIndex == 0 || myScene.isSaveSceneRunningTime) || myScene.isSaveSceneLightBrightness)
                    {
                        sentByteArray = new byte[4 + intMaxValue];
                        if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                        {
                            sentByteArray = new byte[3 + intMaxValue];
                        }
                        sentByteArray[0] = myScene.ZoneID;
                        sentByteArray[1] = Convert.ToByte(myScene.LoopID);
                        if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
                        {
                            sentByteArray[2] = myScene.DALIRunTime;
                            int k = 0;
                            // Only channels whose zone matches the scene are packed, in list
                            // order. With channel zones [1, 2, 1, 2] and scene zone 2, the levels
                            // of positions 1 and 3 go to payload bytes 3 and 4.
                            // SceneBrightnessList is indexed by channel position.
                            var zoneIdList = myLightDimmerList.Select(p => p.ZoneID).ToList();
                            for (int x = 0; x < zoneIdList.Count; x++)
                            {
                                if (zoneIdList[x] == myScene.ZoneID)
                                {
                                    sentByteArray[3 + k] = myScene.SceneBrightnessList[x];
                                    k++;
                                }
                            }
                        }
                        else
                        {
                            // The run time is split into high and low bytes, so 300 becomes 1 and
                            // 44. A value of 65536 or more makes byte.Parse throw
                            // OverflowException.
                            sentByteArray[2] = byte.Parse((myScene.SceneRunTime / 256).ToString());
                            sentByteArray[3] = byte.Parse((myScene.SceneRunTime % 256).ToString());
                            int k = 0;
                            var zoneIdList = myLightDimmerList.Select(p => p.ZoneID).ToList();
                            for (int x = 0; x < zoneIdList.Count; x++)
                            {
                                if (zoneIdList[x] == myScene.ZoneID)
                                {
                                    sentByteArray[4 + k] = myScene.SceneBrightnessList[x];
                                    k++;
                                }
                            }
                        }
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x8, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myScene.isSaveSceneLightBrightness = false;
                            myScene.isSaveSceneRunningTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }

                    if (DimmerDeviceType.DALIDimmerDeviceTypeWithColorTemperature.Contains(DeviceType))
                    {
                        if (PageIndex == 0 || myScene.isSaveSceneColorTemperature)
                        {
                            // Each half is a 67-byte packet: [zone, scene, half, 32 big-endian
                            // values]. SceneColorTemperatureList must hold 64 entries, and a value
                            // of 65536 or more makes Convert.ToByte throw OverflowException.
                            sentByteArray = new byte[67];
                            sentByteArray[0] = myScene.ZoneID;
                            sentByteArray[1] = (byte)myScene.LoopID;
                            sentByteArray[2] = 0;
                            for (int k = 0; k < 32; k++)
                            {
                                sentByteArray[3 + (k * 2)] = Convert.ToByte(myScene.SceneColorTemperatureList[k] / 256);
                                sentByteArray[4 + (k * 2)] = Convert.ToByte(myScene.SceneColorTemperatureList[k] % 256);
                            }
                            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x19DC, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, myScene.ZoneID, (byte)myScene.LoopID, (byte)0))
                            {
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else return false;

                            sentByteArray = new byte[67];
                            sentByteArray[0] = myScene.ZoneID;
                            sentByteArray[1] = (byte)myScene.LoopID;
                            sentByteArray[2] = 1;                       
                            for (int k = 0; k < 32; k++)
                            {
                                sentByteArray[3 + (k * 2)] = Convert.ToByte(myScene.SceneColorTemperatureList[32 + k] / 256);
                                sentByteArray[4 + (k * 2)] = Convert.ToByte(myScene.SceneColorTemperatureList[32 + k] % 256);
                            }
                            if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x19DC, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, myScene.ZoneID, (byte)myScene.LoopID, (byte)1))
                            {
                                myScene.isSaveSceneColorTemperature = false;
                                // The scene's colour-temperature flag is cleared only once the
                                // second half is accepted.
                                CommonFunction.TimeBetwnNext(50, this);
                            }
                            else return false;
                        }
                    }
                    OnProcess(30 + z * 10 / myLightSceneClass.Count);
                }
                if (PageIndex == 0 || isSavePowerOnRestoreFlag)
                {
                    // One byte per zone; zones without a stored flag are sent as 0.
                    sentByteArray = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (PowerOnRestoreFlag.Count > i) sentByteArray[i] = PowerOnRestoreFlag[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF053, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSavePowerOnRestoreFlag = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }


                if (PageIndex == 0 || isSaveCustomRestoreScene)
                {
                    sentByteArray = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        // Same per-zone layout for custom restore scenes, with missing entries
                        // sent as 0 and each value cast to a byte.
                        if (CustomRestoreScene.Count > i) sentByteArray[i] = (byte)CustomRestoreScene[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF057, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        isSaveCustomRestoreScene = false;
                    }
                    else return false;
                }

                OnProcess(40);
                // Each DALI sequence is written as config first with 0x1316 [LoopID, enable, step
                // delay, total steps, run times], then steps with 0x1312 [LoopID, step scene IDs].
                // Step IDs are cast to bytes, and positions past the stored steps stay 0.
                if (DimmerDeviceType.DALIDimmerWithCustomSceneDeviceTyple.Contains(DeviceType))
                {
                    for (int i = 0; i < myDALICustomSequence.Count; i++)
                    {
                        LightSequenceClass myLightSequence = myDALICustomSequence[i];
                        if (PageIndex == 0 || myLightSequence.isSaveSequenConfig)
                        {
                            sentByteArray = new byte[5];
                            sentByteArray[0] = (byte)myLightSequence.LoopID;
                            sentByteArray[1] = myLightSequence.FunctionEnable;
                            sentByteArray[2] = myLightSequence.StepDeley;
                            sentByteArray[3] = myLightSequence.TotalStepCount;
                            sentByteArray[4] = myLightSequence.RunTimes;
                            if (!HDLUDP.AddBufToSndList(ref sentByteArray, 0x1316, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this)) return false;

                            CommonFunction.TimeBetwnNext(20, this);
                            myLightSequence.isSaveSequenConfig = false;
                        }

                        if (PageIndex == 0 || myLightSequence.isSaveSequenStepInfo)
                        {
                            sentByteArray = new byte[1 + intMaxValue];
                            sentByteArray[0] = (byte)myLightSequence.LoopID;

                            int[] myIntList = myLightSequence.mySequenStepSetting.Select(p => p.StepSenceID).ToList().ToArray();
                            for (int j = 0; j < myIntList.Length; j++)
                            {
                                sentByteArray[1 + j] = (byte)myIntList[j];
                            }

                            if (!HDLUDP.AddBufToSndList(ref sentByteArray, 0x1312, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this)) return false;
                            CommonFunction.TimeBetwnNext(20, this);
                            myLightSequence.isSaveSequenStepInfo = false;
                        }
                        OnProcess(40 + i * 10 / myDALICustomSequence.Count);
                    }
                }
            }
            OnProcess(50);
            // Sends only changed DALI addresses. Each position where the current list differs from
            // the last-known list gets 0xA020 with [old, new], and the last-known entry is then
            // updated. For example, last-known [1, 2, 3] and current [1, 5, 3] send one request
            // [2, 5] and leave last-known as [1, 5, 3].
            if (DimmerDeviceType.DALIDimmerDeviceTypeLists.Contains(DeviceType))
            {
                if (isSaveDALIAddresList && DALIAddresList.Count > 0 && DALIAddresListIni.Count > 0)
                {
                    for (int i = 0; i < DALIAddresListIni.Count; i++)
                    {
                        // Positions that exist only in the last-known list are skipped, since
                        // there is no new value for them.
                        if (DALIAddresList.Count <= i || DALIAddresList[i] == DALIAddresListIni[i]) continue;
                        byte src = (byte)DALIAddresListIni[i];
                        byte dtr = (byte)DALIAddresList[i];
                        sentByteArray = new byte[2] { src, dtr };
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xA020, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            DALIAddresListIni[i] = DALIAddresList[i];
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    isSaveDALIAddresList = false;
                }
            }
            // Reached only when every write succeeded; any earlier false return leaves
            // isDeviceInfoChanged as it was.
            isDeviceInfoChanged = false;
            OnProcess(100);
            sentByteArray = null;
            return true;
        }

        /// <summary>
        /// Starts a DALI upload to the ballasts and waits for its completion message. It sends
        /// 0x1448 with two zero bytes, then polls receiveQueueForDALI. Success is a message from
        /// this subnet and device with command bytes 0x14, 0x49 at 21–22 and zeros at 25–26.
        /// Returns false if the send fails or no such message arrives before the Compare limit of
        /// 900000.
        /// </summary>
        public bool UploadDALIInfoToBallast()
        {
            byte[] sendArray = new byte[2];
            if (UDPReceive.receiveQueueForDALI.Count > 0)
            {
                // Old queued messages from this device, matched on source bytes 17 and 18, are
                // purged first so a stale completion can't end the wait early.
                if (UDPReceive.receiveQueueForDALI.Where(p => p.BytesData[17] == SubnetID && p.BytesData[18] == DeviceID).Count() > 0)
                {
                    var temp = UDPReceive.receiveQueueForDALI.Where(p => p.BytesData[17] == SubnetID && p.BytesData[18] == DeviceID).ToList();
                    // Taking the count once means each original entry is dequeued exactly once;
                    // others are re-enqueued in their original order and are not visited twice.
                    int queueCount = UDPReceive.receiveQueueForDALI.Count;
                    for (int i = 0; i < queueCount; i++)
                    {
                        var item = UDPReceive.receiveQueueForDALI.Dequeue();
                        if (!temp.Contains(item)) UDPReceive.receiveQueueForDALI.Enqueue(item);
                    }
                }
            }
            if (HDLUDP.AddBufToSndList(ref sendArray, 0x1448, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            OnProcess(51);
            DateTime dtStart = DateTime.Now; DateTime dtEnd = DateTime.Now;

            while (CommonFunction.Compare(dtEnd, dtStart) < 900000)
            {
                dtEnd = DateTime.Now;
                if (UDPReceive.receiveQueueForDALI.Count > 0)
                {
                    // Every dequeued message is consumed, including messages from other devices
                    // that do not match.
                    sendArray = UDPReceive.receiveQueueForDALI.Dequeue().BytesData;
                    if (sendArray[17] == SubnetID && sendArray[18] == DeviceID && sendArray[21] == 0x14 && sendArray[22] == 0x49 && sendArray[25] == 0x00 && sendArray[26] == 0x00)
                    {
                        return true;
                    }
                }
                // Integer division keeps progress at 51 until byte 26 of the last buffer reaches
                // 100 or more, which gives 52. Before any message arrives, that buffer is the one
                // left by the send call.
                OnProcess(51 + sendArray[26] / 100);
            }
            return false;
        }
        #endregion
        #region 调光器相关配置2018/06
        /// <summary>
        /// Current DALI addresses by position, next to the last-known addresses in
        /// DALIAddresListIni. SaveDeviceConfig sends the positions where they differ and copies
        /// accepted values back into the last-known list.
        /// </summary>
        public ObservableCollection<byte> DALIAddresList=new ObservableCollection<byte>();
        public ObservableCollection<byte> DALIAddresListIni = new ObservableCollection<byte>();
        #endregion

        public PanelAC.SensorInfo myMxiExtendDeviceRcuInfo = new PanelAC.SensorInfo();
    }
}
