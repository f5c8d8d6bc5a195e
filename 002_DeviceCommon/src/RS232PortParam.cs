/*
 * Holds two port parameter bytes and a save flag for a serial port. Every assignment to either
 * byte raises PropertyChanged, even when the value is unchanged. The event field is marked
 * NonSerialized, so subscribers are not carried into a serialized copy.
 */
using System;
using System.ComponentModel;

namespace DeviceCommon
{
    /// <summary>
    /// RS232/RS485口参数：两个参数字节，读取时取自回复的第26、27字节，保存时按原顺序发送
    /// </summary>
    [Serializable]
    public class RS232PortParam : INotifyPropertyChanged
    {
        private byte _Param1;
        private byte _Param2;

        public byte Param1 { get { return _Param1; } set { _Param1 = value; NotifyPropertyChanged("Param1"); } }
        public byte Param2 { get { return _Param2; } set { _Param2 = value; NotifyPropertyChanged("Param2"); } }

        /// <summary>
        /// 是否需要保存口参数
        /// </summary>
        public bool isSavePortInfo { get; set; }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // The handler is tested for null because no listener may be attached, for example on
            // an object just restored by serialization.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
