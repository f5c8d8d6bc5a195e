/*
 * One empty array, so no device type can be found in it.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 风机模块类型列表
    /// </summary>
    [Serializable]
    public static class FanModuleDeviceTypeList
    {
        public static readonly int[] RENVETOFanModuleDeviceTypeLists = new int[] { };
    }
}
