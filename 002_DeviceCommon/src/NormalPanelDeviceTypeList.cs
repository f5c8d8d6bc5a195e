/*
 * Holds only static integer arrays of panel device-type codes, and each array lists the types that
 * share one panel family, feature or layout. A single code often sits in many arrays, so several
 * rules can hold for one device at once. Type 2117, for example, is in the touch, hide-backlight,
 * click-sound, sensor, standby and sleep lists. Arrays with equal contents, such as the 2117–2122
 * lists, are still separate arrays and must be edited one by one. readonly only stops a field from
 * being given a new array; the elements of every array can still be changed in place.
 */
using System;

namespace DeviceCommon
{
    //三位一体版的不同表面板列表,1=只支持酒店简单模式；2=操作跟酒店2代模式相同，没有高级设置；3=支持操作模式和高级设置
    [Serializable]
    public static class NormalPanelDeviceTypeList
    {
        #region 当前软件设备类型单个433面板列表

        //普通单个433面板列表
        public static readonly int[] RENVETONormalPanelDeviceTypeList = new int[] { 216, 217,218, 219, 220, 221, 222, 223,224,225,226,227, 242, 243,244, 245, 246, 247, 248,241, 249, 250, 251, 252, 253, 254, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265, 266, 267, 268, 269, 270, 271, 272, 273, 274, 275, 276, 277, 278, 279, 280, 281, 282, 283,284, 285, 286, 287, 288, 289, 290, 291, 292, 293, 294, 295, 296, 297, 298, 299,3050,3051,3052,3053,2001,2002,2003,2004,2005,2006,2007,2008,2010,2011,2012,2013,2014,2015,2016,2017,2018,2019,2020,2021,2022,2023,2024,2025,2026,2027,2028,2029,2030,2031,2032,2033,2034,2035,2036,2037,2038,2039, 2040, 2041, 2042, 2043, 2044, 2045, 2046, 2047, 2048, 2049, 2050, 2051, 2052, 2053, 2054, 2055, 2056, 2057, 2058, 2059, 2060, 2061, 2062, 2063, 2064, 2065, 2066, 2067, 2068, 2069, 2070, 2071, 2072, 2073, 2074, 2075, 2076, 2077, 2078, 2079, 2080, 2081, 2082, 2083, 2084,2159, 2085,2086,2087,2088,2089,2090,2091,2092,2093,2094,2095,2096,2097,2098,2099,2100,2101, 2102, 2103, 2104, 2105, 2106, 2107, 2108, 2109, 2110, 2111, 2112, 2113, 2114, 2115, 2116, 2117, 2118, 2119, 2120, 2121, 2122, 2123, 2124, 2125,2126,2127,2128,2129,2130,2131,2132,2133,2137,2138,2139,2140,2156,2157,2141,2142,2143,2144,2145,2146,2187,2147,2148,2149,2150,2151,2152,2153,2154,2155, 2160, 2161, 2163, 2164, 2165, 2166, 2167, 5003, 5005,5030,5031,5032,5033,5034,5035,5036,5037,5038,5039,5040,5041,5042,5043,5044,5045,5046,5047,5048,5049,5050,5051,5052,5053,5054, 5055, 5056, 5057, 5058, 5059, 5060, 5061, 5062, 5063, 5065, 5066,5064,
            5069, 5070, 5071, 5072, 5073, 5074,5067, 5068, 5069, 5070, 5071, 5072, 5073, 5074, 5075,5076,5077,5078,5079, 6101, 7000, 7001, 7002, 7003, 7004, 7005, 7006, 7007, 7008, 12100, 12101,12128, 12130,12131,12132,12133,12137,12138,12139,12140, 12156, 12157 };

        //常规圆圈按键
        public static readonly int[] NormalRoundButtonPanelDeviceType = new int[] { 2019, 2020, 2021, 2040, 2041, 2042, 2043,
        2096, 2097, 2098, 2099, 2100, 2101, 2141 , 2142, 2143, 2144, 2145, 2146, 2187, 2147, 2148, 2149, 2150, 2151, 2152, 2163, 2164, 2165, 2166, 2167,5034, 5035, 5036, 5037,5046, 5047, 5048, 5049,5054,12100, 12101
        };

       
        //触摸按键面板的型号
        public static readonly int[] NormalTouchButtonPanelDeviceType = new int[] {223, 224, 225, 226, 2022, 2023, 2024, 2029, 2030, 2031, 2032, 2061, 2062, 2063, 2064, 2065, 2066, 2067, 2068, 2069, 2070, 2071, 2072, 2073, 2074, 2075, 2085, 2086, 2087, 2088, 2089, 2090, 2091, 2102, 2104, 2105, 2106, 2107, 2114, 2115, 2116, 2117, 2118, 2119, 2120, 2121, 2122, 2123, 2124, 2125, 2126, 2127, 2128, 2129, 2130, 2131, 2132, 2133, 2153, 2154, 2155, 5038, 5039, 5040, 5041, 5050, 5051, 5052, 5053, 5055, 5056, 5057, 5058, 5059, 5060, 5061,5075, 5078, 5076, 5077, 5079,12128, 12130, 12131, 12132, 12133 };

        //需要烧录的特殊面板列表
        public static readonly int[] ZenvidexPanleDeviceList = new int[] { 2109, 2110, 2111, 2112, 2113};
        /// <summary>
        /// Kept apart from ZenvidexPanleDeviceList. The two arrays share no code, so a device found
        /// in one is never found in the other. All of 2032–2039 also fall inside the general
        /// single-panel list. 2033–2039 are in minPanelwithoutBacklightDeviceType, while 2032 is in
        /// the touch list and the old-IC touch list instead. The newer codes 2109–2113 are in
        /// minHidePanelBacklightDeviceType and not in the no-backlight list. So a type such as 2035
        /// matches the no-backlight list, and 2110 matches the hide-backlight list.
        /// </summary>
        public static readonly int[] ZenvidexOldPanleDeviceList = new int[] { 2032, 2033, 2034, 2035, 2036, 2037, 2038, 2039 };

        //开和关都有独立组合功能选项的面板列表
        public static readonly int[] WithCombinationONAndOFFDeviceType = new int[] { 2160, 2161 };

        //带服务器IP和端口设置的特殊面板
        public static readonly int[] minNormalPanleWithServerTypeDeviceType = new int[] { 2163, 2164, 2165, 2166, 2167 };

        //需要隐藏背光设置的面板类型
        public static readonly int[] minHidePanelBacklightDeviceType = new int[] { 2109, 2110, 2111, 2112, 2113, 2117, 2118, 2119, 2120, 2121, 2122 };

        /// <summary>
        /// Holds the same three codes as minPanelBacklightinParam2DeviceType, but as a distinct
        /// array, so adding a type here does not add it there. Types 242–244 are also in the
        /// general single-panel list, the no-infrared list and the no-temperature list. A device of
        /// type 243 therefore matches all of these checks at once. None of the three is in
        /// minHidePanelBacklightDeviceType, so for them the status-light list and the
        /// backlight-hiding list give different answers.
        /// </summary>
        public static readonly int[] minHidePanelStatulightDeviceType = new int[]{242, 243, 244 };

        //从0xC0000000-0xC0000005中读取背光电平的面板
        public static readonly int[] minPanelBacklightinParam2DeviceType = new int[] { 242, 243, 244 };

        //设备类型用于删除不支持背光功能的面板
        public static int[] minPanelwithoutBacklightDeviceType = new int[] { 2033, 2034, 2035, 2036, 2037, 2038, 2039, 2092, 2093, 2130, 2085, 2086, 2087, 2088, 2089, 2090, 2091, 2104, 2105, 2106, 2107, 2124, 2125, 2126, 2127, 2128, 2129, 2130, 2131, 2132, 2133, 12128,12130,12131,12132,12133};

        //不支持双按键的面板
        public static readonly int[] minPanelDoesNotHaveDoubleClickDeviceType = new int[] { 2001, 2002, 2003, 2004, 2005, 2006, 2007, 2008, 2076, 2080, 2081, 2082, 2083, 2084, 2092, 2093, 2094, 2095, 2109, 2110, 2111, 2112, 2113, 2114, 2115, 2116, 2159, 2160, 2161};

        //不支持按键灯控制的灯类型
        public static readonly int[] WithoutKeyLockeyDeviceType = new int[] { 2109, 2110, 2111, 2112, 2113, 2114, 2115, 2116, 2153, 2154, 2155 };

        //有按键闪烁开关的面板
        public static readonly int[] WithButtonClickSound = new int[] { 2117, 2118, 2119, 2120, 2121, 2122 };

        //有按键传感器开关的面板
        public static readonly int[] WithButtonSensor = new int[] { 2117, 2118, 2119, 2120, 2121, 2122 };

        //带按键传感开关 隐藏按键闪烁开关的面板
        public static readonly int[] WithButtonSensorTriggleKey = new int[] { 2117, 2118, 2119, 2120, 2121, 2122 };

        //没有红外接收的面板
        public static readonly int[] minPanelDoesNotHaveIrreceiverDeviceType = new int[] { 
        223, 224, 225, 226, 242, 243, 244, 2022, 2023, 2024, 2061, 2062, 2063, 2064, 2065, 2067, 2068, 2076, 2077, 2078, 2079, 
        2085, 2086, 2087, 2088, 2089, 2090, 2091, 2092, 2093, 2094, 2095, 2096, 2097, 2098, 2099, 2102,5064, 5065, 5066, 5071, 5072, 
        7000, 7001, 7002, 7003, 7004, 7005, 7006, 7007, 7008,
        2100, 2101, 2102, 2104, 2105, 2106, 2107, 2109, 2110, 2111, 2112, 2113, 
        2114, 2115, 2116, 2117, 2118, 2119, 2120, 2121, 2122, 2124, 2125, 2126, 2127, 2128, 2129, 2130, 2131, 2132, 2133, 
        2137, 2138, 2139, 2140, 2156, 2157, 2141, 2142, 2143, 2144, 2145, 2146, 2187, 2147, 2148, 2149, 2150, 2151, 2152, 2153, 2154, 2155,
        2163, 2164, 2165, 2166, 2167,12100, 12101,12128, 12130,12131,12132,12133, 12137, 12138, 12139, 12140,12156,12157
        };

        //旧IC的触摸键面板类型
        public static readonly int[] NormalTouchButtonPanelOldIcDeviceType = new int[] { 223, 224, 225, 226, 2022, 2023, 2024, 2029, 2030, 2031, 2032,2102 };

        //专门针对特定客户面板的设备类型
        public static readonly int[] NormalRoundButtonPanelE0E2SpecialDeviceType = new int[] { 2019, 2020, 2021, 2040, 2041, 2042, 2043 };

        //大按键面板列表
        public static readonly int[] PanelBigButtonDeviceList = new int[] { 
        2001, 2002, 2003, 2004, 2010, 2011, 2012, 2013, 2025, 2026, 2044, 2045, 2046, 2047, 2048, 2049, 2050, 
        2051, 2108, 2160, 2161 
        };

        //机械式铜色按键面板
        public static readonly int[] PanelWithAtmega32ICAlriZa = new int[] { 2080, 2081, 2082, 2083, 2084,2094,2095,2159 };

        //没有温度检测的普通面板列表
        public static readonly int[] PanelTorlelorPanelWithOutTemperature = new int[] { 239,242, 243, 244, 2005, 2006, 2007, 2008 };

        //没有自动清缓存操作的面板
        public static readonly int[] minPanle14KeyDeviceType = new int[] { 2093, 2092 };

        //支持OLED功能的按键面板
        public static readonly int[] minNewOLEDDeviceType = new int[] {7004,
            7007,7008,7009
        };

        //触摸按键的特殊处理
        public static readonly int[] SYVEZASpeicalBigButtonPanelDeviceType = new int[] { 5062, 5063,5064,5069,5070,5071,5072,5073,5074,7000,7001,7002,7003,7004,7005,7006,7007,7008 };

        //支持OLED状态显示的按键面板
        public static readonly int[] SYVEZAWithOLEDStatus = new int[] { 7004, 7007, 7008, 7009,5072 };

        //支持待机开关的面板
        public static readonly int[] WithStandbyFunctionPanleDeviceType = new int[]{ 2117,2118,2119,2120,2121,2122,2141, 2142, 2143, 2144, 2145,
                                                                                    2146, 2147, 2148, 2149, 2150, 2151, 2152, 2153, 2154, 2155,
                                                                                    2163, 2164, 2165, 2166, 2167,2187
                                                                                  };

        //无线面板4建和5建的未知设备类型，进入高级设置无法判断，直接用特例透传
        public static readonly int[] WirelessSimpleFloorHeatingDeviceTypeList = new int[] { 5003, 5005 };

        //有睡眠开关功能的面板
        public static readonly int[] minPanelHasSleepFunPanelDeviceType = new int[] { 2100, 2101, 2114, 2115, 2116, 7004, 7005, 7006,7007,7008, 2117, 2118, 2119, 2120, 2121, 2122, 2123,
                                                                                    2124, 2125, 2126, 2127, 2128, 2129, 2130, 2131, 2132,
                                                                                    2133, 2141, 2142, 2143, 2144, 2145, 2146, 2187, 2147, 2148, 2149, 2150, 2151,
                                                                                    2152, 2153, 2154, 2155, 2163, 2164, 2165, 2166, 2167,
                                                                                    12100, 12101, 12128, 12130,12131,12132,12133
                                                                                  };

        //专用背光触摸键
        public static readonly int[] mintFZButtonTouchPanelDeviceType = new int[] { 2117,2118,2119,2120,2121,2122 };

        //铝合金4建背光触摸键面板
        public static readonly int[] mintMetal4ButtonTouchPanelDeviceType = new int[] { 2100,12100 };

        //铝合金6建背光触摸键面板
        public static readonly int[] mintMetal6ButtonTouchPanelDeviceType = new int[] { 2101,12101 };

        //特殊的3建触摸面板
        public static readonly int[] mintSpecial3ButtonTouchPanleDeviceType = new int[] { 2102 };

        //支持OLED背光的无线面板
        public static readonly int[] minWirelessOLEDDeviceType = new int[] { 5064,5071,5072,7002,7003,7004,7007,7008 };

        //支持OLED背光和加热的无线面板
        public static readonly int[] minNewOLEDWithHeatDeviceType = new int[] { 7004,5072,7008 };

        //有睡眠模式和关闭LED控制的面板列表
        public static readonly int[] minHasLEDSleepModePanleDeviceType = new int[] { 
        7004,7005,7006,7007,7008, 5072,5073,5074
        };

        //客服需要检查目标板的无线面板,目标板不是最新的需要弹出提醒框
        public static readonly int[] minWirelessOLEDCheckTargetsDeviceType = new int[] { 5064, 5071, 5072 
        };

        //特殊触摸键面板
        public static readonly int[] TorsatecTouchButtonPanelDeviceType = new int[] { 2153, 2154, 2155 };

        //支持2,4,6背光通道的触摸面板
        public static int[] TorsatecTouchButtonPanelWith2ChannelDeviceType = new int[] { 2153 };
        /// <summary>
        /// With exactly one code in each of the 2-, 4- and 6-channel arrays, a device of type 2153,
        /// 2154 or 2155 matches exactly one channel count. These types are absent from
        /// minHasBacklightChannelPanleDeviceType and from the generic 2- and 4-channel backlight
        /// lists, which hold 2100/12100 and 2101/12101. Their channel count can therefore only come
        /// from these three arrays.
        /// </summary>
        public static int[] TorsatecTouchButtonPanelWith4ChannelDeviceType = new int[] { 2154 };
        /// <summary>
        /// Type 2155 is the only 6-channel entry anywhere. The generic backlight lists stop at 1, 2
        /// and 4 channels, so this array is the only place a 6-channel count is given. Like the two
        /// arrays above it, this field is not readonly, so any code can assign it a whole new array
        /// at run time, and later lookups see that array.
        /// </summary>
        public static int[] TorsatecTouchButtonPanelWith6ChannelDeviceType = new int[] { 2155 };

        /// <summary>
        /// 伊朗特殊触摸键
        /// 带背光选项但不进入EF2189中
        /// 有公司ID选项进入EF2189中
        /// </summary>
        public static readonly int[] IranSpeicalTouchButtonPanelDeviceType = new int[] { 2073, 2074, 2075 };

        //带自定义选项的彩色的调光调色面板
        /// <summary>
        /// 彩色的调光调色面板
        /// 带自定义选项
        /// 指示灯在“开”和“关”的情况下的颜色选项，每种颜色由RGB三个分量组成，都保存在EEPROM中。
        //系统优先采用备份值（备份EEPROM的最后一个字节值）。
        //如果备份值不是某个表面板的已知标志，则该表面板的专用EEPROM作为按键灯的光源；如果备份值表示无按键灯，则专用EEPROM中的颜色值无效。
        //如果EEPROM的最后一个字节（备份值）异常，则采用第一个字节作为备份值开关灯。第一个字节是默认（软件生产时的默认值）的开键灯。《EEPROM分配.doc》（见WQEKNX53源码）对那些保存颜色参数的EEPROM（500-516，613-629）有明确分配。但对备份值信息必须自己确定，以下备份值的分配可供参考：

        //0xA0    三个按键面板，地址0xFF63-0xFF6B
        //0xA1    二个按键面板，地址0xFFFB-0xFFFF
        //0xA2    三个按键面板，地址0xFF2C-0xFF34
        //0xA3    三个按键面板，地址0xFF9A-0xFF9E
        //0xA4    四个按键面板，地址0xFF9F-0xFFA3
        //0xA5    四个按键面板，地址0xFF15-0xFF19
        //0xA6    六个按键面板，地址0xFFA4-0xFFA9
        //0xA7    六个按键面板，地址0xFF1A-0xFF1F
        //0xA8    三个按键面板，地址0xFEC5-0xFEC9
        //0xA9    四个按键面板，地址0xFECA-0xFECF

        //0x5C    三个按键面板，地址0xFF70-0xFF6F
        //0x5D    二个按键面板，地址0xFF63-0xFF62
        //0x5E    三个按键面板，地址0xFF3C-0xFF3B
        //0x5F    三个按键面板，地址0xFFB7-0xFFB6
        //0x60    四个按键面板，地址0xFFB5-0xFFB4
        //0x61    四个按键面板，地址0xFF2E-0xFF2D
        //0x62    六个按键面板，地址0xFFA1-0xFFA0
        //0x63    六个按键面板，地址0xFF31-0xFF30
        //0x64    三个按键面板，地址0xFED6-0xFED5
        //0x65    四个按键面板，地址0xFED4-0xFED3	
        /// </summary>
        public static readonly int[] minWithLocalColorPanelDeviceType = new int[] { 2141, 2142, 2143, 2144, 2145, 2146, 2163, 2164, 2165, 2166, 2167 };

        //圆圈按键带背光和品控关机延时的面板
        public static readonly int[] NormalRoundButtonPanelWithoutColorDeviceType = new int[] { 2147, 2148, 2149, 2150, 2151, 2152 };

        #endregion

        #region 组合按键系列面板

        //该系列的面板列表
        public static readonly int[] WelveTroPanelDeviceType = new int[] { 2141,2142,2143,2144,2145,2146,2163,2164,2165,2166,2167,2187 };

        //单按键组合开关面板
        public static readonly int[] WelveTroOneButtonGroupPanelDeviceType = new int[] { 2143, 2164 };

        //2建组合面板
        public static readonly int[] WelveTroTwoButtonPanelDeviceType = new int[] { 2141, 2144, 2165 };

        //4建组合面板
        public static readonly int[] WelveTroFourButtonPanelDeviceType = new int[] { 2142, 2145, 2163,2187 };

        //带按键组合的的面板进入高级设置不进入相应的OP才有用
        //5建重复的不进入
        public static readonly int[] minWithButtonGroupPanelDeviceType = new int[] { 2143, 2144, 2145, 2146, 2163, 2164, 2165, 2166, 2167,2187 };
        /// <summary>
        /// These four count arrays split minWithButtonGroupPanelDeviceType. They share no code with
        /// each other, so a type matches at most one count, and every code in them comes from the
        /// parent list. The two codes here, 2143 and 2164, match
        /// WelveTroOneButtonGroupPanelDeviceType exactly.
        /// </summary>
        public static readonly int[] minWithButtonGroupPanelDeviceTypeWith1 = new int[] { 2143, 2164 };
        /// <summary>
        /// Holds only 2144 and 2165. WelveTroTwoButtonPanelDeviceType also holds 2141, but 2141 is
        /// not in the parent grouping list. So a 2141 device matches that two-button array and none
        /// of these count arrays.
        /// </summary>
        public static readonly int[] minWithButtonGroupPanelDeviceTypeWith2 = new int[] { 2144, 2165 };
        /// <summary>
        /// 2166 and 2167 are the only types with this count. They appear in WelveTroPanelDeviceType
        /// but in none of its one-, two- or four-button arrays.
        /// </summary>
        public static readonly int[] minWithButtonGroupPanelDeviceTypeWith3 = new int[] { 2166, 2167 };
        /// <summary>
        /// Holds 2145, 2163 and 2187, which is WelveTroFourButtonPanelDeviceType without 2142.
        /// Together the four count arrays cover nine of the parent list's ten codes. 2146 is in the
        /// parent list but in none of With1 to With4, so a count lookup for it finds no match.
        /// </summary>
        public static readonly int[] minWithButtonGroupPanelDeviceTypeWith4 = new int[] { 2145, 2163, 2187 };
        //特殊的RGB颜色的面板面板
        public static readonly int[] minWithRGBModePanelDeviceType = new int[] { 2141, 2142, 2143, 2144, 2145, 2146, 2163, 2164, 2165, 2166, 2167, 2187 };

        #endregion

        #region 背光模式下支持各种背光通道设备类型独立判断机制

        //背光模式下支持各种背光通道设备类型独立判断机制

        //支持带背光的面板背光分区设置选项的面板类型
        public static int[] minHasBacklightChannelPanleDeviceType = new int[] { 2100, 2101, 2114, 2115, 2116, 2123, 2124, 2125, 2126, 2127, 2128, 2129, 2130, 2131, 2132, 2133, 2147, 2148, 2149, 2150, 2151, 2152,12100,12101,12128,12130 };

        //有彩色背光的面板
        public static int[] minBacklightHasColorDeviceType = new int[] { 2100,2101, 2147,2148,2149,2150,2151,2152,12100,12101 };

        //没本延时背光的面板类型
        public static int[] minBacklightwithoutDelayTimeDeviceType = new int[] { 2147, 2148, 2149, 2150, 2151, 2152 };

        //带1路背光通道的面板类型
        public static int[] minBacklightWith1ChannelPanleDeviceType = new int[] { 2147, 2148, 2149, 2150, 2151, 2152 };

        //带2路背光通道的面板类型
        public static int[] minBacklightWith2ChannelPanleDeviceType = new int[] { 2100,12100 };

        //带4路背光通道的面板类型
        public static int[] minBacklightWith4ChannelPanleDeviceType = new int[] { 2101,12101 };

        #endregion

        #region 老酒店空调人体旧红外遥控器设备类型，比较特殊直接写程序里

        //老酒店空调人体旧红外遥控器设备类型，比较特殊直接写程序里
        public static readonly int[] mintHotelACDeviceTypeInfraredWithOld = new int[] { 0x53, 0x55, 0xA1, 0xA6, 0xA9, 0xB2, 0xB7, 0xB8 };

        #endregion

        #region 只读取页号为0的WIFI软件面板类型

        //通过判断Remark来判断是客户端还是服务器的WIFI模组需要只读页号为0的WIFI软件面板类型
        public static readonly int[] NormalWIFIPanelDeviceType = new int[] { 5000,5001, 5002, 5003, 5004, 5005, 5006, 5007, 5008, 5009, 5030,5031, 5032, 5033, 5034, 5035, 5036, 5037, 5038, 5039, 5040, 5041, 5042, 5043, 5044, 5045, 5046, 5047, 5048, 5049, 5050, 5051, 5052, 5053, 5054, 5055, 5056, 5057, 5058, 5059, 5060, 5061, 5062, 5063, 5064, 5065,5067,
            5068,5069, 5070, 5071, 5072, 5073, 5074, 5075,5078,5076,5077,5079};

        //支持新项目的WIFI软件
        //软件值可以直接读到固件升级的无线面板类型
        public static readonly int[] NormalNewWIFIPanelDeviceType = new int[] {5001,5002, 5003, 5004, 5005, 5006, 5007, 5008, 5042,5043, 5044, 5045, 5046, 5047, 5048, 5049, 5050, 5051, 5052, 5053, 5054, 5055, 5056, 5057, 5058, 5059, 5060, 5061, 5062, 5063, 5064,5065,5066, 5067,
            5068,5069, 5070, 5071, 5072, 5073, 5074, 5075,5078,5076,5077,5079};

           #endregion
    }
}
