using System;

namespace DeviceCommon
{
    /// <summary>
    /// HVAC Device type list
    /// </summary>
    [Serializable]
    public static class HVACDeviceTypeList
    {
        /// <summary>
        /// Support RENVETO HVAC's module device type
        /// </summary>
        public static readonly int[] HDLHVACModuleDeviceTypeLists = { 106, 107, 111, 112, 722, 723, 724, 725, 726, 727, 728, 730, 731, 732, 733, 734, 735, 736, 737, 739, 3800, 3801, 3803, 3804, 3805, 3806, 3807, 3808, 3809, 3815, 10723 };

        #region each module special

        /// <summary>
        /// DeviceType = 106 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType106 = { 106 };

        /// <summary>
        /// DeviceType = 723 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType723 = { 723, 3804, 10723, 3808, 3815 };

        /// <summary>
        /// DeviceType = 726 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType726 = { 723, 726, 3804, 10723, 3808, 3815 };

        /// <summary>
        /// DeviceType = 727 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType727 = { 727, 3801, 3803, 3809 };

        /// <summary>
        /// DeviceType = 728 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType728 = { 728 };

        /// <summary>
        /// DeviceType = 730 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType730 = { 730 };

        /// <summary>
        /// DeviceType = 731 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType731 = { 731 };

        /// <summary>
        /// DeviceType = 732 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType732 = { 732 };

        /// <summary>
        /// DeviceType = 733 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType733 = { 733 };

        /// <summary>
        /// DeviceType = 734 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType734 = { 734 };

        /// <summary>
        /// DeviceType = 735 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType735 = { 735 };

        /// <summary>
        /// DeviceType = 736 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType736 = { 736 };

        /// <summary>
        /// DeviceType = 737 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType737 = { 737 };

        /// <summary>
        /// DeviceType = 739 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType739 = { 739 };

        /// <summary>
        /// DeviceType = 722 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType722 = { 722, 3806 };

        /// <summary>
        /// DeviceType = 3800 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3800 = { 3800 };

        /// <summary>
        /// DeviceType = 3801 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3801 = { 3801, 3803, 3809 };

        /// <summary>
        /// DeviceType = 3802 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3802 = { 3802 };

        /// <summary>
        /// DeviceType = 3803 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3803 = { 3803 };

        /// <summary>
        /// DeviceType = 3804 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3804 = { 3804 };

        /// <summary>
        /// DeviceType = 3805 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3805 = { 3805 };

        /// <summary>
        /// DeviceType = 3806 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3806 = { 3806 };

        /// <summary>
        /// DeviceType = 3807 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3807 = { 3807 };

        /// <summary>
        /// DeviceType = 3808 module special
        /// </summary>
        public static readonly int[] HDLHVACModuleSpecialDeviceType3808 = { 3808 };

        #endregion

        /// <summary>
        /// Support RENVETO HVAC's old module device type
        /// </summary>
        public static readonly int[] HDLHVACModuleOldFirewareDeviceType = { 106, 107, 111, 112, 117 };

        /// <summary>
        /// support new device type need remove tab(second A/C setup)
        /// </summary>
        public static readonly int[] HDLHVACModuleDeviceTypeNeedRemovetabSecondACsetup = { 733, 737, 3800, 3805 };

        /// <summary>
        /// support new device type need remove tab(Operation Configuration)
        /// </summary>
        public static readonly int[] HDLHVACModuleDeviceTypeNeedRemovetabOperConfiguration = { 106, 107, 111, 112, 724, 725, 730, 731, 733, 736, 737, 3800, 3805 };

        /// <summary>
        /// support new device type need remove basic page
        /// </summary>
        public static readonly int[] HDLHVACModuleDeviceTypeNeedRemoveBasicPage = { 3800 };

        /// <summary>
        /// support devicetype to display 0-10V fans settings
        /// </summary>
        public static readonly int[] HDLHVACHas010VWindsSetting = { 723, 726, 727, 728, 734, 735, 739, 751, 3801, 3802, 3803, 3805, 3808, 3809, 3810, 3811, 3812, 3813, 3814, 3815, 3816, 10723, 753 };
    }
}
