/*
 * Reads and writes the configuration of an eight-in-one sensor through HDLUDP request and reply
 * exchanges, on top of SensorBasic. ReadDeviceConfig pulls in the indicators, the sensor enables,
 * compensation, IR sensitivity and optional constant-lux settings. It also reads the logic blocks
 * with their UV switches and true and false targets, three security entries and the IR code list,
 * storing everything in shared fields and lists that SaveDeviceConfig later sends back. Both
 * methods call the base version first and return false at the first failed exchange. Reads clear
 * the save flags of each section; saves send everything on page 0 and otherwise only flagged
 * items, clearing each flag after its write succeeds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// Adds only a JSON marker string and an LED flag of its own. Every device value and list it
    /// fills is inherited and shared by the read and save paths below.
    /// </summary>
    [Serializable]
    public class Sensor_8In1 : SensorBasic
    {
        /// <summary>
        /// 设备类型标识符
        /// </summary>
        [JsonProperty]
        private string _Sensor_8In1JsonMark = "Sensor_8In1";

        /// <summary>
        /// Read-only view of the private field. Because the field carries JsonProperty, the marker
        /// text goes through Json.NET serialization even though it is private and has no setter.
        /// </summary>
        public string Sensor_8In1JsonMark { get { return _Sensor_8In1JsonMark; } }

        /// <summary>
        /// LED有无工作状态
        /// </summary>
        [JsonProperty]
        public bool isHasLEDWorkState = true;

        public Sensor_8In1()
        {
        }

        /// <summary>
        /// 回读默认值用
        /// </summary>
        public void ReadSensor8In1DefaulConfig()
        {
            // The flag must be set before the read, because ReadDeviceConfig checks it after
            // individual replies and overwrites the values it just read with fixed defaults.
            isReadDefaultConfig = true;
            // The try block keeps an exception from leaving isReadDefaultConfig stuck at true,
            // which would make later normal reads report defaults. The boolean result of the read
            // is discarded, so a read that stops part way keeps whatever sections it reached.
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            // Reached after normal completion and after a caught exception alike.
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// 回读详细配置
        /// </summary>
        /// <param name="PageIndex">读取页面索引，0全部，1基本，2逻辑，3安防，4IR</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            byte[] bufsnd = null;
            // The base read runs first and its failure aborts everything. OnProcess values then
            // rise from 1 to 100 as sections finish.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            // Page 0 (all) and page 1 (basic) read the indicators, sensor enables, compensation,
            // IR sensitivity and optional constant lux, in that order.
            if (PageIndex == 0 || PageIndex == 1)
            {
                if (PageIndex == 0 || PageIndex == 1)
                {
                    //读LED指示
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0xDB3E, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // On success AddBufToSndList has replaced bufsnd with the reply frame, so
                        // indexes 27 and 28 are reply bytes and not the null request. In default
                        // mode both indicators are then forced to 1.
                        IRSensorIndicatorEnable = bufsnd[27];
                        WorkingIndicatorEnable = bufsnd[28];
                        if (isReadDefaultConfig)
                        {
                            IRSensorIndicatorEnable = 1;
                            WorkingIndicatorEnable = 1;
                        }
                        // Clearing the save flag marks the freshly read values as in sync, so a
                        // later partial save with nonzero PageIndex does not resend them.
                        isSensorIndicator = false;
                        // TimeBetwnNext is called after each successful exchange here, with 10 on
                        // the read side and 20 on the save side.
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }
                    OnProcess(2);
                }
                // Resetting to null keeps the previous reply from being passed in as this
                // request's payload.
                bufsnd = null;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x165E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // Seven enable bytes come from reply offsets 26 to 32 in the order
                    // temperature, lux, IR, dry contact 1, dry contact 2, UV1, UV2.
                    // SaveDeviceConfig writes them back in the same order as a 7-byte payload.
                    // Default mode sets all seven to 1.
                    TemperatureSensorEnable = bufsnd[26];
                    LuxSensorEnable = bufsnd[27];
                    IRSensorEnable = bufsnd[28];
                    DryContact1SensorEnable = bufsnd[29];
                    DryContact2SensorEnable = bufsnd[30];
                    UV1SensorEnable = bufsnd[31];
                    UV2SensorEnable = bufsnd[32];
                    if (isReadDefaultConfig)
                    {
                        TemperatureSensorEnable = 1;
                        LuxSensorEnable = 1;
                        IRSensorEnable = 1;
                        DryContact1SensorEnable = 1;
                        DryContact2SensorEnable = 1;
                        UV1SensorEnable = 1;
                        UV2SensorEnable = 1;
                    }
                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(3);
                if (PageIndex == 0 || PageIndex == 1)
                {
                    //读温度补偿
                    bufsnd = null;
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1641, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // Compensation is a single raw byte at offset 26. It is saved back
                        // unchanged as the first byte of a 4-byte payload.
                        TemperatureCompensation = bufsnd[26];
                        isSaveSensorCompensationOrSensitivity = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    //读IR灵敏度
                    bufsnd = null;
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x166E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        IRSensitivity = bufsnd[26];
                        if (isReadDefaultConfig)
                        {
                            // In default mode IR sensitivity becomes 8 whatever the reply says.
                            IRSensitivity = 8;
                        }
                        // The same flag is cleared after both the compensation read and the
                        // sensitivity read, because the save side writes both values whenever this
                        // one flag is set.
                        isSaveSensorCompensationOrSensitivity = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    // Constant-lux settings exist only for device types in
                    // RENVETO8in1DeviceTypeWithConstLux. Other types skip this request and keep
                    // their previous constant-lux values.
                    if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceTypeWithConstLux.Contains(DeviceType))
                    {
                        bufsnd = null;
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x16A9, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            ConstantLuxEnable = bufsnd[26];
                            // Two-byte values are big-endian: bytes 0x07 and 0xD0 give 7 * 256 +
                            // 208 = 2000, the same value default mode sets. KP and KI use the same
                            // layout, and the save path splits them again with / 256 and % 256.
                            ConstantLuxValue = bufsnd[27] * 256 + bufsnd[28];
                            ConstantLuxKP = bufsnd[29] * 256 + bufsnd[30];
                            ConstantLuxKI = bufsnd[31] * 256 + bufsnd[32];
                            ConstantLuxCycle = bufsnd[33];
                            ConstantLuxLowLimit = bufsnd[34];
                            CommonFunction.TimeBetwnNext(10, this);
                            // Defaults are applied after the timing call but before
                            // isSaveConstantLux is cleared. ConstantLuxLowLimit keeps the device
                            // value even in default mode.
                            if (isReadDefaultConfig)
                            {
                                ConstantLuxEnable = 1;
                                ConstantLuxValue = 2000;
                                ConstantLuxKP = 1;
                                ConstantLuxKI = 1;
                                ConstantLuxCycle = 1;
                            }
                            isSaveConstantLux = false;
                        }
                        else return false;
                    }
                    OnProcess(4);
                }
            }
            OnProcess(10);
            // Page 2 reads the logic blocks, numbered 1 to MaxLogicCount.
            if (PageIndex == 0 || PageIndex == 2)
            {
                //读Logic功能
                bufsnd = null;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x165A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // The reply carries one enable byte per block starting at offset 26, and block
                    // n uses temp[n - 1].
                    byte[] temp = new byte[MaxLogicCount];
                    Array.Copy(bufsnd, 26, temp, 0, MaxLogicCount);
                    // Clearing the logic-enable flag here means later partial saves skip the
                    // enable frame until an enable is changed again.
                    isSaveLogicEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);
                    for (byte intI = 1; intI <= MaxLogicCount; intI++)
                    {
                        SensorLogic oTmp = null;
                        // Existing entries are matched by LoopID and updated in place, so objects
                        // held elsewhere survive a reread. Missing blocks are created and
                        // appended, so list order follows first creation and not LoopID.
                        // SaveDeviceConfig writes the enable bytes by list position.
                        if (mySensorLogicList.Where(p => p.LoopID == intI).Count() > 0)
                        {
                            oTmp = mySensorLogicList.Where(p => p.LoopID == intI).FirstOrDefault();
                        }
                        else
                        {
                            // A new block gets the device GUID and its LoopID. Its FunctionGuid is
                            // later handed to each target read for it.
                            oTmp = new SensorLogic(DeviceGuid);
                            oTmp.LoopID = intI;
                            mySensorLogicList.Add(oTmp);
                        }
                        oTmp.FunctionEnable = temp[intI - 1];
                        //读Param Name
                        bufsnd = new byte[] { intI };
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1648, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                        {
                            byte[] tempParam = new byte[20];
                            for (int i = 0; i < 20; i++)
                            {
                                // Name bytes are reply offsets 27 to 46, 20 bytes turned into text
                                // by Byte2String. The save path cuts or pads the name to the same
                                // 20 bytes.
                                tempParam[i] = bufsnd[27 + i];
                            }
                            oTmp.Name = CommonFunction.Byte2String(tempParam);
                            oTmp.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        //读Param 逻辑详细
                        if (oTmp.FunctionEnable == 1 || isReadDefaultConfig)
                        {
                            // Detailed settings, UV switches and targets are read only for enabled
                            // blocks, or for every block in default mode. Disabled blocks go to
                            // the else branch and get local defaults without any exchange.
                            bufsnd = new byte[] { intI };
                            if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1650, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                            {
                                oTmp.LogicRelation = bufsnd[27];
                                oTmp.LogicConditionEnable = bufsnd[28];
                                // TureDelayTime, both lux limits and FalseDelayTime are big-endian
                                // pairs. The condition bytes are stored raw.
                                oTmp.TureDelayTime = bufsnd[29] * 256 + bufsnd[30];
                                oTmp.LuxLowLimit = bufsnd[31] * 256 + bufsnd[32];
                                oTmp.LuxHighLimit = bufsnd[33] * 256 + bufsnd[34];
                                oTmp.IRSesnroCondition = bufsnd[35];
                                oTmp.DryContact1SesnroCondition = bufsnd[36];
                                oTmp.DryContact2SesnroCondition = bufsnd[37];
                                oTmp.myLogicUVInfo1.ID = bufsnd[38];
                                // UV IDs outside 201 to 240 fall back to 201 for the first switch
                                // and 202 for the second, so reply bytes of 0 give 201 and 202.
                                if (oTmp.myLogicUVInfo1.ID < 201 || oTmp.myLogicUVInfo1.ID > 240)
                                    oTmp.myLogicUVInfo1.ID = 201;
                                oTmp.myLogicUVInfo1.Condition = bufsnd[39];
                                oTmp.myLogicUVInfo2.ID = bufsnd[40];
                                if (oTmp.myLogicUVInfo2.ID < 201 || oTmp.myLogicUVInfo2.ID > 240)
                                    oTmp.myLogicUVInfo2.ID = 202;
                                // When both IDs end up equal, the second one is moved: 205 and 205
                                // become 205 and 206, while 240 and 240 become 240 and 239. The
                                // second ID therefore stays within 201 to 240.
                                if (oTmp.myLogicUVInfo2.ID == oTmp.myLogicUVInfo1.ID)
                                {
                                    //给个不一样的值,如果UV1有值，那么UV2就不会有201，202给UV1
                                    if (oTmp.myLogicUVInfo1.ID < 240) oTmp.myLogicUVInfo2.ID = (byte)(oTmp.myLogicUVInfo1.ID + 1);
                                    else oTmp.myLogicUVInfo2.ID = 239;
                                }
                                oTmp.myLogicUVInfo2.Condition = bufsnd[41];
                                oTmp.FalseDelayTime = bufsnd[42] * 256 + bufsnd[43];
                                oTmp.TemperatureLowLimit = bufsnd[44];
                                oTmp.TemperatureHighLimit = bufsnd[45];
                                // Default mode overrides only the limits and LogicConditionNumber.
                                // Relation, delays and conditions keep their reply values.
                                if (isReadDefaultConfig)
                                {
                                    oTmp.TemperatureLowLimit = 40;
                                    oTmp.TemperatureHighLimit = 40;
                                    oTmp.LuxLowLimit = 2000;
                                    oTmp.LuxHighLimit = 2000;
                                    oTmp.LogicConditionNumber = 1;
                                }
                                // The block's logic settings are now marked in sync. Its name flag
                                // was cleared above, and target flags are cleared one target at a
                                // time.
                                oTmp.isSaveLogicLogicConfig = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;

                            //读UV开关状态,从列表找
                            if (!ReadLogicUVRemark(oTmp.myLogicUVInfo1.ID, true)) return false;
                            // ReadLogicUVRemark must succeed for the ID before its status is
                            // requested. The status byte at reply offset 26 is stored only if
                            // myUVRemark holds an entry with that UVID; otherwise it is dropped
                            // and the read does not fail.
                            bufsnd = new byte[] { oTmp.myLogicUVInfo1.ID };
                            if (HDLUDP.AddBufToSndList(ref bufsnd, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.myLogicUVInfo1.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).Count() > 0)
                                {
                                    myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo1.ID).FirstOrDefault().CurrentStatus = bufsnd[26];
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;

                            //读UV开关状态,从列表找
                            if (!ReadLogicUVRemark(oTmp.myLogicUVInfo2.ID, true)) return false;
                            // The adjustment above makes the two IDs different, so two separate
                            // switches are queried.
                            bufsnd = new byte[] { oTmp.myLogicUVInfo2.ID };
                            if (HDLUDP.AddBufToSndList(ref bufsnd, 0xE018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.myLogicUVInfo2.ID))
                            {
                                if (myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).Count() > 0)
                                {
                                    myUVRemark.Where(p => p.UVID == oTmp.myLogicUVInfo2.ID).FirstOrDefault().CurrentStatus = bufsnd[26];
                                }
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else return false;

                            //读LogicCondition和Target
                            oTmp.TrueTarget.Clear();
                            // The true list is cleared and rebuilt from MaxTargetCount requests
                            // with payload {block, target}. Any failure returns false and leaves
                            // the list partly filled.
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                bufsnd = new byte[] { intI, intJ };
                                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1654, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bufsnd[0], bufsnd[1]))
                                {
                                    // Targets carry the device GUID and the block GUID.
                                    // isNeedChangeType tells the save path to turn Type back with
                                    // GetValueAfterChangeType, the counterpart of
                                    // ChangeTypeAsPanelType used here.
                                    ControlTargets otmp = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    otmp.ID = intJ;
                                    otmp.isNeedChangeType = true;
                                    // Targets read in default mode get Type 0. A full save skips
                                    // Type 0 and 255 targets, so defaulted targets are not written
                                    // back.
                                    if (isReadDefaultConfig) otmp.Type = 0;
                                    else otmp.Type = ControlTargets.ChangeTypeAsPanelType(bufsnd[28]);
                                    // Target subnet and device come from reply bytes 29 and 30,
                                    // and the four parameters from bytes 31 to 34.
                                    otmp.SetSubnetIDAndDeviceID(bufsnd[29], bufsnd[30], this);
                                    otmp.Param1 = bufsnd[31];
                                    otmp.Param2 = bufsnd[32];
                                    otmp.Param3 = bufsnd[33];
                                    otmp.Param4 = bufsnd[34];
                                    otmp.isSaveTargets = false;
                                    oTmp.TrueTarget.Add(otmp);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }
                            oTmp.FalseTarget.Clear();
                            for (byte intJ = 1; intJ <= MaxTargetCount; intJ++)
                            {
                                // False targets are addressed as block number intI +
                                // MaxLogicCount, so block 3's false list is requested as 3 +
                                // MaxLogicCount. The save path uses the same offset.
                                bufsnd = new byte[] { (byte)(intI + MaxLogicCount), intJ };
                                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1654, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, bufsnd[0], bufsnd[1]))
                                {
                                    ControlTargets otmp = new ControlTargets(DeviceGuid, oTmp.FunctionGuid);
                                    otmp.ID = intJ;
                                    otmp.isNeedChangeType = true;
                                    if (isReadDefaultConfig) otmp.Type = 0;
                                    else otmp.Type = ControlTargets.ChangeTypeAsPanelType(bufsnd[28]);
                                    otmp.SetSubnetIDAndDeviceID(bufsnd[29], bufsnd[30], this);
                                    otmp.Param1 = bufsnd[31];
                                    otmp.Param2 = bufsnd[32];
                                    otmp.Param3 = bufsnd[33];
                                    otmp.Param4 = bufsnd[34];
                                    otmp.isSaveTargets = false;
                                    oTmp.FalseTarget.Add(otmp);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }
                        }
                        else
                        {
                            //未启用的值，清空所有绑定
                            oTmp.TrueTarget.Clear();
                            oTmp.FalseTarget.Clear();
                            // These reset values match what default mode writes after a read:
                            // temperature limits 40, lux limits 2000 and condition number 1. UV
                            // IDs 201 and 202 are the same fallback used for out-of-range replies.
                            oTmp.LogicRelation = 0;
                            oTmp.TemperatureLowLimit = 40;
                            oTmp.TemperatureHighLimit = 40;
                            oTmp.LuxLowLimit = 2000;
                            oTmp.LuxHighLimit = 2000;
                            oTmp.LogicConditionNumber = 1;
                            oTmp.myLogicUVInfo1.ID = 201;
                            oTmp.myLogicUVInfo2.ID = 202;
                        }
                        // Progress is 10 plus the block number.
                        OnProcess(10 + intI);
                    }
                }
                else return false;
            }
            OnProcess(35);
            // Page 3 rebuilds the three security entries from scratch. The list is cleared first,
            // and an entry is added only after both its remark and its settings have been read.
            if (PageIndex == 0 || PageIndex == 3)
            {
                mySensorSecuritySetting.Clear();
                //读安防设置
                for (byte intI = 1; intI <= 3; intI++)
                {
                    bufsnd = new byte[] { intI };
                    // Entries are created with ProjectGuid, while logic blocks and IR slots use
                    // DeviceGuid.
                    PanelAC.SensorInfo oTmp = new PanelAC.SensorInfo(ProjectGuid);
                    oTmp.ID = intI;
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1666, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                    {
                        byte[] tempParam = new byte[20];
                        // The remark is 20 bytes from reply offset 27.
                        Array.Copy(bufsnd, 27, tempParam, 0, tempParam.Length);
                        oTmp.Remark = CommonFunction.Byte2String(tempParam);
                        oTmp.isSaveRemark = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    // This request sends {entry, 0} but passes only the entry number in the
                    // trailing arguments.
                    bufsnd = new byte[] { intI, 0 };
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x166A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, intI))
                    {
                        // Reply byte 27 is the enable, bytes 28 and 29 the target subnet and
                        // device, and byte 30 the channel. The save path sends them back in that
                        // order after the entry ID.
                        oTmp.Enable = bufsnd[27];
                        byte tempSubID = bufsnd[28];
                        byte tempDevID = bufsnd[29];
                        oTmp.ChannelID = bufsnd[30];
                        // Subnet and device are kept in locals and applied together through
                        // SetSubnetIDAndDeviceIDManual.
                        oTmp.SetSubnetIDAndDeviceIDManual(tempSubID, tempDevID);
                        oTmp.isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    mySensorSecuritySetting.Add(oTmp);
                    OnProcess(35 + intI);
                }
            }
            OnProcess(40);
            // Page 4 reads IR storage usage, makes sure slots 1 to 200 exist, fetches the stored
            // code IDs page by page, then reads the names of the codes that are present.
            if (PageIndex == 0 || PageIndex == 4)
            {
                //读IR状态
                bufsnd = null;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1696, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    // Usage is bytes 27-28 divided by bytes 25-26, both big-endian, so 50 used of
                    // 200 gives 0.25. The casts to double mean a zero total gives NaN or infinity
                    // instead of an exception.
                    CurrentUseSpace = (double)(bufsnd[27] * 256 + bufsnd[28]) / (double)(bufsnd[25] * 256 + bufsnd[26]);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                //获取IRCode清单
                for (int i = 1; i <= 200; i++)
                {
                    // Missing slots are created empty and disabled. Existing slots keep their
                    // codes and names, and the list is not shrunk here.
                    if (IRCodes.Where(p => p.LoopID == i).Count() <= 0)
                    {
                        IRCode tmp = new IRCode(DeviceGuid);
                        tmp.IRLength = 0;
                        tmp.LoopID = i;
                        tmp.Codes = "";
                        tmp.Name = "";
                        tmp.FunctionEnable = 0;
                        tmp.isDeleteCodes = false;
                        this.IRCodes.Add(tmp);
                    }
                }

                int PageCount = 0;
                byte IRCodesGroupCount = 0;
                byte IRCodesIDIndex = 0;
                byte EndGroupIRCodesCount = 0;
                // The reply gives the number of stored codes at byte 26 and a starting index at
                // byte 27.
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x168A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    IRCodesGroupCount = bufsnd[26];
                    IRCodesIDIndex = bufsnd[27];
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                // Code IDs are fetched at most 11 per page. With 25 codes, 25 / 11 gives 2 pages
                // with a remainder of 3, so there are 3 pages and the last asks for 3. With 22
                // codes there are exactly 2 full pages. With 0 codes no page is fetched and every
                // slot ends up disabled below.
                if (IRCodesGroupCount > 11)
                {
                    PageCount = IRCodesGroupCount / 11;
                    if (IRCodesGroupCount % 11 != 0)
                    {
                        PageCount++;
                        EndGroupIRCodesCount = Convert.ToByte(IRCodesGroupCount % 11);
                    }
                }
                else if (IRCodesGroupCount != 0 && IRCodesGroupCount <= 11)
                    PageCount = 1;
                // IDS collects distinct code IDs across all pages.
                List<byte> IDS = new List<byte>();
                for (int i = 0; i < PageCount; i++)
                {
                    // The payload is {start index, count}. Reply byte 40 becomes the start index
                    // for the next page.
                    bufsnd = new byte[2];
                    bufsnd[0] = IRCodesIDIndex;
                    bufsnd[1] = 11;
                    if (i == PageCount - 1 && EndGroupIRCodesCount != 0)
                    {
                        bufsnd[1] = EndGroupIRCodesCount;
                    }
                    byte IRIDCount = bufsnd[1];
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x168C, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        IRCodesIDIndex = bufsnd[40];
                        for (int j = 0; j < IRIDCount; j++)
                        {
                            // IDs from reply offset 29 onward are added once each and never beyond
                            // the reported total, so IDs repeated across pages do not grow the
                            // list.
                            if (!IDS.Contains(bufsnd[29 + j]) && IDS.Count < IRCodesGroupCount)
                            {
                                IDS.Add(bufsnd[29 + j]);
                            }
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                // Every slot is disabled first, so codes no longer on the device end up disabled.
                // A slot is then enabled when a collected ID equals its LoopID - 1; for example,
                // ID 0 enables slot 1.
                this.IRCodes.ToList().ForEach(t => { t.FunctionEnable = 0; });
                for (int i = 0; i < IRCodes.Count; i++)
                {
                    for (int j = 0; j < IDS.Count; j++)
                    {
                        if ((IRCodes[i].LoopID - 1) == Convert.ToInt32(IDS[j]))
                        {
                            IRCodes[i].FunctionEnable = 1;
                            break;
                        }
                    }
                }
                for (int i = 0; i < IRCodes.Count; i++)
                {
                    if (IRCodes[i].FunctionEnable == 1)
                    {
                        bufsnd = new byte[2];
                        // IR IDs on the wire are zero-based, so slot LoopID 1 is ID 0.
                        bufsnd[0] = Convert.ToByte(IRCodes[i].LoopID - 1);
                        bufsnd[1] = 0;
                        byte[] tmpName = new byte[20];
                        // Each present code's 20-byte name arrives in two requests, {ID, 0} and
                        // {ID, 1}. The 10 bytes at reply offset 29 of each fill the first and
                        // second half of tmpName.
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x168E, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            Array.Copy(bufsnd, 29, tmpName, 0, 10);
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        bufsnd = new byte[2];
                        bufsnd[0] = Convert.ToByte(IRCodes[i].LoopID - 1);
                        bufsnd[1] = 1;
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x168E, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            Array.Copy(bufsnd, 29, tmpName, 10, 10);
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        IRCodes[i].Name = CommonFunction.Byte2String(tmpName);
                    }
                    // Progress spreads from 40 to 49 across the slots: with 200 slots, index 100
                    // reports 45.
                    OnProcess(40 + 10 * i / IRCodes.Count);
                }
            }
            // Device remark handling for the chosen page runs last, after every section above has
            // succeeded.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            OnProcess(100);
            return true;
        }
        /// <summary>
        /// PageIndex 0 sends every section. Any other value sends only sections or items whose save
        /// flags are set, whatever page that number names. Each successful write clears its own
        /// flag, so after a failure the flags still set mark what was not sent.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] bufsnd = null;
            if (!base.SaveDeviceConfig(PageIndex))
                return false;
            OnProcess(1);
            if (PageIndex == 0 || isSensorIndicator)
            {
                // The indicator payload is a leading 2 followed by the IR and working indicator
                // bytes that the read took from offsets 27 and 28.
                bufsnd = new byte[3];
                bufsnd[0] = 2;
                bufsnd[1] = IRSensorIndicatorEnable;
                bufsnd[2] = WorkingIndicatorEnable;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0xDB3C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSensorIndicator = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(2);
            // The seven enables go out in the order the read took them from reply offsets 26 to
            // 32.
            if (PageIndex == 0 || isSaveSensorEnable)
            {
                bufsnd = new byte[7];
                bufsnd[0] = TemperatureSensorEnable;
                bufsnd[1] = LuxSensorEnable;
                bufsnd[2] = IRSensorEnable;
                bufsnd[3] = DryContact1SensorEnable;
                bufsnd[4] = DryContact2SensorEnable;
                bufsnd[5] = UV1SensorEnable;
                bufsnd[6] = UV2SensorEnable;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1660, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorEnable = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(5);
            if (PageIndex == 0 || isSaveSensorCompensationOrSensitivity)
            {
                // Only the first of the 4 bytes is set, and the rest go out as zeros. Compensation
                // and IR sensitivity share one flag, so both are written when either has changed.
                bufsnd = new byte[4];
                bufsnd[0] = TemperatureCompensation;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1643, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
                bufsnd = new byte[1];
                bufsnd[0] = IRSensitivity;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1670, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveSensorCompensationOrSensitivity = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(6);
            if (PageIndex == 0 || isSaveConstantLux)
            {
                bufsnd = new byte[9];
                bufsnd[0] = ConstantLuxEnable;
                // Big-endian split: 2000 becomes 7 and 208. Convert.ToByte throws
                // OverflowException when a value is 65536 or more or negative, because a byte then
                // falls outside 0 to 255.
                bufsnd[1] = Convert.ToByte(ConstantLuxValue / 256);
                bufsnd[2] = Convert.ToByte(ConstantLuxValue % 256);
                bufsnd[3] = Convert.ToByte(ConstantLuxKP / 256);
                bufsnd[4] = Convert.ToByte(ConstantLuxKP % 256);
                bufsnd[5] = Convert.ToByte(ConstantLuxKI / 256);
                bufsnd[6] = Convert.ToByte(ConstantLuxKI % 256);
                bufsnd[7] = ConstantLuxCycle;
                bufsnd[8] = ConstantLuxLowLimit;
                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x16AB, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                    isSaveConstantLux = false;
                }
                else return false;
            }
            OnProcess(7);
            if (PageIndex == 0 || isSaveLogicEnable)
            {
                // Enable bytes are sent one per list entry in list order. Nothing is sent for an
                // empty list.
                if (mySensorLogicList.Count > 0)
                {
                    bufsnd = new byte[mySensorLogicList.Count];
                    for (byte intI = 0; intI < mySensorLogicList.Count; intI++)
                    {
                        bufsnd[intI] = mySensorLogicList[intI].FunctionEnable;
                    }
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x165C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveLogicEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            OnProcess(8);
            foreach (SensorLogic oTmp in mySensorLogicList)
            {
                // The name is cut to 20 bytes or zero-padded after the LoopID byte, 21 bytes in
                // all. The buffer is built for each block but sent only when flagged or on a full
                // save.
                bufsnd = new byte[21];
                bufsnd[0] = (byte)oTmp.LoopID;
                byte[] nameInfo = CommonFunction.StringToByte(oTmp.Name ?? "");
                if (nameInfo.Length > 20)
                {
                    Array.Copy(nameInfo, 0, bufsnd, 1, 20);
                }
                else
                {
                    Array.Copy(nameInfo, 0, bufsnd, 1, nameInfo.Length);
                }
                if (oTmp.isSaveName || PageIndex == 0)
                {
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x164A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)oTmp.LoopID))
                    {
                        oTmp.isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                if (oTmp.isSaveLogicLogicConfig || PageIndex == 0)
                {
                    bufsnd = new byte[21];
                    bufsnd[0] = (byte)oTmp.LoopID;
                    bufsnd[1] = oTmp.LogicRelation;
                    // The bits are temperature 1, lux 2, IR 4, dry contact 1 8, dry contact 2
                    // 0x10, UV1 0x20 and UV2 0x40. With temperature and IR enabled, the byte is 1
                    // | 4 = 5.
                    byte inputDevice = 0;
                    if (oTmp.TemperatureSensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 1);
                    if (oTmp.LuxSensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 2);
                    if (oTmp.IRSensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 4);
                    if (oTmp.DryContact1SensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 8);
                    if (oTmp.DryContact2SensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 0X10);
                    if (oTmp.UV1SensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 0X20);
                    if (oTmp.UV2SensorEnable)
                        inputDevice = Convert.ToByte(inputDevice | 0X40);
                    bufsnd[2] = inputDevice;
                    // These pairs use a plain byte cast, which keeps the low 8 bits without
                    // throwing. FalseDelayTime below uses Convert.ToByte, which throws on
                    // overflow.
                    bufsnd[3] = (byte)(oTmp.TureDelayTime / 256);
                    bufsnd[4] = (byte)(oTmp.TureDelayTime % 256);
                    bufsnd[5] = (byte)(oTmp.LuxLowLimit / 256);
                    bufsnd[6] = (byte)(oTmp.LuxLowLimit % 256);
                    bufsnd[7] = (byte)(oTmp.LuxHighLimit / 256);
                    bufsnd[8] = (byte)(oTmp.LuxHighLimit % 256);
                    bufsnd[9] = oTmp.IRSesnroCondition;
                    bufsnd[10] = oTmp.DryContact1SesnroCondition;
                    bufsnd[11] = oTmp.DryContact2SesnroCondition;
                    // 201 and 202 are written first, so a null UV info still sends the same
                    // fallback IDs the read path uses, with condition bytes left at 0.
                    bufsnd[12] = 201;//ID1
                    bufsnd[14] = 202;//ID2
                    if (oTmp.myLogicUVInfo1 != null)
                    {
                        bufsnd[12] = oTmp.myLogicUVInfo1.ID;
                        bufsnd[13] = oTmp.myLogicUVInfo1.Condition;
                    }
                    if (oTmp.myLogicUVInfo2 != null)
                    {
                        bufsnd[14] = oTmp.myLogicUVInfo2.ID;
                        bufsnd[15] = oTmp.myLogicUVInfo2.Condition;
                    }
                    bufsnd[16] = Convert.ToByte(oTmp.FalseDelayTime / 256);
                    bufsnd[17] = Convert.ToByte(oTmp.FalseDelayTime % 256);
                    // Temperature limits are sent only for types in
                    // RENVETO8in1DeviceTypewithTemperature. Other types send 0 in bytes 18 and 19.
                    if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceTypewithTemperature.Contains(DeviceType))
                    {
                        bufsnd[18] = Convert.ToByte(oTmp.TemperatureLowLimit);
                        bufsnd[19] = Convert.ToByte(oTmp.TemperatureHighLimit);
                    }
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1652, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)oTmp.LoopID))
                    {
                        oTmp.isSaveLogicLogicConfig = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                //将TrueTaget、FalseTarget写入面板
                if (oTmp.TrueTarget != null && oTmp.TrueTarget.Count != 0)
                {
                    foreach (ControlTargets oT in oTmp.TrueTarget)
                    {
                        if (PageIndex == 0 || oT.isSaveTargets)
                        {
                            // On a full save, Type 0 and 255 targets are not sent and are marked
                            // saved. On a partial save a flagged target is sent whatever its Type.
                            if ((PageIndex == 0) && (oT.Type == 0 || oT.Type == 255))
                            {
                                //不保存空的控制模块
                                oT.isSaveTargets = false;
                            }
                            else
                            {
                                bufsnd = new byte[9];
                                bufsnd[0] = (byte)oTmp.LoopID;
                                bufsnd[1] = oT.ID;
                                bufsnd[2] = oT.Type;
                                // isNeedChangeType, set by the read path, turns the stored type
                                // back into the device's value.
                                if (oT.isNeedChangeType)
                                {
                                    bufsnd[2] = ControlTargets.GetValueAfterChangeType(oT.Type);
                                }
                                bufsnd[3] = oT.SubnetID;
                                bufsnd[4] = oT.DeviceID;
                                bufsnd[5] = oT.Param1;
                                bufsnd[6] = oT.Param2;
                                bufsnd[7] = oT.Param3;
                                bufsnd[8] = oT.Param4;
                                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1656, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                                {
                                    oT.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else return false;
                            }
                        }
                    }
                }
                if (oTmp.FalseTarget != null && oTmp.FalseTarget.Count != 0)
                {
                    foreach (ControlTargets oT in oTmp.FalseTarget)
                    {
                        if (PageIndex == 0 || oT.isSaveTargets)
                        {
                            if ((PageIndex == 0) && (oT.Type == 0 || oT.Type == 255))
                            {
                                //不保存空的控制模块
                                oT.isSaveTargets = false;
                            }
                            else
                            {
                                bufsnd = new byte[9];
                                // False targets go to block LoopID + MaxLogicCount, matching the
                                // numbering used on the read side.
                                bufsnd[0] = Convert.ToByte(oTmp.LoopID + MaxLogicCount);
                                bufsnd[1] = oT.ID;
                                bufsnd[2] = oT.Type;
                                if (oT.isNeedChangeType)
                                {
                                    bufsnd[2] = ControlTargets.GetValueAfterChangeType(oT.Type);
                                }
                                bufsnd[3] = oT.SubnetID;
                                bufsnd[4] = oT.DeviceID;
                                bufsnd[5] = oT.Param1;
                                bufsnd[6] = oT.Param2;
                                bufsnd[7] = oT.Param3;
                                bufsnd[8] = oT.Param4;
                                if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1656, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                                {
                                    oT.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else return false;
                            }
                        }
                    }
                }
                // Progress climbs from about 10 toward 20 as LoopID approaches MaxLogicCount.
                OnProcess(10 + 10 * oTmp.LoopID / MaxLogicCount);
            }
            // Each myUVRemark entry is written as a 24-byte frame: ID, 20 remark bytes, an
            // auto-off flag and a two-byte delay.
            foreach (UVRemark oTmp in myUVRemark)
            {
                // Entries with IDs above 240 are skipped, including their progress report.
                if (oTmp.UVID > 240)
                    continue;
                if (PageIndex == 0 || oTmp.isSaveUVInfo)
                {
                    bufsnd = new byte[24];
                    bufsnd[0] = Convert.ToByte(oTmp.UVID);
                    byte[] tmpInfo = CommonFunction.StringToByte(oTmp.Remark);
                    if (tmpInfo.Length > 20)
                        Array.Copy(tmpInfo, 0, bufsnd, 1, 20);
                    else
                        Array.Copy(tmpInfo, 0, bufsnd, 1, tmpInfo.Length);
                    // AutoOFFTime becomes a flag byte plus a big-endian delay, so 300 gives 1, 1,
                    // 44, and 0 or less gives flag 0. A delay that is negative or above 65535
                    // makes Convert.ToByte throw.
                    int tmpdelay = Convert.ToInt32(oTmp.AutoOFFTime);
                    if (tmpdelay > 0) bufsnd[21] = 1;
                    else bufsnd[21] = 0;
                    bufsnd[22] = Convert.ToByte(tmpdelay / 256);
                    bufsnd[23] = Convert.ToByte(tmpdelay % 256);
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x164E, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        oTmp.isSaveUVInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                OnProcess(20 + 10 * myUVRemark.IndexOf(oTmp) / myUVRemark.Count);
            }
            OnProcess(30);
            // The two writes mirror the two read requests: a 21-byte remark frame and a frame with
            // ID, enable, subnet, device and channel.
            if (PageIndex == 0 || (mySensorSecuritySetting != null && mySensorSecuritySetting.Count != 0))
            {
                foreach (PanelAC.SensorInfo oTmp in mySensorSecuritySetting)
                {
                    if (PageIndex == 0 || oTmp.isSaveRemark)
                    {
                        bufsnd = new byte[21];
                        bufsnd[0] = oTmp.ID;
                        string UVRemark = oTmp.Remark;
                        byte[] tmpRemark = CommonFunction.StringToByte(UVRemark);
                        if (tmpRemark.Length > 20)
                            Array.Copy(tmpRemark, 0, bufsnd, 1, 20);
                        else
                            Array.Copy(tmpRemark, 0, bufsnd, 1, tmpRemark.Length);
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1668, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.ID))
                        {
                            oTmp.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    if (PageIndex == 0 || oTmp.isSaveSensorInfo)
                    {
                        bufsnd = new byte[9];
                        bufsnd[0] = oTmp.ID;
                        bufsnd[1] = oTmp.Enable;
                        bufsnd[2] = oTmp.SubnetID;
                        bufsnd[3] = oTmp.DeviceID;
                        bufsnd[4] = oTmp.ChannelID;
                        if (HDLUDP.AddBufToSndList(ref bufsnd, 0x166C, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, oTmp.ID))
                        {
                            oTmp.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    // Progress reports 31 to 33 for the three entries.
                    OnProcess(30 + oTmp.ID);
                }
            }
            OnProcess(40);
            // isSaveTogehter is shared by all IR slots in this call, so the recovery step below
            // runs at most once per save.
            bool isSaveTogehter = true;
            foreach (IRCode oTmp in this.IRCodes)
            {
                // Deletion runs before the upload check and sets FunctionEnable to 0, so a deleted
                // slot is neither uploaded nor renamed in the same pass.
                if (oTmp.isDeleteCodes)
                {
                    bufsnd = new byte[1];
                    bufsnd[0] = Convert.ToByte(oTmp.LoopID - 1);
                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x169A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        oTmp.FunctionEnable = 0;
                        oTmp.isDeleteCodes = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // Slots enabled by the read path, and not deleted above, get their code upload and
                // name write here.
                if (oTmp.FunctionEnable == 1)
                {
                    // Codes are uploaded only on a full save and only when the slot has code text.
                    // Partial saves send names only.
                    if (PageIndex == 0 && !string.IsNullOrEmpty(oTmp.Codes))
                    {
                        while (true)
                        {
                            // Codes is split on ';' into groups, and each group is hex-decoded
                            // into its own 16-byte slot of AllIRCodes, cut or zero-padded. Text
                            // "A;B" yields 32 bytes, with A in 0-15 and B in 16-31.
                            string IRCodesInfo = oTmp.Codes;
                            string[] IRCodesGroup = new string[0];
                            if (IRCodesInfo.Contains(";"))
                                IRCodesGroup = IRCodesInfo.Split(';');
                            else
                            {
                                IRCodesGroup = new string[1];
                                IRCodesGroup[0] = IRCodesInfo;
                            }
                            byte[] AllIRCodes = new byte[IRCodesGroup.Length * 16];
                            for (int i = 0; i < IRCodesGroup.Length; i++)
                            {
                                byte[] tmp = CommonFunction.HexToByte(IRCodesGroup[i]);
                                Array.Copy(tmp, 0, AllIRCodes, 16 * i, Math.Min(tmp.Length, 16));
                            }
                            byte IRID = Convert.ToByte(oTmp.LoopID - 1);
                            bufsnd = new byte[3];
                            bufsnd[0] = IRID;
                            // The header frame carries the slot ID and bytes 2 and 3 of the first
                            // group. After it succeeds, each group is sent as its own 16-byte
                            // frame.
                            bufsnd[1] = AllIRCodes[2];
                            bufsnd[2] = AllIRCodes[3];
                            // The first attempt passes !isSaveTogehter, which is false. Attempts
                            // after the recovery step pass true.
                            if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1692, SubnetID, DeviceID, false, !isSaveTogehter, true, false, DeviceIP, this, true))
                            {
                                CommonFunction.TimeBetwnNext(20, this);
                                for (int i = 0; i < IRCodesGroup.Length; i++)
                                {
                                    bufsnd = new byte[16];
                                    Array.Copy(AllIRCodes, i * 16, bufsnd, 0, 16);
                                    if (HDLUDP.AddBufToSndList(ref bufsnd, 0x1694, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                                    {
                                        CommonFunction.TimeBetwnNext(20, this);
                                    }
                                    else return false;
                                }
                                // Success clears isSaveCodes and leaves the loop. This method does
                                // not otherwise read that flag.
                                oTmp.isSaveCodes = false;
                                break;
                            }
                            // The first header failure in this save sends a request with code
                            // 0x1698 without checking its result, waits 8000 and retries the same
                            // slot. A later header failure anywhere in the save returns false.
                            if (isSaveTogehter)
                            {
                                isSaveTogehter = false;
                                //在第一次发送的时候，发送保存命令
                                bufsnd = null;
                                HDLUDP.AddBufToSndList(ref bufsnd, 0x1698, SubnetID, DeviceID, false, false, false, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this);
                                CommonFunction.TimeBetwnNext(8000, this);
                            }
                            else
                                return false;
                        }
                        //保存后触发该设备进入线上学习状态，但发送无返回数据，必须下此句等下一台设备进入此成员变量为TRUE，发送命令。
                    }
                    // The name is cut or padded to 20 bytes and sent in two 12-byte frames, {ID,
                    // 0, first 10 bytes} and {ID, 1, last 10 bytes}. The read path puts the two
                    // halves back together in the same way.
                    if (PageIndex == 0 || oTmp.isSaveName)
                    {
                        byte[] sd1Sn = new byte[20];
                        string tempSn = oTmp.Name;
                        byte[] tempSnInfo = CommonFunction.StringToByte(tempSn);
                        if (tempSnInfo.Length > 20)
                            Array.Copy(tempSnInfo, 0, sd1Sn, 0, 20);
                        else
                            Array.Copy(tempSnInfo, 0, sd1Sn, 0, tempSnInfo.Length);
                        byte[] nameEXTInfo = new byte[12];
                        nameEXTInfo[0] = Convert.ToByte(oTmp.LoopID - 1);
                        nameEXTInfo[1] = 0;
                        for (int idx = 0; idx <= 9; idx++) nameEXTInfo[2 + idx] = sd1Sn[idx];
                        if (HDLUDP.AddBufToSndList(ref nameEXTInfo, 0x1690, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                        nameEXTInfo = new byte[12];
                        nameEXTInfo[0] = Convert.ToByte(oTmp.LoopID - 1);
                        nameEXTInfo[1] = 1;
                        for (int idx = 0; idx <= 9; idx++) nameEXTInfo[2 + idx] = sd1Sn[10 + idx];
                        if (HDLUDP.AddBufToSndList(ref nameEXTInfo, 0x1690, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                // Progress moves from 40 toward 50 as LoopID grows.
                OnProcess(40 + 10 * oTmp.LoopID / IRCodes.Count);
            }
            // Reached only when every section above succeeded. Any earlier return false leaves
            // isDeviceInfoChanged set.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
    }
}
