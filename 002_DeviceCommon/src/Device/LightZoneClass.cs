/*
 * Zone settings for a lighting function: a flag choosing between triggering the sequence scene and
 * a special scene, the special scene's ID, and the scene used when fire protection starts. Each
 * setter stores the byte and then notifies under its own property name. Clone copies the object
 * through Json.NET.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 灯ZONE类
    /// </summary>
    [Serializable]
    public class LightZoneClass : FunctionBasic
    {
        #region 构造函数
        /// <summary>
        /// Only a parameterless constructor exists, so no Guid reaches the base here.
        /// </summary>
        public LightZoneClass() { }
        #endregion

        #region 属性复制
        private byte _TriggleSpecialSceneFlag;
        /// <summary>
        /// =0 触发序列场景 =1 触发特殊场景
        /// </summary>
        public byte TriggleSpecialSceneFlag
        {
            get { return _TriggleSpecialSceneFlag; }
            set
            {
                // Values other than 0 and 1 are stored as given; the setter does no range check.
                _TriggleSpecialSceneFlag = value;
                NotifyPropertyChanged(_TriggleSpecialSceneFlag, "TriggleSpecialSceneFlag");
            }
        }
        private byte _TriggleSpecialScene = 0;
        /// <summary>
        /// 触发特殊场景的时候的场景ID
        /// </summary>
        public byte TriggleSpecialScene
        {
            get { return _TriggleSpecialScene; }
            set
            {
                _TriggleSpecialScene = value;
                NotifyPropertyChanged(_TriggleSpecialScene, "TriggleSpecialScene");
            }
        }

        private byte _FireProtectionSpecialScene;
        /// <summary>
        /// 消防启动时候的状态场景
        /// </summary>
        public byte FireProtectionSpecialScene
        {
            get { return _FireProtectionSpecialScene; }
            set
            {
                _FireProtectionSpecialScene = value;
                NotifyPropertyChanged(_FireProtectionSpecialScene, "FireProtectionSpecialScene");
            }
        }
        #endregion

        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightZoneClass Clone()
        {
            // Json.NET round trip into a new LightZoneClass; subscribers of this object are not
            // copied.
            string strTemp = JsonConvert.SerializeObject(this);
            LightZoneClass tempClass = JsonConvert.DeserializeObject<LightZoneClass>(strTemp);
            return tempClass;
        }
        #endregion

    }
}
