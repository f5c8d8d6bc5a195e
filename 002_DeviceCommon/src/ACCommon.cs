/*
 * Keeps the settings and live state of one air-conditioning channel and moves them to and from a
 * device through paired Read and Save calls over HDLUDP.AddBufToSndList. Each Read sends a
 * request; on success the reply frame takes the place of buf and is parsed from index 25 onward
 * into fields, properties and three observable collections. Each Save packs those values back into
 * a payload. Property setters and collection handlers raise NotifyPropertyChanged under group
 * names such as ACStatus or EnviroACSeting, and the isSave flags are cleared after a successful
 * read or save. ReadCurrentStatus and SaveCurrentStatus choose their opcode and byte layout by
 * device type list.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using DeviceCommon.Properties;
using System.Collections.Generic;
using CommonUserControl;
using System.Linq;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class ACCommon : FunctionBasic
    {
        /// <summary>
        /// Both constructors call SetEvent, so the three collection handlers are attached however
        /// the object is built.
        /// </summary>
        public ACCommon()
        {
            SetEvent();
        }
        public ACCommon(Guid guid)
            : base(guid)
        {
            SetEvent();
        }
        
        /// <summary>
        /// Backing fields for the status properties below; their setters notify under a shared
        /// group name rather than the property's own name.
        /// </summary>
        private byte _CoolTemperature;
        private byte _HeatTemperature;
        private byte _AutoTemperature;
        private byte _ChuShiTemperature;
        private byte _Power;
        private byte _ModeAndSpeed;

        private byte _ACLock;
        private byte _ShaoFanMode;
        private byte _TemperatureType;
        private byte _PowerSaveEnable;
        private byte _SwingEnable;
        private byte _EnviroACMode;
        private byte _EnviroACFanSpeed;
        private byte _TemperatureDisplayUnitType;
        /// <summary>
        /// The defaults 5 and 35 are the same values ReadPanelTemperatureRange restores when
        /// isReadDefaultConfig is set.
        /// </summary>
        private byte _FhLowLimit = 5;
        private byte _FhHighLimit = 35;

        /// <summary>
        /// JsonProperty makes Newtonsoft serialize these private flags. Each one is cleared after
        /// the matching successful read or save, and only SaveTemperatureDisplayType tests its
        /// flag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        private bool _isSaveTemperatureDisplayUnitType = false;
        [Newtonsoft.Json.JsonProperty]
        private bool _isSaveSpeedAndModeChoose = false;
        [Newtonsoft.Json.JsonProperty]
        private bool _isSavePowerAndSwing = false;
        [Newtonsoft.Json.JsonProperty]
        private bool _isSaveTemperatureRange = false;
        [Newtonsoft.Json.JsonProperty]
        private bool _isSaveTemperatureType = false;
        [Newtonsoft.Json.JsonProperty]
        private bool _isSaveACStatus = false;
        /// <summary>
        /// ReadACSpeedAndModeChoose fills this with 5 fan speed bytes and ModeChoose with 6 mode
        /// bytes. SaveACSpeedAndModeChoose copies both into one 11-byte payload, so larger
        /// collections do not fit.
        /// </summary>
        public ObservableCollection<byte> FanSpeedChoose = new ObservableCollection<byte>();
        public ObservableCollection<byte> ModeChoose = new ObservableCollection<byte>();
        /// <summary>
        /// After a read this holds 8 bytes: six range values plus the two noted in
        /// ReadPanelTemperatureRange. SavePanelTemperatureRange indexes entries 0 to 7, so it needs
        /// at least 8.
        /// </summary>
        public ObservableCollection<byte> TeamperatureRange = new ObservableCollection<byte>();

        public byte SetTemperature = 25;
        public string Windpicture = "AC/ACAuto.png";
        public string Modepicture = "AC/ACRefrigeration.png";
        /// <summary>
        /// Must run once per instance, because running it again would attach each handler twice and
        /// double every notification.
        /// </summary>
        private void SetEvent()
        {
            FanSpeedChoose.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FanSpeedChoose_CollectionChanged);
            ModeChoose.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ModeChoose_CollectionChanged);
            TeamperatureRange.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(TeamperatureRange_CollectionChanged);
        }

        /// <summary>
        /// Only Add, Replace and Reset raise notifications, so Remove and Move stay silent. Clear
        /// raises Reset, so a read that clears the range and then adds 8 entries fires this handler
        /// 9 times, with two names each time.
        /// </summary>
        private void TeamperatureRange_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset )
            {
                NotifyPropertyChanged(TeamperatureRange, "TeamperatureRange");
                NotifyPropertyChanged(TeamperatureRange, "EnviroACSeting");
            }
        }

        /// <summary>
        /// Uses the same action filter as the range handler. Mode changes notify the combined
        /// mode/fan name, the Enviro settings group and the metal panel mode list.
        /// </summary>
        private void ModeChoose_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged(ModeChoose, "ModeAndFanSpeedChoose");
                NotifyPropertyChanged(ModeChoose, "EnviroACSeting");
                NotifyPropertyChanged(ModeChoose, "MetalPanelModeChoose");
            }
        }

        /// <summary>
        /// Mirrors ModeChoose_CollectionChanged, but the third name is the metal panel fan speed
        /// list.
        /// </summary>
        private void FanSpeedChoose_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                NotifyPropertyChanged(FanSpeedChoose, "ModeAndFanSpeedChoose");
                NotifyPropertyChanged(FanSpeedChoose, "EnviroACSeting");
                NotifyPropertyChanged(FanSpeedChoose, "MetalPanelFanSpeedChoose");
            }
        }
        /// <summary>
        /// Both limits notify under TeamperatureRange, the same name the range collection uses, so
        /// listeners refresh them together with that range.
        /// </summary>
        public byte FhLowLimit { get { return _FhLowLimit; } set { _FhLowLimit = value; NotifyPropertyChanged(_FhLowLimit, "TeamperatureRange"); } }
        public byte FhHighLimit { get { return _FhHighLimit; } set { _FhHighLimit = value; NotifyPropertyChanged(_FhHighLimit, "TeamperatureRange"); } }
        /// <summary>
        /// The setpoint, power, mode and lock setters all notify under the shared ACStatus name,
        /// passing the new value as sender.
        /// </summary>
        public byte CoolTemperature { get { return _CoolTemperature; } set { _CoolTemperature = value; NotifyPropertyChanged(_CoolTemperature, "ACStatus"); } }
        public byte HeatTemperature { get { return _HeatTemperature; } set { _HeatTemperature = value; NotifyPropertyChanged(_HeatTemperature, "ACStatus"); } }
        public byte AutoTemperature { get { return _AutoTemperature; } set { _AutoTemperature = value; NotifyPropertyChanged(_AutoTemperature, "ACStatus"); } }
        public byte ChuShiTemperature { get { return _ChuShiTemperature; } set { _ChuShiTemperature = value; NotifyPropertyChanged(_ChuShiTemperature, "ACStatus"); } }
        public byte Power { get { return _Power; } set { _Power = value; NotifyPropertyChanged(_Power, "ACStatus"); } }
        public byte ModeAndSpeed { get { return _ModeAndSpeed; } set { _ModeAndSpeed = value; NotifyPropertyChanged(_ModeAndSpeed, "ACStatus"); } }
        public byte ACLock { get { return _ACLock; } set { _ACLock = value; NotifyPropertyChanged(_ACLock, "ACStatus"); } }
        public byte ShaoFanMode { get { return _ShaoFanMode; } set { _ShaoFanMode = value; NotifyPropertyChanged(_ShaoFanMode, "ACStatus"); } }
        public byte TemperatureType { get { return _TemperatureType; } set { _TemperatureType = value; NotifyPropertyChanged(_TemperatureType, "TemperatureType"); } }
        /// <summary>
        /// Changing either of these two flags notifies both SavePowerAndSwing and EnviroACSeting.
        /// </summary>
        public byte PowerSaveEnable { get { return _PowerSaveEnable; } set { _PowerSaveEnable = value; NotifyPropertyChanged(_PowerSaveEnable, "SavePowerAndSwing"); NotifyPropertyChanged(_PowerSaveEnable, "EnviroACSeting"); } }
        public byte SwingEnable { get { return _SwingEnable; } set { _SwingEnable = value; NotifyPropertyChanged(_SwingEnable, "SavePowerAndSwing"); NotifyPropertyChanged(_SwingEnable, "EnviroACSeting"); } }
        public byte EnviroACMode { get { return _EnviroACMode; } set { _EnviroACMode = value; NotifyPropertyChanged(_EnviroACMode, "ACStatus"); } }
        public byte EnviroACFanSpeed { get { return _EnviroACFanSpeed; } set { _EnviroACFanSpeed = value; NotifyPropertyChanged(_EnviroACFanSpeed, "ACStatus"); } }   
        /// <summary>
        /// These auto-properties raise no notification. ReadCurrentStatus fills the Enviro working
        /// values only for Enviro panels, and CurrentRunningStatus only in the generic layout.
        /// </summary>
        public byte EnviroWorkingMode { get; set; }
        public byte EnviroWorkingWind { get; set; }
        public byte EnviroWorkingFan { get; set; }
        public byte CurrentRunningStatus { get; set; }
        public byte CurrentTemperature { get; set; }
        public byte TemperatureDisplayUnitType { get { return _TemperatureDisplayUnitType; } set { _TemperatureDisplayUnitType = value; NotifyPropertyChanged(_TemperatureDisplayUnitType, "TemperatureDisplayUnitType"); } }
        /// <summary>
        /// Plain accessors for the JSON-serialized flags; setting them raises no notification.
        /// </summary>
        public bool isSaveTemperatureDisplayUnitType { get { return _isSaveTemperatureDisplayUnitType; } set {_isSaveTemperatureDisplayUnitType=value; } }
        public bool isSaveSpeedAndModeChoose { get { return _isSaveSpeedAndModeChoose; } set { _isSaveSpeedAndModeChoose=value; } }
        public bool isSavePowerAndSwing { get { return _isSavePowerAndSwing; } set { _isSavePowerAndSwing=value; } }
        public bool isSaveTemperatureRange { get { return _isSaveTemperatureRange; } set { _isSaveTemperatureRange=value; } }
        public bool isSaveTemperatureType { get { return _isSaveTemperatureType; } set { _isSaveTemperatureType=value; } }
        public bool isSaveACStatus { get { return _isSaveACStatus; } set { _isSaveACStatus=value; } }
        /// <summary>
        /// Sends opcode 0x19E9 with a 2-byte payload and maps reply bytes 27 to 29 to a unit code:
        /// 0,1,0 gives 0 and 1,0,5 gives 1. Any other pattern leaves TemperatureDisplayUnitType
        /// unchanged. Returns false only when the send fails.
        /// </summary>
        public bool ReadTemperatureDisplayType(DeviceBasic device)
        {
            byte[] buf = new byte[2];
            if (HDLUDP.AddBufToSndList(ref buf, 0x19E9, device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device))
            {

                if (buf[27] == 0 && buf[28] == 1 && buf[29] == 0) TemperatureDisplayUnitType = 0;
                else if (buf[27] == 1 && buf[28] == 0 && buf[29] == 5) TemperatureDisplayUnitType = 1;

                isSaveTemperatureDisplayUnitType = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else return false;
            return true;
        }
        public bool SaveTemperatureDisplayType(byte PageIndex, DeviceBasic device)
        {
            // Sends only when PageIndex is 0 or the flag is set; otherwise nothing is sent and the
            // method returns true.
            if (PageIndex == 0 || isSaveTemperatureDisplayUnitType)
            {
                byte[] buf = new byte[5];
                // Writes the reverse of the read mapping into payload bytes 2 to 4, which are
                // reply offsets 27 to 29 minus 25. Unit 0 sends 0,0,0,1,0 and unit 1 sends
                // 0,0,1,0,5; any other unit sends all zeros.
                if (TemperatureDisplayUnitType == 0) { buf[3] = 1; }
                else if (TemperatureDisplayUnitType == 1) { buf[2] = 1; buf[4] = 5; }                
                if (HDLUDP.AddBufToSndList(ref buf, 0x19EB, device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device))
                {
                    CommonFunction.TimeBetwnNext(20, device);
                    isSaveTemperatureDisplayUnitType = false;
                }
                else return false;
            }
            return true;
        }
        public bool ReadTemperatureType(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP,DeviceBasic device)
        {
            // buf starts null and on success refers to the reply, so buf[25] is read from the
            // device's answer.
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineRead_0xE120_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                TemperatureType = buf[25];
                CommonFunction.TimeBetwnNext(10,device);
                isSaveTemperatureType = false;
            }
            else return false;
            return true;
        }
        public bool SaveTemperatureType(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // The payload is the single TemperatureType byte, the same one ReadTemperatureType
            // reads at reply index 25.
            byte[] buf = new byte[] { TemperatureType };
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineSave_0xE122_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
                isSaveTemperatureType = false;
            }
            else return false;
            return true;
        }
        /// <summary>
        /// Reply bytes 25 to 29 become five fan speed entries and bytes 30 to 35 become six mode
        /// entries, replacing the previous contents.
        /// </summary>
        public bool ReadACSpeedAndModeChoose(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineRead_0xE124_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                FanSpeedChoose.Clear();
                for (byte i = 0; i < 5; i++)
                {
                    FanSpeedChoose.Add(buf[25 + i]);
                }
                ModeChoose.Clear();
                for (byte i = 0; i < 6; i++)
                {
                    ModeChoose.Add(buf[30 + i]);
                }
                // With isReadDefaultConfig the parsed reply is discarded: FanSpeedChoose becomes
                // 4,0,1,2,3 and ModeChoose becomes 5,0,1,2,3,4. A failed send returns before the
                // flag is cleared.
                if (device.isReadDefaultConfig) {
                    FanSpeedChoose.Clear();
                    FanSpeedChoose.Add(4); for (byte i = 0; i < 4; i++) FanSpeedChoose.Add(i);
                    ModeChoose.Clear();
                    ModeChoose.Add(5); for (byte i = 0; i < 5; i++) ModeChoose.Add(i);
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else return false;
            isSaveSpeedAndModeChoose = false;
            return true;
        }
        public bool SaveACSpeedAndModeChoose(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // FanSpeedChoose fills bytes 0 to 4 and ModeChoose fills bytes 5 to 10, so the 5 and 6
            // entries a read produces fill the buffer exactly. CopyTo throws if any entry would
            // land past index 10.
            byte[] buf = new byte[11];
            FanSpeedChoose.CopyTo(buf, 0);
            ModeChoose.CopyTo(buf, 5);
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineSave_0xE126_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else return false;
            isSaveSpeedAndModeChoose = false;
            return true;
        }
        /// <summary>
        /// Reply bytes 25 to 30 give six range entries. Byte 31 is skipped, and bytes 32 and 33
        /// become entries 6 and 7, so the collection ends with 8 entries. Bytes 34 and 35 set the
        /// two limits.
        /// </summary>
        public bool ReadPanelTemperatureRange(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineRead_0x1900_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                TeamperatureRange.Clear();
                for (byte i = 0; i < 6; i++)
                {
                    TeamperatureRange.Add(buf[25 + i]);
                }
                TeamperatureRange.Add(buf[32]);//0.5切换温度的限值
                TeamperatureRange.Add(buf[33]);//0.5切换目标温度限制值   
                FhLowLimit = buf[34];
                FhHighLimit = buf[35];
                // Default config replaces all 8 entries with four pairs of 0x00 and 0x1E (0 and
                // 30) and resets the limits to 5 and 35.
                if (device.isReadDefaultConfig)
                {
                    TeamperatureRange.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        TeamperatureRange.Add(0x00); TeamperatureRange.Add(0x1E);
                    }
                    FhLowLimit = 5; FhHighLimit = 35;
                }
                CommonFunction.TimeBetwnNext(10, device);
            }
            else return false;
            isSaveTemperatureRange = false;
            return true;
        }
        public bool SavePanelTemperatureRange(byte SubnetID, byte DeviceID, int DeviceType,byte TemperatureUnit, string DeviceIP, DeviceBasic device)
        {
            // Payload slot 6 carries the unit argument, so range entries 6 and 7 shift to slots 7
            // and 8. This mirrors the read, where reply byte 31 (slot 6) is skipped. Throws
            // ArgumentOutOfRangeException if TeamperatureRange holds fewer than 8 entries.
            byte[] buf = new byte[11];
            buf[6] = TemperatureUnit;
            for (byte i = 0; i < 6; i++) buf[i] = TeamperatureRange[i];
            buf[7] = TeamperatureRange[6];
            buf[8] = TeamperatureRange[7];
            buf[9] = FhLowLimit;
            buf[10] = FhHighLimit;
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineSave_0x1902_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
            }
            else return false;
            isSaveTemperatureRange = false;
            return true;
        }
        public bool ReadACSavePowerAndSwing(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] buf = null;
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineRead_0x190F_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                PowerSaveEnable = buf[25];
                SwingEnable = buf[26];
                // Default config forces PowerSaveEnable to 1 but keeps the swing value read from
                // byte 26.
                if (device.isReadDefaultConfig) PowerSaveEnable = 1;
                isSavePowerAndSwing = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else return false;
            return true;
        }
        public bool SaveACSavePowerAndSwing(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            // The payload order matches the read: power save first, then swing.
            byte[] buf = new byte[] { PowerSaveEnable, SwingEnable };
            if (HDLUDP.AddBufToSndList(ref buf, (int)OPCODE_Item.CombineSave_0x1911_OPCODE, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSavePowerAndSwing = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else return false;
            return true;
        }
        /// <summary>
        /// The request carries LoopID as its only byte. The opcode and reply layout depend on
        /// device type: the Enviro list is tested first, then the HVAC list, and any other type
        /// uses the generic AC opcode.
        /// </summary>
        public bool ReadCurrentStatus(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            byte[] buf = new byte[] { (byte)LoopID };
            int opcode=(int)OPCODE_Item.ACReadCurrentStatus_OPCODE;
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType)) //五合一
                opcode = (int)OPCODE_Item.Enviro116_Read_OPCODE;
            else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType)) 
                opcode=(int)OPCODE_Item.HVAC_Read_OPCODE;
            if (HDLUDP.AddBufToSndList(ref buf, opcode, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                // Enviro layout: power at 26, the four setpoints at 27 to 30, mode, fan and
                // ShaoFanMode at 31 to 33, byte 34 skipped, working values at 35 to 37 and room
                // temperature at 38.
                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    
                    Power = buf[26];
                    CoolTemperature = buf[27];
                    HeatTemperature = buf[28];
                    AutoTemperature = buf[29];
                    ChuShiTemperature = buf[30];
                    EnviroACMode = buf[31];
                    EnviroACFanSpeed = buf[32];
                    ShaoFanMode = buf[33];                    
                    EnviroWorkingMode = buf[35];
                    EnviroWorkingWind = buf[36];
                    EnviroWorkingFan = buf[37];
                    CurrentTemperature = buf[38];
                }
                else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType))
                {
                    // HVAC layout: temperature type at 26, room temperature at 27, setpoints at 28
                    // to 31, byte 32 skipped and power at 33. Bytes 34 and 35 arrive separately
                    // and are combined below.
                    TemperatureType=buf[26];
                    CurrentTemperature=buf[27];
                    CoolTemperature=buf[28];
                    HeatTemperature=buf[29];
                    AutoTemperature=buf[30];
                    ChuShiTemperature=buf[31];
                    Power = buf[33];
                    // Puts the low nibble of byte 34 into the high nibble and the low nibble of
                    // byte 35 into the low nibble, so 0x02 and 0x03 give 0x23. The sum is at most
                    // 0xFF, so Convert.ToByte cannot overflow.
                    ModeAndSpeed = Convert.ToByte(((buf[34] << 4) & 0xF0) + (buf[35] & 0xF));
                }
                else
                {
                    // The generic layout starts at 25 and includes ACLock and
                    // CurrentRunningStatus, which the other two layouts leave untouched.
                    Power = buf[25];
                    CoolTemperature = buf[26];
                    ModeAndSpeed = buf[27];
                    ACLock = buf[28];
                    CurrentTemperature = buf[29];
                    HeatTemperature = buf[30];
                    CurrentRunningStatus = buf[31];
                    AutoTemperature = buf[32];
                    ChuShiTemperature = buf[33];
                    ShaoFanMode = buf[34];
                }
                // Runs after whichever layout was parsed, so default config sets the four
                // setpoints to 20 while keeping the other values read.
                if(device.isReadDefaultConfig)
                {
                    CoolTemperature = 20; HeatTemperature = 20; AutoTemperature = 20; ChuShiTemperature = 20;
                }
                isSaveACStatus = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            return true;
        }
         /// <summary>
         /// Toggles TestStatus between 0 and 1 and shows the ON or OFF resource in the grid cell;
         /// any other TestStatus value is neither toggled nor shown and is sent as it is. The
         /// 5-byte payload carries 3, the status and LoopID, with bytes 3 and 4 left zero, and the
         /// send result is ignored.
         /// </summary>
         public void TestChannel(DeviceBasic temp,DataGridViewCell cell)
        {
        byte[] m_value = new byte[5];
        m_value[0] = 3;
            if(TestStatus == 0){
                TestStatus = 1;
                cell.Value = Resources.ON;
            }else if(TestStatus == 1){
                TestStatus = 0;
                cell.Value = Resources.OFF;
            }                       
            m_value[1] = (byte)TestStatus;
            m_value[2] = (byte)LoopID;
            
            HDLUDP.AddBufToSndList(ref m_value, 0xE3D8, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);                       
        }
        /// <summary>
        /// Uses the same device type dispatch as ReadCurrentStatus, Enviro first and then HVAC, so
        /// reads and writes pick the same opcode family.
        /// </summary>
        public bool SaveCurrentStatus(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            int opcode=(int)OPCODE_Item.ACControlCurrentStatus_OPCODE;
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType)) //五合一
                opcode = (int)OPCODE_Item.Enviro116_Control_OPCODE;
            else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType))
                opcode = (int)OPCODE_Item.HVAC_Control_OPCODE;

            // The generic payload follows the generic reply order, minus CurrentTemperature and
            // CurrentRunningStatus.
            byte[] buf = new byte[] { Power, CoolTemperature,ModeAndSpeed,  ACLock,HeatTemperature
                ,AutoTemperature,ChuShiTemperature,ShaoFanMode };
            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType)) //五合一
            {
                // The Enviro payload begins with LoopID, ends with TemperatureType, and sends
                // EnviroACMode and EnviroACFanSpeed instead of ModeAndSpeed.
                buf = new byte[] {  (byte)LoopID,Power, CoolTemperature, HeatTemperature,AutoTemperature,ChuShiTemperature,
                EnviroACMode, EnviroACFanSpeed, ShaoFanMode, TemperatureType };
            }
            else if (HVACDeviceTypeList.HDLHVACModuleDeviceTypeLists.Contains(DeviceType))
            {
                buf = new byte[13];
                buf[0] = (byte)LoopID;
                buf[1] = TemperatureType;
                // Masking with 0x7F clears the top bit, so 0x9A becomes 0x1A.
                buf[2] = Convert.ToByte(CurrentTemperature & 0x7F);
                buf[3] = CoolTemperature;
                buf[4] = HeatTemperature;
                buf[5] = AutoTemperature;
                buf[6] = ChuShiTemperature;
                buf[7] = ModeAndSpeed; buf[8] = Power;
                // Splits ModeAndSpeed back into nibbles, the reverse of the read packing: 0x23
                // puts 2 in byte 9 and 3 in byte 10, while byte 7 still carries the packed value.
                buf[9] = Convert.ToByte((ModeAndSpeed & 0xF0) >> 4);
                buf[10] = Convert.ToByte(ModeAndSpeed & 0x0F);

                // Byte 11 repeats the setpoint that matches the mode nibble: 0 cool, 1 heat, 3
                // auto, 4 ChuShi. For example, ModeAndSpeed 0x13 sends HeatTemperature, and any
                // other nibble leaves byte 11 at 0.
                if (buf[9] == 0) buf[11] = CoolTemperature;
                else if (buf[9] == 1) buf[11] = HeatTemperature;
                else if (buf[9] == 3) buf[11] = AutoTemperature;
                else if (buf[9] == 4) buf[11] = ChuShiTemperature;
                buf[12] = ShaoFanMode;
            }
            if (HDLUDP.AddBufToSndList(ref buf, opcode, SubnetID, DeviceID, false, false, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device))
            {
                isSaveACStatus = false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            return true;
        }
    }
}
