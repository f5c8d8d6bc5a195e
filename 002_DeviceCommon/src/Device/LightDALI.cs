/*
 * DALI variant of the dimmer channel that adds mixed-light fields: online state, group-link flag,
 * loop type, and high/low byte pairs for warm, cool and current tone, plus a separate set of pairs
 * for the module. Computed properties join each pair into a 16-bit value and derive the tone
 * range, and that range decides whether TonesFunction reports tone control.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// DALI灯类
    /// </summary>
    [Serializable]
    public class LightDALI : LightDimmer
    {
        #region 构造函数
        public LightDALI() { }
        public LightDALI(Guid guid): base(guid) 
        {
            Type =CommonEnum.FunctionList.LightDimming;
        }
        #endregion

        #region 混光
        public bool DALIModule = true;
        /// <summary>
        /// Serialized with the fixed text "LightDALI". LightDimmer adds its own mask field, so a
        /// LightDALI's JSON carries both.
        /// </summary>
        [JsonProperty]
        string _LightDALIJsonMask = "LightDALI";
        public string LightDALIJsonMask
        {
            get {
                return _LightDALIJsonMask;
            }
        }
        /// <summary>
        /// 是否联动组信息和当前设备，=0否；非0联动
        /// </summary>
        public byte LinkLightStatus = 0;
        /// <summary>
        /// 此通道是否在线
        /// </summary>
        public byte Online;
        public byte WarmTones_High_Modular;
        public byte WarmTones_Low_Modular;
        public byte CoolTones_High_Modular;
        public byte CoolTones_Low_Modular;
        public byte WarmTones_High;
        public byte WarmTones_Low;
        public byte CoolTones_High;
        public byte CoolTones_Low;
        public byte CurTones_High;
        public byte CurTones_Low;
        public byte LoopType = 8;//控制white or Double line方式 =08：白光方式 =09：双头方式 =06：关闭（不CTRL下发23000D 44协议）
        /// <summary>
        /// Joins the high and low bytes, high first: high 0x0B and low 0xB8 give 11*256+184 = 3000.
        /// </summary>
        public int WarmTones_Modular
        {
            get { return WarmTones_High_Modular * 0x100 + WarmTones_Low_Modular; }
        }
        public int CoolTones_Modular
        { get { return CoolTones_High_Modular * 0x100 + CoolTones_Low_Modular; } }

        public int WarmTones
        { get { return WarmTones_High * 0x100 + WarmTones_Low; } }
        public int CoolTones
        { get { return CoolTones_High * 0x100 + CoolTones_Low; } }
        /// <summary>
        /// The current tone is stored as an offset above WarmTones. With warm at 3000 and current
        /// bytes 0x03, 0xE8 (1000), CurTone is 4000.
        /// </summary>
        public int CurTone
        { get { return CurTones_High * 0x100 + CurTones_Low + WarmTones; } }
        /// <summary>
        /// Absolute difference, so swapping the warm and cool values gives the same range.
        /// </summary>
        public int TonesRange
        {
            get { return Math.Abs(CoolTones - WarmTones); }
        }
        public int TonesRange_Modular
        {
            get { return Math.Abs(CoolTones_Modular - WarmTones_Modular); }
        }

        /// <summary>
        /// True only when warm and cool differ. With all bytes at zero, as after construction, this
        /// reports false.
        /// </summary>
        public bool TonesFunction
        {
            get { return TonesRange > 0; }
        }
        #endregion

       
        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightDALI Clone()
        {
            string strTemp = JsonConvert.SerializeObject(this);
            LightDALI tempClass = JsonConvert.DeserializeObject<LightDALI>(strTemp);
            return tempClass;
        }
        #endregion

    }
}
