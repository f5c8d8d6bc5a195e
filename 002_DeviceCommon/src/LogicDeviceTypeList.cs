using System;

namespace DeviceCommon
{
    /// <summary>
    /// 升级逻辑设备类型列表（除了门口机，室内机，别墅围墙机，IPC，音视频交换主机）
    /// </summary>
    [Serializable]
    public class LogicDeviceTypeList
    {
        /// <summary>
        /// 指令队列需要确认回应的设备类型列表
        /// </summary>
        public static readonly int[] LogicDeviceType = { 
            1100, //纯数字门口机(兼容支持其他主机升级前先升级模块)
            1101, //纯数字2.8寸户口机(兼容支持其他主机升级前先升级模块)
            1102, //纯数字双户口机(兼容支持其他主机升级前先升级模块)
            1103, //纯数字10寸户口机(当做2.8寸升级，就直接升级1101)
            1104, //纯数字7寸户口机(兼容支持其他主机升级前先升级模块)
            1105, //纯数字二路切换器(需要特殊处理)
            1106, //家居安防模块(兼容支持其他主机升级前先升级模块)
            1107, //黑白可视对讲系统
            1108, //报警显示模块
            1109, //纯数字网络对讲模块
            1111, //纯数字云对讲模块
            11111, //纯数字无线云对讲模块
        };

        /// <summary>
        /// 指令队列带信道升级的逻辑设备类型列表
        /// </summary>
        public static readonly int[] LogicDeviceTypeWithTYKZ = { 
            1109, //纯数字网络对讲模块
            1111, //纯数字云对讲模块
            11111, //纯数字无线云对讲模块
        };

        /// <summary>
        /// 指令队列需要确认回应的设备类型列表(兼容老旧的设备类型,防止那边没关闭老旧设备类型出现找不到文件的情况)
        /// </summary>
        public static readonly int[] LogicDeviceTypeOldType = { 
            1107, //黑白可视对讲系统
        };
    }
}
