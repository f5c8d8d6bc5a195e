/*
 * Defines the six arming mode entries of an area and moves them to and from the device. Every
 * setter on an entry raises ChangeInfo with the entry itself as sender. SecurityArea forwards that
 * event only once the entry is in mySecurityArmingModeParameters. ReadModeParameters rebuilds the
 * list with command 270, and SaveModeParameters writes entries back with command 272.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    public partial class SecurityArea : FunctionBasic
    {
        [Serializable]
        public class SecurityArmingModeParameters : INotifyPropertyChanged
        {
            /// <summary>
            /// Mode slot 1 to 6, which is written as payload byte 1 on save.
            /// </summary>
            public byte ID { get; set; }
            private byte _Enable;
            public byte Enable
            {
                get
                {
                    return _Enable;
                }
                set
                {
                    _Enable = value;
                    NotifyPropertyChanged(_Enable, "ChangeInfo");
                }
            }
            private byte _Hour;
            public byte Hour
            {
                get
                {
                    return _Hour;
                }
                set
                {
                    _Hour = value;
                    NotifyPropertyChanged(_Hour, "ChangeInfo");
                }
            }
            private byte _Minute;
            public byte Minute
            {
                get
                {
                    return _Minute;
                }
                set
                {
                    _Minute = value;
                    NotifyPropertyChanged(_Minute, "ChangeInfo");
                }
            }
            private byte _ModeChoose;
            public byte ModeChoose
            {
                get
                {
                    return _ModeChoose;
                }
                set
                {
                    _ModeChoose = value;
                    NotifyPropertyChanged(_ModeChoose, "ChangeInfo");
                }
            }
            /// <summary>
            /// The attribute includes this private dirty flag in Json.NET serialisation. Setting it
            /// raises a change with an empty property name.
            /// </summary>
            [JsonProperty]
            private bool _isSaveInfo = false;
            public bool isSaveInfo
            {
                get
                {
                    return _isSaveInfo;
                }
                set
                {
                    _isSaveInfo = value;
                    NotifyPropertyChanged(_isSaveInfo, "");
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// This class ignores the first argument and always raises with this as sender, unlike
            /// the other nested setting classes.
            /// </summary>
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        public ObservableCollection<SecurityArmingModeParameters> mySecurityArmingModeParameters = new ObservableCollection<SecurityArmingModeParameters>();

        /// <summary>
        /// Clears the list, then requests ids 1 to 6 in order with payload LoopID, id. Reply bytes
        /// 27 to 30 give Enable, Hour, Minute and ModeChoose. Each mode is added only after its
        /// fields are set, so loading raises nothing on the area. A failed exchange returns false
        /// with only the modes read so far in the list.
        /// </summary>
        public bool ReadModeParameters(DeviceBasic device)
        {
            mySecurityArmingModeParameters.Clear();
            for (byte id = 0x01; id <= 0x06; id++)
            {
                SecurityArmingModeParameters mode = new SecurityArmingModeParameters();
                byte[] buffer = new byte[] { (byte)LoopID, id };

                if (HDLUDP.AddBufToSndList(ref buffer, 270,
                    device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                {
                    mode.ID = id;
                    mode.Enable = buffer[27];
                    mode.Hour = buffer[28];
                    mode.Minute = buffer[29];
                    mode.ModeChoose = buffer[30];
                    mode.isSaveInfo = false;
                    mySecurityArmingModeParameters.Add(mode);
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the six-byte payload LoopID, ID, Enable, Hour, Minute, ModeChoose for each chosen
        /// mode. PageIndex 0 sends every mode; any other value sends only those with isSaveInfo
        /// set. Unlike target saves, there is no Type filter here.
        /// </summary>
        public bool SaveModeParameters(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {
            for (byte i = 0; i < mySecurityArmingModeParameters.Count; i++)
            {
                SecurityArmingModeParameters mode = mySecurityArmingModeParameters[i];
                if (0 == PageIndex || mode.isSaveInfo)
                {
                    byte[] writebuf = new byte[6];
                    writebuf[0] = (byte)LoopID;
                    writebuf[1] = mode.ID;
                    writebuf[2] = mode.Enable;
                    writebuf[3] = mode.Hour;
                    writebuf[4] = mode.Minute;
                    writebuf[5] = mode.ModeChoose;

                    if (HDLUDP.AddBufToSndList(ref writebuf, 272,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1]))
                    {
                        mode.isSaveInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

    }
}
