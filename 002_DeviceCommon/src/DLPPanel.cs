/*
 * Reads and writes a panel's configuration over UDP. It extends PanelBasic with key combination
 * modes and with air-conditioning, floor-heating, music and fresh-air sections, which are held in
 * the inherited myPanelACList, myPanleFHList, myPanelMusic and myPanelFreshAir lists.
 * ReadDeviceConfig and SaveDeviceConfig call the base class first, then walk the sections in a
 * fixed order, choosing which ones run by PageIndex and by whether DeviceType is in the
 * DLPPanelDeviceTypeList arrays. Each stops with false at the first failed step, while OnProcess
 * reports progress. Save loops only cover objects already in the section lists, which the reads
 * fill, and save flags on each object choose what a partial save sends.
 */
using System;
using System.Linq;
using CommonUserControl;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DeviceCommon
{
    //DLP面板类
    public class DLPPanel : PanelBasic
    {
        /// <summary>
        /// Marked [JsonProperty] so Json.NET serializes this private field and the serialized panel
        /// carries its type mark; DLPPanelJsonMark exposes it read-only.
        /// </summary>
        [JsonProperty]
        private string _DLPPanelJsonMark = "DLPPanel";
        /// <summary>
        /// ReadPageCombinationWays rebuilds this with IDs 0 to 3 in order. SavePageCombinationWays
        /// sends each entry's position in this collection as its index, not its ID, so entries must
        /// stay in ID order.
        /// </summary>
        public ObservableCollection<PageCombinationWay> PageCombinationWays = new ObservableCollection<PageCombinationWay>();

        /// <summary>
        /// The subscription is made while the collection is still empty, so every item added later
        /// passes through the handler below and gets hooked.
        /// </summary>
        public DLPPanel()
        {
            //订阅事件通知
            PageCombinationWays.CollectionChanged += PageCombinationWays_CollectionChanged;
        }

        /// <summary>
        /// On Add, hooks PropertyChanged on each new PageCombinationWay so item edits are
        /// forwarded. Add, Remove and Reset raise "Read Device Config"; Replace and Move raise
        /// nothing. Clear() in ReadPageCombinationWays arrives as Reset, so a full read raises the
        /// notification five times: once for the clear and once for each of the four adds.
        /// </summary>
        private void PageCombinationWays_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var i in e.NewItems)
                {
                    // The is test also rejects null, so anything that is not a PageCombinationWay
                    // is skipped rather than cast.
                    if (i != null && i is PageCombinationWay)
                        (i as PageCombinationWay).PropertyChanged += PageCombinationWay_PropertyChanged;
                }

                NotifyPropertyChanged(null, "Read Device Config");
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }
        /// <summary>
        /// Prefixes the item's property name so listeners can tell item edits apart. For example, a
        /// CombinationWay change arrives as "PageCombinationWays_CombinationWay", with the item
        /// itself as sender.
        /// </summary>
        private void PageCombinationWay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "PageCombinationWays_" + e.PropertyName);
        }

        public string DLPPanelJsonMark
        {
            get
            {
                return _DLPPanelJsonMark;
            }
        }

        /// <summary>
        /// Runs a full read (PageIndex 0) with isReadDefaultConfig set. Any exception is written to
        /// Debug output and swallowed, so the flag is reset afterwards in every case. The bool
        /// result of ReadDeviceConfig is discarded, so the caller gets no success value.
        /// </summary>
        public void ReadDLPPanleDefaulConfig()
        {
            isReadDefaultConfig = true;//隐藏遮罩层
            try
            {
                ReadDeviceConfig(0);  //读取全部参数
            }
            catch (Exception p)
            {
                Debug.WriteLine(p.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// Empties the collection, then requests indexes 0 to 3 one at a time, each with a one-byte
        /// payload holding the index. AddBufToSndList takes buf by ref, and the reply is read from
        /// it afterwards, with the combination value at offset 27. The first failed request returns
        /// false at once, leaving only the entries read so far.
        /// </summary>
        public bool ReadPageCombinationWays()
        {
            PageCombinationWays.Clear();
            for (byte t = 0; t < 4; t++)//按序号读取
            {
                byte[] buf = { t };
                if (HDLUDP.AddBufToSndList(ref buf, 57616,
                    SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, t))//添加到UDP发送队列
                {
                    //功能字27-0按键组合方式
                    PageCombinationWay pcn = new PageCombinationWay();
                    pcn.ID = t;
                    // The CombinationWay setter maps any value above 7 to 0, so a received 9 is
                    // stored as 0.
                    pcn.CombinationWay = buf[27];
                    // Assigned after CombinationWay, so it also clears the save flag the setter
                    // raises when it maps an out-of-range value; a freshly read entry is never
                    // left marked for saving.
                    pcn.isSaveCombinationWay = false;
                    PageCombinationWays.Add(pcn);
                    // Called after each successful request before the next index; the save loop
                    // passes 20 instead of 10.
                    CommonFunction.TimeBetwnNext(10,this);
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sends each entry as a two-byte payload of collection index and combination value.
        /// PageIndex 0 sends every entry; any other value sends only entries whose
        /// isSaveCombinationWay is set. Each successful send clears that flag, so repeating a
        /// partial save sends nothing new. The first failure returns false and leaves later entries
        /// still flagged. An empty collection sends nothing and returns true.
        /// </summary>
        public bool SavePageCombinationWays(byte PageIndex)
        {
            for (byte i = 0; i < PageCombinationWays.Count; i++)//按序号循环发送  
            {
                if (PageIndex == 0 || PageCombinationWays[i].isSaveCombinationWay)
                {
                    //功能字27-0按键组合方式
                    byte[] buf = { i, PageCombinationWays[i].CombinationWay };
                    if (HDLUDP.AddBufToSndList(ref buf, 57618,
                        SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))//添加到UDP发送队列
                    {
                        PageCombinationWays[i].isSaveCombinationWay = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The base read runs first, and if it fails nothing else runs. Each section returns false
        /// at its first failed step, so a failed read leaves earlier sections already updated. For
        /// example, PageIndex 2 reads only the combination modes and reports 33, then the device
        /// remark read, which runs for every PageIndex, precedes the final 100.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)//PageIndex=0读取全部参数;=1温度显示单位;=2按键组合方式;=3联动按键;=4空调;=5地暖;=6音乐;=7新风
        {

            if (!base.ReadDeviceConfig(PageIndex))
                return false;

            if (PageIndex == 0 || PageIndex == 1)//空调
            {
                // Only types in mintDLPWithTemperatureUnitDisplayTypeDeviceType read the display
                // unit; SetPanelAC supplies the PanelAC, creating it if the list is empty.
                if (DLPPanelDeviceTypeList.mintDLPWithTemperatureUnitDisplayTypeDeviceType.Contains(DeviceType))
                {
                    PanelAC p = SetPanelAC();
                    if (!p.ReadTemperatureDisplayType(this))
                        return false;
                }
            }

            if (PageIndex == 0 || PageIndex == 2)//读取所有短按长按对应方式
            {
                if (!ReadPageCombinationWays()) return false;
                OnProcess(33);
            }

            if (PageIndex == 0 || PageIndex == 3)//联动按键设置
            {
                if (!ReadShortcutLink())
                    return false;
            }

            // This section has no device type check and runs for every type; OnProcess values 34
            // to 41 mark its steps.
            if (PageIndex == 0 || PageIndex == 4)//空调
            {
                PanelAC p = SetPanelAC();
                if (!p.ReadHVACInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(34);
                if (!p.ReadACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(35);
                if (!p.ReadPanelTemperatureRange(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(36);
                if (!p.ReadIRACEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(37);
                if (!p.ReadACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(38);
                if (!p.ReadIRAutomaticControl(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(39);

                if (!p.ReadACSensorInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                    return false;
                OnProcess(40);


                // Infrared data is read only in a full read, not when PageIndex is 4.
                if (PageIndex == 0)
                {
                    if (!p.ReadInfrared(this, TemperatureUnit, false, 0))
                        return false;
                }
                OnProcess(41);
                // Current status and the synchronised list are read only when Enable is 1 after
                // the reads above. Types in minDLPWithNewWindDeviceType also skip the slave
                // thermostat list.
                if (p.Enable == 1)
                {
                    if (!p.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    if (!p.ReadACSysnchronousList(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType))
                    {
                        if (!p.ReadPanelSlaveList(SubnetID, DeviceID, DeviceType, DeviceIP, this))  //不包含单点时读取附属温控器列表
                            return false;
                    }
                }

            }


            if (PageIndex == 0 || PageIndex == 5)//地暖页面信息
            {
                // Skipped for types in any of the three exclusion lists, for example 2191 (in
                // mintDLPwithoutFloorHeating) or 84 (in RENVETO3PLCDSpecialDeviceType).
                if (!DLPPanelDeviceTypeList.KulgerDLPDeviceType.Contains(DeviceType)
                    && !DLPPanelDeviceTypeList.RENVETO3PLCDSpecialDeviceType.Contains(DeviceType)
                    && !DLPPanelDeviceTypeList.mintDLPwithoutFloorHeating.Contains(DeviceType))//9101型号没有地暖功能                    
                {
                    // A newly created PanelFH is added to myPanleFHList only after all its reads
                    // succeed. If the first read fails, the list stays empty and a later save
                    // writes no floor-heating data.
                    bool needAddNew = false;
                    PanelFH p = null;
                    if (myPanleFHList.Count > 0)
                        p = myPanleFHList[0];
                    else
                    {
                        needAddNew = true;
                        p = new PanelFH(DeviceGuid);
                    }

                    // The temperature range is read into the first PanelAC, and a newly created
                    // one is added to the list at once. Unlike SetPanelAC, this path leaves PageID
                    // unchanged.
                    PanelAC ap = null;                       //遥控器温度
                    if (myPanelACList.Count > 0)
                    {
                        ap = myPanelACList[0];
                    }
                    else
                    {
                        ap = new PanelAC(DeviceGuid);
                        myPanelACList.Add(ap);
                    }
                    if (!ap.ReadPanelTemperatureRange(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(42);

                    if (!p.ReadFHConfig(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(43);
                    if (!p.ReadFHChannelChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(44);
                    if (!p.ReadRelayChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(45);
                    if (!p.ReadFHAdvTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(46);
                    if (!p.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(47);
                    if (needAddNew)
                        myPanleFHList.Add(p);
                }
            }

            if (PageIndex == 0 || PageIndex == 6)//音乐页面
            {
                // Types in minDLPWithNewWindDeviceType or KulgerDLPDeviceType9101 skip this
                // section. A new MusicPanel is added before its reads, so it stays in the list
                // even if one of them fails.
                if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType) && !DLPPanelDeviceTypeList.KulgerDLPDeviceType9101.Contains(DeviceType))//只有普通DLP面板采用旧版音乐控制设置
                {
                    MusicPanel p = null;
                    if (myPanelMusic.Count > 0)
                        p = myPanelMusic[0];
                    else
                    {
                        p = new MusicPanel(DeviceGuid);
                        myPanelMusic.Add(p);
                    }
                    if (!p.ReadMusicBasicInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(48);
                    if (!p.ReadMusicZoneInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(49);
                    if (!p.ReadMusicTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(50);
                }
            }

            if (PageIndex == 0 || PageIndex == 7)//新风 
            {
                // Runs for types in minDLPWithNewWindDeviceType or
                // RenveToDLPWithFreshAirDeviceType unless they are also in
                // NewWindPanleWithoutFreshAir. For example, 2168 and 2181 read this page, but 2191
                // does not.
                if ((DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType) || DLPPanelDeviceTypeList.RenveToDLPWithFreshAirDeviceType.Contains(DeviceType)) && !DLPPanelDeviceTypeList.NewWindPanleWithoutFreshAir.Contains(DeviceType))//只有新款DLP面板显示新风页
                {
                    PanelFreshAir p = null;
                    if (myPanelFreshAir.Count > 0)
                        p = myPanelFreshAir[0];
                    else
                    {
                        p = new PanelFreshAir(DeviceGuid);
                        myPanelFreshAir.Add(p);
                    }
                    if (!p.ReadFreshAirChannel(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(51);
                    if (!p.ReadDisplayType(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(52);
                    if (!p.ReadChannelCount(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(53);
                    if (!p.ReadQuerySetting(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(54);
                }
            }

            //功能字54-0设备备注
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false))
                return false;
            OnProcess(100);
            return true;
        }
        /// <summary>
        /// Returns the first PanelAC, creating and adding one if the list is empty, and resets its
        /// PageID to 0 on every call. The temperature-unit read and the air-conditioning read
        /// therefore work on the same object.
        /// </summary>
        private PanelAC SetPanelAC()
        {
            PanelAC p = null;
            if (myPanelACList.Count > 0)
            {
                p = myPanelACList[0];
            }
            else
            {
                p = new PanelAC(DeviceGuid);
                myPanelACList.Add(p);
            }
            p.PageID = 0;
            return p;
        }

        /// <summary>
        /// Order is base save, combination modes, shortcut links, then each object in the
        /// air-conditioning, floor-heating, music and fresh-air lists. PageIndex 0 writes every
        /// item; any other value writes only items whose save flag is set. isDeviceInfoChanged is
        /// cleared only when every step succeeds, so a failed save leaves the panel marked as
        /// changed.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)//PageIndex=0保存全部参数，否则只保存已修改的参数
        {
            if (!base.SaveDeviceConfig(PageIndex))
                return false;

            if (!SavePageCombinationWays(PageIndex))//发送短按长按对应方式
                return false;

            OnProcess(35);
            //联动按键设置
            if (PageIndex == 0 || isSaveShortcutLink)
            {
                if (!SaveShortcutLink())
                    return false;
            }

            // Covers every PanelAC in the list, including one that only the floor-heating read
            // created.
            for (int i = 0; i < myPanelACList.Count; i++)
            {
                PanelAC p = myPanelACList[i];
                if (DLPPanelDeviceTypeList.mintDLPWithTemperatureUnitDisplayTypeDeviceType.Contains(DeviceType))
                {
                    if (PageIndex == 0 || p.isSaveTemperatureDisplayUnitType)
                        if (!p.SaveTemperatureDisplayType(PageIndex, this))
                            return false;
                }
                //空调状态
                if (PageIndex == 0 || p.isSaveHVACInfo)
                    if (!p.SaveHVACInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;

                OnProcess(36);


                //空调风速模式选择
                if (PageIndex == 0 || p.isSaveSpeedAndModeChoose)
                    if (!p.SaveACSpeedAndModeChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(37);

                //温度范围
                if (PageIndex == 0 || p.isSaveTemperatureRange)
                    if (!p.SavePanelTemperatureRange(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this))
                        return false;
                OnProcess(38);

                //空调使能
                if (PageIndex == 0 || p.isSaveIRACEnable)
                    if (!p.SaveIRACEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(39);

                // 空调节能和扫风
                if (PageIndex == 0 || p.isSavePowerAndSwing)
                    if (!p.SaveACSavePowerAndSwing(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(40);

                //空调自动控制
                if (PageIndex == 0 || p.isSaveControlACRunning)
                    if (!p.SaveIRAutomaticControl(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(41);

                //空调传感器设定
                if (PageIndex == 0 || p.isSaveSensorInfo)
                    if (!p.SaveACSensorInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(42);
                //空调状态
                if ((PageIndex == 0 || p.isSaveACStatus) && p.Enable == 1)
                    if (!p.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                OnProcess(44);
                //红外码
                if (!p.SaveInfrared(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex))
                    return false;
                OnProcess(45);
                //空调链接
                if (PageIndex == 0 || p.isSaveSynchronousACList)
                    if (!p.SaveACSysnchronousList(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType))       //不包含单点时，附属温控器参数才执行
                {
                    //附属温控器列表
                    if (PageIndex == 0 || p.isSaveAddtionalACList)
                    {
                        if (!p.SavePanelSlaveList(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    }
                }
            }


            // Uses the same type exclusions as the floor-heating read, and only covers PanelFH
            // objects that a successful read added.
            if (!DLPPanelDeviceTypeList.KulgerDLPDeviceType.Contains(DeviceType)
                && !DLPPanelDeviceTypeList.RENVETO3PLCDSpecialDeviceType.Contains(DeviceType)
                && !DLPPanelDeviceTypeList.mintDLPwithoutFloorHeating.Contains(DeviceType))//9101型号没有地暖功能
                for (int i = 0; i < myPanleFHList.Count; i++)
                {
                    PanelFH p = myPanleFHList[i];
                    //地暖
                    if (PageIndex == 0 || p.isSaveFHConfig)
                    {
                        if (!p.SaveFHConfig(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this))
                            return false;
                        OnProcess(46);
                    }

                    if (PageIndex == 0 || p.isSaveFHChannelChoose)
                    {
                        if (!p.SaveFHChannelChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(47);
                    }

                    if (PageIndex == 0 || p.isSaveRelayChoose)
                    {
                        if (!p.SaveRelayChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(48);
                    }

                    if ((PageIndex == 0 || p.isSaveFHStatus) && p.Enable == 1)
                    {
                        if (!p.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this))
                            return false;
                        OnProcess(49);
                    }
                }

            if (!DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType)
                && !DLPPanelDeviceTypeList.KulgerDLPDeviceType9101.Contains(DeviceType))//只有普通DLP面板采用旧版音乐控制设置
                for (int i = 0; i < myPanelMusic.Count; i++)
                {
                    MusicPanel p = myPanelMusic[i];
                    //保存音乐面板信息

                    if (PageIndex == 0 || p.isSaveMusicBasicInfo)
                    {
                        if (!p.SaveMusicBasicInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    }
                    OnProcess(50);
                    //保存音乐分区信息
                    if (!p.SaveMusicZoneInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex))
                        return false;
                    OnProcess(51);
                    //保存音乐目标
                    if (!p.SaveMusicTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex))
                        return false;
                    OnProcess(52);
                }

            if ((DLPPanelDeviceTypeList.minDLPWithNewWindDeviceType.Contains(DeviceType) || DLPPanelDeviceTypeList.RenveToDLPWithFreshAirDeviceType.Contains(DeviceType)) && !DLPPanelDeviceTypeList.NewWindPanleWithoutFreshAir.Contains(DeviceType))//只有新款DLP面板显示新风页
                for (int i = 0; i < myPanelFreshAir.Count; i++)
                {
                    PanelFreshAir p = myPanelFreshAir[i];

                    // SaveFreshAirChannel is called on every pass with PageIndex; the other three
                    // fresh-air saves are gated by their flags here.
                    if (!p.SaveFreshAirChannel(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex))
                        return false;
                    OnProcess(53);
                    if (PageIndex == 0 || p.isSaveChannelCount)
                    {
                        if (!p.SaveChannelCount(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(54);
                    }

                    if (PageIndex == 0 || p.isSaveDisplayType)
                    {
                        if (!p.SaveDisplayType(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(55);
                    }

                    if (PageIndex == 0 || p.isSaveQuerySetting)
                    {
                        if (!p.SaveQuerySetting(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(56);
                    }
                }
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }


        /// <summary>
        /// Holds one combination value with its save flag and raises PropertyChanged from each
        /// setter; DLPPanel forwards these events to its own listeners.
        /// </summary>
        public class PageCombinationWay : INotifyPropertyChanged
        {
            public PageCombinationWay()
            {
            }

            public byte ID { get; set; }
            private byte _CombinationWay = 0;
            /// <summary>
            /// Values 0 to 7 are stored as given. A value above 7 marks the entry for saving and is
            /// stored as 0: setting 12 leaves CombinationWay 0 and isSaveCombinationWay true. In
            /// that case the flag's event fires before this property's event.
            /// </summary>
            public byte CombinationWay
            {
                get
                {
                    return _CombinationWay;
                }
                set
                {
                    _CombinationWay = value;
                    if(_CombinationWay>7)
                    {
                        isSaveCombinationWay = true;
                        _CombinationWay = 0;
                    }
                    NotifyPropertyChanged("CombinationWay");
                }
            }

            private bool _isSaveCombinationWay = false;
            public bool isSaveCombinationWay
            {
                get
                {
                    return _isSaveCombinationWay;
                }
                set
                {
                    _isSaveCombinationWay = value;
                    NotifyPropertyChanged("isSaveCombinationWay");
                }
            }

        
            /// <summary>
            /// Deep copy made by a Json.NET round trip of the public properties. The copy has no
            /// PropertyChanged subscribers, so DLPPanel only sees its edits once it is added to
            /// PageCombinationWays.
            /// </summary>
            public PageCombinationWay Clone()
            {
                string Input = JsonConvert.SerializeObject(this);
                PageCombinationWay Output = JsonConvert.DeserializeObject<PageCombinationWay>(Input);
                return Output;
            }
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises nothing when there are no subscribers.
            /// </summary>
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }

}
