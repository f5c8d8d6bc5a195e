/*
 * Reads and writes the settings of a family of small multi-sensor devices, one numbered command
 * packet at a time, and maps reply bytes onto fields inherited from SensorBasic. ReadDeviceConfig
 * covers three sections: the sensor page (simulation, indicators, sensor enables, constant lux,
 * compensation), the logic page (per-loop enable, recovery, name, conditions, UV states, true and
 * false targets) and the security page. It picks byte offsets by which device-type lists
 * DeviceType belongs to. SaveDeviceConfig sends the same groups back in matching layouts:
 * everything on page 0, otherwise only groups whose isSave flags are set, clearing the matching
 * flag after a write succeeds. Apart from the indicator query, both methods stop and return false
 * at the first failed exchange, keep whatever they changed before it, and report progress through
 * OnProcess. ReadMiniSensorDefaulConfig reuses the read path with isReadDefaultConfig raised, so
 * fixed defaults replace some reply values.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// Extends SensorBasic and fills or writes its fields (sensor enables, simulation values, the
    /// logic list, UV remarks and the security list); the only fields this class adds are the
    /// marker string and the indicator flag.
    /// </summary>
    [Serializable]
    public class MiniSensor : SensorBasic
    {
        /// <summary>
        /// Private but marked JsonProperty, so Newtonsoft.Json writes it and reads it back; its
        /// value comes from the initializer and nothing in this class changes it.
        /// </summary>
        [JsonProperty]
        private string _MiniSensorJsonMark = "MiniSensorJsonMark";
        public string MiniSensorJsonMark { get { return _MiniSensorJsonMark; } }//这个属性必用，JsonReader()会使用到
        #region 变量
        /// <summary>
        /// Starts true, so the first read tries the indicator query 0xDB3E. A failed query sets it
        /// to false, and from then on both ReadDeviceConfig and SaveDeviceConfig skip the indicator
        /// exchange. Nothing in this class sets it back to true, and because it is serialized, the
        /// false value is kept with a stored instance.
        /// </summary>
        [JsonProperty]
        public  bool isHasLEDWorkState = true;
        #endregion

        #region 读配置
        /// <summary>
        /// Runs a full page-0 read with isReadDefaultConfig raised, so after parsing each reply the
        /// read code puts fixed defaults into indicator flags, sensor enables, constant-lux
        /// settings, sensitivities, logic limits, recovery flags and target types. The boolean
        /// result of the read is discarded, and any exception goes to the debug output instead of
        /// reaching the caller.
        /// </summary>
        public void ReadMiniSensorDefaulConfig()
        {
            isReadDefaultConfig = true;
            try { ReadDeviceConfig(0); }
            catch (Exception er)
            {
                Debug.WriteLine(er.ToString());
            }
            // Placed after the catch so the flag is lowered whether the read returned, failed or
            // threw; if it stayed raised, later ordinary reads would keep overwriting device
            // values with defaults.
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// PageIndex 0 reads every section; 1 reads only sensor data, 2 only logic and 3 only
        /// security, and every page index also runs ReadDeviceRemarkAddSetReadPages at the end.
        /// Returns false at the first failed exchange, so fields parsed before the failure keep
        /// their new values while later ones keep their old ones. Progress is reported as 1 to 5
        /// for sensors, 10 plus the loop number for logic, 35 to 45 for security and 100 on
        /// success.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            byte[] bytes = null;
            // A false base result ends the read before this class sends any packet.
            if (!base.ReadDeviceConfig(PageIndex)) return false;//执行连接或重连检查

            #region 传感器数据
            OnProcess(1);
            if (PageIndex == 0 || PageIndex == 1)
            {
                bytes = null;
                // Query 0x1620 returns the simulation settings, and the code reads the reply from
                // offset 26 onward. SaveDeviceConfig writes each field at the reply offset minus
                // 26: status at 26 goes to index 0, and the lux value at 34/35 goes to 8/9.
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1620, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // Enable flags are taken from the reply only when the simulation status is 1;
                    // any other status zeroes all seven enable fields, while the simulated values
                    // below are still read.
                    SimulateStatus = bytes[26];
                    if (SimulateStatus == 1)
                    {
                        TemperatureSimulateEnable = bytes[27];
                        LuxSimulateEnable = bytes[28];
                        // The device-type lists decide which byte holds the third enable:
                        // microwave types use 30, IR types 32 and UL types 40, and a type in more
                        // than one of these lists gets only the first match. Humidity and
                        // air-quality enables are chosen in a separate chain, so a microwave type
                        // that is also in the humidity list gets both.
                        if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                        {
                            WaveSimulateEnable = bytes[30];
                        }
                        else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                        {
                            IRSimulateEnable = bytes[32];
                        }
                        else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                        {
                            ULSimulateEnable = bytes[40];
                        }
                        if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                            HumiditySimulateEnable = bytes[29];
                        else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                            AirQualitySimulateEnable = bytes[30];
                    }
                    else
                    {
                        TemperatureSimulateEnable = 0; LuxSimulateEnable = 0; WaveSimulateEnable = 0; IRSimulateEnable = 0; ULSimulateEnable = 0; HumiditySimulateEnable = 0; AirQualitySimulateEnable = 0;
                    }
                    TemperatureSimulateValue = bytes[33];
                    // Lux is two bytes, high byte first: 0x07 and 0xD0 give 7*256+208 = 2000.
                    LuxSimulateValue = bytes[34] * 256 + bytes[35];
                    // The length checks keep shorter replies from throwing
                    // IndexOutOfRangeException: the IR value needs index 39 and the UL value needs
                    // index 41.
                    if (bytes.Length > 39)
                    {
                        IRSimulateValue = bytes[39];
                        if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                        {
                            WaveSimulateValue = bytes[37];
                        }
                    }
                    if (bytes.Length > 41)
                        ULSimulateValue = bytes[41];
                    if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))
                        HumiditySimulateValue = bytes[36];
                    else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                        AirQualitySimulateValue = bytes[37];
                    // The values were just read from the device, so no simulation write is
                    // pending.
                    isSaveSimulate = false;
                    // Called after every successful exchange in this class, before the next
                    // request: with 10 after reads and most writes, and with 20 after the
                    // indicator, compensation and simulation writes.
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
                // Types in specialDeviceTypeLits1502 never query indicators; other types query
                // them only while isHasLEDWorkState is still true.
                if (!Sensor_MiniDeviceTypeList.specialDeviceTypeLits1502.Contains(DeviceType))//1502特殊判断（没有）
                {
                    if (isHasLEDWorkState)
                    {
                        // Unlike the neighbouring queries, a failed 0xDB3E does not abort the
                        // read. It only records that the device has no indicator state, and
                        // reading continues with the sensor enables.
                        if (HDLUDP.AddBufToSndList(ref bytes, 0xDB3E, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            // Reply byte 27 fills a different indicator field per type: the
                            // working indicator for microwave, humidity and air-quality types
                            // (microwave also gets the wave indicator from 28), the IR indicator
                            // for IR types and the UL indicator for UL types. Types in none of
                            // these lists leave every indicator field unchanged.
                            if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                            {
                                WorkingIndicatorEnable = bytes[27];
                                WaveIndicatorEnable = bytes[28];
                            }
                            else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType)
                                || Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))//带虫湿度
                            {
                                WorkingIndicatorEnable = bytes[27];
                            }
                            else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                            {
                                IRSensorIndicatorEnable = bytes[27];
                            }
                            else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                            {
                                ULSensorIndicatorEnable = bytes[27];
                            }
                            //DefaultValue
                            if (isReadDefaultConfig)
                            {
                                // During a default read all four indicator flags become 1,
                                // whatever the type or reply.
                                WorkingIndicatorEnable = 1;
                                WaveIndicatorEnable = 1;
                                IRSensorIndicatorEnable = 1;
                                ULSensorIndicatorEnable = 1;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            isHasLEDWorkState = false;
                        }
                    }
                }
                OnProcess(2);
                bytes = null;
                #region  传感器使能
                // Query 0x161C returns the sensor enable flags at per-type offsets, and
                // SaveDeviceConfig puts each flag at its reply offset minus 26; for example, the
                // UL enable at 37 goes to index 11. The air-quality branch reads no temperature
                // enable.
                if (HDLUDP.AddBufToSndList(ref bytes, 0x161C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                    {
                        TemperatureSensorEnable = bytes[26]; LuxSensorEnable = bytes[27]; WaveSensorEnable = bytes[29]; DryContact1SensorEnable = bytes[30]; DryContact2SensorEnable = bytes[31]; UV1SensorEnable = bytes[32]; UV2SensorEnable = bytes[33]; LogicSensorEnable = bytes[34];
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))
                    {
                        TemperatureSensorEnable = bytes[26]; LuxSensorEnable = bytes[27]; HumiditySensorEnable = bytes[28]; DryContact1SensorEnable = bytes[32]; DryContact2SensorEnable = bytes[33]; UV1SensorEnable = bytes[34]; UV2SensorEnable = bytes[35]; LogicSensorEnable = bytes[36];
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                    {
                        LuxSensorEnable = bytes[27]; AirQualitySensorEnable = bytes[29]; DryContact1SensorEnable = bytes[32]; DryContact2SensorEnable = bytes[33]; UV1SensorEnable = bytes[34]; UV2SensorEnable = bytes[35]; LogicSensorEnable = bytes[36];
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                    {
                        TemperatureSensorEnable = bytes[26]; LuxSensorEnable = bytes[27]; IRSensorEnable = bytes[31]; UV1SensorEnable = bytes[34]; UV2SensorEnable = bytes[35]; LogicSensorEnable = bytes[36];
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                    {
                        TemperatureSensorEnable = bytes[26]; LuxSensorEnable = bytes[27]; ULSensorEnable = bytes[37]; UV1SensorEnable = bytes[34]; UV2SensorEnable = bytes[35]; LogicSensorEnable = bytes[36];
                    }
                    //DefaultValue
                    if (isReadDefaultConfig)
                    {
                        // A default read forces these eleven enable fields to 1 after the per-type
                        // parsing; ULSensorEnable is not among them and keeps its reply value.
                        TemperatureSensorEnable = 1; LuxSensorEnable = 1; IRSensorEnable = 1; HumiditySensorEnable = 1; AirQualitySensorEnable = 1; WaveSensorEnable = 1; DryContact1SensorEnable = 1; DryContact2SensorEnable = 1; UV1SensorEnable = 1; UV2SensorEnable = 1; LogicSensorEnable = 1;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
                #endregion
                OnProcess(3);
                // Only types in SensorsHasConstLuxDeviceTypeList have constant-lux settings; for
                // other types this block is skipped and the fields keep their values. This query
                // and its write pass false where the other exchanges pass the wireless-type check.
                if (Sensor_MiniDeviceTypeList.SensorsHasConstLuxDeviceTypeList.Contains(DeviceType))
                {
                    bytes = null;
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x16A9, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        ConstantLuxEnable = bytes[26];
                        // Value, KP and KI are 16-bit with the high byte first; cycle and low
                        // limit are single bytes. A default read sets the value to 2000 but keeps
                        // ConstantLuxLowLimit from the reply.
                        ConstantLuxValue = bytes[27] * 256 + bytes[28];
                        ConstantLuxKP = bytes[29] * 256 + bytes[30];
                        ConstantLuxKI = bytes[31] * 256 + bytes[32];
                        ConstantLuxCycle = bytes[33];
                        ConstantLuxLowLimit = bytes[34];
                        //DefaultValue
                        if (isReadDefaultConfig)
                        {
                            ConstantLuxEnable = 1; ConstantLuxValue = 2000; ConstantLuxKP = 1; ConstantLuxKI = 1; ConstantLuxCycle = 1;
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                // Progress goes from 4 to 5 with no work in between.
                OnProcess(4);
                OnProcess(5);
                bytes = null;
                #region  传感器补偿和灵敏度
                // Query 0x1600 returns the compensations at 26 to 28 and the IR and UL
                // sensitivities at 38 and 39. Microwave types also take WaveSensitivity from byte
                // 39, so for them ULSensitivity and WaveSensitivity hold the same reply value.
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1600, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    TemperatureCompensation = bytes[26];
                    LuxCompensation = bytes[27];
                    HumidityCompensation = bytes[28];
                    IRSensitivity = bytes[38];
                    ULSensitivity = bytes[39];
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                    {
                        WaveSensitivity = bytes[39];
                    }
                    //DefaultValue
                    if (isReadDefaultConfig)
                    {
                        // Default sensitivities of 8, 8 and 80 replace the reply values; the
                        // compensations keep their reply values.
                        IRSensitivity = 8; ULSensitivity = 8; WaveSensitivity = 80;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
                #endregion
            }
            #endregion
            #region 逻辑
            OnProcess(10);
            if (PageIndex == 0 || PageIndex == 2)
            {
                bytes = null;
                #region 逻辑功能开关
                // Two table queries come before the per-loop reads: 0x1618 gives one enable byte
                // per loop from offset 26, and 0x1631 gives one power-on recovery byte per loop at
                // the same offsets. Both go into MaxLogicCount-sized arrays, so the loop below can
                // index them by loop number minus one.
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1618, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    byte[] tmpEnable = new byte[MaxLogicCount];
                    byte[] tmpRecovery = new byte[MaxLogicCount];
                    Array.Copy(bytes, 26, tmpEnable, 0, MaxLogicCount);
                    CommonFunction.TimeBetwnNext(10, this);

                    bytes = null;
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x1631, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        Array.Copy(bytes, 26, tmpRecovery, 0, tmpRecovery.Length);
                        // The power-on delay follows the recovery flags at index
                        // 25+MaxLogicCount+1, which is 26+MaxLogicCount, for example 50 with 24
                        // loops. SaveDeviceConfig rebuilds this layout by appending the delay
                        // after the per-loop flags.
                        SensorPowerOnDelay = bytes[25 + MaxLogicCount + 1];
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    #region 读具体逻辑
                    // Loop numbers run from 1 to MaxLogicCount. An existing entry with the same
                    // LoopID is updated in place, so its FunctionGuid and other state are kept; a
                    // missing entry is created and appended.
                    for (byte intI = 1; intI <= MaxLogicCount; intI++)
                    {
                        SensorLogic oTmp = null;
                        if (mySensorLogicList.Where(p => p.LoopID == intI).Count() > 0)
                        {
                            oTmp = mySensorLogicList.Where(p => p.LoopID == intI).FirstOrDefault();
                        }
                        else
                        {
                            oTmp = new SensorLogic(DeviceGuid);
                            oTmp.LoopID = intI;
                            mySensorLogicList.Add(oTmp);
                        }
                        oTmp.PowerONRecovery = tmpRecovery[intI - 1];
                        // A default read forces recovery to 1, but FunctionEnable always comes
                        // from the device table.
                        if (isReadDefaultConfig) oTmp.PowerONRecovery = 1;
                        oTmp.FunctionEnable = tmpEnable[intI - 1];
                        // The request payload is the one-byte loop number. Reply bytes 27 to 46
                        // hold the 20-byte name, which CommonFunction.Byte2String decodes.
                        bytes = new byte[] { intI };
                        if (HDLUDP.AddBufToSndList(ref bytes, 0x1606, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                        {
                            byte[] tmpName = new byte[20];
                            for (int p = 0; p < 20; p++)
                            {
                                tmpName[p] = bytes[27 + p];
                            }
                            oTmp.Name = CommonFunction.Byte2String(tmpName);
                            // The name was just read, so no name write is pending for this loop.
                            oTmp.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;

                        #region 读Logic Logic Config
                        // Conditions, UV states and targets are read only for enabled loops or
                        // during a default read. A disabled loop instead has its target lists
                        // emptied and its limits and UV IDs reset in the else branch, with no
                        // further packet.
                        if (oTmp.FunctionEnable == 1 || isReadDefaultConfig)
                        {
                            bytes = new byte[] { intI };
                            // Query 0x160E returns the loop conditions, and the 0x1610 payload in
                            // SaveDeviceConfig puts each field at the reply offset minus 26:
                            // relation 27 goes to 1, condition mask 28/29 to 2/3, UV1 ID 49 to 23
                            // and condition number 53 to 27.
                            if (HDLUDP.AddBufToSndList(ref bytes, 0x160E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                            {
                                oTmp.LogicRelation = bytes[27];
                                // The 16-bit condition mask is stored as read; the save rebuilds
                                // the mask from the per-sensor flags of the logic entry instead of
                                // writing LogicConditionEnable back.
                                int iTmpEnable = bytes[28] * 256 + bytes[29];
                                oTmp.LogicConditionEnable = iTmpEnable;
                                // Delays and lux limits are 16-bit with the high byte first; for
                                // example, 0x01 and 0x2C give 300.
                                oTmp.TureDelayTime = bytes[30] * 256 + bytes[31];
                                oTmp.FalseDelayTime = bytes[32] * 256 + bytes[33];
                                oTmp.TemperatureLowLimit = bytes[34];
                                oTmp.TemperatureHighLimit = bytes[35];
                                oTmp.LuxLowLimit = bytes[36] * 256 + bytes[37];
                                oTmp.LuxHighLimit = bytes[38] * 256 + bytes[39];
                                // Byte 55 feeds both the UL condition here and the wave condition
                                // below; the save writes index 29 from the UL value, or from the
                                // wave value on microwave types.
                                oTmp.IRSesnroCondition = bytes[46];
                                oTmp.ULSesnroCondition = bytes[55];
                                oTmp.HumidityLowLimit = bytes[40];
                                oTmp.HumidityHighLimit = bytes[41];
                                oTmp.AirQualityLowLimit = bytes[42];
                                oTmp.AirQualityHighLimit = bytes[43];
                                oTmp.myLogicUVInfo1.ID = bytes[49];
                                // UV IDs outside 201 to 248 are replaced with 201 for the first
                                // and 202 for the second, so both name a switch in that range
                                // before the status queries below use them.
                                if (oTmp.myLogicUVInfo1.ID < 201 || oTmp.myLogicUVInfo1.ID > 248) oTmp.myLogicUVInfo1.ID = 201;
                                oTmp.myLogicUVInfo1.Condition = bytes[50];
                                oTmp.myLogicUVInfo2.ID = bytes[51];
                                if (oTmp.myLogicUVInfo2.ID < 201 || oTmp.myLogicUVInfo2.ID > 248) oTmp.myLogicUVInfo2.ID = 202;
                                // The two UV IDs are kept apart: a second ID equal to the first
                                // becomes first+1, so 205 and 205 give 206, and when the first is
                                // 248 the second becomes 247.
                                if (oTmp.myLogicUVInfo2.ID == oTmp.myLogicUVInfo1.ID)
                                {
                                    if (oTmp.myLogicUVInfo1.ID <= 247) oTmp.myLogicUVInfo2.ID = (byte)(oTmp.myLogicUVInfo1.ID + 1); else oTmp.myLogicUVInfo2.ID = 247;
                                }
                                oTmp.myLogicUVInfo2.Condition = bytes[52];
                                oTmp.LogicConditionNumber = bytes[53];
                                oTmp.LogicConditionStatus = bytes[54];
                                oTmp.WaveSesnroCondition = bytes[55];

                                oTmp.DryContact1SesnroCondition = bytes[47];
                                oTmp.DryContact2SesnroCondition = bytes[48];

                                //DefaultValue
                                if (isReadDefaultConfig)
                                {
                                    // Default-read limits: temperature 60 on microwave types and
                                    // 40 on others, humidity 40, lux 2000 and condition number 1.
                                    // The relation, mask, delays and UV settings stay as read.
                                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                                    {
                                        oTmp.TemperatureLowLimit = 60;
                                        oTmp.TemperatureHighLimit = 60;
                                    }
                                    else
                                    {
                                        oTmp.TemperatureLowLimit = 40;
                                        oTmp.TemperatureHighLimit = 40;
                                    }

                                    oTmp.HumidityLowLimit = 40;
                                    oTmp.HumidityHighLimit = 40;
                                    oTmp.LuxLowLimit = 2000;
                                    oTmp.LuxHighLimit = 2000;
                                    oTmp.LogicConditionNumber = 1;
                                }
                                // Clearing the flag means a save of a non-zero page does not
                                // resend this config while the flag stays false.
                                oTmp.isSaveLogicLogicConfig = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else
                                return false;

                            // For each UV ID, ReadLogicUVRemark runs first and must succeed. Then
                            // 0xE018, with the UV ID as payload, returns the current status at
                            // byte 26. The status is stored only if myUVRemark already has an
                            // entry with that UVID; otherwise the reply value is dropped.
                            if (!ReadLogicUVRemark(oTmp.myLogicUVInfo1.ID, true)) return false;
                            bytes = new byte[] { oTmp.myLogicUVInfo1.ID };
                            if (HDLUDP.AddBufToSndList(ref bytes, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.myLogicUVInfo1.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).Count() > 0)
                                {
                                    myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).FirstOrDefault().CurrentStatus = bytes[26];
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else 
                                return false;
                            // The same sequence runs for the second UV, which the checks above
                            // keep different from the first.
                            if (!ReadLogicUVRemark(oTmp.myLogicUVInfo2.ID, true)) return false;
                            bytes = new byte[] { oTmp.myLogicUVInfo2.ID };
                            if (HDLUDP.AddBufToSndList(ref bytes, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.myLogicUVInfo2.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).Count() > 0)
                                {
                                    myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).FirstOrDefault().CurrentStatus = bytes[26];
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else 
                                return false;

                            #region 读True、False目标
                            // Targets are rebuilt from scratch. The list is cleared, then
                            // MaxTargetCount queries of 0x1612 with payload {loop, target} each
                            // add one target, and a single failure returns false with the list
                            // only partly filled.
                            oTmp.TrueTarget.Clear();
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                bytes = new byte[] { intI, intJ };
                                if (HDLUDP.AddBufToSndList(ref bytes, 0x1612, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bytes[0], bytes[1]))
                                {
                                    // Each target is tied to this device and the loop's
                                    // FunctionGuid. Its type is converted from the device value by
                                    // ChangeTypeAsPanelType and isNeedChangeType is set, so the
                                    // save converts it back with GetValueAfterChangeType. A
                                    // default read stores type 0, which a page-0 save then skips.
                                    ControlTargets tmpTarget = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    tmpTarget.ID = intJ;
                                    tmpTarget.isNeedChangeType = true;
                                    if (isReadDefaultConfig) tmpTarget.Type = 0;
                                    else tmpTarget.Type = ControlTargets.ChangeTypeAsPanelType(bytes[28]);
                                    // Reply bytes 29 and 30 give the target's subnet and device
                                    // IDs, and bytes 31 to 34 give its four parameters.
                                    tmpTarget.SetSubnetIDAndDeviceID(bytes[29], bytes[30], this);
                                    tmpTarget.Param1 = bytes[31];
                                    tmpTarget.Param2 = bytes[32];
                                    tmpTarget.Param3 = bytes[33];
                                    tmpTarget.Param4 = bytes[34];
                                    tmpTarget.isSaveTargets = false;
                                    oTmp.TrueTarget.Add(tmpTarget);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                            oTmp.FalseTarget.Clear();
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                // False targets use the same query with the loop number shifted by
                                // MaxLogicCount, so loop 3 with 24 loops asks for 27. The save
                                // shifts by 24, or by 12 for SensorWith12LogicDeviceTypeList
                                // types.
                                bytes = new byte[] { (byte)(intI + MaxLogicCount), intJ };
                                if (HDLUDP.AddBufToSndList(ref bytes, 0x1612, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bytes[0], bytes[1]))
                                {
                                    ControlTargets tmpTarget = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    tmpTarget.ID = intJ;
                                    tmpTarget.isNeedChangeType = true;
                                    if (isReadDefaultConfig) tmpTarget.Type = 0;
                                    else tmpTarget.Type = ControlTargets.ChangeTypeAsPanelType(bytes[28]);
                                    tmpTarget.SetSubnetIDAndDeviceID(bytes[29], bytes[30], this);
                                    tmpTarget.Param1 = bytes[31];
                                    tmpTarget.Param2 = bytes[32];
                                    tmpTarget.Param3 = bytes[33];
                                    tmpTarget.Param4 = bytes[34];
                                    tmpTarget.isSaveTargets = false;
                                    oTmp.FalseTarget.Add(tmpTarget);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                            #endregion
                        }
                        else
                        {
                            // For a disabled loop no packets are sent. Targets are cleared and the
                            // limits get the same defaults as a default read, plus relation 0 and
                            // UV IDs 201 and 202; the name, enable and recovery values were
                            // already set above.
                            oTmp.TrueTarget.Clear();
                            oTmp.FalseTarget.Clear();
                            oTmp.LogicRelation = 0;
                            if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))
                            {
                                oTmp.TemperatureLowLimit = 60;
                                oTmp.TemperatureHighLimit = 60;
                            }
                            else
                            {
                                oTmp.TemperatureLowLimit = 40;
                                oTmp.TemperatureHighLimit = 40;
                            }
                            oTmp.HumidityLowLimit = 40;
                            oTmp.HumidityHighLimit = 40;
                            oTmp.LuxLowLimit = 2000;
                            oTmp.LuxHighLimit = 2000;
                            oTmp.LogicConditionNumber = 1;
                            oTmp.myLogicUVInfo1.ID = 201;
                            oTmp.myLogicUVInfo2.ID = 202;
                        }
                        #endregion
                        // Logic progress runs from 11 up to 10+MaxLogicCount, for example 34 with
                        // 24 loops, just below the security stage's 35.
                        OnProcess(10 + intI);
                    }
                    #endregion
                }
                else
                    return false;
                #endregion
            }
            #endregion
            #region 安防
            OnProcess(35);
            if (PageIndex == 0 || PageIndex == 3)
            {
                // The number of security entries depends on the type: 3 for microwave, 2 for
                // humidity and air-quality types, and 1 for the rest.
                byte maxCount = 1;
                if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                {
                    maxCount = 3;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType)
                               || Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    maxCount = 2;
                }
                // The list is cleared and rebuilt. An entry is added only after both its remark
                // query and its settings query succeed, so an abort leaves only the earlier
                // entries.
                mySensorSecuritySetting.Clear();
                for (byte i = 1; i <= maxCount; i++)
                {
                    bytes = new byte[] { i };
                    // Each entry is a PanelAC.SensorInfo created with the project GUID and
                    // numbered from 1.
                    PanelAC.SensorInfo panelAC = new PanelAC.SensorInfo(ProjectGuid);
                    panelAC.ID = i;
                    // 0x1624 returns the 20-byte remark at 27 to 46. 0x1628, asked with {entry,
                    // 0}, returns enable at 27, target subnet and device at 28 and 29, and channel
                    // at 30.
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x1624, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                    {
                        byte[] tmpbyte = new byte[20];
                        Array.Copy(bytes, 27, tmpbyte, 0, tmpbyte.Length);
                        panelAC.Remark = CommonFunction.Byte2String(tmpbyte);
                        panelAC.isSaveRemark = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    bytes = new byte[] { i, 0 };
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x1628, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                    {
                        panelAC.Enable = bytes[27];
                        byte subnetID = bytes[28];
                        byte deviceID = bytes[29];
                        panelAC.ChannelID = bytes[30];
                        panelAC.SetSubnetIDAndDeviceIDManual(subnetID, deviceID);
                        // Both save flags are cleared because the entry now matches the device.
                        panelAC.isSaveSensorInfo = false;
                        mySensorSecuritySetting.Add(panelAC);
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    // Integer progress within 35 to 45: with 3 entries, 10/3 = 3, 20/3 = 6 and
                    // 30/3 = 10 give 38, 41 and 45; with 1 entry it is 45.
                    OnProcess(i * 10 / maxCount + 35);
                }
            }
            #endregion
            // ReadDeviceRemarkAddSetReadPages runs for every page index after the sections above,
            // and a false result from it fails the whole read.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            OnProcess(100);
            return true;
        }
        #endregion

        #region 保存配置

        /// <summary>
        /// Writes in a fixed order: indicators, sensor enables, compensation, constant lux,
        /// simulation, logic tables, per-loop names, conditions and targets, UV remarks, then
        /// security entries. PageIndex 0 sends every group; any other index sends only flagged
        /// groups, whichever page the index names. A failed write returns false, leaving later
        /// groups unsent with their flags still set; isDeviceInfoChanged is cleared only when every
        /// write succeeds.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] bytes = null;
            if (!base.SaveDeviceConfig(PageIndex)) return false;//执行连接或重连检查
            OnProcess(1);
            if (!Sensor_MiniDeviceTypeList.specialDeviceTypeLits1502.Contains(DeviceType))//1502特殊判断（没有）
            {
                if (isHasLEDWorkState)
                {
                    // The 0xDB3C payload always starts with 2 and is followed by two flags. Types
                    // outside the humidity, air-quality, IR and UL lists send the working and wave
                    // flags; humidity and air-quality types send the working flag; IR and UL types
                    // send their own indicator flag, padded with 0.
                    if (PageIndex == 0 || isSensorIndicator)
                    {
                        bytes = new byte[] { 2, WorkingIndicatorEnable, WaveIndicatorEnable };
                        if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType)
                            || Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))//带虫湿度
                        {
                            bytes = new byte[] { 2, WorkingIndicatorEnable, 0 };
                        }
                        else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                        {
                            bytes = new byte[] { 2, IRSensorIndicatorEnable, 0 };
                        }
                        else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                        {
                            bytes = new byte[] { 2, ULSensorIndicatorEnable, 0 };
                        }
                        if (HDLUDP.AddBufToSndList(ref bytes, 0xDB3C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            isSensorIndicator = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                            return false;
                    }
                }
            }
            OnProcess(2);
            if (PageIndex == 0 || isSaveSensorEnable)
            {
                //传感器使能
                bytes = new byte[12];
                // Twelve zero bytes, with each flag placed at its 0x161C reply offset minus 26;
                // positions a type does not use stay 0. IR and UL types write temperature only
                // when they are also in SensorsHasTemperatureDeviceTypeList.
                if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                {
                    bytes[0] = TemperatureSensorEnable; bytes[1] = LuxSensorEnable; bytes[3] = WaveSensorEnable; bytes[4] = DryContact1SensorEnable; bytes[5] = DryContact2SensorEnable; bytes[6] = UV1SensorEnable; bytes[7] = UV2SensorEnable; bytes[8] = LogicSensorEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    bytes[0] = TemperatureSensorEnable; bytes[1] = LuxSensorEnable; bytes[2] = HumiditySensorEnable; bytes[6] = DryContact1SensorEnable; bytes[7] = DryContact2SensorEnable; bytes[8] = UV1SensorEnable; bytes[9] = UV2SensorEnable;
                    bytes[10] = LogicSensorEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))//MAS-LA-DL2
                {
                    bytes[1] = LuxSensorEnable; bytes[3] = AirQualitySensorEnable; bytes[6] = DryContact1SensorEnable; bytes[7] = DryContact2SensorEnable; bytes[8] = UV1SensorEnable; bytes[9] = UV2SensorEnable;
                    bytes[10] = LogicSensorEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))//带红外
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasTemperatureDeviceTypeList.Contains(DeviceType))//有温度
                        bytes[0] = TemperatureSensorEnable;
                    bytes[1] = LuxSensorEnable; bytes[5] = IRSensorEnable; bytes[8] = UV1SensorEnable; bytes[9] = UV2SensorEnable;
                    bytes[10] = LogicSensorEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasTemperatureDeviceTypeList.Contains(DeviceType))//有温度
                        bytes[0] = TemperatureSensorEnable;
                    bytes[1] = LuxSensorEnable; bytes[11] = ULSensorEnable; bytes[8] = UV1SensorEnable; bytes[9] = UV2SensorEnable;
                    bytes[10] = LogicSensorEnable;
                }
                if (HDLUDP.AddBufToSndList(ref bytes, 0x161E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            OnProcess(5);
            if (PageIndex == 0 || isSaveSensorCompensationOrSensitivity)
            {
                //传感器补偿和灵敏度
                bytes = new byte[14];
                bytes[0] = TemperatureCompensation;
                bytes[1] = LuxCompensation;
                if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    bytes[2] = HumidityCompensation;
                }
                bytes[6] = 2;
                bytes[7] = 5;
                bytes[8] = 2;
                bytes[9] = 2;
                bytes[10] = 2;
                // Sensitivity bytes: humidity types send 1 and 1, and air-quality types send 0 and
                // 0. All other types send the IR sensitivity, then the UL sensitivity on UL types
                // or the wave sensitivity on every remaining type.
                if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    bytes[12] = 1; bytes[13] = 1;
                }
                else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                {
                    bytes[12] = 0; bytes[13] = 0;
                }
                else
                {
                    bytes[12] = IRSensitivity;
                    if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                        bytes[13] = ULSensitivity;
                    else//带微波
                        bytes[13] = WaveSensitivity;
                }
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1602, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            OnProcess(6);
            if (PageIndex == 0 || isSaveConstantLux)
            {
                // Skipped for types without constant lux; in that case isSaveConstantLux stays
                // set.
                if (Sensor_MiniDeviceTypeList.SensorsHasConstLuxDeviceTypeList.Contains(DeviceType))
                {
                    //恒照度
                    bytes = new byte[] { ConstantLuxEnable, Convert.ToByte(ConstantLuxValue / 256), 
                    Convert.ToByte(ConstantLuxValue % 256), Convert.ToByte(ConstantLuxKP / 256), Convert.ToByte(ConstantLuxKP % 256),
                        Convert.ToByte(ConstantLuxKI / 256), Convert.ToByte(ConstantLuxKI % 256), ConstantLuxCycle, ConstantLuxLowLimit   };
                    // The payload splits value, KP and KI with the high byte first, so 2000
                    // becomes 7 and 208; Convert.ToByte throws OverflowException before this send
                    // if any of them is 65536 or more.
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x16AB, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(10, this);
                        isSaveConstantLux = false;
                    }
                    else
                        return false;
                }
            }
            if (PageIndex == 0 || isSaveSimulate)
            {
                // Sixteen-byte simulation payload at the 0x1620 reply offsets minus 26: status at
                // 0, enables at 1 to 6 and 14, values at 7 to 13 and 15. Only one type-specific
                // enable is written, taken from the first matching list, with microwave checked
                // first.
                bytes = new byte[16];
                bytes[0] = SimulateStatus;
                bytes[1] = TemperatureSimulateEnable;
                bytes[2] = LuxSimulateEnable;
                if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                {
                    bytes[4] = WaveSimulateEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    bytes[3] = HumiditySimulateEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                {
                    bytes[4] = AirQualitySimulateEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                {
                    bytes[6] = IRSimulateEnable;
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                {
                    bytes[14] = ULSimulateEnable;
                }
                bytes[7] = TemperatureSimulateValue;
                bytes[8] = Convert.ToByte(LuxSimulateValue / 256);
                bytes[9] = Convert.ToByte(LuxSimulateValue % 256);
                // Index 10 defaults to 20 and is replaced by the humidity value on humidity types.
                // Convert.ToByte throws OverflowException for any value passed to it that does not
                // fit in a byte.
                bytes[10] = 20;
                if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                    bytes[11] = Convert.ToByte(WaveSimulateValue);
                else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                {
                    bytes[10] = Convert.ToByte(HumiditySimulateValue);
                }
                else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                {
                    bytes[11] = Convert.ToByte(AirQualitySimulateValue);
                }
                else if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                    bytes[13] = Convert.ToByte(IRSimulateValue);
                else if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                    bytes[15] = Convert.ToByte(ULSimulateValue);
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1622, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSimulate = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            #region 逻辑
            OnProcess(10);
            if (PageIndex == 0 || isSaveLogicEnable)
            {
                // The enable table 0x161A has one byte per list entry, taken in list order, and is
                // skipped when the list is empty, even on page 0.
                if (mySensorLogicList.Count > 0)
                {
                    bytes = new byte[mySensorLogicList.Count];
                    for (byte i = 0; i < mySensorLogicList.Count; i++)
                    {
                        bytes[i] = mySensorLogicList[i].FunctionEnable;
                    }
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x161A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveLogicEnable = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
            }
            if (PageIndex == 0 || isSaveLogicPowerOnRecovery)
            {
                // The recovery table 0x1633 has one byte per list entry plus the power-on delay as
                // the last byte, matching the read layout from 26 onward; with an empty list it
                // carries only the delay.
                bytes = new byte[mySensorLogicList.Count + 1];
                bytes[bytes.Length - 1] = SensorPowerOnDelay;
                for (byte i = 0; i < mySensorLogicList.Count; i++)
                {
                    bytes[i] = mySensorLogicList[i].PowerONRecovery;
                }
                if (HDLUDP.AddBufToSndList(ref bytes, 0x1633, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveLogicPowerOnRecovery = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
            }
            // Logic entries are handled in list order: name, then conditions, then true and false
            // targets, and any failed step stops the save.
            foreach (SensorBasic.SensorLogic tmp in mySensorLogicList)
            {
                // Name payload: the loop number, then up to 20 bytes from
                // CommonFunction.StringToByte. Longer results are cut at 20, shorter ones are
                // followed by zeros, and a null name is sent as an empty string. The payload is
                // built even when the flag check below skips the send.
                bytes = new byte[21];
                bytes[0] = (byte)(tmp.LoopID);
                byte[] tmpbytes = CommonFunction.StringToByte(tmp.Name ?? "");
                if (tmpbytes.Length > 20)
                    Array.Copy(tmpbytes, 0, bytes, 1, 20);
                else
                    Array.Copy(tmpbytes, 0, bytes, 1, tmpbytes.Length);
                if (tmp.isSaveName || PageIndex == 0)
                {
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x1608, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmp.LoopID))
                    {
                        tmp.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                if (tmp.isSaveLogicLogicConfig || PageIndex == 0)
                {
                    // Thirty-byte condition payload at the 0x160E reply offsets minus 26. Indexes
                    // 18 and 19 stay 0, and the air-quality limits at 16 and 17 are filled only
                    // for air-quality types.
                    bytes = new byte[30];
                    bytes[0] = (byte)tmp.LoopID;
                    bytes[1] = tmp.LogicRelation;
                    int iTmp = 0;

                    // The mask is rebuilt from the loop's per-sensor flags, with bit values that
                    // depend on the type. Microwave with temperature, lux and wave gives 1|2|8 =
                    // 11, sent as 0 and 11; humidity with only UV1 gives 256, sent as 1 and 0.
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                    {

                        if (tmp.TemperatureSensorEnable) iTmp = iTmp | 1;
                        if (tmp.LuxSensorEnable) iTmp = iTmp | 2;
                        if (tmp.WaveSensorEnable) iTmp = iTmp | 8;

                        if (tmp.DryContact1SensorEnable) iTmp = iTmp | 16;
                        if (tmp.DryContact2SensorEnable) iTmp = iTmp | 32;
                        if (tmp.UV1SensorEnable) iTmp = iTmp | 64;
                        if (tmp.UV2SensorEnable) iTmp = iTmp | 128;
                        if (tmp.LogicConditionSensorEnable) iTmp = iTmp | 256;
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                    {
                        if (tmp.TemperatureSensorEnable) iTmp = iTmp | 1;
                        if (tmp.LuxSensorEnable) iTmp = iTmp | 2;
                        if (tmp.HumiditySensorEnable) iTmp = iTmp | 4;
                        if (tmp.DryContact1SensorEnable) iTmp = iTmp | 64;
                        if (tmp.DryContact2SensorEnable) iTmp = iTmp | 128;
                        if (tmp.UV1SensorEnable) iTmp = iTmp | 256;
                        if (tmp.UV2SensorEnable) iTmp = iTmp | 512;
                        if (tmp.LogicConditionSensorEnable) iTmp = iTmp | 1024;
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                    {
                        if (tmp.LuxSensorEnable) iTmp = iTmp | 2;
                        if (tmp.AirSensorEnable) iTmp = iTmp | 8;
                        if (tmp.DryContact1SensorEnable) iTmp = iTmp | 64;
                        if (tmp.DryContact2SensorEnable) iTmp = iTmp | 128;
                        if (tmp.UV1SensorEnable) iTmp = iTmp | 256;
                        if (tmp.UV2SensorEnable) iTmp = iTmp | 512;
                        if (tmp.LogicConditionSensorEnable) iTmp = iTmp | 1024;
                    }
                    else//带红外
                    {
                        // For every other type, the temperature bit is set only for
                        // temperature-capable types, IR bit 0x20 only for IR types, and UL bit
                        // 0x800 only for UL types.
                        if (Sensor_MiniDeviceTypeList.SensorsHasTemperatureDeviceTypeList.Contains(DeviceType))
                            if (tmp.TemperatureSensorEnable) iTmp = iTmp | 0x0001;
                        if (tmp.LuxSensorEnable) iTmp = iTmp | 0x0002;
                        if (Sensor_MiniDeviceTypeList.SensorsWithIRDeviceTypeList.Contains(DeviceType))
                            if (tmp.IRSensorEnable) iTmp = iTmp | 0x0020;
                        if (tmp.UV1SensorEnable) iTmp = iTmp | 0x0100;
                        if (tmp.UV2SensorEnable) iTmp = iTmp | 0x0200;
                        if (tmp.LogicConditionSensorEnable) iTmp = iTmp | 0x0400;
                        if (Sensor_MiniDeviceTypeList.SensorsWithULDeviceTypeList.Contains(DeviceType))
                            if (tmp.ULSensorEnable) iTmp = iTmp | 0x0800;
                    }

                    // High byte first. The (byte) casts keep only the low 8 bits, so these values
                    // wrap instead of throwing.
                    bytes[2] = (byte)(iTmp / 256);
                    bytes[3] = (byte)(iTmp % 256);
                    bytes[4] = (byte)(tmp.TureDelayTime / 256);
                    bytes[5] = (byte)(tmp.TureDelayTime % 256);
                    bytes[6] = (byte)(tmp.FalseDelayTime / 256);
                    bytes[7] = (byte)(tmp.FalseDelayTime % 256);
                    bytes[8] = tmp.TemperatureLowLimit;
                    bytes[9] = tmp.TemperatureHighLimit;
                    bytes[10] = (byte)(tmp.LuxLowLimit / 256);
                    bytes[11] = (byte)(tmp.LuxLowLimit % 256);
                    bytes[12] = (byte)(tmp.LuxHighLimit / 256);
                    bytes[13] = (byte)(tmp.LuxHighLimit % 256);
                    if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType))//带虫湿度
                    {
                        bytes[14] = tmp.HumidityLowLimit;
                        bytes[15] = tmp.HumidityHighLimit;
                    }
                    else
                    {
                        // Types without humidity send 20 for both humidity limits, whatever values
                        // are stored.
                        bytes[14] = 20;
                        bytes[15] = 20;
                    }
                    if (Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType))
                    {
                        bytes[16] = tmp.AirQualityLowLimit;
                        bytes[17] = tmp.AirQualityHighLimit;
                    }
                    bytes[20] = tmp.IRSesnroCondition;
                    // A 0xFF IR condition is sent as 0.
                    if (bytes[20] == 0xff)
                    {
                        bytes[20] = 0x00;
                    }
                    // Index 29 carries the UL condition. On microwave types the wave condition
                    // overwrites it below, and a final value of 255 there is sent as 0.
                    bytes[29] = tmp.ULSesnroCondition;

                    // Dry-contact conditions are sent only for microwave, humidity and air-quality
                    // types; other types leave 21 and 22 at 0.
                    bytes[21] = 0;
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType)
                        || Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(DeviceType)
                        || Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(DeviceType)
                        )
                    {
                        bytes[21] = tmp.DryContact1SesnroCondition;
                        bytes[22] = tmp.DryContact2SesnroCondition;
                    }
                    // The UV fields stay 0 when a UV info object is null.
                    if (tmp.myLogicUVInfo1 != null)
                    {
                        bytes[23] = tmp.myLogicUVInfo1.ID;
                        bytes[24] = tmp.myLogicUVInfo1.Condition;
                    }
                    if (tmp.myLogicUVInfo2 != null)
                    {
                        bytes[25] = tmp.myLogicUVInfo2.ID;
                        bytes[26] = tmp.myLogicUVInfo2.Condition;
                    }
                    bytes[27] = tmp.LogicConditionNumber;
                    bytes[28] = tmp.LogicConditionStatus;
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType))//带微波
                    {
                        bytes[29] = tmp.WaveSesnroCondition;
                    }
                    if (bytes[29] == 255) bytes[29] = 0;
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x1610, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmp.LoopID))
                    {
                        tmp.isSaveLogicLogicConfig = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                if (tmp.TrueTarget != null && tmp.TrueTarget.Count != 0)
                {
                    foreach (ControlTargets obj in tmp.TrueTarget)
                    {
                        if (PageIndex == 0 || obj.isSaveTargets)
                        {
                            // On a page-0 save, targets of type 0 or 0xFF are not sent but their
                            // flag is cleared; a flagged save of another page sends them whatever
                            // their type.
                            if (PageIndex == 0 && (obj.Type == 0 || obj.Type == 0xff))//正确性检查
                            {
                                obj.isSaveTargets = false;
                            }
                            else
                            {
                                bytes = new byte[9];
                                bytes[0] = (byte)tmp.LoopID;//逻辑回路
                                bytes[1] = obj.ID;//目标序号
                                bytes[2] = obj.Type;//面板类型
                                // Types converted on read by ChangeTypeAsPanelType are turned back
                                // into device values here.
                                if (obj.isNeedChangeType)
                                {
                                    bytes[2] = ControlTargets.GetValueAfterChangeType(obj.Type);
                                }
                                bytes[3] = obj.SubnetID;
                                bytes[4] = obj.DeviceID;
                                bytes[5] = obj.Param1;
                                bytes[6] = obj.Param2;
                                bytes[7] = obj.Param3;
                                bytes[8] = obj.Param4;
                                // 0x1614 payload: loop, target number, type, subnet, device and
                                // four parameters.
                                if (HDLUDP.AddBufToSndList(ref bytes, 0x1614, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)tmp.LoopID, obj.ID))
                                {
                                    obj.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                        }
                    }
                }
                // False targets are addressed as the loop number plus 24, or plus 12 for
                // SensorWith12LogicDeviceTypeList types, so loop 3 becomes 27 or 15;
                // Convert.ToByte throws if the sum passes 255.
                int logicStart = 24;
                if (Sensor_MiniDeviceTypeList.SensorWith12LogicDeviceTypeList.Contains(DeviceType))
                    logicStart = 12;
                if (tmp.FalseTarget != null && tmp.FalseTarget.Count != 0)
                {
                    foreach (ControlTargets obj in tmp.FalseTarget)
                    {
                        if (PageIndex == 0 || obj.isSaveTargets)
                        {
                            if (PageIndex == 0 && (obj.Type == 0 || obj.Type == 0xff))//正确性检查
                            {
                                obj.isSaveTargets = false;
                            }
                            else
                            {
                                bytes = new byte[9];
                                bytes[0] = Convert.ToByte(tmp.LoopID + logicStart);//逻辑回路
                                bytes[1] = obj.ID;//目标序号
                                bytes[2] = obj.Type;//面板类型
                                if (obj.isNeedChangeType)
                                {
                                    bytes[2] = ControlTargets.GetValueAfterChangeType(obj.Type);
                                }
                                bytes[3] = obj.SubnetID;
                                bytes[4] = obj.DeviceID;
                                bytes[5] = obj.Param1;
                                bytes[6] = obj.Param2;
                                bytes[7] = obj.Param3;
                                bytes[8] = obj.Param4;
                                if (HDLUDP.AddBufToSndList(ref bytes, 0x1614, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bytes[0], bytes[1]))
                                {
                                    obj.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                    return false;
                            }
                        }
                    }
                }
            }
            #endregion

            // Every UV remark is written on page 0, and only flagged ones otherwise; OnProcess(50)
            // is reported after each entry.
            foreach (SensorBasic.UVRemark obj in myUVRemark)
            {
                if (PageIndex == 0 || obj.isSaveUVInfo)
                {
                    bytes = new byte[24];
                    bytes[0] = Convert.ToByte(obj.UVID);
                    byte[] tmp1 = CommonFunction.StringToByte(obj.Remark);
                    if (tmp1.Length <= 20)
                        Array.Copy(tmp1, 0, bytes, 1, tmp1.Length);
                    else
                        Array.Copy(tmp1, 0, bytes, 1, 20);
                    // AutoOFFTime becomes an int; a positive value sets index 21 to 1 and is sent
                    // high byte first, so 300 goes out as 1 and 44. Values outside 0 to 65535 make
                    // Convert.ToByte throw OverflowException.
                    int timeValue = Convert.ToInt32(obj.AutoOFFTime);
                    if (timeValue > 0) bytes[21] = 1; else bytes[21] = 0;
                    bytes[22] = Convert.ToByte(timeValue / 256); bytes[23] = Convert.ToByte(timeValue % 256);
                    if (HDLUDP.AddBufToSndList(ref bytes, 0x160C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, obj.UVID))
                    {
                        obj.isSaveUVInfo = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                OnProcess(50);
            }

            // On a non-zero page this block runs only when the security list has entries. Each
            // entry sends its remark and its settings separately, each under its own flag.
            if (PageIndex == 0 || (mySensorSecuritySetting != null && mySensorSecuritySetting.Count != 0))
            {
                foreach (PanelAC.SensorInfo obj in mySensorSecuritySetting)
                {
                    if (PageIndex == 0 || obj.isSaveRemark)
                    {
                        // Remark payload: the entry ID, then up to 20 bytes of StringToByte
                        // output, matching the 0x1624 reply layout read from offset 27.
                        bytes = new byte[21];
                        bytes[0] = obj.ID; string str = obj.Remark;
                        byte[] tmp = CommonFunction.StringToByte(str);
                        if (tmp.Length <= 20)
                            Array.Copy(tmp, 0, bytes, 1, tmp.Length);
                        else
                            Array.Copy(tmp, 0, bytes, 1, 20);
                        if (HDLUDP.AddBufToSndList(ref bytes, 0x1626, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, obj.ID))
                        {
                            obj.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                    }
                    if (PageIndex == 0 || obj.isSaveSensorInfo)
                    {
                        // Settings payload of nine bytes: ID, enable, subnet, device and channel,
                        // followed by four zeros.
                        bytes = new byte[9];
                        bytes[0] = obj.ID; bytes[1] = obj.Enable;
                        bytes[2] = obj.SubnetID; bytes[3] = obj.DeviceID;
                        bytes[4] = obj.ChannelID;
                        if (HDLUDP.AddBufToSndList(ref bytes, 0x162A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, obj.ID))
                        {
                            obj.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                            return false;
                    }
                }
                // Reported only when the security block ran.
                OnProcess(80);
            }
            // Reached only when every write above succeeded, so the changed flag is cleared only
            // after a complete save.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
        #endregion
    }
}
