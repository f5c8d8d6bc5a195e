/*
 * Holds static arrays of integer device type codes, each naming a DMX-related category; the lists
 * overlap, so one code can belong to several categories.
 */
namespace DeviceCommon
{
    [System.Serializable]
    public static class DMXDeviceTypeList
    {
        public static readonly int[] HDLDMXDeviceTypeList = new int[] { 10, 16, 18, 21, 24, 31, 32, 39, 47, 850, 851, 852, 853, 854, 1600, 11600 };

        /// <summary>
        /// Holds the same sixteen codes as HDLDMXDeviceTypeList, but in its own array instance.
        /// </summary>
        public static readonly int[] DMXHas99SerialDeviceTypeLists = new int[] { 10, 16, 18, 21, 24, 31, 32, 39, 47, 850, 851, 852, 853, 854, 1600, 11600 };

        /// <summary>
        /// DMX类型数组 带调光曲线
        /// </summary>
        public static int[] DMXHasDimmingProfileDeviceTypeList = new int[] { 10, 16, 18, 39, 47, 850, 851, 852, 853, 854, 1600, 11600 };
        /// <summary>
        /// Each code here is also in the dimming-profile list above.
        /// </summary>
        public static int[] HDLDMXDeviceTypeWithLogicChannel = new int[] { 854, 1600, 11600 };

        public static readonly int[] old48DMXDeviceTypeLists = new int[] { 31, 32 };

        public static readonly int[] DMXWith512DeviceType = new int[] { 21, 24 };
        /// <summary>
        /// A subset of DMXWith512DeviceType containing only code 21.
        /// </summary>
        public static readonly int[] DMXWith512NormalDeviceType = new int[] { 21 };
    }
}
