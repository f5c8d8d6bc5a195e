/*
 * Holds a single empty array, so no device type matches it.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 室外传感器类型列表
    /// </summary>
    [Serializable]
    public static class Sensor_MSOUTDeviceTypeList
    {
        public static readonly int[] HDLMSOUTDeviceType = new int[] { };
    }
}
