/*
 * Exposes a static array with the single device type code 0x14b for callers.
 */
namespace DeviceCommon
{
    using System;

    [Serializable]
    public static class Sensor_MSWDeviceTypeList
    {
        public static readonly int[] RENVETOWindRainSensorDeviceType = new int[] { 0x14b };
    }
}
