using System;

namespace DeviceCommon
{
    /// <summary>
    /// 308 is in both lists. The old list sets it apart from 321 and 10321.
    /// </summary>
    [Serializable]
    public static class Sensor_12In1DeviceTypeList
    {
        /// <summary>
        /// The device type contains 12in1
        /// </summary>
        public static readonly int[] RENVETO12in1DeviceType = new int[] { 308, 321, 10321 };

        /// <summary>
        /// Two generation of the 12 kind of old version device type that contains
        /// </summary>
        public static readonly int[] RENVETO12in1DeviceTypeOld = new int[] { 308 };
    }
}
