/*
 * Holds application-wide static state that forms and helpers read and write directly. That state
 * covers edition names and version text, language settings, download and address-management result
 * flags, device status tables, firmware-upgrade data and two ini readers. No member synchronizes
 * access. iniOthers and iniDefault start null and must be assigned before the message properties
 * are read; PublicFunction.ReadProgramNameAndVersion reads iniDefault and sets ProgramLanguage.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Net.Sockets;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Reflection.Emit;

using EIBA.Interop.Falcon;
using System.Drawing.Printing;

namespace EvtaLia._5
{
    /// <summary>
    /// Apart from the nested types every member is static, so one set of values is shared by all
    /// callers for the life of the process.
    /// </summary>
    [Serializable]
    public class PublicVariable
    {
        /// <summary>
        /// Each edition name string has a matching bool flag; of the three flags, only the last one
        /// starts true.
        /// </summary>
        public static string ProgramName = "RENVETO KNX Assistant Software";
        public static string SELDEREN_Version = "SELDEREN KNX Assistant Software";
        public static bool isSELDEREN = false;

        public static string Obvovik_Version = "Obvovik KNX Assistant Software";
        public static bool isObvovik = false;


        public static string Pelvevel_Version = "Pelvevel KNX Assistant Software";
        public static bool isPelvevel= true;


        public static string ProgramVersion = "V1.1-39";

        /// <summary>
        /// Read from iniOthers on every access, so the text follows whichever file is currently
        /// assigned, and a read while iniOthers is null throws NullReferenceException.
        /// </summary>
        public static string StrInformation
        {
            get
            {
                return iniOthers.ReadValue("Public", "00000");
            }
        }
        public static string StrWarning
        {
            get
            {
                return iniOthers.ReadValue("Public", "00001");
            }
        }
        public static string StrError
        {
            get
            {
                return iniOthers.ReadValue("Public", "00002");
            }
        }
        /// <summary>
        /// Starts as "0", the same value as constEnglish, until ReadProgramNameAndVersion replaces
        /// it.
        /// </summary>
        public static string ProgramLanguage = "0";

        public static BackgroundWorker calculationWorker = null;
        /// <summary>
        /// Three separate outcome flags, all false at start; nothing in this class resets them.
        /// </summary>
        public static bool DownLoadSuccee = false;
        public static bool DownLoadCancel = false;
        public static bool DownLoadFail = false;
 
        /// <summary>
        /// Two 16 by 64 byte tables, all zero at start, with the first index running 0-15 and the
        /// second 0-63.
        /// </summary>
        public static byte[,] groupAddressInfo = new byte[16, 64];
        public static byte[,] groupCheckNeedSendAddress = new byte[16, 64];
        public static bool IsUploadCurrentGroup = false;//是否上传当前组
        public static int CurrentGroupID = 0;

        /// <summary>
        /// Their lengths of 64 and 16 match the second and first dimensions of the tables above.
        /// </summary>
        public static byte[] LampFlickerStatue = new byte[64];
        public static byte[] GroupFlickerStatue = new byte[16];
        public static byte[] DALIAddressStatue = new byte[64];
        public static byte[] DALIGroupStatue = new byte[16];

        //所有预设开关的按键
        public static string[] strButtonChoose = { "左按键", "右按键" };
        /// <summary>
        /// English labels sit at the same indexes as strButtonChoose, so one selected index works
        /// for either list.
        /// </summary>
        public static string[] strButtonChooseEng = { "Left button", "Right button" };

        /// <summary>
        /// Nine independent flags, all false at start.
        /// </summary>
        public static bool IsAddressManageSuccess = false;       //分配地址成功
        public static bool IsAddressManageSuccess2 = false;      //分配地址成功
        public static bool IsAddressManageSuccess3 = false;      //分配地址成功
        public static bool IsAddressManageSuccess4 = false;      //分配地址成功
        public static bool IsAddressManageSuccess5 = false;      //分配地址成功
        public static bool IsAddressManageSuccess6 = false;      //分配地址成功
        public static bool IsAddressManageSuccess7 = false;      //分配地址成功
        public static bool IsAddressManageSuccess8 = false;      //分配地址成功
        public static bool IsAddressManageSuccess9 = false;      //分配地址成功

        public static bool ResponseEnable = false;      //返回使能
        public static bool IsPowerOnReadDeviceData = false;         //灯具上电速度

        public static bool IsModifyMinLevelSuccess = false;      
        public static bool IsModifyMaxLevelSuccess = false;     
        public static bool IsModifyPowerOnLevelSuccess = false;     
        public static bool IsModifyFaiLureLevelSuccess = false;

        public static bool IsManageScenesInfoSuccess = false;
        public static bool IsManageScenesColorTemperatureValue = false;
        public static bool IsManageScenesColorTemperatureType = false;

        public static byte bytCheckParam1 = 0;
        public static byte bytCheckParam2 = 0;
        public static byte bytCheckParam3 = 0;

        /// <summary>
        /// Language codes are strings, so they are compared with ProgramLanguage as text.
        /// </summary>
        public static string constChanese = "1";
        public static string constEnglish = "0";

        /// <summary>
        /// Both lists start empty and hold separate byte arrays, which may differ in length.
        /// </summary>
        public static List<byte[]> ReadMemoryForRGB = new List<byte[]>();
        public static List<byte[]> WirteMemoryForRGB = new List<byte[]>();        //假的Flash

        //总线监控
        public static Queue<IBusTelegram> myBusTelegramClass = new Queue<IBusTelegram>();

        public static List<string> OnBootModeDeviceList = new List<string>();//通道存在时候

        //静态变量
        public static string strCurMode = "";

        public static bool isSupportUpgradebyReadInfo = false;               //是否支持升级的时候读取设备信息

        public static bool isNeedCheckUpradeFirmware = true;                 //是否要CHECK升级固件是否匹配（暂时App增加升级固件后不用住手）

        public static bool isUpgradeDeviceInfoSuccess = false;               //读设备信息的时候升级成功

        public static bool isUpradeIRACCDeviceFailCauseIRACCReceiveFail = false; //设备升级成功，IRACC工作数据接收失败

        public static List<byte> IRACCVersion = new List<byte>() ;                     //当前设备中IRACC版本

        public static bool isUprageIRACCDeviceFailCauseDeviceReceiveFail = false;//设备升级名成功，但设备工作数据接收失败

        public static bool isReadIRACCVersionSucccess = false;                   //读IRACC版本是否成功

        public static bool isReadUpgradeDeviceInfoSuccess = false;               //读设备列表是否成功

        
        public static bool isUseExtendedframeForUpgradeDevice = true;           //是否使用扩展帧来升级设备，如果使用扩展帧则升级数据包变为53Bytes固定长度，约定为48Bytes

        /// <summary>
        /// Each entry carries an untyped object array, so readers must cast the elements they
        /// expect.
        /// </summary>
        [Serializable]
        public class UpgradeList
        {
            public Object[] obj;
        }
        //升级时是否需要读出设备信息用的静态
        public static UpgradeDeviceInfo UpgradeDeviceInfoTmp = new UpgradeDeviceInfo();
        /// <summary>
        /// Product IDs and versions are plain properties. strCPU and strProductType decode arayCPU
        /// and arayProductType through PublicFunction.Byte2String on every read, and give "" while
        /// those arrays are null or empty.
        /// </summary>
        [Serializable]
        public class UpgradeDeviceInfo
        {
            private int productIDH;
            private int productIDL;
            private int appVersion;
            private int reviseVersion;
            public byte[] arayCPU;
            public byte[] arayProductType;
            public int ProductIDH
            {
                get { return productIDH; }
                set { productIDH = value; }
            }
            public int ProductIDL
            {
                get { return productIDL; }
                set { productIDL = value; }
            }
            public int AppVersion
            {
                get { return appVersion; }
                set { appVersion = value; }
            }
            public int ReviseVersion
            {
                get { return reviseVersion; }
                set { reviseVersion = value; }
            }
            public string strCPU
            {
                get { return PublicFunction.Byte2String(arayCPU); }
            }
            public string strProductType
            {
                get { return PublicFunction.Byte2String(arayProductType); }
            }
        }
        /// <summary>
        /// Both upgrade lists start empty and hold UpgradeList entries.
        /// </summary>
        public static List<UpgradeList> myUpgradeList = new List<UpgradeList>();
        //升级中2.2.04单独升级IRACC的方式
        public static List<UpgradeList> myIRACCUpgradeList = new List<UpgradeList>();

        /// <summary>
        /// Both readers start null and must be assigned before use: the message properties above
        /// read iniOthers, and ReadProgramNameAndVersion reads iniDefault.
        /// </summary>
        public static IniReaderWriter iniOthers = null;
        public static IniReaderWriter iniDefault = null;


        //是否加载完成了项目
        public static bool isLoadProject= false;

        //是否强制显示choose项目窗口
        public static bool isAllwaysShowChooseProject=false;
        //项目名称
        public static string strProjectName="";

        /// <summary>
        /// Store Common device in memory
        /// </summary>
        public static List<Common> myCommonList = new List<Common>();

        //DALI设备返回的Result是个近v=ka^e的变化
        public static int[] ArayDALIPercent = new int[]{0, 51, 76, 91, 102, 110, 117, 122, 127, 132, 136, 139, 
            142, 145, 148, 151, 153, 155, 157, 159, 161, 163, 164, 166, 167, 169, 170, 172, 173, 174, 176, 177, 178, 179, 180, 181, 182, 183, 184, 185, 186, 187, 188, 189, 
            190, 191, 192, 193, 194, 194, 195, 195, 196, 197, 197, 198, 199, 199, 200, 200, 201, 202, 202, 203, 204, 204, 205, 205, 206, 206, 207, 207, 208, 208, 
            209, 209, 210, 210, 211, 211, 212, 212, 213, 213, 214, 214, 214, 215, 215, 215, 216, 216, 217, 217, 218, 218, 218, 219, 219, 219, 220, 220, 221, 221, 
            222, 222, 222, 223, 223, 223, 224, 224, 224, 225, 225, 225, 226, 226, 226, 226, 227, 227, 227, 228, 228, 228, 229, 229, 229, 229, 230, 230, 230, 231, 
            231, 231, 232, 232, 232, 232, 233, 233, 233, 233, 233, 234, 234, 234, 234, 234, 235, 235, 235, 236, 236, 236, 237, 237, 237, 237, 238, 238, 238, 238, 
            238, 239, 239, 239, 239, 239, 240, 240, 240, 241, 241, 241, 242, 242, 242, 242, 243, 243, 243, 243, 243, 243, 243, 243, 243, 243, 244, 244, 244, 244, 
            244, 245, 245, 245, 245, 245, 246, 246, 246, 246, 246, 247, 247, 247, 247, 247, 248, 248, 248, 248, 248, 248, 248, 248, 248, 248, 249, 249, 249, 249, 
            249, 250, 250, 250, 250, 250, 250, 251, 251, 251, 251, 252, 252, 252, 252, 252, 253, 253, 253, 253, 253, 253, 253, 253, 253, 253, 253, 253, 254, 254, 254, 254};



    }
}
