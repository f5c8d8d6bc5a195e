/*
 * Static arrays of hotel host module type codes, used for membership tests on a device type.
 */
using System;


namespace DeviceCommon
{
    [Serializable]
    public static class HotelHostDeviceTypeList
    {
        /// <summary>
        /// readonly fixes only the array reference; callers could still overwrite elements.
        /// </summary>
        public static readonly int[] RENVETOHotelHostModuleDeviceTypeLists =  
        new int[] {
                34,
                3500,
                3507,
                3510,
                3511,
                3512,
                3513,
                3514,
                3515,
                3518,
                3519,
                3520,
                3524,
                3526,
                13512
        };

        /// <summary>
        /// Holds the same codes as the list above without 34, so every entry here is also in that
        /// list.
        /// </summary>
        public static readonly int[] HotelHostWithDoorBellSetting = new int[] 
        { 
            3500,
            3507,
            3510,
            3511,
            3512,
            3513,
            3514,
            3515,
            3518,
            3519,
            3520,
            3524,
            3526,
            13512
        };
    }
}
