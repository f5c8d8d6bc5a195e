/*
 * Holds one channel's settings of a temperature sensor and exchanges them with the device through
 * AddBufToSndList. Each request carries ChannelID as its first payload byte, and each reply is
 * read from offset 26 of the buffer handed back by ref. The settings fall into three groups
 * (broadcast, alarm and resistance), and each group has its own read and save pair and its own
 * isSave flag. Setters notify listeners with the group name, not their own name. The broadcast
 * target is kept both as raw subnet and device bytes and as DeviceGuid, a link to a device in the
 * CsConst.myProjectList project with this ProjectGuid, and the setters keep the two in step.
 */
using System;
using System.Linq;

using CommonUserControl;

namespace DeviceCommon
{
    [Serializable]
    public class TemperatureSensor //温度传感器 
    {
        /// <summary>
        /// Marked so Newtonsoft.Json also writes and reads this private field in Clone's round
        /// trip.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        private Guid _ProjectGuid;
        public TemperatureSensor()
        {
            
        }
        /// <summary>
        /// ProjectGuid must be set before DeviceGuid or the broadcast IDs, because every device
        /// lookup searches only that project.
        /// </summary>
        public TemperatureSensor(Guid project)
        {
            ProjectGuid = project;
        }
        public Guid ProjectGuid
        {
            get { return _ProjectGuid; }
            set
            {
                _ProjectGuid = value;
                NotifyPropertyChanged("", "ProjectGuid");
            }
        }
        /// <summary>
        /// Empty means the broadcast target is not linked to a project device, so the raw byte
        /// fields are used.
        /// </summary>
        private Guid _DeviceGuid = Guid.Empty;
        public Guid DeviceGuid
        {
            get { return _DeviceGuid; }
            // Copies the linked device's SubnetID and DeviceID straight into the backing fields.
            // Going through the private setters would look the device up and set DeviceGuid again,
            // and the setters would call each other without end. A guid not found in the project
            // is still stored, but the bytes stay unchanged.
            set
            {
                _DeviceGuid = value;
                if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).Count() > 0)
                    {
                        DeviceBasic temp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _DeviceGuid).FirstOrDefault();
                        _BroadcastSubnetID = temp.SubnetID;
                        _BroadcastDeviceID = temp.DeviceID;
                    }
                }
                NotifyPropertyChanged("","BroadcastInfo");
            }
        }
        public byte ChannelID { get; set; }
        private byte _ChannelType;
        public byte ChannelType
        {
            get { return _ChannelType; }
            set
            {
                _ChannelType = value;
                NotifyPropertyChanged(_ChannelType, "ResistanceInfo");
            }
        }
        /// <summary>
        /// R1 to R3 travel as two bytes each, so they must stay within 0 to 65535 for
        /// SaveResistanceInfo.
        /// </summary>
        private int _R1 = 0;
        public int R1
        {
            get { return _R1; }
            set
            {
                _R1 = value;
                NotifyPropertyChanged(_R1, "ResistanceInfo");
            }
        }
        private int _R2 = 0;
        public int R2
        {
            get { return _R2; }
            set
            {
                _R2 = value;
                NotifyPropertyChanged(_R2, "ResistanceInfo");
            }
        }
        private int _R3 = 0;
        public int R3
        {
            get { return _R3; }
            set
            {
                _R3 = value;
                NotifyPropertyChanged(_R3, "ResistanceInfo");
            }
        }
        private byte _BroadcastEnable;
        public byte BroadcastEnable
        {
            get { return _BroadcastEnable; }
            set
            {
                _BroadcastEnable = value;
                NotifyPropertyChanged(_BroadcastEnable, "BroadcastInfo");
            }
        }

        /// <summary>
        /// Raw broadcast subnet byte, read through BroadcastSubnetID, which prefers the linked
        /// device's current SubnetID.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        private byte _BroadcastSubnetID;
        public byte BroadcastSubnetID
        {
            // While DeviceGuid points to a device still in the project, that device's current
            // SubnetID wins over the stored byte. Re-addressing the device therefore changes what
            // SaveTemperatureBroadcastInfo sends. In every other case the stored byte is returned.
            get 
            {
                if (DeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                        {
                            DeviceBasic temp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                            return temp.SubnetID;
                        }
                        else
                        {
                            return _BroadcastSubnetID;
                        }
                    }
                    else
                    {
                        return _BroadcastSubnetID;
                    }
                }
                else
                {
                    return _BroadcastSubnetID;
                }
            }
            // Set only from a read reply or SetSubnetIDManual. After storing the byte, it looks up
            // a project device by the stored subnet and device pair and links DeviceGuid to it. If
            // none matches, any existing link is cleared.
            private set
            {
                _BroadcastSubnetID = value;
                bool success = false;

                if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                {
                    ProjectStruct item = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                    DeviceBasic temp = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_BroadcastSubnetID,
                        _BroadcastDeviceID,item,this.DeviceGuid);
                    if (temp != null)
                    {
                        DeviceGuid = temp.DeviceGuid;
                        success = true;
                    }
                }
                if (!success && _DeviceGuid != Guid.Empty)
                {
                    DeviceGuid = Guid.Empty;
                }
                NotifyPropertyChanged(_BroadcastSubnetID, "BroadcastInfo");
            }
        }
        [Newtonsoft.Json.JsonPropertyAttribute]
        private byte _BroadcastDeviceID;
        public byte BroadcastDeviceID
        {
            get 
            {
                if (DeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).Count() > 0)
                        {
                            DeviceBasic temp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == DeviceGuid).FirstOrDefault();
                            return temp.DeviceID;
                        }
                        else
                        {
                            return _BroadcastDeviceID;
                        }
                    }
                    else
                    {
                        return _BroadcastDeviceID;
                    }
                }
                else
                {
                    return _BroadcastDeviceID;
                }
            }
            private set
            {
                _BroadcastDeviceID = value;
                // Unlike the subnet setter, a 0/0 pair skips the lookup and keeps any existing
                // link. Example: with stored pair (1, 20) and a reply of (2, 30), the subnet
                // setter first looks up (2, 20), and then this setter looks up (2, 30) and settles
                // the link.
                if (_BroadcastSubnetID != 0 || _BroadcastDeviceID != 0)
                {
                    bool success = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct item = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic temp = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_BroadcastSubnetID,
                            _BroadcastDeviceID, item, this.DeviceGuid);
                        if (temp != null)
                        {
                            DeviceGuid = temp.DeviceGuid;
                            success = true;
                        }
                    }
                    if (!success && _DeviceGuid != Guid.Empty)
                    {
                        DeviceGuid = Guid.Empty;
                    }
                }
                NotifyPropertyChanged(_BroadcastDeviceID, "BroadcastInfo");
            }
        }
        /// <summary>
        /// Public routes into the private setters, so IDs assigned here go through the same link
        /// and unlink steps as read replies.
        /// </summary>
        public void SetSubnetIDManual(byte sub)
        {
            BroadcastSubnetID = sub;
        }
        public void SetDeviceIDManual(byte dev)
        {
            BroadcastDeviceID = dev;
        }

        /// <summary>
        /// Sent with the broadcast settings, so it notifies BroadcastInfo. It starts at 10 until a
        /// read replaces it.
        /// </summary>
        private byte _AdjustValue = 10;
        public byte AdjustValue
        {
            get { return _AdjustValue; }
            set
            {
                _AdjustValue = value;
                NotifyPropertyChanged(_AdjustValue, "BroadcastInfo");
            }
        }
        /// <summary>
        /// Set only from byte 30 of the broadcast read reply, and never included in a save payload.
        /// </summary>
        public byte CurrentTemperature
        { get; private set; }
        
        private byte _AlarmEnable;
        public byte AlarmEnable
        {
            get { return _AlarmEnable; }
            set
            {
                _AlarmEnable = value;
                NotifyPropertyChanged(_AlarmEnable, "AlarmInfo");
            }
        }
        private byte _AlarmLowLimit;
        public byte AlarmLowLimit
        {
            get { return _AlarmLowLimit; }
            set
            {
                _AlarmLowLimit = value;
                NotifyPropertyChanged(_AlarmLowLimit, "AlarmInfo");
            }
        }
        private byte _AlarmHighLimit;
        public byte AlarmHighLimit
        {
            get { return _AlarmHighLimit; }
            set
            {
                _AlarmHighLimit = value;
                NotifyPropertyChanged(_AlarmHighLimit, "AlarmInfo");
            }
        }
        /// <summary>
        /// The isSave flags are cleared after a successful read or save of their group. They notify
        /// with an empty property name, which data binding treats as all properties changed.
        /// </summary>
        private bool _isSaveBroadcastInfo = false;
        public bool isSaveBroadcastInfo
        {
            get { return _isSaveBroadcastInfo; }
            set
            {
                _isSaveBroadcastInfo = value;
                NotifyPropertyChanged("", "");
            }
        }
        private bool _isSaveAlarmInfo = false;
        public bool isSaveAlarmInfo
        {
            get { return _isSaveAlarmInfo; }
            set
            {
                _isSaveAlarmInfo = value;
                NotifyPropertyChanged("", "");
            }
        }
        private bool _isSaveResistanceInfo = false;
        public bool isSaveResistanceInfo
        {
            get { return _isSaveResistanceInfo; }
            set
            {
                _isSaveResistanceInfo = value;
                NotifyPropertyChanged("", "");
            }
        }
        /// <summary>
        /// Deep copy by JSON round trip. Setters run again on the copy, including the DeviceGuid
        /// lookup in CsConst.myProjectList, and PropertyChanged handlers are not copied.
        /// </summary>
        public TemperatureSensor Clone()
        {
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            TemperatureSensor ss = Newtonsoft.Json.JsonConvert.DeserializeObject<TemperatureSensor>(s);
            return ss;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The value argument is ignored. Listeners receive only propertyName, which here is a
        /// group name such as BroadcastInfo or an empty string.
        /// </summary>
        protected virtual void NotifyPropertyChanged(Object porperty, String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// SubnetID and DeviceID address the sensor itself, not the broadcast target. On success,
        /// reply bytes 26 to 30 give enable, broadcast subnet, broadcast device, adjust value and
        /// current temperature. Subnet is assigned before device, so the device link settles on the
        /// final pair. Returns false with no field changed when the exchange fails.
        /// </summary>
        public bool ReadTemperatureBroadcastInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] sendPacket = new byte[1] { ChannelID };
            // The wireless flag passed on is true when DeviceType is in
            // CsConst.minAllWirelessDeviceType.
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x1C00, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                BroadcastEnable = sendPacket[26];
                BroadcastSubnetID = sendPacket[27];
                BroadcastDeviceID = sendPacket[28];
                AdjustValue = sendPacket[29];
                CurrentTemperature = sendPacket[30];
                isSaveBroadcastInfo = false;
                CommonFunction.TimeBetwnNext(10, device);

            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The payload is channel, enable, subnet, device and adjust value. Subnet and device come
        /// through the getters, so a linked device's current address is written. The dirty flag is
        /// cleared only on success.
        /// </summary>
        public bool SaveTemperatureBroadcastInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            #region 写广播设置
            byte[] sendPacket = new byte[] { ChannelID, BroadcastEnable, 
                                             BroadcastSubnetID, BroadcastDeviceID, AdjustValue };
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x1C02, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSaveBroadcastInfo = false;
                CommonFunction.TimeBetwnNext(20, device);

            }
            else
            {
                return false;
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Reply bytes 26 to 28 give alarm enable, low limit and high limit, taken as received.
        /// </summary>
        public bool ReadTemperatureAlarmInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] sendPacket = new byte[1] { ChannelID };
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x3026, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                AlarmEnable = sendPacket[26];
                AlarmLowLimit = sendPacket[27];
                AlarmHighLimit = sendPacket[28];
                isSaveAlarmInfo = false;
                CommonFunction.TimeBetwnNext(10, device);

            }
            else
            {
                return false;
            }
            return true;
        }

        public bool SaveTemperatureAlarmInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // The payload order of channel, enable, low limit and high limit matches the read
            // reply order.
            byte[] sendPacket = new byte[] { ChannelID,AlarmEnable,AlarmLowLimit,AlarmHighLimit };
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x3028, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSaveAlarmInfo = false;
                CommonFunction.TimeBetwnNext(20, device);

            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ignores DeviceType and always passes false as the wireless flag. Each resistance is high
        /// byte first: bytes 27 and 28 holding 0x01 and 0x2C give R1 = 1 * 256 + 44 = 300.
        /// </summary>
        public bool ReadResistanceInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] sendPacket = new byte[1] { ChannelID };
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x1C04, SubnetID, DeviceID, false, true, true,
                false, DeviceIP, device))
            {
                ChannelType = sendPacket[26];
                R1 = sendPacket[27] * 256 + sendPacket[28];
                R2 = sendPacket[29] * 256 + sendPacket[30];
                R3 = sendPacket[31] * 256 + sendPacket[32];
                isSaveResistanceInfo = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool SaveResistanceInfo(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // Splits each value into high and low byte, so R1 = 300 gives 1 and 44. A value above
            // 65535 or below 0 makes Convert.ToByte throw OverflowException before anything is
            // sent.
            byte[] sendPacket = new byte[] { ChannelID, ChannelType, 
                                             Convert.ToByte(R1/256), Convert.ToByte(R1%256),
                                             Convert.ToByte(R2/256), Convert.ToByte(R2%256),
                                             Convert.ToByte(R3/256), Convert.ToByte(R3%256)};
            if (HDLUDP.AddBufToSndList(ref sendPacket, 0x1C06, SubnetID, DeviceID, false, true, true,
                false, DeviceIP, device))
            {
                isSaveResistanceInfo = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
