/*
 * Reads and writes a panel device's paged icon layout and the AC, floor-heating and music
 * functions placed on its pages, on top of the button handling inherited from PanelBasic.
 * ReadDeviceConfig reads the page count, then each page's icon list, then buttons, and sorts every
 * icon by numeric range into AC, FH or music entries that it creates or refreshes.
 * SaveDeviceConfig writes in the same order. PageIndex 0 means a full pass; other values limit the
 * work to one part or to entries with isSave flags set. Every exchange goes through
 * HDLUDP.AddBufToSndList, and any failed exchange aborts with false.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// Icon IDs on a page fall into fixed ranges for lights, AC, FH, music and links, whose bounds
    /// depend on whether DeviceType is in the 36-button list. The range properties below are the
    /// only place those bounds are set, and ReadDeviceConfig and SetButtonPageID rely on them.
    /// </summary>
    [Serializable]
    public class EnviroPanel : PanelBasic
    {
        /// <summary>
        /// Number of pages the device reports. It is the loop bound for ReadPageInfo, SavePageInfo
        /// and the per-page read in ReadDeviceConfig, so it must be read before them. It is forced
        /// to at least 1 after a read.
        /// </summary>
        private byte _TotalPages = 0;
        private byte _MainPage = 0;
        /// <summary>
        /// Written to JSON despite being private because of JsonProperty, so serialized data
        /// carries this marker; exposed read-only through EnviroPanelJsonMark.
        /// </summary>
        [JsonProperty]
        private string _EnviroPanelJsonMark = "EnviroPanel";
        /// <summary>
        /// Icons per page. Starts at 12 and is only ever raised, when a page read reports a larger
        /// count, so it holds the largest count seen.
        /// </summary>
        private byte _ButtonCountInOnePage = 12;
        /// <summary>
        /// Value stored under selector 60; read and written only on older 60-button types.
        /// </summary>
        private byte _TimerLight = 3;
        /// <summary>
        /// Dirty flags, cleared after a successful read or save. When set, a partial save
        /// (PageIndex other than 0) still writes the matching value.
        /// </summary>
        private bool _isSaveMainPage = false;
        private bool _isSaveTimerLight = false;

        /// <summary>
        /// Per-page icon lists, rebuilt by ReadPageInfo. Each added page is hooked by the
        /// collection handler so its property changes are passed on as panel notifications.
        /// </summary>
        public ObservableCollection<PageInfo> myPageInfo = new ObservableCollection<PageInfo>();

        /// <summary>
        /// Hooks the collection handler before any page exists, so every page added later has its
        /// changes forwarded.
        /// </summary>
        public EnviroPanel()
            : base()
        {
            myPageInfo.CollectionChanged += new NotifyCollectionChangedEventHandler(EnviroPageInfo_CollectionChanged);
        }

        /// <summary>
        /// Forwards any change under the fixed name "myLinkButton" together with the changed object
        /// and value.
        /// </summary>
        void LinkButton_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myLinkButton");
        }

        /// <summary>
        /// Subscribes to PropertyChanged only for items arriving through an Add action; other
        /// actions subscribe nothing, and items that are not PageInfo are skipped.
        /// </summary>
        void EnviroPageInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    if (item != null && item is PageInfo)
                    {
                        (item as PageInfo).PropertyChanged += new PropertyChangedEventHandler(EnviroPageInfo_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes the page's property name with "myPageInfo_", so a replaced icon is reported as
        /// "myPageInfo_PageInfo" and a flag change as "myPageInfo_".
        /// </summary>
        void EnviroPageInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myPageInfo_" + e.PropertyName);
        }

        /// <summary>
        /// First light icon ID, fixed at 3 for every device type; SetButtonPageID maps button
        /// LoopID 1 to this ID.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte LightIDStart
        {
            get { return (byte)3; }
        }
        /// <summary>
        /// Last light icon ID: 62 by default, giving 60 light IDs (3 to 62), or 38 on 36-button
        /// types, giving 36 IDs (3 to 38). Each following range starts one above the previous end.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte LightIDEnd
        {
            get
            {
                byte result = 62;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 38;
                return result;
            }
        }
        /// <summary>
        /// AC icons take nine IDs right after the lights: 63 to 71, or 39 to 47 on 36-button types.
        /// ReadDeviceConfig subtracts ACIDStart to get the AC LoopID, so icon 65 on a default panel
        /// becomes LoopID 2.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte ACIDStart
        {
            get
            {
                byte result = 63;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 39;
                return result;
            }
        }
        [JsonIgnoreAttribute]
        public byte ACIDEnd
        {
            get
            {
                byte result = 71;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 47;
                return result;
            }
        }
        /// <summary>
        /// Floor-heating range, nine IDs after AC: 72 to 80, or 48 to 56 on 36-button types. Icon
        /// minus FHIDStart gives the FH LoopID.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte FHIDStart
        {
            get
            {
                byte result = 72;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 48;
                return result;
            }
        }
        [JsonIgnoreAttribute]
        public byte FHIDEnd
        {
            get
            {
                byte result = 80;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 56;
                return result;
            }
        }
        /// <summary>
        /// Music range, nine IDs after FH: 81 to 89, or 57 to 65 on 36-button types. Icon minus
        /// MusicIDStart gives the music LoopID.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte MusicIDStart
        {
            get
            {
                byte result = 81;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 57;
                return result;
            }
        }
        [JsonIgnoreAttribute]
        public byte MusicIDEnd
        {
            get
            {
                byte result = 89;
                if (EnviroPanelDeviceTypeList.EnviroPanelHas36Buttons.Contains(DeviceType)) result = 65;
                return result;
            }
        }
        /// <summary>
        /// Link IDs 90 to 99 are the same on every device type, so on 36-button types IDs 66 to 89
        /// lie between the music and link ranges.
        /// </summary>
        [JsonIgnoreAttribute]
        public byte LinkStart
        {
            get { return (byte)90; }
        }
        [JsonIgnoreAttribute]
        public byte LinkEnd
        {
            get { return (byte)99; }
        }

        public string EnviroPanelJsonMark
        {
            get { return _EnviroPanelJsonMark; }
        }
        /// <summary>
        /// The setter is private, so only ReadPageInfo can raise the count from device data.
        /// </summary>
        public byte ButtonCountInOnePage
        {
            get { return _ButtonCountInOnePage; }
            private set { _ButtonCountInOnePage = value; }
        }
        /// <summary>
        /// TotalPages and MainPage both report their change under the name "PageInfo", so listeners
        /// see a layout change for either.
        /// </summary>
        public byte TotalPages
        {
            get { return _TotalPages; }
            set
            {
                _TotalPages = value;
                NotifyPropertyChanged(_TotalPages, "PageInfo");
            }
        }
        public byte MainPage
        {
            get { return _MainPage; }
            set
            {
                _MainPage = value;
                NotifyPropertyChanged(_MainPage, "PageInfo");
            }
        }
        public byte TimerLight
        {
            get { return _TimerLight; }
            set
            {
                _TimerLight = value;
                NotifyPropertyChanged(TimerLight, "TimerLight");
            }
        }
        /// <summary>
        /// Setting either save flag raises a notification with an empty value and name.
        /// </summary>
        public bool isSaveMainPage
        {
            get { return _isSaveMainPage; }
            set
            {
                _isSaveMainPage = value;
                NotifyPropertyChanged("", "");
            }
        }
        public bool isSaveTimerLight
        {
            get { return _isSaveTimerLight; }
            set
            {
                _isSaveTimerLight = value;
                NotifyPropertyChanged("", "");
            }
        }

        /// <summary>
        /// Reads page count and main page with request 0x19B6 from reply bytes 25 and 26. On older
        /// 60-button types it then reads TimerLight with request 0x19B2 and selector 60 from reply
        /// byte 26. Returns false as soon as either exchange fails. Must run before ReadPageInfo,
        /// which loops up to TotalPages.
        /// </summary>
        public bool ReadColorPagesCount()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, 0x19B6, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), false, DeviceIP, this))
            {
                TotalPages = buf[25];
                MainPage = buf[26];
                // A reply of 0 pages is treated as one page with main page 1, so later page loops
                // run at least once.
                if (TotalPages < 1)
                {
                    TotalPages = 1;
                    MainPage = 1;
                }
                CommonFunction.TimeBetwnNext(10, this);
                // Devices added offline get a single page whatever the reply said.
                if (DeviceAddType == DeviceCommon.CommonEnum.DeviceAddType.OffLineAdd)
                {
                    TotalPages = 1;
                    MainPage = 1;
                }
                // The values just came from the device, so nothing is pending to save.
                isSaveMainPage = false;
            }
            else return false;

            // Only 60-button types that are not in the new-mode list carry the TimerLight value.
            if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType))
            {
                buf = new byte[1];
                buf[0] = 60;
                if (HDLUDP.AddBufToSndList(ref buf, 0x19B2, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    TimerLight = buf[26];
                    CommonFunction.TimeBetwnNext(10, this);
                    isSaveTimerLight = false;
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// PageIndex 0 writes everything; any other value writes only values whose dirty flag is
        /// set. Page count and main page go out with request 0x19B8 as two bytes. TimerLight goes
        /// out with 0x19B4 as {60, value}, the same selector 60 used to read it. Each flag is
        /// cleared only after its write succeeds, and the first failure returns false without
        /// trying the rest.
        /// </summary>
        public bool SaveColorPagesCount(int PageIndex)
        {
            if (PageIndex == 0 || isSaveMainPage)
            {
                byte[] buf = new byte[] { TotalPages, MainPage };
                if (HDLUDP.AddBufToSndList(ref buf, 0x19B8, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), false, DeviceIP, this))
                {
                    isSaveMainPage = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }

            if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType))
            {
                if (PageIndex == 0 || isSaveTimerLight)
                {
                    byte[] buf = new byte[] { 60, TimerLight };
                    if (HDLUDP.AddBufToSndList(ref buf, 0x19B4, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveTimerLight = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds myPageInfo with one 0x19B2 request per page from 1 to TotalPages. The selector
        /// byte is 19 plus the page number (page 1 gives 20), or 49 plus the page number (page 1
        /// gives 50) on 60-button and OBLEZA types. Because the list is cleared first, a failure
        /// part way returns false with only the pages read so far.
        /// </summary>
        public bool ReadPageInfo()
        {
            byte[] buf = null;
            myPageInfo.Clear();
            for (byte index = 1; index <= TotalPages; index++)
            {
                buf = new byte[] { (byte)(19 + index) };
                if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType) || EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                {
                    buf = new byte[] { (byte)(49 + index) };
                }
                if (HDLUDP.AddBufToSndList(ref buf, 0x19B2, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                {
                    // Reply byte 16 minus 12 gives this page's icon count; 26 gives 14, which
                    // raises ButtonCountInOnePage from 12 to 14. Icons are taken from byte 26
                    // onward, so every page gets ButtonCountInOnePage entries even if its own
                    // count was lower.
                    if (buf[16] - 12 > ButtonCountInOnePage)
                    {
                        ButtonCountInOnePage = (byte)(buf[16] - 12);
                    }
                    PageInfo tempPageInfo = new PageInfo();
                    tempPageInfo.PageID = index;
                    for (int iconIndex = 0; iconIndex < ButtonCountInOnePage; iconIndex++)
                    {
                        tempPageInfo.IConList.Add(buf[26 + iconIndex]);
                    }
                    // An offline-added device gets a preset layout on page 1: positions 0 to 3
                    // take IDs 3 to 6, the first four light IDs, and positions 10 and 11 take IDs
                    // 1 and 2. Index 11 exists because ButtonCountInOnePage is never below 12.
                    if (DeviceAddType == DeviceCommon.CommonEnum.DeviceAddType.OffLineAdd && index == 1)
                    {
                        tempPageInfo.IConList[0] = (byte)3;
                        tempPageInfo.IConList[1] = (byte)4;
                        tempPageInfo.IConList[2] = (byte)5;
                        tempPageInfo.IConList[3] = (byte)6;

                        tempPageInfo.IConList[10] = (byte)1;
                        tempPageInfo.IConList[11] = (byte)2;
                    }
                    tempPageInfo.isSavePageInfo = false;
                    // Adding fires EnviroPageInfo_CollectionChanged, which subscribes to the new
                    // page's changes.
                    myPageInfo.Add(tempPageInfo);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Writes each page's icon list with request 0x19B4, using ReadPageInfo's selector byte
        /// followed by the icons. Pages are looked up by PageID, so a page number with no entry in
        /// myPageInfo is skipped. PageIndex 0 writes every page; otherwise only pages with
        /// isSavePageInfo set. The flag is cleared after a successful write, and the first failure
        /// returns false.
        /// </summary>
        public bool SavePageInfo(byte PageIndex)
        {
            byte[] buf = null;
            for (byte index = 1; index <= TotalPages; index++)
            {
                if (myPageInfo.Where(p => p.PageID == index).Count() > 0)
                {
                    PageInfo tempPageInfo = myPageInfo.Where(p => p.PageID == index).FirstOrDefault();
                    if (PageIndex == 0 || tempPageInfo.isSavePageInfo)
                    {
                        // One selector byte plus the icons; 12 icons make a 13-byte buffer.
                        buf = new byte[1 + tempPageInfo.IConList.Count];
                        buf[0] = (byte)(19 + index);
                        if (EnviroPanelDeviceTypeList.EnviroPanelHas60Buttons.Contains(DeviceType) || EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                        {
                            buf[0] = (byte)(49 + index);
                        }
                        for (int iconIndex = 0; iconIndex < tempPageInfo.IConList.Count; iconIndex++)
                        {
                            buf[1 + iconIndex] = tempPageInfo.IConList[iconIndex];
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, 0x19B4, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), false, DeviceIP, this))
                        {
                            tempPageInfo.isSavePageInfo = false;
                        }
                        else return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets isReadDefaultConfig for the length of a full read so AC current status is read even
        /// for disabled entries. Exceptions go to debug output instead of propagating, the flag is
        /// cleared afterwards either way, and the read's boolean result is dropped.
        /// </summary>
        public void ReadEnviroPanleDefaulConfig()
        {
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
        /// Gives each button the PageID of the first page whose icon list holds the button's light
        /// icon ID, which is LoopID plus LightIDStart minus 1: LoopID 1 gives icon 3, LoopID 5
        /// gives icon 7. Buttons whose icon is on no page get PageID 0. myPageInfo must already be
        /// filled by ReadPageInfo.
        /// </summary>
        public void SetButtonPageID()
        {
            for (int i = 0; i < myButtonList.Count; i++)
            {
                byte IConID = (byte)(myButtonList[i].LoopID + LightIDStart - 1);
                if (myPageInfo.Where(p => p.IConList.Contains(IConID)).Count() > 0)
                {
                    myButtonList[i].PageID = myPageInfo.Where(p => p.IConList.Contains(IConID)).FirstOrDefault().PageID;
                }
                else
                {
                    myButtonList[i].PageID = 0;
                }
            }
        }

        /// <summary>
        /// PageIndex 0 reads everything. 1 reads base settings, page counts and icon lists. 2 reads
        /// counts and icon lists, the button list when refreshing or not yet read, then only
        /// buttons and AC, FH and music entries on CurrentSeletedPageIndex. 3 reads only counts and
        /// icon lists. Progress goes 1, 2, 20 plus each page number, then 100.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (PageIndex == 0 || PageIndex == 1) if (!base.ReadDeviceConfig(PageIndex)) return false;

            if (PageIndex == 0 || PageIndex == 1 || PageIndex == 2 || PageIndex == 3) if (!ReadColorPagesCount()) return false;

            OnProcess(1);
            if (PageIndex == 0 || PageIndex == 1 || PageIndex == 2 || PageIndex == 3) if (!ReadPageInfo()) return false;
            OnProcess(2);
            if (PageIndex == 0 || (PageIndex == 2 && isRefresh) || (PageIndex == 2 && !isReadedButtonList))
            {
                if (!ReadButtonList()) return false;
            }
            if (PageIndex == 0 || PageIndex == 2)
            {
                // With PageIndex 2 only the page equal to CurrentSeletedPageIndex is processed;
                // with 0, every page from 1 to TotalPages.
                for (byte pIndex = 1; pIndex <= TotalPages; pIndex++)
                {
                    if (PageIndex == 0 || pIndex == CurrentSeletedPageIndex)
                    {
                        for (byte i = 0; i < myButtonList.Count; i++)
                        {
                            ButtonBasic spe = myButtonList[i];
                            if (PageIndex == 0 || (PageIndex == 2 && spe.PageID == CurrentSeletedPageIndex))
                            {
                                // Button targets and on/off icons are read only for devices found
                                // by online search; other add types skip these exchanges.
                                if (DeviceAddType == DeviceCommon.CommonEnum.DeviceAddType.OnlineSearch)
                                {
                                    if (!spe.ReadTargets(this, 0)) return false;
                                    if (!spe.ReadButtonOFFIcon(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                    if (!spe.ReadButtonONIcon(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                }
                            }
                        }
                        // Pages are matched by PageID, not by position in myPageInfo, and each
                        // icon is classified by the range it falls in. Light and link IDs match no
                        // branch and are passed over here.
                        for (int piIndex = 0; piIndex < myPageInfo.Count; piIndex++)
                        {
                            if (myPageInfo[piIndex].PageID == pIndex)
                            {
                                for (int icondex = 0; icondex < myPageInfo[piIndex].IConList.Count; icondex++)
                                {
                                    if (myPageInfo[piIndex].IConList[icondex] >= ACIDStart && myPageInfo[piIndex].IConList[icondex] <= ACIDEnd)
                                    {
                                        // OBLEZA types skip AC entries. An existing entry with the
                                        // same LoopID is reused and updated; otherwise a new one
                                        // is built and appended to myPanelACList only after all
                                        // its reads succeed, so a failed read leaves no half-read
                                        // new entry.
                                        if (!EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                                        {
                                            bool isAdd = true;
                                            PanelAC t = null;
                                            for (int i = 0; i < myPanelACList.Count; i++)
                                            {
                                                if (myPanelACList[i].LoopID == (byte)(myPageInfo[piIndex].IConList[icondex] - ACIDStart))
                                                {
                                                    t = myPanelACList[i];
                                                    isAdd = false;
                                                    break;
                                                }
                                            }
                                            if (isAdd)
                                            {
                                                t = new PanelAC(DeviceGuid);
                                            }
                                            t.PageID = pIndex;
                                            t.IconID = myPageInfo[piIndex].IConList[icondex];
                                            t.LoopID = (byte)(myPageInfo[piIndex].IConList[icondex] - ACIDStart);
                                            if (!t.ReadDLPACPageSettings(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            // Only AC LoopIDs 0 to 2, icons 63 to 65 by default,
                                            // get infrared and synchronous-list reads; infrared is
                                            // read only on a full read.
                                            if (t.LoopID <= 2)
                                            {
                                                if (PageIndex == 0) if (!t.ReadInfrared(this, TemperatureUnit, false, 0)) return false;
                                                if (!t.ReadACSysnchronousList(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            }
                                            // Current status is read for enabled ACs, or for every
                                            // AC while ReadEnviroPanleDefaulConfig is running.
                                            if (t.Enable == 1 || isReadDefaultConfig) if (!t.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (isAdd) myPanelACList.Add(t);
                                        }
                                    }
                                    else if (myPageInfo[piIndex].IConList[icondex] >= FHIDStart && myPageInfo[piIndex].IConList[icondex] <= FHIDEnd)
                                    {
                                        // New-mode and OBLEZA types skip floor heating. It follows
                                        // the AC pattern of reuse by LoopID and append after
                                        // success, reading config, status, relay choice and
                                        // advanced targets in that order.
                                        if (!EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                                        {
                                            PanelFH t = null;
                                            bool isAdd = true;
                                            for (int i = 0; i < myPanleFHList.Count; i++)
                                            {
                                                if (myPanleFHList[i].LoopID == (byte)(myPageInfo[piIndex].IConList[icondex] - FHIDStart))
                                                {
                                                    t = myPanleFHList[i];
                                                    isAdd = false;
                                                    break;
                                                }
                                            }
                                            if (isAdd)
                                            {
                                                t = new PanelFH(DeviceGuid);
                                            }
                                            t.PageID = pIndex;
                                            t.IconID = myPageInfo[piIndex].IConList[icondex];
                                            t.LoopID = (byte)(myPageInfo[piIndex].IConList[icondex] - FHIDStart);
                                            if (!t.ReadFHConfig(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (!t.ReadCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (!t.ReadRelayChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (!t.ReadFHAdvTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (isAdd) myPanleFHList.Add(t);
                                        }
                                    }
                                    else if (myPageInfo[piIndex].IConList[icondex] >= MusicIDStart && myPageInfo[piIndex].IConList[icondex] <= MusicIDEnd)
                                    {
                                        // Music follows the floor-heating rules: skipped on
                                        // new-mode and OBLEZA types, matched by LoopID, and
                                        // appended only after basic info, zone info and targets
                                        // are all read.
                                        if (!EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                                        {
                                            MusicPanel t = null;
                                            bool isAdd = true;
                                            for (int i = 0; i < myPanelMusic.Count; i++)
                                            {
                                                if (myPanelMusic[i].LoopID == (byte)(myPageInfo[piIndex].IConList[icondex] - MusicIDStart))
                                                {
                                                    t = myPanelMusic[i];
                                                    isAdd = false;
                                                    break;
                                                }
                                            }
                                            if (isAdd)
                                            {
                                                t = new MusicPanel(DeviceGuid);
                                            }
                                            t.PageID = pIndex;
                                            t.IconID = myPageInfo[piIndex].IConList[icondex];
                                            t.LoopID = (byte)(myPageInfo[piIndex].IConList[icondex] - MusicIDStart);
                                            if (!t.ReadMusicBasicInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (!t.ReadMusicZoneInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (!t.ReadMusicTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                                            if (isAdd) myPanelMusic.Add(t);
                                        }
                                    }
                                }
                            }
                        }

                        // A partial read records the selected page in ReadTargetPageList, adding
                        // it only if absent.
                        if (PageIndex != 0 && !ReadTargetPageList.Contains(CurrentSeletedPageIndex)) ReadTargetPageList.Add(CurrentSeletedPageIndex);
                        OnProcess(pIndex + 20);
                    }
                }
            }
            OnProcess(100);
            // The remark step runs last for every PageIndex, and its failure also fails the whole
            // read.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            return true;
        }

        /// <summary>
        /// Saves page counts, page icon lists, base settings, then AC, FH and music entries, in
        /// that order, stopping with false at the first failure. isDeviceInfoChanged is cleared
        /// only when every step succeeds. Progress is 34, then 35, 45 and 53 plus the entry index
        /// for AC, FH and music, then 100.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!SaveColorPagesCount(PageIndex)) return false;
            else if (!SavePageInfo(PageIndex)) return false;
            else if (!base.SaveDeviceConfig(PageIndex)) return false;
            else
            {
                OnProcess(34);
                if (!EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                {
                    for (byte aIndex = 0; aIndex < myPanelACList.Count; aIndex++)
                    {
                        PanelAC ac = myPanelACList[aIndex];
                        // Page settings and the synchronous list are written on a full save or
                        // when their flags are set. Current status is written for every enabled AC
                        // whatever PageIndex is, and SaveInfrared is always called with PageIndex
                        // passed on.
                        if (PageIndex == 0 || ac.isSaveEnviroACSeting) if (!ac.SaveDLPACPageSettings(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                        if (ac.Enable == 1) if (!ac.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                        if (PageIndex == 0 || ac.isSaveAddtionalACList)
                        {
                            if (!ac.SaveACSysnchronousList(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                        }
                        if (!ac.SaveInfrared(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex)) return false;
                        OnProcess(35 + aIndex);
                    }
                }
                // FH and music saves skip the same device types that ReadDeviceConfig skips when
                // reading them.
                if (!EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                {
                    for (byte aIndex = 0; aIndex < myPanleFHList.Count; aIndex++)
                    {
                        PanelFH fh = myPanleFHList[aIndex];
                        if (PageIndex == 0 || fh.isSaveFHConfig)
                        {
                            if (!fh.SaveFHConfig(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                        }
                        if (PageIndex == 0 || fh.isSaveRelayChoose)
                        {
                            if (!fh.SaveRelayChoose(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                        }
                        if (PageIndex == 0 || fh.isSaveFHStatus)
                        {
                            if (!fh.SaveCurrentStatus(SubnetID, DeviceID, DeviceType, TemperatureUnit, DeviceIP, this)) return false;
                        }
                        OnProcess(45 + aIndex);
                    }
                }
                if (!EnviroPanelDeviceTypeList.EnviroNewPanelWithNewModeDeviceTypeList.Contains(DeviceType) && !EnviroPanelDeviceTypeList.EnviroNewPanleOBLEZAVersionDeviceTypeList.Contains(DeviceType))
                {
                    for (byte aIndex = 0; aIndex < myPanelMusic.Count; aIndex++)
                    {
                        MusicPanel mp = myPanelMusic[aIndex];
                        // Only basic info checks its flag here; zone info and targets are always
                        // called with PageIndex passed on.
                        if (PageIndex == 0 || mp.isSaveMusicBasicInfo) if (!mp.SaveMusicBasicInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) return false;
                        if (!mp.SaveMusicZoneInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex)) return false;
                        if (!mp.SaveMusicTarget(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex)) return false;
                        OnProcess(53 + aIndex);
                    }
                }
                isDeviceInfoChanged = false;
                OnProcess(100);
                return true;
            }
        }

        /// <summary>
        /// Icon list for one page. Only Replace actions on IConList raise a change, so setting an
        /// element by index, as ReadPageInfo's offline preset does, notifies, while Add does not.
        /// </summary>
        [Serializable]
        public class PageInfo
        {
            public ObservableCollection<byte> IConList = new ObservableCollection<byte>();
            /// <summary>
            /// Backing field for isSavePageInfo; set when a partial save must write this page's
            /// icons.
            /// </summary>
            public bool _isSavePageInfo = false;

            public PageInfo()
            {
                IConList.CollectionChanged += new NotifyCollectionChangedEventHandler(IConList_CollectionChanged);
            }

            void IConList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Replace)
                {
                    NotifyPropertyChanged("PageInfo");
                }
            }

            public byte PageID { get; set; }
            /// <summary>
            /// Raises a change with an empty property name, which EnviroPanel forwards as
            /// "myPageInfo_".
            /// </summary>
            public bool isSavePageInfo
            {
                get { return _isSavePageInfo; }
                set
                {
                    _isSavePageInfo = value;
                    NotifyPropertyChanged("");
                }
            }

            /// <summary>
            /// Excluded from JSON, so Clone does not copy it and the copy starts unselected.
            /// </summary>
            [JsonIgnoreAttribute]
            public bool isSelected { get; set; }

            /// <summary>
            /// Copies through a JSON round trip, so the copy has its own IConList and no
            /// PropertyChanged subscribers, since the event is neither a public field nor a
            /// property and is not serialized.
            /// </summary>
            public PageInfo Clone()
            {
                string tempStr = JsonConvert.SerializeObject(this);
                PageInfo newPageInfo = JsonConvert.DeserializeObject<PageInfo>(tempStr);
                return newPageInfo;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Invokes PropertyChanged only when something is subscribed.
            /// </summary>
            protected virtual void NotifyPropertyChanged(String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Carries PageID, IconID and ID on top of FunctionBasic; both constructors pass straight
        /// through to the base.
        /// </summary>
        [Serializable]
        public class LinkButton : FunctionBasic
        {
            public LinkButton() : base() { }
            public byte PageID { get; set; }
            public byte IconID { get; set; }
            public byte ID { get; set; }

            public LinkButton(Guid guid)
                : base(guid)
            {

            }
        }
    }
}
