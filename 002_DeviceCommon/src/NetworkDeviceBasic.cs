/*
 * Holds a device's IP network settings, remote project and remote server settings and a URL
 * string. Each group moves to and from the device as a fixed-layout byte frame through
 * AddBufToSndList. Read methods fill the properties from fixed reply offsets and clear that
 * group's save flag. Save methods pack the properties back into a frame; all except SaveURLInfo
 * send only when PageIndex is 0 or the group's save flag is set. Most setters raise a change
 * notice tagged with their group's name, and GatewayStruct calls these methods from its page reads
 * and saves.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class NetworkDeviceBasic : DeviceBasic
    {
        /// <summary>
        /// DMXChannel and DMXPort are only stored and announced here; none of the read or save
        /// frames below carry them.
        /// </summary>
        private Byte _DMXChannel= 0;
        private String _IP = "0.0.0.0";
        private String _RouterIP = "0.0.0.0";
        /// <summary>
        /// Stored as six dot-separated two-digit hex parts. SaveNetworkInfo parses each part in
        /// base 16, so this format must be kept.
        /// </summary>
        private String _IPMac = "48.44.4C.FF.FF.FF";
        private String _SubnetMaskIP = "0.0.0.0";
        /// <summary>
        /// Stored as an int but sent as two bytes, so only 0–65535 can be saved.
        /// </summary>
        private Int32 _Port = 6000;//端口号
        private Int32 _DMXPort = 4000;
        private Boolean _DHCP = false;
        private Byte _CurrentStatus = 0;//获取 DHCP 最后状态 0： 关闭 1： 已获取 2： 未获取
        private Boolean _AutoDNS = false;
        private String _DNS1 = "0.0.0.0";
        private String _DNS2 = "0.0.0.0";
        /// <summary>
        /// These flags carry JsonProperty so they are serialized despite being private, keeping any
        /// pending-save state with the object.
        /// </summary>
        [JsonProperty]
        private Boolean _isSaveNetworkInfo = false;
        [JsonProperty]
        private Boolean _isReadNetworkInfo = false;

        private Byte _ConnWorkType = 0;
        private String _GroupName = "";
        private String _ProjectName = "";
        private String _UserName = "";
        private String _Password = "";

        private String _ServerIP1 = "0.0.0.0";
        private Int32 _ServerPort1 = 0;
        private String _ServerIP2 = "0.0.0.0";
        private Int32 _ServerPort2 = 0;
        private Byte _ZoneValue = 0;
        private Byte _ZoneTime = 0;

        private String _URLInfo = "";

        [JsonProperty]
        private Boolean _isSaveRemoteProjectInfo = false;
        [JsonProperty]
        private Boolean _isSaveURLInfo = false;
        [JsonProperty]
        private Boolean _isSaveRemoteServerInfo = false;

        public NetworkDeviceBasic()
        {
        }

        #region 网络参数
        /// <summary>
        /// Each setter in this section stores the value and raises NotifyPropertyChanged with the
        /// new value and the section name NetworkInfo, so the notice identifies the section rather
        /// than the field.
        /// </summary>
        public String IP
        {
            set
            {
                _IP = value;
                NotifyPropertyChanged(_IP, "NetworkInfo");
            }
            get
            {
                return _IP;
            }
        }

        public String RouterIP
        {
            set
            {
                _RouterIP = value;
                NotifyPropertyChanged(_RouterIP, "NetworkInfo");
            }
            get
            {
                return _RouterIP;
            }
        }

        public String IPMac
        {
            set
            {
                _IPMac = value;
                NotifyPropertyChanged(_IPMac, "NetworkInfo");
            }
            get
            {
                return _IPMac;
            }
        }

        /// <summary>
        /// Set by ReadNetworkInfo from byte 16 of the reply. It decides whether SaveNetworkInfo
        /// sends the 16-byte frame or the longer one with a subnet mask.
        /// </summary>
        public Boolean isHasSubntMskIP { get; set; }

        public String SubnetMaskIP
        {
            set
            {
                _SubnetMaskIP = value;
                NotifyPropertyChanged(_SubnetMaskIP, "NetworkInfo");
            }
            get
            {
                return _SubnetMaskIP;
            }
        }

        public Int32 Port
        {
            set
            {
                _Port = value;
                NotifyPropertyChanged(_Port, "NetworkInfo");
            }
            get
            {
                return _Port;
            }
        }

        public Byte DMXChannel
        {
            set
            {
                _DMXChannel = value;
                NotifyPropertyChanged(_DMXChannel, "NetworkInfo");
            }
            get
            {
                return _DMXChannel;
            }
        }

        public Int32 DMXPort
        {
            set
            {
                _DMXPort = value;
                NotifyPropertyChanged(_DMXPort, "NetworkInfo");
            }
            get
            {
                return _DMXPort;
            }
        }

        /// <summary>
        /// Like isHasSubntMskIP, this flag and isShowDNS are set by ReadNetworkInfo. They decide
        /// both which reply bytes are parsed and how large the save frame is.
        /// </summary>
        public Boolean isShowDHCP { get; set; }

        public Boolean DHCP
        {
            set
            {
                _DHCP = value;
                NotifyPropertyChanged(_DHCP, "NetworkInfo");
            }
            get
            {
                return _DHCP;
            }
        }

        /// <summary>
        /// Only ReadNetworkInfo assigns it, its setter raises no notice, and SaveNetworkInfo never
        /// sends it.
        /// </summary>
        public Byte CurrentStatus
        {
            private set//获取 DHCP 最后状态 0： 关闭 1： 已获取 2： 未获取 
            {
                _CurrentStatus = value;
            }
            get
            {
                return _CurrentStatus;
            }
        }

        public Boolean isShowDNS { get; set; }

        public Boolean AutoDNS
        {
            set
            {
                _AutoDNS = value;
                NotifyPropertyChanged(_AutoDNS, "NetworkInfo");
            }
            get
            {
                return _AutoDNS;
            }
        }

        public String DNS1
        {
            set
            {
                _DNS1 = value;
                NotifyPropertyChanged(_DNS1, "NetworkInfo");
            }
            get
            {
                return _DNS1;
            }
        }

        public String DNS2
        {
            set
            {
                _DNS2 = value;
                NotifyPropertyChanged(_DNS2, "NetworkInfo");
            }
            get
            {
                return _DNS2;
            }
        }

        /// <summary>
        /// Cleared after a successful network read or save. While true, SaveNetworkInfo sends even
        /// for a PageIndex other than 0. Its notice uses an empty section name.
        /// </summary>
        public Boolean isSaveNetworkInfo
        {
            set
            {
                _isSaveNetworkInfo = value;
                NotifyPropertyChanged(_isSaveNetworkInfo, "");
            }
            get
            {
                return _isSaveNetworkInfo;
            }
        }

        /// <summary>
        /// Becomes true only after ReadNetworkInfo succeeds; GatewayStruct checks it to skip
        /// re-reading network settings on page 1.
        /// </summary>
        public Boolean isReadNetworkInfo
        {
            private set
            {
                _isReadNetworkInfo = value;
                NotifyPropertyChanged(_isReadNetworkInfo, "");
            }
            get
            {
                return _isReadNetworkInfo;
            }
        }
        #endregion

        #region 远程工程组态信息
        /// <summary>
        /// Read and sent as one byte. The value 3 makes ReadRemoteProjectInfo go on to read the
        /// URL.
        /// </summary>
        public Byte ConnWorkType
        {
            set
            {
                _ConnWorkType = value;
                NotifyPropertyChanged(_ConnWorkType, "RemoteProjectInfo");
            }
            get
            {
                return _ConnWorkType;
            }
        }

        public String GroupName
        {
            set
            {
                _GroupName = value;
                NotifyPropertyChanged(_GroupName, "RemoteProjectInfo");
            }
            get
            {
                return _GroupName;
            }
        }

        public String ProjectName
        {
            set
            {
                _ProjectName = value;
                NotifyPropertyChanged(_ProjectName, "RemoteProjectInfo");
            }
            get
            {
                return _ProjectName;
            }
        }

        public String UserName
        {
            set
            {
                _UserName = value;
                NotifyPropertyChanged(_UserName, "RemoteProjectInfo");
            }
            get
            {
                return _UserName;
            }
        }

        public String Password
        {
            set
            {
                _Password = value;
                NotifyPropertyChanged(_Password, "RemoteProjectInfo");
            }
            get
            {
                return _Password;
            }
        }
        #endregion

        #region 远程工程服务器信息

        /// <summary>
        /// Kept as dotted strings. SaveRemoteServerInfo parses each part with Byte.Parse, which
        /// accepts the zero-padded parts the read produces.
        /// </summary>
        public String ServerIP1
        {
            set
            {
                _ServerIP1 = value;
                NotifyPropertyChanged(_ServerIP1, "RemoteServerInfo");
            }
            get
            {
                return _ServerIP1;
            }
        }

        public Int32 ServerPort1
        {
            set
            {
                _ServerPort1 = value;
                NotifyPropertyChanged(_ServerPort1, "RemoteServerInfo");
            }
            get
            {
                return _ServerPort1;
            }
        }

        public String ServerIP2
        {
            set
            {
                _ServerIP2 = value;
                NotifyPropertyChanged(_ServerIP2, "RemoteServerInfo");
            }
            get
            {
                return _ServerIP2;
            }
        }

        public Int32 ServerPort2
        {
            set
            {
                _ServerPort2 = value;
                NotifyPropertyChanged(_ServerPort2, "RemoteServerInfo");
            }
            get
            {
                return _ServerPort2;
            }
        }

        /// <summary>
        /// Plain auto property with no notice; it is read from reply byte 37 and sent as frame byte
        /// 12.
        /// </summary>
        public Byte ConnectionDHCP { get; set; }

        public Byte ZoneValue
        {
            set
            {
                _ZoneValue = value;
                NotifyPropertyChanged(_ZoneValue, "RemoteServerInfo");
            }
            get
            {
                return _ZoneValue;
            }
        }

        public Boolean isShowZoneAndTime { get; set; }

        public Byte ZoneTime
        {
            set
            {
                _ZoneTime = value;
                NotifyPropertyChanged(_ZoneTime, "RemoteServerInfo");
            }
            get
            {
                return _ZoneTime;
            }
        }
        #endregion

        /// <summary>
        /// Limited to 68 encoded bytes on save; SaveURLInfo cuts off anything longer.
        /// </summary>
        public String URLInfo
        {
            set
            {
                _URLInfo = value;
                NotifyPropertyChanged(_ZoneTime, "URLInfo");
            }
            get
            {
                return _URLInfo;
            }
        }

        public Boolean isSaveRemoteProjectInfo
        {
            set
            {
                _isSaveRemoteProjectInfo = value;
                NotifyPropertyChanged(_isSaveRemoteProjectInfo, "");
            }
            get
            {
                return _isSaveRemoteProjectInfo;
            }
        }

        /// <summary>
        /// Checked by GatewayStruct.SaveDeviceConfig rather than by SaveURLInfo.
        /// </summary>
        public Boolean isSaveURLInfo
        {
            set
            {
                _isSaveURLInfo = value;
                NotifyPropertyChanged(_isSaveURLInfo, "");
            }
            get
            {
                return _isSaveURLInfo;
            }
        }

        public Boolean isSaveRemoteServerInfo
        {
            set
            {
                _isSaveRemoteServerInfo = value;
                NotifyPropertyChanged(_isSaveRemoteServerInfo, "");
            }
            get
            {
                return _isSaveRemoteServerInfo;
            }
        }

        #region 无线参数以及其他
        /// <summary>
        /// Sends the read request and, on a reply, parses fixed offsets into the network
        /// properties. Byte 16 of the reply decides which optional parts are read. With
        /// isReadDefaultConfig set, every optional part is read and the main values are then
        /// replaced by fixed defaults. A failed call returns false without touching any property.
        /// </summary>
        public Boolean ReadNetworkInfo()
        {
            Byte[] recData = null;
            if (HDLUDP.AddBufToSndList(ref recData, 0xF037, SubnetID, DeviceID, false, true, true, false,this as DeviceBasic))//读系统网络相关设置
            {
                // Each of bytes 25–28 is written as a plain decimal number with no padding, unlike
                // the three-digit server addresses.
                IP = recData[25] + "." + recData[26] + "." + recData[27] + "." + recData[28]; 
                RouterIP = recData[29] + "." + recData[30] + "." + recData[31] + "." + recData[32]; 
                // Bytes 33–38 become six uppercase two-digit hex parts joined by dots, the form
                // SaveNetworkInfo parses back.
                IPMac = recData[33].ToString("X2") + "." + recData[34].ToString("X2") + "." + recData[35].ToString("X2") + "." + recData[36].ToString("X2") + "." + recData[37].ToString("X2") + "." + recData[38].ToString("X2");
                // Big-endian: bytes 0x17 and 0x70 give 23 * 256 + 112 = 6000.
                Port = recData[39] * 256 + recData[40];
                // Thresholds on byte 16 gate the optional parts. At least 31 adds the mask at
                // 41–44, at least 33 adds DHCP at 45–46, and at least 42 adds DNS at 47–55. Below
                // a threshold, those properties keep their previous values.
                isHasSubntMskIP = recData[16] >= 31;
                if (isReadDefaultConfig)//读取出厂默认需要读取
                    isHasSubntMskIP = true;
                if (isHasSubntMskIP)
                {
                    SubnetMaskIP = recData[41] + "." + recData[42] + "." + recData[43] + "." + recData[44];
                }
                isShowDHCP = recData[16] >= 33;
                if (isReadDefaultConfig)//读取出厂默认需要读取
                    isShowDHCP = true;
                if (isShowDHCP)
                {
                        DHCP = recData[45] == 1;
                        CurrentStatus = recData[46];
                }
                isShowDNS = recData[16] >= 42;
                if (isReadDefaultConfig)//读取出厂默认需要读取
                    isShowDNS = true;
                if (isShowDNS)
                {
                        AutoDNS = recData[47] == 1;
                        DNS1 = recData[48] + "." + recData[49] + "." + recData[50] + "." + recData[51];
                        DNS2 = recData[52] + "." + recData[53] + "." + recData[54] + "." + recData[55];
                }
                // Runs after the parse, so these defaults overwrite the values just read; DHCP,
                // DNS1 and DNS2 keep what the reply held.
                if (isReadDefaultConfig)//读取出厂默认需要读取
                {
                    IP = "192.168.10.250";
                    RouterIP = "192.168.10.1";
                    IPMac = "48.44.4C.55.55.55";
                    Port = 6000;
                    isHasSubntMskIP = true;
                    SubnetMaskIP = "255.255.255.0";
                    isShowDHCP = true;
                    AutoDNS = false;
                }
               
                isSaveNetworkInfo = false;//读取数据将保存标志清除
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            // Reached only on success; a failed read leaves the flag as it was.
            isReadNetworkInfo = true;
            return true;
        } //读取网络参数

        /// <summary>
        /// Sends only when PageIndex is 0 or isSaveNetworkInfo is set; otherwise it returns true
        /// without sending.
        /// </summary>
        public Boolean SaveNetworkInfo(Byte PageIndex)
        {
            if (PageIndex == 0 || isSaveNetworkInfo)
            {
                Byte[] sndBytes = null;
                // Frame size follows the flags from the last read: 20 bytes with the mask, 21 with
                // DHCP too, 31 when isShowDNS is set. The later assignment wins, so DNS alone
                // still gives 31.
                if (isHasSubntMskIP)
                {
                    sndBytes = new Byte[20];
                    if (isShowDHCP) sndBytes = new Byte[21];
                    if (isShowDNS) sndBytes = new Byte[31];

                    // Byte.Parse throws on a part that is not a number from 0 to 255. A string
                    // with fewer than four parts throws IndexOutOfRangeException. The properties
                    // must therefore hold valid dotted strings before saving.
                    for (int i = 0; i < 4; i++)
                    {
                        sndBytes[i] = Byte.Parse(IP.Split('.')[i]);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        sndBytes[i + 4] = Byte.Parse(RouterIP.Split('.')[i]);
                    }
                    // Frame bytes 8–13 take the six MAC parts parsed as hex, with part i − 8 going
                    // to byte i.
                    for (int i = 8; i < 14; i++)
                    {
                        sndBytes[i] = Convert.ToByte(IPMac.Split('.')[i - 8], 16);
                    }
                    // A port of 6000 becomes 23 and 112; Convert.ToByte throws OverflowException
                    // if either result falls outside 0–255.
                    sndBytes[14] = Convert.ToByte(Port / 256);
                    sndBytes[15] = Convert.ToByte(Port % 256);
                    for (int i = 0; i < 4; i++)
                    {
                        sndBytes[i + 16] = Byte.Parse(SubnetMaskIP.Split('.')[i]);
                    }
                    if (isShowDHCP && sndBytes.Length >= 21)
                    {
                            if (DHCP) sndBytes[20] = 1; else sndBytes[20] = 0;
                    }
                    if (isShowDNS)
                    {
                            // Layout after the mask: byte 20 holds DHCP, byte 21 stays zero, byte
                            // 22 holds AutoDNS, 23–26 hold DNS1 and 27–30 hold DNS2.
                            if (AutoDNS) sndBytes[22] = 1; else sndBytes[22] = 0;
                            for (int i = 0; i < 4; i++)
                            {
                                sndBytes[i + 23] = Byte.Parse(DNS1.Split('.')[i]);
                            }
                            for (int i = 0; i < 4; i++)
                            {
                                sndBytes[i + 27] = Byte.Parse(DNS2.Split('.')[i]);
                            }
                    }
                }
                else
                {
                    // Without the mask flag, the frame holds only IP, router, MAC and port in 16
                    // bytes; DHCP and DNS are not sent even if their flags are set.
                    sndBytes = new Byte[16];
                    for (int i = 0; i < 4; i++)
                    {
                        sndBytes[i] = Byte.Parse(IP.Split('.')[i]);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        sndBytes[i + 4] = Byte.Parse(RouterIP.Split('.')[i]);
                    }
                    for (int i = 8; i < 14; i++)
                    {
                        sndBytes[i] = Convert.ToByte(IPMac.Split('.')[i - 8], 16);
                    }
                    sndBytes[14] = Convert.ToByte(Port / 256);
                    sndBytes[15] = Convert.ToByte(Port % 256);
                }

                // The flag is cleared only when the send succeeds, so a failure leaves the section
                // pending for the next save.
                if (HDLUDP.AddBufToSndList(ref sndBytes, 0xF039, SubnetID, DeviceID, false, true, true, false, DeviceIP, this as DeviceBasic))//发送系统网络相关设置
                {
                    sndBytes = null;
                    isSaveNetworkInfo = false;//保存数据将保存标志取消
                }
                else
                    return false;
            }
            return true;
        } //发送网络参数

        /// <summary>
        /// Reply layout: byte 25 is the connection type, 26–45 the group name, 46–65 the project
        /// name, 66–73 the user name and 74–81 the password. Each string field is decoded by
        /// Byte2String.
        /// </summary>
        public Boolean ReadRemoteProjectInfo()
        {
            Byte[] recData = null;
            if (HDLUDP.AddBufToSndList(ref recData, 0x3007, SubnetID, DeviceID, false, true, true, false, DeviceIP, this as DeviceBasic))//读远程工程组态信息
            {
                ConnWorkType = recData[25];
                Byte[] tempByte = new Byte[20];
                for (int i = 0; i < 20; i++)
                {
                    tempByte[i] = recData[26 + i];
                }
                GroupName = CommonFunction.Byte2String(tempByte);
                tempByte = new Byte[20];
                for (int i = 0; i < 20; i++)
                {
                    tempByte[i] = recData[46 + i];
                }
                ProjectName = CommonFunction.Byte2String(tempByte);
                tempByte = new Byte[8];
                for (int i = 0; i < 8; i++)
                {
                    tempByte[i] = recData[66 + i];
                }
                UserName = CommonFunction.Byte2String(tempByte);
                tempByte = new Byte[8];
                for (int i = 0; i < 8; i++)
                {
                    tempByte[i] = recData[74 + i];
                }
                Password = CommonFunction.Byte2String(tempByte);
                recData = null;
                tempByte = null;

                isSaveRemoteProjectInfo = false;//读取数据将保存标志清除
                CommonFunction.TimeBetwnNext(10, this);

                // A failed URL read returns false even though the project fields above are already
                // updated and their save flag cleared.
                if (ConnWorkType == 3)//URL工程
                    if (!ReadURLInfo()) return false;
            }
            else
                return false;
            return true;
        }//读取远程工程组态信息

        /// <summary>
        /// Frame layout mirrors the read: byte 0 type, 1–20 group, 21–40 project, 41–48 user, 49–56
        /// password; unused bytes stay zero.
        /// </summary>
        public Boolean SaveRemoteProjectInfo(Byte PageIndex)
        {
            if (PageIndex == 0 || isSaveRemoteProjectInfo)
            {
                Byte[] sndBytes = new Byte[57];
                sndBytes[0] = ConnWorkType;
                Byte[] stringByte = CommonFunction.StringToByte(GroupName);
                // Array.Copy uses the encoded length, so a string longer than its field spills
                // into the next field. One that runs past byte 56 makes Array.Copy throw
                // ArgumentException.
                Array.Copy(stringByte, 0, sndBytes, 1, stringByte.Length);
                stringByte = CommonFunction.StringToByte(ProjectName);
                Array.Copy(stringByte, 0, sndBytes, 21, stringByte.Length);
                stringByte = CommonFunction.StringToByte(UserName);
                Array.Copy(stringByte, 0, sndBytes, 41, stringByte.Length);
                stringByte = CommonFunction.StringToByte(Password);
                Array.Copy(stringByte, 0, sndBytes, 49, stringByte.Length);

                if (HDLUDP.AddBufToSndList(ref sndBytes, 0x3003, SubnetID, DeviceID, false, true, true, false, DeviceIP, this as DeviceBasic))//修改远程工程组态信息
                {
                    sndBytes = null;
                    isSaveRemoteProjectInfo = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            return true;
        }//修改远程工程组态信息

        public Boolean ReadRemoteServerInfo()
        {
            Byte[] recData = null;
            if (HDLUDP.AddBufToSndList(ref recData, 0x3009, SubnetID, DeviceID, false, true, true, false, DeviceIP, this as DeviceBasic))//读远程工程服务器信息
            {
                // The d3 format pads each byte to three digits, so 8 reads as 008 and 200 stays
                // 200.
                ServerIP1 = recData[25].ToString("d3") + "." + recData[26].ToString("d3") + "." + recData[27].ToString("d3") + "." + recData[28].ToString("d3");
                // Big-endian, like the network port: bytes 0x1F and 0x90 give 31 * 256 + 144 =
                // 8080.
                ServerPort1 = recData[29] * 256 + recData[30];
                ServerIP2 = recData[31].ToString("d3") + "." + recData[32].ToString("d3") + "." + recData[33].ToString("d3") + "." + recData[34].ToString("d3");
                ServerPort2 = recData[35] * 256 + recData[36];
                ConnectionDHCP = recData[37];
                ZoneValue = recData[38];
                // ZoneValue at byte 38 is always read. ZoneTime at byte 39 is read only when the
                // length check passes; otherwise it keeps its previous value.
                isShowZoneAndTime = recData.Length >= 42;
                if (isShowZoneAndTime)//错开模块显示
                    ZoneTime = recData[39];

                isSaveRemoteServerInfo = false;//读取数据将保存标志清除
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            return true;
        }//读取远程工程服务器信息

        /// <summary>
        /// Frame layout: 0–3 ServerIP1, 4–5 ServerPort1, 6–9 ServerIP2, 10–11 ServerPort2, 12
        /// ConnectionDHCP, 13 ZoneValue, 14 ZoneTime. ZoneTime is sent even when isShowZoneAndTime
        /// is false.
        /// </summary>
        public Boolean SaveRemoteServerInfo(Byte PageIndex)
        {
            if (PageIndex == 0 || isSaveRemoteServerInfo)
            {
                Byte[] sndBytes = new Byte[15];
                for (int i = 0; i < 4; i++)
                {
                    sndBytes[i] = Byte.Parse(ServerIP1.Split('.')[i]);
                }
                // In the default unchecked context, the Byte cast keeps only the low 8 bits. A
                // port above 65535 is therefore sent changed instead of throwing as in
                // SaveNetworkInfo.
                sndBytes[4] = (Byte)(ServerPort1 / 256);
                sndBytes[5] = (Byte)(ServerPort1 % 256);
                for (int i = 0; i < 4; i++)
                {
                    sndBytes[i + 6] = Byte.Parse(ServerIP2.Split('.')[i]);
                }
                sndBytes[10] = (Byte)(ServerPort2 / 256);
                sndBytes[11] = (Byte)(ServerPort2 % 256);
                sndBytes[12] = ConnectionDHCP;
                sndBytes[13] = ZoneValue;
                sndBytes[14] = ZoneTime;

                if (HDLUDP.AddBufToSndList(ref sndBytes, 0x3005, SubnetID, DeviceID, false, true, true, false, DeviceIP, this as DeviceBasic))//修改远程工程服务器信息
                {
                    sndBytes = null;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
            }
            return true;
        }//修改远程工程服务器信息

        /// <summary>
        /// Copies 68 bytes from reply offset 25; a reply shorter than 93 bytes makes Array.Copy
        /// throw ArgumentException.
        /// </summary>
        public Boolean ReadURLInfo()
        {
            Byte[] recData = null;
            if (HDLUDP.AddBufToSndList(ref recData, 0x3020, SubnetID, DeviceID, false, true, true, false, this as DeviceBasic))//读取轻API URL
            {
                Byte[] tempData = new Byte[68];
                Array.Copy(recData, 25, tempData, 0, tempData.Length);
                URLInfo = CommonFunction.Byte2String(tempData);

                isSaveURLInfo = false;//读取数据将保存标志清除
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            return true;
        }//读取轻API URL

        /// <summary>
        /// Sends unconditionally, leaving the caller to decide whether to save. The encoded URL is
        /// cut or zero-padded to exactly 68 bytes, so an 80-byte encoding loses its last 12 bytes.
        /// </summary>
        public Boolean SaveURLInfo()
        {
            Byte[] tempGetData = CommonFunction.StringToByte(URLInfo);
            Byte[] tempData = new Byte[68];

            if (tempGetData.Length <= 68)
                tempGetData.CopyTo(tempData, 0);
            else
                Array.Copy(tempGetData, 0, tempData, 0, 68);

            if (HDLUDP.AddBufToSndList(ref tempData, 0x3022, SubnetID, DeviceID, false, true, true, false, this as DeviceBasic))//修改轻API URL
            {
                isSaveURLInfo = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else
                return false;
            return true;
        } //保存轻API URL
        #endregion
    }
}
