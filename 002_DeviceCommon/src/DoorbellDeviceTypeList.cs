/*
 * Lists doorbell device type codes in static arrays; 3074 and 3089 also belong to
 * RENVETODoorBellDeviceType, and each gets its own single-element array.
 */
namespace DeviceCommon
{
    [System.Serializable]
    public static class DoorbellDeviceTypeList
    {
        public static readonly int[] RENVETODoorBellDeviceType = new int[] { 239, 241, 3054, 3056, 3059, 3067, 3070, 3071, 3072, 3073, 3074, 3075, 3077, 3081, 3082, 3083, 3084, 3089, 3091, 3092 };
        public static readonly int[] minDoorBellDeviceTypeSpecial3074 = new int[] { 3074 };
        public static readonly int[] minDoorBellDeviceTypeSpecial3089 = new int[] { 3089 };
    }
}
