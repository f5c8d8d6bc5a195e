/*
 * Groups panel device type codes into static int arrays, one per model family or feature, for
 * Contains membership tests like those in DLPPanel that choose which configuration sections are
 * read and saved. A code can sit in several arrays. For example, 2191 is in
 * minDLPWithNewWindDeviceType and also in the lists that drop fresh air, floor heating and key
 * LEDs. readonly fixes only each array reference; the elements can still be written.
 */
using System;

namespace DeviceCommon
{
    //静态类:DLP面板设备类型列表
    [Serializable]
    public static class DLPPanelDeviceTypeList
    {
        #region newDLP

        /// <summary>
        /// Master list of types handled as this panel family; the narrower lists below pick
        /// features within it.
        /// </summary>
        public static readonly int[] HDLDLPPanelDeviceTypeList = { 84, 86, 87, 149, 154, 155, 156, 157, 158, 160, 162, 165, 167, 168, 170, 172, 175, 176, 180, 186, 188, 195, 196, 198, 2158, 2176, 2181, 2191, 2168, 9100, 9101, 9105, 9110, 9111, 5000, 5001, 5002, 5004, 5006, 5007, 9121, 10186, 19100, 19121 };               //RENVETO DLP面板

        public static readonly int[] RENVETO3PLCDDLP = { 84, 86, 87, 149, 154, 155, 156, 157, 159, 160 };

        public static readonly int[] mintDLP4PLCDDLPSpecial162 = { 162, 5000 };

        public static readonly int[] mintNewDLPFHSetupDeviceType = { 158, 162, 165, 167, 168, 170, 172, 175, 176, 180, 186, 188, 195, 196, 198, 2158, 2176, 2181, 2191, 2168, 9100, 9101, 9105, 9110, 9111, 5000, 5001, 5002, 5004, 5006, 5007, 9121, 10186, 19100, 19121 };

        public static readonly int[] DLPWithNewMusicSources = { 156, 157, 158, 159, 160, 162, 165, 167, 168, 170, 172, 175, 176, 180, 186, 188, 195, 196, 198, 2168, 5000, 5001, 5002, 5004, 5006, 5007, 9100, 9101, 9105, 9110, 9111, 9121, 10186, 19100, 19121 };

        public static readonly int[] ColorfulDLPDeviceType = { 165, 168, 170, 172, 175, 188, 195, 9100, 9101, 9105, 9110, 9111, 19100 };

        public static readonly int[] min8ButtonDLPDeviceType = { 158, 162, 167, 176, 180, 186, 196, 198, 2168, 5000, 5001, 5002, 5004, 5006, 5007, 9121, 10186, 19121 };

        public static readonly int[] min14ButtonDLPDeviceType = { 165, 168, 170, 172, 175, 188, 9100, 9111, 19100 };

        /// <summary>
        /// In DLPPanel these types skip the music section and the slave thermostat list, and read
        /// the fresh-air page unless they are also in NewWindPanleWithoutFreshAir.
        /// </summary>
        public static readonly int[] minDLPWithNewWindDeviceType = { 2158, 2176, 2181, 2191 };

        public static readonly int[] minDLPWithNewWindWithoutLCDECODeviceType = { 2158, 2176 };

        public static readonly int[] mintDLPWithFreshAirUVDeviceType = { 2176, 2181 };

        public static readonly int[] mintDLPWithoutFunctionDisplayDeviceType = { 2176 };

        /// <summary>
        /// 2191 is the only entry here and in the three single-entry lists after it. That type
        /// reads the temperature unit but gets no floor heating, fresh air or key LEDs.
        /// </summary>
        public static readonly int[] mintDLPWithTemperatureUnitDisplayTypeDeviceType = { 2191 };

        public static readonly int[] mintDLPwithoutFloorHeating = { 2191 };

        public static readonly int[] NewWindPanleWithoutFreshAir = { 2191 };

        public static readonly int[] mintDLPwithoutKeyLED = { 2191 };

        public static readonly int[] mintDLPWithHumidity = { 2176 };

        public static readonly int[] minFZDLPDeviceType = { 195, 9105 };

        /// <summary>
        /// Both types skip floor heating in DLPPanel; only 9101, through the list below, also skips
        /// music.
        /// </summary>
        public static readonly int[] KulgerDLPDeviceType = { 9101, 9110 };  //9101带IAC检测，9110不带IAC检测

        public static readonly int[] KulgerDLPDeviceType9101 = { 9101 };  //9101带IAC检测，9110不带IAC检测

        /// <summary>
        /// These types skip floor heating in DLPPanel.
        /// </summary>
        public static readonly int[] RENVETO3PLCDSpecialDeviceType = { 84, 86, 87 };

        /// <summary>
        /// Gives the fresh-air page in DLPPanel to a type outside minDLPWithNewWindDeviceType.
        /// </summary>
        public static readonly int[] RenveToDLPWithFreshAirDeviceType = { 2168 };

        public static readonly int[] minDLPwithCombinationONAndOFFDeviceType = { 196 };

        public static readonly int[] mintFHMaxTemperatureWith99DeviceType = { 180, 186, 175, 196, 2168, 5004, 5006, 5007, 9100, 9111,9121,10186,19121 };

        public static readonly int[] minPanelWithSleepMode = { 175, 180, 186, 188, 195, 196, 2158, 2176, 2181, 2191, 2168, 5004, 5006, 5007, 9100, 9101, 9105, 9110, 9111, 9121,10186,19100,19121 };

        public static readonly int[] DLPwithoutIR = { 2158 };

        #endregion
    }
}
