/*
 * Holds the numeric operation codes and one language identifier that the device modules share.
 * OPCODE_Item covers combined read/save, air-conditioner, Enviro116 and HVAC codes.
 * DeviceGenericOperationCode covers HVAC module codes. UDPProtocol holds the infrared module codes
 * as int constants. Enum members need an explicit cast to int before they can be used as raw
 * numbers, while the UDPProtocol constants can be used directly.
 */
using System;

namespace DeviceCommon
{
    /// <summary>
    /// 语言类型(ControlCommonCscont.LanguageID == 1 为中文)
    /// </summary>
    public enum LanguageType
    {
        Chinese_LangeuageType = 1,
    }

    /// <summary>
    /// 空调相关操作码(组合读写的值由名字给出,空调控制为 TestChannel 中的 0xE3D8)
    /// </summary>
    public enum OPCODE_Item
    {
        /// <summary>
        /// The combined codes pair a read with a save 2 higher: 0x1900/0x1902, 0x190F/0x1911,
        /// 0xE120/0xE122 and 0xE124/0xE126.
        /// </summary>
        CombineRead_0x1900_OPCODE = 0x1900,
        CombineSave_0x1902_OPCODE = 0x1902,
        CombineRead_0x190F_OPCODE = 0x190F,
        CombineSave_0x1911_OPCODE = 0x1911,
        CombineRead_0xE120_OPCODE = 0xE120,
        CombineSave_0xE122_OPCODE = 0xE122,
        CombineRead_0xE124_OPCODE = 0xE124,
        CombineSave_0xE126_OPCODE = 0xE126,
        /// <summary>
        /// The air-conditioner status read and control codes keep the same step of 2: 0xE3D6 and
        /// 0xE3D8.
        /// </summary>
        ACReadCurrentStatus_OPCODE = 0xE3D6,
        ACControlCurrentStatus_OPCODE = 0xE3D8,
        /// <summary>
        /// The Enviro116 and HVAC read/control pairs also step by 2: 0x2300/0x2302 and
        /// 0x2304/0x2306.
        /// </summary>
        Enviro116_Read_OPCODE = 0x2300,
        Enviro116_Control_OPCODE = 0x2302,
        HVAC_Read_OPCODE = 0x2304,
        HVAC_Control_OPCODE = 0x2306,
    }

    /// <summary>
    /// HVAC 模块通用操作码(读取X, 设置X+2)
    /// </summary>
    public enum DeviceGenericOperationCode
    {
        enumReadHVACHostInfoYU4 = 0x2100,
        enumSetHVACHostInfoYU4 = 0x2102,
        enumReadHVACHostInfoYU128 = 0x2104,
        enumSetHVACHostInfoYU128 = 0x2106,
        /// <summary>
        /// This set code has no read member in this enum, and no member uses 0x2108.
        /// </summary>
        enumSetHVACHostInfo = 0x210A,
        enumReadHVACDS18B20InfoYUR1 = 0x210C,
        enumSetHVACDS18B20Info = 0x210E,
        enumReadMultiSlaveEnableChooseYUR1 = 0x2110,
        enumSetMultiSlaveEnableChooseYUR1 = 0x2112,
        enumReadCoolingKeepTimeYU4 = 0x2114,
        enumSetCoolingKeepTimeYU4 = 0x2116,
        /// <summary>
        /// The fan voltage write code is named Save rather than Set but still sits at read + 2.
        /// </summary>
        enumReadFanVoltageYU4 = 0x2118,
        enumSaveFanVoltageYU4 = 0x211A,
        enumReadSpecialCompressONOFFDelayYU4 = 0x211C,
        enumSetSpecialCompressONOFFDelayYU4 = 0x211E,
        enumReadSpecialCoolingLogicYU4 = 0x2120,
        enumSetSpecialCoolingLogicYU4 = 0x2122,
        enumReadSpecialFanProtectDelayYU4 = 0x2124,
        enumSetSpecialFanProtectDelayYU4 = 0x2126,
        enumReadSpecialPMWOutputYU4 = 0x2128,
        enumSetSpecialPMWOutputYU4 = 0x212A,
        enumReadSpecialRelayDelayYU4 = 0x212C,
        enumSetSpecialRelayDelayYU4 = 0x212E,
        /// <summary>
        /// The relay test status has only a set code here, and no member uses 0x2130.
        /// </summary>
        enumSetRelayTestStatus = 0x2132,
    }

    /// <summary>
    /// 红外发射模块操作码(读取X, 设置X+2)
    /// </summary>
    public static class UDPProtocol
    {
        /// <summary>
        /// These first three read codes are 4 apart (0x2200, 0x2204, 0x2208), with no set constant
        /// between them.
        /// </summary>
        public const int MSG_BusPro_ReadChinaIRRmksConfig = 0x2200;
        public const int MSG_BusPro_ReadSingleInfraredCodeConfig = 0x2204;
        public const int MSG_BusPro_ReadInfraredTemperatureEnableConfig = 0x2208;
        public const int MSG_BusPro_ReadInfraredTemperatureConfig = 0x220C;
        public const int MSG_BusPro_SetInfraredTemperatureConfig = 0x220E;
        public const int MSG_BusPro_ReadInfraredTemperatureRowCnt = 0x2210;
        public const int MSG_BusPro_SetInfraredTemperatureRowCnt = 0x2212;
        public const int MSG_BusPro_ReadInfraredSingleTemperatureRow = 0x2214;
        public const int MSG_BusPro_SetInfraredTemperatureRow = 0x2216;
        public const int MSG_BusPro_ReadChinaIRUniversalTestParam = 0x2218;
        public const int MSG_BusPro_SetChinaIRUniversalTestParam = 0x221A;
        public const int MSG_BusPro_ReadChinaIRSerialConfig = 0x221C;
        public const int MSG_BusPro_SetChinaIRSerialConfig = 0x221E;
        public const int MSG_BusPro_ReadInfraredEnableConfig = 0x2220;
        /// <summary>
        /// This write code drops the BusPro prefix but still pairs with the read code 0x2220.
        /// </summary>
        public const int MSG_WriteInfraredEnableConfig = 0x2222;
        /// <summary>
        /// This read code has no matching write constant in this class.
        /// </summary>
        public const int MSG_ReadInfraredToControlAddress = 0x2224;
    }
}
