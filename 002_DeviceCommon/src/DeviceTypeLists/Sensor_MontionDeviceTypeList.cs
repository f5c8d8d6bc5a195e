/*
 * Holds one empty array, so a membership test against it always fails.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 移动传感器类型列表
    /// </summary>
    [Serializable]
    public static class Sensor_MontionDeviceTypeList
    {
        public static readonly int[] RENVETOMotionSenserDeviceTypeList = new int[] { };
    }
}
