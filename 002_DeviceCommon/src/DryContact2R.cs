/*
 * Reads and writes the per-channel relay settings of a two-channel dry-contact device, on top of
 * the base DryContact read and save. ReadDeviceConfig first runs the base read. For page 0 or 4 it
 * then fetches each channel's name, the on, protect, off and off-protect delays, the power-on
 * restore byte and the stair-light settings, each step gated by DeviceType lists. SaveDeviceConfig
 * sends an item only when PageIndex is 0 or the item's isSave flag is set, and clears that flag
 * after a successful send; for scene-capable types it also writes zone IDs, scene names, run
 * times, brightness and restore data. Any failed exchange ends the whole pass with false, and
 * OnProcess reports progress from 50 up to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DeviceCommon
{
    /// <summary>
    /// 两路干接点路数偏开关类
    /// </summary>
    [Serializable]
    public class DryContact2R : DryContact
    {
        #region Json反序列化用
        /// <summary>
        ///  类名(JSON反序列化用)
        /// </summary>
        [JsonProperty]
        private string _DryContact2RJsonMark = "DryContact2R";
        /// <summary>
        /// 构造函数
        /// </summary>
        public DryContact2R()
        {


        }

        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        public string DryContact2RJsonMark
        {
            get { return _DryContact2RJsonMark; }

        }

        #endregion


        /// <summary>
        /// 读取设备缺省配置
        /// </summary>
        public void ReadDryContact2RDefaulConfig()
        {
            // The flag is raised only for this call so that ReadDeviceConfig replaces the device's
            // power-on restore reply with 0x01. It is lowered after the try/catch, so it is reset
            // even when the read throws. The exception is only written to debug output, and the
            // boolean result of the read is ignored, so the caller gets no failure signal.
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// 读取设备配置
        /// </summary>
        /// <param name="PageIndex">需要读取的项目索引</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            byte[] myBuffer = null;
            // The base class read runs first; if it fails, nothing of this class is read and false
            // is returned.
            if (!base.ReadDeviceConfig(PageIndex))
                return false;
            OnProcess(50);
            #region 读取灯的设置
            // Light channel settings are read only for the full read (0) or page 4; any other page
            // goes straight to the remark step.
            if (PageIndex == 0 || PageIndex == 4)
            {
                for (byte i = 1; i <= MaxChannelCount; i++)
                {
                    LightRelay myLight;
                    // Reuses an existing LightRelay with this loop number so repeated reads update
                    // the same objects, and creates and appends one only when none exists. The
                    // cast requires every matching entry in myLightDimmerList to be a LightRelay.
                    if (myLightDimmerList.Where(p => p.LoopID == i).FirstOrDefault() != null)
                    {
                        myLight = (LightRelay)myLightDimmerList.Where(p => p.LoopID == i).FirstOrDefault();
                    }
                    else
                    {
                        //基本信息包括：名称，LoopID,Enable
                        myLight = new LightRelay(DeviceGuid);
                        myLight.LoopID = i;
                        myLightDimmerList.Add(myLight);
                    }

                    //读取灯的类型和名称
                    myBuffer = new byte[1];
                    // The request payload is just the channel number, which is also passed as the
                    // last argument of the send call.
                    myBuffer[0] = i;
                    int IDCode = 13082;
                    // Device types listed in WirelessMS04WithRelayWithNewCMD use a different
                    // command number for the name read; all other types use the default.
                    if (DryContactDeviceType.WirelessMS04WithRelayWithNewCMD.Contains(DeviceType))
                        IDCode = 61454;
                    if (HDLUDP.AddBufToSndList(ref myBuffer, IDCode, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, myBuffer[0]))
                    {
                        byte[] myCopyBuffer = new byte[20];
                        // On success myBuffer holds the reply, and 20 bytes from offset 26 are
                        // decoded as the channel name; isSaveName is cleared because the value now
                        // matches the device.
                        Array.Copy(myBuffer, 26, myCopyBuffer, 0, myCopyBuffer.Length);
                        myLight.Name = CommonFunction.Byte2String(myCopyBuffer);
                        myLight.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    // Progress moves one step per channel, e.g. channel 1 reports 51 and channel 2
                    // reports 52.
                    OnProcess(50 + i);
                }
                //读取打开延时
                if (!ReadOnDelay())
                    return false;
                OnProcess(60);

                //读取保护延时
                if (!ReadProtectDelay())
                    return false;
                OnProcess(61);

                // The off delay is read unless the type is in RelayWioutoffDelay, and the
                // off-protect delay only when the type is in RelayWithoffProtectDealy; a failure
                // in either aborts the read.
                if (!DryContactDeviceType.RelayWioutoffDelay.Contains(DeviceType))
                {
                    //读取关闭延时
                    if (!ReadOFFDelay())
                        return false;
                }

                if (DryContactDeviceType.RelayWithoffProtectDealy.Contains(DeviceType))
                {
                    //读取关闭保护延时
                    if (!ReadOFFProtectDelay())
                        return false;
                }

                OnProcess(62);

                if (!DryContactDeviceType.RelayWithoutPoweron.Contains(DeviceType))
                {
                    //读取上电是否恢复
                    myBuffer = null;
                    // The request goes out with a null buffer, and byte 25 of the reply is stored
                    // as RestoreWhenPoweron.
                    if (
                        HDLUDP.AddBufToSndList(ref myBuffer, 61527, SubnetID, DeviceID, false, true, true,
                                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        RestoreWhenPoweron = myBuffer[25];
                        // During a default-config read the device value is overridden with 0x01;
                        // the pending-save flag isRestoreWhenPoweron is cleared in both cases.
                        if (isReadDefaultConfig)
                            RestoreWhenPoweron = 0x01;
                        isRestoreWhenPoweron = false;
                    }
                    else
                        return false;
                }
                OnProcess(63);
                // Stair enable and run time are read only for types in MS04withStairLight, and
                // progress then reaches 65.
                if (DryContactDeviceType.MS04withStairLight.Contains(DeviceType))
                {
                    if (!ReadStairEnable())
                        return false;
                    OnProcess(64);
                    if (!ReadStairRuntime())
                        return false;
                    OnProcess(65);
                }
            }
            #endregion
            // This step runs for every page, after the light section, and its failure also fails
            // the read.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false))
                return false;
            OnProcess(100);
            myBuffer = null;
            return true;
        }


        /// <summary>
        /// 保存设备设置
        /// </summary>
        /// <param name="PageIndex">需要设置的项目索引</param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] myBuffer = null;

            // The base save runs first; on failure none of this class's items are sent.
            if (!base.SaveDeviceConfig(PageIndex))
            {
                return false;
            }
            OnProcess(50);
            #region 保存灯的名称
            foreach (LightRelay myDimmer in myLightDimmerList)
            {
                // With PageIndex 0 every channel name is written; otherwise only channels whose
                // isSaveName is set are sent, so a partial save sends just the edited names.
                if (PageIndex == 0 || myDimmer.isSaveName)
                {
                    // The payload is 21 bytes: byte 0 is the LoopID and bytes 1 to 20 hold the
                    // encoded name.
                    myBuffer = new byte[0x15];

                    string myRemark = myDimmer.Name;
                    byte[] myRetRemark = CommonFunction.StringToByte(myRemark);

                    myBuffer[0] = (byte)myDimmer.LoopID;
                    CommonFunction.CopyRemarkBufferToSendBuffer(myRetRemark, myBuffer, 1, 20);

                    // Uses the same command switch as the read, based on
                    // WirelessMS04WithRelayWithNewCMD.
                    var idCode = 13080;
                    if (DryContactDeviceType.WirelessMS04WithRelayWithNewCMD.Contains(DeviceType))
                    {
                        idCode = 61456;
                    }

                    if (HDLUDP.AddBufToSndList(ref myBuffer, idCode, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myDimmer.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    OnProcess(50 + myDimmer.LoopID);
                }
            }
            #endregion

            #region 保存关闭延时
            // The off delay is saved before the on and protect delays. Each delay is sent only on
            // a full save or when its own isSave flag is set.
            if (!DryContactDeviceType.RelayWioutoffDelay.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveOFFDelay)
                {
                    if (!SaveOFFDelay())
                        return false;
                }
            }
            #endregion

            OnProcess(60);
            #region 保存打开延时
            if (PageIndex == 0 || isSaveOnDelay)
            {
                if (!SaveOnDelay())
                    return false;
            }
            #endregion
            OnProcess(61);
            #region 保存保护延时
            if (PageIndex == 0 || isSaveProtectDelay)
            {
                if (!SaveProtectDelay())
                    return false;
            }
            #endregion
            OnProcess(62);
            if (!DryContactDeviceType.RelayWithoutPoweron.Contains(DeviceType))
            {
                #region 保存上电是否恢复状态
                if (PageIndex == 0 || isRestoreWhenPoweron)
                {
                    // The single payload byte is the RestoreWhenPoweron value.
                    myBuffer = new byte[] { RestoreWhenPoweron };

                    if (HDLUDP.AddBufToSndList(ref myBuffer, 61523, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isRestoreWhenPoweron = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
            }
            #endregion
            OnProcess(63);
            // Stair enable and auto-off time are saved only for types in MS04withStairLight, each
            // under its own flag.
            if (DryContactDeviceType.MS04withStairLight.Contains(DeviceType))
            {
                #region 保存斜坡小夜灯是否开启
                if (PageIndex == 0 || isSaveStairEnable)
                {
                    if (!SaveStairEnable())
                        return false;
                }
                #endregion
                OnProcess(64);
                #region 保存斜坡小夜灯自动关闭时间
                if (PageIndex == 0 || isSaveStairAutoOFFDelay)
                {
                    if (!SaveStairRuntime())
                        return false;
                }
                #endregion
                OnProcess(65);
            }
            // The zone, scene and restore sections below run only for types in
            // DryContactWithLightSceneDeviceType.
            if (DryContactDeviceType.DryContactWithLightSceneDeviceType.Contains(DeviceType))
            {
                #region 发送SubnetID,DeviceID,Area,每路灯的ZoneID
                // Layout: SubnetID, DeviceID, area count, then one ZoneID per light in list order.
                // A TotalArea of 0 is sent as 1, so the area byte is never 0.
                myBuffer = new byte[MaxChannelCount + 3];
                myBuffer[0] = SubnetID;
                myBuffer[1] = DeviceID;
                myBuffer[2] = TotalArea;
                if (myBuffer[2] == 0)
                    myBuffer[2] = 1;
                // The loop runs over the light list but writes from index 3, so the list can hold
                // at most MaxChannelCount entries for the buffer to fit.
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    myBuffer[3 + i] = myLightDimmerList[i].ZoneID;
                }

                if (HDLUDP.AddBufToSndList(ref myBuffer, 0x06, SubnetID, DeviceID, false, true, true,
                                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP,
                                                this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
                #endregion

                for (int i = 0; i < myLightSceneClass.Count; i++)
                {
                    LightSceneClass myScene = myLightSceneClass[i];
                    // Scenes whose ZoneID is above TotalArea are not sent, but progress is still
                    // reported for them.
                    if (myScene.ZoneID <= TotalArea)
                    {
                        #region 保存场景的名称
                        if (PageIndex == 0 || myScene.isSaveName)
                        {
                            // 22 bytes: zone, scene loop number, then the name cut to 20 bytes; a
                            // shorter name leaves the remaining bytes 0.
                            myBuffer = new byte[0x16];

                            myBuffer[0] = myScene.ZoneID;
                            myBuffer[1] = Convert.ToByte(myScene.LoopID);
                            byte[] sceneNameBuffer = CommonFunction.StringToByte(myScene.Name);
                            if (sceneNameBuffer.Length <= 20)
                                sceneNameBuffer.CopyTo(myBuffer, 0x02);
                            else
                                Array.Copy(sceneNameBuffer, 0, myBuffer, 0x02, 20);

                            if (HDLUDP.AddBufToSndList(ref myBuffer, 0xF026, SubnetID, DeviceID, false, true,
                                true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP,
                                this, true, myBuffer[0], myBuffer[1]))
                            {
                                myScene.isSaveName = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                                return false;
                        }
                        #endregion
                        #region 保存场景的时间和亮度
                        // Run time and brightness share one message, so a change to either resends
                        // both and clears both flags.
                        if ((PageIndex == 0 || myScene.isSaveSceneRunningTime) || myScene.isSaveSceneLightBrightness)
                        {
                            myBuffer = new byte[4 + MaxChannelCount];
                            myBuffer[0] = myScene.ZoneID;
                            myBuffer[1] = Convert.ToByte(myScene.LoopID);
                            // The run time is split into a high and a low byte, e.g. 300 gives 1
                            // and 44. byte.Parse throws if the high part exceeds 255.
                            myBuffer[2] = byte.Parse((myScene.SceneRunTime / 256).ToString());
                            myBuffer[3] = byte.Parse((myScene.SceneRunTime % 256).ToString());

                            int s = 0;
                            // Brightness is copied only for lights in this scene's zone.
                            // SceneBrightnessList is indexed by light position j, while the buffer
                            // is filled densely by s; e.g. light zones [1,2,1] for zone 1 copy
                            // entries 0 and 2 into bytes 4 and 5.
                            var zoneIDList = myLightDimmerList.Select(p => p.ZoneID).ToList();
                            // 灯亮度列表
                            for (int j = 0; j < zoneIDList.Count; j++)
                            {
                                if (zoneIDList[j] == myScene.ZoneID)
                                {
                                    myBuffer[4 + s] = myScene.SceneBrightnessList[j];
                                    s++;
                                }
                            }

                            if (HDLUDP.AddBufToSndList(ref myBuffer, 0x08, SubnetID, DeviceID, false, true, true,
                                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                myScene.isSaveSceneLightBrightness = false;
                                myScene.isSaveSceneRunningTime = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                                return false;
                        }
                        #endregion
                    }
                    // Spreads scene progress over 65 to 74, e.g. 4 scenes at i=3 gives 65 + 30/4 =
                    // 72 with integer division.
                    OnProcess(65 + (i * 10 / myLightSceneClass.Count));
                }
                #region 保存场景掉电恢复
                if (PageIndex == 0 || isSavePowerOnRestoreFlag)
                {
                    //场景掉电恢复标志
                    myBuffer = new byte[TotalArea];
                    // One byte per area; areas beyond the count of PowerOnRestoreFlag stay 0.
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (PowerOnRestoreFlag.Count > i)
                            myBuffer[i] = PowerOnRestoreFlag[i];
                    }

                    if (HDLUDP.AddBufToSndList(ref myBuffer, 61523, SubnetID, DeviceID, false, true, true,
                                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP,
                                                this))
                    {
                        isSavePowerOnRestoreFlag = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;

                }
                #endregion
                #region 保存最后一个场景编号
                if (PageIndex == 0 || isSaveCustomRestoreScene)
                {
                    myBuffer = new byte[TotalArea];
                    // One byte per area, cast from CustomRestoreScene; missing entries stay 0.
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (CustomRestoreScene.Count > i)
                            myBuffer[i] = (byte)CustomRestoreScene[i];
                    }

                    if (HDLUDP.AddBufToSndList(ref myBuffer, 61527, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP,
                                                this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        isSaveCustomRestoreScene = false;
                    }
                    else
                        return false;
                }
                #endregion
                OnProcess(80);
            }
            myBuffer = null;
            // isDeviceInfoChanged is cleared only after every requested item was sent; an earlier
            // failure returns first and leaves it set.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
    }
}
