/*
 * Switch channel model built on LightBasic. It adds load-duration settings, load short and
 * overload text with alarm flags, a current reading in tenths of an amp, and two over-current
 * delays. Related settings share one notification name, so a listener watching "Exceedload" or
 * "ExceedCurrent" hears every member of that group. Delay bytes are shown through
 * CommonFunction.GetStringFromTime, and Clone copies the object via Json.NET.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 开关灯类
    /// </summary>
    [Serializable]
    public class LightRelay : LightBasic
    {
        #region 构造函数
        /// <summary>
        /// Unlike the dimmer and DALI classes, both constructors here set Type. An object built by
        /// Json.NET therefore starts as LightSwitch before any JSON value is applied.
        /// </summary>
        public LightRelay()
        {
            Type = CommonEnum.FunctionList.LightSwitch;
        }
        public LightRelay(Guid temp)
            : base(temp)
        {
            this.Type = CommonEnum.FunctionList.LightSwitch;
        }
        #endregion

       [JsonProperty]
        string _LightRelayJsonMask = "LightRelay";
        public string LightRelayJsonMask
        {
            get { return _LightRelayJsonMask; }
        }
        private int _CurrentLoadDuration = 0;
        /// <summary>
        /// 设置负载电流值的时间
        /// </summary>
        public int CurrentLoadDuration
        {
            get { return _CurrentLoadDuration; }
            set
            {
                _CurrentLoadDuration = value;
                NotifyPropertyChanged(_CurrentLoadDuration, "CurrentLoadDuration");
            }
        }
        /// <summary>
        /// 是否保存负载时间
        /// </summary>
        /// <returns></returns>
        public bool isSaveCurrentLoadDuration { get; set; }
        /// <summary>
        /// 负载短路0%~255%
        /// </summary>
        public string Loadshort { get; set; }
        /// <summary>
        /// 负载短路报警标志位
        /// </summary>
        private bool _LoadshortAlarm = false;
        public bool LoadshortAlarm
        {
            get { return _LoadshortAlarm; }
            set
            {
                _LoadshortAlarm = value;
                // Notifies as "Loadshort", the name of the related text property, not as
                // LoadshortAlarm.
                NotifyPropertyChanged(_LoadshortAlarm, "Loadshort");
            }
        }
        /// <summary>
        /// 负载过载0%~255%
        /// </summary>
        public string Exceedload { get; set; }
        /// <summary>
        /// 负载过载报警标志位
        /// </summary>
        private bool _ExceedloadAlarm = false;
        public bool ExceedloadAlarm
        {
            get { return _ExceedloadAlarm; }
            set
            {
                _ExceedloadAlarm = value;
                NotifyPropertyChanged(_ExceedloadAlarm, "Exceedload");
            }
        }
        /// <summary>
        /// 负载过载的延时
        /// </summary>
        private byte _ExceedloadLimit = 0;
        public byte ExceedloadLimit
        {
            get { return _ExceedloadLimit; }
            set
            {
                _ExceedloadLimit = value;
                // Shares the "Exceedload" name with ExceedloadAlarm, so the name alone does not
                // say which of the two changed.
                NotifyPropertyChanged(_ExceedloadLimit, "Exceedload");
            }
        }
        public string strExceedloadLimit
        {
            get
            {
                return CommonFunction.GetStringFromTime(_ExceedloadLimit);
            }
        }

        /// <summary>
        /// 功率报警
        /// </summary>
        public string ExceedCurrent { get; set; }
        /// <summary>
        /// 当前电流，单位0.1A
        /// </summary>
        public byte Current { get; set; }
        public string strCurrent
        {
            get
            {
                // Splits tenths of an amp with integer division and remainder: 37 gives "3.7A", 5
                // gives "0.5A" and 255 gives "25.5A".
                return (Current / 10).ToString() + "." + (Current % 10).ToString() + "A";
            }
        }
        /// <summary>
        /// 负电电流过流报警
        /// </summary>
        private bool _ExceedCurrentAlarm = false;
        public bool ExceedCurrentAlarm
        {
            get { return _ExceedCurrentAlarm; }
            set
            {
                _ExceedCurrentAlarm = value;
                NotifyPropertyChanged(_ExceedCurrentAlarm, "ExceedCurrent");
            }
        }
        /// <summary>
        /// 负载过载的延时时间
        /// </summary>
        private byte _ExceedCurrentLimit1;
        public byte ExceedCurrentLimit1
        {
            get { return _ExceedCurrentLimit1; }
            set
            {
                _ExceedCurrentLimit1 = value;
                // ExceedCurrentAlarm, ExceedCurrentLimit1 and ExceedCurrentLimit2 all notify as
                // "ExceedCurrent".
                NotifyPropertyChanged(_ExceedCurrentLimit1, "ExceedCurrent");
            }
        }
        public string strExceedCurrentLimit1
        {
            get
            {
                return CommonFunction.GetStringFromTime(_ExceedCurrentLimit1);
            }
        }
        /// <summary>
        /// 负载过载的时候关闭的延时
        /// </summary>
        private byte _ExceedCurrentLimit2;
        public byte ExceedCurrentLimit2
        {
            get { return _ExceedCurrentLimit2; }
            set
            {
                _ExceedCurrentLimit2 = value;
                NotifyPropertyChanged(_ExceedCurrentLimit2, "ExceedCurrent");
            }
        }
        public string strExceedCurrentLimit2
        {
            get
            {
                return CommonFunction.GetStringFromTime(_ExceedCurrentLimit2);
            }
        }
        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightRelay Clone()
        {
            // Json.NET round trip into a new LightRelay. The str properties are output-only and
            // are recomputed from the copied bytes.
            string strTemp = JsonConvert.SerializeObject(this);
            LightRelay tempClass = JsonConvert.DeserializeObject<LightRelay>(strTemp);
            return tempClass;
        }
        #endregion
    }
}
