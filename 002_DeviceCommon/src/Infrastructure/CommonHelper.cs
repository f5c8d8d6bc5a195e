using System;
using System.Collections.Generic;

namespace DeviceCommon
{
    /// <summary>
    /// 公共运行信息: 本机IP、账户、IR数据库路径
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Socket 接收缓存长度
        /// </summary>
        public const int Len_Receive_Buf = 2048;

        /// <summary>
        /// 本机所有有效IPv4地址
        /// </summary>
        public static List<string> mstrActiveIPs = new List<string>();

        /// <summary>
        /// 当前选用的本机IP
        /// </summary>
        public static string myLocalIP = "";

        /// <summary>
        /// 红外数据库路径(红外表与设备类型表在同一数据库中)
        /// </summary>
        public static string mstrCurPathIR = CommonUserControl.DataModule.DefaultDbPath;

        public static List<AccountInfo> myAccountInfo = new List<AccountInfo>();

        /// <summary>
        /// 登录成功后的站点信息
        /// </summary>
        public static CloundStruct.AccountInfoRespon AccountInfoResponTmp;

        /// <summary>
        /// 登录失败提示
        /// </summary>
        public static string SignInFailHint = "";
    }
}
