using System;

namespace DeviceCommon {
    /// <summary>
    /// 提供拖放操作的数据信息
    /// </summary>
    [Serializable()]
    public class DeviceDoDrag {
        /// <summary>
        /// 是否是搜索进度条的拖放操作
        /// </summary>
        public bool isSearch { get; set; }

        /// <summary>
        /// 搜索进度条或者设备节点(新安装的，非升级的)拖放时的临时设备对象
        /// </summary>
        public DeviceBasic DeviceBasicTmp { get; set; }
    }
}
