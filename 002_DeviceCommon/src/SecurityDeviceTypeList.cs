/*
 * Holds one shared read-only array of device type numbers grouped as security devices.
 */
using System;

namespace DeviceCommon
{
    [Serializable]
    public static class SecurityDeviceTypeList
    {
        /// <summary>
        /// Security device types
        /// </summary>
        public static readonly int[] RENVETOSecurityDeviceTypeList = new int[] { 3046, 3047, 13046 };
    }
}
