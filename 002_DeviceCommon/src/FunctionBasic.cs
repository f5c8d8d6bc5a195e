/*
 * Holds one function (channel) of a device and works out its context on each read by searching the
 * global CsConst.myProjectList, never caching it: the owning project is the first one whose device
 * list holds DeviceGuid, and the device type, region name and bound-function addresses are looked
 * up from there. A function can be bound to another function by a device Guid plus a function
 * Guid. While that binding resolves, the bound subnet, device and channel getters return the
 * target's live values; otherwise they fall back to fields written by the SetBindFunction methods.
 * Setters report through NotifyPropertyChanged, which also stamps FunctionPropertieChangedTime,
 * and Clone copies by a JSON round trip.
 */
using System;
using System.Linq;
using System.Windows;
using CommonUserControl;
using Newtonsoft;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public class FunctionBasic
    {
        #region 键值
        public Guid DeviceGuid { get; set; }

        /// <summary>
        /// Computed, so it is not serialized. Returns the Guid of the first project whose device
        /// list contains DeviceGuid, or Guid.Empty when no project holds it.
        /// </summary>
        [JsonIgnore]
        public Guid ProjectStructGuid
        {
            get
            {
                Guid tempGuid = Guid.Empty;
                for (int i = 0; i < CsConst.myProjectList.Count; i++)
                {
                    if (CsConst.myProjectList[i].myDeviceList.Count > 0 &&
                        CsConst.myProjectList[i].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                    {
                        tempGuid = CsConst.myProjectList[i].ProjectGuid;
                        break;
                    }
                }
                return tempGuid;
            }
        }

        private Guid _RoomGuid;
        private byte _FunctionEnable;
        private byte _IconType;

        /// <summary>
        /// These private fields are forced into JSON so the fallback binding addresses survive
        /// Clone and saving, even though their getters are read-only.
        /// </summary>
        [JsonProperty]
        private byte _BindFunctionSubnetID;
        [JsonProperty]
        private byte _BindFunctionDeviceID;
        [JsonProperty]
        private int _BindFunctionChannelID;

        /// <summary>
        /// Get Device CustomID
        /// </summary>
        public int DeviceTextID { get; set; }

        /// <summary>
        /// Defaults to 1, and BindFunctionChannelID on a binding function returns this value of its
        /// target.
        /// </summary>
        private int _LoopID = 1;
        private string _Name = "";
        /// <summary>
        /// Public field; assigning it directly skips the BigClass/MinClass split and the
        /// notification done by the Type setter.
        /// </summary>
        public CommonEnum.FunctionList _Type = CommonEnum.FunctionList.UnKown;

        [JsonProperty]
        private bool _isSaveChannelPropertie = false;
        [JsonProperty]
        private Guid _BindFunctionDeviceGuid = Guid.Empty;
        [JsonProperty]
        private Guid _BindFunctionGuid = Guid.Empty;
        #endregion

        #region 添加属性
        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBasic()
        { 
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="guid">Device Guid</param>
        public FunctionBasic(Guid guid)
        {
            // FunctionGuid is still Guid.Empty at this point, so this constructor always assigns a
            // fresh Guid. The parameterless constructor leaves it empty so that JSON
            // deserialization can restore the stored Guid through the private setter.
            DeviceGuid = guid;
            if (FunctionGuid == System.Guid.Empty)
                FunctionGuid = System.Guid.NewGuid();
        }

        /// <summary>
        /// Returns 0 unless both the owning project and DeviceGuid are known; otherwise reads
        /// DeviceType from the matching device entry in that project.
        /// </summary>
        public int DeviceType
        {
            get
            {
                int tempType = 0;
                if (ProjectStructGuid != Guid.Empty && DeviceGuid != Guid.Empty)
                {
                    tempType =
                        CsConst.myProjectList.Where(P => P.ProjectGuid == ProjectStructGuid)
                            .FirstOrDefault()
                            .myDeviceList.Where(P => P.DeviceGuid == DeviceGuid)
                            .FirstOrDefault()
                            .DeviceType;
                }
                return tempType;
            }
        }

        public int LoopID
        {
            get { return _LoopID; }
            set
            {
                _LoopID = value;
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyPropertyChanged(this, "Name");
            }
        }

        public bool isSaveName { get; set; }


        /// <summary>
        /// Get or Set Function Type
        /// </summary>
        public byte BigClass { get; set; }
        /// <summary>
        /// Get or Set Function Type
        /// </summary>
        public byte MinClass { get; set; }

        /// <summary>
        /// Get and Set Function Type
        /// </summary>
        public CommonEnum.FunctionList Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                // Splits the enum value into two bytes, e.g. a value of 515 gives MinClass 3 (515
                // % 256) and BigClass 2 (515 / 256); values outside 0..65535 make Convert.ToByte
                // throw OverflowException before the notification runs.
                int UIntType = (int)_Type;
                MinClass = System.Convert.ToByte(UIntType % 256);
                BigClass = System.Convert.ToByte(UIntType / 256);
                NotifyPropertyChanged(_Type, "Type");
            }
        }

        /// <summary>
        /// Picks a localized label by fixed index into ControlCommonCscont.myLanguageList. Subclass
        /// checks come first, so a LightSceneClass or LightSequenceClass gets its own label
        /// whatever its Type; the first matching branch wins, and entry 183 is used when none
        /// match.
        /// </summary>
        public string strFunction
        {
            get
            {
                string str = ControlCommonCscont.myLanguageList[183].CurrentDisplay;
                if (this is LightSceneClass)
                {
                    str = ControlCommonCscont.myLanguageList[460].CurrentDisplay;
                }
                else if (this is LightSequenceClass)
                {
                    str = ControlCommonCscont.myLanguageList[461].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.LightSwitch)
                {
                    str = ControlCommonCscont.myLanguageList[133].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.LightDimming)
                {
                    str = ControlCommonCscont.myLanguageList[134].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.LightRGB)
                {
                    str = ControlCommonCscont.myLanguageList[544].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.FoolHeat || _Type == CommonEnum.FunctionList.FoolHeatPanel)
                {
                    str = ControlCommonCscont.myLanguageList[131].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.CurtainTrietex || _Type == CommonEnum.FunctionList.CurtainModule || _Type == CommonEnum.FunctionList.CurtainRoller)
                {
                    str = ControlCommonCscont.myLanguageList[184].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.ACPanel || _Type == CommonEnum.FunctionList.HVAC)
                {
                    str = ControlCommonCscont.myLanguageList[126].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.MusicModel || _Type == CommonEnum.FunctionList.MusicPanel || _Type == CommonEnum.FunctionList.ThirdPartMusic)
                {
                    str = ControlCommonCscont.myLanguageList[127].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.IRKey)
                {
                    str = ControlCommonCscont.myLanguageList[577].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.UV || this is UniversalFunction || this is BusToRS232 || (this is SensorBasic.SensorLogic.LogicUVInfo && _Type != CommonEnum.FunctionList.UV))
                {
                    str = ControlCommonCscont.myLanguageList[334].CurrentDisplay;
                }
                else if (_Type == CommonEnum.FunctionList.Other)
                {
                    str = ControlCommonCscont.myLanguageList[132].CurrentDisplay;
                }
                return str;
            }
        }

        /// <summary>
        /// Notifies with a null value rather than the new Guid.
        /// </summary>
        public Guid RoomGuid
        {
            get { return _RoomGuid; }
            set { _RoomGuid = value; NotifyPropertyChanged(null, "RoomGuid"); }
        }

        /// <summary>
        /// Computed on every read and not serialized; entry 155 is the label returned when no room
        /// can be resolved.
        /// </summary>
        [JsonIgnore]
        public string strRegion
        {
            get
            {
                string str = ControlCommonCscont.myLanguageList[155].CurrentDisplay;
                // With a room set, the region is the full zone name of the building in the owning
                // project whose BuildingGuid equals RoomGuid; a room Guid that matches no building
                // keeps the default label.
                if (RoomGuid != Guid.Empty)
                {
                    if (CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).Count() > 0)
                    {
                        ProjectStruct tempProject =
                            CsConst.myProjectList.Where(p => p.ProjectGuid == ProjectStructGuid).FirstOrDefault();
                        if (tempProject.myBuildingList.Where(p => p.BuildingGuid == RoomGuid).Count() > 0)
                        {
                            BuildingStruct mystruct =
                                tempProject.myBuildingList.Where(p => p.BuildingGuid == RoomGuid).FirstOrDefault();
                            // Reading this property can write to shared data: a building with no
                            // ProjectGuid gets the owning project's Guid before its name is built.
                            if (mystruct.ProjectGuid == Guid.Empty) mystruct.ProjectGuid = ProjectStructGuid;
                            str = str = BuildingStruct.GetZoneAllName(mystruct, tempProject);
                        } 
                    }
                }
                else
                {
                    // Without a room of its own, a bound function takes the region of its target,
                    // which calls strRegion again on that target, so the region follows the
                    // binding.
                    if (BindFunctionDeviceGuid != Guid.Empty && BindFunctionGuid != Guid.Empty)
                    {
                        ProjectStruct ms = null;
                        // Same search as ProjectStructGuid: the bound device is only looked for
                        // inside the project that owns this device.
                        for (int i = 0; i < CsConst.myProjectList.Count; i++)
                        {
                            if (CsConst.myProjectList[i].myDeviceList.Count > 0 &&
                                CsConst.myProjectList[i].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                            {
                                ms = CsConst.myProjectList[i];
                                break;
                            }
                        }
                        if (ms != null)
                        {
                            DeviceBasic temp = ms.myDeviceList.Where(p => p.DeviceGuid == BindFunctionDeviceGuid).FirstOrDefault();
                            if (temp != null)
                            {
                                FunctionBasic fb = temp.GetFunctionBasicByGuid(BindFunctionGuid.ToString());
                                if (fb != null)
                                {
                                    str = fb.strRegion;
                                }
                            }
                        }
                    }
                }
                return str;
            }
        }

        public DateTime FunctionPropertieChangedTime { get; set; }

        /// <summary>
        /// Serialized despite the private setter, so a function keeps its identity through saving
        /// and Clone.
        /// </summary>
        [JsonProperty]
        public Guid FunctionGuid { get; private set; }

        public object Tag { get; set; }

        public byte FunctionEnable
        {
            get { return _FunctionEnable; }
            set
            {
                _FunctionEnable = value;
                NotifyPropertyChanged(_FunctionEnable, "FunctionEnable");
            }
        }

        public byte IconType
        {
            get { return _IconType; }
            set
            {
                _IconType = value;
                NotifyPropertyChanged(_IconType, "IconType");
            }
        }

        /// <summary>
        /// 是否保存回路设置
        /// </summary>
        public bool isSaveChannelPropertie
        {
            get { return _isSaveChannelPropertie; }
            set
            {
                _isSaveChannelPropertie = value;
                // Notifies with an empty property name and a null value.
                NotifyPropertyChanged(null, "");
            }
        }

        /// <summary>
        /// Get and Set Bind Function, Usually used for 
        /// </summary>
        public Guid BindFunctionDeviceGuid
        {
            get { return _BindFunctionDeviceGuid; }
            set
            {
                _BindFunctionDeviceGuid = value;
                // Both binding Guid setters report under the shared name "BindFunctionPropertie",
                // as does SetBindFunctionChannelID.
                NotifyPropertyChanged(_BindFunctionDeviceGuid, "BindFunctionPropertie");
            }
        }
        
        public Guid BindFunctionGuid
        {
            get { return _BindFunctionGuid; }
            set
            {
                _BindFunctionGuid = value;
                NotifyPropertyChanged(_BindFunctionGuid, "BindFunctionPropertie");
            }
        }

        /// <summary>
        /// Returns the bound device's SubnetID only when the binding fully resolves: owning project
        /// found, a device with BindFunctionDeviceGuid in it, and a function with BindFunctionGuid
        /// on that device. In every other case it returns the stored _BindFunctionSubnetID.
        /// </summary>
        public byte BindFunctionSubnetID
        {
            get 
            {
                byte tempByte = _BindFunctionSubnetID;
                if (BindFunctionDeviceGuid !=Guid.Empty && BindFunctionGuid!= Guid.Empty)
                {
                    ProjectStruct ms = null;
                    for (int i = 0; i < CsConst.myProjectList.Count; i++)
                    {
                        if (CsConst.myProjectList[i].myDeviceList.Count > 0 &&
                            CsConst.myProjectList[i].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                        {
                            ms = CsConst.myProjectList[i];
                            break;
                        }
                    }
                    if (ms != null)
                    {
                        DeviceBasic temp = ms.myDeviceList.Where(p => p.DeviceGuid == BindFunctionDeviceGuid).FirstOrDefault();
                        if(temp != null)
                        {
                            FunctionBasic fb = temp.GetFunctionBasicByGuid(BindFunctionGuid.ToString());
                            if (fb != null)
                            {
                                tempByte = temp.SubnetID;
                            }
                        }
                    }
                }
                return tempByte;
            }
        }

        /// <summary>
        /// Writes only the fallback value and raises no notification; the getter ignores this value
        /// while the binding resolves.
        /// </summary>
        public void SetBindFunctionSubnetID(byte bytValue)
        {
            _BindFunctionSubnetID = bytValue;
        }

        /// <summary>
        /// Same resolution as BindFunctionSubnetID, returning the bound device's DeviceID or the
        /// stored fallback.
        /// </summary>
        public byte BindFunctionDeviceID
        {
            get 
            {
                byte tempByte = _BindFunctionDeviceID;
                if (BindFunctionDeviceGuid != Guid.Empty && BindFunctionGuid != Guid.Empty)
                {
                    ProjectStruct ms = null;
                    for (int i = 0; i < CsConst.myProjectList.Count; i++)
                    {
                        if (CsConst.myProjectList[i].myDeviceList.Count > 0 &&
                            CsConst.myProjectList[i].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                        {
                            ms = CsConst.myProjectList[i];
                            break;
                        }
                    }
                    if (ms != null)
                    {
                        DeviceBasic temp = ms.myDeviceList.Where(p => p.DeviceGuid == BindFunctionDeviceGuid).FirstOrDefault();
                        if (temp != null)
                        {
                            FunctionBasic fb = temp.GetFunctionBasicByGuid(BindFunctionGuid.ToString());
                            if (fb != null)
                            {
                                tempByte = temp.DeviceID;
                            }
                        }
                    }
                }
                return tempByte;
            }
        }

        /// <summary>
        /// Like SetBindFunctionSubnetID, writes only the fallback and does not notify.
        /// </summary>
        public void SetBindFunctionDeviceID(byte bytValue)
        {
            _BindFunctionDeviceID = bytValue;
        }

        /// <summary>
        /// When the binding resolves, the channel is the target function's LoopID rather than a
        /// value held on the device.
        /// </summary>
        public int BindFunctionChannelID
        {
            get 
            {
                int tempByte = _BindFunctionChannelID;
                if (BindFunctionDeviceGuid != Guid.Empty && BindFunctionGuid != Guid.Empty)
                {
                    ProjectStruct ms = null;
                    for (int i = 0; i < CsConst.myProjectList.Count; i++)
                    {
                        if (CsConst.myProjectList[i].myDeviceList.Count > 0 &&
                            CsConst.myProjectList[i].myDeviceList.Where(p => p.DeviceGuid == DeviceGuid).Count() > 0)
                        {
                            ms = CsConst.myProjectList[i];
                            break;
                        }
                    }
                    if (ms != null)
                    {
                        DeviceBasic temp = ms.myDeviceList.Where(p => p.DeviceGuid == BindFunctionDeviceGuid).FirstOrDefault();
                        if (temp != null)
                        {
                            FunctionBasic fb = temp.GetFunctionBasicByGuid(BindFunctionGuid.ToString());
                            if (fb != null)
                            {
                                tempByte = fb.LoopID;
                            }
                        }
                    }
                }
                return tempByte;
            }
        }

        /// <summary>
        /// Smart Design Test Status
        /// </summary>
        [JsonIgnore]
        public byte TestStatus
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the subnet and device setters, this one raises a notification; the byte argument
        /// is widened into the int field.
        /// </summary>
        public void SetBindFunctionChannelID(byte bytValue)
        {
            _BindFunctionChannelID = bytValue;
            NotifyPropertyChanged(this, "BindFunctionPropertie");
        }
        #endregion

        #region 更改属性
        /// <summary>
        /// Change Property Delegate
        /// </summary>
        public delegate void PropertyChangeDelegate(Object obj, Object propervalue, string propertyname);
        public event PropertyChangeDelegate PropertyChanged;

        /// <summary>
        /// Stamps FunctionPropertieChangedTime on every call, even when nobody is subscribed. When
        /// a caller omits the name, CallerMemberName supplies the calling member's name.
        /// </summary>
        protected virtual void NotifyPropertyChanged(Object property, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            FunctionPropertieChangedTime = DateTime.Now;
            // If there are any subscribers, notify them of the change
            if (PropertyChanged != null)
            {
                PropertyChanged(this, property, propertyName);
            }
        }
        #endregion
        /// <summary>
        /// Deserializes into the runtime type, so a derived instance keeps its own serialized
        /// members. JsonIgnore members such as TestStatus and ProjectStructGuid are not copied, and
        /// the copy starts with no PropertyChanged subscribers.
        /// </summary>
        public FunctionBasic Clone()
        {
            string strJson = JsonConvert.SerializeObject(this);
            FunctionBasic myObject = (FunctionBasic)JsonConvert.DeserializeObject(strJson, this.GetType());
            return myObject;
        }
    }
}
