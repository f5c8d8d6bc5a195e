/*
 * Groups environment panel device type codes into static int arrays by model version, button count
 * and feature, so a type's features are found by testing its membership in each array separately.
 * A code may appear in several arrays.
 */
using System;

namespace DeviceCommon
{
    //静态类:环保面板设备类型列表
    [Serializable]
    public static class EnviroPanelDeviceTypeList
    {
        #region NewEnviro

        public static readonly int[] EnviroNewPanelDeviceTypeList = { 182, 185, 187, 190, 191, 192, 193, 194, 199, 9102, 9103, 9104, 9106, 9107, 9108, 9109, 9112, 9113, 9114, 9115, 9116, 9117, 9118, 9119, 9120, 19107, 19116, 19117 };             //HDL新版环保面板

        public static readonly int[] EnviroNewPanelWithNewModeDeviceTypeList = { 190, 191, 194, 199, 9102, 9103, 9106, 9108, 9109, 9112, 9113, 9114, 9118, 9119, 9120 };              //HDL新版环保面板,无24小时模式和新风开关联动

        public static readonly int[] EnviroNewPanelHKNewVersionDeviceTypeList = { 191, 194, 199, 9102, 9103, 9106, 9108, 9109, 9112, 9113, 9114, 9118, 9119, 9120,9122};              //新版环保面板

        public static readonly int[] EnviroPanelHas36Buttons = { 182 };    //36个LED按键环保面板
        /// <summary>
        /// Together with EnviroPanelHas36Buttons, this covers every code in
        /// EnviroNewPanelDeviceTypeList, with 182 as the only 36-button type.
        /// </summary>
        public static readonly int[] EnviroPanelHas60Buttons = { 185, 187, 190, 191, 192, 193, 194, 199, 9102, 9103, 9104, 9106, 9107, 9108, 9109, 9112, 9113, 9114, 9115, 9116, 9117, 9118, 9119, 9120, 19107, 19116, 19117 };    //60个LED按键环保面板

        public static readonly int[] EnviroNewPanelWithouButtonLink = { 182, 185, 187, 190, 192, 193, 9104, 9107, 9115, 9116, 9117, 19107, 19116, 19117 };   //新版环保面板不含按键联动的设备类型

        public static readonly int[] EnviroNewPanleBJYHVersionDeviceTypeList = { 193 };              //HDL新版环保面板-BJYH版本

        public static readonly int[] EnviroPanelHKTestVersion = { 190 };              //HDL新版环保面板HK测试板

        public static readonly int[] EnviroPanelWithSleepFunction = { 192, 193, 194, 199, 9102, 9103, 9104, 9106, 9107, 9108, 9109, 9112, 9113, 9114, 9115, 9116, 9117, 9118, 9119, 9120, 19107, 19116, 19117 };              //带睡眠模式的环保面板
        /// <summary>
        /// Empty, so a Contains test on it is false for every device type.
        /// </summary>
        public static readonly int[] EnviroNewPanleOBLEZAVersionDeviceTypeList = { };              //OBLEZA版本(源码未给出类型值)

        #endregion
    }
}
