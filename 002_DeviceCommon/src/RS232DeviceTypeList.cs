using System;

namespace DeviceCommon
{
    /// <summary>
    /// A device type may sit in several of these lists, so a new type has to be added to every list
    /// that applies. 8000 is in RENVETORs232DeviceType but not in the bus list, and it is the only
    /// type in both the without-mode and modbus lists.
    /// </summary>
    [Serializable]
    public static class Rs232DeviceTypeList
    {
        /// <summary>
        /// These device types use HDLs232
        /// </summary>
        public static readonly int[] RENVETORs232DeviceType = new int[] { 1007, 1008, 1009, 1013, 1014, 1016, 1017, 1018, 1019, 1024, 1027, 1029, 1030, 1031, 1033, 1065, 1077, 8000, 11033 };
        /// <summary>
        /// these device types are same with 1007, 1008, 1009, 1013, 1014, 1016
        /// </summary>
        public static readonly int[] RS232DeviceTypeWithoutMode = new int[] { 8000 };
        /// <summary>
        /// These device types use mode2 baud rate
        /// </summary>
        public static readonly int[] Rs232Mode2DeviceType = new int[] { 1019, 1033, 1065, 11033 };
        /// <summary>
        /// These device types use mode3 baud rate
        /// </summary>
        public static readonly int[] Rs232Mode3DeviceType = new int[] { 1014, 1018, 1027 };

        /// <summary>
        /// All four types here are also in RENVETORs232DeviceType, and none of them is in the mode2
        /// or mode3 lists.
        /// </summary>
        public static readonly int[] Rs232Mode4DeviceType = new int[] { 1008, 1009, 1013, 1016 };

        /// <summary>
        /// These device types use model configuration items and TableIDMsb configuration items are completely consistent
        /// </summary>
        public static readonly int[] RS232ModeSamewithTableIDDeviceTypeList = new int[] { 1007, 1008, 1009, 1013, 1014, 1016 };

        /// <summary>
        /// Target because these device types using the bus
        /// </summary>
        public static readonly int[] RS232DeviceTypeHasBusToRS232DeviceTypeList = new int[] { 1007, 1008, 1009, 1013, 1014, 1016, 1017, 1018, 1019, 1024, 1027, 1029, 1030, 1031, 1033, 1065,1077, 11033 };
        /// <summary>
        /// These device types use roads converter gateway
        /// </summary>
        public static readonly int[] Rs232FilterConvertorGateway = new int[] { 1033, 1065,1077, 11033 };
        /// <summary>
        /// RS232 485 Professional type equipment
        /// </summary>
        public static readonly int[] RS232ProfessionaDeviceType = new int[] { 1013, 1014, 1018, 1027 };
        /// <summary>
        /// The device type RS232 configuration support IP function
        /// </summary>
        public static readonly int[] RS232WithIPFunctionDeviceType = new int[] { 1013, 1014, 1018, 1024, 1027 };

        /// <summary>
        /// The 2014 generation of the 14 18 232-trunk devices
        /// </summary>
        public static readonly int[] RS232485ToBusDevice1 = new int[] { 1014, 1018, 1027 };

        /// <summary>
        /// These device types have 1E 2E return the fault account
        /// </summary>
        public static readonly int[] RS232DeviceListWithReply = new int[] { 1018, 1027 };

        /// <summary>
        ///In control RS232 channel when sending the transparent,the device can not be 200 end1Control device
        /// </summary>
        public static readonly int[] RS232DeviceLisRS232tWith200CMD = new int[] { 1014,1016, 1018, 1019, 1027, 1033, 1065, 11033, 1077 };
        /// <summary>
        ///In control RS232 channel when sending the transparent,the target device can not be 200 end1Control device
        /// </summary>
        public static readonly int[] RS232DeviceLisRS232TargettWith20 = new int[] { 1007, 1008, 1009, 1013,1014,1016, 1018, 1019, 1027, 1033, 1065, 11033, 1077 };

        public static readonly int[] RS232SpecialDeviceTypeAs1017 = new int[] { 1017 };

        public static readonly int[] RS232SpecialDeviceTypeAs1029 = new int[] { 1029 };

        public static readonly int[] RS232SpecialDeviceTypeAs1030 = new int[] { 1030 };

        public static readonly int[] RS232SpecialDeviceTypeAs1031 = new int[] { 1031 };

        /// <summary>
        /// Despite the name, this list holds five types. 1118 and 4528 appear in no other list in
        /// this file.
        /// </summary>
        public static readonly int[] RS232SpecialDeviceTypeAs1033 = new int[] { 1033, 1118, 1065, 11033, 4528 };

        /// <summary>
        /// 1077 is in the HDLs232, bus, gateway and both 200 lists, but in none of the mode lists.
        /// </summary>
        public static readonly int[] RS232Generation4StandardModule = new int[] { 1077 };
        /// <summary>
        /// As a modbus device type
        /// </summary>
        public static readonly int[] RS232SpecialDeviceTypeAsModbus = new int[] { 8000 };
    }
}
