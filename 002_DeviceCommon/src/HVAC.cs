/*
 * Reads and writes the configuration of an HVAC module over the HDLUDP send list. DeviceType and a
 * page number decide which settings are exchanged. ReadDeviceConfig and SaveDeviceConfig both work
 * on the first entry of myHVACFunction; the read creates that entry with LoopID 1 when the
 * collection is empty. Each step either calls a Read or Save helper on that HVACFunction, or
 * builds a byte buffer itself and decodes or encodes big-endian 16-bit words. Page 0 covers every
 * section, and the isSave flags decide what a non-zero page writes. A failed request ends the
 * method with false, and values changed before it stay changed. Property changes of functions
 * added to the collection are forwarded through the base NotifyPropertyChanged under a prefixed
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace DeviceCommon
{
    /// <summary>
    /// Device class whose HVAC settings live in HVACFunction entries. It builds on DeviceBasic and
    /// calls that base for the common read and save, for progress reporting through OnProcess and
    /// for property notifications.
    /// </summary>
    [Serializable]
    public class HVAC:DeviceBasic
    {
        /// <summary>
        /// Read-only view of the serialized mark. The field initializer sets the value to "HVAC"
        /// and there is no setter, so in-process code cannot change it through this property.
        /// </summary>
        public string HVACJsonMark
        {
            get { return _HVACJsonMark; }
        }
        /// <summary>
        /// [JsonProperty] makes Newtonsoft.Json include this private field, so the mark is written
        /// with the object's JSON even though the public property above has only a getter.
        /// </summary>
        [JsonProperty]
        string _HVACJsonMark = "HVAC";

        /// <summary>
        /// Holds the device's HVAC functions. The read and save code below only ever use index 0.
        /// New functions are placed here through Add so that the CollectionChanged handler hooks
        /// their PropertyChanged event.
        /// </summary>
        public ObservableCollection<HVACFunction> myHVACFunction = new ObservableCollection<HVACFunction>();

        /// <summary>
        /// Subscribes to the collection in the constructor, before any function is added. Every
        /// later Add then goes through the handler, including the one ReadDeviceConfig makes on an
        /// empty collection.
        /// </summary>
        public HVAC()
        {
            myHVACFunction.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyHVACFunction_CollectionChanged);
        }
        /// <summary>
        /// Handles only the Add action: each new item that passes the HVACFunction type check gets
        /// HVACFunction_PropertyChanged attached. Remove, Replace and Reset actions attach and
        /// detach nothing, and items of any other type are passed over.
        /// </summary>
        void MyHVACFunction_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object tmp in e.NewItems)
                {
                    if (tmp is HVACFunction)
                    {
                        (tmp as HVACFunction).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(HVACFunction_PropertyChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Relays a function's change to the device's own notification under a new name, so
        /// listeners can tell the change came from a function. For example, a change named "LoopID"
        /// arrives as "myHVACFunction_LoopID". The sender object and the value are passed through
        /// unchanged.
        /// </summary>
        void HVACFunction_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            base.NotifyPropertyChanged(obj, propervalue, "myHVACFunction_" + propertyname);
        }

        /// <summary>
        /// Reads page 0 with isReadDefaultConfig raised. In the fan-voltage step below, that flag
        /// makes the code store fixed values instead of the device's reply. The bool result of
        /// ReadDeviceConfig is dropped and any exception only goes to the debug output, so a caller
        /// cannot tell whether the read worked.
        /// </summary>
        public void ReadHVACDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (System.Exception ex) { System.Diagnostics.Debug.WriteLine(ex.ToString()); }
            // The reset sits after the catch, so the flag is cleared whether the read returned
            // true, returned false or threw. If the flag stayed set, later normal reads would keep
            // storing the default fan voltages.
            isReadDefaultConfig = false;
        }


        /// <summary>
        /// Fills the first HVACFunction from the device. Page 0 runs all three blocks, page 1 the
        /// first block, page 2 the second block, and the third block runs for pages 0, 1 and 2. Any
        /// other page value only does the common base read, the function setup and the final
        /// ReadDeviceRemarkAddSetReadPages call. After each successful request the code calls
        /// CommonFunction.TimeBetwnNext(10, this) and clears the matching isSave flag, because the
        /// value in memory now matches the device.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The common configuration is read first. If it fails, nothing HVAC-specific is
            // requested and the function list is not touched.
            if (!base.ReadDeviceBasciCommonConfig(PageIndex)) return false;

            HVACFunction myHVACFunction1 = null;
            // An empty collection gets a new function built from DeviceGuid with LoopID 1, added
            // through Add so its events are hooked. If functions already exist, the first one is
            // reused and the values read below overwrite what it held from earlier reads or loaded
            // data.
            if (myHVACFunction.Count <= 0)
            {
                myHVACFunction1 = new HVACFunction(DeviceGuid);
                myHVACFunction1.LoopID = 1;
                myHVACFunction.Add(myHVACFunction1);
            }
            else
            {
                myHVACFunction1 = myHVACFunction[0];
            }


            // Shared request and reply buffer. It is reset before each request: to null for most
            // requests, or to a one-byte array where the request carries a payload. After a
            // successful AddBufToSndList the reply is read from it, with the payload starting at
            // index 25.
            byte[] TempBuf = null;

            if (PageIndex == 0 || PageIndex == 1)
            {
                // Relay status is read through ReadHVACRelayStatus for the listed type sets, and a
                // failure aborts the whole read. The 728 check stands outside the inner
                // parentheses, but it is just one more alternative of the same OR.
                if ((HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType106.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType731.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType))
                {
                    //直接读取设备MomeryCache.RelayStatus
                    if (!myHVACFunction1.ReadHVACRelayStatus(this)) return false;
                }

                #region Added on 20130504
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType))
                {
                    // For 728 types the compressor on/off delays are requested only while
                    // isSaveSpecialCompressONOFFDelay is set. Unlike the other steps, a failed
                    // request does not abort. It marks isHaveSpecialCompressONOFFDelay false
                    // instead, and SaveDeviceConfig checks that flag before writing these delays.
                    if (myHVACFunction1.isSaveSpecialCompressONOFFDelay)
                    {

                        TempBuf = null;
                        if (HDLUDP.AddBufToSndList(ref TempBuf,
                            (int)DeviceGenericOperationCode.enumReadSpecialCompressONOFFDelayYU4, base.SubnetID, base.DeviceID, false, false, true, false, DeviceIP, this))
                        {
                            // Six values come from three 4-byte groups, each holding two
                            // big-endian words: i=0 reads bytes 25..28 and i=2 reads bytes 33..36.
                            // Reply bytes 0x00,0x3C,0x01,0x2C give 60 and then 300 (1*256+44).
                            // Values are added in reply order, so the pairs sit at list positions
                            // 0-1, 2-3 and 4-5, which is the order the save writes back.
                            myHVACFunction1.SpecialCompressONOFFDelay.Clear();
                            for (int i = 0; i < 3; i++)
                            {
                                int tmp1 = TempBuf[25 + i * 4] * 256 + TempBuf[26 + i * 4];
                                int tmp2 = TempBuf[27 + i * 4] * 256 + TempBuf[28 + i * 4];
                                myHVACFunction1.SpecialCompressONOFFDelay.Add(tmp1);
                                myHVACFunction1.SpecialCompressONOFFDelay.Add(tmp2);
                            }
                            myHVACFunction1.isSaveSpecialCompressONOFFDelay = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            myHVACFunction1.isHaveSpecialCompressONOFFDelay = false;
                        }

                    }
                }
                #endregion

                #region Added on 20130823, For RENVETO-HVAC-08X0.5-1-16A(3801)

                // Types in 3801 that are not also in 3803 read two timing blocks, and failing
                // either aborts the read. Both use the TempBuf[n]*256+TempBuf[n+1] form: bytes
                // 0x00,0x1E at 25..26 give a CoolingONKeepTime of 30, and bytes 27..28 give the
                // OFF time.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3801.Contains(DeviceType))
                {
                    if (!HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3803.Contains(DeviceType))
                    {
                        TempBuf = null;
                        if (HDLUDP.AddBufToSndList(ref TempBuf,
                           (int)DeviceGenericOperationCode.enumReadCoolingKeepTimeYU4, SubnetID, DeviceID, false, false, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.CoolingONKeepTime = TempBuf[25] * 256 + TempBuf[26];
                            myHVACFunction1.CoolingOFFKeepTime = TempBuf[27] * 256 + TempBuf[28];
                            myHVACFunction1.isSaveCoolingKeepTime = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            return false;
                        }

                        // The fan protect delay is a single big-endian word at bytes 25..26, read
                        // in its own request after the keep times.
                        TempBuf = null;
                        if (HDLUDP.AddBufToSndList(ref TempBuf,
                            (int)DeviceGenericOperationCode.enumReadSpecialFanProtectDelayYU4, SubnetID, DeviceID, false, false, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.SpecialFanProtectDelay = TempBuf[25] * 256 + TempBuf[26];
                            CommonFunction.TimeBetwnNext(10, this);
                            myHVACFunction1.isSaveSpecialFanProtectDelay = false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion

                #region Added on 20130825, For RENVETO-HVAC-FC0.5-2(3804)
                // Five big-endian words at bytes 25..34 replace SpecialPMWOutput. The 3804 save
                // indexes entries 0 to 4, and this read leaves exactly five entries.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3804.Contains(DeviceType))
                {
                    {
                        TempBuf = null;
                        if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadSpecialPMWOutputYU4, base.SubnetID, base.DeviceID, false, false, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.SpecialPMWOutput.Clear();
                            for (int i = 0; i < 5; i++)
                            {
                                int tmp = TempBuf[25 + i * 2] * 256 + TempBuf[26 + i * 2];
                                myHVACFunction1.SpecialPMWOutput.Add(tmp);
                            }
                            myHVACFunction1.isSaveSpecialPMWOutput = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion

                #region Modified on 20160113, For RENVETO-HVAC-4.0-2-16A
                // 3807 types read two temperature tables with the same opcode. The two requests
                // differ only in the one-byte payload (0 here, 1 below) and the final argument,
                // and their replies are decoded with different layouts. The relay delays follow,
                // and any failure aborts.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    TempBuf = new byte[1];
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadSpecialCoolingLogicYU4,
                        base.SubnetID, base.DeviceID, false, true, true, false, DeviceIP, this, true, 0))
                    {
                        myHVACFunction1.CoolingLogic.Clear();

                        // Cooling layout: five temperatures at bytes 25..29, five big-endian times
                        // at 30..39 and five voltages at 40..44. For i=1 that is Temperature from
                        // byte 25, Time from bytes 30..31 and Voltage from byte 40; for i=5 it is
                        // byte 29, bytes 38..39 and byte 44. IDs run from 1 to 5, not 0 to 4.
                        for (byte i = 1; i <= 5; i++)
                        {
                            HVACFunction.SpecialHVACTemperatureLogic tmp = new HVACFunction.SpecialHVACTemperatureLogic();
                            tmp.ID = i;
                            tmp.Temperature = TempBuf[24 + i];
                            tmp.Time = TempBuf[30 + 2 * (i - 1)] * 256 + TempBuf[31 + 2 * (i - 1)];
                            tmp.Voltage = TempBuf[39 + i];
                            myHVACFunction1.CoolingLogic.Add(tmp);
                        }
                        myHVACFunction1.isSaveCoolingLogic = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }

                    TempBuf = new byte[1] { 1 };
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadSpecialCoolingLogicYU4,
                        base.SubnetID, base.DeviceID, false, true, true, false, DeviceIP, this, true, 1))
                    {
                        myHVACFunction1.HeatingLogic.Clear();
                        // Heating layout: three temperatures at 25..27, three big-endian times at
                        // 28..33, then three switch bytes per entry starting at byte 34. For i=3,
                        // Time comes from bytes 32..33 and Switch1 to Switch3 from bytes 40..42.
                        for (byte i = 1; i <= 3; i++)
                        {
                            HVACFunction.SpecialHVACTemperatureLogic tmp = new HVACFunction.SpecialHVACTemperatureLogic();
                            tmp.ID = i;
                            tmp.Temperature = TempBuf[24 + i];
                            tmp.Time = TempBuf[28 + 2 * (i - 1)] * 256 + TempBuf[29 + 2 * (i - 1)];
                            tmp.Switch1 = TempBuf[34 + 3 * (i - 1)];
                            tmp.Switch2 = TempBuf[35 + 3 * (i - 1)];
                            tmp.Switch3 = TempBuf[36 + 3 * (i - 1)];
                            myHVACFunction1.HeatingLogic.Add(tmp);
                        }
                        myHVACFunction1.isSaveHeatingLogic = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }

                    // Six big-endian words at bytes 25..36 become SpecialRelayDelay, replacing its
                    // earlier contents. The 3807 save indexes the list up to entry 5.
                    TempBuf = null;
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadSpecialRelayDelayYU4,
                        base.SubnetID, base.DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        myHVACFunction1.SpecialRelayDelay.Clear();
                        for (int i = 0; i < 6; i++)
                        {
                            int tmp = TempBuf[25 + i * 2] * 256 + TempBuf[26 + i * 2];
                            myHVACFunction1.SpecialRelayDelay.Add(tmp);
                        }
                        myHVACFunction1.isSaveSpecialRelayDelay = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion

                // The panel settings of page 1 are read for every type outside the listed sets. A
                // 3807 type is read even if it also belongs to one of those sets, because its
                // check sits outside the negation. The five helpers run in a fixed order and the
                // first failure stops the read.
                if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType730.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType731.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {

                    #region Detect/Read Page 1
                    if (!myHVACFunction1.ReadTemperatureType(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (!myHVACFunction1.ReadACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (!myHVACFunction1.ReadPanelTemperatureRange(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (!myHVACFunction1.ReadACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (!myHVACFunction1.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    #endregion
                }
            }


            //============================================================================
            if (PageIndex == 0 || PageIndex == 2)
            {
                #region Compressor delay

                // The compressor delay is skipped for old-firmware types and the listed special
                // sets. Membership in 3802 brings the read back regardless.
                if (!(HVACDeviceTypeList.HDLHVACModuleOldFirewareDeviceType.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType730.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType731.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)
                    ) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3802.Contains(DeviceType))
                {
                    if (!myHVACFunction1.ReadHVACCompressorDelay(this)) return false;
                }

                #endregion


                #region Added on 20110226
                // Types in HDLHVACHas010VWindsSetting read four fan-voltage bytes from 25..28. The
                // wireless argument passed to the request is whether DeviceType is in
                // CsConst.minAllWirelessDeviceType.
                if (HVACDeviceTypeList.HDLHVACHas010VWindsSetting.Contains(DeviceType))
                {
                    TempBuf = null;
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadFanVoltageYU4, base.SubnetID, base.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myHVACFunction1.FanVoltageList.Clear();
                        // During ReadHVACDefaulConfig the request is still sent and must succeed,
                        // but the reply is ignored and the list becomes 1,1,3,0. Either way the
                        // list ends with four entries, and the save later sends as many bytes as
                        // the list holds.
                        if (isReadDefaultConfig)
                        {
                            myHVACFunction1.FanVoltageList.Add(1);
                            myHVACFunction1.FanVoltageList.Add(1);
                            myHVACFunction1.FanVoltageList.Add(3);
                            myHVACFunction1.FanVoltageList.Add(0);
                        }
                        else
                        {
                            for (int i = 0; i < 4; i++)
                                myHVACFunction1.FanVoltageList.Add(TempBuf[25 + i]);
                        }
                        myHVACFunction1.isSaveFanVoltage = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion

                #region Added on 20130411, 对 RENVETO-HVAC-IRDA0.5-1(733) 做特殊处理 CU1 RENVETO-SP110-1 作为遥控器用 RU1 传感器的作用
                // 733 and 737 types read two sensor source blocks. Byte 25 is the operation type.
                // Then, for each source, come enable, sensor ID, compensation, subnet, device and
                // channel: source 1 at bytes 26..31 and source 2 at 32..37. The save sends the
                // same 13 fields in the same order.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType))
                {
                    TempBuf = null;

                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                    (int)DeviceGenericOperationCode.enumReadHVACDS18B20InfoYUR1, base.SubnetID, base.DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myHVACFunction1.myHVACDS18B20Info.OperationType = TempBuf[25];
                        myHVACFunction1.myHVACDS18B20Info.SourceEnable1 = TempBuf[26];
                        myHVACFunction1.myHVACDS18B20Info.DS18B20ID1 = TempBuf[27];
                        myHVACFunction1.myHVACDS18B20Info.TemperaturCompensation1 = TempBuf[28];

                        // Subnet and device ID are set as a pair through the manual setter. The
                        // save later takes them from SubnetID1 and DeviceID1.
                        myHVACFunction1.myHVACDS18B20Info.SetSubnetIDAndDeviceIDManual1(TempBuf[29], TempBuf[30]);

                        myHVACFunction1.myHVACDS18B20Info.ChannelID1 = TempBuf[31];

                        myHVACFunction1.myHVACDS18B20Info.SourceEnable2 = TempBuf[32];
                        myHVACFunction1.myHVACDS18B20Info.DS18B20ID2 = TempBuf[33];
                        myHVACFunction1.myHVACDS18B20Info.TemperaturCompensation2 = TempBuf[34];

                        myHVACFunction1.myHVACDS18B20Info.SetSubnetIDAndDeviceIDManual2(TempBuf[35], TempBuf[36]);

                        myHVACFunction1.myHVACDS18B20Info.ChannelID2 = TempBuf[37];

                        myHVACFunction1.isSaveHVACDS18B20Info = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion

                #region Modified on 20130627，For RENVETO-HVAC-0505
                // Host and slave info is read in one of three layouts chosen by type; 3807 skips
                // it and every other type uses ReadHVACHostFunction. In the 737 layout, enable,
                // host channel and slave enable sit at 25..27, followed by eight 3-byte slaves
                // from byte 28, so slave 8 is at bytes 49..51.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType))
                {

                    TempBuf = null;
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadHVACHostInfoYU4, base.SubnetID, base.DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myHVACFunction1.myHVACHostInfo.Enable = TempBuf[25];
                        myHVACFunction1.myHVACHostInfo.HostChannel = TempBuf[26];
                        myHVACFunction1.myHVACHostInfo.SlaveEnable = TempBuf[27];

                        myHVACFunction1.myHVACHostInfo.mySlaveList.Clear();
                        for (byte i = 1; i <= 8; i++)
                        {
                            // Each slave is a new PanelAC.SensorInfo tied to ProjectGuid, numbered
                            // 1 to 8. The list is cleared and rebuilt, so it holds exactly eight
                            // entries, which the 737 save indexes.
                            PanelAC.SensorInfo Tmp = new PanelAC.SensorInfo(ProjectGuid);

                            Tmp.ID = i;
                            Tmp.SetSubnetIDAndDeviceIDManual(TempBuf[28 + (i - 1) * 3], TempBuf[29 + (i - 1) * 3]);
                            Tmp.ChannelID = TempBuf[30 + (i - 1) * 3];

                            myHVACFunction1.myHVACHostInfo.mySlaveList.Add(Tmp);
                        }

                        CommonFunction.TimeBetwnNext(10, this);


                        myHVACFunction1.isSaveHVACHostInfo = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion
                #region Modified on 20130627，For RENVETO-HVAC-0505，Read Host or Slave Status
                else if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType) || DeviceType == 3809)
                {
                    // 728 types and DeviceType 3809 use a shorter layout: enable and slave enable
                    // at bytes 25..26, then six 2-byte slaves with no channel byte from byte 27,
                    // so slave 6 is at bytes 37..38. The host channel is not read in this layout.
                    TempBuf = null;
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                        (int)DeviceGenericOperationCode.enumReadHVACHostInfoYU128, base.SubnetID, base.DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myHVACFunction1.myHVACHostInfo.Enable = TempBuf[25];
                        myHVACFunction1.myHVACHostInfo.SlaveEnable = TempBuf[26];

                        myHVACFunction1.myHVACHostInfo.mySlaveList.Clear();
                        for (byte i = 1; i <= 6; i++)
                        {
                            PanelAC.SensorInfo tmp = new PanelAC.SensorInfo(ProjectGuid);
                            tmp.ID = i;
                            tmp.SetSubnetIDAndDeviceIDManual(TempBuf[27 + (i - 1) * 2], TempBuf[28 + (i - 1) * 2]);
                            myHVACFunction1.myHVACHostInfo.mySlaveList.Add(tmp);
                        }

                        CommonFunction.TimeBetwnNext(10, this);

                        myHVACFunction1.isSaveHVACHostInfo = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion
                #region Modified on 20130710
                else if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    // RENVETO-HVAC-4.0-2-16A没有Host功能
                }
                #endregion
                else
                {
                    // Every type not matched above, 3805 included, reads host data through the
                    // function's own helper.
                    if (!myHVACFunction1.ReadHVACHostFunction(this)) return false;
                }


                #region Added on 20130130
                // 3805 types read four slave-enable choices. Reply byte 25 is skipped and the
                // choices come from bytes 26..29. The save rebuilds that first byte itself as a
                // count of the choices equal to 1.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3805.Contains(DeviceType))
                {
                    TempBuf = null;
                    if (HDLUDP.AddBufToSndList(ref TempBuf,
                     (int)DeviceGenericOperationCode.enumReadMultiSlaveEnableChooseYUR1,
                     base.SubnetID, base.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myHVACFunction1.SpecialSlaveEnableChoose.Clear();
                        for (byte i = 0; i < 4; i++)
                            myHVACFunction1.SpecialSlaveEnableChoose.Add(TempBuf[26 + i]);

                        CommonFunction.TimeBetwnNext(10, this);

                        myHVACFunction1.isSaveSpecialSlaveEnableChoose = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion
            }
            //============================================================================
            if (PageIndex == 0 || PageIndex == 1 || PageIndex == 2)
            {
                #region
                // Heat protection and the protection interval are read on pages 0, 1 and 2 for
                // types outside the listed sets, and for any 3807 type.
                if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    if (!myHVACFunction1.ReadHVACHeatProtection(this)) return false;
                    if (!myHVACFunction1.ReadHVACProtectionInterval(this)) return false;
                }
                #endregion

                #region Cool mode

                // Cool mode is read unless the type is excluded. 726 types are excluded only when
                // they are not also in 3808, and membership in 739 overrides the exclusion.
                if (!(
                    (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType) && !HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3808.Contains(DeviceType))
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType))
                {
                    //Added on 20090719, For Support RENVETO-HVAC CoolMode configuration
                    if (!myHVACFunction1.ReadHVACCoolMode(this)) return false;

                    // Relay restore and complex mode are limited to pages 0 and 1, although cool
                    // mode itself is also read on page 2. 722 types never read these two.
                    if (PageIndex == 0 || PageIndex == 1)
                    {
                        if (!HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType))
                        {
                            if (!myHVACFunction1.ReadHVACCoolModeRealyRestore(this)) return false;
                            if (!myHVACFunction1.ReadyHVACOperationComplexModeConfig(this)) return false;
                        }
                    }
                }
                #endregion


            }

            // 读专用页面
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, true)) return false;

            // Completion is reported only after every step succeeded; each early return of false
            // skips this call.
            OnProcess(100);
            return true;
        }




        /// <summary>
        /// Writes the first HVACFunction back to the device after the base save. Page 0 writes
        /// every section that applies to the type. Other pages write only the items whose isSave
        /// flag is set, and the Save helpers receive PageIndex to make the same choice. Each
        /// successful write clears its flag and calls TimeBetwnNext(20, this), and OnProcess
        /// reports steps from 1 up to 23 and then 100. The first failed write returns false and
        /// leaves the later flags set.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] TempBuf = null;

            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            HVACFunction myHVACFunction1 = null;
            // With no functions, nothing HVAC-specific is sent, but the method still clears
            // isDeviceInfoChanged and returns true. The lists indexed below must already hold
            // enough entries, normally from an earlier ReadDeviceConfig. A shorter list makes the
            // indexer throw instead of returning false.
            if (myHVACFunction.Count > 0)
            {
                myHVACFunction1 = myHVACFunction[0];
                {
                    // Types in the first group only report progress step 2 and write no compressor
                    // delay. Any other type writes it through SaveHVACCompressorDelay unless it
                    // falls in the second group. The checks placed after that negation lift the
                    // exclusion.
                    if ((HVACDeviceTypeList.HDLHVACModuleOldFirewareDeviceType.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType730.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType731.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType))
                    {
                        OnProcess(2);
                    }
                    else if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType736.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3802.Contains(DeviceType))
                    {
                        //HVAC V3
                        if (!myHVACFunction1.SaveHVACCompressorDelay(PageIndex, this)) return false;
                        OnProcess(3);
                    }



                }


                #region Added on 20110226
                if (HVACDeviceTypeList.HDLHVACHas010VWindsSetting.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveFanVoltage)
                    {
                        // The payload length follows FanVoltageList.Count, and the entries are
                        // copied in list order. After a read the list holds four entries, so a
                        // four-byte payload is sent.
                        TempBuf = new byte[myHVACFunction1.FanVoltageList.Count];
                        myHVACFunction1.FanVoltageList.CopyTo(TempBuf, 0);
                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSaveFanVoltageYU4,
                            SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveFanVoltage = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(4);
                    }
                }
                #endregion End of Added on 20110226

                #region Added on 20130504
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType))
                {
                    // Skipped entirely when the earlier read marked these delays as unavailable,
                    // whatever the page.
                    if (myHVACFunction1.isHaveSpecialCompressONOFFDelay)
                    {
                        if (PageIndex == 0 || myHVACFunction1.isSaveSpecialCompressONOFFDelay)
                        {
                            // Each of the six delays is split into a high byte (/256) and a low
                            // byte (%256); for example, 300 is sent as 1, 44. A value outside
                            // 0..65535 does not fit the two bytes of its slot.
                            TempBuf = new byte[] {(byte)(myHVACFunction1.SpecialCompressONOFFDelay[0] / 256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[0]%256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[1]/256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[1]%256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[2]/256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[2]%256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[3]/256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[3]%256),
                          (byte)(myHVACFunction1.SpecialCompressONOFFDelay[4]/256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[4]%256),
                          (byte)(myHVACFunction1.SpecialCompressONOFFDelay[5]/256),
                        (byte)(myHVACFunction1.SpecialCompressONOFFDelay[5]%256)
                        };

                            if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialCompressONOFFDelayYU4,
                                SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                myHVACFunction1.isSaveSpecialCompressONOFFDelay = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                            {
                                return false;
                            }

                            OnProcess(5);
                        }
                    }
                }
                #endregion End Of Added on 20130504

                #region Added on 20130823, For RENVETO-HVAC-08X0.5-1-16A(3801)

                // Same type condition as the read: in 3801 but not in 3803.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3801.Contains(DeviceType))
                {
                    if (!HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3803.Contains(DeviceType))
                    {
                        if (PageIndex == 0 || myHVACFunction1.isSaveCoolingKeepTime)
                        {
                            // Convert.ToByte is used here rather than a cast. A keep time above
                            // 65535 or below 0 therefore throws OverflowException instead of being
                            // truncated. A CoolingONKeepTime of 300 goes out as 1, 44.
                            TempBuf = new byte[4];

                            TempBuf[0] = Convert.ToByte(myHVACFunction1.CoolingONKeepTime / 256);
                            TempBuf[1] = Convert.ToByte(myHVACFunction1.CoolingONKeepTime % 256);

                            TempBuf[2] = Convert.ToByte(myHVACFunction1.CoolingOFFKeepTime / 256);
                            TempBuf[3] = Convert.ToByte(myHVACFunction1.CoolingOFFKeepTime % 256);

                            if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetCoolingKeepTimeYU4,
                                SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                myHVACFunction1.isSaveCoolingKeepTime = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                            {
                                return false;
                            }

                            OnProcess(6);
                        }

                        // The fan protect delay is a two-byte big-endian write with the same
                        // Convert.ToByte range rule. It is checked against its own flag, so a
                        // non-zero page can send it without the keep times.
                        if (PageIndex == 0 || myHVACFunction1.isSaveSpecialFanProtectDelay)
                        {
                            TempBuf = new byte[2];

                            TempBuf[0] = Convert.ToByte(myHVACFunction1.SpecialFanProtectDelay / 256);
                            TempBuf[1] = Convert.ToByte(myHVACFunction1.SpecialFanProtectDelay % 256);

                            if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialFanProtectDelayYU4,
                                SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                myHVACFunction1.isSaveSpecialFanProtectDelay = false;

                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                            {
                                return false;
                            }

                            OnProcess(7);
                        }
                    }
                }

                #endregion End Of Added on 20130823


                // Relay test status is written for every type outside 3800 and 3805, using the
                // first three entries of RelayTestStatus. ReadDeviceConfig does not fill this
                // list.
                if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3800.Contains(DeviceType) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3805.Contains(DeviceType)))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveRelayTestStatus)
                    {
                        TempBuf = new byte[3];
                        TempBuf[0] = myHVACFunction1.RelayTestStatus[0];
                        TempBuf[1] = myHVACFunction1.RelayTestStatus[1];
                        TempBuf[2] = myHVACFunction1.RelayTestStatus[2];

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetRelayTestStatus,
                            SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.isSaveRelayTestStatus = false;

                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(8);
                    }
                }

                #region Added on 20130825
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3804.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveSpecialPMWOutput)
                    {
                        // 3804 sends its five SpecialPMWOutput words, high byte first, in the
                        // order the read stored them, ten bytes in all.
                        TempBuf = new byte[] {(byte)(myHVACFunction1.SpecialPMWOutput[0] / 256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[0]%256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[1]/256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[1]%256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[2]/256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[2]%256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[3]/256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[3]%256),
                      (byte)(myHVACFunction1.SpecialPMWOutput[4]/256),
                    (byte)(myHVACFunction1.SpecialPMWOutput[4]%256)

                    };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialPMWOutputYU4,
                            SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.isSaveSpecialPMWOutput = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(9);
                    }
                }
                #endregion

                #region Added on 20130832
                // 3807 writes its cooling table, its heating table and its relay delays, each
                // guarded by its own flag and each aborting on failure.
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveCoolingLogic)
                    {
                        // The cooling payload is 21 bytes: five temperatures, five big-endian
                        // times, five voltages and a final 0. The first 20 bytes follow the reply
                        // layout the read decoded, shifted down by 25.
                        TempBuf = new byte[21]
                        {
                        // Temperature and time
                        myHVACFunction1.CoolingLogic[0].Temperature,
                        myHVACFunction1.CoolingLogic[1].Temperature,
                        myHVACFunction1.CoolingLogic[2].Temperature,
                        myHVACFunction1.CoolingLogic[3].Temperature,
                        myHVACFunction1.CoolingLogic[4].Temperature,
                        (byte)(myHVACFunction1.CoolingLogic[0].Time / 256),
                        (byte)(myHVACFunction1.CoolingLogic[0].Time % 256),
                        (byte)(myHVACFunction1.CoolingLogic[1].Time / 256),
                        (byte)(myHVACFunction1.CoolingLogic[1].Time % 256),
                        (byte)(myHVACFunction1.CoolingLogic[2].Time / 256),
                        (byte)(myHVACFunction1.CoolingLogic[2].Time % 256),
                        (byte)(myHVACFunction1.CoolingLogic[3].Time / 256),
                        (byte)(myHVACFunction1.CoolingLogic[3].Time % 256),
                        (byte)(myHVACFunction1.CoolingLogic[4].Time / 256),
                        (byte)(myHVACFunction1.CoolingLogic[4].Time % 256),
                        // Fan Speed
                        myHVACFunction1.CoolingLogic[0].Voltage,
                        myHVACFunction1.CoolingLogic[1].Voltage,
                        myHVACFunction1.CoolingLogic[2].Voltage,
                        myHVACFunction1.CoolingLogic[3].Voltage,
                        myHVACFunction1.CoolingLogic[4].Voltage ,
                        0
                        };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialCoolingLogicYU4,
                            SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.isSaveCoolingLogic = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(10);
                    }

                    if (PageIndex == 0 || myHVACFunction1.isSaveHeatingLogic)
                    {
                        // The heating payload is 19 bytes: three temperatures, three big-endian
                        // times, then the three switch bytes of each entry grouped by entry, and a
                        // final 0.
                        TempBuf = new byte[19] {
                        myHVACFunction1.HeatingLogic[0].Temperature,
                        myHVACFunction1.HeatingLogic[1].Temperature,
                        myHVACFunction1.HeatingLogic[2].Temperature,

                        (byte)(myHVACFunction1.HeatingLogic[0].Time/256),
                        (byte)(myHVACFunction1.HeatingLogic[0].Time%256),
                        (byte)(myHVACFunction1.HeatingLogic[1].Time/256),
                        (byte)(myHVACFunction1.HeatingLogic[1].Time%256),
                        (byte)(myHVACFunction1.HeatingLogic[2].Time/256),
                        (byte)(myHVACFunction1.HeatingLogic[2].Time%256),

                        myHVACFunction1.HeatingLogic[0].Switch1,
                        myHVACFunction1.HeatingLogic[0].Switch2,
                        myHVACFunction1.HeatingLogic[0].Switch3,

                        myHVACFunction1.HeatingLogic[1].Switch1,
                        myHVACFunction1.HeatingLogic[1].Switch2,
                        myHVACFunction1.HeatingLogic[1].Switch3,

                        myHVACFunction1.HeatingLogic[2].Switch1,
                        myHVACFunction1.HeatingLogic[2].Switch2,
                        myHVACFunction1.HeatingLogic[2].Switch3,
                        0
                        };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialCoolingLogicYU4,
                            SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.isSaveHeatingLogic = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(11);
                    }

                    if (PageIndex == 0 || myHVACFunction1.isSaveSpecialRelayDelay)
                    {
                        // The relay delays go out as a fixed 12-byte payload. SpecialRelayDelay
                        // must hold at least six entries, since the code indexes up to entry 5.
                        TempBuf = new byte[12] {
                        (byte)(myHVACFunction1.SpecialRelayDelay[0]/256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[0]%256),
                        0,0,
                        (byte)(myHVACFunction1.SpecialRelayDelay[2]/256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[2]%256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[3]/256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[3]%256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[4]/256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[4]%256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[5]/256),
                        (byte)(myHVACFunction1.SpecialRelayDelay[5]%256)
                        };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetSpecialRelayDelayYU4,
                            SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            myHVACFunction1.isSaveSpecialRelayDelay = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(12);
                    }
                }
                #endregion

                #region Added on 20130411, 对 RENVETO-HVAC-IRDA0.5-1(733) 做特殊处理 CU1 RENVETO-SP110-1 作为遥控器用 RU1 传感器的作用
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveHVACDS18B20Info)
                    {
                        // The 13 sensor-source bytes are written in the order the read decoded
                        // them. Subnet and device IDs come from SubnetID1/DeviceID1 and
                        // SubnetID2/DeviceID2.
                        TempBuf = new byte[13];
                        TempBuf[0] = myHVACFunction1.myHVACDS18B20Info.OperationType;
                        TempBuf[1] = myHVACFunction1.myHVACDS18B20Info.SourceEnable1;
                        TempBuf[2] = myHVACFunction1.myHVACDS18B20Info.DS18B20ID1;
                        TempBuf[3] = myHVACFunction1.myHVACDS18B20Info.TemperaturCompensation1;
                        TempBuf[4] = myHVACFunction1.myHVACDS18B20Info.SubnetID1;
                        TempBuf[5] = myHVACFunction1.myHVACDS18B20Info.DeviceID1;
                        TempBuf[6] = myHVACFunction1.myHVACDS18B20Info.ChannelID1;
                        TempBuf[7] = myHVACFunction1.myHVACDS18B20Info.SourceEnable2;
                        TempBuf[8] = myHVACFunction1.myHVACDS18B20Info.DS18B20ID2;
                        TempBuf[9] = myHVACFunction1.myHVACDS18B20Info.TemperaturCompensation2;
                        TempBuf[10] = myHVACFunction1.myHVACDS18B20Info.SubnetID2;
                        TempBuf[11] = myHVACFunction1.myHVACDS18B20Info.DeviceID2;
                        TempBuf[12] = myHVACFunction1.myHVACDS18B20Info.ChannelID2;

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetHVACDS18B20Info,
                            SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveHVACDS18B20Info = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(13);
                    }
                }
                #endregion

                #region Modified on 20130627，For RENVETO-HVAC-0505
                if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveHVACHostInfo)
                    {
                        // The host-info write follows the same type branches as the read. 737
                        // sends 27 bytes: enable, host channel, slave enable, then subnet, device
                        // and channel for each of eight slaves, so mySlaveList needs at least
                        // eight entries.
                        TempBuf = new byte[] { myHVACFunction1.myHVACHostInfo.Enable, myHVACFunction1.myHVACHostInfo.HostChannel, myHVACFunction1.myHVACHostInfo.SlaveEnable,
						myHVACFunction1.myHVACHostInfo.mySlaveList[0].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[0].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[0].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[1].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[1].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[1].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[2].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[2].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[2].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[3].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[3].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[3].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[4].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[4].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[4].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[5].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[5].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[5].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[6].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[6].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[6].ChannelID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[7].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[7].DeviceID,myHVACFunction1.myHVACHostInfo.mySlaveList[7].ChannelID };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetHVACHostInfo,
                            SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveHVACHostInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(14);
                    }
                }
                #endregion
                #region Modified on 20130627，For RENVETO-HVAC-0505
                else if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType) || DeviceType == 3809)
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveHVACHostInfo)
                    {
                        // 728 types and DeviceType 3809 send 14 bytes: enable, slave enable and
                        // the subnet and device of six slaves, with no host channel and no slave
                        // channels.
                        TempBuf = new byte[14] { myHVACFunction1.myHVACHostInfo.Enable, myHVACFunction1.myHVACHostInfo.SlaveEnable,
						myHVACFunction1.myHVACHostInfo.mySlaveList[0].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[0].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[1].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[1].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[2].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[2].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[3].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[3].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[4].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[4].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[5].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[5].DeviceID };

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetHVACHostInfoYU128,
                             SubnetID, DeviceID, false, true, true,
                             CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveHVACHostInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(15);
                    }
                }
                #endregion
                #region Modified on 20130826,For RENVETO-HVAC-4-2-16A(3805)
                else if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3805.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveHVACHostInfo)
                    {
                        // 3805 sends 21 bytes: a leading 0, enable, slave enable, the subnet and
                        // device of eight slaves, then HostSubnetID and HostDeviceID. mySlaveList
                        // needs at least eight entries.
                        TempBuf = new byte[] { 0x0, myHVACFunction1.myHVACHostInfo.Enable, myHVACFunction1.myHVACHostInfo.SlaveEnable,
						myHVACFunction1.myHVACHostInfo.mySlaveList[0].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[0].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[1].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[1].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[2].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[2].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[3].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[3].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[4].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[4].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[5].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[5].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[6].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[6].DeviceID,
						myHVACFunction1.myHVACHostInfo.mySlaveList[7].SubnetID,myHVACFunction1.myHVACHostInfo.mySlaveList[7].DeviceID,
                        myHVACFunction1.myHVACHostInfo.HostSubnetID,myHVACFunction1.myHVACHostInfo.HostDeviceID
						};


                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetHVACHostInfoYU4,
                            SubnetID, DeviceID, false, true, true,
                             CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveHVACHostInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        OnProcess(16);
                    }

                    if (PageIndex == 0 || myHVACFunction1.isSaveSpecialSlaveEnableChoose)
                    {
                        // The leading byte starts at 0 and is raised once for each choice equal to
                        // 1; values other than 1 are still sent but are not counted. For choices
                        // 1,0,1,1 the payload is 3,1,0,1,1.
                        TempBuf = new byte[] { 0x0, myHVACFunction1.SpecialSlaveEnableChoose[0], myHVACFunction1.SpecialSlaveEnableChoose[1],
                      myHVACFunction1.SpecialSlaveEnableChoose[2], myHVACFunction1.SpecialSlaveEnableChoose[3]};

                        //计算第一个字节（byte[0])一共有多少个enable
                        for (int i = 0; i <= 3; i++) //4个byte
                        {
                            if (myHVACFunction1.SpecialSlaveEnableChoose[i] == 1)
                            {
                                TempBuf[0] = Convert.ToByte(TempBuf[0] + 1);
                            }
                        }

                        if (HDLUDP.AddBufToSndList(ref TempBuf, (int)DeviceGenericOperationCode.enumSetMultiSlaveEnableChooseYUR1,
                            SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            myHVACFunction1.isSaveSpecialSlaveEnableChoose = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion End Of Modified on 20130826
                #region Modified on 20130710
                else if (HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    // RENVETO-HVAC-4.0-2-16A没有Host功能
                }
                #endregion
                else
                {
                    // Every other type hands host saving to the function and passes PageIndex, so
                    // the helper applies the page and flag rule itself.
                    if (!myHVACFunction1.SaveHVACHostFunction(PageIndex, this)) return false;
                }


                OnProcess(17);
                // Protection interval and heat protection are saved for the same type set their
                // read uses, with the interval saved first. Progress step 20 follows both.
                if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    if (!myHVACFunction1.SaveHVACProtectionInterval(PageIndex, this)) return false;
                    if (!myHVACFunction1.SaveHVACHeatProtection(PageIndex, this)) return false;
                    OnProcess(20);
                }
                // Same type rule as the cool mode read. Cool mode is saved first, then relay
                // restore and complex mode, with progress 21, 22 and 23. Here those last two are
                // not limited to pages 0 and 1; the helpers get PageIndex and apply the page and
                // flag rule themselves.
                if (!((HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType) && !HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3808.Contains(DeviceType))
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType))
                {

                    //Added on 20090719, For Support RENVETO-HVAC CoolMode configuration
                    if (!myHVACFunction1.SaveHVACCoolMode(PageIndex, this)) return false;
                    OnProcess(21);
                    if (!HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)) //FCU 不能设默认工作模式
                    {
                        if (!myHVACFunction1.SaveHVACCoolModeRealyRestore(PageIndex, this)) return false;
                        OnProcess(22);
                        if (!myHVACFunction1.SaveHVACOperationComplexModeConfig(PageIndex, this)) return false;
                        OnProcess(23);
                    }
                }

                #region Added on 2020/10/13, 最后面加入这两个模块
                // The panel settings use the same type rule as the page-1 read and are written
                // last. Each one is sent on page 0 or when its own flag is set. The temperature
                // type is saved before the range, and the range save is given the function's
                // TemperatureType from memory.
                if (!(HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType730.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType733.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType726.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType731.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType732.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType722.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType734.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType735.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType737.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType739.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType727.Contains(DeviceType)
                    || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType728.Contains(DeviceType)) || HVACDeviceTypeList.HDLHVACModuleSpecialDeviceType3807.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myHVACFunction1.isSaveTemperatureType)
                        if (!myHVACFunction1.SaveTemperatureType(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (PageIndex == 0 || myHVACFunction1.isSaveSpeedAndModeChoose)
                        if (!myHVACFunction1.SaveACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                    if (PageIndex == 0 || myHVACFunction1.isSaveTemperatureRange)
                        if (!myHVACFunction1.SavePanelTemperatureRange(SubnetID, DeviceID, DeviceType, myHVACFunction1.TemperatureType, DeviceIP, this)) return false;
                    if (PageIndex == 0 || myHVACFunction1.isSavePowerAndSwing)
                        if (!myHVACFunction1.SaveACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                }
                #endregion End Of Added on 2020/10/13

            }

            // Reached only when every applicable write succeeded, or when there was no function at
            // all. An earlier failure returns before isDeviceInfoChanged is cleared.
            isDeviceInfoChanged = false;
            TempBuf = null;
            OnProcess(100);
            return true;
        }
    }
}
