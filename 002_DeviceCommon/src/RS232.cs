/*
 * Keeps a device's serial-link setup in memory and copies it to and from the device: RS232 and
 * RS485 port parameters, a mode byte, the serial-to-bus command table with its bus targets, the
 * bus-to-serial command table with its reply entries, and a 16-entry filter list. Each read or
 * write is one HDLUDP.AddBufToSndList exchange. On success, the reply comes back in the same
 * buffer and its fixed byte offsets are copied into model objects, and every failed exchange makes
 * the method return false at once. Entries are found or created by LoopID, so repeated reads
 * update the same objects. Reads clear each entry's save flag, and saves send flagged entries, or
 * every entry when PageIndex is 0. Item changes are re-raised through NotifyPropertyChanged under
 * prefixed names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.Diagnostics;
using DeviceCommon;
using static DeviceCommon.PanelAC;



namespace DeviceCommon
{
    /// <summary>
    /// Each entry carries its own save flags (isSave232Param, isSaveName, isSaveTargets,
    /// isSaveParam, isSavePortInfo, isSaveSensorInfo). Reads clear them after loading, and
    /// SaveDeviceConfig and the RS485 save methods send an entry only when its flag is set, unless
    /// PageIndex is 0. Code that edits an entry must leave its flag set for the change to reach the
    /// device.
    /// </summary>
    public class RS232 : DeviceBasic
    {

        /// <summary>
        /// Holds the mode byte read with code 58412 and written with code 58414. It has no
        /// JsonProperty attribute, unlike the two fields below.
        /// </summary>
        private byte _RS232ToBusMode;

        /// <summary>
        /// The attribute makes Json.NET include this private field. Outside code can read it only
        /// through RS232JsonMark, which has no setter.
        /// </summary>
        [JsonProperty]
        private string _RS232JsonMark = "RS232";

        /// <summary>
        /// The save path sends the mode byte when this is true or when PageIndex is 0. A successful
        /// read or save sets it back to false.
        /// </summary>
        [JsonProperty]
        private bool _isSaveRS232Mode = false;

        #region 属性与事件

        /// <summary>
        /// The RS232 port is read with code 58396 and saved with code 58398. Both calls copy Param1
        /// and Param2 only.
        /// </summary>
        public RS232PortParam myRS232PortParam = new RS232PortParam();
        /// <summary>
        /// The RS485 port is handled only by ReadRS485SerisPort and SaveRS485SerisPort, never by
        /// ReadDeviceConfig or SaveDeviceConfig.
        /// </summary>
        public RS232PortParam myRS485PortParam = new RS232PortParam();
        /// <summary>
        /// Indexed by LoopID starting at 1. Read methods reuse an existing entry with the same
        /// LoopID, so the count only grows up to the last MaxCount used.
        /// </summary>
        public ObservableCollection<RS232ToBus> myRS232ToBus = new ObservableCollection<RS232ToBus>();
        /// <summary>
        /// Each BusToRS232 entry owns a ControlTarget list of RS232ToBus objects, one per target
        /// slot up to MaxTargetCount.
        /// </summary>
        public ObservableCollection<BusToRS232> myBusToRS232 = new ObservableCollection<BusToRS232>();
        public ObservableCollection<RS232ToBus> myRS485ToBus = new ObservableCollection<RS232ToBus>();
        public ObservableCollection<BusToRS232> myBusToRS485 = new ObservableCollection<BusToRS232>();
        /// <summary>
        /// Cleared and, for RS232SpecialDeviceTypeAs1033 devices, refilled with 16 SensorInfo
        /// objects (ID 0 to 15) by page 0 or 4 of ReadDeviceConfig.
        /// </summary>
        public ObservableCollection<SensorInfo> myFilterList = new ObservableCollection<SensorInfo>();

        /// <summary>
        /// Only element 0 is read, by MaxTargetCount, ReadRS485ToBusCommandList and
        /// ReadBusToRS485CommandList. An empty collection makes all three ignore the mode and use
        /// their device-type defaults.
        /// </summary>
        public ObservableCollection<byte> ProRS232Mode = new ObservableCollection<byte>();

        /// <summary>
        /// The collections start empty, so every item reaches them through Add and gets its change
        /// handler from the CollectionChanged handlers wired here.
        /// </summary>
        public RS232()
        {
            myRS232PortParam.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MyRS232PortParam_PropertyChanged);
            myRS485PortParam.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MyRS485PortParam_PropertyChanged);
            myRS232ToBus.CollectionChanged += new NotifyCollectionChangedEventHandler(MyRS232ToBus_CollectionChanged);
            myBusToRS232.CollectionChanged += new NotifyCollectionChangedEventHandler(MyBusToRS232_CollectionChanged);
            myFilterList.CollectionChanged += new NotifyCollectionChangedEventHandler(MyFilterList_CollectionChanged);
            ProRS232Mode.CollectionChanged += new NotifyCollectionChangedEventHandler(ProRS232Mode_CollectionChanged);
        }

        /// <summary>
        /// Only a Replace, such as ProRS232Mode[0] = 2 on a non-empty collection, raises a
        /// notification. Adding the first element does not.
        /// </summary>
        void ProRS232Mode_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(ProRS232Mode, "ProRS232Mode");
            }
        }

        /// <summary>
        /// ReadDeviceConfig adds new SensorInfo objects after clearing the list, so each read hooks
        /// the new items through this Add branch.
        /// </summary>
        void MyFilterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp != null && temp is SensorInfo)
                    {
                        (temp as SensorInfo).PropertyChanged += MyFilterList_PropertyChanged2;
                    }
                }
            }
        }

        /// <summary>
        /// The sender is passed as the value and the name gets a prefix. A SensorInfo change named
        /// Enable would be raised as myFilterList_Enable.
        /// </summary>
        void MyFilterList_PropertyChanged2(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myFilterList_" + e.PropertyName);
        }

        /// <summary>
        /// Subscribes each added BusToRS232 to RS232_PropertyChanged1. That handler uses the
        /// three-argument (object, value, name) signature that BusToRS232.PropertyChanged takes,
        /// not the standard PropertyChangedEventArgs form.
        /// </summary>
        void MyBusToRS232_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp != null && temp is BusToRS232)
                    {
                        (temp as BusToRS232).PropertyChanged += RS232_PropertyChanged1;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the object and its new value through unchanged and only adds the myBusToRS232_
        /// prefix to the property name.
        /// </summary>
        void RS232_PropertyChanged1(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myBusToRS232_" + propertyname);
        }

        /// <summary>
        /// RS232ToBus items get the same three-argument forwarding as BusToRS232 items, with a
        /// different prefix.
        /// </summary>
        void MyRS232ToBus_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp != null && temp is RS232ToBus)
                    {
                        (temp as RS232ToBus).PropertyChanged += RS232_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// A change named Name on an RS232ToBus entry would be raised as myRS232ToBus_Name, with
        /// the entry as the object and the new name as the value.
        /// </summary>
        void RS232_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myRS232ToBus_" + propertyname);
        }

        /// <summary>
        /// Passes the whole port object, not the changed value, and prefixes the name with
        /// myRS485PortParam_.
        /// </summary>
        void MyRS485PortParam_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(myRS485PortParam, "myRS485PortParam_" + e.PropertyName);
        }

        /// <summary>
        /// Same pattern for the RS232 port: the object itself is the value and the name is prefixed
        /// with myRS232PortParam_.
        /// </summary>
        void MyRS232PortParam_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(myRS232PortParam, "myRS232PortParam_" + e.PropertyName);
        }

        public string RS232JsonMark
        {
            get
            {
                return _RS232JsonMark;
            }
        }

        /// <summary>
        /// The setter notifies on every assignment, including one that keeps the same value. It
        /// does not set isSaveRS232Mode, so saving a changed mode needs that flag set separately or
        /// a PageIndex 0 save.
        /// </summary>
        public byte RS232ToBusMode
        {
            get
            {
                return _RS232ToBusMode;
            }
            set
            {
                _RS232ToBusMode = value;
                NotifyPropertyChanged(_RS232ToBusMode, "RS232ToBusMode");
            }
        }

        /// <summary>
        /// Each assignment raises a notification carrying the new flag value.
        /// </summary>
        public bool isSaveRS232Mode
        {
            get
            {
                return _isSaveRS232Mode;
            }
            set
            {
                _isSaveRS232Mode = value;
                NotifyPropertyChanged(_isSaveRS232Mode, "");
            }
        }

        /// <summary>
        /// Recomputed on every read, and used as the loop limit in every target-list read. A change
        /// to DeviceType or ProRS232Mode between two reads changes how many targets are fetched.
        /// </summary>
        public byte MaxTargetCount
        {
            get
            {
                // Trace: a device in RS232DeviceLisRS232TargettWith20 gives 20. If it is also in
                // RS232DeviceListWithReply and ProRS232Mode[0] is 0, the result is 10; values 1 or
                // 2 keep 20, and any other value also stays at 20. A device not in the first list
                // but in RS232SpecialDeviceTypeAsModbus gives 1. Every other device gives 48.
                byte temp = 48;
                if (Rs232DeviceTypeList.RS232DeviceLisRS232TargettWith20.Contains(DeviceType))
                {
                    temp = 20;
                    if (Rs232DeviceTypeList.RS232DeviceListWithReply.Contains(DeviceType) && ProRS232Mode.Count > 0)
                    {
                        if (ProRS232Mode[0] == 0)
                        {
                            temp = 10;
                        }
                        else if (ProRS232Mode[0] == 1 || ProRS232Mode[0] == 2)
                        {
                            temp = 20;
                        }
                    }
                }
                else if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                {
                    temp = 1;
                }
                return temp;
            }
        }
        /// <summary>
        /// Upper bound for the command byte count read from replies. A reply count above it is
        /// treated as 0, so no command bytes are copied.
        /// </summary>
        public int MaxCharCount
        {
            get
            {
                int temp = intMaxValue;
                // Devices in HDLRCUDeviceTypeLists are limited to 33 bytes, and every other device
                // is limited to intMaxValue.
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)) temp = 33;
                return temp;
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 读取设备缺省配置
        /// </summary>
        public void ReadRS232DefaulConfig()
        {
            // While this flag is true, ReadDeviceConfig forces the RS232 Param2 to 1 and reads the
            // full reply list of every bus-to-RS232 command, whatever its enable byte.
            isReadDefaultConfig = true;
            try
            {
                // Page 0 reads every section. The bool result is not checked here, so this method
                // tells the caller nothing about success.
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                // Catching here lets the flag reset below still run when the read throws, so later
                // ordinary reads are not treated as default reads.
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// PageIndex selects sections: 1 is port and mode, 2 is RS232-to-bus commands, 3 is
        /// bus-to-RS232 commands, 4 is the filter list, and 0 is all of them. The common header
        /// read comes first and base.ReadDeviceConfig comes last. A false from any exchange ends
        /// the read early, and sections already filled keep their new values.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // Passed by ref to each exchange. It goes in as the request payload and comes back as
            // the reply, so every read below takes its values from fixed offsets in the returned
            // array.
            byte[] SndByte = null;
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            if (PageIndex == 0 || PageIndex == 1)
            {
                // No request payload is built for this exchange. Reply bytes 26 and 27 become the
                // two port parameters.
                if (HDLUDP.AddBufToSndList(ref SndByte, 58396, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    myRS232PortParam.Param1 = SndByte[26];
                    myRS232PortParam.Param2 = SndByte[27];
                    // A default read replaces the device's Param2 with 1, whatever the reply held.
                    if(isReadDefaultConfig)myRS232PortParam.Param2 = 1;
                    // Cleared after the assignments so the values just read from the device count
                    // as unchanged until edited.
                    myRS232PortParam.isSavePortInfo = false;
                    // TimeBetwnNext follows each successful exchange in this file, with 10 after
                    // reads and 20 after saves.
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #region 获取RS232模式
                // Devices in RS232DeviceTypeWithoutMode skip the mode exchange, so RS232ToBusMode
                // keeps whatever value it already had.
                if (Rs232DeviceTypeList.RS232DeviceTypeWithoutMode.Contains(DeviceType)) { }
                else
                {
                    SndByte = null;
                    if (HDLUDP.AddBufToSndList(ref SndByte, 58412, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // Both setters raise notifications here. The flag is cleared after the
                        // mode is assigned so the new mode is not marked for saving.
                        RS232ToBusMode = SndByte[26];
                        isSaveRS232Mode = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                #endregion 获取RS232模式
            }
            // Reported even when page 1 was not selected, so every read starts progress at 1.
            OnProcess(1);
            #region 读取RS232
            if (PageIndex == 0 || PageIndex == 2)
            {
                // Command count: 99 by default, 200 for RS232DeviceLisRS232tWith200CMD devices,
                // and 600 for Modbus-type devices. The 200-command list is checked first.
                int MaxCount = 99;
                if (Rs232DeviceTypeList.RS232DeviceLisRS232tWith200CMD.Contains(DeviceType))
                {
                    MaxCount = 200;
                }
                else if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                {
                    MaxCount = 600;//实际最大50个命令 每组12个字节*50 可满足需求600个
                }
                for (int k = 1; k <= MaxCount; k++)
                {
                    RS232ToBus temp = null;
                    // Reusing the entry with the same LoopID keeps its object, its change
                    // subscription and any UI binding. Only missing LoopIDs get new entries, which
                    // are hooked on Add.
                    if (myRS232ToBus.Where(p => p.LoopID == k).Count() > 0)
                    {
                        temp = myRS232ToBus.Where(p => p.LoopID == k).FirstOrDefault();
                    }
                    else
                    {
                        temp = new RS232ToBus(DeviceGuid);
                        temp.LoopID = k;
                        myRS232ToBus.Add(temp);
                    }
                    #region 获取RS232命令列表
                    // Modbus-type devices have no command-content exchange, so their entries get
                    // only a name and a target list from this loop.
                    if (!Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                    {
                        // The one-byte command index only meets k up to 200 here, because
                        // Modbus-type devices, where k reaches 600, skip this block.
                        SndByte = new byte[] { (byte)k };
                        if (HDLUDP.AddBufToSndList(ref SndByte, 58384, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            // Reply layout: byte 27 is the enable, 28 the format, 29 onward the
                            // command bytes, and 62 the byte count.
                            temp.FunctionEnable = SndByte[27];
                            temp.FormatType = SndByte[28];
                            temp.EndCount = SndByte[62];
                            // Example: with MaxCharCount 33 and 40 in byte 62, EndCount becomes 0,
                            // RSCMD stays empty, and the highest offset ever copied is 29 + 32 =
                            // 61.
                            if (temp.EndCount > MaxCharCount) temp.EndCount = 0;
                            // Cleared before filling so that a shorter command read over an
                            // existing entry leaves no old bytes behind.
                            temp.RSCMD.Clear();
                            for (int t = 0; t < temp.EndCount; t++)
                            {
                                temp.RSCMD.Add(SndByte[29 + t]);
                            }
                            temp.isSave232Param = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    #endregion 获取RS232命令列表

                    #region 获取RS232命令名称
                    if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                    {
                        // Modbus-type devices address commands with a zero-based two-byte index,
                        // high byte first. For k = 300 the index is 299, sent as 1 and 43.
                        SndByte = new byte[] { (byte)((k - 1) / 256), (byte)((k - 1) % 256) };
                        if (HDLUDP.AddBufToSndList(ref SndByte, 7952, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this,true,SndByte[0],SndByte[1]))
                        {
                            // Every name is a fixed 20-byte field starting at reply offset 27,
                            // turned into text by CommonFunction.Byte2String.
                            byte[] TempByte = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                TempByte[j] = SndByte[27 + j];
                            }
                            temp.Name = CommonFunction.Byte2String(TempByte);
                            temp.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    else
                    {
                        // Other devices send the plain one-byte command number and also pass it as
                        // the extra argument to the exchange.
                        SndByte = new byte[] { (byte)k };
                        if (HDLUDP.AddBufToSndList(ref SndByte, 58392, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            byte[] TempByte = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                TempByte[j] = SndByte[27 + j];
                            }
                            temp.Name = CommonFunction.Byte2String(TempByte);
                            temp.isSaveName = false;
                
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                    }
                    #endregion 获取RS232命令名称

                    #region 读取命令对应的控制列表
                    // Cleared first, so an entry whose enable byte is not 1 ends the read with no
                    // targets instead of stale ones.
                    temp.Targets.Clear();
                    if (temp.FunctionEnable == 1)
                    {
                        // Reads MaxTargetCount targets for this command. A failed target exchange
                        // fails the whole page.
                        if (!ReadRS232ToBusTargetList(temp)) return false;
                    }
                    #endregion 读取命令对应的控制列表
                    // Integer progress from 10 to 20. With MaxCount 99 and k = 50, it reports 10 +
                    // 500 / 99 = 15.
                    OnProcess(10 + k * 10 / MaxCount);
                }
            }
            #endregion 读取RS232

            #region 读取Bus to RS232
            if (PageIndex == 0 || PageIndex == 3)
            {
                // Only device types in RS232DeviceTypeHasBusToRS232DeviceTypeList have this table.
                // Others leave myBusToRS232 as it was.
                if (Rs232DeviceTypeList.RS232DeviceTypeHasBusToRS232DeviceTypeList.Contains(DeviceType))
                {
                    byte MaxCount = 99;//小于17.4.18后的固件的最大命令个数
                    if (Rs232DeviceTypeList.RS232DeviceLisRS232tWith200CMD.Contains(DeviceType))
                    {
                        MaxCount = 200;
                    }
                    // The byte counter needs MaxCount below 255. At 255, i would wrap to 0 after
                    // 255 and the loop would never end.
                    for (byte i = 1; i <= MaxCount; i++)
                    {
                        BusToRS232 temp = null;
                        if (myBusToRS232.Where(p => p.LoopID == i).Count() > 0)
                        {
                            temp = myBusToRS232.Where(p => p.LoopID == i).FirstOrDefault();
                        }
                        else
                        {
                            temp = new BusToRS232(DeviceGuid);
                            temp.LoopID = i;
                            myBusToRS232.Add(temp);
                        }
                        #region 获取BUS to RS232命令参数
                        // A one-byte command index. Reply byte 27 is the enable and bytes 28 to 31
                        // are the four parameters.
                        SndByte = new byte[] { i };
                        if (HDLUDP.AddBufToSndList(ref SndByte, 58400, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            temp.FunctionEnable = SndByte[27];
                            temp.Param1 = SndByte[28];
                            temp.Param2 = SndByte[29];
                            temp.Param3 = SndByte[30];
                            temp.Param4 = SndByte[31];
                            temp.isSaveParam = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        #endregion 获取BUS to RS232命令参数

                        #region 获取BUS to RS232命令名称
                        SndByte = new byte[] { i };
                        // The name reply uses the same 20-byte field at offset 27 as the RS232
                        // command names.
                        if (HDLUDP.AddBufToSndList(ref SndByte, 58408, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                        {
                            byte[] TempByte = new byte[20];
                            for (int j = 0; j < 20; j++)
                            {
                                TempByte[j] = SndByte[27 + j];
                            }
                            temp.Name = CommonFunction.Byte2String(TempByte);
                            temp.isSaveName = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else return false;
                        #endregion 获取BUS to RS232命令名称

                        #region 读取命令对应的控制列表
                        // Cleared first so that both branches below rebuild the reply list from
                        // scratch.
                        temp.ControlTarget.Clear();
                        // Only the enable value 0x58, or a default read, fetches the stored reply
                        // entries from the device.
                        if (temp.FunctionEnable == 0x58 || isReadDefaultConfig)
                        {
                            if (!ReadBusToRS232TargetList(temp)) return false;
                        }
                        else
                        {
                            // Otherwise each of the MaxTargetCount slots gets an empty entry whose
                            // RSCMD holds intMaxValue zeros. The list then fills exactly the
                            // command area of the save buffer, bytes 4 to intMaxValue + 3 of an
                            // intMaxValue + 5 array.
                            for (byte j = 1; j <= MaxTargetCount; j++)
                            {
                                RS232ToBus TempController = new RS232ToBus(DeviceGuid);
                                TempController.LoopID = j;
                                TempController.FunctionEnable = 0;
                                TempController.FormatType = 0;
                                TempController.RSCMD.Clear();
                                TempController.EndCount = (byte)intMaxValue;
                                for (int cmd = 0; cmd < TempController.EndCount; cmd++)
                                {
                                    TempController.RSCMD.Add(0);
                                }
                                temp.ControlTarget.Add(TempController);
                            }
                        }
                        #endregion 读取命令对应的控制列表
                        // Progress runs from 20 to 30 over this table. The integer division makes
                        // steps uneven, for example 20 + 1 * 10 / 99 = 20.
                        OnProcess(20 + i * 10 / MaxCount);
                    }
                }
            }
            #endregion 读取Bus to RS232

            #region 获取RS485命令
            if (PageIndex == 0 || PageIndex == 4)
            {
                // Cleared for every device type on pages 0 and 4, but refilled only for
                // RS232SpecialDeviceTypeAs1033 devices, so other devices end with an empty filter
                // list.
                myFilterList.Clear();
                if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAs1033.Contains(DeviceType))
                {
                    // Exactly 16 entries, indexed 0 to 15. Reply byte 26 is the enable, and bytes
                    // 27 and 28 are the subnet and device IDs.
                    for (byte i = 0; i < 16; i++)
                    {
                        SndByte = new byte[] { i };
                        if (HDLUDP.AddBufToSndList(ref SndByte, 7356, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            // A new SensorInfo is created on each read, and the Add hooks its
                            // change handler through MyFilterList_CollectionChanged.
                            SensorInfo kl = new SensorInfo(ProjectGuid);
                            kl.ID = i;
                            kl.Enable = SndByte[26];
                            kl.SetSubnetIDAndDeviceIDManual(SndByte[27], SndByte[28]);
                            kl.isSaveSensorInfo = false;
                            myFilterList.Add(kl);
                        }
                        else return false;
                        // Progress from 30 toward 40. The last entry, i = 15, reports 30 + 150 /
                        // 16 = 39.
                        OnProcess(30 + i * 10 / 16);
                    }
                }
            }
            #endregion 获取RS485命令
            // The base read comes last. If it fails the whole call returns false, even though
            // every section above has already been updated.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            SndByte = null;
            return true;
        }

        /// <summary>
        /// Reads the RS485 port pair with the same reply layout as the RS232 port read.
        /// ReadDeviceConfig does not call it.
        /// </summary>
        public bool ReadRS485SerisPort()
        {
            byte[] SndByte = null;
            // Bytes 26 and 27 of the reply go to Param1 and Param2, and the save flag is cleared
            // afterwards.
            if (HDLUDP.AddBufToSndList(ref SndByte, 55901, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                myRS485PortParam.Param1 = SndByte[26];
                myRS485PortParam.Param2 = SndByte[27];
                if(isReadDefaultConfig)myRS485PortParam.Param2 = 1;
                myRS485PortParam.isSavePortInfo = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }

        /// <summary>
        /// Returns true without sending when PageIndex is not 0 and the RS485 port is not flagged.
        /// </summary>
        public bool SaveRS485SerisPort(byte PageIndex)
        {
            byte[] SndByte = null;
            if (PageIndex == 0 || myRS485PortParam.isSavePortInfo)
            {
                // Two-byte payload, Param1 then Param2, matching the two bytes read back by
                // ReadRS485SerisPort.
                SndByte = new byte[2];
                SndByte[0] = myRS485PortParam.Param1;
                SndByte[1] = myRS485PortParam.Param2;

                if (HDLUDP.AddBufToSndList(ref SndByte, 55903, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    myRS485PortParam.isSavePortInfo = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// The count depends on device type and mode. For RS232485ToBusDevice1 devices in
        /// RS232DeviceListWithReply, mode 0 gives 99, mode 1 gives 0 and mode 2 gives 200. Other
        /// modes, or an empty ProRS232Mode, keep 200, and all other devices use 99.
        /// </summary>
        public bool ReadRS485ToBusCommandList(byte bytProcess = 40)
        {
            byte MaxCount = 99;
            if (Rs232DeviceTypeList.RS232485ToBusDevice1.Contains(DeviceType))
            {
                MaxCount = 200;
                if (Rs232DeviceTypeList.RS232DeviceListWithReply.Contains(DeviceType) && ProRS232Mode.Count > 0)
                {
                    if (ProRS232Mode[0] == 0)
                    {
                        MaxCount = 99;
                    }
                    else if (ProRS232Mode[0] == 1)
                    {
                        MaxCount = 0;
                    }
                    else if (ProRS232Mode[0] == 2)
                    {
                        MaxCount = 200;
                    }
                }
            }
            // With MaxCount 0 the loop does not run and the method returns true with the table
            // unchanged. That also keeps the progress division below from running with a zero
            // divisor.
            for (byte i = 1; i <= MaxCount; i++)
            {
                RS232ToBus temp = null;
                if (myRS485ToBus.Where(p => p.LoopID == i).Count() > 0)
                {
                    temp = myRS485ToBus.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    temp = new RS232ToBus(DeviceGuid);
                    temp.LoopID = i;
                    myRS485ToBus.Add(temp);
                }

                #region 获取RS485命令列表
                byte[] SndByte = new byte[] { i };
                // The same reply layout as the RS232 command read: enable at 27, format at 28,
                // command bytes from 29, and count at 62, capped by MaxCharCount.
                if (HDLUDP.AddBufToSndList(ref SndByte, 55889, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                {
                    temp.FunctionEnable = SndByte[27];
                    temp.FormatType = SndByte[28];
                    temp.EndCount = SndByte[62];
                    if (temp.EndCount > MaxCharCount) temp.EndCount = 0;
                    temp.RSCMD.Clear();
                    for (int t = 0; t < temp.EndCount; t++)
                    {
                        temp.RSCMD.Add(SndByte[29 + t]);
                    }
                    temp.isSave232Param = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 获取RS485命令列表

                #region 获取RS485命令名称
                SndByte = new byte[] { i };
                // Names use the same 20-byte field at offset 27 as the other tables.
                if (HDLUDP.AddBufToSndList(ref SndByte, 55897, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                {
                    byte[] TempByte = new byte[20];
                    for (int j = 0; j < 20; j++)
                    {
                        TempByte[j] = SndByte[27 + j];
                    }
                    temp.Name = CommonFunction.Byte2String(TempByte);
                    temp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 获取RS485命令名称

                #region 读取命令对应的控制列表
                // Targets are fetched only for entries whose enable byte is 1. Every other entry
                // keeps an empty list.
                temp.Targets.Clear();
                if (temp.FunctionEnable == 1)
                {
                    if (!ReadRS485ToBusTargetList(temp)) return false;
                }
                #endregion 读取命令对应的控制列表
                // Progress starts at bytProcess, 40 by default, and advances by up to 10 across
                // the commands.
                OnProcess(bytProcess + i * 10 / MaxCount);
            }
            return true;
        }

        /// <summary>
        /// Walks every entry in myRS485ToBus, not only those up to the current MaxCount. Each entry
        /// goes out as three possible exchanges: command content, name, then targets.
        /// </summary>
        public bool SaveRS485ToBusCommandList(byte PageIndex, byte bytProcess = 30)
        {
            byte[] SndByte = null;
            #region 保存RS485命令
            for (int k = 0; k < myRS485ToBus.Count; k++)
            {
                if (PageIndex == 0 || myRS485ToBus[k].isSave232Param)
                {
                    // Layout: byte 0 is LoopID, 1 the enable, 2 the format, 3 onward the command
                    // bytes, and the last byte EndCount. RSCMD must hold at most intMaxValue bytes
                    // or Array.Copy throws. Five command bytes fill offsets 3 to 7 and leave the
                    // rest zero.
                    SndByte = new byte[4 + intMaxValue];
                    SndByte[0] = Convert.ToByte(myRS485ToBus[k].LoopID);  //命令 1字节
                    SndByte[1] = Convert.ToByte(myRS485ToBus[k].FunctionEnable); //启用功能
                    SndByte[2] = Convert.ToByte(myRS485ToBus[k].FormatType);  //格式类型
                    Array.Copy(myRS485ToBus[k].RSCMD.ToArray(), 0, SndByte, 3, myRS485ToBus[k].RSCMD.Count); //RS232命令回传命令
                    SndByte[SndByte.Length - 1] = myRS485ToBus[k].EndCount;
                    if (HDLUDP.AddBufToSndList(ref SndByte, 55891, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)myRS485ToBus[k].LoopID))
                    {
                        myRS485ToBus[k].isSave232Param = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }

                #region 保存命令名称
                if (PageIndex == 0 || myRS485ToBus[k].isSaveName)
                {
                    // Name buffer: byte 0 is LoopID, followed by up to 20 encoded name bytes. A
                    // longer name is cut to 20 bytes, and a shorter one leaves the remaining bytes
                    // zero.
                    SndByte = new byte[21];
                    SndByte[0] = Convert.ToByte(myRS485ToBus[k].LoopID);  //命令 1字节
                    byte[] name = CommonFunction.StringToByte(myRS485ToBus[k].Name);
                    if (name.Length <= 20) name.CopyTo(SndByte, 1);
                    else Array.Copy(name, 0, SndByte, 1, 20);
                    if (HDLUDP.AddBufToSndList(ref SndByte, 55899, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myRS485ToBus[k].isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                #endregion 保存命令名称

                #region 保存控制列表
                // Targets can hold entries that were never flagged. A PageIndex 0 save sends every
                // one except those whose Type is 0 or 0xff.
                if (myRS485ToBus[k].Targets != null)
                {
                    foreach (ControlTargets kl in myRS485ToBus[k].Targets)
                    {
                        if (PageIndex == 0 || kl.isSaveTargets)
                        {
                            // On a full save, targets with Type 0 or 0xff are only marked saved
                            // and never sent. A flagged save with a nonzero PageIndex sends them
                            // anyway.
                            if (PageIndex == 0 && (kl.Type == 0 || kl.Type == 0xff))
                            {
                                kl.isSaveTargets = false;
                            }
                            else
                            {
                                // Target layout, 9 bytes: command LoopID, target ID, type, subnet,
                                // device, then Param1 to Param4. The command number and target ID
                                // are also passed as the exchange's extra arguments.
                                SndByte = new byte[9];
                                SndByte[0] = Convert.ToByte(myRS485ToBus[k].LoopID);  //命令 1字节
                                SndByte[1] = Convert.ToByte(kl.ID);  //序号 1字节
                                SndByte[2] = kl.Type;  //类型
                                SndByte[3] = kl.SubnetID;  //子网
                                SndByte[4] = kl.DeviceID;    //设备
                                SndByte[5] = kl.Param1;  //参数 1
                                SndByte[6] = kl.Param2;  //参数 2
                                SndByte[7] = kl.Param3;  //参数 3
                                SndByte[8] = kl.Param4;  //参数 4

                                if (HDLUDP.AddBufToSndList(ref SndByte, 55895, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)myRS485ToBus[k].LoopID, kl.ID))
                                {
                                    kl.isSaveTargets = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else return false;
                            }
                        }
                    }
                }
                #endregion 保存控制列表
                // The division is safe from zero because the loop body only runs when the
                // collection has entries. The result goes from bytProcess up to bytProcess + 9.
                OnProcess(bytProcess + 10 * k / myRS485ToBus.Count);
            }
            #endregion 保存RS485命令

            return true;
        }

        /// <summary>
        /// Reads every target slot from 1 to MaxTargetCount with a two-byte request (command,
        /// slot). Reply byte 28 is the type, 29 and 30 the subnet and device, and 31 to 34 the
        /// parameters.
        /// </summary>
        public bool ReadRS485ToBusTargetList(RS232ToBus temp)
        {
            int addr = 55893;
            temp.Targets.Clear();
            for (byte j = 1; j <= MaxTargetCount; j++)
            {
                byte[] SndByte = new byte[] { (byte)temp.LoopID, (byte)j };
                #region 层次3 
                if (HDLUDP.AddBufToSndList(ref SndByte, addr, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                {
                    ControlTargets TempController = new ControlTargets(DeviceGuid, temp.FunctionGuid);
                    TempController.ID = j;
                    TempController.Type = SndByte[28];
                    // Passes the device itself along with the two ID bytes, unlike the filter
                    // list, which uses SetSubnetIDAndDeviceIDManual.
                    TempController.SetSubnetIDAndDeviceID(SndByte[29], SndByte[30], this);
                    TempController.Param1 = SndByte[31];
                    TempController.Param2 = SndByte[32];
                    TempController.Param3 = SndByte[33];
                    TempController.Param4 = SndByte[34];
                    TempController.isSaveTargets = false;
                    temp.Targets.Add(TempController);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 层次3 
            }
            return true;
        }

        /// <summary>
        /// Two layouts are handled here. Modbus-type devices use code 12592, a two-byte zero-based
        /// command index with no slot number, and reply offsets one lower than other devices. Other
        /// devices use code 58388 and a (command, slot) request.
        /// </summary>
        public bool ReadRS232ToBusTargetList(RS232ToBus temp)
        {
            int addr = 58388;
            if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
            {
                addr = 12592;
            }
            temp.Targets.Clear();
            for (byte j = 1; j <= MaxTargetCount; j++)
            {
                byte[] SndByte = null;
                if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                {
                    // Each loop pass sends the same request for Modbus-type devices because j is
                    // not in it. For those outside the 20-target list, MaxTargetCount is 1, so
                    // there is only one pass.
                    SndByte = new byte[] { (byte)((temp.LoopID - 1) / 256), (byte)((temp.LoopID - 1) % 256) };
                }
                else
                {
                    SndByte = new byte[] { (byte)temp.LoopID, (byte)j };
                }
                #region 层次3 
                if (HDLUDP.AddBufToSndList(ref SndByte, addr, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                {
                    ControlTargets TempController = new ControlTargets(DeviceGuid, temp.FunctionGuid);
                    TempController.ID = j;
                    if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                    {
                        // The raw type byte is converted by ChangeTypeAsPanelType, and
                        // isNeedChangeType records that the conversion was applied.
                        TempController.Type = ControlTargets.ChangeTypeAsPanelType(SndByte[27]);
                        TempController.isNeedChangeType = true;
                        TempController.SetSubnetIDAndDeviceID(SndByte[28], SndByte[29], this);
                        TempController.Param1 = SndByte[30];
                        TempController.Param2 = SndByte[31];
                        TempController.Param3 = SndByte[32];
                        TempController.Param4 = SndByte[33];
                    }
                    else
                    {
                        TempController.Type = SndByte[28];
                        TempController.SetSubnetIDAndDeviceID(SndByte[29], SndByte[30], this);
                        TempController.Param1 = SndByte[31];
                        TempController.Param2 = SndByte[32];
                        TempController.Param3 = SndByte[33];
                        TempController.Param4 = SndByte[34];
                    }
                    TempController.isSaveTargets = false;
                    temp.Targets.Add(TempController);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 层次3 
            }
            return true;
        }

        /// <summary>
        /// Uses the same count rules as ReadRS485ToBusCommandList and fills myBusToRS485 with the
        /// layout of the bus-to-RS232 read: enable at 27, Param1 to Param4 at 28 to 31, and the
        /// name at 27.
        /// </summary>
        public bool ReadBusToRS485CommandList(byte bytProcess = 50)
        {
            byte MaxCount = 99;
            if (Rs232DeviceTypeList.RS232485ToBusDevice1.Contains(DeviceType))
            {
                MaxCount = 200;
                if (Rs232DeviceTypeList.RS232DeviceListWithReply.Contains(DeviceType) && ProRS232Mode.Count > 0)
                {
                    if (ProRS232Mode[0] == 0)
                    {
                        MaxCount = 99;
                    }
                    else if (ProRS232Mode[0] == 1)
                    {
                        MaxCount = 0;
                    }
                    else if (ProRS232Mode[0] == 2)
                    {
                        MaxCount = 200;
                    }
                }
            }
            for (byte i = 1; i <= MaxCount; i++)
            {
                BusToRS232 temp = null;
                if (myBusToRS485.Where(p => p.LoopID == i).Count() > 0)
                {
                    temp = myBusToRS485.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    temp = new BusToRS232(DeviceGuid);
                    temp.LoopID = i;
                    myBusToRS485.Add(temp);
                }
                #region 获取Bus to RS485命令参数
                byte[] SndByte = new byte[] { i };
                if (HDLUDP.AddBufToSndList(ref SndByte, 55905, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                {
                    temp.FunctionEnable = SndByte[27];
                    temp.Param1 = SndByte[28];
                    temp.Param2 = SndByte[29];
                    temp.Param3 = SndByte[30];
                    temp.Param4 = SndByte[31];
                    temp.isSaveParam = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 获取Bus to RS485命令参数

                #region 获取Bus to RS485命令名称
                SndByte = new byte[] { i };
                if (HDLUDP.AddBufToSndList(ref SndByte, 55913, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                {
                    byte[] TempByte = new byte[20];
                    for (int j = 0; j < 20; j++)
                    {
                        TempByte[j] = SndByte[27 + j];
                    }
                    temp.Name = CommonFunction.Byte2String(TempByte);
                    temp.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                #endregion 获取Bus to RS485命令名称

                #region 读取命令对应的控制列表
                temp.ControlTarget.Clear();
                // As in the RS232 table, only the enable value 0x58 or a default read fetches the
                // reply entries from the device. Otherwise, placeholder entries full of zeros are
                // built.
                if (temp.FunctionEnable == 0x58 || isReadDefaultConfig)
                {
                    if (!ReadBusToRS485TargetList(temp)) return false;
                }
                else
                {
                    // Each placeholder's RSCMD holds intMaxValue zeros, so
                    // SaveBusToRS485CommandList can copy it into bytes 4 onward of its intMaxValue
                    // + 5 buffer.
                    for (byte j = 1; j <= MaxTargetCount; j++)
                    {
                        RS232ToBus TempController = new RS232ToBus(DeviceGuid);
                        TempController.LoopID = j;
                        TempController.FunctionEnable = 0;
                        TempController.FormatType = 0;
                        TempController.RSCMD.Clear();
                        TempController.EndCount = (byte)intMaxValue;
                        for (int cmd = 0; cmd < TempController.EndCount; cmd++)
                        {
                            TempController.RSCMD.Add(0);
                        }
                        temp.ControlTarget.Add(TempController);
                    }
                }
                #endregion 读取命令对应的控制列表
                OnProcess(20 + i * 10 / MaxCount);
            }
            return true;
        }

        /// <summary>
        /// Saves each myBusToRS485 entry in order: parameters, name, then every reply entry. A
        /// failed exchange stops the save, and entries already sent stay marked saved.
        /// </summary>
        public bool SaveBusToRS485CommandList(byte PageIndex, byte bytProcess = 50)
        {
            byte[] SndByte = null;
            #region 保存Bus to RS485命令
            // The byte counter depends on the table holding fewer than 256 entries. With the read
            // limit of 200, that holds.
            for (byte k = 0; k < myBusToRS485.Count; k++)
            {
                if (PageIndex == 0 || myBusToRS485[k].isSaveParam)
                {
                    // The parameter payload carries LoopID, the enable, Param1 and Param2. Param3
                    // and Param4 are not sent.
                    SndByte = new byte[4];
                    SndByte[0] = Convert.ToByte(myBusToRS485[k].LoopID);  //命令
                    SndByte[1] = myBusToRS485[k].FunctionEnable;  //启用功能
                    SndByte[2] = myBusToRS485[k].Param1;  //参数 1
                    SndByte[3] = myBusToRS485[k].Param2;  //参数 2

                    if (HDLUDP.AddBufToSndList(ref SndByte, 55907, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                    {
                        myBusToRS485[k].isSaveParam = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }

                #region 保存命令名称
                if (PageIndex == 0 || myBusToRS485[k].isSaveName)
                {
                    SndByte = new byte[21];
                    SndByte[0] = Convert.ToByte(myBusToRS485[k].LoopID);  //命令 1字节
                    byte[] name = CommonFunction.StringToByte(myBusToRS485[k].Name);
                    if (name.Length <= 20) name.CopyTo(SndByte, 1);
                    else Array.Copy(name, 0, SndByte, 1, 20);
                    if (HDLUDP.AddBufToSndList(ref SndByte, 55915, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                    {
                        myBusToRS485[k].isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                #endregion 保存命令名称

                #region 保存命令对应的控制列表
                #region 保存命令对应对象
                for (int k2 = 0; k2 < myBusToRS485[k].ControlTarget.Count; k2++)
                {
                    if (PageIndex == 0 || myBusToRS485[k].ControlTarget[k2].isSave232Param)
                    {
                        // Layout: command LoopID, reply LoopID, enable, format, RSCMD from byte 4,
                        // and EndCount in the last byte. RSCMD.CopyTo throws if the list is longer
                        // than intMaxValue bytes.
                        SndByte = new byte[intMaxValue + 5];
                        SndByte[0] = Convert.ToByte(myBusToRS485[k].LoopID);  //命令 1字节
                        SndByte[1] = Convert.ToByte(myBusToRS485[k].ControlTarget[k2].LoopID);  //命令 1字节
                        SndByte[2] = Convert.ToByte(myBusToRS485[k].ControlTarget[k2].FunctionEnable);  //应答功能
                        SndByte[3] = Convert.ToByte(myBusToRS485[k].ControlTarget[k2].FormatType);  //格式类型
                        myBusToRS485[k].ControlTarget[k2].RSCMD.CopyTo(SndByte, 4);
                        SndByte[SndByte.Length - 1] = myBusToRS485[k].ControlTarget[k2].EndCount;
                        if (HDLUDP.AddBufToSndList(ref SndByte, 55911, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                        {
                            myBusToRS485[k].ControlTarget[k2].isSave232Param = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                #endregion 保存命令对应对象
                #endregion 保存命令对应的控制列表
                OnProcess(bytProcess + 10 * k / myBusToRS485.Count);
            }
            #endregion 保存Bus to RS485命令

            return true;
        }

        /// <summary>
        /// Reads one reply entry per slot with a (command, slot) request. The reply holds the
        /// enable at 28, the format at 29, command bytes from 30 and the count at 63, one offset
        /// later than the RS232-to-bus layout.
        /// </summary>
        public bool ReadBusToRS485TargetList(BusToRS232 temp)
        {
            temp.ControlTarget.Clear();
            for (byte j = 1; j <= MaxTargetCount; j++)
            {
                byte[] SndByte = new byte[] { (byte)temp.LoopID, (byte)j };
                if (HDLUDP.AddBufToSndList(ref SndByte, 55909, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                {
                    RS232ToBus TempController = new RS232ToBus(DeviceGuid);
                    TempController.LoopID = Convert.ToByte(j);
                    TempController.FunctionEnable = SndByte[28];
                    TempController.FormatType = SndByte[29];
                    TempController.RSCMD.Clear();
                    TempController.EndCount = SndByte[63];
                    // Example: with MaxCharCount 33 the highest byte copied is at 30 + 32 = 62,
                    // just before the count byte at 63.
                    if (TempController.EndCount > MaxCharCount) TempController.EndCount = 0;
                    for (int k = 0; k < TempController.EndCount; k++)
                    {
                        TempController.RSCMD.Add(SndByte[30 + k]);
                    }
                    temp.ControlTarget.Add(TempController);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Identical to ReadBusToRS485TargetList except that it uses code 58404, and it fills a
        /// bus-to-RS232 command's ControlTarget list.
        /// </summary>
        public bool ReadBusToRS232TargetList(BusToRS232 temp)
        {
            temp.ControlTarget.Clear();
            for (byte j = 1; j <= MaxTargetCount; j++)
            {
                byte[] SndByte = new byte[] { (byte)temp.LoopID, (byte)j };
                if (HDLUDP.AddBufToSndList(ref SndByte, 58404, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                {
                    RS232ToBus TempController = new RS232ToBus(DeviceGuid);
                    TempController.LoopID = Convert.ToByte(j);
                    TempController.FunctionEnable = SndByte[28];
                    TempController.FormatType = SndByte[29];
                    TempController.RSCMD.Clear();
                    TempController.EndCount = SndByte[63];
                    if (TempController.EndCount > MaxCharCount) TempController.EndCount = 0;
                    for (int k = 0; k < TempController.EndCount; k++)
                    {
                        TempController.RSCMD.Add(SndByte[30 + k]);
                    }
                    temp.ControlTarget.Add(TempController);
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the read, PageIndex does not pick sections here: every section is visited, and a
        /// nonzero PageIndex only limits sending to flagged entries. The base save runs first, and
        /// isDeviceInfoChanged is cleared only when every exchange succeeds.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] SndByte = null;

            if (!base.SaveDeviceConfig(PageIndex)) return false;

            OnProcess(1);
            // The same two-byte layout as the RS485 port save, using code 58398.
            if (PageIndex == 0 || myRS232PortParam.isSavePortInfo)
            {
                SndByte = new byte[2];
                SndByte[0] = myRS232PortParam.Param1;
                SndByte[1] = myRS232PortParam.Param2;

                if (HDLUDP.AddBufToSndList(ref SndByte, 58398, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    myRS232PortParam.isSavePortInfo = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            OnProcess(2);
            #region 保存RS232模式
            // Devices without a mode byte skip this block, so isSaveRS232Mode stays set for them
            // if it was set.
            if (Rs232DeviceTypeList.RS232DeviceTypeWithoutMode.Contains(DeviceType)) { }
            else
            {
                if (PageIndex == 0 || isSaveRS232Mode)
                {
                    SndByte = new byte[1];
                    SndByte[0] = RS232ToBusMode;

                    if (HDLUDP.AddBufToSndList(ref SndByte, 58414, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveRS232Mode = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            #endregion 保存RS232模式
            OnProcess(3);
            #region 保存RS232命令
            for (int k = 0; k < myRS232ToBus.Count; k++)
            {
                // Modbus-type devices have no command-content exchange, matching the read, where
                // their content is never fetched.
                if (!Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                {
                    if (PageIndex == 0 || myRS232ToBus[k].isSave232Param)
                    {
                        // The same layout as the RS485 command save: LoopID, enable, format,
                        // command bytes from 3, and EndCount in the last byte.
                        SndByte = new byte[4 + intMaxValue];
                        SndByte[0] = Convert.ToByte(myRS232ToBus[k].LoopID);  //命令 1字节
                        SndByte[1] = Convert.ToByte(myRS232ToBus[k].FunctionEnable); //启用功能
                        SndByte[2] = Convert.ToByte(myRS232ToBus[k].FormatType);  //格式类型
                        Array.Copy(myRS232ToBus[k].RSCMD.ToArray(), 0, SndByte, 3, myRS232ToBus[k].RSCMD.Count); //RS232命令回传命令
                        SndByte[SndByte.Length - 1] = myRS232ToBus[k].EndCount;
                        if (HDLUDP.AddBufToSndList(ref SndByte, 58386, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)myRS232ToBus[k].LoopID))
                        {
                            myRS232ToBus[k].isSave232Param = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                #region 保存命令名称
                if (PageIndex == 0 || myRS232ToBus[k].isSaveName)
                {
                    // The name layout depends on device type. Modbus-type devices use code 7954
                    // and a 22-byte buffer whose first two bytes are the zero-based command index.
                    // Other devices use code 58394 with LoopID in byte 0.
                    int addrr = 58394;
                    SndByte = null;
                    if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                    {
                        addrr = 7954;
                        // 2字节命令 20字节内容
                        SndByte = new byte[22];
                        SndByte[0] = Convert.ToByte((myRS232ToBus[k].LoopID - 1) / 256);  //命令 1字节
                        SndByte[1] = Convert.ToByte((myRS232ToBus[k].LoopID - 1) % 256);  //命令 1字节
                        byte[] name = CommonFunction.StringToByte(myRS232ToBus[k].Name);
                        if (name.Length <= 20) name.CopyTo(SndByte, 2);
                        else Array.Copy(name, 0, SndByte, 2, 20);
                    }
                    else
                    {
                        SndByte = new byte[21];
                        SndByte[0] = Convert.ToByte(myRS232ToBus[k].LoopID);  //命令 1字节
                        byte[] name = CommonFunction.StringToByte(myRS232ToBus[k].Name);
                        if (name.Length <= 20) name.CopyTo(SndByte, 1);
                        else Array.Copy(name, 0, SndByte, 1, 20);
                    }

                    if (HDLUDP.AddBufToSndList(ref SndByte, addrr, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myRS232ToBus[k].isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                #endregion 保存命令名称

                #region 保存控制列表
                // Target code: 12594 for Modbus-type devices and 58390 for others.
                int addr = 58390;
                if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType)) addr = 12594;
                foreach (ControlTargets kl in myRS232ToBus[k].Targets)
                {
                    if (PageIndex == 0 || kl.isSaveTargets)
                    {
                        // As in the RS485 save, a full save skips targets of Type 0 or 0xff and
                        // only marks them saved.
                        if (PageIndex == 0 && (kl.Type == 0 || kl.Type == 0xff))
                        {
                            kl.isSaveTargets = false;
                        }
                        else
                        {
                            SndByte = new byte[9];
                            // Modbus-type targets start with the two-byte zero-based command index
                            // instead of command and target ID. LoopID 1 gives bytes 0 and 0, and
                            // the extra arguments still pass LoopID and kl.ID.
                            if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAsModbus.Contains(DeviceType))
                            {
                                SndByte[0] = Convert.ToByte((myRS232ToBus[k].LoopID - 1) / 256);  //命令 1字节
                                SndByte[1] = Convert.ToByte((myRS232ToBus[k].LoopID - 1) % 256);  //命令 1字节
                            }
                            else
                            {
                                SndByte[0] = Convert.ToByte(myRS232ToBus[k].LoopID);  //命令 1字节
                                SndByte[1] = Convert.ToByte(kl.ID);  //序号 1字节
                            }
                            SndByte[2] = kl.Type;  //类型
                            SndByte[3] = kl.SubnetID;  //子网
                            SndByte[4] = kl.DeviceID;    //设备
                            SndByte[5] = kl.Param1;  //参数 1
                            SndByte[6] = kl.Param2;  //参数 2
                            SndByte[7] = kl.Param3;  //参数 3
                            SndByte[8] = kl.Param4;  //参数 4

                            if (HDLUDP.AddBufToSndList(ref SndByte, addr, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, (byte)myRS232ToBus[k].LoopID, kl.ID))
                            {
                                kl.isSaveTargets = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else return false;
                        }
                    }
                }
                #endregion 保存控制列表
                // Progress goes from 10 toward 20 across myRS232ToBus. The loop only runs with a
                // non-empty collection, so the division never sees zero.
                OnProcess(10 + 10 * k / myRS232ToBus.Count);
            }
            #endregion 保存RS232命令

            #region 保存Bus to RS232命令
            // Saved only for device types that have the bus-to-RS232 table, the same list the read
            // checks.
            if (Rs232DeviceTypeList.RS232DeviceTypeHasBusToRS232DeviceTypeList.Contains(DeviceType))
            {
                for (byte k = 0; k < myBusToRS232.Count; k++)
                {
                    if (PageIndex == 0 || myBusToRS232[k].isSaveParam)
                    {
                        // Four bytes: LoopID, enable, Param1 and Param2, with code 58402. Param3
                        // and Param4 are read but not sent.
                        SndByte = new byte[4];
                        SndByte[0] = Convert.ToByte(myBusToRS232[k].LoopID);  //命令
                        SndByte[1] = myBusToRS232[k].FunctionEnable;  //启用功能
                        SndByte[2] = myBusToRS232[k].Param1;  //参数 1
                        SndByte[3] = myBusToRS232[k].Param2;  //参数 2

                        if (HDLUDP.AddBufToSndList(ref SndByte, 58402, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            myBusToRS232[k].isSaveParam = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }

                    #region 保存命令名称
                    if (PageIndex == 0 || myBusToRS232[k].isSaveName)
                    {
                        SndByte = new byte[21];
                        SndByte[0] = Convert.ToByte(myBusToRS232[k].LoopID);  //命令 1字节
                        byte[] name = CommonFunction.StringToByte(myBusToRS232[k].Name);
                        if (name.Length <= 20) name.CopyTo(SndByte, 1);
                        else Array.Copy(name, 0, SndByte, 1, 20);

                        if (HDLUDP.AddBufToSndList(ref SndByte, 58410, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            myBusToRS232[k].isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    #endregion 保存命令名称

                    #region 保存命令对应的控制列表
                    #region 保存命令对应对象
                    for (int k2 = 0; k2 < myBusToRS232[k].ControlTarget.Count; k2++)
                    {
                        if (PageIndex == 0 || myBusToRS232[k].ControlTarget[k2].isSave232Param)
                        {
                            // The same reply-entry layout as the RS485 version, using code 58406.
                            // The placeholders built during reads already hold exactly intMaxValue
                            // command bytes.
                            SndByte = new byte[intMaxValue + 5];
                            SndByte[0] = Convert.ToByte(myBusToRS232[k].LoopID);  //命令 1字节
                            SndByte[1] = Convert.ToByte(myBusToRS232[k].ControlTarget[k2].LoopID);  //命令 1字节
                            SndByte[2] = Convert.ToByte(myBusToRS232[k].ControlTarget[k2].FunctionEnable);  //应答功能
                            SndByte[3] = Convert.ToByte(myBusToRS232[k].ControlTarget[k2].FormatType);  //格式类型
                            myBusToRS232[k].ControlTarget[k2].RSCMD.CopyTo(SndByte, 4);
                            SndByte[SndByte.Length - 1] = myBusToRS232[k].ControlTarget[k2].EndCount;
                            if (HDLUDP.AddBufToSndList(ref SndByte, 58406, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0], SndByte[1]))
                            {
                                myBusToRS232[k].ControlTarget[k2].isSave232Param = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else return false;
                        }
                    }
                    #endregion 保存命令对应对象
                    #endregion 保存命令对应的控制列表
                    OnProcess(20 + 10 * k / myBusToRS232.Count);
                }
            }
            #endregion 保存Bus to RS232命令

            #region 保存Filter List
            // Only RS232SpecialDeviceTypeAs1033 devices save a filter list, matching the only
            // device types whose read fills it.
            if (Rs232DeviceTypeList.RS232SpecialDeviceTypeAs1033.Contains(DeviceType))
            {
                for (byte k = 0; k < myFilterList.Count; k++)
                {
                    SensorInfo temp = myFilterList[k];
                    if (PageIndex == 0 || temp.isSaveSensorInfo)
                    {
                        // Four bytes: entry ID (0 to 15 after a read), enable, subnet ID and
                        // device ID, sent with code 7354.
                        SndByte = new byte[4];
                        SndByte[0] = temp.ID;  //命令 1字节
                        SndByte[1] = temp.Enable; //启用功能
                        SndByte[2] = temp.SubnetID;  //参数 1
                        SndByte[3] = temp.DeviceID;  //参数 2

                        if (HDLUDP.AddBufToSndList(ref SndByte, 7354, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SndByte[0]))
                        {
                            temp.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    // The divisor is fixed at 16 whatever the list length, so a list of 16 entries
                    // ends at 30 + 150 / 16 = 39.
                    OnProcess(30 + k * 10 / 16);
                }
            }
            #endregion 保存Filter List
            // Reached only when every section above succeeded. An early false leaves
            // isDeviceInfoChanged as it was.
            isDeviceInfoChanged = false;
            SndByte = null;
            OnProcess(100);
            return true;
        }
        #endregion
    }
}
