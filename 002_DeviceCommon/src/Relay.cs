/*
 * Reads and writes a relay module's settings by sending numbered commands through
 * HDLUDP.AddBufToSndList and reading each reply back from the same array passed by ref.
 * ReadDeviceConfig runs the common read first. It then reads channel names and delays, the
 * channel-to-zone map, each zone's scene names, run times and brightness, and the restore
 * settings, and finishes with the base read. SaveDeviceConfig runs the base save first, then sends
 * the same groups back in roughly the same order. Each save step clears its flag once it succeeds.
 * Any failed exchange returns false at once and skips the remaining steps. OnProcess reports
 * progress values that rise to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 继电器（开关）模块：每路为LightRelay，读写通道名称、开/关/保护延时，区域、场景、掉电恢复
    /// </summary>
    [Serializable]
    public class Relay : LightDeviceBasic
    {
        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        [JsonProperty]
        private string _RelayJsonMark = "Relay";

        /// <summary>
        /// This flag is serialized to JSON. When it is set, a page-1 read skips re-reading channels
        /// unless isRefresh is set.
        /// </summary>
        [JsonProperty]
        private bool _isReadedChannelInfo = false;

        public Relay()
        {
            // Only Add actions are handled. Each LightBasic added afterwards has its property
            // changes forwarded through the relay's own notification.
            myLightDimmerList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightDimmerList_CollectionChanged);
        }

        void myLightDimmerList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp != null && temp is LightBasic)
                        (temp as LightBasic).PropertyChanged += myLightDimmerList_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// The prefix lets listeners tell channel changes from relay changes, so a channel's "Name"
        /// arrives as "myLightDimmerList_Name".
        /// </summary>
        void myLightDimmerList_PropertyChanged(object sender, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(sender, propervalue, "myLightDimmerList_" + propertyname);
        }

        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        public string RelayJsonMark
        {
            get { return _RelayJsonMark; }
        }

        /// <summary>
        /// 是否已经读过通道信息
        /// </summary>
        public bool isReadedChannelInfo
        {
            get { return _isReadedChannelInfo; }
            private set { _isReadedChannelInfo = value; }
        }

        /// <summary>
        /// 是否有区域和场景
        /// </summary>
        private bool isHasZone
        {
            // Device types listed in RelayWithoutZone skip every zone, scene and restore step in
            // both reading and saving.
            get { return !RelayDeviceTypeList.RelayWithoutZone.Contains(DeviceType); }
        }

        private bool isWireless
        {
            get { return CsConst.minAllWirelessDeviceType.Contains(DeviceType); }
        }

        /// <summary>
        /// 完全按照厂家的默认参数做校验，并不正式地读取整个设备的设置
        /// </summary>
        public void ReadRelayDefaulConfig()
        {
            // Exceptions are written to debug output and swallowed, so the flag is always reset. A
            // false return from the read is not reported.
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
        /// 读取通道：名称、开延时、保护延时、关延时、关保护延时
        /// </summary>
        public bool ReadChannelInfo()
        {
            // Loops run from 1 to intMaxValue. A missing loop gets a new LightRelay bound to this
            // device, so a complete pass leaves one entry per loop. Progress uses integer
            // division; with intMaxValue 4 it reports 2, 5, 7 and 10.
            for (byte i = 1; i <= intMaxValue; i++)
            {
                LightBasic myLight = myLightDimmerList.Where(p => p.LoopID == i).FirstOrDefault();
                if (myLight == null)
                {
                    myLight = new LightRelay(DeviceGuid);
                    myLight.LoopID = i;
                    myLightDimmerList.Add(myLight);
                }
                if (!ReadChannelRemark(myLight)) return false;
                OnProcess(i * 10 / intMaxValue);
            }
            // If any delay read fails, isReadedChannelInfo stays false, so the next page-1 read
            // tries again.
            if (!ReadOnDelay()) return false;
            OnProcess(11);
            if (!ReadProtectDelay()) return false;
            OnProcess(12);
            if (!ReadOFFDelay()) return false;
            OnProcess(13);
            if (!ReadOFFProtectDelay()) return false;
            OnProcess(14);
            isReadedChannelInfo = true;
            return true;
        }

        /// <summary>
        /// PageIndex
        /// 0 全部一起读
        /// 1 通道基本
        /// 2 区域和场景
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;

            byte[] sentByteArray = null;
            if (PageIndex == 0 || PageIndex == 1)
            {
                // Page 0 always re-reads channels. Page 1 re-reads them only on refresh or when
                // they have never been read.
                if (PageIndex == 0 || isRefresh || !isReadedChannelInfo)
                    if (!ReadChannelInfo()) return false;
                OnProcess(20);
            }
            if (isHasZone && (PageIndex == 0 || PageIndex == 1 || PageIndex == 2))
            {
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x0004, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                {
                    // Reply byte 29 holds the zone count, and 255 is treated as no zones. Bytes
                    // from 30 onward give one zone per loop.
                    TotalArea = sentByteArray[29];
                    if (TotalArea == 255) TotalArea = 0;
                    for (int i = 0; i < intMaxValue; i++)
                    {
                        var item = myLightDimmerList.Where(p => p.LoopID == i + 1).FirstOrDefault();
                        // Only channels still in zone 0 take the reply's value, and only if that
                        // value is no more than 48 and no more than TotalArea. With TotalArea 3, a
                        // reply value of 5 is ignored and the channel stays in zone 0.
                        if (item != null && item.ZoneID == 0)
                        {
                            if (sentByteArray[30 + i] <= 48 && sentByteArray[30 + i] <= TotalArea)
                                item.ZoneID = sentByteArray[30 + i];
                        }
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            OnProcess(30);
            if (isHasZone && (PageIndex == 0 || PageIndex == 2))
            {
                // Zones run from 1 to TotalArea and scenes from 0 to MaxSceneCount inclusive,
                // giving MaxSceneCount+1 scenes per zone. Missing scene objects are created first,
                // so the reply always has a target.
                for (byte i = 1; i <= TotalArea; i++)
                {
                    for (byte j = 0; j <= MaxSceneCount; j++)
                    {
                        LightSceneClass myScene = myLightSceneClass.Where(p => p.ZoneID == i && p.LoopID == j).FirstOrDefault();
                        if (myScene == null)
                        {
                            myScene = new LightSceneClass(DeviceGuid);
                            myScene.LoopID = j;
                            myScene.ZoneID = i;
                            myLightSceneClass.Add(myScene);
                        }
                        sentByteArray = new byte[] { i, j };
                        // The payload is {zone, scene}. Reply bytes 27 to 46 hold the 20-byte
                        // name. isSaveName is cleared because the name now matches the device.
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF024, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, i, j))
                        {
                            byte[] sceneName = new byte[20];
                            Array.Copy(sentByteArray, 27, sceneName, 0, 20);
                            myScene.Name = CommonFunction.Byte2String(sceneName);
                            myScene.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;

                        sentByteArray = new byte[] { i, j };
                        // The run time is big-endian in reply bytes 27 and 28, so 0x01 0x2C gives
                        // 300. Brightness takes one byte per loop from byte 29, capped at 100, and
                        // fully replaces the list.
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x0000, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                        {
                            myScene.SceneRunTime = sentByteArray[27] * 256 + sentByteArray[28];
                            myScene.SceneBrightnessList.Clear();
                            for (int k = 0; k < intMaxValue; k++)
                            {
                                if (sentByteArray[29 + k] > 100) sentByteArray[29 + k] = 100;
                                myScene.SceneBrightnessList.Add(sentByteArray[29 + k]);
                            }
                            myScene.isSaveSceneRunningTime = false;
                            myScene.isSaveSceneLightBrightness = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    // With TotalArea 2 this reports 35 and then 40. With TotalArea 0 the loop
                    // never runs, so no division happens.
                    OnProcess(30 + i * 10 / TotalArea);
                }
                sentByteArray = null;
                // Restore flags and custom restore scenes each take one byte per zone, starting at
                // reply byte 25.
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF051, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                {
                    PowerOnRestoreFlag.Clear();
                    for (int k = 0; k < TotalArea; k++) PowerOnRestoreFlag.Add(sentByteArray[25 + k]);
                    isSavePowerOnRestoreFlag = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                sentByteArray = null;
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF055, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                {
                    CustomRestoreScene.Clear();
                    for (int k = 0; k < TotalArea; k++) CustomRestoreScene.Add(sentByteArray[25 + k]);
                    isSaveCustomRestoreScene = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            OnProcess(50);
            // The base read runs last, after all relay-specific reads have succeeded.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            return true;
        }

        /// <summary>
        /// 保存设备设置：PageIndex为0时全部保存，否则只保存修改过的部分
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] sentByteArray = null;
            // The base settings are saved first, and a failure there stops the whole save before
            // anything relay-specific is sent.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            foreach (LightBasic myLight in myLightDimmerList)
            {
                // Page 0 writes every channel name. Other pages write only channels whose name is
                // flagged as changed.
                if (PageIndex == 0 || myLight.isSaveName)
                {
                    if (!SaveChannelReamrk(myLight)) return false;
                }
            }
            OnProcess(10);
            // Each delay group is sent on page 0 or when its own save flag is set.
            if (PageIndex == 0 || isSaveOnDelay)
                if (!SaveOnDelay()) return false;
            if (PageIndex == 0 || isSaveProtectDelay)
                if (!SaveProtectDelay()) return false;
            if (PageIndex == 0 || isSaveOFFDelay)
                if (!SaveOFFDelay()) return false;
            if (PageIndex == 0 || isSaveOFFProtectDelay)
                if (!SaveOFFProtectDelay()) return false;
            OnProcess(20);

            if (isHasZone)
            {
                // The payload is subnet, device, zone count, then one zone byte per channel by
                // list position rather than LoopID. Positions past the list length stay 0.
                sentByteArray = new byte[intMaxValue + 3];
                sentByteArray[0] = SubnetID;
                sentByteArray[1] = DeviceID;
                sentByteArray[2] = TotalArea;
                // A zone count of 0 is sent as 1.
                if (sentByteArray[2] == 0) sentByteArray[2] = 1;
                for (int i = 0; i < myLightDimmerList.Count && i < intMaxValue; i++)
                {
                    sentByteArray[3 + i] = myLightDimmerList[i].ZoneID;
                }
                if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x6, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;

                for (int z = 0; z < myLightSceneClass.Count; z++)
                {
                    LightSceneClass myScene = myLightSceneClass[z];
                    // Scenes whose zone is above the current TotalArea are not sent.
                    if (myScene.ZoneID > TotalArea) continue;
                    if (PageIndex == 0 || myScene.isSaveName)
                    {
                        sentByteArray = new byte[22];
                        sentByteArray[0] = myScene.ZoneID;
                        sentByteArray[1] = Convert.ToByte(myScene.LoopID);
                        byte[] sceneName = CommonFunction.StringToByte(myScene.Name);
                        // The encoded name is cut to 20 bytes, and a shorter name leaves the
                        // trailing bytes as 0.
                        if (sceneName.Length <= 20) sceneName.CopyTo(sentByteArray, 2);
                        else Array.Copy(sceneName, 0, sentByteArray, 2, 20);
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF026, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, sentByteArray[0], sentByteArray[1]))
                        {
                            myScene.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    if (PageIndex == 0 || myScene.isSaveSceneRunningTime || myScene.isSaveSceneLightBrightness)
                    {
                        sentByteArray = new byte[4 + intMaxValue];
                        sentByteArray[0] = myScene.ZoneID;
                        sentByteArray[1] = Convert.ToByte(myScene.LoopID);
                        // The run time is split big-endian, so 300 becomes 1 and 44.
                        sentByteArray[2] = (byte)(myScene.SceneRunTime / 256);
                        sentByteArray[3] = (byte)(myScene.SceneRunTime % 256);
                        int k = 0;
                        // Only brightness values for channels in this scene's zone are packed from
                        // byte 4 onward. With zones [1,2,1], brightness [80,50,30] and scene zone
                        // 1, bytes 4 and 5 get 80 and 30, and the rest stay 0.
                        List<byte> zoneIdList = myLightDimmerList.Select(p => p.ZoneID).ToList();
                        for (int x = 0; x < zoneIdList.Count && x < myScene.SceneBrightnessList.Count; x++)
                        {
                            if (zoneIdList[x] == myScene.ZoneID)
                            {
                                sentByteArray[4 + k] = myScene.SceneBrightnessList[x];
                                k++;
                            }
                        }
                        if (HDLUDP.AddBufToSndList(ref sentByteArray, 0x8, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                        {
                            myScene.isSaveSceneLightBrightness = false;
                            myScene.isSaveSceneRunningTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    // This stays between 30 and 39, because z never reaches the count.
                    OnProcess(30 + z * 10 / myLightSceneClass.Count);
                }
                if (PageIndex == 0 || isSavePowerOnRestoreFlag)
                {
                    // One byte is sent per zone, and zones with no stored entry are sent as 0.
                    sentByteArray = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (PowerOnRestoreFlag.Count > i) sentByteArray[i] = PowerOnRestoreFlag[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF053, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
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
                        if (CustomRestoreScene.Count > i) sentByteArray[i] = (byte)CustomRestoreScene[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sentByteArray, 0xF057, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
                    {
                        isSaveCustomRestoreScene = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            // The changed flag is cleared only after every step has succeeded.
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }
    }
}
