/*
 * Models a logic light: a LightBasic subclass holding a logic type, a star light's physical
 * address and a collection of LogicLightLibrary parameter sets, each with five byte parameters.
 * Changes inside a set travel upward. The set raises PropertyChanged with a name tagged by its ID,
 * and the owning light re-raises it through its inherited NotifyPropertyChanged with a collection
 * prefix. Both classes copy themselves by a JSON round trip through Newtonsoft.
 */
using System;
using System.Collections.ObjectModel;
using CommonUserControl;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 逻辑灯
    /// </summary>
    [Serializable]
    public class LogicLight : LightBasic       //--为原来的LogicLight增加的一个LogicLightJsonMask属性
    {
        /// <summary>
        /// Marked JsonProperty so Newtonsoft writes and reads this private field, keeping the mask
        /// text in serialized output.
        /// </summary>
        [JsonProperty]
        private string _LogicLightJsonMask = "LogicLight";
        public string LogicLightJsonMask { get { return _LogicLightJsonMask; } }

        /// <summary>
        /// The parameter sets of this light; only the logicType constructor fills it, with IDs 1 to
        /// 4.
        /// </summary>
        public ObservableCollection<LogicLightLibrary> myLogicLightLibrary = new ObservableCollection<LogicLightLibrary>();

        public LogicLight()
        {
            // Hooks the collection before any items arrive, so every set added later gets its
            // change handler attached.
            SetEvent();
        }
        public LogicLight(byte logicType)
        {
            SetEvent();
            this.LogicType = logicType;
            // Builds four default parameter sets with IDs 1 to 4; because SetEvent already ran,
            // each Add attaches the change handler.
            for (byte i = 1; i <= 4; i++)
            {
                LogicLightLibrary set = new LogicLightLibrary();
                set.ID = i;
                myLogicLightLibrary.Add(set);
            }
        }

        /// <summary>  
        /// 设置所有集合类绑定事件  
        /// </summary>  
        public void SetEvent()
        {
            myLogicLightLibrary.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLogicLightLibrary_CollectionChanged);
        }

        private void myLogicLightLibrary_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions attach the handler; other actions leave existing subscriptions as
            // they are.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (var itm in e.NewItems)
                {
                    // Null entries and items of other types are skipped.
                    if (itm != null && itm is LogicLightLibrary)
                    {
                        (itm as LogicLightLibrary).PropertyChanged += LogicLight_PropertyChanged;
                    }

                }
            }
        }

        /// <summary>  
        /// item里面的属性的值有改动的时候  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void LogicLight_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Example: setting Param2 on the set with ID 3 arrives here as "Param2_3" and is
            // re-raised as "myLogicLightLibraryParam2_3"; the sender passed on is the new value,
            // not the set.
            NotifyPropertyChanged(sender, "myLogicLightLibrary" + e.PropertyName);
        }

        private byte _LogicType = 0;
        public byte LogicType
        {
            get { return _LogicType; }
            set
            {
                _LogicType = value;
                NotifyPropertyChanged(_LogicType, "LogicType");
            }
        }
        /// <summary>
        /// Maps LogicType values 1 to 5 onto language-list entries 542 to 546 for display; any
        /// other value, including the default 0, gives an empty string.
        /// </summary>
        public string strLogicType
        {
            get
            {
                string z = "";
                if (LogicType == 1)
                    z = ControlCommonCscont.myLanguageList[542].CurrentDisplay;
                else if (LogicType == 2)
                    z = ControlCommonCscont.myLanguageList[543].CurrentDisplay;
                else if (LogicType == 3)
                    z = ControlCommonCscont.myLanguageList[544].CurrentDisplay;
                else if (LogicType == 4)
                    z = ControlCommonCscont.myLanguageList[545].CurrentDisplay;
                else if (LogicType == 5)
                    z = ControlCommonCscont.myLanguageList[546].CurrentDisplay;
                return z;
            }
        }

        private byte _StarPhysicalAddress = 0x01;
        /// <summary>
        /// 使用物理地址指定的星灯 0x01 - 0x40
        /// </summary>
        public byte StarPhysicalAddress
        {
            get { return _StarPhysicalAddress; }
            set
            {
                // The setter stores any byte; nothing holds it to the documented range.
                _StarPhysicalAddress = value;
                NotifyPropertyChanged(_StarPhysicalAddress, "StarPhysicalAddress");
            }
        }

        public LogicLight Clone()
        {
            // Deep copy by JSON round trip: only what Newtonsoft serializes, meaning public
            // members plus fields marked JsonProperty, reaches the copy.
            string my = JsonConvert.SerializeObject(this);
            LogicLight mynew = JsonConvert.DeserializeObject<LogicLight>(my);
            return mynew;
        }
    }

    [Serializable]
    public class LogicLightLibrary
    {
        /// <summary>
        /// Raised by each Param setter; LogicLight subscribes when the set is added to its
        /// collection.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(object property, string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Appends the ID so listeners can tell sets apart, so Param1 on ID 2 becomes
                // "Param1_2"; the value itself is passed as sender.
                PropertyChanged(property, new System.ComponentModel.PropertyChangedEventArgs(propertyName + "_" + ID.ToString()));
            }
        }

        /// <summary>
        /// A plain auto-property: changing it raises nothing, but later notification names use the
        /// new value.
        /// </summary>
        public byte ID { get; set; }

        private byte _Param1 = 0;
        public byte Param1
        {
            get { return _Param1; }
            set
            {
                _Param1 = value;
                NotifyPropertyChanged(_Param1, "Param1");
            }
        }
        private byte _Param2 = 0;
        public byte Param2
        {
            get { return _Param2; }
            set
            {
                _Param2 = value;
                NotifyPropertyChanged(_Param2, "Param2");
            }
        }
        private byte _Param3 = 0;
        public byte Param3
        {
            get { return _Param3; }
            set
            {
                _Param3 = value;
                NotifyPropertyChanged(_Param3, "Param3");
            }
        }
        private byte _Param4 = 0;
        public byte Param4
        {
            get { return _Param4; }
            set
            {
                _Param4 = value;
                NotifyPropertyChanged(_Param4, "Param4");
            }
        }
        private byte _Param5 = 0;
        public byte Param5
        {
            get { return _Param5; }
            set
            {
                _Param5 = value;
                NotifyPropertyChanged(_Param5, "Param5");
            }
        }
        [JsonProperty]
        private bool _isSaveInfo = false;
        /// <summary>
        /// Unlike Param1 to Param5, changing this raises no notification.
        /// </summary>
        public bool isSaveInfo
        {
            get { return _isSaveInfo; }
            set
            {
                _isSaveInfo = value;
            }
        }

        public LogicLightLibrary Clone()
        {
            // Same JSON round-trip copy as LogicLight.Clone.
            string my = JsonConvert.SerializeObject(this);
            LogicLightLibrary mynew = JsonConvert.DeserializeObject<LogicLightLibrary>(my);
            return mynew;
        }
    }
}
