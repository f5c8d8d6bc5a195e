/*
 * Holds one daylight-saving rule as ten bytes: an enable flag, month, day, time and weekday for
 * the start and the same five for the end. Each of these setters stores the value and then raises
 * PropertyChanged with the property's name, so anything bound to the object sees the change.
 * isSaveInfo is a plain flag and raises no event. The class is serializable, but the event's
 * subscribers are kept out of the serialized data.
 */
using System;
using System.ComponentModel;

namespace DeviceCommon
{
    /// <summary>
    /// 夏令时：开始和结束的使能、月、日、时间、星期
    /// </summary>
    [Serializable]
    public class Summers : INotifyPropertyChanged
    {
        private byte _StartEnable;
        private byte _StartMonth;
        private byte _StartDay;
        private byte _StartTime;
        private byte _StartWeek;
        private byte _EndEnable;
        private byte _EndMonth;
        private byte _EndDay;
        private byte _EndTime;
        private byte _EndWeek;

        public byte StartEnable { get { return _StartEnable; } set { _StartEnable = value; NotifyPropertyChanged("StartEnable"); } }
        public byte StartMonth { get { return _StartMonth; } set { _StartMonth = value; NotifyPropertyChanged("StartMonth"); } }
        public byte StartDay { get { return _StartDay; } set { _StartDay = value; NotifyPropertyChanged("StartDay"); } }
        public byte StartTime { get { return _StartTime; } set { _StartTime = value; NotifyPropertyChanged("StartTime"); } }
        public byte StartWeek { get { return _StartWeek; } set { _StartWeek = value; NotifyPropertyChanged("StartWeek"); } }
        public byte EndEnable { get { return _EndEnable; } set { _EndEnable = value; NotifyPropertyChanged("EndEnable"); } }
        public byte EndMonth { get { return _EndMonth; } set { _EndMonth = value; NotifyPropertyChanged("EndMonth"); } }
        public byte EndDay { get { return _EndDay; } set { _EndDay = value; NotifyPropertyChanged("EndDay"); } }
        public byte EndTime { get { return _EndTime; } set { _EndTime = value; NotifyPropertyChanged("EndTime"); } }
        public byte EndWeek { get { return _EndWeek; } set { _EndWeek = value; NotifyPropertyChanged("EndWeek"); } }

        /// <summary>
        /// 是否需要保存夏令时设置
        /// </summary>
        public bool isSaveInfo { get; set; }

        /// <summary>
        /// The attribute applies to the delegate field behind the event, so serializing the object
        /// does not try to serialize its subscribers. A deserialized copy starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every property setter calls this method after storing its value, passing its own name as
        /// the changed property.
        /// </summary>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // The check skips raising the event when nothing has subscribed, so setters work on an
            // unbound instance.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
