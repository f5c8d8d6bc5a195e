namespace DeviceCommon
{
    /// <summary>
    /// 音视频交换主机设备类型列表
    /// </summary>
    [System.Serializable]
    public static class AudioDeviceTypeList
    { 
        /// <summary>
        /// 音频盒设备类型(需要修改音频盒设备端口找用这个列表)
        /// </summary>
        public static readonly int[] AudioBoxDeviceTypeList = { 
            906,//双工版，带本地CVBS
            910,//音频盒基础版本(不支持老的音频盒)-有CVBS
            911,//导轨音频盒-有CVBS
            912,//落地音频盒-(有CVBS)
            913,//m系列音频盒（同10920）
            916,//D3音频盒（支持老的音频盒）
            917,//D3音频模块（支持老的音频盒）
            918,//D3系统分支中继模块
            919,//D3系统I8 IP模块
            920,//D3系统音频盒（阻燃-16位）带组别
            10920,//D3系统音频盒（阻燃）
        };
        /// <summary>
        /// 音频盒设备类型特殊处理用(修改使用特殊协议的音频盒用这个)
        /// </summary>
        public static readonly int[] AudioBoxDeviceTypeSpecial906 = { 
            906,//双工版，带本地CVBS
        };
        /// <summary>
        /// 音频盒设备类型特殊处理用(CGIPASS用，现在用916还是可以支持)
        /// </summary>
        public static readonly int[] AudioBoxDeviceTypeSpecial910 = { 
            910, //音频盒基础版本(不支持老的音频盒)-有CVBS
        };
        /// <summary>
        /// 音频盒“导轨音频盒” 设备类型
        /// </summary>
        public static readonly int[] DinRailAudioDeviceType = { 
            911,//导轨音频盒
        };
        /// <summary>
        /// 音频盒设备类型特殊处理用
        /// </summary>
        public static readonly int[] AudioBoxDeviceTypeSpecial913 = { 
            913,//m系列音频盒（发空指令的红色状态指示灯闪绿色,没发指令的蓝色闪）
        };
        /// <summary>
        /// 音频设备类型D3(需要项目管理获取D3设备用这个)
        /// </summary>
        public static readonly int[] AudioBoxD3DeviceType = { 
            916,//D3音频盒（支持老的音频盒）
            917,//D3音频模块（支持老的音频盒）
            918,//D3系统分支中继模块
            919,//D3系统I8 IP模块
            920,//D3系统音频盒（阻燃-16位）带组别
            10920,//D3系统音频盒（阻燃）
        };
        /// <summary>
        /// 音频设备类型D3(只读取IP地址,不执行其他操作的用这个)
        /// </summary>
        public static readonly int[] AudioBoxD3DeviceTypeJustReadIP = { 
            916,//D3音频盒（支持老的音频盒）
            917,//D3音频模块（支持老的音频盒）
            918,//D3系统分支中继模块
        };
        /// <summary>
        /// 音频设备类型D3特殊处理用-20170514与域名ID最后一个字节D3判断有冲突。否则厂家测试用
        /// </summary>
        public static readonly int[] AudioBoxD3DeviceType5 = { 
            920,//D3系统音频盒（阻燃-16位）带组别
            10920,//D3系统音频盒（阻燃）
        };
        /// <summary>
        /// 有KNX固件的音频盒音频模块设备类型
        /// </summary>
        public static readonly int[] HasKNXSettingDeviceType = { 
            910,//音频盒基础版本(不支持老的音频盒)-有CVBS
            911,//导轨音频盒-有CVBS
            912,//落地音频盒-(有CVBS)
            913,//m系列音频盒（同10920）
            916,//D3音频盒（支持老的音频盒）
            917,//D3音频模块（支持老的音频盒）
            918,//D3系统分支中继模块
            919,//D3系统I8 IP模块
            920,//D3系统音频盒（阻燃-16位）带组别
            10920,//D3系统音频盒（阻燃）
        };
    }
}
