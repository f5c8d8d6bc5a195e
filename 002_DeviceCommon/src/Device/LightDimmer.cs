/*
 * Dimmer channel model built on LightBasic. It adds dimming curve and mode, 0-10V/1-10V output
 * type, current readings, over-current, short-circuit and open-circuit alarm settings with their
 * enable bytes, and the brightness output after a trigger. Display strings turn the curve and
 * output-type bytes into labels. The curve label takes its wording from the shared language list
 * and names custom curves only for device types in
 * DimmerDeviceType.DimmerWithCustomCurveDeviceType. Clone copies the object through Json.NET.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 调光灯类
    /// </summary>
    [Serializable]
    public class LightDimmer : LightBasic
    {
        #region 构造函数
        public LightDimmer() { }
        /// <summary>
        /// Sets Type and DeviceTextID 3. The parameterless constructor sets neither, leaving them
        /// to base defaults or to the JSON being read.
        /// </summary>
        public LightDimmer( Guid temp): base(temp) 
        {
            Type = CommonEnum.FunctionList.LightDimming;
            this.DeviceTextID = 3;
        }
        #endregion

        /// <summary>
        /// Getter-only, so Json.NET writes it but cannot set it. Its value always comes from the
        /// private field below.
        /// </summary>
        [JsonProperty]
        public string LightDimmerJsonMask
        {
            get { return _LightDimmerJsonMask; }
        }
        /// <summary>
        /// The fixed text "LightDimmer" is written into every JSON copy, and subclasses such as
        /// LightDALI inherit it unchanged.
        /// </summary>
        [JsonProperty]
        string _LightDimmerJsonMask = "LightDimmer";

        /// <summary>
        /// 亮度从0->1->100时，保存最后一次亮度
        /// </summary>
        public byte LastOpenBrightness = 100;

        private byte _DimmingProfile;
        /// <summary>
        /// 调光曲线
        /// </summary>/
        public byte DimmingProfile
        {
            get { return _DimmingProfile; }
            set
            {
                _DimmingProfile = value;
                // DimmingProfile and DimmingMode both notify as "DimmingModeAndCurve", so a
                // listener sees the same event name for either change.
                NotifyPropertyChanged(_DimmingProfile, "DimmingModeAndCurve");
            }
        }
        [JsonIgnore]
        public string strDimmingProfile
        {
            get
            {
                // The default label is entry 197 of the language list plus " 1.0". It is kept for
                // profile 0 and for any value the checks below do not match.
                string strtemp=CommonUserControl.ControlCommonCscont.myLanguageList[197].CurrentDisplay+" 1.0";
                // Profiles 1 to 3 map to 1.5, 2.0 and 3.0; for example, 2 gives the entry-197 text
                // followed by " 2.0".
                if (_DimmingProfile <= 3)
                {
                    if (DimmingProfile == 1)
                    {
                        strtemp = CommonUserControl.ControlCommonCscont.myLanguageList[197].CurrentDisplay + " 1.5";
                    }
                    else if (DimmingProfile == 2)
                    {
                        strtemp = CommonUserControl.ControlCommonCscont.myLanguageList[197].CurrentDisplay + " 2.0";
                    }
                    else if (DimmingProfile == 3)
                    {
                        strtemp = CommonUserControl.ControlCommonCscont.myLanguageList[197].CurrentDisplay + " 3.0";
                    }
                }
                else
                {
                    // Profiles above 3 get a name only for device types in the custom-curve list:
                    // 4 gives entry 196 plus "-1", and 5 gives entry 196 plus "-2". A profile of 6
                    // or more, or a type outside the list, falls back to the " 1.0" label.
                    if (DimmerDeviceType.DimmerWithCustomCurveDeviceType.Contains(this.DeviceType))
                    {
                        if (DimmingProfile <= 5)
                        {
                            if (DimmingProfile == 4)
                            {
                                strtemp = CommonUserControl.ControlCommonCscont.myLanguageList[196].CurrentDisplay+"-1";
                            }
                            else if (DimmingProfile == 5)
                            {
                                strtemp = CommonUserControl.ControlCommonCscont.myLanguageList[196].CurrentDisplay + "-2";
                            }
                        }
                    }
                }
                return strtemp;
            }
        }

        private byte _DimmingMode;
        /// <summary>
        /// 调光模式
        /// </summary>
        public byte DimmingMode
        {
            get { return _DimmingMode; }
            set
            {
                _DimmingMode = value;
                NotifyPropertyChanged(_DimmingMode, "DimmingModeAndCurve");
            }
        }

        private byte _OutPutTypeFor0To10V;
        /// <summary>
        /// 0-10V/1-10V输出类型
        /// </summary>
        /// <returns></returns>
        public byte OutPutTypeFor0To10V
        {
            get { return _OutPutTypeFor0To10V; }
            set
            {
                _OutPutTypeFor0To10V = value;
                NotifyPropertyChanged(_OutPutTypeFor0To10V, "OutPutTypeFor0To10V");
            }
        }
        /// <summary>
        /// 是否保存0-10V输出类型及调光曲线
        /// </summary>
        /// <returns></returns>
        public bool isSave0To10VOutputTypeAndCurve { get; set; }
        /// <summary>
        /// JsonIgnore keeps this derived text out of JSON copies.
        /// </summary>
        [JsonIgnore]
        public string strOutPutTypeFor0To10V
        {
            get
            {
                string strtemp = "0-10V";
                // Only 1 gives "1-10V"; 0 and every other value show "0-10V".
                if (_OutPutTypeFor0To10V == 1)
                    strtemp = "1-10V";
                return strtemp;
            }
        }
        /// <summary>
        /// 当前电流ma
        /// </summary>
        public int Current { get; set; }
        private int _Overcurrent;
        /// <summary>
        /// 过流保护电流，ma
        /// </summary>/
        public int Overcurrent
        {
            get { return _Overcurrent; }
            set
            {
                _Overcurrent = value;
                NotifyPropertyChanged(_Overcurrent, "Overcurrent");
            }
        }
        /// <summary>
        /// %设置过流保护百分比95~150%，调光时会取小
        /// </summary>
        private byte _OvercurrentProtactAlarm;
        /// <summary>
        /// 过流保护范围设置
        /// </summary>/
        public byte OvercurrentProtactAlarm
        {
            get { return _OvercurrentProtactAlarm; }
            set
            {
                _OvercurrentProtactAlarm = value;
                NotifyPropertyChanged(_OvercurrentProtactAlarm, "OvercurrentProtactAlarm");
            }
        }
        /// <summary>
        /// 是否启用过流保护
        /// </summary>/
        public byte OvercurrentProtectEnable { get; set; }
        /// <summary>
        /// 过流保护报警
        /// </summary>/
        public bool isOvercurrentProtect
        {
            // Only an enable byte of exactly 1 counts; 2 or 255 give false. The other is* alarm
            // properties below follow the same rule.
            get { return OvercurrentProtectEnable == 1; }
        }
        /// <summary>
        /// 保护后电流范围，75~90%
        /// </summary>
        private byte _OvercurrentAlram;
        /// <summary>
        /// 过流报警设置  
        /// </summary>/
        public byte OvercurrentAlram
        {
            get { return _OvercurrentAlram; }
            set
            {
                _OvercurrentAlram = value;
                NotifyPropertyChanged(_OvercurrentAlram, "OvercurrentAlram");
            }
        }
        /// <summary>
        /// 是否启用过流报警
        /// </summary>/
        public byte OverCurrentEnable { get; set; }
        /// <summary>
        /// 过流报警 
        /// </summary>/
        public bool isOverCurrent
        {
            get { return OverCurrentEnable == 1; }
        }
        private byte _ShortCircuitAlarm;
        /// <summary>
        /// 短路报警设置
        /// </summary>/
        public byte ShortCircuitAlarm
        {
            get { return _ShortCircuitAlarm; }
            set
            {
                _ShortCircuitAlarm = value;
                NotifyPropertyChanged(_ShortCircuitAlarm, "ShortCircuitAlarm");
            }
        }
        /// <summary>
        /// 是否启用短路报警
        /// </summary>
        public byte ShortCircuitEnable { get; set; }
        /// <summary>
        /// 短路报警
        /// </summary>/
        public bool isShortCircuit
        {
            get { return ShortCircuitEnable == 1; }
        }
        private byte _OpencircuitaAlarm;
        /// <summary>
        /// 断路报警设置  
        /// </summary>

        public byte OpencircuitaAlarm
        {
            get { return _OpencircuitaAlarm; }
            set
            {
                _OpencircuitaAlarm = value;
                NotifyPropertyChanged(_OpencircuitaAlarm, "OpencircuitaAlarm");
            }
        }
        /// <summary>
        /// 是否启用断路报警开启
        /// </summary>
        public byte OpenCircuitaEnable { get; set; }
        /// <summary>
        /// 断路报警是否启用
        /// </summary>
        public bool isOpenCircuitaEnable
        {
            get { return OpenCircuitaEnable == 1; }
        }
        private byte _FireIntensity;
        /// <summary>
        /// 被触发后输出亮度0-->100
        /// </summary>
        public byte FireIntensity
        {
            get { return _FireIntensity; }
            set
            {
                _FireIntensity = value;
                NotifyPropertyChanged(_FireIntensity, "FireIntensity");
            }
        }
        /// <summary>
        /// Decimal text of FireIntensity; for example, 75 gives "75".
        /// </summary>
        public string strFireIntensity
        {
            get
            {
                return FireIntensity.ToString();
            }
        }
        /// <summary>
        /// 拆开关延时时间高位ms
        /// </summary>
        public byte DelayTimeHeight;

        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightDimmer Clone()
        {
            // Round-trips through Json.NET into a new LightDimmer, carrying the public properties
            // and the JsonProperty-marked private mask field.
            string strTemp = JsonConvert.SerializeObject(this);
            LightDimmer tempClass = JsonConvert.DeserializeObject<LightDimmer>(strTemp);
            return tempClass;
        }
        #endregion
    }
}
