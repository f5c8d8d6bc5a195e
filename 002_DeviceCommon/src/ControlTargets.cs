/*
 * Models one target that a device's function controls, such as a scene, sequence, curtain, heating
 * or serial/IR command, identified by a subnet/device address pair plus a command type and four
 * parameters. The address and TargetDeviceGuid are kept in step: setting the GUID copies the
 * target's current address into the backing fields, and the address setters look the device up in
 * the owning project to set or clear the GUID. The owning project is found each time by searching
 * CsConst.myProjectList for the device that holds this target (DeviceGuid).
 * SetDefautConrtolTargets fills Type and the parameters from a chosen function, and two static
 * tables convert between panel type codes and another set of codes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json;    /*For Json*/

namespace DeviceCommon
{
    [Serializable]
    public class ControlTargets : INotifyPropertyChanged
    {
        /// <summary>
        /// Last known subnet address of the target; the SubnetID getter returns the live device's
        /// value instead whenever TargetDeviceGuid resolves in the owning project.
        /// </summary>
        [JsonProperty]
        private byte _SubnetID;

        /// <summary>
        /// Last known device address of the target; it falls back in the same way as _SubnetID when
        /// the target GUID does not resolve.
        /// </summary>
        [JsonProperty]
        private byte _DeviceID; 

        /// <summary>
        /// GUID of the device that owns this target, not of the device being controlled;
        /// ProjectGuid is found through it.
        /// </summary>
        public Guid DeviceGuid { get; set; }
        public Guid FunctionGuid { get; set; }

        /// <summary>
        /// Recomputed on every read and not serialized: the first project in CsConst.myProjectList
        /// whose device list holds DeviceGuid, or Guid.Empty when no project does. Every lookup
        /// below goes through it, so reads on a target whose owner is in no project fall back to
        /// the stored bytes.
        /// </summary>
        [JsonIgnore]
        public Guid ProjectGuid
        {
            get 
            {
                Guid tempGuid = Guid.Empty;
                for (int int_ProLp = 0; int_ProLp < CsConst.myProjectList.Count; int_ProLp++)
                {
                    if (CsConst.myProjectList[int_ProLp].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                    {
                        tempGuid = CsConst.myProjectList[int_ProLp].ProjectGuid;
                        break;
                    }
                }
                return tempGuid;
            }
        }
        /// <summary>
        /// Serialized so a clone or a reloaded target keeps its link to the controlled device;
        /// Guid.Empty means it is addressed by subnet/device ID alone.
        /// </summary>
        [JsonProperty]
        private Guid _TargetDeviceGuid = Guid.Empty;  

        public ControlTargets(Guid deviGuid, Guid functionGuid)
        {
            DeviceGuid = deviGuid;
            FunctionGuid = functionGuid;
        }

        public byte FunctionID { get; set; }
        public byte KeyID { get; set; }
        public byte ID { get; set; }
        public byte ACIRID { get; set; }
        /// <summary>
        /// Setting a non-empty GUID that is found in the owning project also copies that device's
        /// SubnetID and DeviceID into the backing fields. The stored address therefore stays usable
        /// if the device is later removed. A GUID that is not found is stored without changing the
        /// address.
        /// </summary>
        public Guid TargetDeviceGuid
        {
            get { return _TargetDeviceGuid; }
            set
            {
                _TargetDeviceGuid = value;
                if (_TargetDeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == _TargetDeviceGuid).FirstOrDefault();
                            _SubnetID = device.SubnetID;
                            _DeviceID = device.DeviceID;
                        }
                    }
                }
                NotifyPropertyChanged("TargetDeviceGuid");
            }
        }

        /// <summary>
        /// True only for the Type codes listed in the negated chain, or for 115. For example Type
        /// 89 gives true and Type 90 gives false, because 90 is not among them.
        /// </summary>
        [JsonIgnore]
        public bool isValidTarget 
        { 
            get 
            {
                bool isValidTarget = false;
                if (!(Type != 85 && Type != 86 && Type != 87 && Type != 88 && Type != 89 && Type != 92 && 
                      Type != 94 && Type != 95 && Type != 96 && Type != 100 && Type != 101 && Type != 102 &&
                      Type != 103 && Type != 104 && Type != 105 && Type != 106 && Type != 107 && Type != 108 &&
                      Type != 109 && Type != 110 && Type != 111 && Type != 112 && Type != 114))
                {
                    isValidTarget = true;
                }
                if (Type == 115)
                    isValidTarget = true;
                return isValidTarget;
            } 
        }

        /// <summary>
        /// Display text for the target. Once the target device is found: a four-channel IR sender
        /// with a non-sequence universal function uses that function's remark, otherwise the
        /// function name, and failing that the device remark. Without a resolved target it falls
        /// back to the address, e.g. subnet 1, device 12 gives "(1-12)".
        /// </summary>
        [JsonIgnore]
        public string strName
        {
            get
            {
                string strRemark = "";
                if (ProjectGuid != Guid.Empty && TargetDeviceGuid != Guid.Empty)
                {
                    // A non-empty ProjectGuid always comes from an entry in myProjectList, so
                    // FirstOrDefault here finds that project.
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(P => P.DeviceGuid == TargetDeviceGuid).Count() > 0)
                    {
                        DeviceBasic temp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(P => P.DeviceGuid == TargetDeviceGuid).FirstOrDefault();
                        FunctionBasic tempFunction = GetFunctionByTargetInfo(temp);
                        if ((temp is FourChannelIRSender) && (tempFunction is UniversalFunction) && (!(tempFunction is FourChannelIRSender.UniversalSequence)))
                            return ((UniversalFunction)tempFunction).GetFourChannelIRSenderUVRemark((FourChannelIRSender)temp);
                        if (tempFunction != null)
                            return tempFunction.Name;
                        return temp.Remark;
                    }
                }
                if (strRemark == "")
                    strRemark = "(" + SubnetID.ToString() + "-" + DeviceID.ToString() + ")";
                return strRemark;
            }
        }

        /// <summary>
        /// Resolves which function of the target device the Type/parameters point at, or null when
        /// the Type has no loop-based function.
        /// </summary>
        private FunctionBasic GetFunctionByTargetInfo(DeviceBasic temp)
        {
            FunctionBasic tempFunction = null;
            // && binds tighter than ||, so Type 89 matches any device, while 92 needs a
            // CurtainModule and 95 needs an FHModule; these use Param1 as the loop and 0 as the
            // second argument.
            if (Type == 89 || Type == 92 && temp is CurtainModule || Type == 95 && temp is FHModule)
            {
                tempFunction = temp.GetFunctionBasicByLoopID(Param1, 0);
            }
            else if (Type == 88)
            {
                // Type 88 uses both Param1 and Param2 to pick the function.
                tempFunction = temp.GetFunctionBasicByLoopID(Param1, Param2);
            }
            return tempFunction;
        }

        /// <summary>
        /// Region text of the resolved function, or an empty string when the target or its function
        /// cannot be found.
        /// </summary>
        [JsonIgnore]
        public string strRoom
        {
            get
            {
                string strFloorZone = "";
                if (ProjectGuid != Guid.Empty && TargetDeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(P => P.DeviceGuid == TargetDeviceGuid).Count() > 0)
                    {
                        DeviceBasic temp = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(P => P.DeviceGuid == TargetDeviceGuid).FirstOrDefault();
                        FunctionBasic tempFunction = GetFunctionByTargetInfo(temp);
                        if(tempFunction!=null)
                            strFloorZone = tempFunction.strRegion;
                    }
                }
                return strFloorZone;
            }
        }

        /// <summary>
        /// When the device reads default configuration, the raw address is stored and the GUID link
        /// is cleared without any lookup. Otherwise the subnet is written first and then the
        /// DeviceID setter runs, so its lookup sees the new subnet and the new device ID together.
        /// </summary>
        public void SetSubnetIDAndDeviceID(byte subnetid, byte deviceid, DeviceBasic device)
        {
            if (device.isReadDefaultConfig)
            {
                _SubnetID = subnetid;
                _DeviceID = deviceid;
                _TargetDeviceGuid = Guid.Empty;
            }
            else
            {
                _SubnetID = subnetid;
                DeviceID = deviceid;
            }
        }

        /// <summary>
        /// Live address when TargetDeviceGuid resolves in the owning project; the stored byte in
        /// every other case, so renumbering the device in the project is reflected without touching
        /// this object.
        /// </summary>
        public byte SubnetID
        {
            get
            {
                if (TargetDeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == TargetDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == TargetDeviceGuid).FirstOrDefault();
                            return device.SubnetID;
                        }
                        else
                        {
                            return _SubnetID;
                        }
                    }
                    else
                    {
                        return _SubnetID;
                    }
                }
                else
                {
                    return _SubnetID;
                }
            }
            // Stores the subnet and then tries to resolve (subnet, stored device ID) to a device
            // in the owning project. A match sets TargetDeviceGuid, whose setter copies that
            // device's address back into the fields. No match clears an existing GUID so that the
            // getters return the new bytes instead of the old device's address.
            private set
            {
                _SubnetID = value;
                bool isAssignedByOwn = false;
                if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                {
                    ProjectStruct project = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                    // The current TargetDeviceGuid is passed along with the address to the lookup
                    // helper.
                    DeviceBasic TargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, project, TargetDeviceGuid);
                    if (TargetDevice != null)
                    {
                        TargetDeviceGuid = TargetDevice.DeviceGuid;
                        isAssignedByOwn = true;
                    }
                }
                if (!isAssignedByOwn)
                {
                    if (_TargetDeviceGuid != Guid.Empty)
                    {
                        TargetDeviceGuid = Guid.Empty;
                    }
                }
                NotifyPropertyChanged("SubnetID");
            }
        }

        /// <summary>
        /// Resolves in the same way as SubnetID: the live device address when the GUID resolves,
        /// otherwise the stored byte.
        /// </summary>
        public byte DeviceID
        {
            get
            {
                if (TargetDeviceGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == TargetDeviceGuid).Count() > 0)
                        {
                            DeviceBasic device = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault().myDeviceList.Where(t => t.DeviceGuid == TargetDeviceGuid).FirstOrDefault();
                            return device.DeviceID;
                        }
                        else
                        {
                            return _DeviceID;
                        }
                    }
                    else
                    {
                        return _DeviceID;
                    }
                }
                else
                {
                    return _DeviceID;
                }
            }
            private set
            {
                _DeviceID = value;
                // An all-zero address skips the lookup, so an existing GUID link is left as it is;
                // for any other address the device is resolved or the link cleared as in the
                // SubnetID setter.
                if (_DeviceID != 0 || _SubnetID != 0)
                {
                    bool isAssignedByOwn = false;
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).Count() > 0)
                    {
                        ProjectStruct project = CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectGuid).FirstOrDefault();
                        DeviceBasic TargetDevice = CommonFunction.GetDeviceBySubnetIDAndDeviceID(_SubnetID, _DeviceID, project, TargetDeviceGuid);
                        if (TargetDevice != null)
                        {
                            TargetDeviceGuid = TargetDevice.DeviceGuid;
                            isAssignedByOwn = true;
                        }
                    }
                    if (!isAssignedByOwn)
                    {
                        if (_TargetDeviceGuid != Guid.Empty)
                        {
                            TargetDeviceGuid = Guid.Empty;
                        }
                    }
                }
                NotifyPropertyChanged("DeviceID");
            }
        }

        /// <summary>
        /// Command type code; it selects how Param1–Param4 are read by GetFunctionByTargetInfo and
        /// isValidTarget.
        /// </summary>
        private byte _Type;
        public byte Type
        {
            get { return _Type; }
            set { _Type = value; NotifyPropertyChanged("Type"); }
        }

        [DefaultValue(false)]
        [JsonProperty]
        public bool isNeedChangeType { get; set; }

        private byte _Param1;
        public byte Param1
        {
            get { return _Param1; }
            set { _Param1 = value; NotifyPropertyChanged("Param1"); }
        }
        private byte _Param2;
        public byte Param2
        {
            get { return _Param2; }
            set { _Param2 = value; NotifyPropertyChanged("Param2"); }
        }
        private byte _Param3;
        public byte Param3
        {
            get { return _Param3; }
            set { _Param3 = value; NotifyPropertyChanged("Param3"); }
        }
        private byte _Param4;
        public byte Param4 
        { 
            get { return _Param4; } 
            set { _Param4 = value; NotifyPropertyChanged("Param4"); }
        }
        private byte _bytValid;
        public byte bytValid
        {
            get { return _bytValid; }
            set { _bytValid = value; NotifyPropertyChanged("bytValid"); }
        }
        private bool _isSaveTargets = false;
        public bool isSaveTargets
        {
            get { return _isSaveTargets; }
            set { _isSaveTargets = value; }
        }
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;  
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the event argument carries the
        /// target's ID text.
        /// </summary>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(this.ID.ToString()));
            }
        }
        #endregion

        /// <summary>
        /// Maps a code to a panel Type; any unmapped input returns 255. For example 2 maps to 88,
        /// and 3 maps to 0.
        /// </summary>
        public static byte ChangeTypeAsPanelType(byte bytType)
        {
            byte bytPanelType = byte.MaxValue;
            switch (bytType)
            {
                case 0:
                    bytPanelType = 85;
                    break;
                case 1:
                    bytPanelType = 86;
                    break;
                case 2:
                    bytPanelType = 88;
                    break;
                case 3:
                    bytPanelType = 0; //Broadcast
                    break;
                case 4:
                    bytPanelType = 89;
                    break;
                case 5:
                    bytPanelType = 100;
                    break;
                case 6:
                    bytPanelType = 101;
                    break;
                case 7:
                    bytPanelType = 92;
                    break;
                case 13:
                    bytPanelType = 94;
                    break;
                case 14:
                    bytPanelType = 95;
                    break;
                case 17:
                    bytPanelType = 102;
                    break;
                case 18:
                    bytPanelType = 103;
                    break;
                case 19:
                    bytPanelType = 104;
                    break;
                default:
                    break;
            }

            return bytPanelType;
        }

        /// <summary>
        /// Inverse of ChangeTypeAsPanelType for the mapped codes, so 88 maps back to 2 and 0 back
        /// to 3. Every other value, including the listed cases 87 and 90–99 that only break,
        /// returns 255.
        /// </summary>
        public static byte GetValueAfterChangeType(byte value)
        {
            byte bytType = byte.MaxValue;
            switch (value)
            {
                case 85://群组场景
                    bytType = 0;
                    break;
                case 86://群组时序
                    bytType = 1;
                    break;
                case 88://Bus to rs232
                    bytType = 2;
                    break;
                case 00://广播
                    bytType = 3;
                    break;
                case 89:
                    bytType = 4;
                    break;
                case 100:
                    bytType = 5;
                    break;
                case 101:
                    bytType = 6;
                    break;
                case 92:
                    bytType = 7;
                    break;
                case 94:
                    bytType = 13;
                    break;
                case 95:
                    bytType = 14;
                    break;
                case 102:
                    bytType = 17;
                    break;
                case 103:
                    bytType = 18;
                    break;
                case 104:
                    bytType = 19;
                    break;
                case 87://楼层场景
                    break;
                case 90://DALI模块
                    break;
                case 91:
                    break;
                case 93:
                    break;
                case 96:
                    break;
                case 97:
                    break;
                case 98:
                    break;
                case 99:
                    break;
                default:
                    break;
            }

            return bytType;
        }
        /// <summary>
        /// The GUID is set first so the address is taken from the device; then Type and parameters
        /// are filled from the function, using the device type to choose curtain and IR variants.
        /// </summary>
        public void SetTargetInfo(DeviceBasic DeviceTmp,FunctionBasic FunctionTmp,bool isDryContact=false)
        {
            TargetDeviceGuid = DeviceTmp.DeviceGuid;
            SetDefautConrtolTargets(this,FunctionTmp,DeviceTmp.DeviceType,isDryContact);
        }

        /// <summary>
        /// The raw address is copied before TargetDeviceGuid. If the copied GUID resolves in this
        /// object's own project, the setter then replaces that address with the device's current
        /// one.
        /// </summary>
        public void CopyInfoFromOther(ControlTargets cmd)
        {
            _SubnetID = cmd._SubnetID;
            _DeviceID = cmd._DeviceID;
            Type = cmd.Type;
            isNeedChangeType = cmd.isNeedChangeType;
            TargetDeviceGuid = cmd.TargetDeviceGuid;
            Param1 = cmd.Param1;
            Param2 = cmd.Param2;
            Param3 = cmd.Param3;
            Param4 = cmd.Param4;
           
        }

        /// <summary>
        /// Deep copy by JSON round trip. It carries the public properties and the fields marked
        /// JsonProperty, but not the JsonIgnore members, which are recomputed anyway. Event
        /// handlers are not part of the JSON, so the clone starts with no PropertyChanged
        /// subscribers.
        /// </summary>
        public ControlTargets Clone()
        {
            string json = JsonConvert.SerializeObject(this);
            ControlTargets controlTarget = JsonConvert.DeserializeObject<ControlTargets>(json);
            return controlTarget;
        }

        /// <summary>
        /// Chooses Type and parameters by comparing the function's strFunction with display texts
        /// at fixed indexes of the language list; the first match wins. If no text matches, Type
        /// and Param1–Param4 are left unchanged.
        /// </summary>
        public static void SetDefautConrtolTargets(ControlTargets cmd, FunctionBasic FunctionTmp, int DeviceType, bool isDryContactOFF = false)
        {
            // Only FunctionID is set by this flag; the rest of the method runs the same either
            // way.
            if (isDryContactOFF)
            {
                cmd.FunctionID = 1;
            }

            // Either of two texts gives Type 89 with the function's loop in Param1 and 100 in
            // Param2.
            if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[133].CurrentDisplay ||
                FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[134].CurrentDisplay)
            {
                cmd.Type = 89;
                cmd.Param1 = (byte)FunctionTmp.LoopID;
                cmd.Param2 = 100;
                cmd.Param3 = 0;
                cmd.Param4 = 0;
            }
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[184].CurrentDisplay)
            {
                cmd.Type = 92;
                // Param1 and Param2 differ for the listed curtain device types; other curtain
                // devices get their loop number and 1.
                if (CurtainDeviceTypeList.NormalMotorCurtainDeviceType.Contains(DeviceType) || CurtainDeviceTypeList.RollerCurtainDeviceType.Contains(DeviceType))
                {//为了区分推杆窗帘，不然通用窗帘公式加载显示的是推杆窗帘
                    cmd.Param1 = (byte)17; 
                    cmd.Param2 = (byte)100;
                    cmd.Param3 = 0;
                    cmd.Param4 = 0; 
                }
                else
                {
                    cmd.Param1 = (byte)FunctionTmp.LoopID;
                    cmd.Param2 = 0x01;
                    cmd.Param3 = 0;
                    cmd.Param4 = 0;
                }
            }
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[460].CurrentDisplay)
            {
                cmd.Type = 85;
                if (FunctionTmp is LightSceneClass)
                    cmd.Param1 = (FunctionTmp as LightSceneClass).ZoneID;
                cmd.Param2 = (byte)FunctionTmp.LoopID;
                cmd.Param3 = 0;
                cmd.Param4 = 0;
            }
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[461].CurrentDisplay)
            {//myLanguageList[461] 场景时序作用
                cmd.Type = 86;
                if (FunctionTmp is LightSequenceClass)
                    cmd.Param1 = (FunctionTmp as LightSequenceClass).ZoneID;
                cmd.Param2 = (byte)FunctionTmp.LoopID;
                cmd.Param3 = 0;
                cmd.Param4 = 0;
            }          
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[131].CurrentDisplay)
            {
                cmd.Type = 95;
                cmd.Param1 = 0x14;
                cmd.Param2 = 0x01;
                cmd.Param3 = 0x01;
                cmd.Param4 = 0;
            }
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[126].CurrentDisplay)
            {
                cmd.Type = 95;
                cmd.Param1 = 0x0C;
                cmd.Param2 = 0x01;
                cmd.Param3 = 0x00;
                cmd.Param4 = 0;
            }
            else if (FunctionTmp.strFunction == CommonUserControl.ControlCommonCscont.myLanguageList[334].CurrentDisplay)
            {
                // Type 88: the parameters depend on the function's class and then on the device
                // type. Param3 and Param4 are zeroed afterwards in every sub-case.
                cmd.Type = 88;
                if (FunctionTmp is DeviceCommon.BusToRS232)
                {
                    cmd.Param1 = (FunctionTmp as DeviceCommon.BusToRS232).Param1;
                    cmd.Param2 = (FunctionTmp as DeviceCommon.BusToRS232).Param2;
                }
                else if (FunctionTmp is SensorBasic.SensorLogic.LogicUVInfo)
                {
                    cmd.Param1 = (FunctionTmp as SensorBasic.SensorLogic.LogicUVInfo).ID;
                    if ((FunctionTmp as SensorBasic.SensorLogic.LogicUVInfo).Condition == 1)
                        cmd.Param2 = 0xFF;
                }
                else if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType1301.Contains(DeviceType))
                {
                    if (FunctionTmp is IRCode)
                    {
                        cmd.Param1 = (byte)FunctionTmp.LoopID;
                        cmd.Param2 = 0xFF;
                    }
                    else if (FunctionTmp is UniversalFunction)
                    {
                        if (FunctionTmp is FourChannelIRSender.UniversalSequence)
                            cmd.Param1 = Convert.ToByte((FunctionTmp as UniversalFunction).LoopID + 200);
                        else
                            cmd.Param1 = Convert.ToByte((FunctionTmp as UniversalFunction).LoopID + 100);

                        // Param2 is 0xFF when the function's UV status is 1, and 0 otherwise.
                        if ((FunctionTmp as UniversalFunction).FourChannelIRUVStatus == 1)
                            cmd.Param2 = 0xFF;
                        else
                            cmd.Param2 = 0;
                    }
                }
                else
                {
                    cmd.Param1 = (byte)FunctionTmp.LoopID;
                    if (FunctionTmp is FourChannelIRSender.UniversalSequence)
                        cmd.Param1 = Convert.ToByte((FunctionTmp as UniversalFunction).LoopID + 200);
                    if (HDLIRSenderDeviceType.RENVETONewIrModuleDeviceTypeListsWith4Channel.Contains(DeviceType) && !(FunctionTmp is FourChannelIRSender.UniversalSequence))
                    {
                        if ((FunctionTmp as UniversalFunction).FourChannelIRUVStatus == 1)
                            cmd.Param2 = 0xFF;
                        else
                            cmd.Param2 = 0;
                    }
                    else
                    {
                        cmd.Param2 = 0xFF;
                    }
                }
                cmd.Param3 = 0;
                cmd.Param4 = 0;
            }
        }
    }
}
