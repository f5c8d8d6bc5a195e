/*
 * Holds static integer arrays of device type codes, one per capability, with no methods, so any
 * membership test happens in calling code. Many codes appear both plain and offset by 10000, as
 * 310 and 10310, and each list names both forms where it covers them.
 */
using System;

namespace DeviceCommon
{
    [Serializable()]
    public static class Sensor_MiniDeviceTypeList
    {
        /// <summary>
        /// Every code in the capability tables below also appears here; a trailing comma adds no
        /// element.
        /// </summary>
        public readonly static int[] RENVETOMiniSenserDeviceTypeList =
        {
            310,  311,  323,  324,  326, 327,  333,  334, 335,  341,  342,  345,1502 ,338
    ,10310 ,10311 ,10333 ,10341 ,10342,  343,  344,  10343 , 10344
        };

        public readonly static int[] SensorsHasMicrowaveDeviceTypeList =
        {
            333,  345, 10333,
        };

        /// <summary>
        /// This is a subset of the microwave table: 333 and 10333 are in both, and 345 is only
        /// there.
        /// </summary>
        public readonly static int[] SensorsWaveWithoutTempCompenDeviceTypeList =
        {
            333, 10333
        };


        public readonly static int[] SensorsWithHumidityDeviceTypeList =
        {
            310,10310
        };

        public readonly static int[] SensorsWithIRDeviceTypeList =
        {
            323, 327,334, 338,341, 343,10341, 10343
        };

        /// <summary>
        /// Unlike the readonly fields, this field can be reassigned; readonly on the others fixes
        /// only the reference, so their elements can still change.
        /// </summary>
        public static int[] SensorsHasTemperatureDeviceTypeList =
        {
            310,333, 341,342, 345,10310, 10333
        };

        public readonly static int[] SensorsWithULDeviceTypeList =
        {
            324,326, 335, 342, 10342,344,10344,
        };
        public readonly static int[] SensorMASLADeviceTypeList = {
               311,10311 
        };

        public static int[] SensorsHasLuxDeviceTypeList =
        {
            310,311,326,327,333,334,335,338, 341,342,345,1502,10310,10311,10333,343,344, 10341,10342,  10343,   10344
        };

        /// <summary>
        /// Every entry here is also in the lux table, and SensorSetSensitivityAS10 and
        /// SensorWith12LogicDeviceTypeList are each subsets of this one.
        /// </summary>
        public readonly static int[] SensorsHasConstLuxDeviceTypeList =
        {
            326,327,334,335,338 ,341 ,342 ,343 , 344 ,10341 , 10342 , 10343 , 10344
        };
        public static int[] SensorSetSensitivityAS10 = {
                326,327, 338
        };
        public static int[] SensorWith12LogicDeviceTypeList = {
              334, 335,341, 342, 343, 344 ,10341 , 10342 , 10343 , 10344 
        };
        
        /// <summary>
        /// With one element each, a membership test against these arrays is the same as comparing
        /// with 1502 or 338.
        /// </summary>
        public readonly static int[] specialDeviceTypeLits1502 = { 1502 };
        public static int[] specialDeviceTypeLits338 = { 338 };
      

    }
}
