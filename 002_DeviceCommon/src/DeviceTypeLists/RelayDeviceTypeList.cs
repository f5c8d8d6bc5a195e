/*
 * The main relay list holds a single type number, and the list of relays without zones is empty.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 继电器模块类型列表(源码没有给出继电器的类型值, 65001为本项目自定的类型号, 见README)
    /// </summary>
    [Serializable]
    public static class RelayDeviceTypeList
    {
        public static readonly int[] RENVETORelayDeviceTypeList = new int[] { 65001 };
        public static readonly int[] RelayWithoutZone = new int[] { };
    }
}
