/*
 * Holds a panel's configuration as observable collections and byte properties and reads or writes
 * it over HDLUDP, one request per setting group. Each Read method sends a request, unpacks the
 * reply from byte 25 (26 for per-button data), clears that group's dirty flag and pauses 10; each
 * Save method packs the current values, sends, clears the flag and pauses 20. ReadDeviceConfig and
 * SaveDeviceConfig choose groups by PageIndex and by device-type lists, stop at the first failed
 * call and report progress through OnProcess. Only the TouchPanelSensitivity setter and index
 * replacement in ShortcutLink, ButtonColor and SleepGroup set dirty flags here; the other flags
 * are public for callers to set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 面板基类（普通面板、DLP面板、彩色触摸屏、酒店空调面板、金属多功能面板）：
    /// 按键列表及其模式、名称、目标，面板的空调/地暖/音乐/新风功能，以及背光、待机、温度单位、语言、灵敏度、睡眠组等面板设置
    /// </summary>
    [Serializable]
    public class PanelBasic : DeviceBasic
    {
        #region 操作码
        // 第一次提交的代码里没有这些面板设置的操作码，下面的值是本项目自定的（读X，写X+2，回复X+1/X+3）
        private const int ReadButtonSetting_OPCODE = 0x1970;
        private const int SaveButtonSetting_OPCODE = 0x1972;
        private const int ReadShortcutLink_OPCODE = 0x1974;
        private const int SaveShortcutLink_OPCODE = 0x1976;
        private const int ReadBroadcastTemperature_OPCODE = 0x1978;
        private const int SaveBroadcastTemperature_OPCODE = 0x197A;
        private const int ReadPanelLanguage_OPCODE = 0x197C;
        private const int SavePanelLanguage_OPCODE = 0x197E;
        private const int ReadPanelBrightness_OPCODE = 0x1980;
        private const int SavePanelBrightness_OPCODE = 0x1982;
        private const int ReadButtonColor_OPCODE = 0x1984;
        private const int SaveButtonColor_OPCODE = 0x1986;
        private const int ReadStandbySetting_OPCODE = 0x1988;
        private const int SaveStandbySetting_OPCODE = 0x198A;
        private const int ReadTemperatureUnit_OPCODE = 0x198C;
        private const int SaveTemperatureUnit_OPCODE = 0x198E;
        private const int ReadTouchSensitivity_OPCODE = 0x1990;
        private const int SaveTouchSensitivity_OPCODE = 0x1992;
        private const int ReadSleepGroup_OPCODE = 0x1994;
        private const int SaveSleepGroup_OPCODE = 0x1996;
        #endregion

        /// <summary>
        /// 只有一个目标的按键模式（单开、单关、开关、组合等），目标范围为1
        /// </summary>
        public static byte[] SimpleModeList = new byte[] { 0x1, 0x2, 0x3, 0x6, 0x8, 0xF, 0x14 };

        /// <summary>
        /// Buttons are matched by LoopID rather than list position; ReadButtonList appends a button
        /// only when none with that LoopID exists yet, so existing objects are updated in place.
        /// </summary>
        public ObservableCollection<ButtonBasic> myButtonList = new ObservableCollection<ButtonBasic>();
        /// <summary>
        /// MatalMultiFunction reads only the first AC and floor-heating entries but saves every
        /// entry in these lists.
        /// </summary>
        public ObservableCollection<PanelAC> myPanelACList = new ObservableCollection<PanelAC>();
        public ObservableCollection<PanelFH> myPanleFHList = new ObservableCollection<PanelFH>();
        public ObservableCollection<MusicPanel> myPanelMusic = new ObservableCollection<MusicPanel>();
        public ObservableCollection<PanelFreshAir> myPanelFreshAir = new ObservableCollection<PanelFreshAir>();

        /// <summary>
        /// 已经读过目标的页
        /// </summary>
        [JsonIgnore]
        public List<byte> ReadTargetPageList = new List<byte>();

        /// <summary>
        /// 界面当前选中的页
        /// </summary>
        [JsonIgnore]
        public byte CurrentSeletedPageIndex { get; set; }

        #region 面板设置
        private byte _TemperatureUnit;
        /// <summary>
        /// These initial values 1, 100 and 10 are the same ones ReadStandbySetting writes back when
        /// reading the default configuration.
        /// </summary>
        private byte _SoundClick = 1;
        private byte _StandbyBackLightBrightness = 100;
        private byte _StandbyDelayTime = 10;
        private byte _PanelLanguage;
        private byte _BacklightBrightness;
        private byte _StatusLightBrightness;
        private byte _BroadcastTemperatureEnable;
        private byte _BroadcastTemperatureSubnetID;
        private byte _BroadcastTemperatureDeviceID;
        private byte _TouchPanelSensitivity;
        /// <summary>
        /// JsonProperty makes Newtonsoft.Json include these private flags, so a pending change is
        /// still marked for saving after a JSON round trip.
        /// </summary>
        [JsonProperty]
        private bool _isSaveTouchPanelSensitivity;
        [JsonProperty]
        private bool _isSaveButtonColor;
        [JsonProperty]
        private bool _isSaveSleepGroup;

        /// <summary>
        /// 每个按键的联动按键号，0为不联动
        /// </summary>
        public ObservableCollection<byte> ShortcutLink = new ObservableCollection<byte>();

        /// <summary>
        /// 每个按键的颜色：开状态R,G,B，关状态R,G,B，每键6个字节
        /// </summary>
        public ObservableCollection<byte> ButtonColor = new ObservableCollection<byte>();

        /// <summary>
        /// 睡眠组设置（设备回复的全部字节，原样写回）
        /// </summary>
        public ObservableCollection<byte> SleepGroup = new ObservableCollection<byte>();

        /// <summary>
        /// 温度单位，0-℃；1-℉
        /// </summary>
        public byte TemperatureUnit
        {
            get { return _TemperatureUnit; }
            set { _TemperatureUnit = value; NotifyPropertyChanged(_TemperatureUnit, "TemperatureUnit"); }
        }

        /// <summary>
        /// 按键声音
        /// </summary>
        public byte SoundClick
        {
            get { return _SoundClick; }
            // Notifies under the group name StandbySetting because the sound flag travels in the
            // same request as the two standby values.
            set { _SoundClick = value; NotifyPropertyChanged(_SoundClick, "StandbySetting"); }
        }

        /// <summary>
        /// 待机时背光亮度
        /// </summary>
        public byte StandbyBackLightBrightness
        {
            get { return _StandbyBackLightBrightness; }
            set { _StandbyBackLightBrightness = value; NotifyPropertyChanged(_StandbyBackLightBrightness, "StandbySetting"); }
        }

        /// <summary>
        /// 进入待机的延时
        /// </summary>
        public byte StandbyDelayTime
        {
            get { return _StandbyDelayTime; }
            set { _StandbyDelayTime = value; NotifyPropertyChanged(_StandbyDelayTime, "StandbySetting"); }
        }

        /// <summary>
        /// 面板显示语言
        /// </summary>
        public byte PanelLanguage
        {
            get { return _PanelLanguage; }
            set { _PanelLanguage = value; NotifyPropertyChanged(_PanelLanguage, "PanelLanguage"); }
        }

        /// <summary>
        /// 背光亮度
        /// </summary>
        public byte BacklightBrightness
        {
            get { return _BacklightBrightness; }
            // Both brightness values notify as PanelBrightness, matching the single request that
            // reads and writes them together.
            set { _BacklightBrightness = value; NotifyPropertyChanged(_BacklightBrightness, "PanelBrightness"); }
        }

        /// <summary>
        /// 状态灯亮度
        /// </summary>
        public byte StatusLightBrightness
        {
            get { return _StatusLightBrightness; }
            set { _StatusLightBrightness = value; NotifyPropertyChanged(_StatusLightBrightness, "PanelBrightness"); }
        }

        /// <summary>
        /// 是否广播面板温度
        /// </summary>
        public byte BroadcastTemperatureEnable
        {
            get { return _BroadcastTemperatureEnable; }
            set { _BroadcastTemperatureEnable = value; NotifyPropertyChanged(_BroadcastTemperatureEnable, "BroadcastTemperature"); }
        }

        /// <summary>
        /// 温度广播的目标子网号
        /// </summary>
        public byte BroadcastTemperatureSubnetID
        {
            get { return _BroadcastTemperatureSubnetID; }
            set { _BroadcastTemperatureSubnetID = value; NotifyPropertyChanged(_BroadcastTemperatureSubnetID, "BroadcastTemperature"); }
        }

        /// <summary>
        /// 温度广播的目标设备号
        /// </summary>
        public byte BroadcastTemperatureDeviceID
        {
            get { return _BroadcastTemperatureDeviceID; }
            set { _BroadcastTemperatureDeviceID = value; NotifyPropertyChanged(_BroadcastTemperatureDeviceID, "BroadcastTemperature"); }
        }

        /// <summary>
        /// 触摸灵敏度，改变后需要保存
        /// </summary>
        public byte TouchPanelSensitivity
        {
            get { return _TouchPanelSensitivity; }
            // The setter itself marks the value for saving, so reads must clear the flag after
            // assigning through this property.
            set { _TouchPanelSensitivity = value; _isSaveTouchPanelSensitivity = true; NotifyPropertyChanged(_TouchPanelSensitivity, "TouchPanelSensitivity"); }
        }
        #endregion

        #region 是否需要保存
        /// <summary>
        /// Each read clears its flag once the device values are loaded, and each save clears it
        /// after the device accepts the write.
        /// </summary>
        public bool isSaveShortcutLink { get; set; }
        public bool isReadedButtonList { get; set; }
        public bool isSaveBroadcastTemperature { get; set; }
        public bool isSaveFZLanguageChoose { get; set; }
        public bool isSavePanelBrightness { get; set; }
        public bool isSaveStandbySetting { get; set; }
        public bool isSaveTemperatureUnit { get; set; }
        #endregion

        public PanelBasic()
        {
            // Every function list shares one handler that hooks each added item's change event and
            // raises a reload notice.
            myButtonList.CollectionChanged += new NotifyCollectionChangedEventHandler(Function_CollectionChanged);
            myPanelACList.CollectionChanged += new NotifyCollectionChangedEventHandler(Function_CollectionChanged);
            myPanleFHList.CollectionChanged += new NotifyCollectionChangedEventHandler(Function_CollectionChanged);
            myPanelMusic.CollectionChanged += new NotifyCollectionChangedEventHandler(Function_CollectionChanged);
            myPanelFreshAir.CollectionChanged += new NotifyCollectionChangedEventHandler(Function_CollectionChanged);
            // Only Replace (an index assignment such as ShortcutLink[i] = x) marks the list for
            // saving; the Clear and Add calls made by the read methods leave the flag untouched.
            ShortcutLink.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Replace) isSaveShortcutLink = true; };
            ButtonColor.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Replace) _isSaveButtonColor = true; };
            SleepGroup.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Replace) _isSaveSleepGroup = true; };
        }

        void Function_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled: new FunctionBasic items get their property-change event
            // forwarded, and a single Read Device Config notice is raised per Add event, whatever
            // its item count.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is FunctionBasic)
                        (item as FunctionBasic).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(Function_PropertyChanged);
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }

        /// <summary>
        /// Re-raises an item's property change with its list name as a prefix, for example a
        /// PanelFH property X becomes myPanleFHList_X; any item that is not AC, floor heating,
        /// music or fresh air, including a button, gets myButtonList_.
        /// </summary>
        void Function_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            string listName = "myButtonList_";
            if (obj is PanelAC) listName = "myPanelACList_";
            else if (obj is PanelFH) listName = "myPanleFHList_";
            else if (obj is MusicPanel) listName = "myPanelMusic_";
            else if (obj is PanelFreshAir) listName = "myPanelFreshAir_";
            NotifyPropertyChanged(obj, propervalue, listName + propertyname);
        }

        /// <summary>
        /// Passed to every request in this class, so wireless device types are addressed through
        /// the same calls with this flag set.
        /// </summary>
        private bool isWireless
        {
            get { return CsConst.minAllWirelessDeviceType.Contains(DeviceType); }
        }

        /// <summary>
        /// 按键个数：彩色触摸屏为灯光图标的个数，其它面板为设备类型的模式组个数
        /// </summary>
        [JsonIgnore]
        public int ButtonCount
        {
            get
            {
                // For an EnviroPanel the count spans its light IDs inclusively, e.g. LightIDStart
                // 5 and LightIDEnd 12 give 8 buttons.
                if (this is EnviroPanel) return (this as EnviroPanel).LightIDEnd - (this as EnviroPanel).LightIDStart + 1;
                return intMaxValue;
            }
        }

        #region 按键列表
        /// <summary>
        /// 读取按键列表：每个按键的名称和设置（模式、互斥、联动、开关延时、指示灯、调光）
        /// </summary>
        public bool ReadButtonList()
        {
            // The loop counter is a byte and buttons are numbered from 1, matching the single-byte
            // button number sent in each request.
            for (byte i = 1; i <= ButtonCount; i++)
            {
                ButtonBasic button = myButtonList.Where(p => p.LoopID == i).FirstOrDefault();
                bool isNew = button == null;
                if (isNew)
                {
                    button = new ButtonBasic(DeviceGuid);
                    button.LoopID = i;
                }
                // The remark is read before the settings; a failure in either returns false, and a
                // button created in this pass is then never added to the list.
                if (!button.ReadRemark(this)) return false;

                // The payload is just the button number; the reply carries the settings from byte
                // 26 onward in the order unpacked below.
                byte[] buf = new byte[] { i };
                if (HDLUDP.AddBufToSndList(ref buf, ReadButtonSetting_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, i))
                {
                    button.Mode = buf[26];
                    button.Mutex = buf[27];
                    button.Link = buf[28];
                    // Delays arrive as high byte then low byte, e.g. bytes 1 and 44 give 1 * 256 +
                    // 44 = 300.
                    button.Delay = buf[29] * 256 + buf[30];
                    button.OFFDelay = buf[31] * 256 + buf[32];
                    button.LEDDispalyEnable = buf[33];
                    button.DimmingEnableAndDimmingMemoryEnable = buf[34];
                    // The values just loaded now match the device, so the button's pending-save
                    // flags are cleared.
                    button.isSaveChannelPropertie = false;
                    button.isSaveONDelay = false;
                    button.isSaveOFFDelay = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                // Added only after both reads succeed, so the Add notice fires with a fully read
                // button.
                if (isNew) myButtonList.Add(button);
                // Progress runs from just above 2 up to 22 with integer division, e.g. 4 buttons
                // report 7, 12, 17, 22.
                OnProcess(2 + i * 20 / ButtonCount);
            }
            // Lets ReadDeviceConfig skip re-reading the list on later page-2 reads unless a
            // refresh is requested.
            isReadedButtonList = true;
            return true;
        }

        /// <summary>
        /// 保存按键名称、设置和目标
        /// </summary>
        public bool SaveButtonList(byte PageIndex)
        {
            for (int i = 0; i < myButtonList.Count; i++)
            {
                ButtonBasic button = myButtonList[i];
                // The name is written on a full save or when the button's name flag is set.
                if (PageIndex == 0 || button.isSaveName)
                {
                    if (!button.SaveRemark(this)) return false;
                }
                // Any of the three flags resends the whole settings block, because mode, delays,
                // indicator and dimming travel in one request.
                if (PageIndex == 0 || button.isSaveChannelPropertie || button.isSaveONDelay || button.isSaveOFFDelay)
                {
                    // Ten bytes: button number, mode, mutex, link, ON delay high and low, OFF
                    // delay high and low, indicator, dimming; e.g. Delay 300 is sent as 1 and 44.
                    byte[] buf = new byte[] { (byte)button.LoopID, button.Mode, button.Mutex, button.Link,
                        (byte)(button.Delay / 256), (byte)(button.Delay % 256), (byte)(button.OFFDelay / 256), (byte)(button.OFFDelay % 256),
                        button.LEDDispalyEnable, button.DimmingEnableAndDimmingMemoryEnable };
                    if (HDLUDP.AddBufToSndList(ref buf, SaveButtonSetting_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, (byte)button.LoopID))
                    {
                        button.isSaveChannelPropertie = false;
                        button.isSaveONDelay = false;
                        button.isSaveOFFDelay = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // Targets are saved for every button with the same PageIndex, leaving SaveTargets
                // to decide what needs sending.
                if (!button.SaveTargets(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex)) return false;
                // Progress spans 10 to below 30, e.g. 4 buttons report 10, 15, 20, 25; the
                // division is safe because the loop only runs when the list has items.
                OnProcess(10 + i * 20 / myButtonList.Count);
            }
            return true;
        }
        #endregion

        #region 联动按键
        public bool ReadShortcutLink()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadShortcutLink_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                // The list is rebuilt with one entry per button, read from reply byte 25 onward.
                ShortcutLink.Clear();
                for (int i = 0; i < ButtonCount; i++)
                {
                    byte link = buf[25 + i];
                    // Any link number above the button count becomes 0, meaning no link; with 8
                    // buttons a value of 9 is stored as 0.
                    if (link > ButtonCount) link = 0;
                    ShortcutLink.Add(link);
                }
                isSaveShortcutLink = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SaveShortcutLink()
        {
            // The whole list is sent as-is, one byte per button, so its length sets the payload
            // length.
            byte[] buf = new byte[ShortcutLink.Count];
            ShortcutLink.CopyTo(buf, 0);
            if (HDLUDP.AddBufToSndList(ref buf, SaveShortcutLink_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSaveShortcutLink = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 温度广播
        public bool ReadBroadcastTemperature()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadBroadcastTemperature_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                // Reply bytes 25 to 27 hold enable, target subnet and target device, the same
                // order the save request uses.
                BroadcastTemperatureEnable = buf[25];
                BroadcastTemperatureSubnetID = buf[26];
                BroadcastTemperatureDeviceID = buf[27];
                isSaveBroadcastTemperature = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SaveBroadcastTemperature()
        {
            byte[] buf = new byte[] { BroadcastTemperatureEnable, BroadcastTemperatureSubnetID, BroadcastTemperatureDeviceID };
            if (HDLUDP.AddBufToSndList(ref buf, SaveBroadcastTemperature_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSaveBroadcastTemperature = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 面板语言
        public bool ReadFZPanelLanguage()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadPanelLanguage_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                // A single byte at 25 holds the language; the request is only made for the device
                // types selected in ReadDeviceConfig.
                PanelLanguage = buf[25];
                isSaveFZLanguageChoose = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SaveFZPanelLanguage()
        {
            byte[] buf = new byte[] { PanelLanguage };
            if (HDLUDP.AddBufToSndList(ref buf, SavePanelLanguage_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSaveFZLanguageChoose = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 背光亮度
        public bool ReadPanelBrightness()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadPanelBrightness_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                // Byte 25 is the backlight and byte 26 the status light, sent back in the same
                // order by SavePanelBrightness.
                BacklightBrightness = buf[25];
                StatusLightBrightness = buf[26];
                isSavePanelBrightness = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SavePanelBrightness()
        {
            byte[] buf = new byte[] { BacklightBrightness, StatusLightBrightness };
            if (HDLUDP.AddBufToSndList(ref buf, SavePanelBrightness_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSavePanelBrightness = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 按键颜色
        public bool ReadPanelButtonColor()
        {
            // Cleared first and refilled in button order, so bytes i*6 to i*6+5 belong to button
            // i+1.
            ButtonColor.Clear();
            for (byte i = 1; i <= ButtonCount; i++)
            {
                byte[] buf = new byte[] { i };
                if (HDLUDP.AddBufToSndList(ref buf, ReadButtonColor_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, i))
                {
                    // Six colour bytes per button start at reply byte 26.
                    for (int k = 0; k < 6; k++) ButtonColor.Add(buf[26 + k]);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            _isSaveButtonColor = false;
            return true;
        }

        public bool SavePanelButtonColor(byte PageIndex)
        {
            // On a partial save nothing is sent unless an index assignment changed a colour.
            if (PageIndex != 0 && !_isSaveButtonColor) return true;
            // The button count is the byte count divided by 6; e.g. 13 bytes give 2 buttons and
            // the trailing byte is not sent.
            for (int i = 0; i < ButtonColor.Count / 6; i++)
            {
                byte[] buf = new byte[7];
                // Seven-byte payload: the 1-based button number followed by its six colour bytes.
                buf[0] = (byte)(i + 1);
                for (int k = 0; k < 6; k++) buf[1 + k] = ButtonColor[i * 6 + k];
                if (HDLUDP.AddBufToSndList(ref buf, SaveButtonColor_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this, true, (byte)(i + 1)))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            _isSaveButtonColor = false;
            return true;
        }
        #endregion

        #region 待机设置
        public bool ReadStandbySetting()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadStandbySetting_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                // Reply order is delay, standby backlight, sound, matching the order
                // SaveStandbySetting sends them.
                StandbyDelayTime = buf[25];
                StandbyBackLightBrightness = buf[26];
                SoundClick = buf[27];
                // During a default-configuration read the device is still queried, but its values
                // are replaced with 10, 100 and 1.
                if (isReadDefaultConfig)
                {
                    StandbyDelayTime = 10;
                    StandbyBackLightBrightness = 100;
                    SoundClick = 1;
                }
                isSaveStandbySetting = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SaveStandbySetting()
        {
            byte[] buf = new byte[] { StandbyDelayTime, StandbyBackLightBrightness, SoundClick };
            if (HDLUDP.AddBufToSndList(ref buf, SaveStandbySetting_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSaveStandbySetting = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 温度单位
        public bool ReadTemperatureUnit()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadTemperatureUnit_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                TemperatureUnit = buf[25];
                // Any unit other than 0 or 1 is treated as 0, e.g. a reply of 2 becomes 0.
                if (TemperatureUnit > 1) TemperatureUnit = 0;
                isSaveTemperatureUnit = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        public bool SaveTemperatureUnit()
        {
            byte[] buf = new byte[] { TemperatureUnit };
            if (HDLUDP.AddBufToSndList(ref buf, SaveTemperatureUnit_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                isSaveTemperatureUnit = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 触摸灵敏度
        /// <summary>
        /// 是否触摸面板（有灵敏度设置）
        /// </summary>
        private bool isTouchPanel
        {
            get
            {
                // A type counts as a touch panel if it is in either the normal touch-button list
                // or the hotel AC list with sensitivity.
                return NormalPanelDeviceTypeList.NormalTouchButtonPanelDeviceType.Contains(DeviceType) ||
                       HotelACPanelDeviceTypeList.mintHotelACDeviceTypeWithSensitivity.Contains(DeviceType);
            }
        }

        public bool ReadTouchPanelSensitivity()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadTouchSensitivity_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                TouchPanelSensitivity = buf[25];
                // Must follow the assignment, because the property setter has just marked the
                // value for saving.
                _isSaveTouchPanelSensitivity = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        /// <summary>
        /// 保存触摸灵敏度：只对触摸面板，PageIndex为0或灵敏度被修改过时发送
        /// </summary>
        public bool SaveTouchPanelSensitivity(byte PageIndex)
        {
            // Non-touch types return true without sending, so callers may call this for any panel.
            if (!isTouchPanel) return true;
            if (PageIndex != 0 && !_isSaveTouchPanelSensitivity) return true;
            byte[] buf = new byte[] { TouchPanelSensitivity };
            if (HDLUDP.AddBufToSndList(ref buf, SaveTouchSensitivity_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                _isSaveTouchPanelSensitivity = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        #region 睡眠组
        public bool ReadSleepGroup()
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, ReadSleepGroup_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                SleepGroup.Clear();
                // The data length comes from reply byte 16 minus 11, e.g. a value of 15 yields 4
                // bytes taken from bytes 25 to 28.
                for (int i = 0; i < buf[16] - 11; i++) SleepGroup.Add(buf[25 + i]);
                _isSaveSleepGroup = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        /// <summary>
        /// 保存睡眠组：PageIndex为0或睡眠组被修改过时发送
        /// </summary>
        public bool SaveSleepGroup(byte PageIndex)
        {
            if (PageIndex != 0 && !_isSaveSleepGroup) return true;
            // An empty list is never sent, so a panel whose sleep group was never read writes
            // nothing.
            if (SleepGroup.Count == 0) return true;
            byte[] buf = new byte[SleepGroup.Count];
            SleepGroup.CopyTo(buf, 0);
            if (HDLUDP.AddBufToSndList(ref buf, SaveSleepGroup_OPCODE, SubnetID, DeviceID, false, true, true, isWireless, DeviceIP, this))
            {
                _isSaveSleepGroup = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else return false;
            return true;
        }
        #endregion

        /// <summary>
        /// 面板是否有温度检测（温度单位、温度广播）
        /// </summary>
        private bool isHasTemperature
        {
            // Every type not on the without-temperature list is treated as having a sensor.
            get { return !NormalPanelDeviceTypeList.PanelTorlelorPanelWithOutTemperature.Contains(DeviceType); }
        }

        /// <summary>
        /// 面板是否有睡眠功能
        /// </summary>
        private bool isHasSleepFunction
        {
            get
            {
                return NormalPanelDeviceTypeList.minPanelHasSleepFunPanelDeviceType.Contains(DeviceType) ||
                       EnviroPanelDeviceTypeList.EnviroPanelWithSleepFunction.Contains(DeviceType) ||
                       DLPPanelDeviceTypeList.minPanelWithSleepMode.Contains(DeviceType);
            }
        }

        /// <summary>
        /// 读取面板配置
        /// PageIndex: 0 全部；1 面板设置（背光、待机、温度单位、温度广播、灵敏度、颜色、睡眠组）；2 按键（彩色触摸屏的按键由它自己按页读取）
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Common device data is read first; a false return stops before any panel request.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            if (PageIndex == 0 || PageIndex == 1)
            {
                // Each setting group below is read only for device types on its list, and any
                // failed read aborts the whole page.
                if (!NormalPanelDeviceTypeList.minPanelwithoutBacklightDeviceType.Contains(DeviceType))
                {
                    if (!ReadPanelBrightness()) return false;
                }
                OnProcess(1);
                if (NormalPanelDeviceTypeList.WithStandbyFunctionPanleDeviceType.Contains(DeviceType))
                {
                    if (!ReadStandbySetting()) return false;
                }
                if (isHasTemperature)
                {
                    if (!ReadTemperatureUnit()) return false;
                    if (!ReadBroadcastTemperature()) return false;
                }
                if (NormalPanelDeviceTypeList.mintFZButtonTouchPanelDeviceType.Contains(DeviceType))
                {
                    if (!ReadFZPanelLanguage()) return false;
                }
                if (isTouchPanel)
                {
                    if (!ReadTouchPanelSensitivity()) return false;
                }
                if (NormalPanelDeviceTypeList.minBacklightHasColorDeviceType.Contains(DeviceType) ||
                    NormalPanelDeviceTypeList.minWithLocalColorPanelDeviceType.Contains(DeviceType))
                {
                    if (!ReadPanelButtonColor()) return false;
                }
                if (isHasSleepFunction)
                {
                    if (!ReadSleepGroup()) return false;
                }
                OnProcess(2);
            }
            // EnviroPanel is excluded from button reads here because it reads its buttons by page
            // itself.
            if (!(this is EnviroPanel) && (PageIndex == 0 || PageIndex == 2))
            {
                // A full read, a refresh or a list not yet read fetches the button list; otherwise
                // page 2 re-reads only the targets of existing buttons.
                if (PageIndex == 0 || isRefresh || !isReadedButtonList)
                {
                    if (!ReadButtonList()) return false;
                }
                // Targets are skipped during a default-configuration read, leaving the buttons
                // with settings only.
                if (!isReadDefaultConfig)
                {
                    for (int i = 0; i < myButtonList.Count; i++)
                    {
                        if (!myButtonList[i].ReadTargets(this, 0)) return false;
                        // Target progress spans 22 to below 32, continuing from the 22 the button
                        // list reaches.
                        OnProcess(22 + i * 10 / myButtonList.Count);
                    }
                }
            }
            // PanelBasic ends at 32, leaving the rest of the range to derived classes such as
            // MatalMultiFunction.
            OnProcess(32);
            return true;
        }

        /// <summary>
        /// 保存面板配置：PageIndex为0时全部保存，否则只保存修改过的部分
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            // The base save runs first, and a failure there stops before any panel setting is
            // written.
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            // Each group is written only for device types on its list and only on a full save or
            // when its flag is set.
            if (!NormalPanelDeviceTypeList.minPanelwithoutBacklightDeviceType.Contains(DeviceType) && (PageIndex == 0 || isSavePanelBrightness))
            {
                if (!SavePanelBrightness()) return false;
            }
            if (NormalPanelDeviceTypeList.WithStandbyFunctionPanleDeviceType.Contains(DeviceType) && (PageIndex == 0 || isSaveStandbySetting))
            {
                if (!SaveStandbySetting()) return false;
            }
            if (isHasTemperature)
            {
                if (PageIndex == 0 || isSaveTemperatureUnit)
                {
                    if (!SaveTemperatureUnit()) return false;
                }
                if (PageIndex == 0 || isSaveBroadcastTemperature)
                {
                    if (!SaveBroadcastTemperature()) return false;
                }
            }
            if (NormalPanelDeviceTypeList.mintFZButtonTouchPanelDeviceType.Contains(DeviceType) && (PageIndex == 0 || isSaveFZLanguageChoose))
            {
                if (!SaveFZPanelLanguage()) return false;
            }
            // Colour and sleep-group saves are called for every matching type and check PageIndex
            // and their own flag inside.
            if (NormalPanelDeviceTypeList.minBacklightHasColorDeviceType.Contains(DeviceType) ||
                NormalPanelDeviceTypeList.minWithLocalColorPanelDeviceType.Contains(DeviceType))
            {
                if (!SavePanelButtonColor(PageIndex)) return false;
            }
            if (isHasSleepFunction)
            {
                if (!SaveSleepGroup(PageIndex)) return false;
            }
            OnProcess(5);
            // Buttons are saved last, after all panel-wide settings; their progress covers 10 to
            // 30.
            if (!SaveButtonList(PageIndex)) return false;
            OnProcess(30);
            return true;
        }
    }
}
