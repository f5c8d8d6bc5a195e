/*
 * Reads and writes the dimmer-channel settings of a dry-contact device through HDLUDP
 * request/reply exchanges, running after the base class read and save. ReadDeviceConfig fills
 * myLightDimmerList and myDimmingCurveSetting from device replies and clears the matching isSave
 * flags. SaveDeviceConfig sends each group whose flag is set, or every group when PageIndex is 0.
 * Collection and property-change handlers pass child edits on through NotifyPropertyChanged with a
 * prefixed name. The isReadDefaultConfig flag is set only around ReadDryContactDDefaulConfig;
 * while it is set, the read still runs its exchanges but replaces several reply values with fixed
 * ones.
 */
namespace DeviceCommon
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;

    [Serializable]
    public class DryContactD : DryContact
    {
        /// <summary>
        /// Private, but Newtonsoft serializes it because of JsonProperty. It holds a fixed marker
        /// string that goes into the JSON with the other fields and is exposed read-only through
        /// DryContactDJsonMark.
        /// </summary>
        [JsonProperty]
        private string _DryContactDJsonMark = "DryContactD";
        /// <summary>
        /// SaveDeviceConfig checks this on non-page-0 saves outside the
        /// DimmerLowLimitReadE0A3SaveE0A1 branch. It is cleared by a successful 0x3364 write and by
        /// a successful 0x3366 read.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDimmingProfile = false;

        /// <summary>
        /// Hooks both collections so that dimmers and curve settings added later pass on their own
        /// property changes. An item is hooked only when it arrives through an Add notification.
        /// </summary>
        public DryContactD()
        {
            this.myLightDimmerList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.myLightDimmerList_CollectionChanged);
            this.myDimmingCurveSetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.myDimmingCurveSetting_CollectionChanged);
        }

        private void myDimmingCurveSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled. Removed items are not unsubscribed, items arriving through
            // Replace are not hooked, and a Clear carries no item list to walk. Null entries and
            // items of other types are skipped.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object oo in e.NewItems)
                {
                    if (oo != null && oo is DimmingCurveSetting)
                    {
                        (oo as DimmingCurveSetting).PropertyChanged += new PropertyChangedEventHandler(myDimmingCurveSetting_PropertyChanged);
                    }
                }
            }
        }

        void myDimmingCurveSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The curve object is passed on as sender, and its property name gets a prefix. A
            // curve change named X therefore arrives as myDimmingCurveSetting_X.
            NotifyPropertyChanged(sender, "myDimmingCurveSetting_" + e.PropertyName);
        }

        private void myLightDimmerList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object oo in e.NewItems)
                {
                    // LightDimmer raises the FunctionBasic.PropertyChangeDelegate signature rather
                    // than the standard PropertyChangedEventHandler, so it needs its own handler.
                    // Entries of other types are not hooked.
                    if (oo is LightDimmer)
                    {
                        (oo as LightDimmer).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightDimmerList_PropertyChanged);
                    }
                }
            }
        }

        private void myLightDimmerList_PropertyChanged(object sender, object property, string propertyname)
        {
            // Same relay as for curves, with the myLightDimmerList_ prefix and the dimmer as
            // sender.
            NotifyPropertyChanged(sender, "myLightDimmerList_" + propertyname);
        }

        public string DryContactDJsonMark
        {
          get { return this._DryContactDJsonMark; }
        }

        /// <summary>
        /// 是否保存dimming
        /// </summary>
        public bool isSaveDimmingProfile
        {
            get { return _isSaveDimmingProfile; }
            set
            {
                this._isSaveDimmingProfile = value;
                NotifyPropertyChanged(this.isSaveDimmingProfile, "");
            }
        }

        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The base read runs first. If it fails, nothing here is sent and the lists keep their
            // previous contents.
            if (!base.ReadDeviceConfig(PageIndex))
                return false;
            OnProcess(50);

            // Channel count is 1 by default, 4 for Wireless010VDimmerWithDimmerChn and 2 for
            // DimmerWith2Ch. The 2-channel test runs last, so it wins when a type is in both sets.
            int num = 1;
            if (DryContactDeviceType.Wireless010VDimmerWithDimmerChn.Contains(DeviceType)) { num = 4; }
            if (DryContactDeviceType.DimmerWith2Ch.Contains(DeviceType)) { num = 2; }
            byte[] sendBufs = null;
            // Dimmer settings are read only for page 0 or page 6. Any other page goes straight to
            // the remark and page step at the end.
            if (PageIndex == 0 || PageIndex == 0x06)
            {
                // Makes sure a channel exists for each LoopID from 1 to num, creating and
                // appending any that are missing. Appending fires the collection handler, which
                // hooks the new dimmer. Existing entries keep their values and list order, and
                // channels above num stay in the list. The reads below assign reply bytes by list
                // position.
                for (byte k = 1; k <= num; k++)
                {
                    LightBasic lightDimmer = null;
                    if (myLightDimmerList.Count > 0 && myLightDimmerList.Where(p => p.LoopID == k).Count() > 0)
                    {
                        lightDimmer = myLightDimmerList.Where(p => p.LoopID == k).FirstOrDefault();
                    }
                    else
                    {
                        lightDimmer = new LightDimmer(this.DeviceGuid);
                        lightDimmer.LoopID = k;
                        myLightDimmerList.Add(lightDimmer);
                    }
                    if (!ReadChannelRemark(lightDimmer)) { return false; }

                    OnProcess(50 + k);
                }

                // The single payload byte selects what command 61462 returns: 0x00 here for the
                // minimum level, 0x01 below for the maximum limit. The reply comes back in
                // sendBufs through the ref parameter.
                sendBufs = new byte[1];
                sendBufs[0] = 0x00;//read mimum level
                if (HDLUDP.AddBufToSndList(ref sendBufs, 61462, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // Where the per-channel values start depends on reply byte 16. If it equals
                    // num + 11, values start at index 25; otherwise they start at 26. Example: num
                    // 4 and byte 16 equal to 15 reads bytes 25 to 28. One byte is read per list
                    // entry.
                    if (sendBufs[16] == num + 2 + 9)
                    {
                        for (int i = 0; i < myLightDimmerList.Count; i++)
                        {
                            myLightDimmerList[i].Minimum = sendBufs[25 + i];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < myLightDimmerList.Count; i++)
                        {
                            myLightDimmerList[i].Minimum = sendBufs[26 + i];
                        }
                    }
                    // Clearing the flag after a successful read keeps a later non-page-0 save from
                    // resending the minimums just read back.
                    isSaveMinimum = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }

                OnProcess(60);

                sendBufs = new byte[1];
                sendBufs[0] = 0x01;//read MaxLimit
                if (HDLUDP.AddBufToSndList(ref sendBufs, 61462, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // In default mode the device must still answer, but every MaxLimit is forced
                    // to 100 and the reply bytes are ignored.
                    if (isReadDefaultConfig)
                    {
                        for (int i = 0; i < myLightDimmerList.Count; i++)
                        {
                            myLightDimmerList[i].MaxLimit = 100;
                        }
                    }
                    else
                    {
                        if (sendBufs[16] == num + 2 + 9)
                        {
                            for (int i = 0; i < myLightDimmerList.Count; i++)
                            {
                                myLightDimmerList[i].MaxLimit = sendBufs[25 + i];
                            }
                        }
                        else
                        {
                            for (int i = 0; i < myLightDimmerList.Count; i++)
                            {
                                myLightDimmerList[i].MaxLimit = sendBufs[26 + i];
                            }
                        }
                    }
                    isSaveMaxLimit = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }


                OnProcess(61);

                sendBufs = null;
                // Command 61472 is sent with no payload. MaxLevel values are read from index 25
                // with no check of byte 16, or set to 100 in default mode.
                if (HDLUDP.AddBufToSndList(ref sendBufs, 61472, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        if (isReadDefaultConfig)
                            myLightDimmerList[i].MaxLevel = 100;
                        else
                            myLightDimmerList[i].MaxLevel = sendBufs[25 + i];
                    }

                    isSaveMaxLevel = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }

                OnProcess(62);

                // Types in DimmerLowLimitReadE0A3SaveE0A1 read profiles with 0x1802 from index 27;
                // other types use 0x3366 from index 25. Only the 0x3366 path clears
                // isSaveDimmingProfile. The as-cast yields null for a non-LightDimmer entry, so
                // such an entry throws a NullReferenceException here.
                if (DryContactDeviceType.DimmerLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
                {
                    sendBufs = null;
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0x1802, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int i = 0; i < myLightDimmerList.Count; i++)
                        {
                            (myLightDimmerList[i] as LightDimmer).DimmingProfile = sendBufs[27 + i];
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    sendBufs = null;
                }
                else
                {
                    sendBufs = null;
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0x3366, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int i = 0; i < myLightDimmerList.Count; i++)
                        {
                            (myLightDimmerList[i] as LightDimmer).DimmingProfile = sendBufs[25 + i];
                        }
                        isSaveDimmingProfile = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }

                if (DryContactDeviceType.DimmerHasChannelLink.Contains(DeviceType))
                {
                    if (!ReadChannelLink())
                        return false;
                }



                OnProcess(63);
                // Power-on restore is read with an empty payload. Byte 25 of the reply is kept
                // unless default mode forces 0x01.
                if (!DryContactDeviceType.DimmerWithoutPoweron.Contains(DeviceType))
                {
                    sendBufs = new byte[0];
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0xf057, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        RestoreWhenPoweron = sendBufs[25];
                        if (isReadDefaultConfig)
                        {
                            RestoreWhenPoweron = 0x01;
                        }
                        isRestoreWhenPoweron = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else { sendBufs = null; return false; }
                }


                OnProcess(64);
                // The curve list is cleared and rebuilt as one setting with ID 1 holding 101
                // points. Request 0x00 returns points 0 to 49 and request 0x01 returns points 50
                // to 100, both starting at reply index 26. Default mode instead fills each point n
                // with 255 * n / 100 truncated to a byte: n 50 gives 127 and n 100 gives 255. If
                // either exchange fails, the list stays empty.
                if (DryContactDeviceType.WirelessMS04WithDimmerCurve.Contains(DeviceType))
                {
                    myDimmingCurveSetting.Clear();

                    DimmingCurveSetting tmpobj = new DimmingCurveSetting();
                    tmpobj.ID = 1;
                    sendBufs = new byte[1];
                    sendBufs[0] = 0x00;
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0x336A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            if (isReadDefaultConfig)
                                tmpobj.CurveData.Add((byte)((float)255 * i / 100));
                            else
                                tmpobj.CurveData.Add(sendBufs[26 + i]);
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    sendBufs = new byte[1];
                    sendBufs[0] = 0x01;
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0x336A, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int i = 0; i < 51; i++)
                        {
                            if (isReadDefaultConfig)
                                tmpobj.CurveData.Add((byte)((float)255 * (50 + i) / 100));
                            else
                                tmpobj.CurveData.Add(sendBufs[26 + i]);
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;

                    // The setting is added only after both halves have arrived and it is marked as
                    // saved, so the Add handler hooks a complete curve.
                    tmpobj.isSaveCurve = false;
                    myDimmingCurveSetting.Add(tmpobj);
                }

                OnProcess(65);

                // Stair enable and stair run time are read only for DimmerWithStair types,
                // reporting progress 67 and 68.
                if (DryContactDeviceType.DimmerWithStair.Contains(DeviceType))
                {
                    if (!ReadStairEnable())
                        return false;

                    OnProcess(67);

                    if (!ReadStairRuntime())
                        return false;

                    OnProcess(68);
                }
            }


            // Runs for every page, including pages that skipped the dimmer reads above. If it
            // fails, the whole read fails.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false))
                return false;

            OnProcess(100);
            sendBufs = null;
            return true;
        }

        public override bool SaveDeviceConfig(byte PageIndex)
        {

            // Each step below stops at the first failed exchange and returns false. Later groups
            // then stay unsent and keep their isSave flags, and isDeviceInfoChanged is not
            // cleared.
            if (!base.SaveDeviceConfig(PageIndex))
                return false;

            OnProcess(50);
            // Channel remarks are written on every save, whatever the page, and progress becomes
            // 50 plus the LoopID. The foreach casts each entry to LightDimmer, so any other
            // LightBasic entry throws InvalidCastException.
            foreach (LightDimmer dim in myLightDimmerList)
            {
                if (!SaveChannelReamrk(dim))
                    return false;

                OnProcess(50 + dim.LoopID);
            }

            // Page 0 forces each group to be sent. On other pages a group is sent only when its
            // isSave flag is set.
            if (PageIndex == 0 || isSaveMinimum)
            {
                if (!SaveMinimum())
                    return false;
            }

            OnProcess(60);
            if (PageIndex == 0 || isSaveMaxLimit)
            {
                if (!SaveMaxLimit())
                    return false;
            }

            OnProcess(61);
            if (PageIndex == 0 || isSaveMaxLevel)
            {
                if (!SaveMaxLevel())
                    return false;
            }

            OnProcess(62);
            if (DryContactDeviceType.DimmerHasChannelLink.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveChannelLink)
                {
                    if (!SaveChannelLink())
                        return false;
                }
            }
            OnProcess(63);
            byte[] sendBufs = null;
            // For DimmerLowLimitReadE0A3SaveE0A1 types, the profile frame is sent on every save,
            // regardless of PageIndex or isSaveDimmingProfile. chCnt starts at 2 and becomes 1 for
            // DimmerWith1Ch, since that test runs last. Byte 0 stays 0 and the profiles fill bytes
            // 1 to chCnt. DimmerModuleV2DimCurve types get chCnt more trailing bytes left at 0;
            // for example, one channel gives the bytes 0, profile, 0. The list must hold at least
            // chCnt dimmers.
            int chCnt = 2;
            if (DryContactDeviceType.DimmerLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
            {
                if (DryContactDeviceType.DimmerWith2Ch.Contains(DeviceType))
                    chCnt = 2;
                if (DryContactDeviceType.DimmerWith1Ch.Contains(DeviceType))
                    chCnt = 1;
                sendBufs = new byte[chCnt + 1];
                if (DimmerDeviceType.DimmerModuleV2DimCurve.Contains(DeviceType))
                {
                    sendBufs = new byte[chCnt + 1 + chCnt];
                }
                for (int i = 0; i < chCnt; i++)
                {
                    sendBufs[1 + i] = (myLightDimmerList[i] as LightDimmer).DimmingProfile;
                }
                if (HDLUDP.AddBufToSndList(ref sendBufs, 0x1804, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;

                sendBufs = null;
            }
            else
            {
                if (PageIndex == 0 || isSaveDimmingProfile)
                {
                    // Other types send one profile byte per list entry with 0x3364, in list order,
                    // and clear the flag on success.
                    sendBufs = new byte[myLightDimmerList.Count];
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        sendBufs[i] = (myLightDimmerList[i] as LightDimmer).DimmingProfile;
                    }
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0x3364, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        this.isSaveDimmingProfile = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
            }

            OnProcess(63);
            // A single RestoreWhenPoweron byte is sent with 0xf053, whereas the read used 0xf057.
            if (!DryContactDeviceType.DimmerWithoutPoweron.Contains(DeviceType))
            {
                if (PageIndex == 0 || isRestoreWhenPoweron)
                {
                    sendBufs = new byte[1] { RestoreWhenPoweron };
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0xf053, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isRestoreWhenPoweron = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
            }

            OnProcess(64);
            if (DryContactDeviceType.WirelessMS04WithDimmerCurve.Contains(DeviceType))
            {
                // Each curve is written in two frames: selector 0x00 with points 0 to 49 (51
                // bytes), then selector 0x01 with points 50 to 100 (52 bytes). CurveData needs at
                // least 101 entries or Array.Copy throws ArgumentException. isSaveCurve is cleared
                // only after both frames succeed.
                foreach (DimmingCurveSetting Dimmingitem in myDimmingCurveSetting)
                {
                    if (PageIndex == 0 || Dimmingitem.isSaveCurve)
                    {
                        sendBufs = new byte[51]; ;
                        sendBufs[0] = 0x00;
                        Array.Copy(Dimmingitem.CurveData.ToArray(), 0, sendBufs, 1, 50);
                        if (HDLUDP.AddBufToSndList(ref sendBufs, 0x3368, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;

                        sendBufs = new byte[52]; ;
                        sendBufs[0] = 0x01;
                        Array.Copy(Dimmingitem.CurveData.ToArray(), 50, sendBufs, 1, 51);
                        if (HDLUDP.AddBufToSndList(ref sendBufs, 0x3368, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else { sendBufs = null; return false; }

                        Dimmingitem.isSaveCurve = false;
                    }
                }
            }

            OnProcess(65);
            if (DryContactDeviceType.DimmerWithStair.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveStairEnable)
                {
                    if (!SaveStairEnable())
                        return false;
                }

                OnProcess(66);

                if (PageIndex == 0 || isSaveStairAutoOFFDelay)
                {
                    if (!SaveStairRuntime())
                        return false;
                }

                OnProcess(67);
            }

            // For DryContactWithLightSceneDeviceType types, the zone layout frame 0x0006 is sent
            // on every save. It carries the subnet, the device, the area count (0 is sent as 1),
            // then each channel's ZoneID from index 3. The buffer has intMaxValue channel slots,
            // so the list must not exceed that; unused slots stay 0.
            if (DryContactDeviceType.DryContactWithLightSceneDeviceType.Contains(DeviceType))
            {
                sendBufs = new byte[intMaxValue * 1 + 3];
                sendBufs[0] = SubnetID;
                sendBufs[1] = DeviceID;
                sendBufs[2] = TotalArea;
                if (sendBufs[2] == 0)
                    sendBufs[2] = 1;

                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    sendBufs[3 + i] = myLightDimmerList[i].ZoneID;
                }
                if (HDLUDP.AddBufToSndList(ref sendBufs, 0x0006, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;

                for (int i = 0; i < myLightSceneClass.Count; i++)
                {
                    LightSceneClass tmpLightScnen = myLightSceneClass[i];
                    // Scenes whose ZoneID exceeds TotalArea send nothing, but they still count
                    // toward progress.
                    if (tmpLightScnen.ZoneID <= TotalArea)
                    {
                        if (PageIndex == 0 || tmpLightScnen.isSaveName)
                        {
                            // The name frame holds zone, loop, then up to 20 name bytes. Longer
                            // names are cut at 20 bytes and shorter ones leave trailing zeros.
                            // Convert.ToByte throws OverflowException for a LoopID above 255.
                            sendBufs = new byte[22];
                            sendBufs[0] = tmpLightScnen.ZoneID;
                            sendBufs[1] = Convert.ToByte(tmpLightScnen.LoopID);
                            byte[] tmpbs = CommonFunction.StringToByte(tmpLightScnen.Name);
                            if (tmpbs.Length <= 20)
                                tmpbs.CopyTo(sendBufs, 2);
                            else
                                Array.Copy(tmpbs, 0, sendBufs, 2, 20);
                            if (HDLUDP.AddBufToSndList(ref sendBufs,
                                        0xf026,
                                        SubnetID,
                                        DeviceID,
                                        false,
                                        true,
                                        true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                        DeviceIP, this, true, sendBufs[0], sendBufs[1]))
                            {
                                tmpLightScnen.isSaveName = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else return false;
                        }

                        // Page 0 or any of the three flags triggers the run-time and brightness
                        // frame. SceneRunTime is split into high and low bytes, so 300 gives 1 and
                        // 44. byte.Parse throws for values of 65536 or more.
                        if ((PageIndex == 0 || tmpLightScnen.isSaveSceneRunningTime) ||
                            tmpLightScnen.isSaveSceneLightBrightness)
                        {
                            sendBufs = new byte[4 + intMaxValue * 1];
                            sendBufs[0] = tmpLightScnen.ZoneID;
                            sendBufs[1] = Convert.ToByte(tmpLightScnen.LoopID);
                            sendBufs[2] = byte.Parse((tmpLightScnen.SceneRunTime / 256).ToString());
                            sendBufs[3] = byte.Parse((tmpLightScnen.SceneRunTime % 256).ToString());
                            // Only channels whose ZoneID equals the scene's zone contribute, and
                            // their values are packed one after another from index 4. Example:
                            // channel zones 1, 2, 1 with a zone-1 scene put SceneBrightnessList[0]
                            // and [2] at bytes 4 and 5. SceneBrightnessList is indexed by channel
                            // position.
                            int Index = 0;
                            List<byte> chnLst = myLightDimmerList.Select(p => p.ZoneID).ToList();
                            for (int j = 0; j < chnLst.Count; j++)
                            {
                                if (chnLst[j] == tmpLightScnen.ZoneID)
                                {
                                    sendBufs[4 + Index] = tmpLightScnen.SceneBrightnessList[j];
                                    Index++;
                                }
                            }
                            if (HDLUDP.AddBufToSndList(ref sendBufs, 0x08, SubnetID, DeviceID, false, true, true,
                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                tmpLightScnen.isSaveSceneLightBrightness = false;
                                tmpLightScnen.isSaveSceneRunningTime = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else return false;
                        }
                    }
                    // Integer progress runs from 65 toward 75. With 4 scenes, i 3 gives 65 + 30 /
                    // 4 = 72.
                    OnProcess((65 + i * 10 / myLightSceneClass.Count));
                }

                if (PageIndex == 0 || isSavePowerOnRestoreFlag)
                {
                    // One flag byte is sent per area, and areas with no entry in
                    // PowerOnRestoreFlag are sent as 0. A TotalArea of 0 sends an empty frame.
                    sendBufs = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (PowerOnRestoreFlag.Count > i)
                            sendBufs[i] = PowerOnRestoreFlag[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0xf053, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSavePowerOnRestoreFlag = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }

                if (PageIndex == 0 || isSaveCustomRestoreScene)
                {
                    // Uses the same layout for CustomRestoreScene, with each value cast to byte,
                    // and sends it with 0xf057.
                    sendBufs = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (this.CustomRestoreScene.Count > i)
                            sendBufs[i] = (byte)this.CustomRestoreScene[i];
                    }
                    if (HDLUDP.AddBufToSndList(ref sendBufs, 0xf057, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        isSaveCustomRestoreScene = false;
                    }
                    else return false;

                }
                OnProcess(80);
            }

            // Reached only when every step above succeeded.
            isDeviceInfoChanged = false;
            sendBufs = null;
            OnProcess(100);
            return true;
        }



        public void ReadDryContactDDefaulConfig()
        {
            // While this flag is set, this class's read still exchanges every frame, but it
            // replaces MaxLimit, MaxLevel, RestoreWhenPoweron and the curve points with fixed
            // values.
            isReadDefaultConfig = true;
            try
            {
                // Reads page 0, but the true or false result is discarded and any exception is
                // only written to debug output. Because the catch takes every Exception, the flag
                // below is reset in both cases.
                ReadDeviceConfig(0);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
            isReadDefaultConfig = false;
        }
    }
}
