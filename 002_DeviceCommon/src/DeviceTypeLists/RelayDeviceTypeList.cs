using System;

namespace DeviceCommon
{
    /// <summary>
    /// 继电器模块类型列表
    /// </summary>
    [Serializable]
    public static class RelayDeviceTypeList
    {
        public static readonly int[] RENVETORelayDeviceTypeList = new int[] { };
        public static readonly int[] RelayWithoutZone = new int[] { };
    }
}
