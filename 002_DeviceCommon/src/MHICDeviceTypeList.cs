using System;

namespace DeviceCommon
{
    /// <summary>
    /// 升级单片机设备类型列表（除了门口机，室内机，别墅围墙机，IPC，音视频交换主机，逻辑设备）
    /// </summary>
    [Serializable]
    public static class MHICDeviceTypeList
    {
        /// <summary>
        /// RENVETOCard读卡器
        /// Twelve为单片机模块4号
        /// </summary>
        public static readonly int[] RENVETOCardReaderDeviceType = { 
            3057, //电梯控制i8
            3058, //集线192SET8控制座（TDEVICE_HDLK32TO192ADD8_G3） - （TDEVICE_HDLK44TO192ADD8_G3）
            3062, //电梯控制
            3063, //4回路电梯控制
            3064, //24回路电梯控制
            3065, //集线模块主板（TDEVICE_HDLK32TO192ADD8_G3）
            3066, //电梯控制器
            3068, //网络版8路电梯控制
            3069, //24回路电梯控制板 - (梯控通用协议)
            3076, //子母主机扫描仪
            3078, //纯数字网络型梯控继电器模块
            3079, //纯数字网络型梯控继电器模块（6位暂定）
            3080, //纯数字24位梯控继电器模块 
            3085, //扫描墙模块（LMZ模块类型1）
            3086, //扫描墙模块（LMZ模块类型2）
            4507, //酒店门锁
            4800, //电梯控制器
        };

        /// <summary>
        /// 因为有特殊处理的设备类型列表
        /// </summary>
        public static readonly int[] DoorLockSpecialDeviceType = { 
            4507, //酒店门锁
        };

        /// <summary>
        /// 下载完成后还有双击那个再下载
        /// </summary>
        public static readonly int[] WithdownDoubleClickDeviceType = { 
            3078, //纯数字网络型梯控继电器模块
            3080, //纯数字24位梯控继电器模块 
            4507, //酒店门锁
        };
    }
}
