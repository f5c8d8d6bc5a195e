/*
 * Reads a security device's clock, daylight saving settings, broadcast time and per-area settings
 * over HDLUDP, and writes them back. ReadDeviceConfig and SaveDeviceConfig take a page index, and
 * 0 selects every page. Reads run the common read first, then the device-level values, then each
 * area, and end with the base read. Saves run the base save first. Each exchange goes through
 * HDLUDP.AddBufToSndList, and any false result ends the whole operation at once. Changes in the
 * clock, summer time and area objects are raised again through NotifyPropertyChanged, with a
 * prefix naming their source.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// Entities for the security device
    /// </summary>
    [Serializable]
    public class SecurityModule : DeviceBasic
    {
        /// <summary>
        /// System clock class
        /// </summary>
        public SystemTime mySystemTime = new SystemTime();
        
        /// <summary>
        /// Daylight saving time class
        /// </summary>
        public Summers mySummers = new Summers();
        
        /// <summary>
        /// Security areas
        /// </summary>
        public ObservableCollection<SecurityArea> mySecurityArea = new ObservableCollection<SecurityArea>();
        
        
        /// <summary>
        /// The JsonProperty attribute makes Newtonsoft serialize this private field, so the fixed
        /// marker "SecurityModule" is written into the JSON; it is only exposed read-only through
        /// SecurityModuleJsonMark.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        string _SecurityModuleJsonMark = "SecurityModule";

        /// <summary>
        /// Construction,Notify property changed events
        /// </summary>
        public SecurityModule()
            : base()
        {
            // These handlers are attached once, in the constructor, so replacing mySystemTime,
            // mySummers or mySecurityArea with new objects later would leave the new objects
            // unobserved.
            mySecurityArea.CollectionChanged += new NotifyCollectionChangedEventHandler(MySecurityArea_CollectionChanged);
            mySystemTime.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(mySystemTime_PropertyChanged);
            mySummers.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(mySummers_PropertyChanged);
        }

        void mySummers_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The "mySummers_" prefix lets listeners tell a summer time change from a clock or
            // area change that has the same property name.
            NotifyPropertyChanged(sender, "mySummers_" + e.PropertyName);
        }

        void mySystemTime_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySystemTime_" + e.PropertyName);
        }

        /// <summary>
        /// Only Add actions are handled here; removals, replacements and resets raise nothing and
        /// attach or detach no handlers.
        /// </summary>
        void MySecurityArea_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    // Null entries and objects that are not SecurityArea are skipped, so only real
                    // areas get their changes forwarded.
                    if (item != null && item is SecurityArea)
                    {
                        (item as SecurityArea).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(SecurityModule_PropertyChanged);
                    }
                }

                // Raised once per Add event with a null sender, not once per added item.
                NotifyPropertyChanged((object)null, "Add Channel Zone");
            }
        }

        /// <summary>
        /// Area changes arrive with both the changed object and its new value, and both are passed
        /// on with a "mySecurityArea_" prefix.
        /// </summary>
        void SecurityModule_PropertyChanged(object obj,object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj,propervalue, "mySecurityArea_" + propertyname);
        }

        /// <summary>
        /// Json serialization required
        /// </summary>
        public string SecurityModuleJsonMark { get { return _SecurityModuleJsonMark; } }

        /// <summary>
        /// Read security device default value
        /// </summary>
        public void ReadSecurityDefaulConfig()
        {
            // The flag makes ReadDeviceConfig replace device values with defaults, such as the
            // current PC clock and January 1 summer dates. It must be set before the read and
            // cleared after it.
            isReadDefaultConfig = true;

            // All pages are read and the bool result is ignored. Exceptions are only written to
            // Debug output, so the flag below is still reset after a failure.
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
        /// Read equipment configuration
        /// </summary>
        /// <param name="PageIndex">0 reads all pages, otherwise only the given page</param>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            // The common device read runs first, and its failure stops every read below.
            if (ReadDeviceBasciCommonConfig(PageIndex) == false)
                return false;

            byte[] bufname = null;

            // Pages 0 and 1 cover the device-level clock, summer time and broadcast time, which
            // are read in that fixed order.
            if (PageIndex == 0 || PageIndex == 1)
            {
                OnProcess(1);
                //Clock parameter read
                if (HDLUDP.AddBufToSndList(ref bufname, 55808, SubnetID, DeviceID,
                    false, true, true, false, DeviceIP,this))
                {
                    if (isReadDefaultConfig == true)
                    {
                        // In default mode the reply is still required but ignored. The year is
                        // stored as an offset from 2000 in one byte, and Convert.ToByte throws
                        // OverflowException if that offset falls outside 0 to 255.
                        mySystemTime.Year = Convert.ToByte(DateTime.Now.Year - 2000);
                        mySystemTime.Month = (byte)DateTime.Now.Month;
                        mySystemTime.Day = (byte)DateTime.Now.Day;
                        mySystemTime.Hour = (byte)DateTime.Now.Hour;
                        mySystemTime.Minute = (byte)DateTime.Now.Minute;
                        mySystemTime.Second = (byte)DateTime.Now.Second;
                    }
                    else
                    {
                        // In the replies to all three reads the payload starts at offset 26 of the
                        // buffer returned through ref bufname, here six bytes from year to second.
                        mySystemTime.Year = bufname[26];
                        mySystemTime.Month = bufname[27];
                        mySystemTime.Day = bufname[28];
                        mySystemTime.Hour = bufname[29];
                        mySystemTime.Minute = bufname[30];
                        mySystemTime.Second = bufname[31];
                    }

                    // Clearing the save flag right after a read keeps SaveDeviceConfig from
                    // writing back the value just fetched, unless PageIndex is 0.
                    mySystemTime.isSaveSystemTme = false;

                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                {
                    return false;
                }

                OnProcess(2);
                bufname = null;

                //Daylight saving time parameter read
                if (HDLUDP.AddBufToSndList(ref bufname, 55812, SubnetID, DeviceID,
                    false, true, true, CsConst.minAllWirelessDeviceType.Contains(base.DeviceType), DeviceIP, this))
                {
                    // The reply bytes are always copied first, so in default mode StartEnable
                    // keeps the device's value while the four dates are overwritten with 1.
                    mySummers.StartEnable = bufname[26];
                    mySummers.StartMonth = bufname[27];
                    mySummers.StartDay = bufname[28];
                    mySummers.EndMonth = bufname[29];
                    mySummers.EndDay = bufname[30];
                    if (isReadDefaultConfig == true)
                    {
                        mySummers.StartMonth = 1;
                        mySummers.StartDay = 1;
                        mySummers.EndMonth = 1;
                        mySummers.EndDay = 1;
                    }
                    mySummers.isSaveInfo = false;

                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;

                OnProcess(3);
                bufname = null;

                //Broadcast time parameter read
                if (HDLUDP.AddBufToSndList(ref bufname, 55872, SubnetID, DeviceID,
                    false, true, true,false, DeviceIP,this))
                {
                    // In default mode the byte read here is replaced with 1.
                    mySystemTime.bytBroadCastTime = bufname[26];

                    if (isReadDefaultConfig == true) mySystemTime.bytBroadCastTime = 1;

                    mySystemTime.isSaveBroadcastTme = false;

                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;

                OnProcess(4);
            }

            // Per-area progress uses i * 10 plus a step from 0 to 8, so area 3 reports 30 to 38
            // before the final 100.
            OnProcess(10);

            // Areas are numbered from 1 to intMaxValue and looked up by LoopID, not by list
            // position.
            for (byte i = 1; i <= intMaxValue; i++)
            {
                SecurityArea sa = null;

                //Zoning
                if (mySecurityArea.Count > 0 && mySecurityArea.Where(p => p.LoopID == i).Count() > 0)
                {
                    // An existing area with this LoopID is reused so that its handlers and values
                    // survive repeated reads. When there is no match, a new area is created and
                    // added, which also attaches its change handler through the collection event.
                    sa = mySecurityArea.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    sa = new SecurityArea(DeviceGuid);
                    sa.LoopID = i;
                    mySecurityArea.Add(sa);
                }

                // Each page number selects its own group of area reads, and page 0 runs all of
                // them. Within page 3 the order is arming, mode, vacation, then bypass arming.
                if (PageIndex == 0 || PageIndex == 1)
                {
                    if (sa.ReadAreaNameAndAreaEnable(this) == false) return false;
                    OnProcess(i * 10);

                    if (sa.ReadAreaDelayParameters(this) == false) return false;

                    OnProcess(1 + i * 10);
                }

                if (PageIndex == 0 || PageIndex == 2)
                {
                    if (sa.ReadSecurityBasicAlarm(this) == false) return false;
                    OnProcess(2 + i * 10);
                }

                if (PageIndex == 0 || PageIndex == 3)
                {
                    if (sa.ReadSecurityArmingSetting(this) == false) return false;
                    OnProcess(3 + i * 10);

                    //Mode parameters
                    if (sa.ReadModeParameters(this) == false) return false;
                    OnProcess(4 + i * 10);

                    //Vacation mode
                    if (sa.ReadVacationSetting(this) == false) return false;
                    OnProcess(5 + i * 10);

                    if (sa.ReadByPassArmingSetting(this) == false) return false;
                    OnProcess(6 + i * 10);
                }

                if (PageIndex == 0 || PageIndex == 4)
                {
                    //Local alarming
                    if (sa.ReadAlarmByPassParameters(this) == false) return false;
                    OnProcess(7 + i * 10);
                }

                if (PageIndex == 0 || PageIndex == 5)
                {
                    //Linkage operation
                    if (sa.ReadSecurityAdvanceAlarmingSetting(this) == false) return false;
                    OnProcess(8 + i * 10);
                }
            }

            // The base read runs after all security-specific reads, so a failure in any area skips
            // it.
            if (base.ReadDeviceConfig(PageIndex) == false) return false;

            OnProcess(100);
            bufname = null;

            return true;
        }

        /// <summary>
        /// Security device to save configuration will generate and send packets
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] bufname = null;

            // Unlike the read, the base save runs before any security-specific packet is sent.
            if (base.SaveDeviceConfig(PageIndex) == false)
                return false;

            OnProcess(1);

            // On pages other than 0, each device-level group is sent only if its save flag is set.
            // Each flag is cleared only after the packet succeeds, so a failed group is sent again
            // on the next save.
            if (PageIndex == 0 || mySystemTime.isSaveSystemTme)
            {
                //Time parameters
                bufname = new byte[] { mySystemTime.Year, mySystemTime.Month, mySystemTime.Day, mySystemTime.Hour, mySystemTime.Minute, mySystemTime.Second, mySystemTime.Week };
                // The time payload has seven bytes. Its first six follow the order read at reply
                // offsets 26 to 31, and Week is added last.
                if (HDLUDP.AddBufToSndList(ref bufname, 55810, SubnetID, DeviceID,
                    false, true, true, false, DeviceIP,this))
                {
                    mySystemTime.isSaveSystemTme = false;

                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }

            OnProcess(2);

            if (PageIndex == 0 || mySystemTime.isSaveBroadcastTme)
            {
                //Broadcast time parameter save
                bufname = new byte[] { mySystemTime.bytBroadCastTime };
                // A single byte is sent, and a save flag is cleared after success just as for the
                // clock.
                if (HDLUDP.AddBufToSndList(ref bufname, 55874, SubnetID, DeviceID,
                    false, true, true,false, DeviceIP,this))
                {
                    mySystemTime.isSaveBroadcastTme = false;

                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }

            OnProcess(3);

            if (PageIndex == 0 || mySummers.isSaveInfo)
            {//Daylight saving time parameter Save
                // The five bytes use the same order as reply offsets 26 to 30 in the summer time
                // read.
                bufname = new byte[5];
                bufname[0] = mySummers.StartEnable;
                bufname[1] = mySummers.StartMonth;
                bufname[2] = mySummers.StartDay;
                bufname[3] = mySummers.EndMonth;
                bufname[4] = mySummers.EndDay;

                // The fourth flag is true for types in CsConst.minAllWirelessDeviceType, the same
                // check used in the summer time read.
                if (HDLUDP.AddBufToSndList(ref bufname, 55814, SubnetID, DeviceID,
                    false, true, true, CsConst.minAllWirelessDeviceType.Contains(base.DeviceType), DeviceIP, this))
                {
                    mySummers.isSaveInfo = false;

                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                {
                    return false;
                }
            }

            OnProcess(4);

            // Areas are saved in list order, not by LoopID, and the index starts at 0. The first
            // area therefore reports progress 0 to 8, and area index 2 reports 20 to 28.
            for (int i = 0; i < mySecurityArea.Count; i++)
            {
                // Only name and delay are guarded by save flags here. The later area saves get
                // PageIndex and are called for every area.
                if (PageIndex == 0 || mySecurityArea[i].isSaveName)
                {
                    //Set name name and enable
                    if (mySecurityArea[i].SaveAreaNameAndAreaEnable(this) == false) return false;
                }
                OnProcess(i * 10);

                if (PageIndex == 0 || mySecurityArea[i].isSaveDelayParameters)
                {
                    //Set the defense time
                    if (mySecurityArea[i].SaveAreaDelayParameters(this) == false) return false;
                }
                OnProcess(1 + i * 10);

                //Zone basic alarm
                if (mySecurityArea[i].SaveSecurityBasicAlarm(PageIndex, this) == false) return false;
                // Each area save that returns false ends the save at once, and later areas and
                // steps are not sent.
                OnProcess(2 + i * 10);

                if (mySecurityArea[i].SaveSecurityArmingSetting(PageIndex, this) == false) return false;
                OnProcess(3 + i * 10);

                //Mode parameters
                if (mySecurityArea[i].SaveModeParameters(PageIndex, this) == false) return false;
                OnProcess(4 + i * 10);

                //Vacation mode
                if (mySecurityArea[i].SaveVacationSetting(PageIndex, this) == false) return false;
                OnProcess(5 + i * 10);

                if (mySecurityArea[i].SaveByPassArmingSetting(PageIndex, this) == false) return false;
                OnProcess(6 + i * 10);

                //Local alarming
                if (mySecurityArea[i].SaveAlarmByPassParameters(PageIndex, this) == false) return false;
                OnProcess(7 + i * 10);

                //Linkage operation
                if (mySecurityArea[i].SaveSecurityAdvanceAlarmingSetting(PageIndex, this) == false) return false;
                OnProcess(8 + i * 10);
            }

            // isDeviceInfoChanged is cleared only when the base save, all device-level packets and
            // every area save have succeeded.
            isDeviceInfoChanged = false;

            bufname = null;
            OnProcess(100);
            return true;
        }
    }
}
