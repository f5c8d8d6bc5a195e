/*
 * Groups numeric device type codes into static arrays, one per capability, so callers can test a
 * device type by membership in the matching list.
 */
using System;

namespace DeviceCommon
{
    [Serializable]
    public static class IOUDeviceTypeList
    {
        public static readonly int[] RENVETOIouDeviceType = { 1052, 1053, 1054, 1055, 1056, 1057, 1059, 1060, 1066, 1067, 1068, 1069, 1078, 1088, 1200 };
        /// <summary>
        /// A subset of the first list that leaves out 1052 through 1055 and 1200.
        /// </summary>
        public static readonly int[] IOUDeviceTypeUseE000CMD = { 1056, 1057, 1059, 1060, 1066, 1067, 1068, 1069, 1078, 1088 };
        public static readonly int[] MS04HotelMixModulewithTwoCurtain = { 1054, 1055, 1056, 1057, 1059, 1060, 1066, 1067, 1068, 1069, 1078, 1088 };
        /// <summary>
        /// 1200 is absent from the two-curtain list, so these two lists share no code.
        /// </summary>
        public static readonly int[] MS04HotelMixModulewithFiveCurtain = { 1200 };
        /// <summary>
        /// 3537 appears in no other list.
        /// </summary>
        public static readonly int[] MS04HotelMixModulewith8LED = { 1066, 1067, 1068, 1069, 1078, 1088, 1200, 3537 };
        public static readonly int[] MS04HotelMixModulewithMinDimming = { 1068, 1069, 1078, 1088, 1200 };
        public static readonly int[] MS04HotelMixModulewithVotalge = { 1059, 1060, 1067, 1069 };
        public static readonly int[] MS04HotelMixModuleWithLockMode = { 1088, 1200 };
    }

}
