/*
 * Holds the device clock as bytes: year as an offset from 2000, month, day, hour, minute, second
 * and weekday, plus a time broadcast interval and a clock type. Each of these setters stores the
 * value and then raises PropertyChanged with the property's name. The two save flags are plain
 * booleans, raise no event and mark which group of values is to be written. Month and Day start at
 * 1, so a new instance reads as January 1 of year 2000 at 00:00:00.
 */
using System;
using System.ComponentModel;

namespace DeviceCommon
{
    /// <summary>
    /// 设备系统时间：年（减2000）、月、日、时、分、秒、星期，以及时间广播间隔和时钟类型
    /// </summary>
    [Serializable]
    public class SystemTime : INotifyPropertyChanged
    {
        private byte _Year;
        /// <summary>
        /// Month and Day default to 1 rather than 0 because 0 is not a valid month or day, while
        /// the time fields can start at 0.
        /// </summary>
        private byte _Month = 1;
        private byte _Day = 1;
        private byte _Hour;
        private byte _Minute;
        private byte _Second;
        private byte _Week;
        private byte _bytBroadCastTime;
        private byte _bytClockType;

        /// <summary>
        /// 年份减去2000
        /// </summary>
        public byte Year { get { return _Year; } set { _Year = value; NotifyPropertyChanged("Year"); } }
        public byte Month { get { return _Month; } set { _Month = value; NotifyPropertyChanged("Month"); } }
        public byte Day { get { return _Day; } set { _Day = value; NotifyPropertyChanged("Day"); } }
        public byte Hour { get { return _Hour; } set { _Hour = value; NotifyPropertyChanged("Hour"); } }
        public byte Minute { get { return _Minute; } set { _Minute = value; NotifyPropertyChanged("Minute"); } }
        public byte Second { get { return _Second; } set { _Second = value; NotifyPropertyChanged("Second"); } }
        public byte Week { get { return _Week; } set { _Week = value; NotifyPropertyChanged("Week"); } }

        /// <summary>
        /// 时间广播间隔
        /// </summary>
        public byte bytBroadCastTime { get { return _bytBroadCastTime; } set { _bytBroadCastTime = value; NotifyPropertyChanged("bytBroadCastTime"); } }

        /// <summary>
        /// 时钟类型（主时钟/从时钟）
        /// </summary>
        public byte bytClockType { get { return _bytClockType; } set { _bytClockType = value; NotifyPropertyChanged("bytClockType"); } }

        /// <summary>
        /// 是否需要保存系统时间
        /// </summary>
        public bool isSaveSystemTme { get; set; }

        /// <summary>
        /// 是否需要保存广播时间和时钟类型
        /// </summary>
        public bool isSaveBroadcastTme { get; set; }

        /// <summary>
        /// Subscribers are kept out of serialization, so a deserialized copy starts with no
        /// handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached.
        /// </summary>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
