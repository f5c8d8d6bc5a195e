/*
 * Synchronises a seven-in-one sensor's settings between this object and the device, one request
 * and reply at a time through HDLUDP.AddBufToSndList. ReadDeviceConfig fills the fields, the
 * mySensorLogicList blocks with their targets, the UV remark statuses and the three security
 * entries, and clears each block's dirty flag as it goes. SaveDeviceConfig sends a block when the
 * page is 0 or that block's flag is set, and clears the flag once the send succeeds. Both methods
 * call the base class first and return false at the first failed exchange, leaving every later
 * step undone. ReadSensor7In1DefaulConfig runs a full read with isReadDefaultConfig raised, so
 * fixed defaults replace the values received and a following save writes them to the device.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// Holds one seven-in-one sensor's settings and overrides the read and save passes that
    /// exchange them with the device. The class is not partial, so the sensor fields and dirty
    /// flags used below come from SensorBasic. The [Serializable] attribute and the JsonProperty
    /// fields let the configuration be stored with Newtonsoft.Json. Every device exchange uses this
    /// object's SubnetID, DeviceID and DeviceIP, and passes this object as the device the reply
    /// belongs to.
    /// </summary>
    [Serializable]
    public class Sensor_7In1 : SensorBasic
    {
        #region Define Property

        /// <summary>
        /// The field is private, but JsonProperty makes Newtonsoft.Json write and read it anyway.
        /// Sensor_7In1JsonMark exposes it read-only, so code outside the class cannot change it.
        /// </summary>
        [JsonProperty]
        private string _Sensor_7In1JsonMark = "Sensor_7In1";

        /// <summary>
        /// Included in JSON output through JsonProperty. It is true on every new instance,
        /// including one built by the parameterless constructor or by deserialization before values
        /// are applied.
        /// </summary>
        [JsonProperty]
        public bool isHasLEDWorkState = true;

        #endregion

        #region Define Constructors

        /// <summary>
        /// Does nothing beyond the field initializers, so the JSON marker and isHasLEDWorkState are
        /// already set before any read. Newtonsoft.Json can use this parameterless constructor to
        /// rebuild the object.
        /// </summary>
        public Sensor_7In1()
        {
        }

        #endregion

        #region Define Method

        /// <summary>
        /// Read-only view of the private marker field. It has no setter, so only deserialization
        /// changes the value.
        /// </summary>
        public string Sensor_7In1JsonMark
        {
            get { return _Sensor_7In1JsonMark; }
        }

        // Change Sensor_7In1 Config to Default Before Update Config
        public void ReadSensor7In1DefaulConfig()
        {
            // With the flag raised, each block of the read below replaces the values it just
            // received with fixed defaults. The fields therefore end up holding defaults rather
            // than the device's settings. The requests are still sent, so every reply must arrive
            // for the defaults to be applied.
            isReadDefaultConfig = true;
            try
            {
                // Page 0 is a full read, so every default branch runs: indicators, sensor enables,
                // sensitivity, constant lux and logic. A false return is ignored here, and only
                // exceptions are handled.
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                // An exception is only written to the debug output. The caller gets no result and
                // cannot tell a failed read from a good one.
                Debug.WriteLine(ex.ToString());
            }
            // Cleared after the try in every case, so neither a false return nor an exception can
            // leave later normal reads in default mode.
            isReadDefaultConfig = false;
        }

        // Read Sensor_7In1 All Setting By PageIndex
        // 0 All  1 Reset 2 Logic 3 Security 
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // One variable is reused for every request. Before each AddBufToSndList call it is set
            // to null, a one-byte key or a two-byte key. On success it holds the reply, which the
            // fixed offsets below index into. Throughout this file, each reply offset minus 26
            // gives the index where SaveDeviceConfig writes the same value back. For example,
            // reply byte 38 (IR sensitivity) is sent as byte 12.
            byte[] _tmpBuffer = null;
            // Read sensor IndicatorEnable and isSaveSensorIndicator
            if (!base.ReadDeviceConfig(PageIndex))
                return false;

            // OnProcess receives a rising value during the read: 1 after the base read; 2, 3, 4
            // and 10 through the page-1 blocks; 10 plus the loop number after each logic block; 35
            // after the logic page; 50 after each security sensor; and 100 at the end.
            OnProcess(1);

            // Page 1 holds indicators, sensor enables, compensation and sensitivity, constant lux
            // and simulation, and page 0 includes it. Any failed request returns false at once.
            // Fields read before the failure keep their new values, and later ones keep their old
            // values.
            if (PageIndex == 0 || PageIndex == 1)
            {
                #region WeiYanDu
                if (PageIndex == 0 || PageIndex == 1)
                {
                    // Read IR Sensor and Working Indicator Enable
                    _tmpBuffer = null;
                    // Indicator request, the only one in this method sent with isSetOperation
                    // false. On success, reply bytes 27 and 28 hold the IR sensor indicator enable
                    // and the working indicator enable.
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        56126,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        false,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        IRSensorIndicatorEnable = _tmpBuffer[27];
                        WorkingIndicatorEnable = _tmpBuffer[28];
                        // In default mode both indicators are forced to 1, whatever the reply
                        // said.
                        if (isReadDefaultConfig)
                        {
                            IRSensorIndicatorEnable = 1;
                            WorkingIndicatorEnable = 1;
                        }
                        // Clearing the dirty flag marks the indicators as matching the device, so
                        // a later save with a nonzero page does not resend them.
                        isSensorIndicator = false;
                        // After each successful exchange, CommonFunction.TimeBetwnNext is called
                        // with this device before the next request. The value passed is 10 in most
                        // read steps and 20 in the save path.
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                OnProcess(2);

                // Read Sensor Enable Config & isSaveSensorEnable
                _tmpBuffer = null;
                // Sensor enable block. The reply has one byte per input at 26 and 27 and at 31 to
                // 36. Bytes 28 to 30 are not kept, which matches positions 2 to 4 that
                // SaveDeviceConfig leaves at zero.
                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5660,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    // Read Sensor Settings
                    TemperatureSensorEnable = _tmpBuffer[26];
                    LuxSensorEnable = _tmpBuffer[27];
                    IRSensorEnable = _tmpBuffer[31];
                    DryContact1SensorEnable = _tmpBuffer[32];
                    DryContact2SensorEnable = _tmpBuffer[33];
                    UV1SensorEnable = _tmpBuffer[34];
                    UV2SensorEnable = _tmpBuffer[35];
                    LogicSensorEnable = _tmpBuffer[36];

                    // Default mode sets all eight inputs to 1, whatever the device reported.
                    if (isReadDefaultConfig)
                    {
                        TemperatureSensorEnable = 1;
                        LuxSensorEnable = 1;
                        IRSensorEnable = 1;
                        DryContact1SensorEnable = 1;
                        DryContact2SensorEnable = 1;
                        UV1SensorEnable = 1;
                        UV2SensorEnable = 1;
                        LogicSensorEnable = 1;
                    }

                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;

                OnProcess(3);
                #endregion

                #region Adj
                if (PageIndex == 0 || PageIndex == 1)
                {
                    // Read Compensation & Sensitivity and isSaveSensorCompensationOrSensitivity
                    _tmpBuffer = null;
                    // Compensation and sensitivity block: temperature compensation is at 26 and IR
                    // sensitivity at 38. The bytes between are not kept, and save fills their
                    // counterparts with fixed constants instead.
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5632,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        TemperatureCompensation = _tmpBuffer[26];
                        IRSensitivity = _tmpBuffer[38];
                        // Default mode resets only IR sensitivity, to 8. Temperature compensation
                        // keeps the value the device sent.
                        if (isReadDefaultConfig)
                            IRSensitivity = (byte)8;
                        isSaveSensorCompensationOrSensitivity = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    // Read Constant Lux Config
                    if (Sensor_7In1DeviceTypeList.RENVETO7in1DeviceTypeWithConstBright.Contains(DeviceType))
                    {
                        // Only device types listed in RENVETO7in1DeviceTypeWithConstBright send
                        // this request. Other types keep whatever constant lux values the object
                        // already held. Unlike the other requests, the wireless argument here is
                        // fixed at false.
                        _tmpBuffer = null;
                        if (HDLUDP.AddBufToSndList
                            (
                            ref _tmpBuffer,                             //refBuffer
                            5801,                                        //信息类型
                            SubnetID,                                   //目标子网ID
                            DeviceID,                                   //目标设备ID
                            false,                                      //isHasPassword
                            true,                                      //isSetOperation
                            true,                                       //isAddChannelByte = true
                            false,          //isWirelessBuffer
                            DeviceIP,                                   //DeviceIP
                            this                                        //指定DeviceBasic 回复时所对应的device
                            )
                            )
                        {
                            ConstantLuxEnable = _tmpBuffer[26];
                            // Two-byte values are big-endian: high byte times 256 plus low byte.
                            // For example, bytes 7 and 208 give 7 * 256 + 208 = 2000, the default
                            // set below.
                            ConstantLuxValue = _tmpBuffer[27] * 256 + _tmpBuffer[28];
                            ConstantLuxKP = _tmpBuffer[29] * 256 + _tmpBuffer[30];
                            ConstantLuxKI = _tmpBuffer[31] * 256 + _tmpBuffer[32];
                            ConstantLuxCycle = _tmpBuffer[33];
                            ConstantLuxLowLimit = _tmpBuffer[34];
                            // Defaults cover enable, target value, KP, KI and cycle.
                            // ConstantLuxLowLimit keeps the device's value in default mode.
                            if (isReadDefaultConfig)
                            {
                                ConstantLuxEnable = 1;
                                ConstantLuxValue = 2000;
                                ConstantLuxKP = 1;
                                ConstantLuxKI = 1;
                                ConstantLuxCycle = 1;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                            isSaveConstantLux = false;
                        }
                        else
                            return false;
                    }

                    OnProcess(4);

                    // Read Simulate 
                    _tmpBuffer = null;
                    // Simulation block. SimulateStatus at 26 decides whether the per-sensor
                    // simulate enables are taken from the reply.
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5664,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        SimulateStatus = _tmpBuffer[26];

                        // Only status 1 loads the three enables. Any other status sets them to 0,
                        // while the simulated values below are taken from the reply either way.
                        if (SimulateStatus == 1)
                        {
                            TemperatureSimulateEnable = _tmpBuffer[27];
                            LuxSimulateEnable = _tmpBuffer[28];
                            IRSimulateEnable = _tmpBuffer[32];
                        }
                        else
                        {
                            TemperatureSimulateEnable = 0;
                            LuxSimulateEnable = 0;
                            IRSimulateEnable = 0;
                        }
                        TemperatureSimulateValue = _tmpBuffer[33];
                        // Big-endian lux value; for example, bytes 1 and 244 give 256 + 244 = 500.
                        LuxSimulateValue = _tmpBuffer[34] * 256 + _tmpBuffer[35];
                        IRSimulateValue = _tmpBuffer[39];
                        isSaveSimulate = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                #endregion
            }
            OnProcess(10);

            #region Logic
            // Logic page. It first fetches the enable bytes and the power-on bytes for all blocks.
            // It then walks loop numbers 1 to MaxLogicCount and fetches each block's name,
            // configuration, UV remarks and true and false targets.
            if (PageIndex == 0 || PageIndex == 2)
            {
                // Read LogicEnable & isSaveLogicEnable    
                _tmpBuffer = null;
                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5656,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    // Both arrays are sized by MaxLogicCount and indexed by loop number minus 1.
                    // The enable bytes start at reply offset 26, one per block.
                    byte[] _tmpLogicEnable = new byte[MaxLogicCount];
                    byte[] _tmpLogicPowerOn = new byte[MaxLogicCount];
                    Array.Copy(_tmpBuffer, 26, _tmpLogicEnable, 0, MaxLogicCount);
                    // The enable flag is cleared as soon as the enables arrive, before the
                    // power-on request, so a failure in that next request leaves this flag already
                    // cleared.
                    isSaveLogicEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);

                    // Read LogicPowerOn  & isSaveLogicPowerOnRecovery    
                    _tmpBuffer = null;
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5681,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        // Power-on recovery bytes also start at offset 26, one per block, in
                        // loop-number order.
                        Array.Copy(_tmpBuffer, 26, _tmpLogicPowerOn, 0, _tmpLogicPowerOn.Length);
                        // The delay byte follows the last power-on byte. With a MaxLogicCount of
                        // 12, the power-on bytes are 26 to 37 and the delay is read from 25 + 12 +
                        // 1 = 38. SaveDeviceConfig puts it last in its buffer in the same way.
                        SensorPowerOnDelay = _tmpBuffer[25 + MaxLogicCount + 1];
                        isSaveLogicPowerOnRecovery = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;


                    // Read LogicConfig & isSaveLogicLogicConfig
                    for (byte intI = 1; intI <= MaxLogicCount; intI++)
                    {
                        SensorLogic oTmp;
                        bool bIsNew = true;
                        // An existing entry with this LoopID is reused and updated in place, so
                        // references to it held elsewhere stay valid across rereads. Only loop
                        // numbers with no entry get a new object, and it is appended only at the
                        // end of the iteration.
                        if (mySensorLogicList.Where(p => p.LoopID == intI).Count() > 0)
                        {
                            oTmp = mySensorLogicList.Where(p => p.LoopID == intI).FirstOrDefault();
                            bIsNew = false;
                        }
                        else
                        {
                            // A new block is tied to this device through DeviceGuid and gets its
                            // LoopID here, before any request for it can fail.
                            oTmp = new SensorLogic(DeviceGuid);
                            oTmp.LoopID = intI;
                        }

                        // Values from the two arrays fetched above are applied per block. Default
                        // mode sets power-on recovery to 1 but keeps the enable byte as read.
                        oTmp.PowerONRecovery = _tmpLogicPowerOn[intI - 1];
                        if (isReadDefaultConfig)
                            oTmp.PowerONRecovery = 1;

                        oTmp.FunctionEnable = _tmpLogicEnable[intI - 1];

                        // Read Name
                        _tmpBuffer = new byte[1];
                        _tmpBuffer[0] = intI;
                        // Name request keyed by the one-byte loop number. The same loop number is
                        // also passed as the trailing argument of the call.
                        if (HDLUDP.AddBufToSndList
                            (
                            ref _tmpBuffer,                             //refBuffer
                            5638,                                        //信息类型
                            SubnetID,                                   //目标子网ID
                            DeviceID,                                   //目标设备ID
                            false,                                      //isHasPassword
                            true,                                      //isSetOperation
                            true,                                       //isAddChannelByte = true
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                            DeviceIP,                                   //DeviceIP
                            this,                                       //指定DeviceBasic 回复时所对应的device
                            true,
                            intI
                            )
                            )
                        {
                            // The name occupies 20 bytes from offset 27 and is decoded with
                            // Byte2String. Save writes the same 20-byte field back after the loop
                            // number.
                            byte[] _tmp = new byte[20];
                            for (int p = 0; p < 20; p++)
                            {
                                _tmp[p] = _tmpBuffer[27 + p];
                            }
                            oTmp.Name = CommonFunction.Byte2String(_tmp);
                            oTmp.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;

                        // Configuration and targets are fetched only for a block whose enable byte
                        // is exactly 1, or for every block in default mode. Any other enable
                        // value, including values above 1, sends no further requests for the block
                        // and resets it in the else branch.
                        if (oTmp.FunctionEnable == 1 || isReadDefaultConfig)
                        {
                            // Read Logic Config Param
                            _tmpBuffer = new byte[1];
                            _tmpBuffer[0] = intI;
                            if (HDLUDP.AddBufToSndList
                                (
                                ref _tmpBuffer,                             //refBuffer
                                5646,                                        //信息类型
                                SubnetID,                                   //目标子网ID
                                DeviceID,                                   //目标设备ID
                                false,                                      //isHasPassword
                                true,                                      //isSetOperation
                                true,                                       //isAddChannelByte = true
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                DeviceIP,                                   //DeviceIP
                                this,                                       //指定DeviceBasic 回复时所对应的device
                                true,
                                intI
                                )
                                )
                            {
                                // The condition mask at 28 and 29 is stored as one integer. Save
                                // rebuilds the same two bytes from per-sensor booleans instead,
                                // with 0x0001 for temperature through 0x0400 for the logic
                                // condition.
                                oTmp.LogicRelation = _tmpBuffer[27];
                                int _tmpPower = _tmpBuffer[28] * 256 + _tmpBuffer[29];
                                oTmp.LogicConditionEnable = _tmpPower;
                                // Delays are big-endian pairs; for example, bytes 1 and 44 give
                                // 300.
                                oTmp.TureDelayTime = _tmpBuffer[30] * 256 + _tmpBuffer[31];
                                oTmp.FalseDelayTime = _tmpBuffer[32] * 256 + _tmpBuffer[33];

                                oTmp.TemperatureLowLimit = _tmpBuffer[34];
                                oTmp.TemperatureHighLimit = _tmpBuffer[35];
                                oTmp.LuxLowLimit = _tmpBuffer[36] * 256 + _tmpBuffer[37];
                                oTmp.LuxHighLimit = _tmpBuffer[38] * 256 + _tmpBuffer[39];

                                // IR and dry contact conditions are at 46 to 48. Bytes 40 to 45
                                // are not kept; save sends 20, 20 and zeros at their counterparts
                                // 14 to 19.
                                oTmp.IRSesnroCondition = _tmpBuffer[46];
                                oTmp.DryContact1SesnroCondition = _tmpBuffer[47];
                                oTmp.DryContact2SesnroCondition = _tmpBuffer[48];

                                // UV IDs are kept within 201 to 248. An out-of-range first ID
                                // becomes 201, and an out-of-range second ID becomes 202.
                                oTmp.myLogicUVInfo1.ID = _tmpBuffer[49];
                                if (oTmp.myLogicUVInfo1.ID < 201 || oTmp.myLogicUVInfo1.ID > 248)
                                    oTmp.myLogicUVInfo1.ID = 201;
                                oTmp.myLogicUVInfo1.Condition = _tmpBuffer[50];

                                oTmp.myLogicUVInfo2.ID = _tmpBuffer[51];
                                if (oTmp.myLogicUVInfo2.ID < 201 || oTmp.myLogicUVInfo2.ID > 248)
                                    oTmp.myLogicUVInfo2.ID = 202;
                                // The two UV IDs must differ. When they match, the second becomes
                                // the first plus one, or 247 when the first is 248. For example,
                                // both read as 205 gives a second ID of 206, and both read as 248
                                // gives 247.
                                if (oTmp.myLogicUVInfo2.ID == oTmp.myLogicUVInfo1.ID)
                                {
                                    if (oTmp.myLogicUVInfo1.ID <= 247)
                                        oTmp.myLogicUVInfo2.ID = (byte)(oTmp.myLogicUVInfo1.ID + 1);
                                    else
                                        oTmp.myLogicUVInfo2.ID = 247;
                                }
                                oTmp.myLogicUVInfo2.Condition = _tmpBuffer[52];

                                // Condition number and status at 53 and 54 complete the
                                // configuration. They are the last reply bytes used.
                                oTmp.LogicConditionNumber = _tmpBuffer[53];
                                oTmp.LogicConditionStatus = _tmpBuffer[54];

                                // Default mode overwrites the temperature and lux limits and the
                                // condition number. It keeps the relation, mask, delays, sensor
                                // conditions and UV IDs as read.
                                if (isReadDefaultConfig)
                                {
                                    oTmp.TemperatureLowLimit = 40;
                                    oTmp.TemperatureHighLimit = 40;
                                    oTmp.LuxLowLimit = 2000;
                                    oTmp.LuxHighLimit = 2000;
                                    oTmp.LogicConditionNumber = 1;
                                }

                                oTmp.isSaveLogicLogicConfig = false;
                                // This step passes 20 to TimeBetwnNext, unlike the other read
                                // steps. ReadLogicUVRemark is then called with the first UV ID
                                // before its status request, and a false result from it aborts the
                                // whole read.
                                CommonFunction.TimeBetwnNext(20, this);

                                // Read LogicUV1Remark
                                if (!ReadLogicUVRemark(oTmp.myLogicUVInfo1.ID, true))
                                    return false;

                                // Read LogicUV1 Remark LogicUVCurrentStatus
                                _tmpBuffer = new byte[1];
                                _tmpBuffer[0] = oTmp.myLogicUVInfo1.ID;
                                // Status request keyed by the UV ID. Reply byte 26 becomes
                                // CurrentStatus on the myUVRemark entry with that UVID. If no
                                // entry has that ID the byte is discarded; if several do, only the
                                // first is updated.
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    57368,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    oTmp.myLogicUVInfo1.ID
                                    )
                                    )
                                {
                                    if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).Count() > 0)
                                    {
                                        myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).
                                            FirstOrDefault().CurrentStatus = _tmpBuffer[26];
                                    }
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;

                                // Read LogicUV2Remark
                                if (!ReadLogicUVRemark(oTmp.myLogicUVInfo2.ID, true))
                                    return false;

                                // Read LogicUV2 Remark LogicUVCurrentStatus
                                _tmpBuffer = new byte[1];
                                // The second UV ID goes through the same remark and status steps
                                // as the first, and any failure aborts the read just the same.
                                _tmpBuffer[0] = oTmp.myLogicUVInfo2.ID;
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    57368,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    oTmp.myLogicUVInfo2.ID
                                    )
                                    )
                                {
                                    if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).Count() > 0)
                                    {
                                        myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).
                                            FirstOrDefault().CurrentStatus = _tmpBuffer[26];
                                    }
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                            else
                                return false;

                            // Read LogicTrue Device 
                            oTmp.TrueTarget.Clear();
                            // TrueTarget is emptied and refilled with MaxTargetCount new
                            // ControlTargets, one request per target ID from 1 upward. An abort
                            // partway leaves the list partly filled.
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                // Two-byte key: loop number, then target ID. Both bytes are also
                                // passed as the trailing arguments.
                                _tmpBuffer = new byte[2];
                                _tmpBuffer[0] = intI;
                                _tmpBuffer[1] = intJ;
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    5650,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    _tmpBuffer[0],
                                    _tmpBuffer[1]
                                    )
                                    )
                                {
                                    // Each target is linked to this device and to the block's
                                    // FunctionGuid.
                                    ControlTargets _tmp = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    _tmp.ID = intJ;
                                    // isNeedChangeType records that Type holds the form produced
                                    // by ChangeTypeAsPanelType. Save converts it back with
                                    // GetValueAfterChangeType before sending.
                                    _tmp.isNeedChangeType = true;
                                    // Default mode sets Type 0. When saving page 0, targets of
                                    // type 0 are skipped without a request and only marked clean.
                                    if (isReadDefaultConfig)
                                        _tmp.Type = 0;
                                    else
                                        _tmp.Type = ControlTargets.ChangeTypeAsPanelType(_tmpBuffer[28]);
                                    // The target's subnet and device come from reply bytes 29 and
                                    // 30 and are applied through SetSubnetIDAndDeviceID with this
                                    // device. The four parameter bytes follow at 31 to 34.
                                    _tmp.SetSubnetIDAndDeviceID(_tmpBuffer[29], _tmpBuffer[30], this);
                                    _tmp.Param1 = _tmpBuffer[31];
                                    _tmp.Param2 = _tmpBuffer[32];
                                    _tmp.Param3 = _tmpBuffer[33];
                                    _tmp.Param4 = _tmpBuffer[34];

                                    _tmp.isSaveTargets = false;
                                    oTmp.TrueTarget.Add(_tmp);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }

                            // Read LogicFalse Device    
                            oTmp.FalseTarget.Clear();
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                _tmpBuffer = new byte[2];
                                // False targets use the same request with the block number shifted
                                // past the true-target range by MaxLogicCount. For example, with a
                                // MaxLogicCount of 12, loop 3 asks for block 15.
                                _tmpBuffer[0] = (byte)(intI + MaxLogicCount);
                                _tmpBuffer[1] = intJ;
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    5650,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    _tmpBuffer[0],
                                    _tmpBuffer[1]
                                    )
                                    )
                                {
                                    ControlTargets _tmp = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    _tmp.ID = intJ;
                                    _tmp.isNeedChangeType = true;
                                    if (isReadDefaultConfig)
                                        _tmp.Type = 0;
                                    else
                                        _tmp.Type = ControlTargets.ChangeTypeAsPanelType(_tmpBuffer[28]);
                                    _tmp.SetSubnetIDAndDeviceID(_tmpBuffer[29], _tmpBuffer[30], this);
                                    _tmp.Param1 = _tmpBuffer[31];
                                    _tmp.Param2 = _tmpBuffer[32];
                                    _tmp.Param3 = _tmpBuffer[33];
                                    _tmp.Param4 = _tmpBuffer[34];
                                    _tmp.isSaveTargets = false;
                                    oTmp.FalseTarget.Add(_tmp);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                        }
                        else
                        {
                            // A disabled block in normal mode keeps its name and power-on values
                            // but loses its targets. Its relation, limits, condition number and UV
                            // IDs are reset, to the same limit values the default path uses.
                            oTmp.TrueTarget.Clear();
                            oTmp.FalseTarget.Clear();
                            oTmp.LogicRelation = 0;
                            oTmp.TemperatureLowLimit = 40;
                            oTmp.TemperatureHighLimit = 40;
                            oTmp.LuxLowLimit = 2000;
                            oTmp.LuxHighLimit = 2000;
                            oTmp.LogicConditionNumber = 1;
                            oTmp.myLogicUVInfo1.ID = 201;
                            oTmp.myLogicUVInfo2.ID = 202;
                        }
                        // Adding only after the block is fully read means an aborted read never
                        // appends a partly read new block.
                        if (bIsNew)
                            mySensorLogicList.Add(oTmp);

                        // Progress after each block is 10 plus its loop number; for example, 13
                        // after block 3.
                        OnProcess(10 + intI);
                    }
                }
                else
                    return false;
            }
            OnProcess(35);
            #endregion

            #region Security
            // Security page, rebuilt from scratch for sensors 1 to 3. The list is cleared first,
            // so an abort leaves only the sensors finished before it.
            if (PageIndex == 0 || PageIndex == 3)
            {
                mySensorSecuritySetting.Clear();
                // Read Security Sensor Remark
                _tmpBuffer = new byte[1];
                for (byte intI = 1; intI <= 3; intI++)
                {
                    _tmpBuffer = new byte[1];
                    _tmpBuffer[0] = intI;
                    // Each entry gets ProjectGuid and its ID before its requests run, and is added
                    // only after both succeed.
                    PanelAC.SensorInfo _tmpSensorInfo = new PanelAC.SensorInfo(ProjectGuid);
                    _tmpSensorInfo.ID = intI;
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5668,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this,                                       //指定DeviceBasic 回复时所对应的device
                        true,
                        intI
                        )
                        )
                    {
                        byte[] _tmp = new byte[20];
                        // The remark takes 20 bytes from offset 27, decoded with Byte2String.
                        Array.Copy(_tmpBuffer, 27, _tmp, 0, _tmp.Length);
                        _tmpSensorInfo.Remark = CommonFunction.Byte2String(_tmp);
                        _tmpSensorInfo.isSaveRemark = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    // Read FaultDetector OutputDevice .....
                    _tmpBuffer = new byte[1];
                    _tmpBuffer[0] = intI;
                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5672,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this,                                       //指定DeviceBasic 回复时所对应的device
                        true,
                        intI
                        )
                        )
                    {
                        // Enable is at 27, subnet and device at 28 and 29, and channel at 30. The
                        // two address bytes are applied through SetSubnetIDAndDeviceIDManual.
                        _tmpSensorInfo.Enable = _tmpBuffer[27];
                        // Read OriginalSubnetID and OriginalDeviceID
                        byte _tmpOriginalSubnetID = _tmpBuffer[28];
                        byte _tmpOriginalDeviceID = _tmpBuffer[29];

                        _tmpSensorInfo.ChannelID = _tmpBuffer[30];
                        _tmpSensorInfo.SetSubnetIDAndDeviceIDManual(_tmpOriginalSubnetID, _tmpOriginalDeviceID);
                        _tmpSensorInfo.isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    // Add for mySensorSecuritySetting
                    mySensorSecuritySetting.Add(_tmpSensorInfo);

                    // The progress value stays at 50 for all three sensors.
                    OnProcess(50);
                }
            }
            #endregion

            // Read DeviceName & isSaveDeviceName
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false))
                return false;

            // Reached only after ReadDeviceRemarkAddSetReadPages has succeeded for this page. The
            // value 100 is followed by a true return.
            OnProcess(100);
            return true;
        }

        // Save Sensor_7In1 All Setting By PageIndex
        // PageIndex 0 All 1 Reset 2 Logic 3 Others
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            // Save counterpart of the read. Each block below is sent when PageIndex is 0 or its
            // dirty flag is set, and a successful send clears that flag. For any nonzero page,
            // only edited blocks go out, and pages 1 to 3 behave alike.
            byte[] _tmpBuffer = null;
            // Save sensor IndicatorEnable and isSaveSensorIndicator
            if (!base.SaveDeviceConfig(PageIndex))
                return false;

            // Progress values during save are 1, 2, 5, 6, 10, 50, 80 and 100.
            OnProcess(1);

            // Save IndicatorEnable
            if (PageIndex == 0 || isSensorIndicator)
            {
                // Three bytes: a constant 2 first, then the two indicator enables that the read
                // took from reply bytes 27 and 28.
                _tmpBuffer = new byte[] { 2, IRSensorIndicatorEnable, WorkingIndicatorEnable };
                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    56124,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    isSensorIndicator = false;
                    // After each successful send, save passes 20 to TimeBetwnNext, where the read
                    // path mostly passes 10.
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }

            OnProcess(2);

            // Save SensorEnable
            if (PageIndex == 0 || isSaveSensorEnable)
            {
                // A new array is zero-filled, so positions 2 to 4 and 11 are sent as 0.
                _tmpBuffer = new byte[12];

                _tmpBuffer[0] = TemperatureSensorEnable;
                _tmpBuffer[1] = LuxSensorEnable;
                _tmpBuffer[5] = IRSensorEnable;
                _tmpBuffer[6] = DryContact1SensorEnable;
                _tmpBuffer[7] = DryContact2SensorEnable;
                _tmpBuffer[8] = UV1SensorEnable;
                _tmpBuffer[9] = UV2SensorEnable;
                _tmpBuffer[10] = LogicSensorEnable;

                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5662,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }

            OnProcess(5);

            // Save Compensation isSaveSensorCompensationOrSensitivity
            if (PageIndex == 0 || isSaveSensorCompensationOrSensitivity)
            {
                // Only compensation and IR sensitivity come from fields. Bytes 6 to 10 are fixed
                // constants, and the rest stay 0.
                _tmpBuffer = new byte[14];

                _tmpBuffer[0] = TemperatureCompensation;
                _tmpBuffer[6] = 2;
                _tmpBuffer[7] = 5;
                _tmpBuffer[8] = 2;
                _tmpBuffer[9] = 2;
                _tmpBuffer[10] = 2;
                _tmpBuffer[12] = IRSensitivity;

                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5634,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }

            OnProcess(6);

            // Save Constant Lux isSaveConstantLux
            if (PageIndex == 0 || isSaveConstantLux)
            {
                // Types outside RENVETO7in1DeviceTypeWithConstBright send nothing here and keep
                // isSaveConstantLux set.
                if (Sensor_7In1DeviceTypeList.RENVETO7in1DeviceTypeWithConstBright.Contains(DeviceType))
                {
                    _tmpBuffer = new byte[9];
                    _tmpBuffer[0] = ConstantLuxEnable;
                    // Values are split big-endian, so 2000 gives 7 and 208. Convert.ToByte throws
                    // OverflowException for a value above 65535 or below 0, and that exception
                    // leaves this method.
                    _tmpBuffer[1] = Convert.ToByte(ConstantLuxValue / 256);
                    _tmpBuffer[2] = Convert.ToByte(ConstantLuxValue % 256);
                    _tmpBuffer[3] = Convert.ToByte(ConstantLuxKP / 256);
                    _tmpBuffer[4] = Convert.ToByte(ConstantLuxKP % 256);
                    _tmpBuffer[5] = Convert.ToByte(ConstantLuxKI / 256);
                    _tmpBuffer[6] = Convert.ToByte(ConstantLuxKI % 256);
                    _tmpBuffer[7] = ConstantLuxCycle;
                    _tmpBuffer[8] = ConstantLuxLowLimit;

                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5803,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        false,          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        isSaveConstantLux = false;
                    }
                    else
                        return false;
                }
            }

            OnProcess(10);

            // Save simulate setting
            if (PageIndex == 0 || isSaveSimulate)
            {
                // Sixteen bytes. Fixed values 20, 2 and 2 go at 10 to 12, and bytes 3 to 5, 14 and
                // 15 stay 0.
                _tmpBuffer = new byte[16];
                _tmpBuffer[0] = SimulateStatus;
                _tmpBuffer[1] = TemperatureSimulateEnable;
                _tmpBuffer[2] = LuxSimulateEnable;
                _tmpBuffer[6] = IRSimulateEnable; ;
                _tmpBuffer[7] = TemperatureSimulateValue;
                // 500 splits into 1 and 244, the reverse of the read's high times 256 plus low.
                _tmpBuffer[8] = Convert.ToByte(LuxSimulateValue / 256);
                _tmpBuffer[9] = Convert.ToByte(LuxSimulateValue % 256);
                _tmpBuffer[10] = 20;
                _tmpBuffer[11] = 2;
                _tmpBuffer[12] = 2;
                _tmpBuffer[13] = Convert.ToByte(IRSimulateValue);

                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5666,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    isSaveSimulate = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }

            // Save LogicEnable & isSaveLogicEnable
            if (PageIndex == 0 || isSaveLogicEnable)
            {
                // Skipped when the list is empty. The buffer holds one enable byte per list entry
                // in list order, not by LoopID, so the order the read pass built (loop 1 upward)
                // is what the device receives.
                if (mySensorLogicList.Count > 0)
                {
                    _tmpBuffer = new byte[mySensorLogicList.Count];
                    for (byte intI = 0; intI < mySensorLogicList.Count; intI++)
                    {
                        _tmpBuffer[intI] = mySensorLogicList[intI].FunctionEnable;
                    }

                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5658,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this                                        //指定DeviceBasic 回复时所对应的device
                        )
                        )
                    {
                        isSaveLogicEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;
                }
            }

            // Save LogicPowerOnRecovery & isSavaLogicPowerOnRecovery
            if (PageIndex == 0 || isSaveLogicPowerOnRecovery)
            {
                // One byte per block plus SensorPowerOnDelay as the last byte. With an empty list,
                // the buffer holds only the delay byte and is still sent.
                _tmpBuffer = new byte[mySensorLogicList.Count + 1];
                _tmpBuffer[_tmpBuffer.Length - 1] = SensorPowerOnDelay;
                for (byte intI = 0; intI < mySensorLogicList.Count; intI++)
                {
                    _tmpBuffer[intI] = mySensorLogicList[intI].PowerONRecovery;
                }

                if (HDLUDP.AddBufToSndList
                    (
                    ref _tmpBuffer,                             //refBuffer
                    5683,                                        //信息类型
                    SubnetID,                                   //目标子网ID
                    DeviceID,                                   //目标设备ID
                    false,                                      //isHasPassword
                    true,                                      //isSetOperation
                    true,                                       //isAddChannelByte = true
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                    DeviceIP,                                   //DeviceIP
                    this                                        //指定DeviceBasic 回复时所对应的device
                    )
                    )
                {
                    isSaveLogicPowerOnRecovery = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }

            // Each block's name, configuration and targets are saved in list order. A failed send
            // stops the whole save and leaves later blocks' flags set.
            foreach (SensorLogic _tmpLogicInfo in mySensorLogicList)
            {
                // Save logic name & isSaveLogicName
                if (PageIndex == 0 || _tmpLogicInfo.isSaveName)
                {
                    // 21 bytes: the loop number, then up to 20 name bytes. A longer encoded name
                    // is cut to 20 bytes, and a shorter one is padded with zeros from the fresh
                    // array.
                    _tmpBuffer = new byte[21];
                    _tmpBuffer[0] = (byte)_tmpLogicInfo.LoopID;
                    string _tmpName = _tmpLogicInfo.Name;
                    // A null name is treated as empty, so 20 zero bytes follow the loop number.
                    if (_tmpName == null)
                        _tmpName = "";
                    byte[] _tmpBuf = CommonFunction.StringToByte(_tmpName);
                    if (_tmpBuf.Length > 20)
                    {
                        Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, 20);
                    }
                    else
                    {
                        Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, _tmpBuf.Length);
                    }

                    if (_tmpLogicInfo.isSaveName || PageIndex == 0)
                    {
                        if (HDLUDP.AddBufToSndList
                            (
                            ref _tmpBuffer,                             //refBuffer
                            5640,                                        //信息类型
                            SubnetID,                                   //目标子网ID
                            DeviceID,                                   //目标设备ID
                            false,                                      //isHasPassword
                            true,                                      //isSetOperation
                            true,                                       //isAddChannelByte = true
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                            DeviceIP,                                   //DeviceIP
                            this,                                       //指定DeviceBasic 回复时所对应的device
                            true,
                            (byte)_tmpLogicInfo.LoopID
                            )
                            )
                        {
                            _tmpLogicInfo.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }
                }

                // Save LogicConfig
                if (_tmpLogicInfo.isSaveLogicLogicConfig || PageIndex == 0)
                {
                    // 30-byte configuration: the loop number at 0, then the values read from reply
                    // offsets 27 to 54 at those offsets minus 26. Bytes 16 to 19 and 29 stay 0.
                    _tmpBuffer = new byte[30];
                    _tmpBuffer[0] = (byte)_tmpLogicInfo.LoopID;
                    _tmpBuffer[1] = _tmpLogicInfo.LogicRelation;

                    // Builds the 16-bit condition mask from booleans. For example, temperature, IR
                    // and UV1 enabled give 0x0001 | 0x0020 | 0x0100 = 0x0121 = 289, sent as bytes
                    // 1 and 33.
                    int _tmpSensorEnable = 0;

                    if (_tmpLogicInfo.TemperatureSensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0001;

                    if (_tmpLogicInfo.LuxSensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0002;

                    if (_tmpLogicInfo.IRSensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0020;

                    if (_tmpLogicInfo.DryContact1SensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0040;

                    if (_tmpLogicInfo.DryContact2SensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0080;

                    if (_tmpLogicInfo.UV1SensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0100;

                    if (_tmpLogicInfo.UV2SensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0200;

                    if (_tmpLogicInfo.LogicConditionSensorEnable)
                        _tmpSensorEnable = _tmpSensorEnable | 0x0400;

                    _tmpBuffer[2] = (byte)(_tmpSensorEnable / 256);
                    _tmpBuffer[3] = (byte)(_tmpSensorEnable % 256);

                    // Delay and lux values are split big-endian, so a TureDelayTime of 300 gives 1
                    // and 44. In the default unchecked context, the (byte) casts keep the low
                    // eight bits rather than throwing.
                    _tmpBuffer[4] = (byte)(_tmpLogicInfo.TureDelayTime / 256);
                    _tmpBuffer[5] = (byte)(_tmpLogicInfo.TureDelayTime % 256);
                    _tmpBuffer[6] = (byte)(_tmpLogicInfo.FalseDelayTime / 256);
                    _tmpBuffer[7] = (byte)(_tmpLogicInfo.FalseDelayTime % 256);
                    _tmpBuffer[8] = _tmpLogicInfo.TemperatureLowLimit;
                    _tmpBuffer[9] = _tmpLogicInfo.TemperatureHighLimit;
                    _tmpBuffer[10] = (byte)(_tmpLogicInfo.LuxLowLimit / 256);
                    _tmpBuffer[11] = (byte)(_tmpLogicInfo.LuxLowLimit % 256);
                    _tmpBuffer[12] = (byte)(_tmpLogicInfo.LuxHighLimit / 256);
                    _tmpBuffer[13] = (byte)(_tmpLogicInfo.LuxHighLimit % 256);
                    // Fixed 20 at 14 and 15; these bytes are not taken from any field.
                    _tmpBuffer[14] = 20;
                    _tmpBuffer[15] = 20;

                    // IR,DryContact1,DryContact2
                    _tmpBuffer[20] = _tmpLogicInfo.IRSesnroCondition;
                    _tmpBuffer[21] = _tmpLogicInfo.DryContact1SesnroCondition;
                    _tmpBuffer[22] = _tmpLogicInfo.DryContact2SesnroCondition;

                    // UV1,UV2
                    _tmpBuffer[23] = 201;
                    _tmpBuffer[24] = 202;

                    // Bytes 23 and 24 were preset to 201 and 202. Those values remain only when
                    // myLogicUVInfo1 is null; otherwise 23 and 24 take UV1's ID and condition.
                    if (_tmpLogicInfo.myLogicUVInfo1 != null)
                    {
                        _tmpBuffer[23] = _tmpLogicInfo.myLogicUVInfo1.ID;
                        _tmpBuffer[24] = _tmpLogicInfo.myLogicUVInfo1.Condition;
                    }

                    if (_tmpLogicInfo.myLogicUVInfo2 != null)
                    {
                        // UV2's ID and condition go to 25 and 26, which stay 0 when myLogicUVInfo2
                        // is null.
                        _tmpBuffer[25] = _tmpLogicInfo.myLogicUVInfo2.ID;
                        _tmpBuffer[26] = _tmpLogicInfo.myLogicUVInfo2.Condition;
                    }

                    _tmpBuffer[27] = _tmpLogicInfo.LogicConditionNumber;
                    _tmpBuffer[28] = _tmpLogicInfo.LogicConditionStatus;

                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5648,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this,                                       //指定DeviceBasic 回复时所对应的device
                        true,
                        (byte)_tmpLogicInfo.LoopID
                        )
                        )
                    {
                        _tmpLogicInfo.isSaveLogicLogicConfig = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;

                }

                // Save LogicTrueTarget & isSaveLogicLogicTrueTarget
                if (_tmpLogicInfo.TrueTarget != null)
                    if (_tmpLogicInfo.TrueTarget.Count != 0)
                    {
                        // One request per target, keyed by loop number and target ID. Each
                        // target's own flag decides whether it is sent when the page is not 0.
                        foreach (ControlTargets tmp in _tmpLogicInfo.TrueTarget)
                        {
                            if (PageIndex == 0 || tmp.isSaveTargets)
                            {
                                // Targets of type 0 (None) or 255 (Unknown) are not written to the device when saving all
                                if (PageIndex == 0 && (tmp.Type == 0 || tmp.Type == 0xFF))
                                {
                                    tmp.isSaveTargets = false;
                                    continue;
                                }

                                // Nine bytes: loop number, target ID, type, subnet, device and
                                // four parameters.
                                _tmpBuffer = new byte[9];
                                _tmpBuffer[0] = (byte)_tmpLogicInfo.LoopID;
                                _tmpBuffer[1] = tmp.ID;
                                _tmpBuffer[2] = tmp.Type;
                                // Targets built by the read carry isNeedChangeType, so their
                                // converted Type is mapped back before sending.
                                if (tmp.isNeedChangeType)
                                {
                                    _tmpBuffer[2] = ControlTargets.GetValueAfterChangeType(tmp.Type);
                                }
                                _tmpBuffer[3] = tmp.SubnetID;
                                _tmpBuffer[4] = tmp.DeviceID;
                                _tmpBuffer[5] = tmp.Param1;
                                _tmpBuffer[6] = tmp.Param2;
                                _tmpBuffer[7] = tmp.Param3;
                                _tmpBuffer[8] = tmp.Param4;
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    5652,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    (byte)_tmpLogicInfo.LoopID,
                                    tmp.ID
                                    )
                                    )
                                {
                                    tmp.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else
                                    return false;
                            }
                        }
                    }

                // Save LogicFalseTarget & isSaveLogicLogicFalseTarget
                int _tmpEven = 24;
                // False targets use the block number shifted by 24, or by 12 for types in
                // RENVETO7in1DeviceTypeWith12Logic. For example, loop 3 on such a type is sent as
                // 15.
                if (Sensor_7In1DeviceTypeList.RENVETO7in1DeviceTypeWith12Logic.Contains(DeviceType))
                    _tmpEven = 12;
                if (_tmpLogicInfo.FalseTarget != null)
                    if (_tmpLogicInfo.FalseTarget.Count != 0)
                    {
                        foreach (ControlTargets tmp in _tmpLogicInfo.FalseTarget)
                        {
                            if (PageIndex == 0 || tmp.isSaveTargets)
                            {
                                // Targets of type 0 (None) or 255 (Unknown) are not written to the device when saving all
                                if (PageIndex == 0 && (tmp.Type == 0 || tmp.Type == 0xFF))
                                {
                                    tmp.isSaveTargets = false;
                                    continue;
                                }

                                _tmpBuffer = new byte[9];
                                // Convert.ToByte throws OverflowException if LoopID plus the shift
                                // exceeds 255.
                                _tmpBuffer[0] = Convert.ToByte(_tmpLogicInfo.LoopID + _tmpEven);
                                _tmpBuffer[1] = tmp.ID;
                                _tmpBuffer[2] = tmp.Type;
                                if (tmp.isNeedChangeType)
                                {
                                    _tmpBuffer[2] = ControlTargets.GetValueAfterChangeType(tmp.Type);
                                }
                                _tmpBuffer[3] = tmp.SubnetID;
                                _tmpBuffer[4] = tmp.DeviceID;
                                _tmpBuffer[5] = tmp.Param1;
                                _tmpBuffer[6] = tmp.Param2;
                                _tmpBuffer[7] = tmp.Param3;
                                _tmpBuffer[8] = tmp.Param4;
                                if (HDLUDP.AddBufToSndList
                                    (
                                    ref _tmpBuffer,                             //refBuffer
                                    5652,                                        //信息类型
                                    SubnetID,                                   //目标子网ID
                                    DeviceID,                                   //目标设备ID
                                    false,                                      //isHasPassword
                                    true,                                      //isSetOperation
                                    true,                                       //isAddChannelByte = true
                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                                    DeviceIP,                                   //DeviceIP
                                    this,                                       //指定DeviceBasic 回复时所对应的device
                                    true,
                                    _tmpBuffer[0],
                                    _tmpBuffer[1]
                                    )
                                    )
                                {
                                    tmp.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else
                                    return false;
                            }

                        }
                    }
            }

            // Save LogicUVRemark
            foreach (UVRemark _tmpInfo in myUVRemark)
            {
                // Each UV remark entry is sent when saving page 0 or when its own flag is set.
                // This pass does not depend on any logic block's flags.
                if (PageIndex == 0 || _tmpInfo.isSaveUVInfo)
                {
                    // 24 bytes: UV ID, 20 remark bytes cut or zero-padded, an on flag at 21, and a
                    // big-endian time at 22 and 23.
                    _tmpBuffer = new byte[24];
                    _tmpBuffer[0] = Convert.ToByte(_tmpInfo.UVID);
                    byte[] _tmpBuf = CommonFunction.StringToByte(_tmpInfo.Remark);
                    if (_tmpBuf.Length <= 20)
                        Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, _tmpBuf.Length);
                    else
                        Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, 20);

                    // Any positive AutoOFFTime sets byte 21 to 1, and zero or less sets it to 0.
                    // For example, 300 gives 1, 1 and 44. Convert.ToByte throws OverflowException
                    // for a negative time or one above 65535.
                    int _tmpSceneOFF = Convert.ToInt32(_tmpInfo.AutoOFFTime);
                    if (_tmpSceneOFF > 0)
                        _tmpBuffer[21] = 1;
                    else
                        _tmpBuffer[21] = 0;
                    _tmpBuffer[22] = Convert.ToByte(_tmpSceneOFF / 256);
                    _tmpBuffer[23] = Convert.ToByte(_tmpSceneOFF % 256);

                    if (HDLUDP.AddBufToSndList
                        (
                        ref _tmpBuffer,                             //refBuffer
                        5644,                                        //信息类型
                        SubnetID,                                   //目标子网ID
                        DeviceID,                                   //目标设备ID
                        false,                                      //isHasPassword
                        true,                                      //isSetOperation
                        true,                                       //isAddChannelByte = true
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                        DeviceIP,                                   //DeviceIP
                        this,                                       //指定DeviceBasic 回复时所对应的device
                        true,
                        _tmpInfo.UVID
                        )
                        )
                    {
                        _tmpInfo.isSaveUVInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;
                }
            }

            // The value 50 marks the end of the logic, target and UV remark sends.
            OnProcess(50);

            // Save Security Setting & Enable
            if ((PageIndex == 0 || (mySensorSecuritySetting != null && mySensorSecuritySetting.Count != 0)))
            {
                // On a nonzero page, the loop runs only when the list exists and has entries. Each
                // node's remark and address are then sent according to its own two flags.
                foreach (PanelAC.SensorInfo _tmpNode in mySensorSecuritySetting)
                {
                    // Save Remark
                    if (PageIndex == 0 || _tmpNode.isSaveRemark)
                    {
                        // 21 bytes: sensor ID, then up to 20 remark bytes, cut or zero-padded in
                        // the same way as logic names.
                        _tmpBuffer = new byte[21];
                        _tmpBuffer[0] = _tmpNode.ID;
                        string _tmpName = _tmpNode.Remark;
                        byte[] _tmpBuf = CommonFunction.StringToByte(_tmpName);
                        if (_tmpBuf.Length <= 20)
                            Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, _tmpBuf.Length);
                        else
                            Array.Copy(_tmpBuf, 0, _tmpBuffer, 1, 20);
                        if (HDLUDP.AddBufToSndList
                            (
                            ref _tmpBuffer,                             //refBuffer
                            5670,                                        //信息类型
                            SubnetID,                                   //目标子网ID
                            DeviceID,                                   //目标设备ID
                            false,                                      //isHasPassword
                            true,                                      //isSetOperation
                            true,                                       //isAddChannelByte = true
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                            DeviceIP,                                   //DeviceIP
                            this,                                       //指定DeviceBasic 回复时所对应的device
                            true,
                            _tmpNode.ID
                            )
                            )
                        {
                            _tmpNode.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }

                    // Save SecurityEnable And SecurityDevice
                    if (PageIndex == 0 || _tmpNode.isSaveSensorInfo)
                    {
                        // Nine bytes with ID, enable, subnet, device and channel at 0 to 4; the
                        // last four bytes stay 0.
                        _tmpBuffer = new byte[9];
                        _tmpBuffer[0] = _tmpNode.ID;
                        _tmpBuffer[1] = _tmpNode.Enable;
                        _tmpBuffer[2] = (_tmpNode.SubnetID);
                        _tmpBuffer[3] = (_tmpNode.DeviceID);
                        _tmpBuffer[4] = _tmpNode.ChannelID;
                        if (HDLUDP.AddBufToSndList
                            (
                            ref _tmpBuffer,                             //refBuffer
                            5674,                                        //信息类型
                            SubnetID,                                   //目标子网ID
                            DeviceID,                                   //目标设备ID
                            false,                                      //isHasPassword
                            true,                                      //isSetOperation
                            true,                                       //isAddChannelByte = true
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType),          //isWirelessBuffer
                            DeviceIP,                                   //DeviceIP
                            this,                                       //指定DeviceBasic 回复时所对应的device
                            true,
                            _tmpNode.ID
                            )
                            )
                        {
                            _tmpNode.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }
                }
                OnProcess(80);
            }

            // Reached only when every required send succeeded. Any earlier false return leaves
            // isDeviceInfoChanged set, along with the flags of blocks not yet sent, so a later
            // save with a nonzero page resends only those blocks.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }

        #endregion
    }
}
