/*
 * Gathers the numeric codes shared by the device code. These are device function types in
 * FunctionList, how a device was added, an offline classification, target control types and the
 * upgrade result. Under DeviceConfigLargeAndSmallType there is also a three-level scheme of large
 * type, small type and per-category property, matching the device configuration menus described in
 * its comments. Every member has an explicit number, and code that casts between these enums and
 * integers depends on those numbers. FunctionList uses hexadecimal codes whose high byte groups
 * related modules, such as 0x1xx for the light modules and 0x9xx for the music ones, and its
 * members are not listed in numeric order. FunctionList has no member with value 0, so
 * default(FunctionList) and an unset field of that type hold 0, not UnKown (0xFFFF).
 */
namespace DeviceCommon
{
    //通用的设备类型
    public class CommonEnum
    {
        /// <summary>
        /// Each value equals the length it names, so (int)Has60Coutent is 60 and can be used
        /// directly as a limit.
        /// </summary>
        public enum EnviroButtonSettingMaxLength { Has36Coutent = 36, Has60Coutent = 60 }
        #region 枚举功能列表
        /// <summary>
        /// 枚举功能列表
        /// </summary>
        public enum FunctionList
        {
            /// <summary>
            /// 默认值，未知设备类型
            /// </summary>
            UnKown = 0xFFFF,

            /// <summary>
            /// 未知设备类型
            /// </summary>
            Other = 0xFFFE,

            /// <summary>
            /// 调光模块
            /// </summary>
            LightDimming = 0x100,

            /// <summary>
            /// 开关模块
            /// </summary>
            LightSwitch = 0x101,

            /// <summary>
            /// DALI模块
            /// </summary>
            LightDALI = 0x107,

            /// <summary>
            /// RGB模块
            /// </summary>
            LightRGB = 0x103,

            /// <summary>
            /// 窗帘卡带 (模块)
            /// </summary>
            CurtainModule = 0x202,

            /// <summary>
            /// 窗帘卡带 (紧迪公模)
            /// </summary>
            CurtainTrietex = 0x200,

            /// <summary>
            /// 窗帘卡带 (罗拉公模)
            /// </summary>
            CurtainRoller = 0x201,

            /// <summary>
            /// 干接点模块
            /// </summary>
            DryContact = 0x400,

            /// <summary>
            /// 按键面板
            /// </summary>
            Button = 0x401,

            /// <summary>
            /// 空调模块
            /// </summary>
            HVAC = 0x700,

            /// <summary>
            /// 空调面板
            /// </summary>
            ACPanel = 0x703,

            /// <summary>
            /// 地暖模块
            /// </summary>
            FoolHeat = 0x800,

            /// <summary>
            /// 地暖面板
            /// </summary>
            FoolHeatPanel = 0x801,

            /// <summary>
            /// 音乐模块
            /// </summary>
            MusicModel = 0x900,

            /// <summary>
            /// 第三方音乐模块
            /// </summary>
            ThirdPartMusic = 0x901,

            /// <summary>
            /// 音乐面板
            /// </summary>
            MusicPanel = 0x902,

            /// <summary>
            /// 自定义音乐模块
            /// </summary>
            CustomMusic = 0x903,

            /// <summary>
            /// 自定义音乐模块
            /// </summary>
            HomePlayMusic = 0x904,

            /// <summary>
            /// 自定义音乐模块
            /// </summary>
            SpeakMusic = 0x905,

            /// <summary>
            /// 自定义音乐模块
            /// </summary>
            HopeMusic = 0x906,

            /// <summary>
            /// 安防模块
            /// </summary>
            SecurityModule = 0xA00,

            /// <summary>
            /// 新风面板
            /// </summary>
            FreshAirPanel = 0x1300,

            /// <summary>
            /// IR模块
            /// </summary>
            IRKey = 0x300,

            /// <summary>
            /// UV模块
            /// </summary>
            UV = 0x6400,
        }
        #endregion

        /// <summary>
        /// Starts at 1, so 0, the value of an unset DeviceAddType, has no name, and Enum.IsDefined
        /// returns false for it.
        /// </summary>
        public enum DeviceAddType
        {
            /// <summary>
            /// 在线搜索添加
            /// </summary>
            OnlineSearch = 1,

            /// <summary>
            /// 离线添加
            /// </summary>
            OffLineAdd = 2
        }

        /// <summary>
        /// Values 0 to 11 are contiguous, and Overview and None sit apart at 254 and 255. Every
        /// value fits in one byte.
        /// </summary>
        public enum OFFlineDeviceClassify
        {
            /// <summary>
            /// Mesh is 0, so an unset OFFlineDeviceClassify reads as Mesh rather than None.
            /// </summary>
            Mesh = 0,
            Dimmer = 1,
            Relay = 2,
            Curtain = 3,
            Panle = 4,
            Music = 5,
            Sensor = 6,
            DryContact = 7,
            IR = 8,
            HVAC = 9 ,
            FH=10,
            SystemDevice = 11,
            Overview = 254,
            None = 255
        }

        /// <summary>
        /// Apart from Invalid, values run from 85 to 115 with gaps at 90, 91, 93, 97 to 99 and 113.
        /// Casting one of those gap numbers yields an unnamed value: ToString returns just the
        /// digits and Enum.IsDefined returns false.
        /// </summary>
        public enum TargetControlType
        {
            /// <summary>
            /// Invalid is 0, so default(TargetControlType) is Invalid.
            /// </summary>
            Invalid = 0,
            Scene = 85,
            Sequence = 86,
            TimerSwitch = 87,
            UniversalSwitch = 88,
            SingleChannelControl = 89,
            CurtainSwitch = 92,
            GPRSControl = 94,
            PanelControl = 95,
            PressKeyContinuously = 96,
            BroadcastScene = 100,
            BroadcastChannel = 101,
            SecurityModule = 102,
            MusicControl = 103,
            UniversalControl = 104,
            /// <summary>
            /// LinkPage is 105 here but 15 in BasicInfoProertie, so casting a value from one enum
            /// to the other does not land on the same name.
            /// </summary>
            LinkPage = 105,
            DALIAreaDimmer = 106,
            RGBAjust = 107,
            InfraredControl = 108,
            LogicLightControl = 109,
            LogicScene = 110,
            Valid_InValid = 111,
            LCD_LEDSleep = 112,
            GroupControl = 114,
            RGBControl = 115
        }

        /// <summary>
        /// Success is 0, so an UpgradStatus that was never assigned reads as Success; Failed has to
        /// be set explicitly.
        /// </summary>
        public enum UpgradStatus
        {
            Success = 0,
            Failed = 1
        }

        #region 枚举体类型
        /// <summary>
        /// Holds no data, only nested enums. LargeType picks the top menu, each small-type enum
        /// picks a second-level entry within one category, and each property enum names a setting
        /// of that category. LargeType values are not contiguous (0, 1, 2, 4, 5, 7, 8, 9, 19, 20),
        /// so a loop over a numeric range would meet unnamed values; Enum.GetValues lists only the
        /// named ones.
        /// </summary>
        public class DeviceConfigLargeAndSmallType
        {
            /// <summary>
            /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，需要把对应的枚举更改掉，原来的灯对应是Light,现在一级菜单的灯光这个是包括窗帘和灯光的,所以有包括两个枚举体值域，即灯光大类一级菜单，还有个灯光小类，二级菜单分别是：开关模块、调光模块、红绿蓝用灯,所以灯光大分类0和灯光小分类1都是对应的灯光菜单；
            /// 窗帘一级菜单也有一个分类为2，也有窗帘二级菜单分类的从0开始 0-2的枚举类型，
            /// 还有按键对应的一级菜单是：按键
            /// 传感器对应的一级菜单是：遥控传感器
            /// 空调模块对应的一级菜单是：暖通（HVAC）
            /// 地暖模块对应的一级菜单是：地暖（分E+和普通）
            /// 地暖二级菜单：地暖控制器 Eplus地暖控制器
            /// 音乐模块对应的一级菜单是：智加音乐
            ///
            /// 真实的智能设备界面名字跟枚举名对应不上，具体的按逻辑来修改
            ///
            /// 个别类型，没有一级菜单，但是也要增加一个枚举体类型，下次并入菜单栏，比如IR发射和第三方是乐模块等
            /// </summary>
            public enum LargeType
            {
                /// <summary>
                /// 智能设备界面的总览,以及基本信息，
                /// </summary>
                basicInfo = 0,

                /// <summary>
                /// 智能设备界面的灯光总览界面对应的枚举体,需要进一步的设置，把窗帘的外面包起来的枚举体
                /// </summary>
                light = 1,

                /// <summary>
                /// 智能设备界面的窗帘总览界面对应的枚举体
                /// </summary>
                curtain = 2,

                /// <summary>
                /// 智能设备界面的按键总览界面对应的枚举体
                /// </summary>
                button = 4,

                /// <summary>
                /// 智能设备界面的传感器总览界面对应的枚举体
                /// </summary>
                sensor = 5,

                /// <summary>
                /// 智能设备界面的空调总览界面对应的枚举体
                /// </summary>
                ac = 7,

                /// <summary>
                /// 智能设备界面的地暖总览界面对应的枚举体
                /// </summary>
                fh = 8,
                /// <summary>
                /// 智能设备界面的音乐总览界面对应的枚举体
                /// </summary>
                music = 9,

                /// <summary>
                /// 智能设备界面的新风总览界面对应的枚举体,现在却是没有独立的总览，不过为了防止枚举值不够就先拟定
                /// </summary>
                freshair = 19,
                /// <summary>
                /// 智能设备界面的第三方控制界面
                /// </summary>
                thethirdpart = 20
            }

            /// <summary>
            /// 基本信息小分类
            /// </summary>
            public enum BasicInfoSmallType
            {
                /// <summary>
                /// basicInfo is 0 both here and in LargeType.
                /// </summary>
                basicInfo = 0
            }

            /// <summary>
            /// Starts at 5 and jumps from 7 to 14, so 0 to 4 and 8 to 13 have no names. Each
            /// member's number is fixed and cannot be inferred from its position.
            /// </summary>
            public enum BasicInfoProertie
            {
                Backlight = 5,
                TemperatureType = 6,
                TemperatureBroadcast = 7,
                ShortCut = 14,
                LinkPage = 15,
                StandbyTime = 16,
                SceenTime = 17,
                UIStyle = 18,
                Language = 19,
                PageEnable = 20,
                Enviroment = 21,
                DateAndTime = 22,
                CurrentVoltage = 23,
                SleepEnable = 24,
                HumidityCompensation = 25
            }

            /// <summary>
            /// 设备配置灯光小分类枚举体
            /// </summary>
            public enum LightSmallType
            {
                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实灯光开关二级菜单要分成开关模块、调光模块、RGB模块
                /// </summary>
                /// <summary>
                /// 智能设备界面对应的灯光开关二级菜单前过滤标识符是Button
                /// </summary>
                button = 12

            }
            /// <summary>
            /// Contiguous from 0 to 10. remark is 0, as in every property enum here except
            /// BasicInfoProertie, so an unset value reads as remark.
            /// </summary>
            public enum LightPropetie
            {
                /// <summary>
                ///备注
                /// </summary>
                remark = 0,
                /// <summary>
                ///最小值限制
                /// </summary>
                LoadMinLimit = 1,

                /// <summary>
                ///最大值限制
                /// </summary>
                LoadMaxLimit = 2,

                /// <summary>
                ///最大等级
                /// </summary>
                LoadMaxLevel = 3,

                /// <summary>
                ///亮度曲线
                /// </summary>
                Curve = 4,

                /// <summary>
                ///开关延时
                /// </summary>
                SwitchDelay = 5,

                /// <summary>
                ///保护延时
                /// </summary>
                ProtectDelay = 6,

                /// <summary>
                ///功率
                /// </summary>
                Power = 7,

                /// <summary>
                ///按键
                /// </summary>
                Button = 8,

                /// <summary>
                /// 温度值
                /// </summary>
                Temperature = 9,


                /// <summary>
                /// IconType has a different number in each property enum that has it: 10 here, 5 in
                /// CurtainPropertie and 8 in ButtonPropertie.
                /// </summary>
                IconType=10
            }
            /// <summary>
            /// button is 3 here, 12 in LightSmallType and 1 in ButtonSmallType, so a small-type
            /// number means something only together with the enum it came from.
            /// </summary>
            public enum CurtainSmallType
            {

                /// <summary>
                /// 老大说的窗帘车板，也是属性中分为窗帘和百叶窗帘是按键，窗帘面板
                /// </summary>
                button = 3

            }
            public enum CurtainPropertie
            {
                remark = 0,
                runtime = 1,
                Motordirection = 2,

                //配置文件中获取命令的
                JobTime = 3,
                Button = 4,

                /// <summary>
                /// 按键图标选择
                /// </summary>
                IconType=5
            }

            /// <summary>
            /// 设备配置小分类枚举体,ACPanle只是设备指示灯改变了一下而已，下面都一样
            /// </summary>
            public enum ACSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的空调二级菜单是暖通（HVAC）
                /// </summary>

                /// <summary>
                /// 智能设备界面对应的空调二级菜单是HVAC
                /// </summary>
                HVAC = 0

            }
            /// <summary>
            /// Members 0 to 5, remark through TemperatureCompensate, have the same names and
            /// numbers as in FHPropertie. From 6 on the two differ, apart from Propertie, which is
            /// 10 in both, and EnviroTemperature is 11 here but 14 in FHPropertie.
            /// </summary>
            public enum ACPropertie
            {
                remark = 0,
                mode = 1,
                TemperatureType = 2,
                TemperatureRange = 3,
                TemperatureSource = 4,
                TemperatureCompensate = 5,
                Fan = 6,
                SwingFan = 7,
                OperationType = 8,
                SaveEnergy = 9,
                Propertie = 10,


                /// <summary>
                /// 室温
                /// </summary>
                EnviroTemperature=11

            }



            /// <summary>
            /// 设备配置小分类枚举体.FHPanle不清楚是干嘛的
            /// </summary>
            public enum FHSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的地暖二级菜单有有：地暖 Factory_Setting  地暖控制器 FH_Board  Eplus地暖控制器 FH_Eplus_Board
                /// </summary>

                /// <summary>
                /// 智能设备界面对应的地暖二级菜单标识符FHPanle,不清楚干嘛的
                /// </summary>
                FHPanle = 2

            }
            /// <summary>
            /// Contiguous from 0 to 15. mode is 1 here as in ACPropertie and FreshAirPropertie,
            /// while fhmode at 11 is a separate member.
            /// </summary>
            public enum FHPropertie
            {
                remark = 0,

                /// <summary>
                /// 工作模式
                /// </summary>
                mode = 1,
                TemperatureType = 2,
                TemperatureRange = 3,
                TemperatureSource = 4,
                TemperatureCompensate = 5,
                FHControlType = 6,
                FHCycle = 7,
                pmw = 8,
                speed = 9,
                Propertie = 10,
                fhmode = 11,
                timmer = 12,
                relaychannel = 13,

                /// <summary>
                /// 室温
                /// </summary>
                EnviroTemperature=14,

                /// <summary>
                /// 温控点的模式温度
                /// </summary>
                ModeTempreture=15

            }



            /// <summary>
            /// 设备配置小分类枚举体.新风都没有是小分类了
            /// </summary>
            public enum FreshAirSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的新风二级菜单用到freshairsys
                /// </summary>

                /// <summary>
                /// 智能设备界面对应的灯光开关二级菜单标识符是freshairsys,不知道，按照老大指示标识符用freshairsys
                /// </summary>
                freshairsys = 0

            }
            /// <summary>
            /// Shares member names with ACPropertie but not their numbers: Fan is 2 here and 6
            /// there, TemperatureType 3 against 2, TemperatureSource 6 against 4, and Propertie 7
            /// against 10. A value cast between the two lands on the wrong member.
            /// </summary>
            public enum FreshAirPropertie
            {
                remark = 0,
                mode = 1,
                Fan = 2,
                TemperatureType = 3,
                TemperatureRange = 4,
                TemperatureCompensate = 5,
                TemperatureSource = 6,
                Propertie = 7,
                display = 8,
            }

            /// <summary>
            /// 音乐模块小分类
            /// </summary>
            public enum MusicSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的新风二级菜单用到musicmodule
                /// </summary>

                /// <summary>
                /// 智能设备界面对应的灯光开关二级菜单标识符是freshairsys,不知道，按照老大指示小分类叫musicmodule，大类叫musicmodule
                /// </summary>
                musicmodule = 0,
                /// <summary>
                /// Sits between musicmodule at 0 and musicPanle at 2. LargeType also has a separate
                /// thethirdpart at 20, which has its own TheThirdPartSmallType.
                /// </summary>
                ThirdPart=1,
                /// <summary>
                /// 智加音乐面板
                /// </summary>
                musicPanle=2

            }

            /// <summary>
            /// Porpertie is 3 here, a different number and spelling from the Propertie members of
            /// the other property enums.
            /// </summary>
            public enum MusicPropertie
            {
                remark = 0,
                SourceEnable = 1,
                SourceChoose = 2,
                Porpertie = 3,
            }
            /// <summary>
            /// 安防小分类的枚举
            /// </summary>
            public enum SensorSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的安防二级菜单是：遥控传感器 Motion  干接点 DryContact IR发射器 IrDevice 第三方控制器 ThirdParty
                /// </summary>
                /// <summary>
                /// 智能设备界面对应的遥控传感器二级菜单标识符是motion
                /// </summary>
                motion = 1
            }

            /// <summary>
            /// Only three members, 0 to 2; an unset value reads as remark.
            /// </summary>
            public enum SensorPropertie
            {
                remark = 0,
                enable = 1,
                sensitivity = 2,

            }


            /// <summary>
            /// 按键模式的枚举
            /// </summary>
            public enum ButtonSmallType
            {

                /// <summary>
                /// 智能设备界面左边一级菜单有：总览、基本信息、灯光信息、窗帘信息、空调模块、地暖模块、智加音乐、新风面板、安防模块，真实的按键二级只有1个
                /// </summary>
                button = 1
            }

            /// <summary>
            /// Value 6 is skipped: statuslightcolor is 5 and TargetValid is 7, so casting 6 to this
            /// enum gives an unnamed value.
            /// </summary>
            public enum ButtonPropertie
            {
                remark = 0,
                mode = 1,
                dimmingenable = 2,
                savedimming = 3,
                statuslight = 4,
                statuslightcolor = 5,

                /// <summary>
                /// 状态灯默认值
                /// </summary>
                TargetValid=7, 
                IconType=8

            }


            /// <summary>
            /// 第三方模块的小分类,分为RS485和RS232
            /// </summary>
            public enum TheThirdPartSmallType
            {
                /// <summary>
                /// 232的
                /// </summary>
                RS232 = 0,
                /// <summary>
                /// 485的
                /// </summary>
                RS485
            }
        }
        #endregion
    }
}
