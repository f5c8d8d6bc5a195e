/*
 * Models relay channel current readings, alarm flags and alarm thresholds as nested types. Current
 * values are stored as tenths and shown with one decimal place. The outer class keeps lists of
 * readings and thresholds and subscribes to each item as it is added, so any item change is raised
 * again under the list's name. Items tag their own notifications with the channel, and the alarm
 * type where there is one, in the name, and pass the new value rather than the item as sender.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Media;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DeviceCommon;
using CommonUserControl;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace DeviceCommon
{
    [Serializable]
    public class RelayCurrentDetection
    {
        [Serializable]
        public class CurrentInfo
        {
            private Int64 _Duration=0;
           public byte ChannelID { get; set; }
           public byte Current { get; set; }
            /// <summary>
            /// Current holds tenths: 125 gives "12.5" and 7 gives "0.7".
            /// </summary>
            public string strCurrent
           {
               get
               {
                   return (Current / 10).ToString() + "." + (Current % 10).ToString();
               }
           }
            public Int64 Duration 
           {
               get
               {
                   return _Duration;
               }
               set
               {
                   _Duration = value;
                    // Raises "Duration_" plus the channel, such as "Duration_2", with the new
                    // value as sender.
                    NotifyPropertyChanged(_Duration, "Duration");
               }
           }

            /// <summary>
            /// Copies by a Json.NET serialize and deserialize round trip.
            /// </summary>
            public RelayCurrentDetection.CurrentInfo Clone()
            {
                String strData = JsonConvert.SerializeObject(this);
                RelayCurrentDetection.CurrentInfo temp = JsonConvert.DeserializeObject<RelayCurrentDetection.CurrentInfo>(strData);
                return temp;
            }
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(property, new PropertyChangedEventArgs(propertyName + "_" + ChannelID.ToString()));
                }
            }
            
        }
        /// <summary>
        /// Infomation packs three flags: bit 0 for Loadshort, bit 1 for Exceedload and bit 2 for
        /// ExceedCurrent. Each property returns language entry 74 when its bit is clear and 75 when
        /// it is set, so Infomation 0x05 gives 75, 74 and 75.
        /// </summary>
        [Serializable]
        public class AlarmInfo
        {
            public byte ChannelID { get; set; }
            public byte Infomation { get; set; }
            public String Loadshort
            {
                get
                {
                    string str_temp = "";
                    int i_temp;
                    i_temp = (Infomation & 0x01);
                    if (i_temp == 0x00)
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[74].ToString();
                    }
                    else
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[75].ToString();
                    }

                    return str_temp;
                }
            }
            public String Exceedload
            {
                get
                {
                    string str_temp = "";
                    int i_temp;
                    i_temp = (Infomation & 0x02);
                    if (i_temp == 0x00)
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[74].ToString();
                    }
                    else
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[75].ToString();
                    }

                    return str_temp;
                }
            }
            public String ExceedCurrent
            {
                get
                {
                    string str_temp = "";
                    int i_temp;
                    i_temp = (Infomation & 0x04);
                    if (i_temp == 0x00)
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[74].ToString();
                    }
                    else
                    {
                        str_temp = CommonUserControl.ControlCommonCscont.myLanguageList[75].ToString();
                    }

                    return str_temp;
                }
            }
            public RelayCurrentDetection.AlarmInfo Clone()
            {
                String strData = JsonConvert.SerializeObject(this);
                RelayCurrentDetection.AlarmInfo temp = JsonConvert.DeserializeObject<RelayCurrentDetection.AlarmInfo>(strData);
                return temp;
            }
        }
        [Serializable]
        public class AlarmSetting
        {
            private Boolean _isAalarm=false;
            private byte _MaxCurrent = 0;
            private byte _MinCurrent = 0;
            // 报警类型 0:过载报警 1：过流报警
            public byte AlarmType { get; set; }
            public byte ChannelID { get; set; }
            public byte MaxCurrent 
            {
                get
                {
                    return _MaxCurrent;
                }
                set
                {
                    _MaxCurrent = value;
                    NotifyPropertyChanged(_MaxCurrent, "MaxCurrent");
                }
            }
            /// <summary>
            /// The getter formats tenths, so 15 gives "1.5". The setter parses with float.Parse,
            /// multiplies by 10 and converts with Convert.ToByte, which rounds and throws
            /// OverflowException outside 0–255. So "1.5" stores 15 and "25.6" throws; text that
            /// does not parse throws FormatException.
            /// </summary>
            public string strMaxCurrent
            {
                get
                {
                    return (MaxCurrent / 10).ToString() + "." + (MaxCurrent % 10).ToString();
                }
                set
                {
                    string strTemp = value;
                    float tempF = (float.Parse(strTemp) * 10);
                    MaxCurrent = Convert.ToByte(tempF);
                }
            }
            public byte MinCurrent
            {
                get
                {
                    return _MinCurrent;
                }
                set
                {
                    _MinCurrent = value;
                    NotifyPropertyChanged(_MinCurrent, "MinCurrent");
                }
            }
            /// <summary>
            /// Uses the same tenths conversion as strMaxCurrent, applied to MinCurrent.
            /// </summary>
            public string strMinCurrent
            {
                get
                {
                    return (MinCurrent / 10).ToString() + "." + (MinCurrent % 10).ToString();
                }
                set
                {
                    string strTemp = value;
                    float tempF = (float.Parse(strTemp) * 10);
                    MinCurrent = Convert.ToByte(tempF);
                }
            }
            public Boolean isAlarm 
            {
                get
                {
                    return _isAalarm;
                }
                set
                {
                    _isAalarm = value;
                    NotifyPropertyChanged(_isAalarm, "isAlarm");
                }
            }

            public RelayCurrentDetection.AlarmSetting Clone()
            {
                String strData = JsonConvert.SerializeObject(this);
                RelayCurrentDetection.AlarmSetting temp = JsonConvert.DeserializeObject<RelayCurrentDetection.AlarmSetting>(strData);
                return temp;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The name carries both alarm type and channel: MaxCurrent on type 1, channel 3 raises
            /// "MaxCurrent_1_3", with the new value as sender.
            /// </summary>
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(property, new PropertyChangedEventArgs(propertyName + "_" + AlarmType.ToString() + "_" + ChannelID.ToString()));
                }
            }
        }
        public ObservableCollection<CurrentInfo> CurrentInfoList = new ObservableCollection<CurrentInfo>();
        public ObservableCollection<AlarmSetting> AlarmSettingList = new ObservableCollection<AlarmSetting>();
        /// <summary>
        /// Hooks both lists so items added later are subscribed as they arrive.
        /// </summary>
        public RelayCurrentDetection()
        {
            this.CurrentInfoList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CurrentInfoList_CollectionChanged);

            this.AlarmSettingList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AlarmSettingList_CollectionChanged);
        }
        /// <summary>
        /// Only Add is handled and each new AlarmSetting is subscribed; removals and Clear raise
        /// nothing, and removed items keep their subscription.
        /// </summary>
        void AlarmSettingList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object tempItem in e.NewItems)
                {
                    if (tempItem != null)
                    {
                        if (tempItem is AlarmSetting)
                        {
                            ((AlarmSetting)tempItem).PropertyChanged += new PropertyChangedEventHandler(AlarmSettingList_PropertyChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised again as "AlarmSettingList". The sender passed on is the value the item sent, and
        /// the item's own type- and channel-tagged name is not carried up.
        /// </summary>
        void AlarmSettingList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanged(sender, "AlarmSettingList");
        }
        void CurrentInfoList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object tempItem in e.NewItems)
                {
                    if (tempItem != null)
                    {
                        if (tempItem is CurrentInfo)
                        {
                            ((CurrentInfo)tempItem).PropertyChanged += new PropertyChangedEventHandler(CurrentInfoList_PropertyChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A Duration change on channel 2 reaches outer listeners as "CurrentInfoList", with the
        /// new duration as sender.
        /// </summary>
        void CurrentInfoList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
                this.NotifyPropertyChanged(sender, "CurrentInfoList");
        }
        

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the name as given, with no suffix, and the given object as sender.
        /// </summary>
        protected virtual void NotifyPropertyChanged(object property, String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(property, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
