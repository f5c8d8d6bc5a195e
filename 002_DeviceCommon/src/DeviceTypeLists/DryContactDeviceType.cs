/*
 * Holds static arrays of device type numbers, one per capability, that device types are tested
 * against; only the two 116 lists and the combined list at the end have entries. The combined list
 * is built once, when the class is first used, from a list in this class and lists in
 * IOUDeviceTypeList and BusRCUDeviceTypeList. The fields are readonly only as references, so
 * writing an element through any of them changes that array for every reader.
 */
using System;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// 干接点类设备的类型列表(源码只给出名字中带的类型值; 干接点总表含IOU、总线RCU和MS04 I/O模块的列表, 其余列表为空)
    /// </summary>
    [Serializable]
    public static class DryContactDeviceType
    {
        public static readonly int[] DimmerHasChannelLink = new int[] { };
        public static readonly int[] DimmerLowLimitReadE0A3SaveE0A1 = new int[] { };
        public static readonly int[] DimmerWith1Ch = new int[] { };
        public static readonly int[] DimmerWith2Ch = new int[] { };
        public static readonly int[] DimmerWithDryContactDeviceType = new int[] { };
        public static readonly int[] DimmerWithStair = new int[] { };
        public static readonly int[] DimmerWithoutPoweron = new int[] { };
        public static readonly int[] DryContactWithLightSceneDeviceType = new int[] { };
        public static readonly int[] MS04DryContactMS38DryType = new int[] { };
        public static readonly int[] MS04DryContactMS38DryTypeSpecial = new int[] { };
        public static readonly int[] MS04DryContactWithE000PublicCMD = new int[] { };
        public static readonly int[] MS04DryContactWithMax49TargetsCountDeviceType = new int[] { };
        public static readonly int[] MS04DryContactWithOutputInput = new int[] { };
        public static readonly int[] MS04DryContactWithTemperatureBroadcast = new int[] { };
        public static readonly int[] MS04G1WithoutSecurityDeviceTypeList = new int[] { };
        public static readonly int[] MS04GetTameredDeviceTypeList = new int[] { };
        public static readonly int[] MS04HasSaveDimmerFlags = new int[] { };
        public static readonly int[] MS04IModuleWithCombinationONAndOFF = new int[] { };
        public static readonly int[] MS04IModuleWithTemperature = new int[] { };
        /// <summary>
        /// This list and the one below both hold 116 but are separate arrays; the combined list
        /// reads only this one, so editing the list below does not change it.
        /// </summary>
        public static readonly int[] MS04IOModuleDeviceTypeList = new int[] { 116 };
        public static readonly int[] MS04IOModuleDeviceTypeList116 = new int[] { 116 };
        public static readonly int[] MS04NormalDeviceTypeList = new int[] { };
        public static readonly int[] MS04WirelessSmallDevicesDeviceTypeList = new int[] { };
        public static readonly int[] MS04WithoutKeyDoorbellEnable = new int[] { };
        public static readonly int[] MS04withStairLight = new int[] { };
        public static readonly int[] MSO4IModuleWithMode11 = new int[] { };
        public static readonly int[] MSO4IModuleWithModeSingleDoubleClick = new int[] { };
        /// <summary>
        /// Field initializers run in textual order, so MS04IOModuleDeviceTypeList must stay
        /// declared above this line; if it were moved below, it would still be null here, Concat
        /// would throw and the class would fail to initialize. The result keeps order and
        /// duplicates: 116 first, then the IOU entries, then the RCU entries, with no Distinct.
        /// </summary>
        public static readonly int[] RENVETODryContactDeviceTypeList = MS04IOModuleDeviceTypeList
            .Concat(IOUDeviceTypeList.RENVETOIouDeviceType).Concat(BusRCUDeviceTypeList.HDLRCUDeviceTypeLists).ToArray();
        public static readonly int[] RelayLowLimitReadE0A3SaveE0A1 = new int[] { };
        public static readonly int[] RelayWioutoffDelay = new int[] { };
        public static readonly int[] RelayWith12ch = new int[] { };
        public static readonly int[] RelayWith2ch = new int[] { };
        public static readonly int[] RelayWith3ch = new int[] { };
        public static readonly int[] RelayWith4ch = new int[] { };
        public static readonly int[] RelayWith6ch = new int[] { };
        public static readonly int[] RelayWith8ch = new int[] { };
        public static readonly int[] RelayWithDryContactDeviceType = new int[] { };
        public static readonly int[] RelayWithoffProtectDealy = new int[] { };
        public static readonly int[] RelayWithoutPoweron = new int[] { };
        /// <summary>
        /// These eight wireless lists and MS04WirelessSmallDevicesDeviceTypeList are merged into
        /// CsConst.minAllWirelessDeviceType when that class initializes, so values written into
        /// them afterwards do not reach the merged copy.
        /// </summary>
        public static readonly int[] Wireless010VDimmerWithDimmerChn = new int[] { };
        public static readonly int[] WirelessMS04WithDimmerChn = new int[] { };
        public static readonly int[] WirelessMS04WithDimmerCurve = new int[] { };
        public static readonly int[] WirelessMS04WithOneCurtain = new int[] { };
        public static readonly int[] WirelessMS04WithOneCurtainG2 = new int[] { };
        public static readonly int[] WirelessMS04WithRelayChn = new int[] { };
        public static readonly int[] WirelessMS04WithRelayWith2Chn = new int[] { };
        public static readonly int[] WirelessMS04WithRelayWithNewCMD = new int[] { };
        public static readonly int[] WithCurrentDetection = new int[] { };
        public static readonly int[] WithLed = new int[] { };
    }
}
