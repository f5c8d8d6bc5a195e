/*
 * Holds the security-module settings of one area and exchanges the area's name, enable byte and
 * delay bytes with the device. Each constructor calls SetEvent. SetEvent tags the function type
 * and hooks CollectionChanged on the delay list and on the seven settings collections declared
 * across this partial class. Items added to those collections get their PropertyChanged hooked, so
 * an edit inside any child surfaces on the area through NotifyPropertyChanged under a
 * collection-specific prefix. Read methods send a request keyed by LoopID, copy fixed reply
 * offsets into fields and clear the matching isSave flag. Save methods pack the fields and clear
 * the flag only after the send succeeds, and every exchange is followed by TimeBetwnNext (10 after
 * reads, 20 after writes).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    [Serializable]
    public partial class SecurityArea : FunctionBasic
    {
        /// <summary>
        /// Field initialisers have already created every collection before this body runs, so
        /// SetEvent attaches to existing, empty lists and sees every later Add.
        /// </summary>
        public SecurityArea()
        {
            SetEvent();
        }

        public SecurityArea(Guid guid)
            : base(guid)
        {
            SetEvent();
        }

        /// <summary>
        /// Attaches exactly one handler per collection, so it belongs in the constructors only. A
        /// second call would attach each handler again and raise every forwarded notification
        /// twice.
        /// </summary>
        private void SetEvent()
        {
            Type = CommonEnum.FunctionList.SecurityModule;
            DelayParameters.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AreaDelayParameters_CollectionChanged);
            mySecurityBasicAlarm.CollectionChanged += MySecurityBasicAlarm_CollectionChanged;
            mySecurityArmingSetting.CollectionChanged += MySecurityArmingSetting_CollectionChanged;
            mySecurityArmingModeParameters.CollectionChanged += MySecurityArmingModeParameters_CollectionChanged;
            mySecurityVacationAlarmSetting.CollectionChanged += MySecurityVacationAlarmSetting_CollectionChanged;
            myByPassSettingArmingSetting.CollectionChanged += MyByPassSettingArming_CollectionChanged;
            myAlarmByPassParameters.CollectionChanged += MyAlarmByPassParameters_CollectionChanged;
            mySecurityAdvanceAlarmingSetting.CollectionChanged += MySecurityAdvanceAlarmingSetting_CollectionChanged;
        }

        /// <summary>
        /// Only Add attaches handlers. A Reset raised by Clear carries no NewItems, so entries
        /// dropped by a reread are not detached here.
        /// </summary>
        private void MySecurityAdvanceAlarmingSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SecurityAdvanceAlarmingSetting)
                    {
                        (item as SecurityAdvanceAlarmingSetting).PropertyChanged += new PropertyChangedEventHandler(MySecurityAdvanceAlarmingSetting_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a child change on the area with the child as sender and the name prefixed. For
        /// example, a Target change on an entry arrives as mySecurityAdvanceAlarmingSetting_Target.
        /// </summary>
        private void MySecurityAdvanceAlarmingSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySecurityAdvanceAlarmingSetting_" + e.PropertyName);
        }

        /// <summary>
        /// Alarm bypass entries derive from FunctionBasic, so their PropertyChanged uses that
        /// class's three-argument handler rather than PropertyChangedEventHandler.
        /// </summary>
        private void MyAlarmByPassParameters_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is AlarmByPassParameters)
                    {
                        (item as AlarmByPassParameters).PropertyChanged += AlarmByPassParameters_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The value argument, not the source object, becomes the sender here. A ByPassParameters
        /// change on an entry arrives as myAlarmByPassParameters_ByPassParameters.
        /// </summary>
        private void AlarmByPassParameters_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(propervalue, "myAlarmByPassParameters_" + propertyname);
        }

        /// <summary>
        /// Only PanelAC.SensorInfo items are hooked, and items of any other type are skipped
        /// silently.
        /// </summary>
        private void MyByPassSettingArming_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action ==System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is PanelAC.SensorInfo)
                    {
                        (item as PanelAC.SensorInfo).PropertyChanged += new PropertyChangedEventHandler(MyByPassSettingArmingSetting__PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The prefix follows the collection field name, so a Remark change arrives as
        /// myByPassSettingArmingSetting_Remark.
        /// </summary>
        private void MyByPassSettingArmingSetting__PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myByPassSettingArmingSetting_" + e.PropertyName);
        }

        /// <summary>
        /// ReadVacationSetting adds a new period before filling it, so the setters that load its
        /// time bytes already raise through this path.
        /// </summary>
        private void MySecurityVacationAlarmSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SecurityVacationAlarmSetting)
                    {
                        (item as SecurityVacationAlarmSetting).PropertyChanged += new PropertyChangedEventHandler(MySecurityVacationAlarmSetting);
                    }
                }
            }
        }

        /// <summary>
        /// For example, a StartHour edit raises VacationTimeInfo on the period, which is re-raised
        /// here as mySecurityVacationAlarmSetting_VacationTimeInfo.
        /// </summary>
        private void MySecurityVacationAlarmSetting(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySecurityVacationAlarmSetting_" + e.PropertyName);
        }

        /// <summary>
        /// ReadModeParameters fills each mode before adding it, so the values loaded from the
        /// device raise nothing on the area. Only later edits are forwarded.
        /// </summary>
        private void MySecurityArmingModeParameters_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SecurityArmingModeParameters)
                    {
                        (item as SecurityArmingModeParameters).PropertyChanged += new PropertyChangedEventHandler(MySecurityArmingModeParameters_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Every mode setter reports ChangeInfo, so an Hour or Minute edit arrives here as
        /// mySecurityArmingModeParameters_ChangeInfo.
        /// </summary>
        private void MySecurityArmingModeParameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySecurityArmingModeParameters_" + e.PropertyName);
        }

        /// <summary>
        /// ReadSecurityArmingSetting adds a new entry before reading into it, so the loaded
        /// leave-trigger byte is also forwarded as a change.
        /// </summary>
        private void MySecurityArmingSetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SecurityArmingSetting)
                    {
                        (item as SecurityArmingSetting).PropertyChanged += new PropertyChangedEventHandler(MySecurityArmingSetting_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// A target edit arrives as mySecurityArmingSetting_Target, and a leave-trigger edit as
        /// mySecurityArmingSetting_ArmingTriggerEnableWhenLeaving.
        /// </summary>
        private void MySecurityArmingSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           NotifyPropertyChanged(sender, "mySecurityArmingSetting_" + e.PropertyName );
        }

        /// <summary>
        /// The outdoor entries, AlarmType 14 to 18, live in the same collection and are hooked the
        /// same way.
        /// </summary>
        private void MySecurityBasicAlarm_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    if (item != null && item is SecurityBasicAlarm)
                    {
                        (item as SecurityBasicAlarm).PropertyChanged += new PropertyChangedEventHandler(MySecurityBasicAlarm_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// A target edit on any basic or outdoor entry arrives as mySecurityBasicAlarm_Target.
        /// </summary>
        private void MySecurityBasicAlarm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySecurityBasicAlarm_" + e.PropertyName );
        }

        /// <summary>
        /// Six delay bytes for the area. ReadAreaDelayParameters or SetDefaultDelayParam fills
        /// them, and SaveAreaDelayParameters sends them back in list order.
        /// </summary>
        public ObservableCollection<byte> DelayParameters = new ObservableCollection<byte>();
        /// <summary>
        /// Replace, Reset and Remove raise DelayParameters, but Add raises nothing. A Clear
        /// followed by six Adds therefore gives one notification, from the Clear, while the list is
        /// still empty. Assigning an element by index raises Replace.
        /// </summary>
        private void AreaDelayParameters_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if ((e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace) ||
                (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset) ||
                (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove))
            {
                NotifyPropertyChanged(DelayParameters, "DelayParameters");
                return;
            }
        }

        /// <summary>
        /// The attribute brings this private flag into Json.NET serialisation, so a pending delay
        /// edit is kept with the object.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDelayParameters = false;

        /// <summary>
        /// Setting the flag to either value raises a notification with DelayParameters as sender
        /// and an empty property name.
        /// </summary>
        public bool isSaveDelayParameters
        {
            get
            {
                return _isSaveDelayParameters;
            }
            set
            {
                _isSaveDelayParameters = value;
                NotifyPropertyChanged(DelayParameters, "");
            }
        }

        /// <summary>
        /// Sends command 584 with LoopID as the only payload byte, and readbuf comes back holding
        /// the reply. Reply byte 26 is the enable byte and bytes 27 to 46 are the 20-byte name. If
        /// the exchange fails, the method returns false and changes no field.
        /// </summary>
        public bool ReadAreaNameAndAreaEnable(DeviceBasic device)
        {
            byte[] readbuf = new byte[] { (byte)LoopID };
            if (HDLUDP.AddBufToSndList(ref readbuf, 584,
                device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device))
            {
                FunctionEnable = readbuf[26];
                byte[] btName = new byte[20];
                Array.Copy(readbuf, 27, btName, 0, 20);
                Name = CommonFunction.Byte2String(btName);
                // The name now matches the device, so its pending-save flag is cleared. The enable
                // byte has no flag of its own.
                isSaveName = false;
                CommonFunction.TimeBetwnNext(10, device);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The 22-byte payload is LoopID, FunctionEnable, then the name copied into the 20-byte
        /// window starting at byte 2. It is sent as command 586, and isSaveName is cleared only on
        /// success.
        /// </summary>
        public bool SaveAreaNameAndAreaEnable(DeviceBasic device)
        {
            byte[] readbuf = new byte[22];
            readbuf[0] = (byte)LoopID;
            readbuf[1] = FunctionEnable;
            byte[] remarkbyte = CommonFunction.StringToByte(Name);
            CommonFunction.CopyRemarkBufferToSendBuffer(remarkbyte, readbuf, 2, 20);
            if (HDLUDP.AddBufToSndList(ref readbuf, 586,
                device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains( device.DeviceType), device.DeviceIP, device))
            {
                isSaveName =false;
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends command 592 for LoopID. When the device is set to read defaults, the reply is
        /// ignored and SetDefaultDelayParam fills the list; in that case isSaveDelayParameters and
        /// the pacing call are left alone. Otherwise reply bytes 26 to 31 become the six delay
        /// bytes.
        /// </summary>
        public bool ReadAreaDelayParameters(DeviceBasic device)
        {
            byte[] readbuf = new byte[] { (byte)LoopID };
            if (HDLUDP.AddBufToSndList(ref readbuf, 592,
                device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains( device.DeviceType), device.DeviceIP, device))
            {
                if (device.isReadDefaultConfig)
                {
                    SetDefaultDelayParam();
                }
                else
                {
                    // Clearing first makes a successful read end with exactly six entries, not six
                    // more.
                    DelayParameters.Clear();
                    for (int i = 0; i < 6; i++)
                        DelayParameters.Add(readbuf[26 + i]);
                    CommonFunction.TimeBetwnNext(10, device);
                    isSaveDelayParameters = false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The payload is LoopID, then the delay bytes in order, sent as command 594. With six
        /// entries, bytes 1 to 6 are filled. A shorter list leaves the trailing bytes zero, and the
        /// seven-byte buffer has room for no more than six entries.
        /// </summary>
        public bool SaveAreaDelayParameters(DeviceBasic device)
        {
            byte[] writebuf = new byte[7];
            writebuf[0] = (byte)LoopID;
            for (int i = 0; i < DelayParameters.Count; i++)
                writebuf[1 + i] = DelayParameters[i];
            if (HDLUDP.AddBufToSndList(ref writebuf, 594,
                device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device))
            {
                CommonFunction.TimeBetwnNext(20, device);
                isSaveDelayParameters = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the list with the fixed sequence 0, 10, 10, 10, 1, 1. Only the Clear raises a
        /// DelayParameters notification, and the save flag is not touched.
        /// </summary>
        public void SetDefaultDelayParam()
        {
            DelayParameters.Clear();
            DelayParameters.Add(0);
            DelayParameters.Add(10);
            DelayParameters.Add(10);
            DelayParameters.Add(10);
            DelayParameters.Add(1);
            DelayParameters.Add(1);
        }
    }
}
