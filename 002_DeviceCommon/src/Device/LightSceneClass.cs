/*
 * Scene settings for a lighting function: a zone, a general and a DALI run time, save flags, and
 * per-channel lists of brightness bytes and colour-temperature ints, where the list index stands
 * for the channel. Both constructors hook the two lists, so replacing an element raises a property
 * change named after the whole list. Other list changes raise nothing. Clone copies the object
 * through Json.NET.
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
    /// 灯场景类
    /// </summary>
    [Serializable]
    public class LightSceneClass : FunctionBasic
    {
        #region 构造函数
        public LightSceneClass() { SetEvent(); }
        public LightSceneClass(Guid devive)
            : base(devive)
        {
            SetEvent();
        }
        /// <summary>
        /// The handlers attach to the list instances created by the field initializers. A list
        /// assigned to the field later has no handler.
        /// </summary>
        private void SetEvent()
        {
            SceneBrightnessList.CollectionChanged += new NotifyCollectionChangedEventHandler(ScenBrightnessList_CollectionChanged);
            SceneColorTemperatureList.CollectionChanged += new NotifyCollectionChangedEventHandler(SceneColorTemperatureList_CollectionChanged);
        }
        void SceneColorTemperatureList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Replace is forwarded: writing SceneColorTemperatureList[1] = 4000 notifies,
            // while Add, Remove, Move or Clear do not.
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(SceneColorTemperatureList, "SceneColorTemperatureList");
            }
        }
        
        void ScenBrightnessList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same rule for brightness: SceneBrightnessList[0] = 80 notifies as
            // "SceneBrightnessList", but appending a channel's value does not.
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(SceneBrightnessList, "SceneBrightnessList");
            }
        }
        #endregion

        
        

        #region 属性复制
        public byte ZoneID { get; set; }
        private int _SceneRunTime = 0;
        /// <summary>
        /// 单通道场景的运动时间，（分+秒）
        /// </summary>
        public int SceneRunTime
        {
            get { return _SceneRunTime; }
            set
            {
                _SceneRunTime = value;
                NotifyPropertyChanged(_SceneRunTime, "SceneRunTime");
            }
        }

        private byte _DALIRunTime = 0;
        /// <summary>
        /// DALI的场景运动时间，字值，0=0s，1=1s
        /// </summary>
        public byte DALIRunTime
        {
            get { return _DALIRunTime; }
            set
            {
                _DALIRunTime = value;
                NotifyPropertyChanged(_DALIRunTime, "DALIRunTime");
            }
        }
       
        private bool _isSaveSceneRunningTime = false;
        /// <summary>
        /// 是否保存灯场景的运动时间
        /// </summary>
        public bool isSaveSceneRunningTime
        {
            get { return _isSaveSceneRunningTime; }
            set
            {
                _isSaveSceneRunningTime = value;
                // The three save flags notify with an empty name rather than their own, unlike
                // SceneRunTime and DALIRunTime.
                NotifyPropertyChanged(_isSaveSceneRunningTime, "");
            }
        }
        private bool _isSaveSceneLightBrightness = false;
        /// <summary>
        /// 是否保存灯场景亮度
        /// </summary>
        public bool isSaveSceneLightBrightness
        {
            get { return _isSaveSceneLightBrightness; }
            set
            {
                _isSaveSceneLightBrightness = value;
                NotifyPropertyChanged(_isSaveSceneLightBrightness, "");
            }
        }
        private bool _isSaveSceneColorTemperature = false;
        /// <summary>
        /// 是否保存灯场景色温
        /// </summary>
        public bool isSaveSceneColorTemperature
        {
            get { return _isSaveSceneColorTemperature; }
            set
            {
                _isSaveSceneColorTemperature = value;
                NotifyPropertyChanged(_isSaveSceneColorTemperature, "");
            }
        }
        /// <summary>
        /// 每种负载类型对应的亮度
        /// 除了DALI负载，其他的负载采用的是亮度byte，DALI的采用的是色温int、亮度byte；
        /// 多通道的亮度，所以使用列表保存，序号对应了通道信息
        /// </summary>
        public ObservableCollection<byte> SceneBrightnessList = new ObservableCollection<byte>();
        /// <summary>
        /// Parallel to SceneBrightnessList, holding one int per channel.
        /// </summary>
        public ObservableCollection<int> SceneColorTemperatureList = new ObservableCollection<int>();

        #endregion

        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightSceneClass Clone()
        {
            // Json.NET round trip. The new object's parameterless constructor hooks its own lists,
            // so change forwarding exists on the copy, while subscribers of this object are not
            // copied.
            string strTemp = JsonConvert.SerializeObject(this);
            LightSceneClass tempClass = JsonConvert.DeserializeObject<LightSceneClass>(strTemp);
            return tempClass;
        }
        #endregion
    }
}
