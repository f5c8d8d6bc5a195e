/*
 * Reads a DMX lighting device's configuration over the HDLUDP link into this object and writes it
 * back. ReadDeviceConfig and SaveDeviceConfig are the entry points. Each selects sections by
 * PageIndex (0 selects every section), calls the per-section Read/Save helpers in a fixed order,
 * and reports progress through OnProcess up to 100. Every exchange goes through
 * HDLUDP.AddBufToSndList, which takes the request bytes in buf; on success the code parses the
 * reply from the same variable at fixed offsets. Any failed exchange makes the whole call return
 * false at once. Membership in the DMXDeviceTypeList lists picks the command numbers and reply
 * layouts, and collection and item change events are forwarded through NotifyPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using CommonUserControl;
using System.Windows;
using System.Diagnostics;


using System.ComponentModel;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// Adds DMX-specific state on top of LightDeviceBasic: the path and attribute byte tables, the
    /// logic lights, and three dirty flags that Json.NET serializes through their private fields.
    /// </summary>
    [Serializable]
    public class DMX : LightDeviceBasic
    {
        /// <summary>
        /// Json.NET serializes this private field because of [JsonProperty]. DMXJsonMark exposes it
        /// read-only, and nothing in this class changes it.
        /// </summary>
        [JsonProperty]
        private string _DMXJsonMark = "DMX";
        /// <summary>
        /// Dirty flag for DMXPath. SavePath sends the table when this is set or when PageIndex is
        /// 0.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDMXPath = false;
        /// <summary>
        /// Dirty flag for ChangeAttridu. It is cleared after a successful read or write of the
        /// attribute table.
        /// </summary>
        [JsonProperty]
        private bool _isSaveChangeAttridu = false;
        /// <summary>
        /// Dirty flag for the logic-light section. SaveDeviceConfig writes the logic lights when
        /// this is set or when PageIndex is 0.
        /// </summary>
        [JsonProperty]
        private bool _isSaveLogicLight = false;


        /// <summary>
        /// Per-channel DMX path table. It holds 1024 bytes for types in either 512 list (one
        /// request) and 512 bytes for other types (eight pages of 64). Only element replacement
        /// raises a notification.
        /// </summary>
        public ObservableCollection<byte> DMXPath = new ObservableCollection<byte>();
        /// <summary>
        /// Per-channel attribute bytes: 512 for types in either 512 list, intMaxValue for the other
        /// types that support it. For every other type a read leaves it empty.
        /// </summary>
        public ObservableCollection<byte> ChangeAttridu = new ObservableCollection<byte>();
        /// <summary>
        /// Logic lights built from the device's physical-to-logical channel map. ReadDeviceConfig
        /// gives each one a name and a four-entry library.
        /// </summary>
        public ObservableCollection<LogicLight> myLogicLight = new ObservableCollection<LogicLight>();
        /// <summary>
        /// Hooks collection-change handlers so that items added later get their own PropertyChanged
        /// subscribed. myLightDimmerList and myDimmingCurveSetting are inherited, so they must
        /// already exist when this body runs.
        /// </summary>
        public DMX()
            : base()
        {

            this.myLightDimmerList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.myLightDimmerList_CollectionChanged);
            this.myDimmingCurveSetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.myDimmingCurveSetting_CollectionChanged);
            this.DMXPath.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.DMXPath_CollectionChanged);
            this.ChangeAttridu.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.ChangeAttridu_CollectionChanged);
            this.myLogicLight.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.myLogicLight_CollectionChanged);


        }
        /// <summary>
        /// Subscribes each added LogicLight to myLogicLight_PropertyChanged. A removal raises one
        /// myLogicLight change with a null source, and other actions such as the Reset from Clear
        /// raise nothing.
        /// </summary>
        void myLogicLight_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is LogicLight)
                    {
                        ((LogicLight)o).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLogicLight_PropertyChanged);
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                this.NotifyPropertyChanged(null, "myLogicLight");
            }
        }

        /// <summary>
        /// Turns any property change on a logic light into a myLogicLight change. The light stays
        /// as the source, and the property name and value are dropped.
        /// </summary>
        void myLogicLight_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            this.NotifyPropertyChanged(obj, "myLogicLight");
        }
        /// <summary>
        /// Only Replace raises a notification, which is an indexer assignment such as
        /// ChangeAttridu[3] = 5. The Clear and Add calls that ReadDMXAttribute uses to fill the
        /// table therefore raise none.
        /// </summary>
        void ChangeAttridu_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                this.NotifyPropertyChanged(ChangeAttridu, "ChangeAttridu");
            }
        }

        /// <summary>
        /// Same rule as for ChangeAttridu: only element replacement notifies, so ReadPath's Clear
        /// and Add calls stay silent.
        /// </summary>
        void DMXPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                this.NotifyPropertyChanged(DMXPath, "DMXPath");
            }
        }

        /// <summary>
        /// Subscribes added curve settings through the standard PropertyChangedEventHandler. Unlike
        /// the logic lights, a removal here raises nothing.
        /// </summary>
        void myDimmingCurveSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is DimmingCurveSetting)
                    {
                        ((DimmingCurveSetting)o).PropertyChanged += new PropertyChangedEventHandler(myDimmingCurveSetting_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes each added LightDimmer, including the ones ReadDimmerChannelRemark creates,
        /// so that later edits to a channel are forwarded.
        /// </summary>
        void myLightDimmerList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o is LightDimmer)
                    {
                        ((LightDimmer)o).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightDimmerList_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards a dimmer's change with its name prefixed. A change reported as Name, for
        /// example, arrives as myLightDimmerList_Name.
        /// </summary>
        void myLightDimmerList_PropertyChanged(object sender, object property, string propertyname)
        {

            this.NotifyPropertyChanged(sender, "myLightDimmerList_" + propertyname);
        }

        /// <summary>
        /// Same prefixing for curve settings, with the name taken from
        /// PropertyChangedEventArgs.PropertyName.
        /// </summary>
        void myDimmingCurveSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            this.NotifyPropertyChanged(sender, "myDimmingCurveSetting_" + e.PropertyName);
        }

        /// <summary>
        /// Read-only view of the serialized mark field.
        /// </summary>
        public string DMXJsonMark
        {
            get
            {
                return this._DMXJsonMark;
            }
        }
        /// <summary>
        /// Each of the three flag setters stores the value and raises NotifyPropertyChanged with
        /// the new value and an empty property name. The getters return the field.
        /// </summary>
        public bool isSaveDMXPath
        {
            set
            {
                this._isSaveDMXPath = value;
                NotifyPropertyChanged(this._isSaveDMXPath, "");
            }
            get
            {
                return this._isSaveDMXPath;
            }
        }
        public bool isSaveChangeAttridu
        {
            set
            {
                this._isSaveChangeAttridu = value;
                NotifyPropertyChanged(this._isSaveChangeAttridu, "");
            }
            get
            {
                return this._isSaveChangeAttridu;
            }
        }
        public bool isSaveLogicLight
        {
            set
            {
                this._isSaveLogicLight = value;
                NotifyPropertyChanged(this._isSaveLogicLight, "");
            }
            get
            {
                return this._isSaveLogicLight;
            }
        }
        /// <summary>
        /// Rebuilds myDimmingCurveSetting as four curves (IDs 1 to 4) of 101 points each, using two
        /// requests per curve. Page 1 gives 50 points and page 2 gives 51, both starting at reply
        /// offset 27. A failed request returns false, and the list then holds only the curves
        /// finished so far.
        /// </summary>
        public bool ReadCustomCurve()
        {
            byte[] buf = null;
            // The list is cleared before the type check, so a device without dimming profiles ends
            // with no curves and a true result.
            myDimmingCurveSetting.Clear();
            if (DMXDeviceTypeList.DMXHasDimmingProfileDeviceTypeList.Contains(DeviceType))
            {
                for (byte j = 1; j <= 4; j++)
                {
                    DimmingCurveSetting setting = new DimmingCurveSetting();
                    setting.ID = j;
                    buf = new byte[2];
                    buf[0] = j;
                    buf[1] = 1;
                    // Each request is [curve ID, page]. The reply replaces buf, which is why the
                    // reads below go past the two request bytes.
                    if (HDLUDP.AddBufToSndList(ref buf, 0xe600, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (byte i = 0; i < 50; i++)
                        {
                            // When defaults are being read, the reply bytes are ignored and a
                            // linear ramp is stored, although the requests are still sent. Point i
                            // is 255*i/100 in integer math, so i=10 gives 25 and i=49 gives 124.
                            if (isReadDefaultConfig)
                            {
                                setting.CurveData.Add((byte)(255 * i / 100));
                            }
                            else
                            {
                                setting.CurveData.Add(buf[27 + i]);
                            }
                        }
                        // Pause between exchanges. Reads in this class pass 10 and writes pass 20.
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }

                    buf = new byte[2];
                    buf[0] = j;
                    buf[1] = 2;
                    if (HDLUDP.AddBufToSndList(ref buf, 0xe600, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (byte i = 0; i < 51; i++)
                        {
                            if (isReadDefaultConfig)
                            {
                                // The second half of the ramp continues at 50+i, so i=0 gives 127
                                // and i=50 gives 255, ending the 101-point curve at full scale.
                                setting.CurveData.Add((byte)(255 * (50 + i) / 100));
                            }
                            else
                            {
                                setting.CurveData.Add(buf[27 + i]);
                            }
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }

                    // Marked clean because it now matches the device. SaveCustomCurve skips clean
                    // curves unless PageIndex is 0.
                    setting.isSaveCurve = false;
                    myDimmingCurveSetting.Add(setting);
                }
                buf = null;
            }
            return true;
        }
        /// <summary>
        /// Writes each curve back in the same two pages it was read in. The first is a 52-byte
        /// request of ID, page 1 and points 0 to 49; the second is a 53-byte request of ID, page 2
        /// and points 50 to 100. CurveData must hold at least 101 points or Array.Copy throws.
        /// PageIndex 0 writes every curve; other pages write only curves with isSaveCurve set, and
        /// that flag is cleared after both pages succeed.
        /// </summary>
        public bool SaveCustomCurve(byte PageIndex)
        {
            byte[] buf = null;
            if (DMXDeviceTypeList.DMXHasDimmingProfileDeviceTypeList.Contains(DeviceType))
            {
                for (int i = 0; i < myDimmingCurveSetting.Count; i++)
                {
                    DimmingCurveSetting setting = myDimmingCurveSetting[i];
                    if (PageIndex == 0 || setting.isSaveCurve)
                    {
                        buf = new byte[52];
                        buf[0] = setting.ID;
                        buf[1] = 1;
                        Array.Copy(setting.CurveData.ToArray(), 0, buf, 2, 50);
                        if (HDLUDP.AddBufToSndList(ref buf, 0xe602, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        buf = new byte[53];
                        buf[0] = setting.ID;
                        buf[1] = 2;
                        Array.Copy(setting.CurveData.ToArray(), 50, buf, 2, 51);
                        if (HDLUDP.AddBufToSndList(ref buf, 0xe602, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                        setting.isSaveCurve = false;
                    }
                }
                buf = null;
            }
            return true;
        }

        /// <summary>
        /// Reads one load-type byte per dimmer. List position i takes reply byte i, regardless of
        /// LoopID. Types in DMXWith512DeviceType use a different command with HasFix set, and their
        /// data starts at offset 27 instead of 25.
        /// </summary>
        public bool ReadLoadType()
        {
            byte[] buf = null;
            bool HasFix = false;
            int LoadTypeCMDID = 0xF012;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
            {
                HasFix = true;
                LoadTypeCMDID = 0x1104;
            }
            // buf is null going in, so the request carries no payload. The reply then arrives in
            // buf.
            if (HDLUDP.AddBufToSndList(ref buf, LoadTypeCMDID, SubnetID, DeviceID, HasFix, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        myLightDimmerList[i].LoadType = buf[27 + i];
                    }
                }
                else
                {
                    for (int i = 0; i < myLightDimmerList.Count; i++)
                    {
                        myLightDimmerList[i].LoadType = buf[25 + i];
                    }
                }
                isSaveLoadType = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds an intMaxValue-byte payload with the dimmers' load types in list order. Unused
        /// tail bytes stay 0, and a list longer than intMaxValue throws IndexOutOfRangeException.
        /// </summary>
        public bool SaveLoadType()
        {
            byte[] buf = new byte[intMaxValue];
            bool HasFix = false;
            int LoadTypeCMDID = 0xF014;
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
            {
                HasFix = true;
                LoadTypeCMDID = 0x1106;
            }
            for (int i = 0; i < myLightDimmerList.Count; i++)
            {
                buf[i] = myLightDimmerList[i].LoadType;
            }
            if (HDLUDP.AddBufToSndList(ref buf, LoadTypeCMDID, SubnetID, DeviceID, HasFix, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveLoadType = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the network reply at fixed offsets: bytes 25–28 are the IP, 29–32 the router,
        /// 33–38 the MAC as two-digit hex, and byte 41 the DMX channel. Bytes 39–40 (port) and
        /// 42–43 (DMX port) are big-endian pairs, so 0x19,0x36 gives 25*256+54 = 6454. This call
        /// uses the overload without DeviceIP and passes false for the wireless argument.
        /// </summary>
        public bool ReadDMXNetworkInfo()
        {
            byte[] buf = null;

            if (HDLUDP.AddBufToSndList(ref buf, 0xF037, SubnetID, DeviceID, false, true, true, false, this))
            {
                IP = buf[25].ToString() + "." + buf[26].ToString() + "." + buf[27].ToString() + "." + buf[28].ToString();
                RouterIP = buf[29].ToString() + "." + buf[30].ToString() + "." + buf[31].ToString() + "." + buf[32].ToString();
                IPMac = buf[33].ToString("X2") + "." + buf[34].ToString("X2") + "." + buf[35].ToString("X2") + "." + buf[36].ToString("X2") + "." + buf[37].ToString("X2") + "." + buf[38].ToString("X2");
                Port = buf[39] * 256 + buf[40];
                DMXChannel = buf[41];
                DMXPort = buf[42] * 256 + buf[43];
                // The subnet mask is parsed only from longer replies. Shorter ones leave the
                // previous SubnetMaskIP in place.
                if (buf.Length > 46)
                {
                    SubnetMaskIP = buf[44].ToString() + "." + buf[45].ToString() + "." + buf[46].ToString() + "." + buf[47].ToString();
                }
                isSaveNetworkInfo = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Packs a 23-byte payload: 0–3 IP, 4–7 router, 8–13 MAC, 14–15 two fixed values, 16 DMX
        /// channel, 17–18 DMX port high/low, 19–22 subnet mask. Port itself is not written. Each
        /// address string must split on dots into enough parts, decimal 0–255 for IP, router and
        /// mask and hex for the MAC, or Parse/ToByte throws.
        /// </summary>
        public bool SaveDMXNetworkInfo()
        {
            byte[] buf = new byte[23];
            for (int i = 0; i < 4; i++)
            {
                buf[i] = byte.Parse(IP.Split('.')[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                buf[i + 4] = byte.Parse(RouterIP.Split('.')[i]);
            }
            for (int i = 8; i < 14; i++)
            {
                buf[i] = Convert.ToByte(IPMac.Split('.')[i - 8], 16);
            }
            buf[14] = 23;
            buf[15] = 112;
            buf[16] = DMXChannel;
            // DMXPort 6454 becomes 25 and 54, the inverse of the read. A value above 65535 makes
            // Convert.ToByte throw OverflowException.
            buf[17] = Convert.ToByte(DMXPort / 256);
            buf[18] = Convert.ToByte(DMXPort % 256);
            for (int i = 0; i < 4; i++)
            {
                buf[i + 19] = byte.Parse(SubnetMaskIP.Split('.')[i]);
            }
            if (HDLUDP.AddBufToSndList(ref buf, 0xF039, SubnetID, DeviceID, false, true, true, false, this))
            {
                isSaveNetworkInfo = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ensures a dimmer exists for every LoopID from 1 to intMaxValue, appending any missing
        /// ones, and then reads each channel's remark through ReadChannelRemark. Existing dimmers
        /// keep their positions, so new ones land at the end of the list. Progress is
        /// i*10/intMaxValue, so channel 6 of 12 reports 5.
        /// </summary>
        public bool ReadDimmerChannelRemark()
        {
            for (int i = 1; i <= intMaxValue; i++)
            {
                LightDimmer GetionDimmer = null;
                if (myLightDimmerList.Count > 0 && myLightDimmerList.Where(p => p.LoopID == i).Count() > 0)
                {
                    GetionDimmer = myLightDimmerList.Where(p => p.LoopID == i).FirstOrDefault() as LightDimmer;
                }
                else
                {
                    GetionDimmer = new LightDimmer(DeviceGuid);
                    GetionDimmer.LoopID = i;
                    myLightDimmerList.Add(GetionDimmer);
                }
                if (!ReadChannelRemark(GetionDimmer))
                {
                    return false;
                }
                OnProcess(i * 10 / intMaxValue);
            }
            return true;
        }
        /// <summary>
        /// Reads the channel sections in a fixed order and stops at the first failure. Remarks come
        /// first because they create the dimmers that ReadLoadType fills by position and the zone
        /// read fills by LoopID.
        /// </summary>
        public bool ReadChannelInfo()
        {
            if (!ReadDimmerChannelRemark()) return false;
            OnProcess(10);
            if (!ReadMinimum())
            {
                return false;
            }
            OnProcess(11);
            if (!ReadMaxLimit())
            {
                return false;
            }
            OnProcess(12);
            if (!ReadMaxLevel())
            {
                return false;
            }
            OnProcess(13);
            if (!ReadPath())
            {
                return false;
            }
            OnProcess(14);
            if (!ReadDMXAttribute())
            {
                return false;
            }
            if (!ReadLoadType())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refills DMXPath. Types in either 512 list return 1024 bytes from offset 27 in one
        /// request. Other types are read in eight pages: each request [1, page] yields 64 bytes
        /// from offset 26, 512 in total. A failure partway returns false with the table partly
        /// filled.
        /// </summary>
        public bool ReadPath()
        {
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
            {
                DMXPath.Clear();
                byte[] buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 0x1114, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    for (int i = 0; i < 1024; i++)
                        DMXPath.Add(buf[27 + i]);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                DMXPath.Clear();
                for (int i = 0; i < 8; i++)
                {
                    byte[] buf = new byte[2];
                    buf[0] = 1;
                    buf[1] = Convert.ToByte(i);
                    if (HDLUDP.AddBufToSndList(ref buf, 0xF059, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (int j = 0; j < 64; j++)
                        {
                            DMXPath.Add(buf[26 + j]);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Writes DMXPath when PageIndex is 0 or isSaveDMXPath is set. Types in either 512 list
        /// send the whole table in one request. Other types send eight 65-byte pages of [page, 64
        /// bytes], so DMXPath needs at least 512 entries there or Array.Copy throws.
        /// </summary>
        public bool SavePath(byte PageIndex)
        {
            if (PageIndex == 0 || isSaveDMXPath)
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                {
                    byte[] buf = new byte[DMXPath.Count];
                    DMXPath.CopyTo(buf, 0);
                    if (!HDLUDP.AddBufToSndList(ref buf, 0x1116, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        return false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    for (byte j = 0; j < 8; j++)
                    {
                        byte[] buf = new byte[65];
                        buf[0] = j;
                        Array.Copy(DMXPath.ToArray(), j * 64, buf, 1, 64);
                        if (!HDLUDP.AddBufToSndList(ref buf, 0xF05B, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            return false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Refills ChangeAttridu. Types in either 512 list get 512 bytes from offset 27. Among
        /// other types, only those in the 99-serial list and not in old48DMXDeviceTypeLists get
        /// intMaxValue bytes from offset 25. Every other type ends with an empty list and true.
        /// </summary>
        public bool ReadDMXAttribute()
        {
            ChangeAttridu.Clear();
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
            {

                byte[] buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 0x1110, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    for (int i = 0; i < 512; i++)
                    {
                        ChangeAttridu.Add(buf[27 + i]);
                    }
                    isSaveChangeAttridu = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (DMXDeviceTypeList.DMXHas99SerialDeviceTypeLists.Contains(DeviceType))
                {
                    if (!(DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType) || DMXDeviceTypeList.old48DMXDeviceTypeLists.Contains(DeviceType)))
                    {
                        byte[] buf = null;
                        if (HDLUDP.AddBufToSndList(ref buf, 0x1802, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            for (int i = 0; i < intMaxValue; i++)
                            {
                                ChangeAttridu.Add(buf[25 + i]);
                            }
                            isSaveChangeAttridu = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Sends ChangeAttridu exactly as it stands, using the same type split as ReadDMXAttribute.
        /// It runs on every save for matching types, whatever PageIndex or isSaveChangeAttridu
        /// hold, and clears the flag on success.
        /// </summary>
        public bool SaveDMXAttribute(byte PageIndex)
        {
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
            {
                byte[] buf = new byte[ChangeAttridu.Count];
                ChangeAttridu.CopyTo(buf, 0);
                if (HDLUDP.AddBufToSndList(ref buf, 0x1112, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveChangeAttridu = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (DMXDeviceTypeList.DMXHas99SerialDeviceTypeLists.Contains(DeviceType))
                {
                    if (!(DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType) || DMXDeviceTypeList.old48DMXDeviceTypeLists.Contains(DeviceType)))
                    {
                        byte[] buf = new byte[ChangeAttridu.Count];
                        ChangeAttridu.CopyTo(buf, 0);
                        if (HDLUDP.AddBufToSndList(ref buf, 0x1804, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            isSaveChangeAttridu = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Runs a full read with isReadDefaultConfig set, so parsers that check it, such as
        /// ReadCustomCurve, store defaults instead of reply bytes. Exceptions are written to Debug
        /// and swallowed, so the flag is reset either way. The read's true/false result is
        /// discarded.
        /// </summary>
        public void ReadDMXDefaulConfig()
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
        /// Reads the sections PageIndex selects. 0 reads everything; 1 reads network, channels,
        /// curves and zones; 2 reads logic lights; 3 reads zones and scenes; 4 reads zones and
        /// sequences. Common basic config is read first and base.ReadDeviceConfig last. Any failed
        /// exchange returns false immediately, and later sections stay unread.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
             if (!ReadDeviceBasciCommonConfig(PageIndex))
            {
                return false;
            }
            byte[] buf = null;

            if ((PageIndex == 0 || PageIndex == 1))
            {
                if (!ReadDMXNetworkInfo())
                {
                    return false;
                }
                if (!ReadChannelInfo())
                {
                    return false;
                }
                if (!ReadCustomCurve())
                {
                    return false;
                }
            }
            OnProcess(20);

            // Zones are refreshed for every page that uses TotalArea, because the scene and
            // sequence loops below run over areas 1..TotalArea.
            if (PageIndex == 0 || PageIndex == 1 || PageIndex == 3 || PageIndex == 4)
            {
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                {
                    if (HDLUDP.AddBufToSndList(ref buf, 0x1100, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // TotalArea comes from byte 31 here and from byte 29 for other types, with
                        // zone bytes one per channel after it. 0xff is treated as zero areas.
                        TotalArea = buf[31];
                        if (TotalArea == 0xff)
                            TotalArea = 0;
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            LightBasic l = myLightDimmerList.Where(p => p.LoopID == i + 1).FirstOrDefault();
                            // Only dimmers still in zone 0 are assigned, and only to values no
                            // greater than 48 or TotalArea. With TotalArea 3, a reply byte of 5
                            // leaves the dimmer unassigned, and a dimmer already in zone 2 keeps
                            // that zone.
                            if (l != null && l.ZoneID == 0)
                            {
                                if (buf[32 + i] <= 48 && buf[32 + i] <= TotalArea)
                                    l.ZoneID = buf[32 + i];
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    if (HDLUDP.AddBufToSndList(ref buf, 0x0004, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        TotalArea = buf[29];
                        if (TotalArea == 0xff)
                            TotalArea = 0;
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            LightBasic l = myLightDimmerList.Where(p => p.LoopID == i + 1).FirstOrDefault();
                            if (l != null && l.ZoneID == 0)
                            {
                                if (buf[30 + i] <= 48 && buf[30 + i] <= TotalArea)
                                    l.ZoneID = buf[30 + i];
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                CommonFunction.TimeBetwnNext(10, this);
            }
            if (PageIndex == 0 || PageIndex == 2)
            {
                if (DMXDeviceTypeList.HDLDMXDeviceTypeWithLogicChannel.Contains(DeviceType))
                {
                    // The reply carries 48 bytes from offset 27, one per physical position, each
                    // holding the logic LoopID that position belongs to. Zero entries are skipped
                    // below.
                    if (HDLUDP.AddBufToSndList(ref buf, 0x3017, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        byte[] LogicalChannelID = new byte[48];
                        for (int i = 0; i < LogicalChannelID.Length; i++)
                        {
                            LogicalChannelID[i] = buf[27 + i];
                        }
                        for (byte i = 0; i < LogicalChannelID.Length; i = (byte)(i + 1))
                        {
                            // A logic light is created at the first position of each LoopID not
                            // yet present. Its LogicType is 1 plus the number of the next four
                            // positions that hold the same ID. For [3,3,3,0,...] at position 0
                            // this makes LogicLight(3) with start address 1 and LoopID 3; later
                            // positions holding 3 are then skipped because that light exists.
                            if (LogicalChannelID[i] != 0 && LogicalChannelID[i] <= 48
                                && (!myLogicLight.Select(P => P.LoopID).ToList().Contains(LogicalChannelID[i])))
                            {
                                byte j = 1;
                                if (i + 1 < LogicalChannelID.Length && LogicalChannelID[i + 1] == LogicalChannelID[i])
                                {
                                    j++;
                                }
                                if (i + 2 < LogicalChannelID.Length && LogicalChannelID[i + 2] == LogicalChannelID[i])
                                {
                                    j++;
                                }
                                if (i + 3 < LogicalChannelID.Length && LogicalChannelID[i + 3] == LogicalChannelID[i])
                                {
                                    j++;
                                }
                                if (i + 4 < LogicalChannelID.Length && LogicalChannelID[i + 4] == LogicalChannelID[i])
                                {
                                    j++;
                                }
                                LogicLight l = new LogicLight(j);
                                l.DeviceGuid = DeviceGuid;
                                l.StarPhysicalAddress = Convert.ToByte(i + 1);
                                l.LoopID = LogicalChannelID[i];
                                myLogicLight.Add(l);
                            }
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                    {
                        return false;
                    }
                    OnProcess(21);
                    // Names are fetched per logic light as 20 bytes from offset 27. The LoopID is
                    // also passed as an extra argument to AddBufToSndList.
                    for (int i = 0; i < myLogicLight.Count; i++)
                    {
                        buf = new byte[1];
                        buf[0] = (byte)myLogicLight[i].LoopID;
                        if (HDLUDP.AddBufToSndList(ref buf, 0x301B, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0]))
                        {
                            byte[] Name = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                Name[j] = buf[27 + j];
                            }
                            myLogicLight[i].Name = CommonFunction.Byte2String(Name);
                        }
                        else
                        {
                            return false;
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    OnProcess(22);
                    // Each logic light's library is rebuilt with entries 1 to 4. The entry ID is
                    // at offset 26 and the five parameters at offsets 28 to 32.
                    foreach (var v in myLogicLight)
                    {
                        v.myLogicLightLibrary.Clear();
                        for (byte i = 1; i <= 4; i++)
                        {
                            buf = new byte[2];
                            buf[0] = (byte)v.LoopID;
                            buf[1] = i;
                            if (HDLUDP.AddBufToSndList(ref buf, 0x3047, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                            {
                                LogicLightLibrary l = new LogicLightLibrary();
                                l.ID = Convert.ToByte(buf[26]);
                                l.Param1 = Convert.ToByte(buf[28]);
                                l.Param2 = Convert.ToByte(buf[29]);
                                l.Param3 = Convert.ToByte(buf[30]);
                                l.Param4 = Convert.ToByte(buf[31]);
                                l.Param5 = Convert.ToByte(buf[32]);
                                v.myLogicLightLibrary.Add(l);
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                    }
                    OnProcess(23);
                }
            }

            OnProcess(30);
            // For each area and each scene 0..MaxSceneCount inclusive, reuses or creates a
            // LightSceneClass keyed by (ZoneID, LoopID), then reads its name, run time and
            // per-channel brightness.
            if ((PageIndex == 0 || PageIndex == 3))
            {
                for (byte areai = 1; areai <= TotalArea; areai++)
                {
                    for (byte bytI = 0; bytI <= MaxSceneCount; bytI++)
                    {
                        LightSceneClass s = new LightSceneClass(DeviceGuid);
                        if (myLightSceneClass.Where(p => p.ZoneID == areai && p.LoopID == bytI).Count() > 0)
                            s = myLightSceneClass.Where(p => p.ZoneID == areai && p.LoopID == bytI).FirstOrDefault();
                        else
                        {
                            s.LoopID = bytI;
                            s.ZoneID = areai;
                            myLightSceneClass.Add(s);
                        }
                        // The scene takes its RoomGuid from the first dimmer in the same zone
                        // whose strRegion differs from language entry 155's display text. If no
                        // dimmer matches, RoomGuid is left unchanged.
                        LightBasic LL = myLightDimmerList.Where(p => p.ZoneID == areai && p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay).FirstOrDefault();
                        if (LL != null)
                            s.RoomGuid = LL.RoomGuid;
                        // Types in either 512 list address a scene with three bytes: the area plus
                        // the scene number split high/low. bytI is a byte, so the high part is
                        // always 0. The extra key byte moves the name to offset 28 instead of 27.
                        if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                        {
                            buf = new byte[3];
                            buf[0] = areai;
                            buf[1] = Convert.ToByte(bytI / 256);
                            buf[2] = Convert.ToByte(bytI % 256);
                            if (HDLUDP.AddBufToSndList(ref buf, 0xF024, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1], buf[2]))
                            {
                                byte[] Name = new byte[20];
                                for (int i = 0; i < 20; i++)
                                {
                                    Name[i] = buf[28 + i];
                                }
                                s.isSaveName = false;
                                s.Name = CommonFunction.Byte2String(Name);
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            buf = new byte[2];
                            buf[0] = areai;
                            buf[1] = bytI;
                            if (HDLUDP.AddBufToSndList(ref buf, 0xF024, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                            {
                                byte[] Name = new byte[20];
                                for (int i = 0; i < 20; i++)
                                {
                                    Name[i] = buf[27 + i];
                                }
                                s.isSaveName = false;
                                s.Name = CommonFunction.Byte2String(Name);
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                        {
                            buf = new byte[3];
                            buf[0] = areai;
                            buf[1] = Convert.ToByte(bytI / 256);
                            buf[2] = Convert.ToByte(bytI % 256);
                            // Run time is a big-endian pair at 28–29, so 0x01,0x2C gives 300.
                            if (HDLUDP.AddBufToSndList(ref buf, 0x10FE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1], buf[2]))
                            {
                                s.SceneRunTime = buf[28] * 256 + buf[29];
                                s.isSaveSceneRunningTime = false;
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);

                            buf = new byte[3];
                            buf[0] = areai;
                            buf[1] = Convert.ToByte(bytI / 256);
                            buf[2] = Convert.ToByte(bytI % 256);
                            // For types in either 512 list, brightness comes in a separate
                            // request: intMaxValue bytes from offset 32, one per channel position.
                            if (HDLUDP.AddBufToSndList(ref buf, 0x1118, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                s.SceneBrightnessList.Clear();
                                for (int i = 0; i < intMaxValue; i++)
                                {
                                    s.SceneBrightnessList.Add(buf[32 + i]);
                                }
                                s.isSaveSceneLightBrightness = false;
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            buf = new byte[2];
                            buf[0] = areai;
                            buf[1] = bytI;

                            // Other types get run time and brightness from one reply. Run time is
                            // at 27–28 and brightness starts at 29, with values above 100 clamped,
                            // so 150 is stored as 100.
                            if (HDLUDP.AddBufToSndList(ref buf, 0x00, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                s.SceneRunTime = buf[27] * 256 + buf[28];
                                s.isSaveSceneRunningTime = false;
                                s.SceneBrightnessList.Clear();
                                for (int i = 0; i < intMaxValue; i++)
                                {
                                    if (buf[29 + i] > 100)
                                        buf[29 + i] = 100;
                                    s.SceneBrightnessList.Add(buf[29 + i]);
                                }
                                s.isSaveSceneLightBrightness = false;
                            }
                            else
                            {
                                return false;
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                    }
                    // Progress runs from 30 to 40 by area, so TotalArea 4 at area 2 reports 35.
                    // When TotalArea is 0 the loop body never runs, so this division is not
                    // reached.
                    OnProcess(30 + areai * 10 / TotalArea);
                }
                buf = null;
                // Power-on restore flags: one byte per area, starting at offset 25.
                if (HDLUDP.AddBufToSndList(ref buf, 0xF051, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    PowerOnRestoreFlag.Clear();
                    for (int i = 0; i < TotalArea; i++)
                    {
                        PowerOnRestoreFlag.Add(buf[25 + i]);
                    }
                    isSavePowerOnRestoreFlag = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }
                buf = null;
                if (HDLUDP.AddBufToSndList(ref buf, 0xF055, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CustomRestoreScene.Clear();
                    // Byte 16 of the reply selects where the per-area values start: 27 when it is
                    // 0xff, 25 otherwise. DMXWith512DeviceType types store two bytes per area, so
                    // 0x00,0x05 gives scene 5.
                    if (buf[16] == 0xff)
                    {
                        if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                        {
                            for (int i = 0; i < TotalArea; i++)
                            {
                                CustomRestoreScene.Add(buf[27 + 2 * i] * 256 + buf[28 + 2 * i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < TotalArea; i++)
                            {
                                CustomRestoreScene.Add(buf[27 + i]);
                            }
                        }
                    }
                    else
                    {
                        if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                        {
                            for (int i = 0; i < TotalArea; i++)
                            {
                                CustomRestoreScene.Add(buf[25 + 2 * i] * 256 + buf[26 + 2 * i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < TotalArea; i++)
                            {
                                CustomRestoreScene.Add(buf[25 + i]);
                            }
                        }
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                    isSaveCustomRestoreScene = false;
                }
                else
                {
                    return false;
                }
            }
            OnProcess(40);
            if ((PageIndex == 0 || PageIndex == 4))
            {
                // Sequences are rebuilt from scratch. The list is cleared, and each area gets
                // SequenceStepCount entries, which defaults to 2 for types outside the 99-serial
                // list.
                myLightSequenceClass.Clear();
                for (byte areai = 1; areai <= TotalArea; areai++)
                {
                    byte SequenceStepCount = 2;
                    string str = "";
                    if (DMXDeviceTypeList.DMXHas99SerialDeviceTypeLists.Contains(DeviceType))
                    {

                        // For 99-serial types the device reports, per area, the sequence count at
                        // byte 26 and a bitmask from offset 27 that marks which sequences are in
                        // use.
                        buf = new byte[] { areai };
                        if (HDLUDP.AddBufToSndList(ref buf, 0xF067, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                        {
                            str = "";
                            SequenceStepCount = buf[26];
                            int intSS = SequenceStepCount;
                            // byteCount rounds up, so 10 sequences need 2 bytes. Each byte becomes
                            // 8 binary digits, reversed so the lowest bit comes first: 0x05
                            // becomes 10100000, which marks sequences 1 and 3.
                            int byteCount = intSS / 8;
                            if (intSS % 8 != 0)
                                byteCount++;
                            byte[] BB = new byte[byteCount];
                            Array.Copy(buf, 27, BB, 0, byteCount);
                            for (int i = 0; i < byteCount; i++)
                            {
                                string stri = CommonFunction.AddLeftZero(Convert.ToString(BB[i], 2), 8);
                                for (int j = 7; j >= 0; j--)
                                {
                                    string strj = stri.Substring(j, 1);
                                    str = str + strj;
                                }
                            }
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else
                        {
                            return false;
                        }

                    }
                    for (byte i = 0; i < SequenceStepCount; i++)
                    {
                        LightSequenceClass l = new LightSequenceClass(DeviceGuid);
                        // Find-or-create by (area, LoopID i+1) keeps one entry per sequence.
                        if (myLightSequenceClass.Where(p => p.ZoneID == areai && p.LoopID == (i + 1)).Count() > 0)
                            l = myLightSequenceClass.Where(p => p.ZoneID == areai && p.LoopID == (i + 1)).FirstOrDefault();
                        else
                        {
                            // New sequences start in mode 4, the same value that replaces a
                            // reported 0xff below.
                            l.SequenMode = 4;
                            l.ZoneID = areai;
                            l.LoopID = (i + 1);
                            myLightSequenceClass.Add(l);
                        }
                        // A sequence marked 0 in the mask stays in the list with its defaults but
                        // is not read. An empty mask string, as for non-99-serial types, means
                        // every sequence is read.
                        if (str != "" && str.Length > i && str.Substring(i, 1) == "0")
                            continue;
                        LightBasic LL = myLightDimmerList.Where(p => p.ZoneID == areai && p.strRegion != ControlCommonCscont.myLanguageList[155].CurrentDisplay).FirstOrDefault();
                        if (LL != null)
                            l.RoomGuid = LL.RoomGuid;
                        buf = new byte[2];
                        buf[0] = areai;
                        buf[1] = Convert.ToByte(i + 1);
                        if (HDLUDP.AddBufToSndList(ref buf, 0xF028, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, areai, Convert.ToByte(i + 1)))
                        {
                            byte[] name = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                name[j] = buf[27 + j];
                            }
                            l.Name = CommonFunction.Byte2String(name);
                            l.isSaveName = false;
                        }
                        else
                        {
                            return false;
                        }
                        CommonFunction.TimeBetwnNext(10, this);

                        buf = new byte[2];
                        buf[0] = areai;
                        buf[1] = Convert.ToByte(i + 1);
                        if (HDLUDP.AddBufToSndList(ref buf, 0x0012, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, areai, Convert.ToByte(i + 1)))
                        {
                            // Mode, step count and run count come from bytes 27–29. A step count
                            // above 99, or 0xff, becomes 0, which also means no steps are fetched
                            // below.
                            l.SequenMode = buf[27];
                            l.TotalStepCount = buf[28];
                            l.RunTimes = buf[29];
                            l.isSaveSequenConfig = false;
                            byte SS = 99;
                            if (l.TotalStepCount > SS || l.TotalStepCount == 0xff)
                                l.TotalStepCount = 0;
                            if (l.SequenMode == 0xff)
                                l.SequenMode = 4;
                            CommonFunction.TimeBetwnNext(10, this);
                            l.mySequenStepSetting.Clear();
                            // Steps 1..TotalStepCount are fetched one per request, each keyed by
                            // area, sequence and step number.
                            for (byte j = 1; j <= l.TotalStepCount; j++)
                            {
                                buf = new byte[3];
                                buf[0] = areai;
                                buf[1] = Convert.ToByte(i + 1);
                                buf[2] = j;
                                if (HDLUDP.AddBufToSndList(ref buf, 0x0014, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1], buf[2]))
                                {
                                    LightSequenceClass.SequenStepSetting SSS = new LightSequenceClass.SequenStepSetting();
                                    SSS.SequenStepID = j;
                                    // Types in either 512 list reply with the step's scene as a
                                    // big-endian pair at 28–29 and its run time at 30–31. Others
                                    // use one scene byte at 28 and run time at 29–30. A scene
                                    // above MaxSceneCount is stored as 0.
                                    if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                                    {
                                        int T = buf[28] * 256 + buf[29];
                                        if (T > MaxSceneCount)
                                            T = 0;
                                        SSS.SequenStepID = j;
                                        SSS.intRunTime = buf[30] * 256 + buf[31];
                                        SSS.StepSenceID = T;
                                    }
                                    else
                                    {
                                        byte S = buf[28];
                                        if (S > MaxSceneCount)
                                            S = 0;
                                        SSS.StepSenceID = S;
                                        SSS.intRunTime = buf[29] * 256 + buf[30];
                                    }
                                    l.mySequenStepSetting.Add(SSS);
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // Progress runs from 40 to 50 by area, computed the same way as for scenes.
                    OnProcess(40 + areai * 10 / TotalArea);
                }

            }
            // The base class reads its remaining sections last, after all the DMX-specific data.
            if (!base.ReadDeviceConfig(PageIndex))
            {
                return false;
            }
            OnProcess(100);
            buf = null;
            return true;
        }

        /// <summary>
        /// Writes sections in a fixed order: base config, network, channel names, limits, path,
        /// attributes, load types, curves, logic lights, zones, scenes, restore settings and
        /// sequences. Most sections go out when PageIndex is 0 or their dirty flag is set. Path,
        /// attributes and curves decide inside their helpers, and the zone map is always sent. Any
        /// failure returns false at once, leaving later sections unsent.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] buf = null;
            if (!base.SaveDeviceConfig(PageIndex))
            {
                return false;
            }

            OnProcess(1);
            if (PageIndex == 0 || isSaveNetworkInfo)
                if (!SaveDMXNetworkInfo())
                    return false;

            OnProcess(2);

            // Remarks are sent per dimmer when PageIndex is 0 or the dimmer's isSaveName is set.
            // Progress runs from 2 to 12 by LoopID over intMaxValue.
            foreach (LightBasic lba in myLightDimmerList)
            {
                if (PageIndex == 0 || lba.isSaveName)
                {
                    buf = new byte[21];
                    if (!SaveChannelReamrk(lba))
                        return false;
                }
                OnProcess(2 + 10 * lba.LoopID / intMaxValue);
            }
            OnProcess(12);
            if (PageIndex == 0 || isSaveMinimum)
            {
                if (!SaveMinimum())
                {
                    return false;
                }
            }

            OnProcess(13);
            if (PageIndex == 0 || isSaveMaxLimit)
            {
                if (!SaveMaxLimit())
                {
                    return false;
                }
            }
            OnProcess(14);
            if (PageIndex == 0 || isSaveMaxLevel)
            {
                if (!SaveMaxLevel())
                {
                    return false;
                }
            }
            OnProcess(15);
            if (!SavePath(PageIndex))
                return false;
            OnProcess(16);
            if (!SaveDMXAttribute(PageIndex))
                return false;
            OnProcess(17);
            if (PageIndex == 0 || isSaveLoadType)
            {
                if (!SaveLoadType())
                {
                    return false;
                }
            }
            OnProcess(18);
            if (!SaveCustomCurve(PageIndex))
                return false;
            // Logic lights are written only for types in HDLDMXDeviceTypeWithLogicChannel: first
            // the physical map, then the names, then the library entries.
            if (PageIndex == 0 || isSaveLogicLight)
            {
                if (DMXDeviceTypeList.HDLDMXDeviceTypeWithLogicChannel.Contains(DeviceType))
                {
                    // The map payload is 50 bytes: 48, the logic-light count, then each light's
                    // 1-based list index repeated LogicType times, packed in list order. Lights
                    // with LogicType 3 and 2 fill bytes 2–4 with 1 and bytes 5–6 with 2. If the
                    // LogicType values add up to more than 48, this throws
                    // IndexOutOfRangeException.
                    buf = new byte[50];
                    buf[0] = 48;
                    buf[1] = Convert.ToByte(myLogicLight.Count);
                    int k = 0;
                    for (byte i = 0; i < myLogicLight.Count; i++)
                    {
                        for (int j = 0; j < myLogicLight[i].LogicType; j++)
                        {
                            buf[2 + k + j] = Convert.ToByte(i + 1);
                        }
                        k += myLogicLight[i].LogicType;
                    }
                    if (HDLUDP.AddBufToSndList(ref buf, 0x3019, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {

                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                    {
                        return false;
                    }
                    OnProcess(21);
                    for (int i = 0; i < myLogicLight.Count; i++)
                    {
                        // The name request is the LoopID, a zero byte, then up to 20 name bytes.
                        // Longer encodings are cut to 20, and shorter ones leave zero padding.
                        buf = new byte[22];
                        buf[0] = Convert.ToByte(myLogicLight[i].LoopID);
                        buf[1] = 0;
                        byte[] b = CommonFunction.StringToByte(myLogicLight[i].Name);
                        if (!(b.Length > 20))
                            b.CopyTo(buf, 2);
                        else
                            Array.Copy(b, 0, buf, 2, 20);
                        if (HDLUDP.AddBufToSndList(ref buf, 0x301D, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {

                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }

                    }
                    OnProcess(22);
                    foreach (var v in myLogicLight)
                    {

                        for (byte i = 0; i < v.myLogicLightLibrary.Count; i++)
                        {
                            // Each library entry is written with the light's LogicType between the
                            // entry ID and its five parameters.
                            buf = new byte[8];
                            buf[0] = (byte)v.LoopID;
                            buf[1] = v.myLogicLightLibrary[i].ID;
                            buf[2] = v.LogicType;
                            buf[3] = v.myLogicLightLibrary[i].Param1;
                            buf[4] = v.myLogicLightLibrary[i].Param2;
                            buf[5] = v.myLogicLightLibrary[i].Param3;
                            buf[6] = v.myLogicLightLibrary[i].Param4;
                            buf[7] = v.myLogicLightLibrary[i].Param5;
                            if (HDLUDP.AddBufToSndList(ref buf, 0x3049, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                            {

                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    OnProcess(23);
                }
            }
            OnProcess(30);

            // Only DMXWith512DeviceType types use this form: TotalArea (sent as 1 when it is 0),
            // then each dimmer's ZoneID in list order. All other types, including
            // DMXWith512NormalDeviceType, prefix SubnetID and DeviceID and send TotalArea
            // unchanged. Both forms need no more dimmers than intMaxValue.
            if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
            {
                buf = new byte[intMaxValue + 1];
                buf[0] = TotalArea;
                if (buf[0] == 0)
                    buf[0] = 1;
                for (int i = 1; i <= myLightDimmerList.Count; i++)
                {
                    buf[i] = myLightDimmerList[i - 1].ZoneID;
                }
                if (HDLUDP.AddBufToSndList(ref buf, 0x1102, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                buf = new byte[intMaxValue + 3];
                buf[0] = SubnetID;
                buf[1] = DeviceID;
                buf[2] = TotalArea;
                for (int i = 0; i < myLightDimmerList.Count; i++)
                {
                    buf[3 + i] = myLightDimmerList[i].ZoneID;
                }
                if (HDLUDP.AddBufToSndList(ref buf, 0x0006, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }

            #region 保存区域和场景的配置
            // Scenes in zones above TotalArea are skipped, so entries left over from a larger zone
            // count are not sent.
            for (int i = 0; i < myLightSceneClass.Count; i++)
            {
                LightSceneClass s = myLightSceneClass[i];
                if (s.ZoneID > TotalArea)
                    continue;
                if (PageIndex == 0 || s.isSaveName)
                {
                    // The name key mirrors the read. Types in either 512 list send the area plus
                    // the scene number high/low; others send the area plus one scene byte. Up to
                    // 20 name bytes follow.
                    if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                    {
                        buf = new byte[23];
                        buf[0] = s.ZoneID;
                        buf[1] = Convert.ToByte(s.LoopID / 256);
                        buf[2] = Convert.ToByte(s.LoopID % 256);
                        byte[] name = CommonFunction.StringToByte(s.Name);
                        if (!(name.Length > 20))
                            name.CopyTo(buf, 3);
                        else
                            Array.Copy(name, 0, buf, 3, 20);
                        if (HDLUDP.AddBufToSndList(ref buf, 0xF026, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1], buf[2]))
                        {
                            s.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        buf = new byte[22];
                        buf[0] = s.ZoneID;
                        buf[1] = Convert.ToByte(s.LoopID);
                        byte[] name = CommonFunction.StringToByte(s.Name);
                        if (!(name.Length > 20))
                            name.CopyTo(buf, 2);
                        else
                            Array.Copy(name, 0, buf, 2, 20);
                        if (HDLUDP.AddBufToSndList(ref buf, 0xF026, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, buf[0], buf[1]))
                        {
                            s.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                //SceneRunningTime (all)
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                {
                    // Run time and brightness are sent together whenever either flag is set. Only
                    // the brightness of dimmers in the scene's zone is packed, in list order. With
                    // dimmer zones [1,2,1], a zone-1 scene sends entries 0 and 2 at payload bytes
                    // 5 and 6, so SceneBrightnessList needs an entry at each matching dimmer's
                    // position.
                    if (PageIndex == 0 || s.isSaveSceneRunningTime || s.isSaveSceneLightBrightness)
                    {
                        buf = new byte[5 + intMaxValue];
                        buf[0] = s.ZoneID;
                        buf[1] = Convert.ToByte(s.LoopID / 256);
                        buf[2] = Convert.ToByte(s.LoopID % 256);
                        // byte.Parse on the quotient throws OverflowException when SceneRunTime is
                        // 65536 or more.
                        buf[3] = byte.Parse((s.SceneRunTime / 256).ToString());
                        buf[4] = byte.Parse((s.SceneRunTime % 256).ToString());
                        int i1 = 0;
                        List<byte> lA = myLightDimmerList.Select(p => p.ZoneID).ToList();
                        for (int j = 0; j < lA.Count; j++)
                        {
                            if (lA[j] == s.ZoneID)
                            {
                                buf[5 + i1] = s.SceneBrightnessList[j];
                                i1++;
                            }
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, 0x111A, SubnetID, DeviceID, true, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            s.isSaveSceneLightBrightness = false;
                            s.isSaveSceneRunningTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if (PageIndex == 0 || s.isSaveSceneRunningTime || s.isSaveSceneLightBrightness)
                    {
                        // Other types use a single scene byte, so run time sits at bytes 2–3 and
                        // brightness starts at byte 4.
                        buf = new byte[4 + intMaxValue];
                        buf[0] = s.ZoneID;
                        buf[1] = Convert.ToByte(s.LoopID);
                        buf[2] = byte.Parse((s.SceneRunTime / 256).ToString());
                        buf[3] = byte.Parse((s.SceneRunTime % 256).ToString());
                        int i1 = 0;
                        List<byte> lA = myLightDimmerList.Select(p => p.ZoneID).ToList();
                        for (int j = 0; j < lA.Count; j++)
                        {
                            if (lA[j] == s.ZoneID)
                            {
                                buf[4 + i1] = s.SceneBrightnessList[j];
                                i1++;
                            }
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, 0x0008, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            s.isSaveSceneLightBrightness = false;
                            s.isSaveSceneRunningTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Progress runs from 30 to 40 by position in myLightSceneClass.
                OnProcess(30 + i * 10 / myLightSceneClass.Count);
            }
            if (PageIndex == 0 || isSavePowerOnRestoreFlag)
            {
                // One flag per area. Areas beyond PowerOnRestoreFlag's length are sent as 0.
                buf = new byte[(int)TotalArea];
                for (int i = 0; i < TotalArea; i++)
                {
                    if (PowerOnRestoreFlag.Count > i)
                        buf[i] = PowerOnRestoreFlag[i];
                }
                if (HDLUDP.AddBufToSndList(ref buf, 0xF053, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSavePowerOnRestoreFlag = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }
            if (PageIndex == 0 || isSaveCustomRestoreScene)
            {
                Boolean HasFix = false;
                if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType))
                {
                    // DMXWith512DeviceType types send each restore scene as two bytes, so scene
                    // 300 becomes 1 and 44. Other types send one byte per area, and areas beyond
                    // the list's length stay 0.
                    buf = new byte[TotalArea * 2];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (CustomRestoreScene.Count > i)
                        {
                            buf[2 * i] = Convert.ToByte(CustomRestoreScene[i] / 256);
                            buf[2 * i + 1] = Convert.ToByte(CustomRestoreScene[i] % 256);
                        }
                    }
                }
                else
                {
                    buf = new byte[TotalArea];
                    for (int i = 0; i < TotalArea; i++)
                    {
                        if (CustomRestoreScene.Count > i)
                            buf[i] = (byte)CustomRestoreScene[i];
                    }
                }
                // Payloads longer than 67 bytes are sent with HasFix set. For example, 34 areas at
                // two bytes each give 68.
                if (buf.Length > 67)
                    HasFix = true;
                if (HDLUDP.AddBufToSndList(ref buf, 0xF057, SubnetID, DeviceID, HasFix, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                    isSaveCustomRestoreScene = false;
                }
                else
                {
                    return false;
                }
            }
            #endregion

            OnProcess(40);
            // For 99-serial types the device's current sequence count for each area is read first.
            // If the highest LoopID held for that area is larger, each missing number is added
            // through one request and then given a 5-byte config that sets only the area and ID. A
            // device count of 2 with a highest LoopID of 4 adds sequences 3 and 4.
            for (byte i = 1; i <= TotalArea; i++)
            {
                if (DMXDeviceTypeList.DMXHas99SerialDeviceTypeLists.Contains(DeviceType))
                {
                    byte maxCount = 2;
                    buf = new byte[1];
                    buf[0] = i;

                    if (HDLUDP.AddBufToSndList(ref buf, 0xF067, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        maxCount = buf[26];
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else
                    {
                        return false;
                    }

                    // intSS becomes the highest LoopID among this area's sequences, or 0 when the
                    // area has none.
                    int intSS = myLightSequenceClass.Where(p => p.ZoneID == i).Count();
                    if (intSS > 0)
                        intSS = myLightSequenceClass.Where(p => p.ZoneID == i).Max(p => p.LoopID);
                    if (intSS > maxCount)
                    {
                        for (int j = 0; j < intSS - maxCount; j++)
                        {
                            buf = new byte[2];
                            buf[0] = i;
                            byte aa = Convert.ToByte(maxCount + 1 + j);
                            buf[1] = aa;
                            if (HDLUDP.AddBufToSndList(ref buf, 0xF069, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                            {
                                CommonFunction.TimeBetwnNext(20, this);

                                buf = new byte[5];
                                buf[0] = i;
                                buf[1] = aa;
                                if (HDLUDP.AddBufToSndList(ref buf, 0x0018, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                                {
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Sequences in zones above TotalArea are skipped, as with scenes.
            foreach (LightSequenceClass l in myLightSequenceClass)
            {
                if (l.ZoneID > TotalArea)
                    continue;
                if (PageIndex == 0 || l.isSaveName)
                {
                    byte[] name = CommonFunction.StringToByte(l.Name);
                    buf = new byte[22];
                    buf[0] = l.ZoneID;
                    buf[1] = Convert.ToByte(l.LoopID);
                    // Names longer than 20 bytes are truncated, and shorter ones leave zero
                    // padding.
                    if (name.Length > 20)
                        Array.Copy(name, 0, buf, 2, 20);
                    else
                        Array.Copy(name, 0, buf, 2, name.Length);
                    if (HDLUDP.AddBufToSndList(ref buf, 0xF030, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        l.isSaveName = false;
                    }
                    else
                    {
                        return false;
                    }
                }

                // The config is area, LoopID, mode, step count and run count, the same fields that
                // are read from bytes 27–29.
                if (PageIndex == 0 || l.isSaveSequenConfig)
                {
                    buf = new byte[5];
                    buf[0] = l.ZoneID;
                    buf[1] = Convert.ToByte(l.LoopID);
                    buf[2] = l.SequenMode;
                    buf[3] = l.TotalStepCount;
                    buf[4] = l.RunTimes;
                    if (HDLUDP.AddBufToSndList(ref buf, 0x0018, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        l.isSaveSequenConfig = false;
                    }
                    else
                    {
                        return false;
                    }
                }


                for (int i = 0; i < l.mySequenStepSetting.Count; i++)
                {
                    // A step is written when PageIndex is 0 or its own isSaveSequenStepSetting is
                    // set.
                    if (PageIndex == 0 || l.mySequenStepSetting[i].isSaveSequenStepSetting)
                    {
                        buf = new byte[6];
                        // The step layout mirrors the read. Types in either 512 list split the
                        // scene number into two bytes, others send one, and run time is always
                        // high/low.
                        if (DMXDeviceTypeList.DMXWith512DeviceType.Contains(DeviceType) || DMXDeviceTypeList.DMXWith512NormalDeviceType.Contains(DeviceType))
                        {
                            buf = new byte[7];
                            buf[0] = l.ZoneID;
                            buf[1] = Convert.ToByte(l.LoopID);
                            buf[2] = l.mySequenStepSetting[i].SequenStepID;
                            buf[3] = Convert.ToByte(l.mySequenStepSetting[i].StepSenceID / 256);
                            buf[4] = Convert.ToByte(l.mySequenStepSetting[i].StepSenceID % 256);
                            buf[5] = Convert.ToByte(l.mySequenStepSetting[i].intRunTime / 256);
                            buf[6] = Convert.ToByte(l.mySequenStepSetting[i].intRunTime % 256);
                        }
                        else
                        {
                            buf = new byte[6];
                            buf[0] = l.ZoneID;
                            buf[1] = Convert.ToByte(l.LoopID);
                            buf[2] = l.mySequenStepSetting[i].SequenStepID;
                            buf[3] = Convert.ToByte(l.mySequenStepSetting[i].StepSenceID);
                            buf[4] = Convert.ToByte(l.mySequenStepSetting[i].intRunTime / 256);
                            buf[5] = Convert.ToByte(l.mySequenStepSetting[i].intRunTime % 256);
                        }
                        if (HDLUDP.AddBufToSndList(ref buf, 0x0016, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Progress uses LoopID over the total number of sequences, so LoopID 3 with 12
                // sequences reports 42.
                OnProcess(40 + l.LoopID * 10 / myLightSequenceClass.Count);
            }
            // Reached only when every write succeeded, at which point the device is marked as
            // unchanged.
            isDeviceInfoChanged = false;
            buf = null;
            OnProcess(100);
            return true;
        }
    }
}
