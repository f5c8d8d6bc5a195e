/*
 * Holds the tamper settings of one dry contact and its list of alarm targets, and moves the three
 * byte settings to and from a device through AddBufToSndList requests. Every setter and every
 * added or removed alarm target raises PropertyChanged with a group name, "BasicInfo" or
 * "AlarmTarget", rather than an exact property name. ReadDryContactTamperSetupInformation fills
 * the settings and then clears isSaveBasicInfo. SaveDryContactTamperSetupInformation writes them
 * back when isSaveBasicInfo is set or the page index is 0, then clears the flag again.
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
    public class AntiDemolition
    {
        public AntiDemolition()
        {
            // The handler is hooked here so that targets added later are also wired up, including
            // those JSON deserialization adds while Clone fills the existing list.
            AlarmTarget.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AlarmTarget_CollectionChanged);
        }

        #region 属性变更事件通知

        /// <summary>
        /// Listeners receive the sender, the changed value or child object, and a group name.
        /// </summary>
        public delegate void PropertyChangeDelegate(object objDev, object objProperty, string propertyname);
        public event PropertyChangeDelegate PropertyChanged;
        protected virtual void NotifyPropertyChanged(object porperty, string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, porperty, propertyName);
            }
        }
        /// <summary>
        /// Each added ControlTargets item is subscribed so that its own edits are forwarded. Adding
        /// or removing an item raises one "AlarmTarget" notification per item. Null items and items
        /// of other types are skipped.
        /// </summary>
        private void AlarmTarget_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is ControlTargets)
                    {
                        (o as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(AlarmTarget_PropertyChanged);
                        NotifyPropertyChanged(o, "AlarmTarget");
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (object o in e.OldItems)
                {
                    if (o != null && o is ControlTargets)
                    {
                        NotifyPropertyChanged(o, "AlarmTarget");
                    }
                }
            }
        }

        /// <summary>
        /// Any property change inside a target is reported as a change of the whole AlarmTarget
        /// group, with the target passed as the value.
        /// </summary>
        private void AlarmTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "AlarmTarget");
        }

        #endregion

        /// <summary>
        /// This is a public field, so Newtonsoft includes it when Clone serializes the object.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ControlTargets> AlarmTarget = new System.Collections.ObjectModel.ObservableCollection<ControlTargets>();
        
        public Guid AntiDemolitionGuid { set; get; }

        public byte DryContactID { set; get; }

        private byte _Enable;
        public byte Enable
        {
            set 
            {
                _Enable = value;
                NotifyPropertyChanged(_Enable, "BasicInfo");
            }
            get { return _Enable; }
        }

        private byte _ONVoltage;
        public byte ONVoltage
        {
            set
            {
                _ONVoltage = value;
                NotifyPropertyChanged(_ONVoltage, "BasicInfo");
            }
            get { return _ONVoltage; }
        }

        private byte _OFFVoltage;
        public byte OFFVoltage
        {
            set
            {
                _OFFVoltage = value;
                NotifyPropertyChanged(_OFFVoltage, "BasicInfo");
            }
            get { return _OFFVoltage; }
        }

        private bool _isSaveBasicInfo = false;
        public bool isSaveBasicInfo
        {
            set 
            {
                _isSaveBasicInfo = value;
                NotifyPropertyChanged("", "");
            }
            get { return _isSaveBasicInfo; }
        }
        #region 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public AntiDemolition Clone()
        {
            // Copies the object by a JSON round trip. Public fields and properties, including
            // AlarmTarget and isSaveBasicInfo, are carried over; PropertyChanged subscribers are
            // not.
            string objSerialize = JsonConvert.SerializeObject(this);
            AntiDemolition ad = JsonConvert.DeserializeObject<AntiDemolition>(objSerialize);
            return ad;
        } 
        #endregion

        #region 从设备读取基本信息
        /// <summary>
        /// 功能：从设备读取基本信息
        /// </summary>
        /// <param name="SubnetID">设备子网地址</param>
        /// <param name="DeviceID">设备地址</param>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceIP">设备IP地址</param>
        /// <returns></returns>
        public bool ReadDryContactTamperSetupInformation(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device)
        {
            bool returnBool = true;
            // The request carries DryContactID minus one, so ID 3 is sent as 2. An ID of 0 wraps
            // to 255 under the unchecked cast.
            byte[] txtarray = new byte[1] { (byte)(DryContactID - 1) };
            // txtarray is passed by ref and read afterwards at offsets 26 to 28, so on success it
            // holds the reply rather than the one-byte request. The wireless flag is true when
            // DeviceType is in the wireless type list.
            if (HDLUDP.AddBufToSndList(ref txtarray, 4964, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device, true, txtarray[0]))
            {
                Enable = txtarray[26];//反拆功能状态
                ONVoltage = txtarray[27]; //开触点电压采样值
                OFFVoltage = txtarray[28]; //关触点电压采样值
                CommonFunction.TimeBetwnNext(10, device);
                // The flag is cleared after the three setters run, so values just read are not
                // marked as pending changes.
                isSaveBasicInfo = false;
            }
            else
                return false;
            return returnBool;
        }
        #endregion
        #region 保存基本信息至设备
        /// <summary>
        /// 功能：保存基本信息至设备
        /// </summary>
        /// <param name="SubnetID">设备子网地址</param>
        /// <param name="DeviceID">设备地址</param>
        /// <param name="DeviceType">设备类型</param>
        /// <param name="DeviceIP">设备IP地址</param>
        /// <returns></returns>
        public bool SaveDryContactTamperSetupInformation(byte SubnetID, byte DeviceID, int DeviceType, string DeviceIP, DeviceBasic device, int PageIndex)
        {

            /* 功能：保存触点反拆的基本信息 */
            bool returnBool = true;
            // Page 0 always writes; other pages write only when isSaveBasicInfo is set.
            if (PageIndex == 0 || isSaveBasicInfo)
            {
                // Only the first four bytes are filled; bytes 4 and 5 stay 0.
                byte[] NetTable = new byte[6];
                // The contact number is sent minus one, the same way as in the read request.
                NetTable[0] = (byte)(DryContactID - 1);
                NetTable[1] = Enable;
                NetTable[2] = ONVoltage;
                NetTable[3] = OFFVoltage;

                // A failed send returns false at once and leaves isSaveBasicInfo set, so a later
                // call on any page writes again.
                if (!HDLUDP.AddBufToSndList(ref NetTable, 4966, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, device, true, NetTable[0]))
                    return false;
                isSaveBasicInfo = false;
                CommonFunction.TimeBetwnNext(50, device);
            }
            
            // The result is true both when nothing needed writing and when the write succeeded.
            return returnBool;
        }
        #endregion
    }
}
