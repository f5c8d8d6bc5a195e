/*
 * Holds the settings of a music module device and moves them to and from the device through
 * HDLUDP.AddBufToSndList. Each Read method sends a short request with code 0x1362, takes the
 * setting from reply byte 27 onward and clears the matching isSave flag. Each Save method packs
 * the current value into a request with code 0x1360 and clears that flag only if the request
 * succeeds. The nested PAInfo, FTPInfo, FMInfo and KNXInfo objects raise their own change events.
 * SetEvent wires those events so the module re-raises them, with a prefixed name, through the
 * inherited two-argument NotifyPropertyChanged. Clone copies the whole object through a JSON round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Newtonsoft.Json;
using CommonUserControl;
using System.Data;
using DeviceCommon.Properties;

namespace DeviceCommon
{
    /// <summary>
    /// Type, TestStatus and the two-argument NotifyPropertyChanged used throughout this class come
    /// from MusicBasicFunction.
    /// </summary>
    [Serializable]
    public class MusicModule : MusicBasicFunction
    {

        #region --定義--
        /// <summary>
        /// Each Enable byte holds the raw value from reply byte 27 of its read, and its Save method
        /// sends it back unchanged in request byte 2. No range check is applied, so any byte value
        /// passes through.
        /// </summary>
        private Byte _SDCardEnable;
        private Byte _FTPEnable;
        private Byte _FMEnable;
        private Byte _BlueToothEnable;
        private Byte _AudioInEnable;
        private Byte _SPDIFEnable;
        private Byte _TouchEnable;
        private Byte _BuzzEnable;
        private Byte _DryContactOutputEnable;
        /// <summary>
        /// This dotted string is only stored and announced here; no method in this class reads it
        /// from or writes it to the device.
        /// </summary>
        private String _PhysicalAddress = "0.0.0";
        /// <summary>
        /// These are public fields, so Json.NET includes them in the Clone round trip. SetEvent
        /// subscribes to their events once per instance, so assigning a new object to one of these
        /// fields leaves the new object without the module's relay handler.
        /// </summary>
        public PAInfo myPAInfo = new PAInfo();
        public FTPInfo myFTPInfo = new FTPInfo();
        /// <summary>
        /// ReadFMListInfo rebuilds this list with 50 entries, and each entry is hooked as it is
        /// added in MyFMList_CollectionChanged.
        /// </summary>
        public ObservableCollection<FMInfo> myFMList = new ObservableCollection<FMInfo>();
        public ObservableCollection<KNXInfo> myKNXInfoList = new ObservableCollection<KNXInfo>();
        /// <summary>
        /// Nothing in this class sets these flags to true. Each Read clears its flag because the
        /// property then mirrors the device, and each successful Save clears it as well.
        /// </summary>
        private bool _isSaveSDCardEnable = false;
        private bool _isSaveFTPEnable = false;
        private bool _isSaveFMEnable = false;
        private bool _isSaveBlueToothEnable = false;
        private bool _isSaveAudioInEnable = false;
        private bool _isSaveSPDIFEnable = false;
        private bool _isSaveTouchEnable = false;
        private bool _isSaveBuzzEnable = false;
        private bool _isSaveKNXInfo = false;
        private bool _isSaveDryContactOutputEnable = false;

        #region --Constructure--
        /// <summary>
        /// Json.NET uses this constructor when Clone deserializes, so a copy also gets its nested
        /// change events wired. This constructor does not set Type itself.
        /// </summary>
        public MusicModule()
        {
            SetEvent();
        }


        /// <summary>
        /// Marks the instance as the music model function after the base constructor has taken the
        /// guid.
        /// </summary>
        public MusicModule(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.MusicModel;
            SetEvent();
        }

        /// <summary>
        /// Run this once per instance. A second call would subscribe every handler again, and each
        /// nested change would then be relayed twice.
        /// </summary>
        void SetEvent()
        {
            myPAInfo.PropertyChanged += new PropertyChangedEventHandler(MyPAInfo_PropertyChanged);
            myFTPInfo.PropertyChanged += new PropertyChangedEventHandler(MyFTPInfo_PropertyChanged);
            myFMList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyFMList_CollectionChanged);
            myKNXInfoList.CollectionChanged +=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyKNXInfoList_CollectionChanged);
        }

        #endregion

        /// <summary>
        /// Relays FTPInfo changes with the prefix MyFTPInfo_. For example, setting UserName raises
        /// FTPInfo inside FTPInfo, which arrives here and goes out as MyFTPInfo_FTPInfo; setting
        /// FilePath arrives as MyFTPInfo_FileInfo.
        /// </summary>
        void MyFTPInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyFTPInfo_" + e.PropertyName);
        }

        /// <summary>
        /// Only the Add action is handled. Each new KNXInfo gets MusicModule_PropertyChanged, and
        /// each Add event then raises one Read Device Config notification with a null sender.
        /// Remove, Replace and Reset raise nothing here and detach no handlers.
        /// </summary>
        void MyKNXInfoList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object obj in e.NewItems)
                {
                    // The is test already rejects null. Items of any other type are skipped
                    // without notice.
                    if (obj != null && obj is KNXInfo)
                    {
                        (obj as KNXInfo).PropertyChanged += new PropertyChangedEventHandler(MusicModule_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }

        /// <summary>
        /// Every KNXInfo change is reported under the single name MyKNXInfoList. The inner property
        /// name, such as KNXInfo from a GroupList change, is dropped, and only the sender
        /// identifies which entry changed.
        /// </summary>
        void MusicModule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyKNXInfoList");
        }

        /// <summary>
        /// Follows the same pattern as the KNX list. Added FMInfo items get FMInfo_PropertyChanged,
        /// and each Add event raises Read Device Config, so the 50 single adds in ReadFMListInfo
        /// raise it 50 times.
        /// </summary>
        void MyFMList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object obj in e.NewItems)
                {
                    if (obj != null && obj is FMInfo)
                    {
                        (obj as FMInfo).PropertyChanged += new PropertyChangedEventHandler(FMInfo_PropertyChanged);
                    }
                }
                NotifyPropertyChanged(null, "Read Device Config");
            }
        }

        /// <summary>
        /// Keeps the inner name after the prefix. An Enable, Frequence or Remark change arrives as
        /// MyFMList_FMInfo, while an isSaveFMInfo change arrives as MyFMList_ because that setter
        /// raises an empty name.
        /// </summary>
        void FMInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyFMList_" + e.PropertyName);
        }

        /// <summary>
        /// A Group3 change arrives as myPAInfo_PAGroupInfo and a MasterIP change as
        /// myPAInfo_PAMasterInfo. This prefix starts with a lower-case m, unlike the MyFTPInfo_ and
        /// MyFMList_ prefixes, so listeners must match it exactly.
        /// </summary>
        void MyPAInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myPAInfo_" + e.PropertyName);
        }
        /// <summary>
        /// These setters notify on every assignment, even when the value is unchanged. A read with
        /// isReadDefaultConfig therefore notifies twice: once with the device value and once with
        /// 0x01.
        /// </summary>
        public Byte SDCardEnable
        {
            get { return _SDCardEnable; }
            set
            {
                _SDCardEnable = value;
                NotifyPropertyChanged(_SDCardEnable, "SDCardEnable");
            }
        }
        public Byte FTPEnable
        {
            get { return _FTPEnable; }
            set
            {
                _FTPEnable = value;
                NotifyPropertyChanged(_FTPEnable, "FTPEnable");
            }
        }
        public Byte FMEnable
        {
            get { return _FMEnable; }
            set
            {
                _FMEnable = value;
                NotifyPropertyChanged(_FMEnable, "FMEnable");
            }
        }
        public Byte BlueToothEnable
        {
            get { return _BlueToothEnable; }
            set
            {
                _BlueToothEnable = value;
                NotifyPropertyChanged(_BlueToothEnable, "BlueToothEnable");
            }
        }
        public Byte AudioInEnable
        {
            get { return _AudioInEnable; }
            set
            {
                _AudioInEnable = value;
                NotifyPropertyChanged(_AudioInEnable, "AudioInEnable");
            }
        }

        public Byte SPDIFEnable
        {
            get { return _SPDIFEnable; }
            set
            {
                _SPDIFEnable = value;
                NotifyPropertyChanged(_SPDIFEnable, "SPDIFEnable");
            }
        }
        public Byte TouchEnable
        {
            get { return _TouchEnable; }
            set
            {
                _TouchEnable = value;
                NotifyPropertyChanged(_TouchEnable, "TouchEnable");
            }
        }
        public Byte BuzzEnable
        {
            get { return _BuzzEnable; }
            set
            {
                _BuzzEnable = value;
                NotifyPropertyChanged(_BuzzEnable, "BuzzEnable");
            }
        }

        /// <summary>
        /// Shares selector 6 with Touch and Buzz and is told apart by sub-byte 3.
        /// </summary>
        public Byte DryContactOutputEnable
        {
            get { return _DryContactOutputEnable; }
            set
            {
                _DryContactOutputEnable = value;
                NotifyPropertyChanged(_DryContactOutputEnable, "DryContactOutputEnable");
            }
        }
        /// <summary>
        /// The value passed to the notifier is the new string itself, as with the byte settings
        /// above, which pass their new value.
        /// </summary>
        public String PhysicalAddress
        {
            get { return _PhysicalAddress; }
            set
            {
                _PhysicalAddress = value;
                NotifyPropertyChanged(_PhysicalAddress, "PhysicalAddress");
            }
        }

        /// <summary>
        /// The isSave setters pass their new value but an empty property name to the base notifier,
        /// so listeners cannot tell from the name which flag changed.
        /// </summary>
        public bool isSaveSDCardEnable
        {
            get { return _isSaveSDCardEnable; }
            set
            {
                _isSaveSDCardEnable = value;
                NotifyPropertyChanged(_isSaveSDCardEnable, "");
            }
        }
        public bool isSaveFTPEnable
        {
            get { return _isSaveFTPEnable; }
            set
            {
                _isSaveFTPEnable = value;
                NotifyPropertyChanged(isSaveFTPEnable, "");
            }
        }
        public bool isSaveFMEnable
        {
            get { return _isSaveFMEnable; }
            set
            {
                _isSaveFMEnable = value;
                NotifyPropertyChanged(_isSaveFMEnable, "");
            }
        }
        public bool isSaveBlueToothEnable
        {
            get { return _isSaveBlueToothEnable; }
            set
            {
                _isSaveBlueToothEnable = value;
                NotifyPropertyChanged(_isSaveBlueToothEnable, "");
            }
        }
        public bool isSaveAudioInEnable
        {
            get { return _isSaveAudioInEnable; }
            set
            {
                _isSaveAudioInEnable = value;
                NotifyPropertyChanged(_isSaveAudioInEnable, "");
            }
        }
        public bool isSaveSPDIFEnable
        {
            get { return _isSaveSPDIFEnable; }
            set
            {
                _isSaveSPDIFEnable = value;
                NotifyPropertyChanged(_isSaveSPDIFEnable, "");
            }
        }
        public bool isSaveTouchEnable
        {
            get { return _isSaveTouchEnable; }
            set
            {
                _isSaveTouchEnable = value;
                NotifyPropertyChanged(_isSaveTouchEnable, "");
            }
        }
        public bool isSaveBuzzEnable
        {
            get { return _isSaveBuzzEnable; }
            set
            {
                _isSaveBuzzEnable = value;
                NotifyPropertyChanged(_isSaveBuzzEnable, "");
            }
        }
        public bool isSaveKNXInfo
        {
            get { return _isSaveKNXInfo; }
            set
            {
                _isSaveKNXInfo = value;
                NotifyPropertyChanged(_isSaveKNXInfo, "");
            }
        }
        public bool isSaveDryContactOutputEnable
        {
            get { return _isSaveDryContactOutputEnable; }
            set
            {
                _isSaveDryContactOutputEnable = value;
                NotifyPropertyChanged(_isSaveDryContactOutputEnable, "");
            }
        }

        /// <summary>
        /// Serializes this module to JSON and reads it back into a new instance. Json.NET copies
        /// public properties and public fields, including myPAInfo, myFTPInfo and both lists. Event
        /// subscribers are not carried over; the parameterless constructor wires the new instance's
        /// own handlers. The new modifier means a call made through a MusicBasicFunction reference
        /// does not reach this method.
        /// </summary>
        public new MusicModule Clone()
        {
            string devicejson = JsonConvert.SerializeObject(this);
            MusicModule _tempdevice = JsonConvert.DeserializeObject<MusicModule>(devicejson);
            return _tempdevice;
        }

        #endregion

        #region --Read--
        /// <summary>
        /// Sends selector 1 with code 0x1362. The call takes buffer by ref, and on success the code
        /// reads byte 27, so it relies on the call replacing buffer with the longer reply. A reply
        /// shorter than 28 bytes makes that read throw IndexOutOfRangeException.
        /// </summary>
        public bool ReadSDEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 1;
            // After the code come the subnet and device IDs, four flags, the IP and the device
            // record. Every Read and Save method in this class passes the same flag pattern; only
            // TestChannel differs.
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                SDCardEnable = buffer[27];
                // With isReadDefaultConfig set, the stored device value is overwritten with 0x01.
                // The same override is applied in the SD, FTP, FM, Bluetooth, Touch and Buzz
                // reads.
                if (device.isReadDefaultConfig)
                    SDCardEnable = 0x01;
                isSaveSDCardEnable = false;
                // Reads pass 10 and saves pass 20 to CommonFunction.TimeBetwnNext, each time only
                // after a successful request.
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// The request layout is selector in byte 0, sub-byte in byte 1 (left at 0 by the new
        /// array) and the value in byte 2.
        /// </summary>
        public bool SaveSDEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 1;
            buffer[2] = SDCardEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                // The flag is cleared only on success, so a failed save returns false with the
                // flag still set.
                isSaveSDCardEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses selector 2 with sub-byte 0. ReadFTPInfo and ReadFTPFilePathInfo use the same
        /// selector with sub-bytes 1 and 2.
        /// </summary>
        public bool ReadFTPEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 2;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                FTPEnable = buffer[27];
                if (device.isReadDefaultConfig)
                    FTPEnable = 0x01;
                isSaveFTPEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveFTPEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 2;
            buffer[2] = FTPEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveFTPEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses selector 3 with sub-byte 0. ReadFMListInfo uses selector 3 with sub-byte 1 plus an
        /// entry index.
        /// </summary>
        public bool ReadFMEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 3;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                FMEnable = buffer[27];
                if (device.isReadDefaultConfig)
                    FMEnable = 0x01;
                isSaveFMEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveFMEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 3;
            buffer[2] = FMEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveFMEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses selector 4; the result and default override follow the same pattern as the SD read.
        /// </summary>
        public bool ReadBlueToothEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 4;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                BlueToothEnable = buffer[27];
                if (device.isReadDefaultConfig)
                    BlueToothEnable = 0x01;
                isSaveBlueToothEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveBlueToothEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 4;
            // Setting byte 1 to 0 matches what the new array already holds, so the request is the
            // same as in the other single-byte saves.
            buffer[1] = 0;
            buffer[2] = BlueToothEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveBlueToothEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses selector 5. Unlike the SD, FTP, FM, Bluetooth, Touch and Buzz reads, the device
        /// value is kept when isReadDefaultConfig is set.
        /// </summary>
        public bool ReadAudioInEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 5;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                AudioInEnable = buffer[27];
                isSaveAudioInEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveAudioInEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 5;
            buffer[2] = AudioInEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveAudioInEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses selector 21. There is no default-config override here either, so the device value
        /// is always kept.
        /// </summary>
        public bool ReadSPDIFEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 21;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                SPDIFEnable = buffer[27];
                isSaveSPDIFEnable= false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveSPDIFEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 21;
            buffer[2] = SPDIFEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveSPDIFEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Touch, Buzz and dry-contact output share selector 6 and are told apart by sub-bytes 1, 2
        /// and 3. The PA reads use the same selector with sub-byte 0 for groups and 4 for the
        /// master.
        /// </summary>
        public bool ReadTouchEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x06;
            buffer[1] = 0x01;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                TouchEnable = buffer[27];
                if (device.isReadDefaultConfig)
                    TouchEnable = 0x01;
                isSaveTouchEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveTouchEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 0x06;
            buffer[1] = 0x01;
            buffer[2] = TouchEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveTouchEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses sub-byte 2 under selector 6 and gets a 0x01 override on default-config reads.
        /// </summary>
        public bool ReadBuzzEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x06;
            buffer[1] = 0x02;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                BuzzEnable = buffer[27];
                if(device.isReadDefaultConfig)
                    BuzzEnable = 0x01;
                isSaveBuzzEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveBuzzEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 0x06;
            buffer[1] = 0x02;
            buffer[2] = BuzzEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveBuzzEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Uses sub-byte 3 under selector 6. There is no default-config override.
        /// </summary>
        public bool ReadDryContactOutputEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x06;
            buffer[1] = 0x03;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                DryContactOutputEnable = buffer[27];
                isSaveDryContactOutputEnable = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        public bool SaveDryContactOutputEnable(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[3];
            buffer[0] = 0x06;
            buffer[1] = 0x03;
            buffer[2] = DryContactOutputEnable;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                isSaveDryContactOutputEnable = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Byte 1 is left at 0, and the reply carries the PA block in this order: byte 27 enable,
        /// byte 28 type, byte 29 volume follow, bytes 30 to 33 the four groups. Each assignment
        /// raises PAGroupInfo on myPAInfo, so one read relays up to seven myPAInfo_PAGroupInfo
        /// notifications.
        /// </summary>
        public bool ReadPAGroupInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x06;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myPAInfo.PAEnable = buffer[27];
                myPAInfo.PAType = buffer[28];
                myPAInfo.VolumeFollowEnable = buffer[29];
                // The four groups are taken only when the reply reaches index 33. A shorter reply
                // still updates the first three fields but leaves Group1 to Group4 at their
                // previous values.
                if (buffer.Length >= 34)
                {
                    myPAInfo.Group1 = buffer[30];
                    myPAInfo.Group2 = buffer[31];
                    myPAInfo.Group3 = buffer[32];
                    myPAInfo.Group4 = buffer[33];
                }
                // Clearing this flag raises an empty name, which the module relays as myPAInfo_.
                myPAInfo.isSavePAGroupInfo = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// Sends all seven PA bytes in request bytes 2 to 8, in the same order the read returns
        /// them at reply bytes 27 to 33.
        /// </summary>
        public bool SavePAGroupInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[9];
            buffer[0] = 0x06;
            buffer[2] = myPAInfo.PAEnable;
            buffer[3] = myPAInfo.PAType;
            buffer[4] = myPAInfo.VolumeFollowEnable;
            buffer[5] = myPAInfo.Group1;
            buffer[6] = myPAInfo.Group2;
            buffer[7] = myPAInfo.Group3;
            buffer[8] = myPAInfo.Group4;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myPAInfo.isSavePAGroupInfo = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Takes the master group from byte 27 and the master IP from bytes 28 to 31, joined with
        /// dots. For example, reply bytes 192, 168, 1, 10 become 192.168.1.10.
        /// </summary>
        public bool ReadPAMasterInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x06;
            buffer[1] = 0x04;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myPAInfo.MasterGroup = buffer[27];
                myPAInfo.MasterIP = buffer[28].ToString() + "." + buffer[29].ToString() + "." + buffer[30].ToString() + "." + buffer[31].ToString();
                myPAInfo.isSavePAMasterInfo = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// MasterIP needs at least four dot-separated numbers from 0 to 255. Convert.ToByte throws
        /// FormatException for a non-number and OverflowException above 255. Indexing throws
        /// IndexOutOfRangeException when there are fewer than four parts. In each case the
        /// exception leaves the method before anything is sent.
        /// </summary>
        public bool SavePAMasterInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[7];
            buffer[0] = 0x06;
            buffer[1] = 0x04;
            buffer[2] = myPAInfo.MasterGroup;
            buffer[3] = Convert.ToByte(myPAInfo.MasterIP.Split('.')[0]);
            buffer[4] = Convert.ToByte(myPAInfo.MasterIP.Split('.')[1]);
            buffer[5] = Convert.ToByte(myPAInfo.MasterIP.Split('.')[2]);
            buffer[6] = Convert.ToByte(myPAInfo.MasterIP.Split('.')[3]);
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myPAInfo.isSavePAMasterInfo = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Reply layout: bytes 27 to 30 FTP IP, byte 31 file encoding, bytes 32 to 47 user name (16
        /// bytes), bytes 48 to 55 password (8 bytes). Both strings are decoded with
        /// CommonFunction.Byte2String.
        /// </summary>
        public bool ReadFTPInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x02;
            buffer[1] = 0x01;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myFTPInfo.FTPIP = buffer[27].ToString() + "." + buffer[28].ToString() + "." + buffer[29].ToString() + "." + buffer[30].ToString();
                Byte[] _UserName = new Byte[16];
                Byte[] _Password= new Byte[8];
                myFTPInfo.FileEncode = buffer[31];
                // Array.Copy throws ArgumentException if the reply ends before byte 55, and that
                // exception is not caught here.
                Array.Copy(buffer, 32, _UserName, 0, _UserName.Length);
                Array.Copy(buffer, 48, _Password, 0, _Password.Length);
                myFTPInfo.UserName = CommonFunction.Byte2String(_UserName);
                myFTPInfo.Password  = CommonFunction.Byte2String(_Password);

                // Default-config reads replace the IP, user name and password but keep the
                // FileEncode byte the device returned.
                if (device.isReadDefaultConfig)
                {
                    myFTPInfo.FTPIP = "127.0.0.1";
                    myFTPInfo.UserName = "user";
                    myFTPInfo.Password = "user";
                }
                myFTPInfo.isSaveFTPInfo = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// The request is 31 bytes: IP in bytes 2 to 5, encoding in byte 6, user name in bytes 7 to
        /// 22, password in bytes 23 to 30. This is the read layout shifted down by 25; for example,
        /// the user name starts at 32 in the reply and at 7 here.
        /// </summary>
        public bool SaveFTPInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[31];
            buffer[0] = 0x02;
            buffer[1] = 0x01;
            // The same four-part rule as SavePAMasterInfo applies to FTPIP: a bad part throws
            // before the send.
            buffer[2] = Convert.ToByte(myFTPInfo.FTPIP.Split('.')[0].ToString());
            buffer[3] = Convert.ToByte(myFTPInfo.FTPIP.Split('.')[1].ToString());
            buffer[4] = Convert.ToByte(myFTPInfo.FTPIP.Split('.')[2].ToString());
            buffer[5] = Convert.ToByte(myFTPInfo.FTPIP.Split('.')[3].ToString());
            buffer[6] = myFTPInfo.FileEncode;
            Byte[] bytes = CommonFunction.StringToByte(myFTPInfo.UserName);
            // User names longer than 16 bytes are cut to 16. Shorter ones leave the rest of their
            // field zero, because the new array starts zeroed.
            if (bytes.Length > 16)
                Array.Copy(bytes, 0, buffer, 7, 16);
            else
                Array.Copy(bytes, 0, buffer, 7, bytes.Length);
            Byte[] bytes1 = CommonFunction.StringToByte(myFTPInfo.Password);
            // The password field works the same way with 8 bytes. A 10-byte password keeps only
            // its first 8 bytes.
            if (bytes1.Length > 8)
                Array.Copy(bytes1, 0, buffer, 23, 8);
            else
                Array.Copy(bytes1, 0, buffer, 23, bytes1.Length);

            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myFTPInfo.isSaveFTPInfo = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// Reads a 40-byte path field from reply bytes 27 to 66. This read clears its flag after
        /// TimeBetwnNext, while the other reads clear it before.
        /// </summary>
        public bool ReadFTPFilePathInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[2];
            buffer[0] = 0x02;
            buffer[1] = 0x02;
            if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                Byte[] _FilePath = new Byte[40];
                Array.Copy(buffer, 27, _FilePath, 0, _FilePath.Length);
                myFTPInfo.FilePath = CommonFunction.Byte2String(_FilePath);
                // The default path is the literal Path followed by one backslash at runtime.
                if (device.isReadDefaultConfig)
                    myFTPInfo.FilePath = "Path\\";
                CommonFunction.TimeBetwnNext(10, device);
                myFTPInfo.isSaveFilePathInfo = false;
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// The request is 42 bytes: selector, sub-byte, then the path in bytes 2 to 41. The path is
        /// cut to 40 bytes or padded with zeros.
        /// </summary>
        public bool SaveFTPFilePathInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            Byte[] buffer = new Byte[42];
            buffer[0] = 0x02;
            buffer[1] = 0x02;
            Byte[] bytes = CommonFunction.StringToByte(myFTPInfo.FilePath);
            if (bytes.Length > 40)
                Array.Copy(bytes, 0, buffer, 2, 40);
            else
                Array.Copy(bytes, 0, buffer, 2, bytes.Length);

            if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
            {
                myFTPInfo.isSaveFilePathInfo = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Rebuilds the list from scratch. It clears the list, adds 50 blank FMInfo entries with
        /// IDs 1 to 50, then sends one request per entry with the 0-based index in byte 2. Each Add
        /// goes through MyFMList_CollectionChanged, which hooks the entry and raises Read Device
        /// Config.
        /// </summary>
        public bool ReadFMListInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device)
        {
            myFMList.Clear();
            int ReadFailNum = 0;
            for (byte i = 0; i < 50; i++)
            {
                FMInfo _temp = new FMInfo();
                _temp.ID = Convert.ToByte(i + 1);
                myFMList.Add(_temp);
            }
            // myFMList.Count is 50 here because the list was just rebuilt. The byte counter is
            // large enough for that bound.
            for (byte i = 0; i < myFMList.Count; i++)
            {
                FMInfo _tempFM = myFMList[i];
                Byte[] buffer = new Byte[3];
                buffer[0] = 0x03;
                buffer[1] = 0x01;
                buffer[2] = i;
                // A failed request returns false at once. Entries already read keep their values,
                // and the rest stay blank.
                if (HDLUDP.AddBufToSndList(ref buffer, 0x1362, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
                {
                    // Byte 28 is the entry's Enable value. Zero counts as a miss, and any non-zero
                    // value resets the count. On the fourth miss in a row the loop stops before
                    // storing that entry. Example: if entries 10 to 13 are all zero, entries 10,
                    // 11 and 12 are stored with Enable 0 and the loop breaks at 13, leaving 13 to
                    // 49 blank; the method still returns true.
                    if (buffer[28] == 0)
                        ReadFailNum++;
                    else
                        ReadFailNum = 0;
                    if (ReadFailNum > 3)
                    {
                        break;
                    }
                    // The frequency is big-endian across bytes 29 and 30. For example, 3 and 247
                    // give 3*256+247 = 1015, which strFrequence shows as 101.5. The remark is the
                    // 40 bytes starting at byte 31, decoded with Byte22String(…, true).
                    _tempFM.Enable = buffer[28];
                    _tempFM.Frequence = buffer[29] * 256 + buffer[30];
                    Byte[] _FMRemarke = new Byte[40];
                    Array.Copy(buffer, 31, _FMRemarke, 0, _FMRemarke.Length);
                    _tempFM.Remark = CommonFunction.Byte22String(_FMRemarke, true);
                    _tempFM.isSaveFMInfo = false;
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// PageIndex 0 writes every entry; any other value writes only entries whose isSaveFMInfo
        /// is set. Before sending, each entry's ID is reset to its position plus one, so list index
        /// 0 goes out with ID 1 in byte 2. ReadFMListInfo sends index 0 for that same entry.
        /// </summary>
        public bool SaveFMListInfo(Byte SubnetID, Byte DeviceID, int DeviceType, String DeviceIP, DeviceBasic device, int PageIndex)
        {
            for (byte i = 0; i < myFMList.Count; i++)
            {
                FMInfo _tempFM = myFMList[i];
                if (PageIndex == 0 || myFMList[i].isSaveFMInfo)
                {
                    _tempFM.ID = Convert.ToByte(i + 1);
                    Byte[] buffer = new Byte[46];
                    buffer[0] = 0x03;
                    buffer[1] = 0x01;
                    buffer[2] = _tempFM.ID;
                    buffer[3] = _tempFM.Enable;
                    // Splits the frequency back into high and low bytes: 1015 gives 3 and 247.
                    // Convert.ToByte throws OverflowException if Frequence is negative or 65536 or
                    // more.
                    buffer[4] =Convert.ToByte(_tempFM.Frequence / 256);
                    buffer[5] = Convert.ToByte(_tempFM.Frequence % 256);
                    // The remark is encoded with StringTo2Byte(…, true), the counterpart of the
                    // Byte22String call in the read, and cut to 40 bytes in request bytes 6 to 45.
                    Byte[] bytes = CommonFunction.StringTo2Byte(_tempFM.Remark,true);
                    if (bytes.Length > 40)
                        Array.Copy(bytes, 0, buffer, 6, 40);
                    else
                        Array.Copy(bytes, 0, buffer, 6, bytes.Length);
                    if (HDLUDP.AddBufToSndList(ref buffer, 0x1360, SubnetID, DeviceID, false, true, true, false, DeviceIP, device))
                    {
                        // Entries are sent in list order, and the loop stops at the first failure.
                        // Entries written before the failure already have their flag cleared.
                        _tempFM.isSaveFMInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Toggles a channel test on each call. If TestStatus is 0, it becomes 1, 255 goes into
        /// byte 1 and the cell shows Resources.ON; otherwise it goes back to 0, 0 goes into byte 1
        /// and the cell shows OFF. The cell and TestStatus change before sending, and the send
        /// result is not checked, so the toggle advances whether or not the send succeeds.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            Byte[] buffer = new Byte[2];
            if (TestStatus == 0)
            {
                buffer[1] = 255;
                TestStatus = 1;
                cell.Value = Resources.ON;
            }
            else
            {
                buffer[1] = 0;
                TestStatus = 0;
                cell.Value = Resources.OFF;
            }
            // Device types listed in AudioDeviceTypeList.AudioBoxD3DeviceType get the two-byte
            // form: 201 in byte 0 plus the on/off byte, sent with code 0xE01C. All other types get
            // a text command.
            if (AudioDeviceTypeList.AudioBoxD3DeviceType.Contains(temp.DeviceType))
            {
                buffer[0] = 201;
                HDLUDP.AddBufToSndList(ref buffer, 0xE01C, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
            }
            else
            {
                // The text form replaces the two-byte buffer, so the on/off byte chosen above is
                // not sent. The same *S1PLAYPAUSE string plus a carriage return (0x0D) goes out
                // with code 0x192E in both states: 12 characters plus 1 gives a 13-byte buffer.
                string command = "*S1PLAYPAUSE";
                buffer = new Byte[command.Length + 1];
                Byte[] bytes = CommonFunction.StringToByte(command);
                Array.Copy(bytes, 0, buffer, 0, bytes.Length);
                buffer[buffer.Length - 1] = 0x0D;
                HDLUDP.AddBufToSndList(ref buffer, 0x192E, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
            }
        }

        #endregion
        /// <summary>
        /// Holds the PA settings and raises one of two names from its setters: PAGroupInfo for the
        /// fields sent by SavePAGroupInfo, and PAMasterInfo for the fields sent by
        /// SavePAMasterInfo.
        /// </summary>
        public class PAInfo : INotifyPropertyChanged
        {
            private byte _PAEnable;

            private byte _PAType;

            private byte _VolumeFollowEnable;
            private byte _Group1;

            private byte _Group2;

            private byte _Group3;

            private byte _Group4;
            private byte _MasterGroup;
            private string _MasterIP = "0.0.0.0";
            private bool _isSavePAGroupInfo = false;
            private bool _isSavePAMasterInfo = false;
            public PAInfo()
            {
            }
            public byte PAEnable
            {
                get { return _PAEnable; }
                set
                {
                    _PAEnable = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte PAType
            {
                get { return _PAType; }
                set
                {
                    _PAType = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte VolumeFollowEnable
            {
                get { return _VolumeFollowEnable; }
                set
                {
                    _VolumeFollowEnable = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte Group1
            {
                get { return _Group1; }
                set
                {
                    _Group1 = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte Group2
            {
                get { return _Group2; }
                set
                {
                    _Group2 = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte Group3
            {
                get { return _Group3; }
                set
                {
                    _Group3 = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte Group4
            {
                get { return _Group4; }
                set
                {
                    _Group4 = value;
                    NotifyPropertyChanged("PAGroupInfo");
                }
            }
            public byte MasterGroup
            {
                get { return _MasterGroup; }
                set
                {
                    _MasterGroup = value;
                    NotifyPropertyChanged("PAMasterInfo");
                }
            }
            public string MasterIP
            {
                get { return _MasterIP; }
                set
                {
                    _MasterIP = value;
                    NotifyPropertyChanged("PAMasterInfo");
                }
            }
            /// <summary>
            /// The isSave flags raise an empty property name, which PropertyChangedEventArgs
            /// listeners commonly treat as every property having changed.
            /// </summary>
            public bool isSavePAGroupInfo
            {
                get { return _isSavePAGroupInfo; }
                set
                {
                    _isSavePAGroupInfo = value;
                    NotifyPropertyChanged("");
                }
            }
            public bool isSavePAMasterInfo
            {
                get { return _isSavePAMasterInfo; }
                set
                {
                    _isSavePAMasterInfo = value;
                    NotifyPropertyChanged("");
                }
            }
            
            //NotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises PropertyChanged with this object as sender. With no subscribers, nothing
            /// happens.
            /// </summary>
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        /// <summary>
        /// Server address, encoding and credentials raise FTPInfo, while FilePath raises FileInfo.
        /// This matches the separate ReadFTPInfo and ReadFTPFilePathInfo pairs.
        /// </summary>
        public class FTPInfo : INotifyPropertyChanged
        {
            private String _FTPIP = "0.0.0.0";
            private byte _FileEncode;
            /// <summary>
            /// UserName, Password and FilePath stay null until a read or a caller sets them.
            /// </summary>
            private string _UserName;
            private string _Password;
            private string _FilePath;
            private bool _isSaveFTPInfo = false;
            private bool _isSaveFilePathInfo = false;

            public FTPInfo()
            {
            }
            public string FTPIP
            {
                get { return _FTPIP; }
                set
                {
                    _FTPIP = value;
                    NotifyPropertyChanged("FTPInfo");
                }
            }
            public byte FileEncode
            {
                get { return _FileEncode; }
                set
                {
                    _FileEncode = value;
                    NotifyPropertyChanged("FTPInfo");
                }
            }
            public string UserName
            {
                get { return _UserName; }
                set
                {
                    _UserName = value;
                    NotifyPropertyChanged("FTPInfo");
                }
            }
            public string Password
            {
                get { return _Password; }
                set
                {
                    _Password = value;
                    NotifyPropertyChanged("FTPInfo");
                }
            }
            public string FilePath
            {
                get { return _FilePath; }
                set
                {
                    _FilePath = value;
                    NotifyPropertyChanged("FileInfo");
                }
            }
            public bool isSaveFTPInfo
            {
                get { return _isSaveFTPInfo; }
                set
                {
                    _isSaveFTPInfo = value;
                    NotifyPropertyChanged("");
                }
            }
            public bool isSaveFilePathInfo
            {
                get { return _isSaveFilePathInfo; }
                set
                {
                    _isSaveFilePathInfo = value;
                    NotifyPropertyChanged("");
                }
            }
            //NotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Holds one entry of the 50-entry FM list. Enable, Frequence and Remark raise FMInfo, and
        /// isSaveFMInfo raises an empty name.
        /// </summary>
        public class FMInfo : INotifyPropertyChanged
        {
            private byte _Enable;
            private int _Frequence;
            private string _Remarke;
            private bool _isSaveFMInfo = false;
            public FMInfo()
            {
            }
            /// <summary>
            /// ID is an auto-property and raises no change. SaveFMListInfo overwrites it with the
            /// entry's position plus one.
            /// </summary>
            public byte ID { get; set; }
            public byte Enable
            {
                get { return _Enable; }
                set
                {
                    _Enable = value;
                    NotifyPropertyChanged("FMInfo");
                }
            }
            /// <summary>
            /// Shows Frequence in tenths: 1015 gives 101.5 and 5 gives 0.5. JsonIgnore keeps this
            /// derived value out of Clone and any other JSON output.
            /// </summary>
            [JsonIgnore]
            public string strFrequence
            {
                get
                {
                    return (Frequence / 10).ToString() + "." + (Frequence % 10).ToString();
                }
            }
            public int Frequence
            {
                get { return _Frequence; }
                set
                {
                    _Frequence = value;
                    NotifyPropertyChanged("FMInfo");
                }
            }
            public string Remark
            {
                get { return _Remarke; }
                set
                {
                    _Remarke = value;
                    NotifyPropertyChanged("FMInfo");
                }
            }
            public bool isSaveFMInfo
            {
                get { return _isSaveFMInfo; }
                set
                {
                    _isSaveFMInfo = value;
                    NotifyPropertyChanged("");
                }
            }
            /// <summary>
            /// Copies the entry through a JSON round trip. ID, Enable, Frequence, Remark and
            /// isSaveFMInfo are carried over; strFrequence and event subscribers are not.
            /// </summary>
            public FMInfo Clone()
            {
                string devicejson = JsonConvert.SerializeObject(this);
                FMInfo _tempdevice = JsonConvert.DeserializeObject<FMInfo>(devicejson);
                return _tempdevice;
            }

            //NotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        /// <summary>
        /// Holds one entry loaded from the delAudioEIBObj table. Only changes to its GroupList
        /// raise PropertyChanged.
        /// </summary>
        [Serializable]
        public class KNXInfo : INotifyPropertyChanged
        {
            /// <summary>
            /// The handler is attached in the constructor. Assigning a new collection to this
            /// public field would leave that collection's changes unreported.
            /// </summary>
            public ObservableCollection<string> GroupList = new ObservableCollection<string>();
            public KNXInfo()
            {
                GroupList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(GroupList_CollectionChanged);
            }
            void GroupList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                // Every collection action except Move raises KNXInfo. For example, adding or
                // removing a string raises it, and so does Clear, which arrives as Reset.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
                {
                    NotifyPropertyChanged("KNXInfo");
                }
            }
            /// <summary>
            /// These auto-properties raise no change events.
            /// </summary>
            public int ID { get; set; }
            public String NoteInEng { get; set; }
            public String NoteInChn { get; set; }
            public String Length { get; set; }
            public String DataType { get; set; }
            /// <summary>
            /// Returns NoteInChn when ControlCommonCscont.LanguageID is 1 and NoteInEng for any
            /// other value. The result is null if the chosen note was never set.
            /// </summary>
            public String CurrentName
            {
                get
                {
                    string _NoteInEng = NoteInEng;
                    if (ControlCommonCscont.LanguageID == 1)
                        _NoteInEng = NoteInChn;
                    return _NoteInEng;
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// Copies the entry through a JSON round trip. The new instance's constructor attaches
            /// its own GroupList handler, and subscribers of this instance are not copied.
            /// </summary>
            public KNXInfo Clone()
            {
                String devicejson = JsonConvert.SerializeObject(this);
                KNXInfo _tempdevice = JsonConvert.DeserializeObject<KNXInfo>(devicejson);
                return _tempdevice;
            }

            /// <summary>
            /// Resets CsConst.myMusicKNXInfo to an empty list before querying. If the query or the
            /// row conversion throws, the exception is only written to debug output and the shared
            /// list stays empty instead of keeping earlier entries. On success the list holds the
            /// rows of the first result table, ordered by ID.
            /// </summary>
            public static void LoadListFromDatabase()
            {
                CsConst.myMusicKNXInfo = new List<KNXInfo>();
                try
                {
                    string strSql = string.Format("select * from delAudioEIBObj order by ID");
                    DataSet ds = DataModule.SearchResultsSQLDB(strSql);
                    CsConst.myMusicKNXInfo = DataTableHelper.ToDataList<KNXInfo>(ds.Tables[0]);
                }
                catch (Exception er)
                {
                    Debug.WriteLine(er.ToString());
                }
            }
        }

    }

}
