/*
 * Holds settings for a function that forwards a serial command to bus targets, and reports edits
 * through the base class's NotifyPropertyChanged. Both constructors call SetEvent, so the RSCMD
 * and Targets collections are watched from the start. Edits to the format type, the end count or
 * replaced command bytes are reported as "Param". Property changes on targets added to Targets are
 * forwarded with a "Targets" prefix.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DeviceCommon
{
    #region RS232To485控制函数定义
    [Serializable]
    public class RS232ToBus : FunctionBasic
    {
        private byte _FormatType;
        private byte _EndCount;

        /// <summary>
        /// JsonProperty makes Json.NET include this private field, so Clone and any JSON save keep
        /// the flag.
        /// </summary>
        [JsonProperty]
        private bool _isSave232Param = false;

        public ObservableCollection<byte> RSCMD = new ObservableCollection<byte>();
        public ObservableCollection<ControlTargets> Targets = new ObservableCollection<ControlTargets>();

        public RS232ToBus()
        {
            SetEvent();
        }
        public RS232ToBus(Guid guid) : base(guid)
        {
            SetEvent();
        }

        private void SetEvent()
        {
            RSCMD.CollectionChanged += RSCMD_CollectionChanged;
            Targets.CollectionChanged += Targets_CollectionChanged;
        }

        private void Targets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled, so targets that arrive by Replace or Reset are not subscribed.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var d in e.NewItems)
                {
                    if (d != null && d is ControlTargets)
                    {
                        (d as ControlTargets).PropertyChanged += RS232ToBus_PropertyChanged;
                    }
                }
            }
        }
        /// <summary>
        /// 深度克隆
        /// </summary>
        /// <returns></returns>
        public RS232ToBus Clone()
        {
            // The deep copy goes through JSON, so only what Json.NET serializes carries over. The
            // copy gets its own handlers through the parameterless constructor.
            string s = JsonConvert.SerializeObject(this);
            var obj = JsonConvert.DeserializeObject<RS232ToBus>(s);
            return obj;
        }

        private void RS232ToBus_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A target raising "Name" is reported with the target as sender and the name
            // "TargetsName".
            NotifyPropertyChanged(sender, "Targets" + e.PropertyName);
        }

        private void RSCMD_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only replacing a byte in place reports "Param"; adding or removing bytes raises
            // nothing here.
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(RSCMD, "Param");
            }
        }

        public byte FormatType
        {
            get { return _FormatType; }
            set
            {
                _FormatType = value;
                // The sender passed is the new value itself, not this object.
                NotifyPropertyChanged(_FormatType, "Param");
            }
        }
        public byte EndCount
        {
            get { return _EndCount; }
            set { _EndCount = value; NotifyPropertyChanged(_EndCount, "Param"); }
        }
        public bool isSave232Param
        {
            get { return _isSave232Param; }
            set
            {
                // No change notification is raised here, unlike FormatType and EndCount.
                _isSave232Param = value;
            }
        }
    }
    #endregion
}
