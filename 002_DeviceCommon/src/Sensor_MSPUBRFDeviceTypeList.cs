/*
 * Holds a static array with the single device type code 0x5dd, shared by every caller.
 */
namespace DeviceCommon
{
    using System;

    [Serializable]
    public static class Sensor_MSPUBRFDeviceTypeList
    {
        public static readonly int[] RENVETONormalWirelessSensorDeviceTypeList = new int[] { 0x5dd };
    }
}
