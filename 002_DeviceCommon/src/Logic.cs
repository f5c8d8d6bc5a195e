using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace DeviceCommon
{
    /// <summary>
    /// Device model whose sections are each fetched or written with one or more request/reply
    /// exchanges addressed by SubnetID, DeviceID and DeviceIP, always passing this instance along.
    /// Which sections exist depends on DeviceType. Types in
    /// LogicDeviceTypeList.LogicDeviceTypeOldType skip daylight saving and power-on triggers. Types
    /// in BusRCUDeviceTypeList.HDLRCUDeviceTypeWithLogic get one block of up to 32 tables instead
    /// of twelve blocks of up to 20.
    /// </summary>
    [Serializable]
    public class Logic : DeviceBasic
    {
        #region 所有属性和字段

        #region 通用属性字段
        /// <summary>
        /// Holds the device clock, the broadcast setting and their two dirty flags. ReaSystemTime
        /// and ReadSystemTimeBroadcast fill it, and SaveSystemTime and SaveSystemTimeBroadcast
        /// write it back. Its property changes are re-raised with a "mySystemTime_" prefix.
        /// </summary>
        public SystemTime mySystemTime = new SystemTime();
        /// <summary>
        /// Daylight-saving start and end settings, read from fixed reply offsets and written as a
        /// 16-byte record. Device types in LogicDeviceTypeOldType never touch it.
        /// </summary>
        public Summers mySummers = new Summers();
        //编号及经纬度：编号(2)     +经度字符(32)
        public ObservableCollection<byte> LongitudeAndLatitude = new ObservableCollection<byte>();
        //开机下载开闭-每次 编号,开闭,时间 //端口一:开启(2)开启0/关闭255+关闭(2)开启0/关闭255+时间(1)4s //端口二,三开启高4位关闭低4位：上升关下降开
        public ObservableCollection<byte> PowerOnTriggleEnable = new ObservableCollection<byte>();
        /// <summary>
        /// Logic blocks keyed by LoopID, starting at 1. ReadBlockInfo reuses the block whose LoopID
        /// matches instead of adding another, so repeated reads keep the same block objects and
        /// their event subscriptions.
        /// </summary>
        public ObservableCollection<LogicBlock> myLogicBlock = new ObservableCollection<LogicBlock>();
        /// <summary>
        /// Universal-function entries keyed by LoopID 1 to 254. ReadUVList reuses an entry with a
        /// matching LoopID, so reading twice does not duplicate entries.
        /// </summary>
        public ObservableCollection<UniversalFunction> myUvList = new ObservableCollection<UniversalFunction>();

        /// <summary>
        /// Backing value for EquipmentEnable. A default-config read forces it to 255.
        /// </summary>
        private byte _EquipmentEnable = 0;

        /// <summary>
        /// Backing value for UVSwitchRestoreEnable. It is only exchanged with the device while
        /// isHaveUVSwitchRestore is true.
        /// </summary>
        private byte _UVSwitchRestoreEnable = 0;

        #endregion

        #region 类的构造函数
        /// <summary>
        /// The field initializers run before this body, so every collection is still empty when the
        /// handlers below are attached. Each child object added later therefore passes through an
        /// Add event and gets its own PropertyChanged subscription.
        /// </summary>
        public Logic()
            :base()
        {
            #region 设置每个成员的事件，并把成员的改变事件加到DeviceType的事件
            mySystemTime.PropertyChanged += mySystemTime_PropertyChanged;
            mySummers.PropertyChanged += mySummers_PropertyChanged;
            LongitudeAndLatitude.CollectionChanged += LongitudeAndLatitude_CollectionChanged;
            myUvList.CollectionChanged += MyUvList_CollectionChanged;
            myLogicBlock.CollectionChanged += MyLogicBlock_CollectionChanged;
            PowerOnTriggleEnable.CollectionChanged += PowerOnTriggleEnable_CollectionChanged;
            #endregion
        }

        /// <summary>
        /// Raised for every change to the trigger bytes. A read does a Clear plus 36 Adds, so it
        /// produces 37 notifications.
        /// </summary>
        void PowerOnTriggleEnable_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(PowerOnTriggleEnable, "PowerOnTriggleEnable");
        }
        //用包含在这个类里面的LogicBlock的DeviceCommon内部属性触发事件
        private void MyLogicBlock_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions attach the block handler. Blocks that reach the collection any
            // other way, such as through a replace, are not forwarded.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is LogicBlock)
                    {
                        (item as LogicBlock).PropertyChanged += Logic_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a block's change with the sender and value kept and the name prefixed. A block
        /// name such as TableList_X becomes MyLogicBlock_TableList_X.
        /// </summary>
        private void Logic_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "MyLogicBlock_" + propertyname);
        }

        //用包含在这个类里面的UniversalFunction的DeviceCommon内部属性触发事件
        private void MyUvList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // As with blocks, only items arriving through Add are subscribed.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is UniversalFunction)
                    {
                        (item as UniversalFunction).PropertyChanged += myUvList_PropertyChanged;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the block handler, this forwards only the sender and the prefixed name and drops
        /// the changed value.
        /// </summary>
        private void myUvList_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, "myUvList_" + propertyname);
        }
        /// <summary>
        /// A location read clears the collection and adds 33 bytes, so listeners see 34
        /// notifications per read.
        /// </summary>
        void LongitudeAndLatitude_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(LongitudeAndLatitude, "LongitudeAndLatitude");
        }
        /// <summary>
        /// Prefixes the inner property name. For example, a change to StartMonth is re-raised as
        /// "mySummers_StartMonth".
        /// </summary>
        void mySummers_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySummers_" + e.PropertyName);
        }

        void mySystemTime_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySystemTime_" + e.PropertyName);
        }

        /// <summary>
        /// Serialized through JsonProperty even though it is private. It has no setter, so every
        /// instance writes "Logic" into its JSON.
        /// </summary>
        [JsonProperty]
        private string _LogicJsonMark = "Logic";
        public string LogicJsonMark
        {
            get
            {
                return _LogicJsonMark;
            }
        }

        /// <summary>
        /// Assigning this only notifies. It does not set isSaveEquipmentEnable, so a save with
        /// PageIndex other than 0 sends the value only if that flag is also set.
        /// </summary>
        public byte EquipmentEnable
        {
            get
            {
                return _EquipmentEnable;
            }
            set
            {
                _EquipmentEnable = value;
                NotifyPropertyChanged(_EquipmentEnable, "EquipmentEnable");
            }
        }
        /// <summary>
        /// Starts true. ReadUVRestore sets it to false when its exchange fails, and because it is
        /// serialized, that state is kept in stored JSON.
        /// </summary>
        [JsonProperty]
        private bool _isHaveUVSwitchRestore = true;
        /// <summary>
        /// The setter is private, so within this class only ReadUVRestore changes it. Json.NET can
        /// still set it while deserializing because the property carries JsonProperty.
        /// </summary>
        [JsonProperty]
        public bool isHaveUVSwitchRestore
        {
            get
            {
                return _isHaveUVSwitchRestore;
            }
            private set
            {
                _isHaveUVSwitchRestore = value;
            }
        }
        /// <summary>
        /// Same pattern as EquipmentEnable: assigning notifies listeners but does not mark
        /// isSaveUVSwitchRestoreEnable.
        /// </summary>
        public byte UVSwitchRestoreEnable
        {
            get
            {
                return _UVSwitchRestoreEnable;
            }
            set
            {
                _UVSwitchRestoreEnable = value;
                NotifyPropertyChanged(_UVSwitchRestoreEnable, "UVSwitchRestoreEnable");
            }
        }

        /// <summary>
        /// Maximum number of tables per block. It also serves as the stride in the flat table id
        /// (block - 1) * TableCount + table used for remarks and targets. With 20, block 2 table 3
        /// gives id 23. With 32, block 1 table 32 gives id 32.
        /// </summary>
        public byte TableCount
        {
            get
            {
                byte a = 20;
                // DeviceType must be set before reading or saving blocks, since both the table cap
                // and the id stride change with this check.
                if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithLogic.Contains(DeviceType))
                    a = 32;
                return a;
            }
        }

        /// <summary>
        /// Fixed at 20, the same count as the target sequence numbers 1 to 20 that ReadBlockInfo
        /// requests for each table.
        /// </summary>
        public byte MaxTargetCount
        {
            get
            {
                byte a = 20;
                return a;
            }
        }

        #endregion
        #region 是否要保存属性和字段
        /// <summary>
        /// Each isSave* flag marks one section as pending for a partial save. Reads set it to
        /// false, and the matching Save* method resets it after a successful exchange. A save with
        /// PageIndex 0 ignores the flag and sends the section anyway. Notifications for these flags
        /// carry an empty property name.
        /// </summary>
        [JsonProperty]
        private bool _isSaveEquipmentEnable = false;
        public bool isSaveEquipmentEnable
        {
            get
            {
                return _isSaveEquipmentEnable;
            }
            set
            {
                _isSaveEquipmentEnable = value;
                NotifyPropertyChanged(_isSaveEquipmentEnable, "");
            }
        }
        [JsonProperty]
        private bool _isSaveUVSwitchRestoreEnable = false;
        public bool isSaveUVSwitchRestoreEnable
        {
            get
            {
                return _isSaveUVSwitchRestoreEnable;
            }
            set
            {
                _isSaveUVSwitchRestoreEnable = value;
                NotifyPropertyChanged(_isSaveUVSwitchRestoreEnable, "");
            }
        }
        /// <summary>
        /// Checked by SavePowerOnTrigger. ReadPowerOnTrigger does not reset it.
        /// </summary>
        [JsonProperty]
        private bool _isSavePowerOnTriggleEnable = false;
        public bool isSavePowerOnTriggleEnable
        {
            get
            {
                return _isSavePowerOnTriggleEnable;
            }
            set
            {
                _isSavePowerOnTriggleEnable = value;
                NotifyPropertyChanged(_isSavePowerOnTriggleEnable, "");
            }
        }
        /// <summary>
        /// Cleared by the location read and by a successful location save.
        /// </summary>
        [JsonProperty]
        private bool _isSaveLongitudeAndLatitude = false;
        public bool isSaveLongitudeAndLatitude
        {
            get
            {
                return _isSaveLongitudeAndLatitude;
            }
            set
            {
                _isSaveLongitudeAndLatitude = value;
                NotifyPropertyChanged(_isSaveLongitudeAndLatitude, "");
            }
        }
        #endregion
        #endregion
        #region 所有方法
        #region 读取方法
        /// <summary>
        /// Runs a full page-0 read while isReadDefaultConfig is true. In that mode several readers
        /// still perform their exchange but then replace some reply values with defaults or the
        /// local clock.
        /// </summary>
        public void ReadLogicDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                // The bool result is discarded. A failed exchange returns false here and goes
                // unreported, while an exception is only written to debug output.
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            // Reached whether or not an exception was thrown, so later reads never run in default
            // mode by accident.
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// PageIndex selects the sections to read. Page 1 covers clock, daylight saving, location
        /// and broadcast. Page 2 covers equipment enable, power-on triggers, UV restore and blocks.
        /// Page 3 covers universal-function names. Page 0 covers all of them. Sections run in that
        /// order, and the first false return ends the read, leaving later sections with their
        /// previous values.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The shared device settings are read before anything specific to this class. The base
            // ReadDeviceConfig runs last, after all local sections.
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            byte[] sndBuf = null;
            // Each exchange assigns a fresh reply to sndBuf, so it is reset to null before each
            // request that sends no payload.
            if (PageIndex == 0 || PageIndex == 1)
            {
                OnProcess(1);
                //读系统时间
                if (!ReaSystemTime()) return false;
                OnProcess(2);
                // Old-type devices skip daylight saving entirely, so the read goes straight to
                // location.
                if (!LogicDeviceTypeList.LogicDeviceTypeOldType.Contains(DeviceType))//老前缀 logic不支持夏令时
                {
                    //读夏令时
                    sndBuf = null;
                    // Unlike most requests here, this one passes whether DeviceType is in
                    // CsConst.minAllWirelessDeviceType instead of a fixed false. The save of the
                    // same section does the same.
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE490, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // After a true return, sndBuf holds the reply. Start fields come from
                        // bytes 26 to 33 and end fields from bytes 34 to 41, with bytes 27, 28,
                        // 30, 35, 36 and 38 skipped.
                        mySummers.StartEnable = sndBuf[0x1A];	//26
                        mySummers.StartMonth = sndBuf[0x1D];	//29
                        mySummers.StartTime = sndBuf[0x1F];	//31
                        mySummers.StartWeek = sndBuf[0x20];	//32
                        mySummers.StartDay = sndBuf[0x21];	//33
                        mySummers.EndEnable = sndBuf[0x22];	//34
                        mySummers.EndMonth = sndBuf[0x25];	//37
                        mySummers.EndTime = sndBuf[0x27];	//39
                        mySummers.EndWeek = sndBuf[0x28];	//40
                        mySummers.EndDay = sndBuf[0x29];	//41
                        // A default read keeps the enable, time and day bytes from the reply and
                        // overrides only start month, end week and end month.
                        if (isReadDefaultConfig)
                        {
                            mySummers.StartMonth = 4;
                            mySummers.EndWeek = 4;
                            mySummers.EndMonth = 10;
                        }
                        // Cleared after all fields are assigned, so the section is not pending for
                        // a partial save.
                        mySummers.isSaveInfo = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                OnProcess(3);
                // The location collection is cleared before refilling, so repeated reads keep
                // exactly 33 bytes: reply bytes 26 to 58.
                sndBuf = null;
                //读经纬度
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA04, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    LongitudeAndLatitude.Clear();
                    for (int i = 0; i < 33; i++)
                    {
                        LongitudeAndLatitude.Add(sndBuf[26 + i]);
                    }
                    isSaveLongitudeAndLatitude = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                OnProcess(4);
                // The broadcast setting is read last on page 1, after location.
                if (!ReadSystemTimeBroadcast()) return false;
            }

            // Reported for every page, even when page 2 is not selected.
            OnProcess(10);
            if (PageIndex == 0 || PageIndex == 2)
            {
                if (!ReadEquipmentEnable()) return false;
                OnProcess(11);
                if (!ReadPowerOnTrigger()) return false;
                OnProcess(12);
                if (!ReadUVRestore()) return false;
                OnProcess(13);
                // ReadBlockInfo reports 21 to 32 for the twelve blocks, and then 35 is reported.
                if (!ReadBlockInfo())return false;
                OnProcess(35);
            }
            // The page-3 read reports progress from 35 up to 45 inside ReadUVList. No progress
            // value is sent before it starts.
            if (PageIndex == 0 || PageIndex == 3)
            {
                if (!ReadUVList()) return false;
            }
            // Failure here still returns false, even though all local sections were read
            // successfully.
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(100);
            sndBuf = null;
            return true;
        }
        /// <summary>
        /// Requests every number from 1 to 254 in turn, so the device must answer all 254. The
        /// first failed exchange returns false, leaving entries past that number unread. Each reply
        /// carries a 20-byte name at offsets 27 to 46, which Byte2String decodes.
        /// </summary>
        public bool ReadUVList(byte bytProcess = 35)
        {
            byte[] sndBuf = null;
            // The byte counter stops when it reaches 255, after handling 254.
            for (byte i = 1; i <= 254; i++)
            {
                // The payload is only the entry number. The trailing arguments of the call below
                // repeat that number.
                sndBuf = new byte[] { i };//要读写的编号
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA28, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, i))
                {
                    UniversalFunction tmpUv = null;
                    // An existing entry with this LoopID is updated in place; otherwise a new one
                    // is created with the device's Guid and appended.
                    if (myUvList.Where(p => p.LoopID == i).Count() <= 0)
                    {
                        tmpUv = new UniversalFunction(DeviceGuid);
                        tmpUv.LoopID = i;
                        myUvList.Add(tmpUv);
                    }
                    else
                    {
                        tmpUv = myUvList.Where(p => p.LoopID == i).FirstOrDefault();
                    }
                    byte[] tmpSndBuf = new byte[20];
                    Array.Copy(sndBuf, 27, tmpSndBuf, 0, 20);//读名字27---46
                    tmpUv.Name = CommonFunction.Byte2String(tmpSndBuf);
                    // Cleared after the name is assigned, so a freshly read name is not pending
                    // for save.
                    tmpUv.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                // Progress climbs from bytProcess to bytProcess + 10 across the loop. With the
                // default 35, i = 127 gives 35 + 1270 / 254 = 40, and i = 254 gives 45.
                OnProcess(bytProcess + i * 10 / 254);
            }
            return true;
        }
        /// <summary>
        /// For each block, reads its name, then its list of valid tables, and for each valid table
        /// its name, control-group remark, 50 info bytes and 20 targets. Every table read is a
        /// chain of exchanges, and any failure returns false at once. A block's TableList may then
        /// hold only the tables read so far.
        /// </summary>
        public bool ReadBlockInfo(byte bytProcess = 20)
        {
            byte[] sndBuf = null;
            // Twelve blocks normally. RCU types in HDLRCUDeviceTypeWithLogic have a single block,
            // but TableCount gives it up to 32 tables.
            byte TotalBlock = 12;//logic为12个
            if (BusRCUDeviceTypeList.HDLRCUDeviceTypeWithLogic.Contains(DeviceType))TotalBlock = 1;
            for (byte i = 1; i <= TotalBlock; i++)
            {
                LogicBlock tmpBlock = null;
                // A block already in myLogicBlock with this LoopID is reused; otherwise a new one
                // is appended, which subscribes it through MyLogicBlock_CollectionChanged.
                if (myLogicBlock.Where(p => p.LoopID == i).Count() > 0)
                {
                    tmpBlock = myLogicBlock.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    tmpBlock = new LogicBlock(DeviceGuid);
                    tmpBlock.LoopID = i;
                    myLogicBlock.Add(tmpBlock);
                }
                if(tmpBlock !=null)
                {
                    //读Logic的名字
                    sndBuf = new byte[] { 0x00, i };//type为0		块id为i
                    // The payload is {0, block}. The reply name sits at bytes 28 to 47 and is
                    // trimmed after decoding.
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA2C, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1]))
                    {
                        byte[] tmpSndBuf = new byte[20];
                        for (int j = 0; j < 20; j++)
                        {
                            tmpSndBuf[j] = sndBuf[0x1C + j];
                        }
                        tmpBlock.Name = CommonFunction.Byte2String(tmpSndBuf).Trim();
                        tmpBlock.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                    //读表格
                    sndBuf = new byte[] { 0x00, i };//type为0		块id为i
                    // Reply byte 28 is the number of valid tables, and bytes 29 onward list their
                    // table numbers.
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA14, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1]))
                    {
                        // 0xFF means no valid tables and becomes 0. Larger counts are capped at
                        // TableCount, so a reply count of 25 with TableCount 20 reads only the
                        // first 20 listed numbers.
                        tmpBlock.TotalValidTableWhenRead = sndBuf[0x1C];//00-11的值对应1-12的表格；如果为FF代表没有有效表格；最多20个
                        if (tmpBlock.TotalValidTableWhenRead == 0xFF)
                            tmpBlock.TotalValidTableWhenRead = 0;
                        if (tmpBlock.TotalValidTableWhenRead > TableCount)
                        {
                            tmpBlock.TotalValidTableWhenRead = TableCount;
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                        // The previous tables are discarded, and every table is rebuilt from the
                        // reply with new LogicTableInfo objects.
                        tmpBlock.TableList.Clear();
                        if (tmpBlock.TotalValidTableWhenRead != 0)
                        {
                            // The table numbers are copied out first because the nested requests
                            // below replace sndBuf, and the list bytes would otherwise be lost
                            // after the first table.
                            List<byte> EnableTable = new List<byte>();
                            for (int j = 0; j < tmpBlock.TotalValidTableWhenRead; j++)
                            {
                                EnableTable.Add(sndBuf[0x1D + j]);
                            }
                            for (int k = 0; k < EnableTable.Count; k++)
                            {
                                // Table number 0 and numbers above TableCount are skipped. With
                                // TableCount 20, a list of 1, 0, 5, 21 yields tables 1 and 5.
                                if (EnableTable[k] != 0 && EnableTable[k] <= TableCount)
                                {
                                    // A table number that appears twice is read only once.
                                    if (tmpBlock.TableList.Where(p => p.LoopID == EnableTable[k]).Count() <= 0)
                                    {
                                        LogicTableInfo tmpLogicTableInfo = new LogicTableInfo(DeviceGuid);
                                        tmpLogicTableInfo.LoopID = EnableTable[k];
                                        //读子表格名字
                                        tmpBlock.TableList.Add(tmpLogicTableInfo);
                                        // The payload is {0, block, table}. The reply name
                                        // occupies bytes 29 to 48.
                                        sndBuf = new byte[] { 0x00, (byte)tmpBlock.LoopID, (byte)tmpLogicTableInfo.LoopID };//type为0		块id为i		//subid为i
                                        if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA38, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1], sndBuf[2]))
                                        {
                                            byte[] tmpSndBuf = new byte[20];
                                            Array.Copy(sndBuf, 29, tmpSndBuf, 0, 20);//读名字29---48
                                            tmpLogicTableInfo.Name = CommonFunction.Byte2String(tmpSndBuf);
                                            tmpLogicTableInfo.isSaveName = false;
                                            CommonFunction.TimeBetwnNext(10, this);
                                        }
                                        else return false;
                                        //读开关组备注
                                        sndBuf = new byte[2];
                                        // Flat table id used by the remark and target requests.
                                        // For block 3, table 5 and TableCount 20, this gives 2 *
                                        // 20 + 5 = 45, sent as 0 and 45.
                                        int id = (tmpBlock.LoopID - 1) * TableCount + tmpLogicTableInfo.LoopID;
                                        // The id is split high byte first. It stays below 256 for
                                        // every block and table count allowed here.
                                        sndBuf[0] = Convert.ToByte(id / 256);
                                        sndBuf[1] = Convert.ToByte(id % 256);
                                        if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA30, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1]))
                                        {
                                            byte[] tmpSndBuf = new byte[20];
                                            // The remark reply is one byte shorter in header, so
                                            // the name begins at 28 instead of 29.
                                            Array.Copy(sndBuf, 28, tmpSndBuf, 0, 20);//读名字28---47
                                            tmpLogicTableInfo.ControlGroupRemark = CommonFunction.Byte2String(tmpSndBuf);
                                            tmpLogicTableInfo.isSaveControlGroupName = false;
                                            CommonFunction.TimeBetwnNext(10, this);
                                        }
                                        else return false;

                                        //读表格属性
                                        sndBuf = new byte[] { 0x00, (byte)tmpBlock.LoopID, (byte)tmpLogicTableInfo.LoopID };//type为0		块id为i		//subid为i
                                        // The reply's 50 bytes from offset 29 become TableInfo.
                                        // The table is new, so TableInfo goes from empty to
                                        // exactly 50 entries.
                                        if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA18, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1], sndBuf[2]))
                                        {
                                            for (int l = 0; l < 50; l++) tmpLogicTableInfo.TableInfo.Add(sndBuf[0x1D + l]);
                                            for (int l = 0; l < 4; l++)//4组，更新对应子模块选择
                                            {
                                                // The four groups start at TableInfo indices 18, 26,
                                                // 34 and 42, eight bytes apart.
                                                int indexid = 18 + l * 8;
                                                // Only when a group's first byte is 7 through 14 are
                                                // its next two bytes taken as a subnet and device
                                                // id.
                                                if (tmpLogicTableInfo.TableInfo[indexid] == 7 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 8 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 9 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 10 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 11 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 12 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 13 ||
                                                tmpLogicTableInfo.TableInfo[indexid] == 14)
                                                {
                                                    // For group l = 1 the selector is index 26, the
                                                    // subnet 27 and the device 28. Each pair goes
                                                    // through the matching SetSubnetIDAndDeviceIDManual
                                                    // method so it can be tied to a project device.
                                                    byte sub = tmpLogicTableInfo.TableInfo[indexid + 1];
                                                    byte did = tmpLogicTableInfo.TableInfo[indexid + 2];
                                                    if (l == 0)
                                                        tmpLogicTableInfo.SetSubnetIDAndDeviceIDManual1(sub, did);
                                                    else if (l == 1)
                                                        tmpLogicTableInfo.SetSubnetIDAndDeviceIDManual2(sub, did);
                                                    else if (l == 2)
                                                        tmpLogicTableInfo.SetSubnetIDAndDeviceIDManual3(sub, did);
                                                    else if (l == 3)
                                                        tmpLogicTableInfo.SetSubnetIDAndDeviceIDManual4(sub, did);
                                                }
                                            }
                                            tmpLogicTableInfo.isSaveTableInfo = false;
                                            CommonFunction.TimeBetwnNext(10, this);
                                        }
                                        else return false;
                                        //读目标
                                        tmpLogicTableInfo.Targets.Clear();
                                        // Always requests all 20 sequence numbers after clearing
                                        // Targets, so a successful read leaves exactly 20 targets
                                        // in order 1 to 20.
                                        for (byte seq = 1; seq <= 20; seq++)
                                        {
                                            // The payload is the flat id's high and low bytes
                                            // followed by the sequence number.
                                            sndBuf = new byte[] { (byte)(id / 256), (byte)(id % 256), seq };
                                            if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA1C, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1], sndBuf[2]))
                                            {
                                                // Each target is created with this device's Guid and
                                                // the table's FunctionGuid.
                                                ControlTargets tmpConTarget = new ControlTargets(DeviceGuid, tmpLogicTableInfo.FunctionGuid);
                                                tmpConTarget.ID = seq;
                                                tmpConTarget.Type = sndBuf[0x1D];
                                                tmpConTarget.isNeedChangeType = true;
                                                // The raw type byte assigned just above is replaced
                                                // by its ChangeTypeAsPanelType conversion.
                                                // SaveBlockInfo converts back with
                                                // GetValueAfterChangeType before writing.
                                                tmpConTarget.Type = ControlTargets.ChangeTypeAsPanelType(sndBuf[0x1D]);
                                                // Reply bytes 30 and 31 are the target subnet and
                                                // device. Bytes 32 to 35 become Param1 to Param4.
                                                tmpConTarget.SetSubnetIDAndDeviceID(sndBuf[0x1E], sndBuf[0x1F],this); //subid=40,40,16,101,0
                                                tmpConTarget.Param1 = sndBuf[0x20];
                                                tmpConTarget.Param2 = sndBuf[0x21];
                                                tmpConTarget.Param3 = sndBuf[0x22];
                                                tmpConTarget.Param4 = sndBuf[0x23];
                                                tmpConTarget.isSaveTargets = false;
                                                tmpLogicTableInfo.Targets.Add(tmpConTarget);
                                                CommonFunction.TimeBetwnNext(10, this);
                                            }
                                            else return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else return false;
                }
                // Progress is bytProcess plus the block number, 21 to 32 with the defaults.
                OnProcess(bytProcess+i);
            }
            return true;
        }
        /// <summary>
        /// The request payload is {0x01}, and the value comes from reply byte 26. A default read
        /// ignores it and uses 255.
        /// </summary>
        public bool ReadEquipmentEnable()
        {
            byte[] sndBuf = new byte[] { 0x01 };
            if (HDLUDP.AddBufToSndList(ref sndBuf, 0xF112, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                EquipmentEnable = sndBuf[0x1A];
                if (isReadDefaultConfig)
                    EquipmentEnable = 255;
                isSaveEquipmentEnable = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }
        /// <summary>
        /// The exchange takes place even in default mode, so a silent device still fails the read.
        /// Only then are the reply bytes replaced by the local clock.
        /// </summary>
        public bool ReaSystemTime()
        {
            byte[] sndBuf = null;
            if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA00, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                if (isReadDefaultConfig)
                {
                    // The year is stored as an offset from 2000. Convert.ToByte throws for years
                    // outside 2000 to 2255.
                    mySystemTime.Year = Convert.ToByte(DateTime.Now.Year - 2000);
                    mySystemTime.Month = (byte)DateTime.Now.Month;
                    mySystemTime.Day = (byte)DateTime.Now.Day;
                    mySystemTime.Hour = (byte)DateTime.Now.Hour;
                    mySystemTime.Minute = (byte)DateTime.Now.Minute;
                    mySystemTime.Second = (byte)DateTime.Now.Second;
                }
                else
                {
                    // Reply bytes 26 to 31 are year, month, day, hour, minute and second. Week is
                    // not read here but is sent by SaveSystemTime.
                    mySystemTime.Year = sndBuf[0x1A];	//26
                    mySystemTime.Month = sndBuf[0x1B];	//27
                    mySystemTime.Day = sndBuf[0x1C];	//28
                    mySystemTime.Hour = sndBuf[0x1D];	//29
                    mySystemTime.Minute = sndBuf[0x1E];	//30
                    mySystemTime.Second = sndBuf[0x1F];	//31
                }
                mySystemTime.isSaveSystemTme = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }
        /// <summary>
        /// The value comes from reply byte 26. A default read replaces it with 1.
        /// </summary>
        public bool ReadSystemTimeBroadcast()
        {
            byte[] sndBuf = null;
            if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA40, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                mySystemTime.bytBroadCastTime = sndBuf[0x1A];	//26
                if (isReadDefaultConfig)
                    mySystemTime.bytBroadCastTime = 1;
                mySystemTime.isSaveBroadcastTme = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else return false;
            return true;
        }
        /// <summary>
        /// Old-type devices skip this section and report success without any exchange.
        /// </summary>
        public bool ReadPowerOnTrigger()
        {
            if (!LogicDeviceTypeList.LogicDeviceTypeOldType.Contains(DeviceType))//老前缀 logic不支持夏令时
            {
                byte[] sndBuf = null;
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE494, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    PowerOnTriggleEnable.Clear();
                    if (isReadDefaultConfig)
                    {
                        // The defaults are twelve groups of 0xFF, 0xFF, 0x0F, giving the same 36
                        // bytes a device read produces.
                        for (int i = 0; i < 12; i++)
                        {
                            PowerOnTriggleEnable.Add(0xff);
                            PowerOnTriggleEnable.Add(0xff);
                            PowerOnTriggleEnable.Add(0x0F);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 36; i++)PowerOnTriggleEnable.Add(sndBuf[0x1A + i]);//开机下载开闭//每次 编号,开闭,时间
                    }//端口一:开启(2)开启0/关闭255+关闭(2)开启0/关闭255+时间(1)4s //端口二,三开启高4位关闭低4位：上升关下降开
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            return true;
        }
        /// <summary>
        /// A failed exchange is not an error: it marks the feature absent and still returns true.
        /// Later reads and SaveUVRestore then skip this section. isSaveUVSwitchRestoreEnable is not
        /// cleared here.
        /// </summary>
        public bool ReadUVRestore()
        {
            if (isHaveUVSwitchRestore)
            {
                byte[] sndBuf = null;
                // The second bool argument is false here, while every other request in this class
                // passes true in that position.
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE498, SubnetID, DeviceID, false, false, true, false, DeviceIP, this))
                {
                    UVSwitchRestoreEnable = sndBuf[0x1A];
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    isHaveUVSwitchRestore = false;
                }
            }
            return true;
        }

        #endregion
        #region 保存方法
        /// <summary>
        /// Unlike the read, the save ignores page boundaries. Every section is visited in order,
        /// and PageIndex only chooses between sending everything (0) or sending sections whose
        /// dirty flags are set. The base save runs first, and the first false return stops the
        /// sequence.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] sndBuf = null;
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            //保存系统时间             YEAR,MONTH,DAY,HOUR,MINUTE,SECOND,WEEK
            if (!SaveSystemTime(PageIndex)) return false;

            OnProcess(1);
            //保存广播时间
            if (!SaveSystemTimeBroadcast(PageIndex)) return false;


            OnProcess(2);
            // Old-type devices skip daylight saving here as in the read.
            if (!LogicDeviceTypeList.LogicDeviceTypeOldType.Contains(DeviceType))//老前缀 logic不支持夏令时
            {
                //保存夏令时
                if (PageIndex == 0 || mySummers.isSaveInfo)
                {
                    // The 16-byte record is start then end, eight bytes each: enable, year high,
                    // year low, month, computed byte, time, week, day.
                    sndBuf = new byte[16];
                    sndBuf[0] = mySummers.StartEnable;
                    // The year sent is the current local year, not a stored value.
                    sndBuf[1] = Convert.ToByte(DateTime.Now.Year / 256);
                    sndBuf[2] = Convert.ToByte(DateTime.Now.Year % 256);
                    sndBuf[3] = mySummers.StartMonth;
                    sndBuf[5] = mySummers.StartTime;
                    sndBuf[6] = mySummers.StartWeek;
                    sndBuf[7] = mySummers.StartDay;
                    // Filled after bytes 3, 6 and 7 because it is computed by
                    // CommonFunction.GetData from the month, day and week already placed in the
                    // buffer.
                    sndBuf[4] = CommonFunction.GetData(DateTime.Now.Year, sndBuf[3], sndBuf[7], sndBuf[6]);
                    sndBuf[8] = mySummers.EndEnable;
                    sndBuf[9] = Convert.ToByte(DateTime.Now.Year / 256);
                    sndBuf[10] = Convert.ToByte(DateTime.Now.Year % 256);
                    sndBuf[11] = mySummers.EndMonth;
                    sndBuf[13] = mySummers.EndTime;
                    sndBuf[14] = mySummers.EndWeek;
                    sndBuf[15] = mySummers.EndDay;
                    // Byte 12 is filled after bytes 11, 14 and 15 for the same reason.
                    sndBuf[12] = CommonFunction.GetData(DateTime.Now.Year, sndBuf[11], sndBuf[15], sndBuf[14]);
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE492, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        mySummers.isSaveInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            OnProcess(3);
            //保存经纬度
            if (PageIndex == 0 || isSaveLongitudeAndLatitude)
            {
                // Only the first 21 bytes are sent, although a read stores 33. Positions beyond
                // the collection's length stay zero, so an empty collection sends 21 zeros.
                sndBuf = new byte[21];
                for (int i = 0; i < sndBuf.Length; i++)
                {
                    if (LongitudeAndLatitude.Count > i) sndBuf[i] = LongitudeAndLatitude[i];
                }
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA06, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    isSaveLongitudeAndLatitude = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }

            OnProcess(4);
            //保存随机使能
            if (!SaveEquipmentEnable(PageIndex)) return false;

            OnProcess(11);
            //保存开机触发

            if (!SavePowerOnTrigger(PageIndex)) return false;

            OnProcess(12);
            //保存UV恢复
            if (!SaveUVRestore(PageIndex)) return false;

            OnProcess(13);
            //保存Logic的子模块Info
            if (!SaveBlockInfo(PageIndex)) return false;

            OnProcess(35);
            //保存uv名字
            if (!SaveUVList(PageIndex)) return false;

            // Cleared only when every section, including the UV names, has been written.
            isDeviceInfoChanged = false;
            sndBuf = null;
            OnProcess(100);
            return true;
        }
        /// <summary>
        /// Sends each entry as its LoopID followed by up to 20 name bytes. Longer names are cut at
        /// 20, and shorter ones are padded with the zeros already in the new buffer.
        /// </summary>
        public bool SaveUVList(byte PageIndex, byte bytProcess = 35)
        {
            byte[] sndBuf = null;
            for (byte i = 0; i < myUvList.Count; i++)
            {
                if (PageIndex == 0 || myUvList[i].isSaveName)
                {
                    sndBuf = new byte[21];
                    sndBuf[0] = (byte)myUvList[i].LoopID;//编号从1开始
                    byte[] name = CommonFunction.StringToByte(myUvList[i].Name);
                    if (name.Length!=0 && name.Length > 20)
                    {
                        Array.Copy(name, 0, sndBuf, 1, 20);
                    }
                    else
                    {
                        Array.Copy(name, 0, sndBuf, 1, name.Length);
                    }
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA2A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0]))
                    {
                        myUvList[i].isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                // With an empty list the loop body never runs, so no division by zero can happen.
                // With 254 entries, the last index 253 reports 35 + 2530 / 254 = 44.
                OnProcess(bytProcess + i * 10 / myUvList.Count);
            }
            return true;
        }
        /// <summary>
        /// For each block, writes its name when due. The list of enabled tables is always written.
        /// Then, for each table, its name, remark, info bytes and targets are written as due. The
        /// first failed exchange returns false.
        /// </summary>
        public bool SaveBlockInfo(byte PageIndex, byte bytProcess = 20)
        {
            byte[] sndBuf = null;
            for (byte i = 0; i < myLogicBlock.Count; i++)
            {
                LogicBlock tmpLogicBlock = myLogicBlock[i];
                if (tmpLogicBlock != null)
                {
                    if (PageIndex == 0 || tmpLogicBlock.isSaveName)
                    {
                        // The layout is 0, block LoopID, then up to 20 name bytes, truncated or
                        // zero-padded.
                        sndBuf = new byte[22];
                        sndBuf[0] = 0;
                        sndBuf[1] = (byte)tmpLogicBlock.LoopID;//Block的索引从1开始
                        byte[] name = CommonFunction.StringToByte(tmpLogicBlock.Name);
                        if (name.Length > 20)
                        {
                            Array.Copy(name, 0, sndBuf, 2, 20);
                        }
                        else
                        {
                            Array.Copy(name, 0, sndBuf, 2, name.Length);
                        }
                        if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA2E, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1]))
                        {
                            tmpLogicBlock.isSaveName = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }

                    // The enabled-table list is sent for every block on every save, whatever the
                    // flags. With TableCount 20 and tables 1 and 5, the 23 bytes are 0, block, 2,
                    // 1, 5, then zeros.
                    sndBuf = new byte[3 + TableCount];
                    sndBuf[0] = 0;
                    sndBuf[1] = (byte)tmpLogicBlock.LoopID;//Block的索引从1开始
                    sndBuf[2] = (byte)tmpLogicBlock.TableList.Count;
                    // Table numbers are sent in TableList order, which is the order they were read
                    // or added.
                    List<int> seq = tmpLogicBlock.TableList.Select(p => p.LoopID).ToList();
                    for (int j = 0; j < seq.Count; j++)
                        sndBuf[3 + j] = (byte)seq[j];
                    // Table details are written only after the list is accepted, so the device
                    // already knows which tables exist.
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA16, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                        for (int j = 0; j < tmpLogicBlock.TableList.Count; j++)
                        {
                            LogicTableInfo tmpLogicTableInfo = tmpLogicBlock.TableList[j];
                            if (PageIndex == 0 || tmpLogicTableInfo.isSaveName)
                            {
                                // The layout is 0, block, table, then up to 20 name bytes.
                                sndBuf = new byte[23];
                                sndBuf[0] = 0;
                                sndBuf[1] = (byte)tmpLogicBlock.LoopID;//Block的索引从1开始
                                sndBuf[2] = (byte)tmpLogicTableInfo.LoopID;
                                byte[] name = CommonFunction.StringToByte(tmpLogicTableInfo.Name);
                                if (name.Length > 20)
                                {
                                    Array.Copy(name, 0, sndBuf, 3, 20);
                                }
                                else
                                {
                                    Array.Copy(name, 0, sndBuf, 3, name.Length);
                                }
                                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA3A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1], sndBuf[2]))
                                {
                                    tmpLogicTableInfo.isSaveName = false;
                                    CommonFunction.TimeBetwnNext(20, this);
                                }
                                else return false;
                            }

                            if (PageIndex == 0 || tmpLogicTableInfo.isSaveControlGroupName)
                            {
                                sndBuf = new byte[22];
                                // Same flat id as in ReadBlockInfo, here in the first two bytes
                                // followed by the remark.
                                int id = (tmpLogicBlock.LoopID - 1) * TableCount + tmpLogicTableInfo.LoopID;
                                sndBuf[0] = Convert.ToByte(id / 256);	//sub_id
                                sndBuf[1] = Convert.ToByte(id % 256);	//dev_id
                                // A null remark is sent as an empty string, leaving all 20 name
                                // bytes zero.
                                byte[] name = CommonFunction.StringToByte(tmpLogicTableInfo.ControlGroupRemark ?? "");
                                if (name.Length > 20)
                                {
                                    Array.Copy(name, 0, sndBuf, 2, 20);
                                }
                                else
                                {
                                    Array.Copy(name, 0, sndBuf, 2, name.Length);
                                }
                                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA32, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1]))
                                {
                                    tmpLogicTableInfo.isSaveControlGroupName = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }

                            if (PageIndex == 0 || tmpLogicTableInfo.isSaveTableInfo)
                            {
                                // 3 header bytes plus the info bytes. TableInfo must hold at least
                                // 43 entries for the group checks below and no more than 50 to fit
                                // the buffer, as a read leaves it with exactly 50.
                                sndBuf = new byte[53];
                                sndBuf[0] = 0;
                                sndBuf[1] = (byte)tmpLogicBlock.LoopID;//Block的索引从1开始
                                sndBuf[2] = (byte)tmpLogicTableInfo.LoopID;
                                for (int k = 0; k < tmpLogicTableInfo.TableInfo.Count; k++) sndBuf[3 + k] = tmpLogicTableInfo.TableInfo[k];
                                for (int k = 0; k < 4; k++)
                                {
                                    int indexid = 18 + k * 8;
                                    if (tmpLogicTableInfo.TableInfo[indexid] == 7 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 8 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 9 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 10 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 11 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 12 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 13 ||
                                    tmpLogicTableInfo.TableInfo[indexid] == 14)
                                    {
                                        // When a group's selector is 7 to 14 and a device is
                                        // linked by Guid, the address bytes copied from TableInfo
                                        // are overwritten with the linked device's current
                                        // SubnetID and DeviceID. A renumbered project device is
                                        // therefore written with its new address, while groups
                                        // without a link keep their stored bytes.
                                        if (k == 0 && tmpLogicTableInfo.TargetDeviceGuid1 != Guid.Empty)
                                        {
                                            sndBuf[3 + indexid + 1] = tmpLogicTableInfo.SubnetID1;
                                            sndBuf[3 + indexid + 2] = tmpLogicTableInfo.DeviceID1;
                                        }
                                        else if (k == 1 && tmpLogicTableInfo.TargetDeviceGuid2 != Guid.Empty)
                                        {
                                            sndBuf[3 + indexid + 1] = tmpLogicTableInfo.SubnetID2;
                                            sndBuf[3 + indexid + 2] = tmpLogicTableInfo.DeviceID2;
                                        }
                                        else if (k == 2 && tmpLogicTableInfo.TargetDeviceGuid3 != Guid.Empty)
                                        {
                                            sndBuf[3 + indexid + 1] = tmpLogicTableInfo.SubnetID3;
                                            sndBuf[3 + indexid + 2] = tmpLogicTableInfo.DeviceID3;
                                        }
                                        else if (k == 3 && tmpLogicTableInfo.TargetDeviceGuid4 != Guid.Empty)
                                        {
                                            sndBuf[3 + indexid + 1] = tmpLogicTableInfo.SubnetID4;
                                            sndBuf[3 + indexid + 2] = tmpLogicTableInfo.DeviceID4;
                                        }
                                    }
                                }
                                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA1A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                                {
                                    tmpLogicTableInfo.isSaveTableInfo = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else return false;
                            }

                            // Each target is written under the flat id with its own sequence
                            // number, in collection order.
                            for (byte k = 0; k < tmpLogicTableInfo.Targets.Count; k++)
                            {
                                ControlTargets conn;
                                if (PageIndex == 0 || tmpLogicTableInfo.Targets[k].isSaveTargets)
                                {
                                    conn = tmpLogicTableInfo.Targets[k];
                                    // A full save skips targets whose type is 0 or 255 and only
                                    // clears their flag. A partial save sends a flagged target
                                    // whatever its type.
                                    if (PageIndex == 0 && (conn.Type == 0 || conn.Type == 255))
                                    {
                                        conn.isSaveTargets = false;
                                    }
                                    else
                                    {
                                        sndBuf = new byte[10];
                                        int id = (tmpLogicBlock.LoopID - 1) * TableCount + tmpLogicTableInfo.LoopID;
                                        sndBuf[0] = Convert.ToByte(id / 256);	//sub_id
                                        sndBuf[1] = Convert.ToByte(id % 256);	//dev_id
                                        sndBuf[2] = conn.ID;										//seq
                                        // Converts the panel-style type back to the device's type
                                        // value, reversing ChangeTypeAsPanelType from the read.
                                        sndBuf[3] = ControlTargets.GetValueAfterChangeType(conn.Type);										//type
                                        sndBuf[4] = conn.SubnetID;								//tag_sub_id
                                        sndBuf[5] = conn.DeviceID;								//tag_dev_id
                                        sndBuf[6] = conn.Param1;										//par1
                                        sndBuf[7] = conn.Param2;										//par2
                                        sndBuf[8] = conn.Param3;										//par3
                                        sndBuf[9] = conn.Param4;										//par4
                                        if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA1E, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, sndBuf[0], sndBuf[1], sndBuf[2]))
                                        {
                                            conn.isSaveTargets = false;
                                            CommonFunction.TimeBetwnNext(20, this);
                                        }
                                        else return false;
                                    }
                                }
                            }
                        }
                    }
                    else return false;
                }
                // Progress advances by one per block, from bytProcess + 0.
                OnProcess(bytProcess+i);
            }
            return true;
        }
        /// <summary>
        /// Sent as {0x01, value}, mirroring the {0x01} payload of ReadEquipmentEnable.
        /// </summary>
        public bool SaveEquipmentEnable(byte PageIndex)
        {
            if (PageIndex == 0 || isSaveEquipmentEnable)
            {
                byte[] sndBuf = new byte[] { 0x01, EquipmentEnable };
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xF116, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    isSaveEquipmentEnable = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            return true;
        }
        /// <summary>
        /// Seven bytes: year offset from 2000, month, day, hour, minute, second and week.
        /// </summary>
        public bool SaveSystemTime(byte PageIndex)
        {
            if (PageIndex == 0 || mySystemTime.isSaveSystemTme)
            {
                byte[] sndBuf = new byte[] { mySystemTime.Year, mySystemTime.Month, mySystemTime.Day, mySystemTime.Hour, mySystemTime.Minute, mySystemTime.Second, mySystemTime.Week };
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA02, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    mySystemTime.isSaveSystemTme = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            return true;
        }
        public bool SaveSystemTimeBroadcast(byte PageIndex)
        {
            if (PageIndex == 0 || mySystemTime.isSaveBroadcastTme)
            {
                byte[] sndBuf = new byte[] { mySystemTime.bytBroadCastTime };
                if (HDLUDP.AddBufToSndList(ref sndBuf, 0xDA42, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    mySystemTime.isSaveBroadcastTme = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the collection exactly as it stands, 36 bytes after a read or a default read. Its
        /// length is not checked.
        /// </summary>
        public bool SavePowerOnTrigger(byte PageIndex)
        {
            if (!LogicDeviceTypeList.LogicDeviceTypeOldType.Contains(DeviceType))//老前缀 logic不支持夏令时
            {
                if (isSavePowerOnTriggleEnable || PageIndex == 0)
                {
                    byte[] sndBuf = PowerOnTriggleEnable.ToArray();
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE496, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        isSavePowerOnTriggleEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Skipped while isHaveUVSwitchRestore is false, which happens after a failed read.
        /// </summary>
        public bool SaveUVRestore(byte PageIndex)
        {
            if (isHaveUVSwitchRestore)
            {
                if (PageIndex == 0 || isSaveUVSwitchRestoreEnable)
                {
                    byte[] sndBuf = new byte[] { UVSwitchRestoreEnable };
                    if (HDLUDP.AddBufToSndList(ref sndBuf, 0xE49A, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                    {
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
            }
            return true;
        }
        #endregion
        #endregion

        #region 类的子类
        /// <summary>
        /// Logic block holding its tables. Table changes are re-raised with a "TableList_" prefix,
        /// and a JSON round trip deep-copies the block.
        /// </summary>
        [Serializable]
        public class LogicBlock : FunctionBasic
        {

            #region 成员变量
            /// <summary>
            /// Tables of this block, keyed by LoopID. ReadBlockInfo rebuilds it on every read, and
            /// SaveBlockInfo sends its LoopIDs as the enabled-table list.
            /// </summary>
            public ObservableCollection<LogicTableInfo> TableList = new ObservableCollection<LogicTableInfo>();
            public ObservableCollection<byte> TableStatus = new ObservableCollection<byte>();
            #endregion
            #region 构造函数 & SetEvent（）
            /// <summary>
            /// Both constructors attach the collection handlers. Json.NET uses the parameterless
            /// one, so deserialized blocks and clones get handlers too.
            /// </summary>
            public LogicBlock()
                : base()
            {
                SetEvent();
            }
            public LogicBlock(Guid guid)
                : base(guid)
            {
                SetEvent();
            }
            private void SetEvent()
            {
                TableList.CollectionChanged += TableEnable_CollectionChanged;
                TableStatus.CollectionChanged += TableStatus_CollectionChanged;
            }
            #endregion
            #region 通用成员函数
            private void TableStatus_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
            }

            private void TableEnable_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item is LogicTableInfo)
                        {
                            (item as LogicTableInfo).PropertyChanged += LogicTableInfo_PropertyChanged;
                        }
                    }
                }
            }
            #region 用于深度复制
            /// <summary>
            /// Deep copy through Json.NET. Only members that Json.NET serializes are carried over,
            /// and the copy is built through the parameterless constructor.
            /// </summary>
            public LogicBlock Clone()
            {
                string jsonStr = JsonConvert.SerializeObject(this);
                LogicBlock tmpLogicBlock = JsonConvert.DeserializeObject<LogicBlock>(jsonStr);
                return tmpLogicBlock;
            }
            #endregion

            /// <summary>
            /// The valid-table count from the last read, after the 0xFF-to-0 change and the
            /// TableCount cap. It can be larger than the number of tables kept, because zero,
            /// out-of-range and repeated numbers are dropped.
            /// </summary>
            public byte TotalValidTableWhenRead { get; set; }
            #endregion
            #region 事件函数 & 委托
            /// <summary>
            /// Forwards the changed value as the sender, with the table's property name prefixed by
            /// "TableList_".
            /// </summary>
            private void LogicTableInfo_PropertyChanged(object obj, object propervalue, string propertyname)
            {
                NotifyPropertyChanged(propervalue, "TableList_" + propertyname);
            }
            #endregion
        }
        /// <summary>
        /// One table: its name and remark, 50 info bytes, 20 control targets, and four
        /// subnet/device pairs. Each pair is tied to a project device by Guid whenever one matches,
        /// so its address follows that device.
        /// </summary>
        [Serializable]
        public class LogicTableInfo : FunctionBasic
        {
            #region 成员变量
            /// <summary>
            /// Stays null until a read or assignment sets it. SaveBlockInfo sends an empty name in
            /// that case.
            /// </summary>
            private string _ControlGroupRemark;
            //TableInfo格式
            //0 Tablename ； 
            /*2 序号 result, 4D-序号+1, 4C-序号-1；
			3 = n, 0 = H, 1 = 一类载入，2, 3, 4分别对应二类载入，三类载入，四类载入；
			4 = obj_7, 5 = obj_8, 6 = obj_9, 7 = obj_10, 8 = obj_11, 9 = obj_12, 10 = obj_13,11 = obj_Delay；
			12 = before，13 = after；
			14 = all， 15 = before， 16 = after；
			17 = UV_Speed，18 = uv_on，19 = uv_off，200 = uv_speaker，21 = uv_standby，22 = uv_break，23 = uv_Net_broad，
			24 = joystick;    '①2--18；②2--23；③2--24；④2--23； 
			25---32 =0*/

            //V2p1p20版本flash升级记录：将前四组的格式改成如下格式，之前都没用过
            /*	第1组：bit0=是否启用	bit1=mfun编号	bit2=devid		bit3-10 = obj_7, 
                            第2组: bit11-18 = obj_8, 	第3组: bit19-26 = obj_9, 	第4组: bit27-34 = obj_10
                    obj_7, 8, 9, 10 = 7,--14;
					11 = obj_delay
					12 = before，13 = after；
					14 = all， 15 = before， 16 = after；
					17 = UV_Speed，18 = uv_on，19 = uv_off，200 = uv_speaker，21 = uv_standby，22 = uv_break，23 = uv_Net_broad，
					24 = joystick; */
            public ObservableCollection<byte> TableInfo = new ObservableCollection<byte>();
            /// <summary>
            /// Control targets, kept in sequence order 1 to 20 after a read. Their property changes
            /// are re-raised with a "Targets_" prefix.
            /// </summary>
            public ObservableCollection<ControlTargets> Targets = new ObservableCollection<ControlTargets>();
            /// <summary>
            /// Raw address bytes for group 1, serialized so they survive when no project device is
            /// linked. The same holds for groups 2 to 4 below.
            /// </summary>
            [JsonProperty]
            private byte _SubnetID1;
            [JsonProperty]
            private byte _DeviceID1;

            [JsonProperty]
            private byte _SubnetID2;
            [JsonProperty]
            private byte _DeviceID2;

            [JsonProperty]
            private byte _SubnetID3;
            [JsonProperty]
            private byte _DeviceID3;

            [JsonProperty]
            private byte _SubnetID4;
            [JsonProperty]
            private byte _DeviceID4;
            #endregion
            #region 构造函数 & SetEvent（）
            /// <summary>
            /// Like LogicBlock, both constructors attach handlers, so tables made by Json.NET or
            /// Clone also forward changes.
            /// </summary>
            public LogicTableInfo()
                : base()
            {
                SetEvent();
            }
            public LogicTableInfo(Guid guid)
                : base(guid)
            {
                SetEvent();
            }
            private void SetEvent()
            {
                TableInfo.CollectionChanged += TableInfo_CollectionChanged;
                Targets.CollectionChanged += Targets_CollectionChanged;
            }
            #endregion
            #region 通用成员函数
            private void Targets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item is ControlTargets)
                        {
                            (item as ControlTargets).PropertyChanged += ControlTargets_PropertyChanged;
                        }
                    }
                }
            }
            private void ControlTargets_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "Targets_" + e.PropertyName);
            }
            /// <summary>
            /// Any change to the info bytes notifies under "TableInfo". A read adds 50 bytes,
            /// raising 50 notifications.
            /// </summary>
            private void TableInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                NotifyPropertyChanged(this, "TableInfo");
            }
            public string ControlGroupRemark
            {
                get
                {
                    return _ControlGroupRemark;
                }
                set
                {
                    _ControlGroupRemark = value;
                    NotifyPropertyChanged(this, "ControlGroupRemark");
                }
            }
            #region 子模块1
            /// <summary>
            /// When a device Guid is linked and that device is still in this table's project, its
            /// current SubnetID is returned. Otherwise the stored byte is returned, so an unlinked
            /// or missing device falls back to the last known address.
            /// </summary>
            public byte SubnetID1
            {
                get
                {
                    if (_TargetDeviceGuid1 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).FirstOrDefault();
                                return tmpTargetDevice.SubnetID;
                            }
                            else return _SubnetID1;
                        }
                        else return _SubnetID1;
                    }
                    else return _SubnetID1;
                }
                // Stores the byte, then looks for a project device matching the subnet and device
                // pair. On a match the Guid is set, which also copies that device's ids into the
                // backing fields. With no match, any existing link is cleared, and the raw bytes
                // stay as given.
                private set
                {
                    _SubnetID1 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID1, _DeviceID1, tmpProject, TargetDeviceGuid1);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid1 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid1 != Guid.Empty)
                    {
                        _TargetDeviceGuid1 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            /// <summary>
            /// Resolved the same way as SubnetID1, returning the linked device's DeviceID when
            /// available.
            /// </summary>
            public byte DeviceID1
            {
                get
                {
                    if (_TargetDeviceGuid1 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).FirstOrDefault();
                                return tmpTargetDevice.DeviceID;
                            }
                            else return _DeviceID1;
                        }
                        else return _DeviceID1;
                    }
                    else return _DeviceID1;
                }
                // The lookup uses both stored bytes, so _SubnetID1 must already hold the intended
                // subnet when this runs.
                private set
                {
                    _DeviceID1 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID1, _DeviceID1, tmpProject, TargetDeviceGuid1);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid1 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid1 != Guid.Empty)
                    {
                        TargetDeviceGuid1 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            /// <summary>
            /// The subnet is written straight to the field with no lookup, and only the device id
            /// goes through its setter. One lookup then runs with both new bytes in place. Setting
            /// the subnet through its setter first would match against the old device id.
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual1(byte sub, byte dev)
            {
                _SubnetID1 = sub;
                DeviceID1 = dev;
            }
            /// <summary>
            /// Setting a Guid whose device exists in the project overwrites both backing bytes with
            /// that device's current address. A Guid not found leaves the bytes unchanged.
            /// </summary>
            public Guid TargetDeviceGuid1
            {
                get
                {
                    return _TargetDeviceGuid1;
                }
                set
                {
                    _TargetDeviceGuid1 = value;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).Count() > 0)
                        {
                            DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid1).FirstOrDefault();
                            _SubnetID1 = tmpTargetDevice.SubnetID;
                            _DeviceID1 = tmpTargetDevice.DeviceID;
                        }
                    }
                    // Notifies with a null sender and an empty name rather than a specific
                    // property.
                    NotifyPropertyChanged(null, "");
                }
            }
            #endregion
            #region 子模块2
            /// <summary>
            /// Group 2 follows the same resolve-by-Guid pattern as group 1, using TableInfo bytes
            /// 27 and 28 on read.
            /// </summary>
            public byte SubnetID2
            {
                get
                {
                    if (_TargetDeviceGuid2 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).FirstOrDefault();
                                return tmpTargetDevice.SubnetID;
                            }
                            else return _SubnetID2;
                        }
                        else return _SubnetID2;
                    }
                    else return _SubnetID2;
                }
                private set
                {
                    _SubnetID2 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID2, _DeviceID2, tmpProject, TargetDeviceGuid2);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid2 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid2 != Guid.Empty)
                    {
                        TargetDeviceGuid2 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            public byte DeviceID2
            {
                get
                {
                    if (_TargetDeviceGuid2 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).FirstOrDefault();
                                return tmpTargetDevice.DeviceID;
                            }
                            else return _DeviceID2;
                        }
                        else return _DeviceID2;
                    }
                    else return _DeviceID2;
                }
                private set
                {
                    _DeviceID2 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID2, _DeviceID2, tmpProject, TargetDeviceGuid2);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid2 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid2 != Guid.Empty)
                    {
                        TargetDeviceGuid2 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            /// <summary>
            /// Same ordering as SetSubnetIDAndDeviceIDManual1: subnet field first, then one lookup
            /// through the device-id setter.
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual2(byte sub, byte dev)
            {
                _SubnetID2 = sub;
                DeviceID2 = dev;
            }
            public Guid TargetDeviceGuid2
            {
                get
                {
                    return _TargetDeviceGuid2;
                }
                set
                {
                    _TargetDeviceGuid2 = value;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).Count() > 0)
                        {
                            DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid2).FirstOrDefault();
                            _SubnetID2 = tmpTargetDevice.SubnetID;
                            _DeviceID2 = tmpTargetDevice.DeviceID;
                        }
                    }
                    NotifyPropertyChanged(null, "");
                }
            }
            #endregion
            #region 子模块3
            /// <summary>
            /// Group 3, filled from TableInfo bytes 35 and 36 when its selector at 34 is 7 to 14.
            /// </summary>
            public byte SubnetID3
            {
                get
                {
                    if (_TargetDeviceGuid3 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).FirstOrDefault();
                                return tmpTargetDevice.SubnetID;
                            }
                            else return _SubnetID3;
                        }
                        else return _SubnetID3;
                    }
                    else return _SubnetID3;
                }
                private set
                {
                    _SubnetID3 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID3, _DeviceID3, tmpProject, TargetDeviceGuid3);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid3 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid3 != Guid.Empty)
                    {
                        TargetDeviceGuid3 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            public byte DeviceID3
            {
                get
                {
                    if (_TargetDeviceGuid3 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).FirstOrDefault();
                                return tmpTargetDevice.DeviceID;
                            }
                            else return _DeviceID3;
                        }
                        else return _DeviceID3;
                    }
                    else return _DeviceID3;
                }
                private set
                {
                    _DeviceID3 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID3, _DeviceID3, tmpProject, TargetDeviceGuid3);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid3 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid3 != Guid.Empty)
                    {
                        TargetDeviceGuid3 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            /// <summary>
            /// Same ordering as group 1: the raw subnet is stored first so a single lookup sees
            /// both bytes.
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual3(byte sub, byte dev)
            {
                _SubnetID3 = sub;
                DeviceID3 = dev;
            }
            public Guid TargetDeviceGuid3
            {
                get
                {
                    return _TargetDeviceGuid3;
                }
                set
                {
                    _TargetDeviceGuid3 = value;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).Count() > 0)
                        {
                            DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid3).FirstOrDefault();
                            _SubnetID3 = tmpTargetDevice.SubnetID;
                            _DeviceID3 = tmpTargetDevice.DeviceID;
                        }
                    }
                    NotifyPropertyChanged(null, "");
                }
            }
            #endregion
            #region 子模块4
            /// <summary>
            /// Group 4, filled from TableInfo bytes 43 and 44 when its selector at 42 is 7 to 14.
            /// </summary>
            public byte SubnetID4
            {
                get
                {
                    if (_TargetDeviceGuid4 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).FirstOrDefault();
                                return tmpTargetDevice.SubnetID;
                            }
                            else return _SubnetID4;
                        }
                        else return _SubnetID4;
                    }
                    else return _SubnetID4;
                }
                private set
                {
                    _SubnetID4 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID4, _DeviceID4, tmpProject, TargetDeviceGuid4);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid4 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid4 != Guid.Empty)
                    {
                        TargetDeviceGuid4 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            public byte DeviceID4
            {
                get
                {
                    if (_TargetDeviceGuid4 != Guid.Empty)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                        {
                            if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).Count() > 0)
                            {
                                DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).FirstOrDefault();
                                return tmpTargetDevice.DeviceID;
                            }
                            else return _DeviceID4;
                        }
                        else return _DeviceID4;
                    }
                    else return _DeviceID4;
                }
                private set
                {
                    _DeviceID4 = value;
                    bool isSuc = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tmpProject = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        DeviceBasic tmpTargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID4, _DeviceID4, tmpProject, TargetDeviceGuid4);
                        if (tmpTargetDevice != null)
                        {
                            TargetDeviceGuid4 = tmpTargetDevice.DeviceGuid;
                            isSuc = true;
                        }
                    }
                    if (!isSuc && _TargetDeviceGuid4 != Guid.Empty)
                    {
                        _TargetDeviceGuid4 = Guid.Empty;
                    }
                    NotifyPropertyChanged(this, "TableInfo");
                }
            }
            /// <summary>
            /// Same ordering as group 1: the raw subnet is stored first so a single lookup sees
            /// both bytes.
            /// </summary>
            public void SetSubnetIDAndDeviceIDManual4(byte sub, byte dev)
            {
                _SubnetID4 = sub;
                DeviceID4 = dev;
            }
            public Guid TargetDeviceGuid4
            {
                get
                {
                    return _TargetDeviceGuid4;
                }
                set
                {
                    _TargetDeviceGuid4 = value;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).Count() > 0)
                        {
                            DeviceBasic tmpTargetDevice = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid4).FirstOrDefault();
                            _SubnetID4 = tmpTargetDevice.SubnetID;
                            _DeviceID4 = tmpTargetDevice.DeviceID;
                        }
                    }
                    NotifyPropertyChanged(null, "");
                }
            }
            #endregion
            #endregion
            #region 通用成员函数
            #region 用于深度复制
            /// <summary>
            /// Deep copy through a Json.NET round trip. Private fields marked JsonProperty, such as
            /// the address bytes and linked Guids, are carried over.
            /// </summary>
            public LogicTableInfo Clone()
            {
                string jsonStr = JsonConvert.SerializeObject(this);
                LogicTableInfo tmpLogicTableInfo = JsonConvert.DeserializeObject<LogicTableInfo>(jsonStr);
                return tmpLogicTableInfo;
            }
            #endregion

            #region 保存读取通用属性字段
            /// <summary>
            /// Marks the 50 info bytes as pending for a partial save. ReadBlockInfo clears it, and
            /// SaveBlockInfo clears it after a successful write.
            /// </summary>
            [JsonProperty]
            private bool _isSaveTableInfo;
            public bool isSaveTableInfo
            {
                get
                {
                    return _isSaveTableInfo;
                }
                set
                {
                    _isSaveTableInfo = value;
                    NotifyPropertyChanged(_isSaveTableInfo, "");
                }
            }

            /// <summary>
            /// Marks the control-group remark as pending. It is cleared by the read and by a
            /// successful remark write.
            /// </summary>
            [JsonProperty]
            private bool _isSaveControlGroupName;
            public bool isSaveControlGroupName
            {
                get
                {
                    return _isSaveControlGroupName;
                }
                set
                {
                    _isSaveControlGroupName = value;
                    NotifyPropertyChanged(_isSaveControlGroupName, "");
                }
            }
            #endregion
            #endregion
            #region 用于读取和保存的属性
            /// <summary>
            /// Linked project devices for the four groups. Guid.Empty means no link, and then the
            /// stored address bytes are used as-is.
            /// </summary>
            [JsonProperty]
            private Guid _TargetDeviceGuid1 = Guid.Empty;
            [JsonProperty]
            private Guid _TargetDeviceGuid2 = Guid.Empty;
            [JsonProperty]
            private Guid _TargetDeviceGuid3 = Guid.Empty;
            [JsonProperty]
            private Guid _TargetDeviceGuid4 = Guid.Empty;
            #endregion
        }
        #endregion

    }
}
