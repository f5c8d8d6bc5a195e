/*
 * Holds a one-entry static device type array containing 134; readonly fixes the reference, not the
 * contents.
 */
using System;
using System.Windows.Forms;
namespace DeviceCommon
{
    [Serializable]
    public static class Sensor_TemperatueDeviceTypeList
    {
        public static readonly int[] RENVETOTsensorDeviceType = { 134 };
    }
}
