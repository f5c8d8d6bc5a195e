using System;

namespace DeviceCommon
{
    /// <summary>
    /// 窗帘模块的一路窗帘：正转（开）和反转（关）各占一个继电器通道，
    /// 各自的走时、开延时、关延时、点动时间（单位与设备一致，高字节在前），反转通道有自己的名称
    /// </summary>
    [Serializable]
    public class CurtainChannel : CurtainChannelBasic
    {
        /// <summary>
        /// All eight timing values start at 0, and each has an isSave flag of the same name below.
        /// The change notification passes the new value along with the property name.
        /// </summary>
        private int _ForwardRunTime;
        private int _BackwardRunTime;
        private int _ForwardOnDelay;
        private int _ForwardOFFDelay;
        private int _BackwardONDelay;
        private int _BackwardOFFDelay;
        private int _ONMomentaryTime;
        private int _OFFMomentaryTime;
        /// <summary>
        /// Starts empty rather than null, so it can be read before it is set.
        /// </summary>
        private string _BackwardName = "";

        public CurtainChannel()
        {
        }

        /// <summary>
        /// Only this constructor sets Type to CurtainModule; the parameterless one leaves the base
        /// default.
        /// </summary>
        public CurtainChannel(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.CurtainModule;
        }

        /// <summary>
        /// 正转（开）走时
        /// </summary>
        public int ForwardRunTime
        {
            get { return _ForwardRunTime; }
            set { _ForwardRunTime = value; NotifyPropertyChanged(_ForwardRunTime, "ForwardRunTime"); }
        }

        /// <summary>
        /// 反转（关）走时
        /// </summary>
        public int BackwardRunTime
        {
            get { return _BackwardRunTime; }
            set { _BackwardRunTime = value; NotifyPropertyChanged(_BackwardRunTime, "BackwardRunTime"); }
        }

        /// <summary>
        /// 正转通道开延时
        /// </summary>
        public int ForwardOnDelay
        {
            get { return _ForwardOnDelay; }
            set { _ForwardOnDelay = value; NotifyPropertyChanged(_ForwardOnDelay, "ForwardOnDelay"); }
        }

        /// <summary>
        /// 正转通道关延时
        /// </summary>
        public int ForwardOFFDelay
        {
            get { return _ForwardOFFDelay; }
            set { _ForwardOFFDelay = value; NotifyPropertyChanged(_ForwardOFFDelay, "ForwardOFFDelay"); }
        }

        /// <summary>
        /// 反转通道开延时
        /// </summary>
        public int BackwardONDelay
        {
            get { return _BackwardONDelay; }
            set { _BackwardONDelay = value; NotifyPropertyChanged(_BackwardONDelay, "BackwardONDelay"); }
        }

        /// <summary>
        /// 反转通道关延时
        /// </summary>
        public int BackwardOFFDelay
        {
            get { return _BackwardOFFDelay; }
            set { _BackwardOFFDelay = value; NotifyPropertyChanged(_BackwardOFFDelay, "BackwardOFFDelay"); }
        }

        /// <summary>
        /// 正转点动时间
        /// </summary>
        public int ONMomentaryTime
        {
            get { return _ONMomentaryTime; }
            set { _ONMomentaryTime = value; NotifyPropertyChanged(_ONMomentaryTime, "ONMomentaryTime"); }
        }

        /// <summary>
        /// 反转点动时间
        /// </summary>
        public int OFFMomentaryTime
        {
            get { return _OFFMomentaryTime; }
            set { _OFFMomentaryTime = value; NotifyPropertyChanged(_OFFMomentaryTime, "OFFMomentaryTime"); }
        }

        /// <summary>
        /// 反转通道名称
        /// </summary>
        public string BackwardName
        {
            get { return _BackwardName; }
            set { _BackwardName = value; NotifyPropertyChanged(_BackwardName, "BackwardName"); }
        }

        /// <summary>
        /// Each flag is a plain auto-property and raises no change notification, unlike the value
        /// it pairs with.
        /// </summary>
        public bool isSaveForwardRunTime { get; set; }
        public bool isSaveBackwardRunTime { get; set; }
        public bool isSaveForwardOnDelay { get; set; }
        public bool isSaveForwardOFFDelay { get; set; }
        public bool isSaveBackwardONDelay { get; set; }
        public bool isSaveBackwardOFFDelay { get; set; }
        public bool isSaveONMomentaryTime { get; set; }
        public bool isSaveOFFMomentaryTime { get; set; }
        public bool isSaveBackwardName { get; set; }
    }
}
