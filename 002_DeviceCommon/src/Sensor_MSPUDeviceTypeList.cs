/*
 * Publishes a static array of two device type codes, 0x13d and 0x5dc, for lookups.
 */
namespace DeviceCommon
{
    using System;

    [Serializable]
    public static class Sensor_MSPUDeviceTypeList
    {
        public static readonly int[] HDLMSPUSenserDeviceTypeList = new int[] { 0x13d, 0x5dc };
    }
}
