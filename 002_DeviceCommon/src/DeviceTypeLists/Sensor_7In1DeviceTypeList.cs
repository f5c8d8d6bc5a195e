/*
 * The general list and the 328 list hold the same single value as two separate arrays; the
 * twelve-logic and constant-brightness lists are empty.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 7合1传感器类型列表
    /// </summary>
    [Serializable]
    public static class Sensor_7In1DeviceTypeList
    {
        public static readonly int[] RENVETO7in1DeviceType = new int[] { 328 };
        public static readonly int[] RENVETO7in1DeviceType328 = new int[] { 328 };
        public static readonly int[] RENVETO7in1DeviceTypeWith12Logic = new int[] { };
        public static readonly int[] RENVETO7in1DeviceTypeWithConstBright = new int[] { };
    }
}
