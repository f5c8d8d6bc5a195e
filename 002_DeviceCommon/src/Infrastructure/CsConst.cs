/*
 * Process-wide static state shared by the device code: lookup caches that start empty, a merged
 * set of wireless device types, brand switches with their device lists, text constants, category
 * icons and the dry contact operation codes. The wireless set is built once at type initialization
 * by concatenating the wireless lists of other classes and removing duplicates. Later changes to
 * those source arrays therefore do not reach it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// 全局常量与全局缓存
    /// </summary>
    public static class CsConst
    {
        #region 全局缓存
        /// <summary>
        /// 工程列表
        /// </summary>
        public static List<ProjectStruct> myProjectList = new List<ProjectStruct>();
        /// <summary>
        /// Each cache starts as an empty list, and nothing in this class fills or clears it; every
        /// reader shares the same instance.
        /// </summary>
        public static List<DeviceTypeList> myDeviceTypeLists = new List<DeviceTypeList>();
        public static List<DryContactMode> myDryContactMode = new List<DryContactMode>();
        public static List<IRCodeTable> myIRCodeTable = new List<IRCodeTable>();
        public static List<IRDeviceLibraryCodeTable> myIRDeviceLibraryCodeTable = new List<IRDeviceLibraryCodeTable>();
        public static List<IRDeviceLibraryTable> myIRDeviceLibraryTable = new List<IRDeviceLibraryTable>();
        public static List<IRDeviceTable> myIRDeviceTable = new List<IRDeviceTable>();
        public static List<IRDeviceLirbraryKeyDefine> myIRDeviceLirbraryKeyDefine = new List<IRDeviceLirbraryKeyDefine>();
        public static List<MusicModule.KNXInfo> myMusicKNXInfo = new List<MusicModule.KNXInfo>();
        #endregion

        #region 设备类型
        /// <summary>
        /// 所有无线设备(无线设备的通讯超时更长): 源码中标明为无线的设备类型列表的合集
        /// </summary>
        public static int[] minAllWirelessDeviceType = Sensor_MSPUBRFDeviceTypeList.RENVETONormalWirelessSensorDeviceTypeList
            .Concat(NormalPanelDeviceTypeList.WirelessSimpleFloorHeatingDeviceTypeList)
            .Concat(NormalPanelDeviceTypeList.minWirelessOLEDDeviceType)
            .Concat(DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList)
            .Concat(DryContactDeviceType.Wireless010VDimmerWithDimmerChn)
            .Concat(DryContactDeviceType.WirelessMS04WithDimmerChn)
            .Concat(DryContactDeviceType.WirelessMS04WithDimmerCurve)
            .Concat(DryContactDeviceType.WirelessMS04WithOneCurtain)
            .Concat(DryContactDeviceType.WirelessMS04WithOneCurtainG2)
            .Concat(DryContactDeviceType.WirelessMS04WithRelayChn)
            .Concat(DryContactDeviceType.WirelessMS04WithRelayWith2Chn)
            .Concat(DryContactDeviceType.WirelessMS04WithRelayWithNewCMD)
            .Distinct().ToArray();

        //品牌版本(本版本均为关闭),品牌版本只显示各自列表中的设备
        public static bool isEltavik = false;
        public static bool isTorsatec = false;
        public static bool isZalmeBex = false;
        public static bool isFenbeNex = false;
        public static bool isCompany2 = false;
        /// <summary>
        /// All four brand device lists are empty, and the brand flags above are all false.
        /// </summary>
        public static int[] DalvoTixDeviceTypeList = new int[] { };
        public static int[] TorsatecDeviceTypeList = new int[] { };
        public static int[] ZalmebexDeviceTypeList = new int[] { };
        public static int[] FenbeNexDeviceTypeList = new int[] { };
        #endregion

        #region 字符串
        /// <summary>
        /// 未读取的固件/硬件版本
        /// </summary>
        public static string mstrUnRead = "UnRead";
        /// <summary>
        /// Unit suffixes for temperature text; they are mutable fields, not constants, so an
        /// assignment changes the text for every user.
        /// </summary>
        public static string TemperatureUnitC = "°C";
        public static string TemperatureUnitF = "°F";
        #endregion

        #region 设备分类图标(空白占位图)
        /// <summary>
        /// Each field calls BlankImage on its own, so every category holds a distinct 32 by 32
        /// bitmap, and disposing one leaves the others usable.
        /// </summary>
        public static Image NormalDevice = BlankImage();
        public static Image DimmerType = BlankImage();
        public static Image RelayType = BlankImage();
        public static Image DMXType = BlankImage();
        public static Image CurtainType = BlankImage();
        public static Image PanelType = BlankImage();
        public static Image MusicType = BlankImage();
        public static Image HeatingType = BlankImage();
        public static Image DryContactType = BlankImage();
        public static Image IRType = BlankImage();
        public static Image HVACType = BlankImage();
        public static Image SensorType = BlankImage();
        public static Image FanType = BlankImage();
        public static Image MeshType = BlankImage();
        public static Image SystemDeviceType = BlankImage();
        public static Image WirelessRelay = BlankImage();
        public static Image WirelessDimmer = BlankImage();
        public static Image WirelessCurtain = BlankImage();

        /// <summary>
        /// Returns a new bitmap on every call; nothing is cached or shared.
        /// </summary>
        static Image BlankImage()
        {
            return new Bitmap(32, 32);
        }
        #endregion

        #region 干接点操作码(读取X, 设置X+2; DLMAMF 由 DryContactDeviceType.*LowLimitReadE0A3SaveE0A1 指定)
        /// <summary>
        /// Only a read code is defined for loop names; no matching set code appears in this list.
        /// </summary>
        public const int UDPCmd_fun_loopname = 0x2000;
        /// <summary>
        /// In the 0x20xx range a set code is its read code plus 2, and HDLUDP waits for the sent
        /// code plus 1 as the reply. Reading 0x2004 expects 0x2005 and setting 0x2006 expects
        /// 0x2007, so replies here are odd and never equal a code in this range.
        /// </summary>
        public const int UDPCmd_fun_switchTime = 0x2004;
        public const int UDPCmd_set_switchTime = 0x2006;
        public const int UDPCmd_get_UDPInOutPutSet = 0x2008;
        public const int UDPCmd_set_UDPInOutPutSet = 0x200A;
        public const int UDPCmd_get_UDPInHighLimit = 0x200C;
        public const int UDPCmd_set_UDPInHighLimit = 0x200E;
        public const int UDPCmd_get_UDPInLowLimit = 0x2010;
        public const int UDPCmd_set_UDPInLowLimit = 0x2012;
        public const int UDPCmd_fun_relay = 0x2014;
        public const int UDPCmd_set_relay = 0x2016;
        public const int UDPCmd_fun_enableKeylock = 0x2018;
        public const int UDPCmd_set_enableKeylock = 0x201A;
        public const int UDPCmd_fun_enablePhKeylock = 0x201C;
        public const int UDPCmd_set_enablePhKeylock = 0x201E;
        public const int UDPCmd_fun_phkeyDLightingWays = 0x2020;
        public const int UDPCmd_set_phkeyDLightingWays = 0x2022;
        public const int UDPCmd_fun_powerDownMemory = 0x2024;
        public const int UDPCmd_set_powerDownMemory = 0x2026;
        /// <summary>
        /// DLMinMaxfENG uses the regular 0x2028/0x202A pair, separate from the DLMAMF codes below.
        /// </summary>
        public const int UDPCmd_get_DLMinMaxfENG = 0x2028;
        public const int UDPCmd_set_DLMinMaxfENG = 0x202A;
        /// <summary>
        /// This pair breaks the plus-2 pattern: the set code lies below the read code, and their
        /// replies are 0xE0A4 and 0xE0A2.
        /// </summary>
        public const int UDPCmd_get_DLMAMF = 0xE0A3;
        public const int UDPCmd_set_DLMAMF = 0xE0A1;
        public const int UDPCmd_get_ledIndicatorMode = 0x202C;
        public const int UDPCmd_set_ledIndicatorMod = 0x202E;
        public const int UDPCmd_fun_normalMode = 0x2030;
        public const int UDPCmd_set_normalMode = 0x2032;
        /// <summary>
        /// The last pair again follows the plus-2 rule, 0x2034 then 0x2036.
        /// </summary>
        public const int UDPCmd_get_hangSetup = 0x2034;
        public const int UDPCmd_set_hangSetup = 0x2036;
        #endregion
    }
}
