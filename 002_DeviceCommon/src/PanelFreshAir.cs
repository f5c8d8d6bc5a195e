/*
 * Models a fresh-air panel function and reads or writes its settings on the device through
 * HDLUDP.AddBufToSndList. Each Read method sends a request under its own operation code and copies
 * bytes from the returned buffer, starting at index 25, into properties, then clears the matching
 * isSave flag. Each Save method packs properties into the request payload and clears the flag when
 * the send succeeds. Both constructors wire the three observable collections so that edits are
 * forwarded through the NotifyPropertyChanged inherited from FunctionBasic. Every read and save
 * method returns false at the first failed send and keeps whatever earlier steps already changed.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class PanelFreshAir : FunctionBasic
    {
        public PanelFreshAir(Guid guid)
            : base(guid)
        {
            // Setting Type through the property also fills BigClass and MinClass; the
            // parameterless constructor leaves Type as UnKown.
            Type = CommonEnum.FunctionList.FreshAirPanel;
            SetEvent();
        }

        public PanelFreshAir()
            : base()
        {
            SetEvent();
        }

        /// <summary>
        /// Field initializers run before any constructor body, so all three collections already
        /// exist when the handlers are attached here.
        /// </summary>
        private void SetEvent()
        {
            myFreshAirChannel.CollectionChanged += MyFreshAirChannel_CollectionChanged;
            FanSpeedChoose.CollectionChanged += FanSpeedChoose_CollectionChanged;
            MetalPanelModeList.CollectionChanged += ModeChoose_CollectionChanged;
        }

        /// <summary>
        /// Clone 该对象
        /// </summary>
        /// <returns></returns>
        public new PanelFreshAir Clone()
        {
            // Hides the base Clone. Json.NET builds the copy with the parameterless constructor,
            // so its collection handlers are attached before the stored items are filled into the
            // existing collections.
            string strJson = JsonConvert.SerializeObject(this);
            PanelFreshAir myObject = JsonConvert.DeserializeObject<PanelFreshAir>(strJson);
            return myObject;
        }

        #region Event protected Method

        /// <summary>
        /// Only Add actions are handled: each new SensorInfo gets a property-change handler, and
        /// one notification is raised for the whole batch.
        /// </summary>
        private void MyFreshAirChannel_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object obj in e.NewItems)
                {
                    if (obj != null && obj is PanelAC.SensorInfo)
                    {
                        ((PanelAC.SensorInfo)obj).PropertyChanged += MyFreshAirChannel_PropertyChanged;
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }
        
        private void MyFreshAirChannel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The event name carries the channel's ID, e.g. a change on channel 3 is reported as
            // "myFreshAirChannel_3".
            NotifyPropertyChanged(sender, "myFreshAirChannel_" + (sender as PanelAC.SensorInfo).ID.ToString());
        }
        //金属温控面板 模式选择改变
        private void ModeChoose_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Remove and Move actions raise no notification.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
                    || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace
                    || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged(null, "MetalPanelModeList");
            }
        }

        private void FanSpeedChoose_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add
                    || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace
                    || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                // Passes the collection itself as the changed value.
                NotifyPropertyChanged(FanSpeedChoose, "FanSpeedChoose");
            }
        }

        #endregion

        #region 读写属性
        [JsonProperty]
        private bool _isSaveMode = false;
        [JsonProperty]
        private bool _isSaveFan = false;
        [JsonProperty]
        private bool _isSaveTemperatureType = false;
        [JsonProperty]
        private bool _isSaveLimit = false;

        //金属温控面板 模式选择
        public System.Collections.ObjectModel.ObservableCollection<Byte> MetalPanelModeList = new System.Collections.ObjectModel.ObservableCollection<byte>();
        public System.Collections.ObjectModel.ObservableCollection<Byte> FanSpeedChoose = new System.Collections.ObjectModel.ObservableCollection<byte>();
        //温度限制
        private byte _TemperatrueLowLimit = 5;
        /// <summary>
        /// Defaults are 5 and 35; both limit setters report under the shared name
        /// "TemperatrueLimit".
        /// </summary>
        private byte _TemperatrueHighLimit = 35;
        /// <summary>
        /// Filled by ReadFreshAirChannel with one SensorInfo per panel channel (IDs 1 to 4) and
        /// written back by SaveFreshAirChannel.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PanelAC.SensorInfo> myFreshAirChannel = new System.Collections.ObjectModel.ObservableCollection<PanelAC.SensorInfo>();

        private byte _DisplayType;
        private bool _isSaveDisplayType = false;
        private byte _ChannelCount;
        private bool _isSaveChannelCount = false;
        private byte _QueryEnable;
        private int _QueryInterval;
        private bool _isSaveQuerySetting = false;
        #endregion

        #region 添加
       /// <summary>
        /// 获取温度限制 低温限制
        /// </summary>
        public byte TemperatrueLowLimit
        {
            get { return _TemperatrueLowLimit; }
            set
            {
                _TemperatrueLowLimit = value;
                NotifyPropertyChanged(_TemperatrueLowLimit, "TemperatrueLimit");
            }
        }

        /// <summary>
        /// 获取温度限制 高温限制
        /// </summary>
        public byte TemperatrueHighLimit
        {
            get { return _TemperatrueHighLimit; }
            set
            {
                _TemperatrueHighLimit = value;

                NotifyPropertyChanged(_TemperatrueHighLimit, "TemperatrueLimit");
            }
        }

        /// <summary>
        /// 获取或设置Fresh Air面板的参数1：显示数量
        /// </summary>
        public byte DisplayTypeCount { get; set; }

        /// <summary>
        /// 获取或设置Fresh Air面板的参数1：显示模式
        /// </summary>
        public byte DisplayType
        {
            get { return _DisplayType; }
            set
            {
                _DisplayType = value;
                NotifyPropertyChanged(_DisplayType, "DisplayType");
            }
        }
        /// <summary>
        /// 获取或设置Fresh Air面板的参数2：通道
        /// </summary>
        public byte ChannelCount
        {
            get { return _ChannelCount; }
            set
            {
                _ChannelCount = value;
                NotifyPropertyChanged(_ChannelCount, "ChannelCount");
            }
        }
        /// <summary>
        /// 获取或设置Fresh Air面板的参数3：查询设置 开关
        /// </summary>
        public byte QueryEnable
        {
            get { return _QueryEnable; }
            set
            {
                _QueryEnable = value;
                NotifyPropertyChanged(_QueryEnable, "QuerySetting");
            }
        }
        /// <summary>
        /// 获取或设置Fresh Air面板的参数4：查询设置 时间间隔
        /// </summary>
        public int QueryInterval
        {
            get { return _QueryInterval; }
            set
            {
                _QueryInterval = value;
                NotifyPropertyChanged(_QueryInterval, "QuerySetting");
            }
        }
        /// <summary>
        /// 是否保存回路设置
        /// </summary>
        public bool isSaveMode { get { return _isSaveMode; } set { _isSaveMode = value; NotifyPropertyChanged((object)_isSaveMode, ""); } }
        /// <summary>
        /// 是否保存回路设置
        /// </summary>
        public bool isSaveFan { get { return _isSaveFan; } set { _isSaveFan = value; NotifyPropertyChanged((object)_isSaveFan, ""); } }
        /// <summary>
        /// 是否保存回路设置
        /// </summary>
        public bool isSaveTemperatureType { get { return _isSaveTemperatureType; } set { _isSaveTemperatureType = value; NotifyPropertyChanged((object)_isSaveTemperatureType, ""); } }
        /// <summary>
        /// 是否保存回路设置
        /// </summary>
        public bool isSaveLimit { get { return _isSaveLimit; } set { _isSaveLimit = value; NotifyPropertyChanged((object)_isSaveLimit, ""); } }

        /// <summary>
        /// Like the other isSave flags, notifies with an empty property name.
        /// </summary>
        public bool isSaveDisplayType
        {
            get { return _isSaveDisplayType; }
            set { _isSaveDisplayType = value; NotifyPropertyChanged(_isSaveDisplayType, ""); }
        }

        public bool isSaveChannelCount
        {
            get { return _isSaveChannelCount; }
            set { _isSaveChannelCount = value; NotifyPropertyChanged(_isSaveChannelCount, ""); }
        }

        public bool isSaveQuerySetting
        {
            get { return _isSaveQuerySetting; }
            set { _isSaveQuerySetting = value; NotifyPropertyChanged(_isSaveQuerySetting, ""); }
        }
        #endregion

        #region 读写回路属性

        /// <summary>
        /// Read Fresh Air Channel Property
        /// </summary>
        /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ReadFreshAirChannel(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // The list is cleared first, so a failed read leaves only the channels read before the
            // failure.
            myFreshAirChannel.Clear();
            // Channels 1 to 4 are requested one at a time, each with the channel number as its
            // only payload byte.
            for (byte Channel = 1; Channel <= 4; Channel++)
            {
                byte[] tmpBuf = new byte[] {Channel};
                if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x7002, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,Channel))
                {
                    PanelAC.SensorInfo info = new PanelAC.SensorInfo(ProjectStructGuid);
                    info.ID = Channel;
                    
                    // In the returned buffer, byte 26 is the channel ID and bytes 27 and 28 are
                    // the subnet and device IDs stored on the SensorInfo.
                    byte subnetid = tmpBuf[27];
                    byte deviceid = tmpBuf[28];
                    info.ChannelID = tmpBuf[26];
                    info.SetSubnetIDAndDeviceIDManual(subnetid, deviceid);
                    // Freshly read values match the device, so the channel is not marked for
                    // saving.
                    info.isSaveSensorInfo = false;
                    myFreshAirChannel.Add(info);
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                    return false;
            }

            return true;
        }


        /// <summary>
       /// Save Fresh Air Channel Property
        /// </summary>
       /// <param name="SubnetID"></param>
        /// <param name="DeviceID"></param>
       /// <param name="DeviceType"></param>
        /// <param name="DeviceIP"></param>
        /// <returns></returns>
        public bool SaveFreshAirChannel(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device,byte PageIndex)
        {
            for (byte i = 0; i < myFreshAirChannel.Count; i++)
            {
                // PageIndex 0 writes every channel; any other value writes only the channels
                // flagged isSaveSensorInfo.
                if (PageIndex == 0 || myFreshAirChannel[i].isSaveSensorInfo)
                {
                    // Payload is the channel's ID, channel ID, subnet ID and device ID, the same
                    // fields ReadFreshAirChannel fills.
                    byte[] tmpBuf = new byte[] { myFreshAirChannel[i].ID, myFreshAirChannel[i].ChannelID, myFreshAirChannel[i].SubnetID, myFreshAirChannel[i].DeviceID };

                    if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x7000, SubnetID, DeviceID, false, true, true,
                            CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device,true,i))
                    {
                        myFreshAirChannel[i].isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                        return false;
                }
                
            }
            return true;
        }

        #region Fresh Air参数
        public bool ReadDisplayType(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // A null buffer sends the request with no payload; the reply comes back through the
            // ref parameter.
            byte[] tmpBuf = null;
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x700A, SubnetID, DeviceID, false, true, true,
                   CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                {
                    DisplayType = tmpBuf[25];
                    isSaveDisplayType = false;
                    CommonFunction.TimeBetwnNext(10, device);
                }
            }
            else
                return false;
            return true;
        }

        public bool SaveDisplayType(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] tmpBuf = new byte[] { DisplayType};
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x7008, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                // After a successful send, DisplayType is reloaded from byte 25 of the buffer
                // returned by the send.
                DisplayType = tmpBuf[25];
                isSaveDisplayType = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        public bool ReadChannelCount(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] tmpBuf = null;
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x700E, SubnetID, DeviceID, false, true, true,
                   CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                {
                    ChannelCount = tmpBuf[25];
                    // When the device is reading its default configuration, the value read is
                    // replaced by 1.
                    if (device.isReadDefaultConfig)
                        ChannelCount = 1;
                    isSaveChannelCount = false;
                    CommonFunction.TimeBetwnNext(10, device);
                }
            }
            else
                return false;
            return true;
        }

        public bool SaveChannelCount(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] tmpBuf = new byte[] {ChannelCount};
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x700C, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSaveChannelCount = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        public bool ReadQuerySetting(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] tmpBuf = null;
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x701A, SubnetID, DeviceID, false, true, true,
                   CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                {
                    QueryEnable = tmpBuf[25];
                    // The interval is two bytes, high byte first, e.g. bytes 0x01 and 0x2C give
                    // 300.
                    QueryInterval = tmpBuf[26] * 256 + tmpBuf[27];
                    // When reading the default configuration, the values read are replaced by
                    // enabled (1) and an interval of 10.
                    if (device.isReadDefaultConfig)
                    {
                        QueryEnable = 1;
                        QueryInterval = 10;
                    }
                    isSaveQuerySetting = false;
                    CommonFunction.TimeBetwnNext(20, device);
                }
            }
            else
                return false;
            return true;
        }

        public bool SaveQuerySetting(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Splits the interval high byte first, e.g. 300 gives 1 and 44. Only the low 16 bits
            // fit: 70000 sends a high byte of 17, since 273 is truncated by the unchecked cast.
            byte[] tmpBuf = new byte[] {QueryEnable,(byte)(QueryInterval/0x100), (byte)(QueryInterval %0x100) };
            if (HDLUDP.AddBufToSndList(ref tmpBuf, 0x7018, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSaveQuerySetting = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }
        #endregion
        #endregion 读写回路属性
    }
}
