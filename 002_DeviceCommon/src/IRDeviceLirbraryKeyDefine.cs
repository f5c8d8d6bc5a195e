/*
 * A key from the infrared device library, holding its device and key numbers and a Chinese and an
 * English name, with CurrentName choosing between the two by the global language setting.
 */
using System;
using CommonUserControl;

namespace DeviceCommon
{
    /// <summary>
    /// 红外设备库按键定义：库中设备的按键编号和按键名称（中、英文）
    /// </summary>
    [Serializable]
    public class IRDeviceLirbraryKeyDefine
    {
        public IRDeviceLirbraryKeyDefine() { }

        /// <summary>
        /// 库中设备的编号
        /// </summary>
        public int DeviceID { get; set; }

        /// <summary>
        /// 按键编号
        /// </summary>
        public int KeyID { get; set; }

        /// <summary>
        /// 中文按键名称
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// 英文按键名称
        /// </summary>
        public string KeyNameEng { get; set; }

        /// <summary>
        /// 当前语言的按键名称
        /// </summary>
        public string CurrentName
        {
            get
            {
                string temp = KeyNameEng;
                // Only language ID 1 selects the Chinese name; every other ID, including 0, falls
                // back to KeyNameEng, which may be null if never set.
                if (ControlCommonCscont.LanguageID == 1)
                {
                    temp = KeyName;
                }
                return temp;
            }
        }
    }
}
