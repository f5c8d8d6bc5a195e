/*
 * Holds fixed arrays of curtain module type codes, grouped by curtain kind and by special
 * behaviour, which callers test for membership. Some groups are unions of others:
 * NormalMotorCurtainDeviceType is RENVETOMotorCurtainDeviceType plus 9700, and
 * RollerCurtainDeviceType is RENVETORollerCurtainDeviceType plus 9701.
 * NormalCurtainSpecialDeviceType706 holds the same codes as NormalCurtainHasjoggletime.
 */
using System;
namespace DeviceCommon
{
    /// <summary>
    /// 窗帘模块的Type列表
    /// </summary>
    [Serializable()]
    public static class CurtainDeviceTypeList
    {
        /// <summary>
        /// 所有窗帘模块的Type列表
        /// </summary>
        public readonly static int[] RENVETOCurtainModuleDeviceType = new int[] { 700, 701, 702, 703, 704, 705, 706, 707, 708, 709,
            710, 711, 712, 713, 714, 715, 716, 717, 718, 719, 720, 721, 5300, 5301, 9700, 9701, 10720, 10717, 10719 };
        /// <summary>
        /// 普通窗帘可以组合“延时”,特殊类型
        /// </summary>
        public readonly static int[] NormalCurtainSpecialDeviceType706 = new int[] { 706, 707, 713, 714, 719, 747,748 ,10719};

        /// <summary>
        /// 普通窗帘可以组合“延时”,特殊类型
        /// </summary>
        public readonly static int[] NormalCurtainSpecialDeviceType707 = new int[] { 707 };

        /// <summary>
        /// 普通窗帘可以组合“延时”,特殊类型
        /// </summary>
        public readonly static int[] NormalCurtainSpecialDeviceType714 = new int[] { 714 };

        /// <summary>
        /// 电机类模块可以设置为窗帘(内外控制方式相反),特殊类型
        /// </summary>
        public readonly static int[] NormalMotorCurtainSpecialDeviceType715 = new int[] { 715 };

        /// <summary>
        /// 卷帘类模块可以设置为窗帘(内外控制方式相反),特殊类型
        /// </summary>
        public readonly static int[] NormalMotorCurtainSpecialDeviceType716 = new int[] { 716, 717, 718, 5301 , 10717};

        /// <summary>
        /// 所有窗帘通道数为2的(即：普通窗帘)模块的Type列表
        /// </summary>
        public readonly static int[] NormalCurtainDeviceType = new int[] { 700, 701, 702, 703, 704, 705,
            706, 707, 713, 714, 719, 10719 };

        /// <summary>
        /// 带点动时间的普通窗帘模块的Type列表
        /// </summary>
        public readonly static int[] NormalCurtainHasjoggletime = new int[] { 706, 707, 713, 714, 719, 747, 748, 10719 };

        /// <summary>
        /// 所有电机类的模块的Type列表
        /// </summary>
        public readonly static int[] NormalMotorCurtainDeviceType = new int[] { 708, 710, 712, 715, 720, 721, 5300, 10720,9700 };

        /// <summary>
        /// 所有卷帘类的模块的Type列表
        /// </summary>
        public readonly static int[] RollerCurtainDeviceType = new int[] { 709, 711, 716, 717, 718, 5301, 10717, 9701 };

        /// <summary>
        /// HDL电机窗帘模块的Type列表
        /// </summary>
        public readonly static int[] RENVETOMotorCurtainDeviceType = new int[] { 708, 710, 712, 715, 720, 721, 5300, 10720 };

        /// <summary>
        /// TalvoLio电机窗帘模块的Type列表
        /// </summary>
        public readonly static int[] TalvoLioCurtainDeviceType = new int[] { 9700 };

        /// <summary>
        /// HDL卷帘模块的Type列表
        /// </summary>
        public readonly static int[] RENVETORollerCurtainDeviceType = new int[] { 709, 711, 716, 717, 718, 5301, 10717 };

        /// <summary>
        /// TalvoLio卷帘模块的Type列表
        /// </summary>
        public readonly static int[] TalvoLioRollerCurtainDeviceType = new int[] { 9701 };
        /// <summary>
        /// Both lists are empty, so Contains on them always returns false.
        /// </summary>
        public readonly static int[] ChuangMingCurtainDeviceType = new int[] { };
        public readonly static int[] ChuangMingRollerCurtainDeviceType = new int[] { };
    }
}
