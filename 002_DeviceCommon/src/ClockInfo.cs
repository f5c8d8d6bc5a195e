using System;
using System.ComponentModel;

namespace DeviceCommon
{
    /// <summary>
    /// 按键的时钟显示设置，属性改变时通知所属按键（ButtonBasic.myClockInfo）
    /// </summary>
    [Serializable]
    public class ClockInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's backing field is NonSerialized, so subscribers are never serialized along
        /// with these settings.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
