/*
 * Reads and writes the configuration of a multi-sensor device through HDLUDP.AddBufToSndList
 * requests. Results are kept in inherited sensor fields, the logic list, four security channels,
 * two relays and 200 IR code slots. ReadDeviceConfig first calls the base read, then handles page
 * 1 (sensor options), 2 (logic blocks), 3 (security channels and relays) and 4 (IR codes), or all
 * of them for page 0, copying fields out of each reply and returning false on most failed
 * requests. SaveDeviceConfig works the other way: it sends every section on page 0, otherwise only
 * items whose save flags are set, and clears each flag after a good reply. The shared
 * isReadDefaultConfig flag, set only around ReadSensor12In1DefaulConfig, makes a read replace many
 * device values with fixed defaults. Property changes of relays added to myRelayInfo are re-raised
 * on this object with a myRelayInfo_ prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DeviceCommon
{
    /// <summary>
    /// 2015.2.3 for LoopID Control total 12 loop include relay
    /// </summary>
    [Serializable]
    public class Sensor_12In1 : SensorBasic
    {
        /// <summary>
        /// Private but marked JsonProperty, so it is serialized. It holds the fixed text
        /// Sensor_12In1, is exposed read-only by Sensor_12In1JsonMark and is never changed in this
        /// class.
        /// </summary>
        [JsonProperty]
        private string _Sensor_12In1JsonMark = "Sensor_12In1";
        /// <summary>
        /// Need Add-on Feature:For the 12in1 LED indicator
        /// </summary>
        [JsonProperty]
        public bool isHasLEDWorkState = true;

        /// <summary>
        /// The relay about sensor 2013.12.20 use for save LED ON OFF status
        /// </summary>
        public ObservableCollection<Sensor12Ini1RelayInfo> myRelayInfo = new ObservableCollection<Sensor12Ini1RelayInfo>();

        /// <summary>
        /// One relay channel, extending LightRelay with on/off runtimes, a work mode and its own
        /// save flag. ReadDeviceConfig fills two of these (loops 1 and 2) from device replies, and
        /// SaveDeviceConfig writes them back on a full save or when their flags are set.
        /// </summary>
        public class Sensor12Ini1RelayInfo : LightRelay
        {
            #region JsonProperty
            /// <summary>
            /// Private but marked JsonProperty, so it is written whenever the relay is serialized,
            /// including by Clone. It holds the fixed text Sensor12Ini1RelayInfo.
            /// </summary>
            [JsonProperty]
            private string _Sensor12Ini1RelayInfoJsonMask = "Sensor12Ini1RelayInfo";
            #endregion

            #region Construction
            /// <summary>
            /// The parameterless constructor lets JsonConvert build the copy in Clone. The Guid
            /// overload, which ReadDeviceConfig calls with the device Guid, passes the value on to
            /// LightRelay.
            /// </summary>
            public Sensor12Ini1RelayInfo() { }
            public Sensor12Ini1RelayInfo(Guid guid) : base(guid) { }
            #endregion

            #region Private Field
            /// <summary>
            /// Backing values for the setters below. A read fills the runtimes from two-byte
            /// big-endian reply fields, so they range from 0 to 65535. SaveDeviceConfig raises any
            /// runtime of 0 or below to 1 before sending.
            /// </summary>
            private int _ONRuntime;
            private int _OFFRuntime;
            private byte _WorkMode;
            /// <summary>
            /// Save flag for the runtime/mode packet. ReadDeviceConfig clears it after filling the
            /// fields; SaveDeviceConfig sends that packet on a non-full save only when it is set,
            /// and clears it after a good reply.
            /// </summary>
            [JsonProperty]
            private bool _isSaveSensor12Ini1RelayInfo = false;
            #endregion

            #region Public Property
            public string Sensor12Ini1RelayInfoJsonMask
            {
                get { return _Sensor12Ini1RelayInfoJsonMask; }
            }
            /// <summary>
            /// ONRuntime, OFFRuntime and WorkMode all pass the same name, RelayInfo, to
            /// NotifyPropertyChanged, so the name alone does not tell which of the three changed.
            /// </summary>
            public int ONRuntime
            {
                get { return _ONRuntime; }
                set
                {
                    _ONRuntime = value;
                    NotifyPropertyChanged(_ONRuntime, "RelayInfo");
                }
            }
            public int OFFRuntime
            {
                get { return _OFFRuntime; }
                set
                {
                    _OFFRuntime = value;
                    NotifyPropertyChanged(_OFFRuntime, "RelayInfo");
                }
            }
            public byte WorkMode
            {
                get { return _WorkMode; }
                set
                {
                    _WorkMode = value;
                    NotifyPropertyChanged(_WorkMode, "RelayInfo");
                }
            }
            public bool isSaveSensor12Ini1RelayInfo
            {
                get { return _isSaveSensor12Ini1RelayInfo; }
                set
                {
                    _isSaveSensor12Ini1RelayInfo = value;
                    // Unlike the three setters above, this one reports its change with an empty
                    // property name.
                    NotifyPropertyChanged(_isSaveSensor12Ini1RelayInfo, "");
                }
            }
            #endregion

            /// <summary>
            /// Makes a copy by serializing this relay with JsonConvert and deserializing the text
            /// into a new Sensor12Ini1RelayInfo. The copy holds only what the serializer writes and
            /// reads back with default settings.
            /// </summary>
            public Sensor12Ini1RelayInfo Clone()
            {
                var json = JsonConvert.SerializeObject(this);
                Sensor12Ini1RelayInfo newSensor12Ini1RelayInfo = JsonConvert.DeserializeObject<Sensor12Ini1RelayInfo>(json);

                return newSensor12Ini1RelayInfo;
            }
        }

        /// <summary>
        /// The handler is hooked before any relay is added. ReadDeviceConfig adds relays to
        /// myRelayInfo before setting their values, and the hook must already be in place for those
        /// changes to be forwarded.
        /// </summary>
        public Sensor_12In1()
        {
            /// Add event will run when changed
            myRelayInfo.CollectionChanged += MyRelayInfo_CollectionChanged;
        }

        #region CollectionChanged
        /// <summary>
        /// Acts only on the Add action: each new relay in NewItems gets
        /// Sensor_12In1_PropertyChanged attached. Nothing is detached on Remove, and Replace or
        /// Reset attach nothing, so a relay is tracked only if it enters the collection through an
        /// add.
        /// </summary>
        private void MyRelayInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object par in e.NewItems)
                {
                    // Null entries in NewItems are skipped.
                    if (par != null && par is Sensor12Ini1RelayInfo)
                    {
                        (par as Sensor12Ini1RelayInfo).PropertyChanged += Sensor_12In1_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a relay's change on this device, passing the relay and its value unchanged and
        /// prefixing the property name. For example, a relay reporting RelayInfo becomes
        /// myRelayInfo_RelayInfo, and the save flag's empty name becomes myRelayInfo_.
        /// </summary>
        private void Sensor_12In1_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myRelayInfo_" + propertyname);
        }
        #endregion

        #region Public Property
        public string Sensor_12In1JsonMark
        {
            get { return _Sensor_12In1JsonMark; }
        }
        #endregion

        /// <summary>
        /// Reads every page (PageIndex 0) with isReadDefaultConfig set. While the flag is set, the
        /// read replaces the indicator flags, sensor enables, sensitivities, constant-lux settings,
        /// logic limits, target types and relay runtimes with the fixed defaults in
        /// ReadDeviceConfig. The bool result is discarded and any exception only goes to debug
        /// output. Because the catch sits inside, the flag is reset in both cases, so later reads
        /// use device values again.
        /// </summary>
        public void ReadSensor12In1DefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex) { System.Diagnostics.Debug.WriteLine(ex.ToString()); }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// Reads one page of settings, or all of them when PageIndex is 0. After each successful
        /// request, fields are taken from fixed reply offsets in bufSend. Two-byte values are
        /// big-endian: 0x07 then 0xD0 gives 7*256+208 = 2000. Most failed requests return false at
        /// once and leave the fields already set as they are. OnProcess reports progress from 1 to
        /// 100 along the way.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // bufSend is passed by ref. It carries the request payload in (null where there is
            // none) and holds the reply afterwards, which is why fields are read from it right
            // after each successful call.
            byte[] bufSend = null;
            // Pause in milliseconds passed to CommonFunction.TimeBetwnNext after each successful
            // reply. The save path uses 20.
            int tmpDelay = 10;

            // The base class reads its shared settings first. If that fails, nothing in this class
            // is requested.
            if (!base.ReadDeviceConfig(PageIndex))
                return false;

            OnProcess(1);
            /// 0 sensor indicator 
            if (PageIndex == 0 || PageIndex == 1)
            {
                #region SensorIndicatorEnable
                //上海项目 增加 传感器指示灯设置协议
                if (HDLUDP.AddBufToSndList(ref bufSend, 0xDB3E, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // The IR and UL indicator flags are reply bytes 27 and 28. On a default read
                    // both are then forced to 1, but the request is still made, so a failure still
                    // returns false.
                    IRSensorIndicatorEnable = bufSend[27];
                    ULSensorIndicatorEnable = bufSend[28];
                    if (isReadDefaultConfig)
                    {
                        IRSensorIndicatorEnable = 1;
                        ULSensorIndicatorEnable = 1;
                    }
                    // Clearing the save flag means that, right after a read, a non-full save skips
                    // the indicator packet until the value is edited again.
                    isSensorIndicator = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else
                {
                    return false;
                }
                #endregion

                OnProcess(2);
                #region SensorEnable
                bufSend = null;
                // The nine enable bytes come from reply bytes 26 to 34, in the same order that
                // SaveDeviceConfig writes them with 0x1660, so the two layouts must change
                // together. On a default read all nine are set to 1.
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x165E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    /// use for temporary save
                    TemperatureSensorEnable = bufSend[26];
                    LuxSensorEnable = bufSend[27];
                    IRSensorEnable = bufSend[28];
                    ULSensorEnable = bufSend[29];
                    DryContact1SensorEnable = bufSend[30];
                    DryContact2SensorEnable = bufSend[31];
                    UV1SensorEnable = bufSend[32];
                    UV2SensorEnable = bufSend[33];
                    LogicSensorEnable = bufSend[34];
                    if (isReadDefaultConfig)
                    {
                        TemperatureSensorEnable = 1;
                        LuxSensorEnable = 1;
                        IRSensorEnable = 1;
                        ULSensorEnable = 1;
                        DryContact1SensorEnable = 1;
                        DryContact2SensorEnable = 1;
                        UV1SensorEnable = 1;
                        UV2SensorEnable = 1;
                        LogicSensorEnable = 1;
                    }

                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion

                OnProcess(3);
                #region SensorCompensationAndSensitivity
                /// Temperature and Lux compensation
                bufSend = null;
                // Temperature and lux compensation, reply bytes 26 and 27, have no save flag of
                // their own and no default. The sensitivity reply below clears the shared
                // isSaveSensorCompensationOrSensitivity, matching the save path, which sends both
                // packets under that one flag.
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1641, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    TemperatureCompensation = bufSend[26];
                    LuxCompensation = bufSend[27];

                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;

                bufSend = null;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x166E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    IRSensitivity = bufSend[26];
                    ULSensitivity = bufSend[27];
                    if (isReadDefaultConfig)
                    {
                        // The default sensitivity of 8 is applied only on a default read, after
                        // the device values were read.
                        IRSensitivity = 8;
                        ULSensitivity = 8;
                    }
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion

                #region ConstantLux
                bufSend = null;
                // This request passes false where most others pass the wireless device-type check.
                // The lux target, KP and KI are two-byte values at bytes 27-28, 29-30 and 31-32;
                // cycle and low limit are single bytes. On a default read, all of them except the
                // low limit are replaced.
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x16A9, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    ConstantLuxEnable = bufSend[26];
                    ConstantLuxValue = bufSend[27] * 256 + bufSend[28];
                    ConstantLuxKP = bufSend[29] * 256 + bufSend[30];
                    ConstantLuxKI = bufSend[31] * 256 + bufSend[32];
                    ConstantLuxCycle = bufSend[33];
                    ConstantLuxLowLimit = bufSend[34];
                    if (isReadDefaultConfig)
                    {
                        ConstantLuxEnable = 1;
                        ConstantLuxValue = 2000;
                        ConstantLuxKP = 1;
                        ConstantLuxKI = 1;
                        ConstantLuxCycle = 1;
                    }
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                    isSaveConstantLux = false;
                }
                else return false;
                #endregion

                OnProcess(4);
                #region Simulator
                bufSend = null;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1662, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // The four per-sensor simulate flags are taken from the reply only when
                    // SimulateStatus is 1; any other status sets them to 0. The simulated values
                    // in bytes 31 to 35 are read in both cases. LuxSimulateValue takes two bytes,
                    // so 0x01 0x2C gives 300.
                    SimulateStatus = bufSend[26];
                    if (SimulateStatus == 1)
                    {
                        TemperatureSimulateEnable = bufSend[27];
                        LuxSimulateEnable = bufSend[28];
                        IRSimulateEnable = bufSend[29];
                        ULSimulateEnable = bufSend[30];
                    }
                    else
                    {
                        TemperatureSimulateEnable = 0;
                        LuxSimulateEnable = 0;
                        IRSimulateEnable = 0;
                        ULSimulateEnable = 0;
                    }

                    TemperatureSimulateValue = bufSend[31];
                    LuxSimulateValue = bufSend[32] * 256 + bufSend[33];
                    IRSimulateValue = bufSend[34];
                    ULSimulateValue = bufSend[35];
                    isSaveSimulate = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            // Progress jumps to 10 even when the sensor page was skipped. Logic progress then runs
            // 11 upward, one step per logic block.
            OnProcess(10);
            /// 2 Logic setting
            if (PageIndex == 0 || PageIndex == 2)
            {
                #region LogicEnable
                bufSend = null;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x165A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // tmp1 gets MaxLogicCount function-enable bytes from reply offset 26. tmp2
                    // stays all zero unless the power-on recovery request below succeeds. That
                    // request's failure does not end the read, so the blocks then get
                    // PowerONRecovery 0, or 1 on a default read.
                    var tmp1 = new byte[MaxLogicCount];
                    var tmp2 = new byte[MaxLogicCount];

                    Array.Copy(bufSend, 26, tmp1, 0, tmp1.Length);
                    isSaveLogicEnable = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                    /// Logic Power ON Recovery Order
                    bufSend = null;
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x169E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // Recovery bytes start at offset 26, one per logic block. Byte 50 holds
                        // the sensor power-on delay, which SaveDeviceConfig sends as the last byte
                        // after the recovery bytes.
                        Array.Copy(bufSend, 26, tmp2, 0, MaxLogicCount);
                        SensorPowerOnDelay = bufSend[50];
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }

                    // Logic blocks are matched by LoopID 1 to MaxLogicCount. An existing
                    // SensorLogic is updated in place. A new one is appended to mySensorLogicList
                    // only at the end of its iteration, so a failed request partway through leaves
                    // a new block out of the list.
                    for (byte i = 1; i <= MaxLogicCount; i++)
                    {
                        SensorLogic tmpLogic = null;
                        bool isNewOBJ = true;
                        if (mySensorLogicList.Where(p => p.LoopID == i).Count() > 0)
                        {
                            tmpLogic = mySensorLogicList.Where(p => p.LoopID == i).FirstOrDefault();
                            isNewOBJ = false;
                        }
                        else
                        {
                            tmpLogic = new SensorLogic(this.DeviceGuid);
                            tmpLogic.LoopID = i;
                        }

                        #region LogicName
                        // The arrays are indexed with i - 1 because logic numbers count from 1.
                        tmpLogic.FunctionEnable = tmp1[i - 1];
                        tmpLogic.PowerONRecovery = tmp2[i - 1];
                        if (isReadDefaultConfig)
                            tmpLogic.PowerONRecovery = 0x01;

                        // The one-byte payload names the logic block. The trailing arguments
                        // repeat the same number, as in every per-item request in this method.
                        bufSend = new byte[1] { i };
                        if (HDLUDP.AddBufToSndList(ref bufSend, 0x1648, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                        {
                            // The name is the 20 bytes from reply offset 27, turned into text by
                            // CommonFunction.Byte2String.
                            var tmpName = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                tmpName[j] = bufSend[27 + j];
                            }
                            tmpLogic.Name = CommonFunction.Byte2String(tmpName);
                            tmpLogic.isSaveName = false;
                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;
                        #endregion

                        // Full settings, UV states and targets are read only for enabled blocks,
                        // or for every block on a full read. A disabled block read through page 2
                        // alone is instead reset locally to fixed values in the else branch.
                        if (tmpLogic.FunctionEnable == 1 || PageIndex == 0)
                        {
                            #region Logic setting
                            bufSend = new byte[1] { i };
                            if (HDLUDP.AddBufToSndList(ref bufSend, 0x1650, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                            {
                                tmpLogic.LogicRelation = bufSend[27];
                                tmpLogic.LogicConditionEnable = bufSend[28] * 256 + bufSend[29];
                                tmpLogic.TureDelayTime = bufSend[30] * 256 + bufSend[31];
                                tmpLogic.TemperatureLowLimit = bufSend[32];
                                tmpLogic.TemperatureHighLimit = bufSend[33];
                                tmpLogic.LuxLowLimit = bufSend[34] * 256 + bufSend[35];
                                tmpLogic.LuxHighLimit = bufSend[36] * 256 + bufSend[37];
                                tmpLogic.IRSesnroCondition = bufSend[38];
                                tmpLogic.ULSesnroCondition = bufSend[39];
                                tmpLogic.DryContact1SesnroCondition = bufSend[40];
                                tmpLogic.DryContact2SesnroCondition = bufSend[41];
                                tmpLogic.myLogicUVInfo1.ID = bufSend[42];
                                // UV IDs must lie in 201 to 248; a reply outside that range is
                                // replaced with 201 for the first and 202 for the second. If both
                                // end up equal, the second moves one above the first, or to 247
                                // when the first is 248. So two replies of 0 become 201 and 202,
                                // and two of 248 become 248 and 247.
                                if (tmpLogic.myLogicUVInfo1.ID < 201 || tmpLogic.myLogicUVInfo1.ID > 248)
                                    tmpLogic.myLogicUVInfo1.ID = 201;
                                tmpLogic.myLogicUVInfo1.Condition = bufSend[43];
                                tmpLogic.myLogicUVInfo2.ID = bufSend[44];
                                if (tmpLogic.myLogicUVInfo2.ID < 201 || tmpLogic.myLogicUVInfo2.ID > 248)
                                    tmpLogic.myLogicUVInfo2.ID = 202;
                                if (tmpLogic.myLogicUVInfo2.ID == tmpLogic.myLogicUVInfo1.ID)
                                {
                                    if (tmpLogic.myLogicUVInfo1.ID <= 247)
                                        tmpLogic.myLogicUVInfo2.ID = Convert.ToByte(tmpLogic.myLogicUVInfo1.ID + 1);
                                    else
                                        tmpLogic.myLogicUVInfo2.ID = 247;
                                }
                                tmpLogic.myLogicUVInfo2.Condition = bufSend[45];
                                tmpLogic.FalseDelayTime = bufSend[46] * 256 + bufSend[47];
                                tmpLogic.LogicConditionNumber = bufSend[48];
                                tmpLogic.LogicConditionStatus = bufSend[49];
                                // A default read sets both temperature limits to 40, both lux
                                // limits to 2000 and the condition number to 1, the same values
                                // the disabled-block branch uses.
                                if (isReadDefaultConfig)
                                {
                                    tmpLogic.TemperatureLowLimit = 40;
                                    tmpLogic.TemperatureHighLimit = 40;
                                    tmpLogic.LuxLowLimit = 2000;
                                    tmpLogic.LuxHighLimit = 2000;
                                    tmpLogic.LogicConditionNumber = 0x01;
                                }

                                tmpLogic.isSaveLogicLogicConfig = false;
                                CommonFunction.TimeBetwnNext(tmpDelay, this);
                            }
                            else return false;

                            // For each UV ID, ReadLogicUVRemark from the base class runs first,
                            // and its failure ends the read. Then 0xE018 reads that UV's current
                            // status from reply byte 26 into the matching myUVRemark entry. If no
                            // entry has that UVID, the reply is read but not kept.
                            if (!ReadLogicUVRemark(tmpLogic.myLogicUVInfo1.ID, true))
                                return false;
                            bufSend = new byte[1] { tmpLogic.myLogicUVInfo1.ID };
                            if (HDLUDP.AddBufToSndList(ref bufSend, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tmpLogic.myLogicUVInfo1.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == tmpLogic.myLogicUVInfo1.ID).Count() > 0)
                                {
                                    var tmpUVRemark = myUVRemark.Where(p => p.UVID == tmpLogic.myLogicUVInfo1.ID).FirstOrDefault();
                                    tmpUVRemark.CurrentStatus = bufSend[26];
                                }
                                CommonFunction.TimeBetwnNext(tmpDelay, this);
                            }
                            else return false;


                            if (!ReadLogicUVRemark(tmpLogic.myLogicUVInfo2.ID, true))
                                return false;
                            bufSend = new byte[1] { tmpLogic.myLogicUVInfo2.ID };
                            if (HDLUDP.AddBufToSndList(ref bufSend, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tmpLogic.myLogicUVInfo2.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == tmpLogic.myLogicUVInfo2.ID).Count() > 0)
                                {
                                    var tmpUVRemark = myUVRemark.Where(p => p.UVID == tmpLogic.myLogicUVInfo2.ID).FirstOrDefault();
                                    tmpUVRemark.CurrentStatus = bufSend[26];
                                }
                                CommonFunction.TimeBetwnNext(tmpDelay, this);
                            }
                            else return false;

                            // Targets are rebuilt from scratch: the list is cleared and
                            // MaxTargetCount requests follow, each naming logic i and target j.
                            // The true list uses logic numbers 1 to MaxLogicCount and the false
                            // list below uses i + MaxLogicCount. SaveDeviceConfig writes them back
                            // with the same numbering.
                            tmpLogic.TrueTarget.Clear();
                            for (byte j = 0x01; j <= MaxTargetCount; j++)
                            {
                                bufSend = new byte[2] { i, j };
                                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1654, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bufSend[0], bufSend[1]))
                                {
                                    ControlTargets tmpTrueTarget = new ControlTargets(this.DeviceGuid, tmpLogic.FunctionGuid);
                                    tmpTrueTarget.ID = j;
                                    tmpTrueTarget.isNeedChangeType = true;
                                    // The type is converted from the device value by
                                    // ChangeTypeAsPanelType, and isNeedChangeType is set so the
                                    // save path converts it back with GetValueAfterChangeType. A
                                    // default read stores type 0, which a full save then skips.
                                    if (isReadDefaultConfig)
                                        tmpTrueTarget.Type = 0;
                                    else
                                        tmpTrueTarget.Type = ControlTargets.ChangeTypeAsPanelType(bufSend[28]);
                                    // Subnet ID and device ID from bytes 29 and 30 go through
                                    // SetSubnetIDAndDeviceID together with this device. The four
                                    // parameters follow in bytes 31 to 34.
                                    tmpTrueTarget.SetSubnetIDAndDeviceID(bufSend[29], bufSend[30], this);
                                    tmpTrueTarget.Param1 = bufSend[31];
                                    tmpTrueTarget.Param2 = bufSend[32];
                                    tmpTrueTarget.Param3 = bufSend[33];
                                    tmpTrueTarget.Param4 = bufSend[34];

                                    tmpTrueTarget.isSaveTargets = false;
                                    tmpLogic.TrueTarget.Add(tmpTrueTarget);
                                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                                }
                                else return false;
                            }
                            tmpLogic.FalseTarget.Clear();
                            for (byte j = 0x01; j <= MaxTargetCount; j++)
                            {
                                bufSend = new byte[2] { (byte)(i + MaxLogicCount), j };
                                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1654, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bufSend[0], bufSend[1]))
                                {
                                    ControlTargets tmpFalseTarget = new ControlTargets(this.DeviceGuid, tmpLogic.FunctionGuid);
                                    tmpFalseTarget.ID = j;
                                    tmpFalseTarget.isNeedChangeType = true;
                                    if (isReadDefaultConfig)
                                        tmpFalseTarget.Type = 0;
                                    else
                                        tmpFalseTarget.Type = ControlTargets.ChangeTypeAsPanelType(bufSend[28]);
                                    tmpFalseTarget.SetSubnetIDAndDeviceID(bufSend[29], bufSend[30], this);
                                    tmpFalseTarget.Param1 = bufSend[31];
                                    tmpFalseTarget.Param2 = bufSend[32];
                                    tmpFalseTarget.Param3 = bufSend[33];
                                    tmpFalseTarget.Param4 = bufSend[34];

                                    tmpFalseTarget.isSaveTargets = false;
                                    tmpLogic.FalseTarget.Add(tmpFalseTarget);
                                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                                }
                                else return false;
                            }
                            #endregion
                        }
                        else
                        {
                            // A disabled block on a page-2 read loses its targets and gets fixed
                            // relation, limits, condition number and UV IDs without any request to
                            // the device.
                            tmpLogic.TrueTarget.Clear();
                            tmpLogic.FalseTarget.Clear();

                            tmpLogic.LogicRelation = 0;
                            tmpLogic.TemperatureLowLimit = 40;
                            tmpLogic.TemperatureHighLimit = 40;
                            tmpLogic.LuxLowLimit = 2000;
                            tmpLogic.LuxHighLimit = 2000;
                            tmpLogic.LogicConditionNumber = 0x01;
                            tmpLogic.myLogicUVInfo1.ID = 201;
                            tmpLogic.myLogicUVInfo2.ID = 202;
                        }

                        if (isNewOBJ)
                            mySensorLogicList.Add(tmpLogic);

                        // Progress after logic block i is 10 + i.
                        OnProcess(10 + i);
                    }
                }
                else return false;
                #endregion
            }

            OnProcess(35);
            /// 3 Security setting
            if (PageIndex == 0 || PageIndex == 3)
            {
                // The four security channels are rebuilt on each read. Because the list is cleared
                // first, a failure partway leaves only the channels read so far.
                mySensorSecuritySetting.Clear();
                for (byte i = 1; i <= 4; i++)
                {
                    bufSend = new byte[1] { i };
                    PanelAC.SensorInfo tmpSensorRemark = new PanelAC.SensorInfo(ProjectGuid);
                    tmpSensorRemark.ID = i;
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1666, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                    {
                        var tmpRemark = new byte[20];
                        Array.Copy(bufSend, 27, tmpRemark, 0, tmpRemark.Length);
                        tmpSensorRemark.Remark = CommonFunction.Byte2String(tmpRemark);
                        tmpSensorRemark.isSaveRemark = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;

                    bufSend = new byte[2] { i, 0 };
                    // The payload is the channel ID followed by 0. Enable, subnet ID, device ID
                    // and channel are reply bytes 27 to 30, and SetSubnetIDAndDeviceIDManual
                    // stores the ID pair.
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x166A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                    {
                        tmpSensorRemark.Enable = bufSend[27];
                        byte backSubnetID = bufSend[28];
                        byte backDeviceID = bufSend[29];
                        tmpSensorRemark.ChannelID = bufSend[30];

                        tmpSensorRemark.SetSubnetIDAndDeviceIDManual(backSubnetID, backDeviceID);
                        tmpSensorRemark.isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;

                    mySensorSecuritySetting.Add(tmpSensorRemark);
                    OnProcess(35 + i);
                }

                /// Read the Relay info
                for (byte i = 0x01; i <= 2; i++)
                {
                    // Two relays, loops 1 and 2, are found by LoopID or created. A missing relay
                    // is added to myRelayInfo before its fields are filled, so CollectionChanged
                    // has already hooked its PropertyChanged and every value set below is
                    // forwarded with the myRelayInfo_ prefix.
                    Sensor12Ini1RelayInfo tmpRelayInfo = null;
                    if (myRelayInfo.Count > 0 && myRelayInfo.Where(p => p.LoopID == i).Count() > 0)
                    {
                        tmpRelayInfo = myRelayInfo.Where(p => p.LoopID == i).FirstOrDefault();
                    }
                    else
                    {
                        tmpRelayInfo = new Sensor12Ini1RelayInfo(DeviceGuid);
                        tmpRelayInfo.LoopID = i;
                        myRelayInfo.Add(tmpRelayInfo);
                    }

                    #region Name
                    /// Remarks about relays
                    bufSend = new byte[1] { i };
                    // Relay requests pass false where most others pass the wireless device-type
                    // check. The relay name is 20 bytes from reply offset 27.
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1682, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, i))
                    {
                        var tmpRemark = new byte[20];
                        for (int j = 0; j < 20; j++)
                        {
                            tmpRemark[j] = bufSend[27 + j];
                        }
                        tmpRelayInfo.Name = CommonFunction.Byte2String(tmpRemark);
                        tmpRelayInfo.isSaveName = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion

                    #region RelayInfo
                    /// Relays Information
                    bufSend = new byte[1] { i };
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x167E, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, i))
                    {
                        // Work mode, on delay and protect delay are bytes 27 to 29. The two
                        // runtimes are big-endian pairs at 30-31 and 32-33, so 0x00 0x3C gives 60.
                        // A default read sets both runtimes to 1.
                        tmpRelayInfo.WorkMode = bufSend[27];
                        tmpRelayInfo.OnDelay = bufSend[28];
                        tmpRelayInfo.ProtectDelay = bufSend[29];
                        tmpRelayInfo.ONRuntime = bufSend[30] * 256 + bufSend[31];
                        tmpRelayInfo.OFFRuntime = bufSend[32] * 256 + bufSend[33];
                        if (isReadDefaultConfig)
                        {
                            tmpRelayInfo.ONRuntime = 0x01;
                            tmpRelayInfo.OFFRuntime = 0x01;
                        }

                        tmpRelayInfo.isSaveSensor12Ini1RelayInfo = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion
                }

                #region LEDStatus
                // The LED request has no payload. Brightness for relay index k is reply byte 26 +
                // k, so the two relays use bytes 26 and 27. A failed reply is ignored here and the
                // read continues.
                bufSend = null;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x0033, SubnetID, DeviceID, false, false, true, false, DeviceIP, this))
                {
                    for (int i = 0; i < myRelayInfo.Count; i++)
                    {
                        myRelayInfo[i].CurrentBrightness = bufSend[26 + i];
                    }
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                #endregion
            }

            /// 4 Infrared setting
            if (PageIndex == 0 || PageIndex == 4)
            {
                #region Flash Space
                // Flash use is the ratio of used (bytes 27-28) to total (bytes 25-26); used 256 of
                // 1024 gives 0.25. The division is done in double, so a total of zero yields
                // infinity or NaN instead of an exception.
                bufSend = null;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1696, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CurrentUseSpace = (double)(bufSend[27] * 256 + bufSend[28]) / (double)(bufSend[25] * 256 + bufSend[26]);
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion

                #region IRCode Read
                /// 新建全部数据
                for (int i = 1; i <= 200; i++)
                {
                    // Keeps one IRCode for each LoopID from 1 to 200, adding an empty disabled
                    // slot for any that is missing; existing slots are left as they are. Device
                    // code numbers are LoopID - 1, so LoopID 1 is device code 0.
                    if (IRCodes.Where(p => p.LoopID == i).Count() <= 0)
                    {
                        var NewIRCode = new IRCode(this.DeviceGuid);
                        NewIRCode.IRLength = 0;
                        NewIRCode.LoopID = i;
                        NewIRCode.Codes = "";
                        NewIRCode.Name = "";
                        NewIRCode.FunctionEnable = 0;
                        NewIRCode.isDeleteCodes = false;
                        IRCodes.Add(NewIRCode);
                    }
                }

                // The stored IR code numbers are listed in pages of up to 11. channelNumber is the
                // page count, Number is the size of a short last page (0 when there is none), and
                // channelID is where each page starts.
                int channelNumber = 0;
                byte MaxIRNumber, channelID, Number;
                Number = 0;
                MaxIRNumber = 0;
                channelID = 0;
                /// 获取有多少已保存红外码 以及当前channelID
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x168A,
                    SubnetID,
                    DeviceID, false, true, true, false, DeviceIP, this))
                {
                    // Byte 26 gives how many codes are stored and byte 27 the channel to start
                    // listing from.
                    MaxIRNumber = bufSend[26];
                    channelID = bufSend[27];
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;

                // For MaxIRNumber 25, 25 / 11 = 2 with remainder 3, giving three requests with the
                // last asking for 3. For 22 the remainder is 0, Number stays 0 and both requests
                // ask for 11. A count of 1 to 11 needs one request, and 0 needs none.
                if (MaxIRNumber > 11)
                {
                    channelNumber = MaxIRNumber / 11;
                    if (MaxIRNumber % 11 != 0)
                    {
                        channelNumber += 1;
                        Number = Convert.ToByte(MaxIRNumber % 11);
                    }
                }
                else if (MaxIRNumber > 0 && MaxIRNumber <= 11)
                    channelNumber = 1;

                List<byte> lstReadedIRCodes = new List<byte>();
                /// 读取记忆通道号
                for (int i = 0; i < channelNumber; i++)
                {
                    /// 获取通道内容
                    bufSend = new byte[2];
                    // Each request names the start channel and how many entries to return. The
                    // reply's byte 40 becomes the start channel for the next request, chaining the
                    // pages together.
                    bufSend[0] = channelID;
                    bufSend[1] = 11;
                    if (i == channelNumber - 1 && Number != 0)
                    {
                        bufSend[1] = Number;
                    }

                    // Kept before the call because bufSend is replaced by the reply.
                    var pageMaxNumber = bufSend[1];
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x168C,
                    SubnetID,
                    DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        channelID = bufSend[40];
                        // Code numbers start at reply byte 29. Duplicates are dropped and the list
                        // stops growing at MaxIRNumber, so numbers repeated across pages are
                        // counted once.
                        for (int j = 0; j < pageMaxNumber; j++)
                        {
                            if (!lstReadedIRCodes.Contains(bufSend[29 + j]) &&
                                lstReadedIRCodes.Count < MaxIRNumber)
                            {
                                lstReadedIRCodes.Add(bufSend[29 + j]);
                            }
                        }
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                }

                /// 记录已记忆的接收到的红外码ID
                IRCodes.ToList().ForEach(t => t.FunctionEnable = 0);
                // Every slot was just set to disabled, so only slots whose LoopID - 1 appears in
                // the listed numbers end up enabled; listed number 4 enables LoopID 5.
                for (int i = 0; i < IRCodes.Count; i++)
                {
                    for (int j = 0; j < lstReadedIRCodes.Count; j++)
                    {
                        if ((IRCodes[i].LoopID - 1) == Convert.ToInt32(lstReadedIRCodes[j]))
                        {
                            IRCodes[i].FunctionEnable = 0x01;
                            break;
                        }
                    }
                }

                /// 获取已记录红外码通道名称
                for (int i = 0; i < IRCodes.Count; i++)
                {
                    // Names are read only for enabled slots, in two requests of 10 bytes each,
                    // both from reply offset 29. Part 0 fills buf[0..9], part 1 fills buf[10..19],
                    // and the joined 20 bytes become the Name.
                    if (IRCodes[i].FunctionEnable == 1)
                    {
                        /// 获取MaxStoreIRCount数量的IRName 前10个字符
                        bufSend = new byte[2];
                        bufSend[0] = Convert.ToByte(IRCodes[i].LoopID - 1);
                        bufSend[1] = 0x00;
                        byte[] buf = new byte[20];
                        if (HDLUDP.AddBufToSndList(ref bufSend, 0x168E,
                        SubnetID,
                        DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            Array.Copy(bufSend, 29, buf, 0, 10);

                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;

                        /// 获取MaxStoreIRCount数量的IRName 后10个字符
                        bufSend = new byte[2];
                        bufSend[0] = Convert.ToByte(IRCodes[i].LoopID - 1);
                        bufSend[1] = 0x01;
                        if (HDLUDP.AddBufToSndList(ref bufSend, 0x168E,
                        SubnetID,
                        DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            Array.Copy(bufSend, 29, buf, 10, 10);

                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;

                        IRCodes[i].Name = CommonFunction.Byte2String(buf);
                    }

                    // Progress runs from 40 toward 50 over the IR slots. With 200 slots, index 100
                    // reports 40 + 1000 / 200 = 45.
                    OnProcess(40 + 10 * i / IRCodes.Count);
                }
                #endregion
            }

            // ReadDeviceRemarkAddSetReadPages from the base class must also succeed for the read
            // to report true and reach progress 100.
            if (ReadDeviceRemarkAddSetReadPages(PageIndex, false))
            {
                OnProcess(100);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Writes settings to the device. PageIndex 0 sends every section; any other value sends
        /// only items whose save flags, isDeleteCodes or isSensorIndicator are set, so the page
        /// number does not choose sections here. Each good reply clears its flag. Most failures
        /// return false at once, so items not yet sent keep their flags for the next attempt.
        /// Values are packed as single bytes or big-endian pairs, the reverse of ReadDeviceConfig.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] bufSend = null;
            // The pause after each successful send is 20 ms, double the read path's 10 ms.
            int tmpDelay = 20;

            if (!base.SaveDeviceConfig(PageIndex))
                return false;

            OnProcess(1);
            if (PageIndex == 0 || isSensorIndicator)
            {
                #region SensorIndicatorEnable
                // The payload is a leading 2 followed by the IR and UL indicator flags.
                bufSend = new byte[3] { 2, IRSensorIndicatorEnable, ULSensorIndicatorEnable };
                if (HDLUDP.AddBufToSndList(ref bufSend, 0xDB3C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSensorIndicator = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            OnProcess(2);
            if (PageIndex == 0 || isSaveSensorEnable)
            {
                #region SensorEnable
                // The nine enables are sent in the same order they were read from 0x165E.
                bufSend = new byte[9];
                bufSend[0] = TemperatureSensorEnable;
                bufSend[1] = LuxSensorEnable;
                bufSend[2] = IRSensorEnable;
                bufSend[3] = ULSensorEnable;
                bufSend[4] = DryContact1SensorEnable;
                bufSend[5] = DryContact2SensorEnable;
                bufSend[6] = UV1SensorEnable;
                bufSend[7] = UV2SensorEnable;
                bufSend[8] = LogicSensorEnable;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1660, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            OnProcess(5);
            if (PageIndex == 0 || isSaveSensorCompensationOrSensitivity)
            {
                #region SensorCompensationAndSensitivity
                // The compensation packet is four bytes, with the last two left at 0. The
                // sensitivities go in a separate two-byte packet, and only that second send clears
                // the shared flag, so a failure on either one leaves it set.
                bufSend = new byte[4];
                bufSend[0] = TemperatureCompensation;
                bufSend[1] = LuxCompensation;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1643, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;

                bufSend = new byte[2];
                bufSend[0] = IRSensitivity;
                bufSend[1] = ULSensitivity;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1670, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            OnProcess(6);
            if (PageIndex == 0 || isSaveConstantLux)
            {
                #region ConstantLux
                // The lux target, KP and KI are split into high and low bytes, so ConstantLuxValue
                // 2000 becomes 7 and 208. Any of the three outside 0 to 65535 makes Convert.ToByte
                // throw OverflowException.
                bufSend = new byte[9] { ConstantLuxEnable, Convert.ToByte(ConstantLuxValue / 256), 
                    Convert.ToByte(ConstantLuxValue % 256), Convert.ToByte(ConstantLuxKP / 256), 
                    Convert.ToByte(ConstantLuxKP % 256), Convert.ToByte(ConstantLuxKI / 256), 
                    Convert.ToByte(ConstantLuxKI % 256),ConstantLuxCycle,ConstantLuxLowLimit};
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x16AB, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                    isSaveConstantLux = false;
                }
                else return false;
                #endregion
            }

            OnProcess(7);
            if (PageIndex == 0 || isSaveSimulate)
            {
                #region Simulator
                // A sixteen-byte payload: status, four simulate flags, temperature, lux as two
                // bytes, the IR and UL values, then the fixed bytes 0x14, 0x02, 0x02 at offsets 10
                // to 12, with zeros to the end.
                bufSend = new byte[16];
                bufSend[0] = SimulateStatus;
                bufSend[1] = TemperatureSimulateEnable;
                bufSend[2] = LuxSimulateEnable;
                bufSend[3] = IRSimulateEnable;
                bufSend[4] = ULSimulateEnable;
                bufSend[5] = TemperatureSimulateValue;
                bufSend[6] = Convert.ToByte(LuxSimulateValue / 256);
                bufSend[7] = Convert.ToByte(LuxSimulateValue % 256);
                bufSend[8] = Convert.ToByte(IRSimulateValue);
                bufSend[9] = Convert.ToByte(ULSimulateValue);
                bufSend[10] = 0x14;
                bufSend[11] = 0x02;
                bufSend[12] = 0x02;
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x1664, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSimulate = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            if (PageIndex == 0 || isSaveLogicEnable)
            {
                #region LogicEnable
                // One enable byte per entry of mySensorLogicList, in list order rather than by
                // LoopID; the payload length follows the list count.
                bufSend = new byte[mySensorLogicList.Count];
                for (byte i = 0; i < mySensorLogicList.Count; i++)
                {
                    bufSend[i] = mySensorLogicList[i].FunctionEnable;
                }
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x165C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveLogicEnable = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            OnProcess(8);
            if (PageIndex == 0 || isSaveLogicPowerOnRecovery)
            {
                #region LogicPowerOnRecovery
                // The recovery bytes go in list order, with SensorPowerOnDelay as the final byte.
                bufSend = new byte[mySensorLogicList.Count + 1];
                bufSend[bufSend.Length - 1] = SensorPowerOnDelay;
                for (byte i = 0; i < mySensorLogicList.Count; i++)
                {
                    bufSend[i] = mySensorLogicList[i].PowerONRecovery;
                }
                if (HDLUDP.AddBufToSndList(ref bufSend, 0x16A0, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveLogicPowerOnRecovery = false;
                    CommonFunction.TimeBetwnNext(tmpDelay, this);
                }
                else return false;
                #endregion
            }

            OnProcess(9);
            foreach (SensorLogic tmpLogic in mySensorLogicList)
            {
                #region LogicName
                // The name payload is the loop number plus 20 name bytes, cut at 20 and
                // zero-filled when shorter; a null name is sent as empty. The buffer is built for
                // every block but sent only on a full save or when isSaveName is set.
                bufSend = new byte[21];
                /// LoopID + 20 Bytes Remark
                bufSend[0] = (byte)tmpLogic.LoopID;
                byte[] remark = CommonFunction.StringToByte(tmpLogic.Name ?? "");
                if (remark.Length > 20)
                {
                    Array.Copy(remark, 0, bufSend, 1, 20);
                }
                else
                {
                    Array.Copy(remark, 0, bufSend, 1, remark.Length);
                }
                if (tmpLogic.isSaveName || PageIndex == 0)
                {
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x164A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmpLogic.LoopID))
                    {
                        tmpLogic.isSaveName = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                }
                #endregion

                if (tmpLogic.isSaveLogicLogicConfig || PageIndex == 0)
                {
                    #region Logic setting
                    // A 33-byte payload with bytes 0 to 23 filled. Byte k here matches byte k + 26
                    // of the 0x1650 reply, so the loop number sits where the reply's offset 26 was
                    // and the condition status ends at byte 23.
                    bufSend = new byte[33];
                    bufSend[0] = (byte)tmpLogic.LoopID;
                    bufSend[1] = tmpLogic.LogicRelation;
                    /// 20121012 150>>255 cos of the max-value is 511
                    if (tmpLogic.LogicConditionEnable > 511)
                    {
                        // LogicConditionEnable is cut to its low nine bits, and the stored value
                        // changes too. 600 becomes 600 & 511 = 88, sent as 0 and 88; 300 is kept
                        // and sent as 1 and 44.
                        tmpLogic.LogicConditionEnable = tmpLogic.LogicConditionEnable & 511;
                    }
                    bufSend[2] = (byte)(tmpLogic.LogicConditionEnable / 256);
                    bufSend[3] = (byte)(tmpLogic.LogicConditionEnable % 256);
                    bufSend[4] = (byte)(tmpLogic.TureDelayTime / 256);
                    bufSend[5] = (byte)(tmpLogic.TureDelayTime % 256);
                    bufSend[6] = tmpLogic.TemperatureLowLimit;
                    bufSend[7] = tmpLogic.TemperatureHighLimit;
                    bufSend[8] = (byte)(tmpLogic.LuxLowLimit / 256);
                    bufSend[9] = (byte)(tmpLogic.LuxLowLimit % 256);
                    bufSend[10] = (byte)(tmpLogic.LuxHighLimit / 256);
                    bufSend[11] = (byte)(tmpLogic.LuxHighLimit % 256);
                    bufSend[12] = tmpLogic.IRSesnroCondition;
                    bufSend[13] = tmpLogic.ULSesnroCondition;
                    bufSend[14] = tmpLogic.DryContact1SesnroCondition;
                    bufSend[15] = tmpLogic.DryContact2SesnroCondition;
                    // When the UV info objects are null, IDs 201 and 202 are sent with condition
                    // 0.
                    bufSend[16] = 201;
                    bufSend[18] = 202;
                    if (tmpLogic.myLogicUVInfo1 != null)
                    {
                        bufSend[16] = tmpLogic.myLogicUVInfo1.ID;
                        bufSend[17] = tmpLogic.myLogicUVInfo1.Condition;
                    }
                    if (tmpLogic.myLogicUVInfo2 != null)
                    {
                        bufSend[18] = tmpLogic.myLogicUVInfo2.ID;
                        bufSend[19] = tmpLogic.myLogicUVInfo2.Condition;
                    }
                    bufSend[20] = Convert.ToByte(tmpLogic.FalseDelayTime / 256);
                    bufSend[21] = Convert.ToByte(tmpLogic.FalseDelayTime % 256);
                    bufSend[22] = tmpLogic.LogicConditionNumber;
                    bufSend[23] = tmpLogic.LogicConditionStatus;
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1652, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmpLogic.LoopID))
                    {
                        tmpLogic.isSaveLogicLogicConfig = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion
                }

                #region Targets
                // Targets are checked one by one, whether or not the block's name or settings were
                // sent.
                if (tmpLogic.TrueTarget != null && tmpLogic.TrueTarget.Count != 0)
                {
                    foreach (ControlTargets tmpTarget in tmpLogic.TrueTarget)
                    {
                        if (PageIndex == 0 || tmpTarget.isSaveTargets)
                        {
                            /// 20121101 add for short way to save Logic setting
                            if (PageIndex == 0 && (tmpTarget.Type == 0x00 || tmpTarget.Type == 0x0FF))
                            {
                                // On a full save, targets of type 0 or 0xFF are not sent and only
                                // marked saved. A non-full save still sends such a target when its
                                // flag is set.
                                tmpTarget.isSaveTargets = false;
                                continue;
                            }

                            #region Target Type
                            bufSend = new byte[9];
                            bufSend[0] = (byte)tmpLogic.LoopID;
                            bufSend[1] = tmpTarget.ID;
                            // A target read from the device has isNeedChangeType set, so its type
                            // is converted back with GetValueAfterChangeType before sending. Other
                            // targets send Type as stored.
                            bufSend[2] = tmpTarget.Type;
                            if (tmpTarget.isNeedChangeType)
                            {
                                bufSend[2] = ControlTargets.GetValueAfterChangeType(tmpTarget.Type);
                            }
                            bufSend[3] = tmpTarget.SubnetID;
                            bufSend[4] = tmpTarget.DeviceID;
                            bufSend[5] = tmpTarget.Param1;
                            bufSend[6] = tmpTarget.Param2;
                            bufSend[7] = tmpTarget.Param3;
                            bufSend[8] = tmpTarget.Param4;

                            if (HDLUDP.AddBufToSndList(ref bufSend, 0x1656, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmpLogic.LoopID, tmpTarget.ID))
                            {
                                tmpTarget.isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(tmpDelay, this);
                            }
                            else return false;
                            #endregion
                        }
                    }
                }
                if (tmpLogic.FalseTarget != null && tmpLogic.FalseTarget.Count != 0)
                {
                    foreach (ControlTargets tmpTarget in tmpLogic.FalseTarget)
                    {
                        if (PageIndex == 0 || tmpTarget.isSaveTargets)
                        {
                            /// 20121101 add for short way to save Logic setting
                            if (PageIndex == 0 && (tmpTarget.Type == 0x00 || tmpTarget.Type == 0x0FF))
                            {
                                tmpTarget.isSaveTargets = false;
                                continue;
                            }

                            #region Target Type
                            bufSend = new byte[9];
                            // False targets are addressed as LoopID + MaxLogicCount, the same
                            // numbering used when reading them. Convert.ToByte throws if that sum
                            // exceeds 255.
                            bufSend[0] = Convert.ToByte(tmpLogic.LoopID + MaxLogicCount);
                            bufSend[1] = tmpTarget.ID;
                            bufSend[2] = tmpTarget.Type;
                            if (tmpTarget.isNeedChangeType)
                            {
                                bufSend[2] = ControlTargets.GetValueAfterChangeType(tmpTarget.Type);
                            }
                            bufSend[3] = tmpTarget.SubnetID;
                            bufSend[4] = tmpTarget.DeviceID;
                            bufSend[5] = tmpTarget.Param1;
                            bufSend[6] = tmpTarget.Param2;
                            bufSend[7] = tmpTarget.Param3;
                            bufSend[8] = tmpTarget.Param4;

                            if (HDLUDP.AddBufToSndList(ref bufSend, 0x1656, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bufSend[0], bufSend[1]))
                            {
                                tmpTarget.isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(tmpDelay, this);
                            }
                            else return false;
                            #endregion
                        }
                    }
                }
                #endregion

                OnProcess(10 + tmpLogic.LoopID);
            }

            OnProcess(35);
            foreach (UVRemark tmpUVRemark in myUVRemark)
            {
                if (PageIndex == 0 || tmpUVRemark.isSaveUVInfo)
                {
                    #region UVRemark
                    // A 24-byte payload: UV ID, 20 remark bytes, an auto-off flag that is 1 when
                    // AutoOFFTime is above 0, then the time as two bytes. A time of 300 gives 1,
                    // 1, 44; a time of 0 gives three zeros.
                    bufSend = new byte[0x18];
                    bufSend[0] = Convert.ToByte(tmpUVRemark.UVID);
                    byte[] remark = CommonFunction.StringToByte(tmpUVRemark.Remark);
                    if (remark.Length <= 20)
                        Array.Copy(remark, 0, bufSend, 1, remark.Length);
                    else
                        Array.Copy(remark, 0, bufSend, 1, 20);
                    // The auto-off time is split with Convert.ToByte, so a value above 65535 or
                    // below 0 throws OverflowException.
                    int tmpValue = Convert.ToInt32(tmpUVRemark.AutoOFFTime);
                    if (tmpValue > 0)
                        bufSend[21] = 0x01;
                    else
                        bufSend[21] = 0x00;
                    bufSend[22] = Convert.ToByte(tmpValue / 256);
                    bufSend[23] = Convert.ToByte(tmpValue % 256);

                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x164E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tmpUVRemark.UVID))
                    {
                        tmpUVRemark.isSaveUVInfo = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion

                    // Progress moves from 35 toward 45 by position in myUVRemark, and is reported
                    // only for UV entries that were sent.
                    OnProcess(35 + 10 * myUVRemark.IndexOf(tmpUVRemark) / myUVRemark.Count);
                }
            }

            // Security channels are walked on a full save or when the list has entries. For each
            // channel, the remark and the settings are each sent according to their own flag.
            if (PageIndex == 0 || (mySensorSecuritySetting != null && mySensorSecuritySetting.Count != 0))
            {
                foreach (PanelAC.SensorInfo tmpSensorSetting in mySensorSecuritySetting)
                {
                    #region ChannelRemark
                    if (PageIndex == 0 || tmpSensorSetting.isSaveRemark)
                    {
                        bufSend = new byte[21];
                        bufSend[0] = tmpSensorSetting.ID;
                        string remark = tmpSensorSetting.Remark;
                        byte[] Btmp = CommonFunction.StringToByte(remark);
                        if (Btmp.Length <= 20)
                            Array.Copy(Btmp, 0, bufSend, 1, Btmp.Length);
                        else
                            Array.Copy(Btmp, 0, bufSend, 1, 20);

                        if (HDLUDP.AddBufToSndList(ref bufSend, 0x1668, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tmpSensorSetting.ID))
                        {
                            tmpSensorSetting.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;
                    }
                    #endregion

                    #region SensorSetting
                    if (PageIndex == 0 || tmpSensorSetting.isSaveSensorInfo)
                    {
                        // Five bytes: channel ID, enable, subnet ID, device ID and channel, in the
                        // order they were read from 0x166A reply bytes 27 to 30.
                        bufSend = new byte[5];
                        bufSend[0] = tmpSensorSetting.ID;
                        bufSend[1] = tmpSensorSetting.Enable;
                        bufSend[2] = tmpSensorSetting.SubnetID;
                        bufSend[3] = tmpSensorSetting.DeviceID;
                        bufSend[4] = tmpSensorSetting.ChannelID;
                        if (HDLUDP.AddBufToSndList(ref bufSend, 0x166C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, tmpSensorSetting.ID))
                        {
                            tmpSensorSetting.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;
                    }
                    #endregion

                    // Progress for security channels 1 to 4 is 46 to 49.
                    OnProcess(45 + tmpSensorSetting.ID);
                }
            }

            OnProcess(50);
            // isFirstTime is shared by all IR slots, so the release-and-wait step below runs at
            // most once per save. After it has run, any later failed start request returns false
            // straight away.
            bool isFirstTime = true;
            foreach (IRCode tmpIRCode in IRCodes)
            {
                // A deletion is sent first for the slot. Success disables the slot, so the code is
                // not written back in the same pass.
                if (tmpIRCode.isDeleteCodes)
                {
                    bufSend = new byte[1];
                    bufSend[0] = Convert.ToByte(tmpIRCode.LoopID - 1);
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x169A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        tmpIRCode.FunctionEnable = 0;
                        tmpIRCode.isDeleteCodes = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                }

                if (tmpIRCode.FunctionEnable == 1)
                {
                    // Codes are written only on a full save and only when the slot has code text.
                    // The loop allows two attempts at the start request.
                    if (PageIndex == 0 && !string.IsNullOrEmpty(tmpIRCode.Codes))
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            string[] codes = new string[0];
                            string tmpCodes = tmpIRCode.Codes;
                            // Codes holds one or more hex strings separated by ';'. Each must
                            // decode to at least 16 bytes, because exactly 16 are copied from each
                            // into IRCodesByte at 16 * j, and Array.Copy throws ArgumentException
                            // on a shorter one. Two segments give a 32-byte buffer.
                            if (tmpCodes.Contains(";"))
                                codes = tmpCodes.Split(';');
                            else
                                codes = new string[1] { tmpCodes };
                            byte[] IRCodesByte = new byte[codes.Length * 16];
                            for (int j = 0; j < codes.Length; j++)
                            {
                                byte[] tmpByte = CommonFunction.HexToByte(codes[j]);
                                Array.Copy(tmpByte, 0, IRCodesByte, 16 * j, 16);
                            }

                            // The start request sends the device code number (LoopID - 1) and
                            // bytes 2 and 3 of the code data. On success, each 16-byte segment
                            // follows in its own 0x1694 request and break ends the retry loop.
                            byte loopID = Convert.ToByte(tmpIRCode.LoopID - 1);
                            bufSend = new byte[3];
                            bufSend[0] = loopID;
                            bufSend[1] = IRCodesByte[2];
                            bufSend[2] = IRCodesByte[3];
                            /// 开始记忆命令
                            if (HDLUDP.AddBufToSndList(ref bufSend, 0x1692, SubnetID, DeviceID, false, !isFirstTime, true, false, DeviceIP, this, true))
                            {
                                CommonFunction.TimeBetwnNext(tmpDelay, this);

                                /// 发送红外码
                                for (int j = 0; j < codes.Length; j++)
                                {
                                    bufSend = new byte[16];
                                    Array.Copy(IRCodesByte, j * 16, bufSend, 0, 16);
                                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1694, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                                    {
                                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                                    }
                                    else return false;
                                }
                                /// 保存节点
                                tmpIRCode.isSaveCodes = false;
                                break;
                            }
                            else
                            {
                                // On the first failed start request of the save, 0x1698 is sent
                                // with its result ignored, the code waits 8000 ms, and the loop
                                // retries the same slot once. A failure after that returns false.
                                if (isFirstTime)
                                {
                                    isFirstTime = false;
                                    /// 释放已锁定的通道
                                    bufSend = null;
                                    HDLUDP.AddBufToSndList(ref bufSend, 0x1698, SubnetID, DeviceID, false, false, false,
                                        false, DeviceIP, this);
                                    CommonFunction.TimeBetwnNext(8000, this);
                                    continue;
                                }
                                return false;
                            }
                        }
                    }

                    // IR names go out in two 12-byte packets, each holding the code number, part
                    // index 0 or 1, and ten name bytes: first name[0..9], then name[10..19]. The
                    // name is zero-padded or cut to 20 bytes, mirroring the two-part read.
                    if (PageIndex == 0 || tmpIRCode.isSaveName)
                    {
                        #region Name
                        /// 将Name转换并补齐20字节
                        byte[] name = new byte[20];
                        string tmpP1_06 = tmpIRCode.Name;
                        byte[] tmpByte = CommonFunction.StringToByte(tmpP1_06);
                        if (tmpByte.Length <= 20)
                            Array.Copy(tmpByte, 0, name, 0, tmpByte.Length);
                        else
                            Array.Copy(tmpByte, 0, name, 0, 20);
                        byte[] writenameBuf;
                        //信道，本发送第1次
                        writenameBuf = new byte[12];
                        writenameBuf[0] = Convert.ToByte(tmpIRCode.LoopID - 1);
                        writenameBuf[1] = 0x00;
                        for (int i = 0; i <= 9; i++)
                            writenameBuf[2 + i] = name[i];
                        if (HDLUDP.AddBufToSndList(ref writenameBuf, 0x1690, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;
                        //信道，本发送第2次
                        writenameBuf = new byte[12];
                        writenameBuf[0] = Convert.ToByte(tmpIRCode.LoopID - 1);
                        writenameBuf[1] = 0x01;
                        for (int i = 0; i <= 9; i++)
                            writenameBuf[2 + i] = name[10 + i];
                        if (HDLUDP.AddBufToSndList(ref writenameBuf, 0x1690, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(tmpDelay, this);
                        }
                        else return false;
                        /// 保存节点
                        tmpIRCode.isSaveName = false;
                        #endregion
                    }
                }

                // Progress runs from 50 toward 60 by LoopID; slot 100 of 200 gives 50 + 1000 / 200
                // = 55.
                OnProcess(50 + 10 * tmpIRCode.LoopID / IRCodes.Count);
            }

            for (byte i = 0; i < myRelayInfo.Count; i++)
            {
                Sensor12Ini1RelayInfo tmpRelayInfo = myRelayInfo[i];
                if (PageIndex == 0 || tmpRelayInfo.isSaveName)
                {
                    #region Relays remark
                    // The relay remark is the loop number plus up to 20 name bytes, zero-filled
                    // when shorter. Relays are written in collection order, each packet sent on a
                    // full save or when its own flag is set.
                    bufSend = new byte[21];
                    bufSend[0] = Convert.ToByte(tmpRelayInfo.LoopID);
                    byte[] remark = CommonFunction.StringToByte(tmpRelayInfo.Name);
                    if (remark.Length > 20)
                    {
                        Array.Copy(remark, 0, bufSend, 1, 20);
                    }
                    else
                    {
                        Array.Copy(remark, 0, bufSend, 1, remark.Length);
                    }
                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1684, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, (byte)tmpRelayInfo.LoopID))
                    {
                        tmpRelayInfo.isSaveName = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion
                }

                if (PageIndex == 0 || tmpRelayInfo.isSaveSensor12Ini1RelayInfo)
                {
                    #region RelayInfo
                    /// 继电器内容
                    bufSend = new byte[8];
                    // Eight bytes: loop, work mode, on delay, protect delay, then the ON and OFF
                    // runtimes as big-endian pairs. A runtime of 0 or below is first raised to 1
                    // on the relay itself, which raises a property change. ONRuntime 300 is sent
                    // as 1 and 44, and a runtime above 65535 makes Convert.ToByte throw.
                    bufSend[0] = Convert.ToByte(tmpRelayInfo.LoopID);
                    bufSend[1] = tmpRelayInfo.WorkMode;
                    bufSend[2] = tmpRelayInfo.OnDelay;
                    bufSend[3] = tmpRelayInfo.ProtectDelay;
                    if (tmpRelayInfo.ONRuntime <= 0)
                        tmpRelayInfo.ONRuntime = 1;
                    if (tmpRelayInfo.OFFRuntime <= 0)
                        tmpRelayInfo.OFFRuntime = 1;
                    bufSend[4] = Convert.ToByte(tmpRelayInfo.ONRuntime / 256);
                    bufSend[5] = Convert.ToByte(tmpRelayInfo.ONRuntime % 256);
                    bufSend[6] = Convert.ToByte(tmpRelayInfo.OFFRuntime / 256);
                    bufSend[7] = Convert.ToByte(tmpRelayInfo.OFFRuntime % 256);

                    if (HDLUDP.AddBufToSndList(ref bufSend, 0x1680, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, (byte)tmpRelayInfo.LoopID))
                    {
                        tmpRelayInfo.isSaveSensor12Ini1RelayInfo = false;
                        CommonFunction.TimeBetwnNext(tmpDelay, this);
                    }
                    else return false;
                    #endregion

                }
            }

            #region Device Info
            // Reaching this point means every section that was due has gone out, so the
            // device-info change flag is cleared. An early false return leaves it as it was.
            isDeviceInfoChanged = false;
            #endregion

            OnProcess(100);
            return true;
        }
    }
}
