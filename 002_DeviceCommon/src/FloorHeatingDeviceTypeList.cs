/*
 * Groups floor heating thermostat type codes into static arrays, one per category, so callers can
 * test a device's type code for membership. A code can sit in several lists: 207 appears in every
 * list except the G1 list and the single-code 209 list.
 */
using System;

namespace DeviceCommon
{
    [Serializable]
    public static class FloorHeatingDeviceTypeList
    {
        /// <summary>
        /// Together, the G1 list (210) and the G2 list (the other five codes) hold exactly these
        /// six codes.
        /// </summary>
        public static readonly int[] RENVETOFloorHeatingDeviceType = new int[] 
        {
            210, //813901 RENVETO-TE508
            211, //813902 RENVETO-TE516
            208, //813908 RENVETO-TE808
            209, //813909 RENVETO-TE816
            207, //813907 RENVETO-TE1680
            10207//813907 RENVETO-TE680-H-232
        };//地暖温控器

        /// <summary>
        /// Holds only four codes: 207 is included but 10207 is not.
        /// </summary>
        public static readonly int[] WithOutdoorSensorDeviceType = new int[] 
        {
            207,
            208,
            209,
            211
        };//带户外探头的设备类型


        public static readonly int[] RENVETOFloorHeatingDayNightPWMDeviceType = new int[]
        {
            207,
            10207
        };//日夜模式HDL-TE1680, 1030907

        public static readonly int[] RENVETOFloorHeatingDeviceType209 = new int[] 
        {
             209//813909 RENVETO-TE816
        };
        public static readonly int[] RENVETOFloorHeatingG1DeviceType = new int[] 
        {
            210//813901 RENVETO-TE508
        };

        public static readonly int[] RENVETOFloorHeatingG2DeviceType = new int[] 
        {
            211,//813902 RENVETO-TE516
            208,//813908 RENVETO-TE808
            209,//813909 RENVETO-TE816
            207,//813907 RENVETO-TE1680
            10207//813907 RENVETO-TE680-H-232
        };

        /// <summary>
        /// Holds three codes, each of which is also in the G2 list.
        /// </summary>
        public static readonly int[] RENVETOFloorHeatingG2HaPumpDeviceType = new int[] 
        {
            207,
            208,
            10207
        };
    }
}
