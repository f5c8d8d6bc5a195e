/*
 * Holds fixed arrays of integer device type codes that other code tests with Contains to turn bus
 * RCU features on or off. BusRCU uses HDLRCUDeviceTypeWithoutNetInfo, HDLRCUDeviceTypeHas485ToBus,
 * HDLRCUDeviceTypeWith232Mode and HDLRCUDeviceTypeWithLogic to choose which configuration sections
 * to read and save. A code can appear in several lists, and lists overlap without nesting
 * strictly, so each one has to be checked on its own.
 */
using System;
namespace DeviceCommon
{
    /// <summary>
    /// 总线型RCU模块的Type列表
    /// </summary>
    [Serializable()]
    public static class BusRCUDeviceTypeList
    {
        /// <summary>
        /// 3537 is in this list but missing from RENVETO22ChannelRCUDeviceTypeList, which otherwise
        /// holds the same codes.
        /// </summary>
        public readonly static int[] HDLRCUDeviceTypeLists = new int[] { 3501, 3502, 3505, 3506, 3508, 3509, 3516, 3521, 3522, 3523,
            3527, 3528, 3529, 3530, 3532, 3533, 3534, 3535, 3536, 3537, 3538, 3539, 13509 };

        public readonly static int[] RENVETO22ChannelRCUDeviceTypeList = new int[] { 3501, 3502, 3505, 3506, 3508, 3509, 3516, 3521, 3522, 3523,
            3527, 3528, 3529, 3530, 3532, 3533, 3534, 3535, 3536, 3538, 3539, 13509 };

        public readonly static int[] HDLRCUDeviceTypeWithoutNetInfo = new int[] { 3537 };

        /// <summary>
        /// HDLRCUhasDoorbellDeviceTypeLists is this list without 3538, and
        /// HDLRCUMechineMaxTargetCountIs48 is this list plus 3536.
        /// </summary>
        public readonly static int[] HDLRCUDeviceTypeHasHVACLists = new int[] { 3505, 3506, 3508, 3509, 3516, 3521, 3522, 3523,
            3527, 3528, 3529, 3530, 3532, 3533, 3534, 3535, 3538, 3539, 13509 };

        /// <summary>
        /// Every code here is also in HDLRCUDeviceTypeHas485ToBus, so in BusRCU this test only
        /// matters inside the 485-to-bus branch.
        /// </summary>
        public readonly static int[] HDLRCUDeviceTypeWith232Mode = new int[] { 3508, 3509, 3521, 3522, 3523, 3533, 3534, 3536, 3538, 13509 };

        public readonly static int[] HDLRCUDeviceTypeHas485ToBus = new int[] { 3508, 3509, 3516, 3521, 3522, 3523, 3530, 3533, 3534, 3536, 3538, 13509 };

        public readonly static int[] HDLRCUMechineMaxTargetCountIs48 = new int[] { 3505, 3506, 3508, 3509, 3516, 3521, 3522, 3523,
            3527, 3528, 3529, 3530, 3532, 3533, 3534, 3535, 3536, 3538, 3539, 13509 };

        public readonly static int[] HDLRCUhasDoorbellDeviceTypeLists = new int[] { 3505, 3506, 3508, 3509, 3516, 3521, 3522, 3523,
            3527, 3528, 3529, 3530, 3532, 3533, 3534, 3535, 3539, 13509 };

        public readonly static int[] HDLRCUDeviceTypeCurtaiWitoutONOFFDelay = new int[] { 3537 };

        public readonly static int[] HDLRCUDeviceTypeSpecial3537 = new int[] { 3537 };

        public readonly static int[] HDLRCUDeviceTypeWithMinDimmingLimitWhenCombinaMode = new int[] { 3523, 3527, 3528, 3529, 3532, 3535, 3539 };

        public readonly static int[] HDLRCUDeviceTypeSpecial3521 = new int[] { 3521, 3522, 3523, 3527, 3528, 3529, 3532, 3535, 3539 };

        public readonly static int[] HDLRCUCurtainTimeMs = new int[] { 3528, 3532, 3533, 3534, 3535, 3536, 3537, 3538, 3539 };

        /// <summary>
        /// 1088 and 1200 are not in HDLRCUDeviceTypeLists, so this test can be true for types
        /// outside the main bus RCU list.
        /// </summary>
        public readonly static int[] HDLRCUDeviceTypeWithLogic = new int[] { 1088, 1200, 3527, 3528, 3529, 3532, 3535, 3537, 3539 };

        public readonly static int[] HasCheckCRCProblemRCUDeviceTypeList = new int[] { 3509 };
    }
}
