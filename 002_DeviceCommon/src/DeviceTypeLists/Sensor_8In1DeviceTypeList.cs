/*
 * The general list and the 329 list hold the same single value as separate arrays, while the
 * constant-lux, twelve-logic and temperature lists are all empty.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 8合1传感器类型列表
    /// </summary>
    [Serializable]
    public static class Sensor_8In1DeviceTypeList
    {
        public static readonly int[] RENVETO8in1DeviceType = new int[] { 329 };
        public static readonly int[] RENVETO8in1DeviceType329 = new int[] { 329 };
        public static readonly int[] RENVETO8in1DeviceTypeWithConstLux = new int[] { };
        public static readonly int[] RENVETO8in1DeviceTypewith12logic = new int[] { };
        public static readonly int[] RENVETO8in1DeviceTypewithTemperature = new int[] { };
    }
}
