/*
 * Sequence settings for a lighting function: a zone, mode, step delay, run count, number of valid
 * steps, an exit flag, save flags and an observable list of steps. Each step is a nested
 * SequenStepSetting with a scene ID, a run time in milliseconds and its own PropertyChanged event.
 * When a step is added to the list, the sequence subscribes to it and re-raises its changes with
 * "mySequenStepSetting_" in front of the name. A listener on the sequence therefore hears edits
 * inside any step that arrived by Add. The four main settings share the notification name
 * "SequenConfig", and Clone copies the object through Json.NET.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DeviceCommon
{
    /// <summary>
    /// 灯序列类
    /// </summary>
    [Serializable]
    public class LightSequenceClass : FunctionBasic
    {
        #region 构造函数
        public LightSequenceClass() { SetEnvet(); }
        public LightSequenceClass(Guid guid)
            : base(guid)
        {
            SetEnvet();
        }
        private void SetEnvet()
        {
            // Hooked once, on the list created by the field initializer; a list assigned later is
            // not watched.
            mySequenStepSetting.CollectionChanged += new NotifyCollectionChangedEventHandler(mySequenStepSetting_CollectionChanged);
        }

        void mySequenStepSetting_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions subscribe steps. A step placed with Replace, or an entry that is
            // null or not a SequenStepSetting, is not hooked.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var temp in e.NewItems)
                {
                    if (temp != null && temp is SequenStepSetting)
                    {
                        (temp as SequenStepSetting).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(mySequenStepSetting_PropertyChanged);
                    }
                }
            }
        }

        void mySequenStepSetting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards under a prefixed name. A step raising "StepSetting" reaches this object's
            // listeners as "mySequenStepSetting_StepSetting", and the step's empty-name save
            // notice arrives as "mySequenStepSetting_".
            NotifyPropertyChanged(sender, "mySequenStepSetting_" + e.PropertyName);
        }
        #endregion


        #region 属性赋值
        public byte ZoneID { get; set; }
        /// <summary>
        /// JsonIgnore on the private field does not hide the public SequenMode property, which
        /// Json.NET still writes and reads.
        /// </summary>
        [JsonIgnore]
        private byte _SequenMode=0;
        /// <summary>
        /// 运行模式
        /// </summary>
        public byte SequenMode
        {
            get { return _SequenMode; }
            set
            {
                _SequenMode = value;
                // SequenMode, StepDeley, RunTimes and TotalStepCount all notify as "SequenConfig",
                // so listeners receive them as one group.
                NotifyPropertyChanged(_SequenMode, "SequenConfig");
            }
        }
        private byte _StepDeley = 0;
        /// <summary>
        /// 切换场景间隔
        /// </summary>
        public byte StepDeley
        {
            get { return _StepDeley; }
            set
            {
                _StepDeley = value;
                NotifyPropertyChanged(_StepDeley, "SequenConfig");
            }
        }
        private byte _RunTimes = 0;
        /// <summary>
        /// 运行次数0~255
        /// </summary>
        public byte RunTimes
        {
            get { return _RunTimes; }
            set
            {
                _RunTimes = value;
                NotifyPropertyChanged(_RunTimes, "SequenConfig");
            }
        }
        private byte _TotalStepCount=0;
        /// <summary>
        /// 有效场景数量
        /// </summary>
        public byte TotalStepCount
        {
            get { return _TotalStepCount; }
            set
            {
                _TotalStepCount = value;
                NotifyPropertyChanged(_TotalStepCount, "SequenConfig");
            }
        }
        /// <summary>
        /// 序列步骤
        /// </summary>
        public ObservableCollection<SequenStepSetting> mySequenStepSetting = new ObservableCollection<SequenStepSetting>();
        /// <summary>
        /// 步骤信息
        /// </summary>
        [Serializable]
        public class SequenStepSetting
        {
            #region 属性赋值
            public SequenStepSetting()
            {
            }
            public byte SequenStepID { get; set; }
            private int _StepSenceID=0;
            /// <summary>
            /// 序列步骤每个步骤对应场景的ID
            /// 6个步骤*（1字节对应的SenceID+2字节的持续时间）
            /// </summary>
            public int StepSenceID
            {
                get { return _StepSenceID; }
                set
                {
                    _StepSenceID = value;
                    // Scene ID and run time both notify as "StepSetting", so the name does not say
                    // which one changed.
                    NotifyPropertyChanged(StepSenceID, "StepSetting");
                }
            }
            private int _intRunTime;
            /// <summary>
            /// 当前步骤的运行时间
            /// </summary>
            public int intRunTime
            {
                get { return _intRunTime; }
                set
                {
                    _intRunTime = value;
                    NotifyPropertyChanged(intRunTime, "StepSetting");
                }
            }
            [JsonProperty]
            private bool _isSaveSequenStepSetting = false;
            /// <summary>
            /// 是否保存灯序列步骤
            /// </summary>
            public bool isSaveSequenStepSetting
            {
                get { return _isSaveSequenStepSetting; }
                set
                {
                    _isSaveSequenStepSetting= value;
                    NotifyPropertyChanged(_isSaveSequenStepSetting, "");
                }
            }
            #endregion

            #region 功能类复制
            /// <summary>
            /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
            /// </summary>
            /// <returns></returns>
            public SequenStepSetting Clone()
            {
                // Json.NET round trip of one step. Handlers on this step, including the sequence's
                // forwarding one, are not copied.
                string strTemp = JsonConvert.SerializeObject(this);
                SequenStepSetting tempClass = JsonConvert.DeserializeObject<SequenStepSetting>(strTemp);
                return tempClass;
            }
            #endregion

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The value argument is not used; only the name reaches listeners, and nothing is
            /// raised when no handler is attached.
            /// </summary>
            protected virtual void NotifyPropertyChanged(object porperty, string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            public string strRunTime
            {
                get
                {
                    // Run time is formatted as milliseconds through
                    // CommonFunction.GetStringFrmTimeMs.
                    return CommonFunction.GetStringFrmTimeMs(intRunTime);
                }
            }
        }

       
        [JsonProperty]
        private bool _isSaveSequenConfig = false;
        /// <summary>
        /// 是否保存灯序列的主要参数
        /// </summary>
        public bool isSaveSequenConfig
        {
            get { return _isSaveSequenConfig; }
            set
            {
                _isSaveSequenConfig = value;
                NotifyPropertyChanged(_isSaveSequenConfig, "");
            }
        }
        [JsonProperty]
        private bool _isSaveSequenStepInfo = false;
        /// <summary>
        /// 是否保存灯序列的步骤信息
        /// </summary>
        public bool isSaveSequenStepInfo
        {
            get { return _isSaveSequenStepInfo; }
            set
            {
                _isSaveSequenStepInfo = value;
                NotifyPropertyChanged(_isSaveSequenStepInfo, "");
            }
        }
        private byte _ExitSequenceValid;
        /// <summary>
        /// 手机客户端上面没有序列的开关，只能通过退出序列场景来实现开关序列，
        /// 所以场景必须要能关闭序列功能，APP中默认强制为有效
        /// 09.24：APP会对该字段进行取0，=1不执行序列的开关自启动，=0 执行序列开关自启动
        /// </summary>
        public byte ExitSequenceValid
        {
            get { return _ExitSequenceValid; }
            set
            {
                _ExitSequenceValid = value;
                NotifyPropertyChanged(_TotalStepCount, "ExitSequenceValid");
            }
        }
        #endregion
        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightSequenceClass Clone()
        {
            // Json.NET round trip of the whole sequence. The copy's constructor hooks its own step
            // list, and subscribers of this object are not copied.
            string strTemp = JsonConvert.SerializeObject(this);
            LightSequenceClass tempClass = JsonConvert.DeserializeObject<LightSequenceClass>(strTemp);
            return tempClass;
        }
        #endregion
    }
}
