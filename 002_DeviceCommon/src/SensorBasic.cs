/*
 * Holds the editable configuration of a sensor device and reports every edit upward as a
 * property-change notification. Each setter stores its value and raises a group name such as
 * "SensorEnable" or "SensorSimulate" through the inherited NotifyPropertyChanged, so listeners see
 * which group of settings changed. Three observable collections hold per-input security settings,
 * logic blocks and UV entries; the constructor hooks their CollectionChanged events so each added
 * item's own change events are forwarded with a collection prefix. The nested SensorLogic packs
 * its condition switches into the single LogicConditionEnable bit field, with bit positions that
 * depend on the device type. ReadLogicUVRemark sends one request per UV ID and fills or creates
 * the matching UVRemark from the reply bytes.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Data;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// Serializable sensor model built on IRSenderBasic; the limits, forwarding handlers and flags
    /// below read or raise members inherited from it, such as DeviceType, SubnetID and
    /// NotifyPropertyChanged.
    /// </summary>
    [Serializable()]
    public class SensorBasic : IRSenderBasic
    {
        /// <summary>
        /// Items added here get their PropertyChanged forwarded as "mySensorSecuritySetting_" plus
        /// the item's property name; the hookup is made in the constructor, so it covers only items
        /// added after construction.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> mySensorSecuritySetting = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Logic blocks of the device; the count the device accepts is given by MaxLogicCount, and
        /// each added SensorLogic reports its changes prefixed with "MySensorLogicList_".
        /// </summary>
        public ObservableCollection<SensorLogic> mySensorLogicList = new ObservableCollection<SensorLogic>();
        /// <summary>
        /// UV entries keyed by UVID; ReadLogicUVRemark reuses the first entry with a matching ID or
        /// appends a new one, so the list grows only with IDs that have been read.
        /// </summary>
        public ObservableCollection<UVRemark> myUVRemark = new ObservableCollection<UVRemark>();
        /// <summary>
        /// Upper bound for the sensitivity values, chosen from the device type each time it is read
        /// and not stored.
        /// </summary>
        public byte MaxSensitivity
        {
            get
            {
                // Default of 100 applies to every type found in none of the three lists below.
                byte maxSensivity = 100;
                if (Sensor_MiniDeviceTypeList.SensorSetSensitivityAS10.Contains(DeviceType) //静鼠传感器灵敏度最大为10
                    || Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType328.Contains(DeviceType)
                    || Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType329.Contains(DeviceType))
                {
                    maxSensivity = 10;
                }
                return maxSensivity;
            }
        }

        /// <summary>
        /// Largest number of control targets a logic block may hold for this device type, computed
        /// on each read.
        /// </summary>
        public byte MaxTargetCount
        {
            get
            {
                // Stays 20 unless the type is in one of the lists below, which all lower it to 10.
                byte maxTargetCount = 20;
                if (Sensor_MiniDeviceTypeList.SensorWith12LogicDeviceTypeList.Contains(DeviceType)
                    || Sensor_7In1DeviceTypeList.RENVETO7in1DeviceTypeWith12Logic.Contains(DeviceType)
                    ||Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(DeviceType))
                {
                    maxTargetCount = 10;
                }
                return maxTargetCount;
            }
        }

        /// <summary>
        /// Largest number of logic blocks for this device type, computed on each read from three
        /// list checks taken in order.
        /// </summary>
        public byte MaxLogicCount
        {
            get
            {
                // 24 is kept for any type matched by neither branch.
                byte maxLogicCount = 24;
                // Checked first, so a type present both here and in the 8in1 list gets 12 and the
                // 8in1 branch is never reached.
                if (Sensor_MiniDeviceTypeList.SensorWith12LogicDeviceTypeList.Contains(DeviceType)
                    || Sensor_7In1DeviceTypeList.RENVETO7in1DeviceTypeWith12Logic.Contains(DeviceType))
                {
                    maxLogicCount = 12;
                }
                else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(DeviceType))
                {
                    // Inside the 8in1 family the "with12logic" sublist gives 10 and every other
                    // 8in1 type gives 20; for example a type only in RENVETO8in1DeviceType yields
                    // 20.
                    if(Sensor_8In1DeviceTypeList.RENVETO8in1DeviceTypewith12logic.Contains(DeviceType))
                        maxLogicCount=10;
                    else
                        maxLogicCount = 20;
                }

                return maxLogicCount;
            }
        }

        /// <summary>
        /// Wires the three collections to their forwarding handlers; without this, edits inside
        /// items would raise no notification on the sensor.
        /// </summary>
        public SensorBasic()
        {
            mySensorSecuritySetting.CollectionChanged += mySensorSecuritySetting_CollectionChanged;
            mySensorLogicList.CollectionChanged += MySensorLogicList_CollectionChanged;
            myUVRemark.CollectionChanged += MyUVRemark_CollectionChanged;
        }

        /// <summary>
        /// Subscribes each newly added UVRemark so its changes bubble up; only the Add action is
        /// handled and other actions leave subscriptions unchanged.
        /// </summary>
        private void MyUVRemark_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    // Items that are not UVRemark are skipped instead of throwing.
                    if (item != null && item is UVRemark)
                    {
                        (item as UVRemark).PropertyChanged += SensorBasic_PropertyChanged1;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a UVRemark change into a sensor-level notification; for example a Remark edit
        /// raises "Config" on the item and arrives here as "MyUVRemark_Config" with the item as
        /// sender.
        /// </summary>
        void SensorBasic_PropertyChanged1(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "MyUVRemark_" + e.PropertyName);
        }

        /// <summary>
        /// Subscribes each added SensorLogic, whose PropertyChanged event carries object, value and
        /// name arguments rather than the standard PropertyChangedEventArgs.
        /// </summary>
        private void MySensorLogicList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    if (item != null && item is SensorLogic)
                    {
                        (item as SensorLogic).PropertyChanged += SensorBasic_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Matches the three-argument event of SensorLogic and re-raises it with the value kept and
        /// the name prefixed; for example "LogicConfig" becomes "MySensorLogicList_LogicConfig".
        /// </summary>
        void SensorBasic_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "MySensorLogicList_" + propertyname);
        }

        /// <summary>
        /// Subscribes each added PanelAC.SensorInfo; as with the other collections only Add is
        /// handled.
        /// </summary>
        void mySensorSecuritySetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    if (item != null && item is PanelAC.SensorInfo)
                    {
                        (item as PanelAC.SensorInfo).PropertyChanged += mySensorSecuritySetting_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards a SensorInfo change as "mySensorSecuritySetting_" plus its property name,
        /// passing the item itself as the sender.
        /// </summary>
        void mySensorSecuritySetting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySensorSecuritySetting_" + e.PropertyName);
        }

        /// <summary>
        /// Private flag marked JsonProperty so JSON serialization keeps it even though it is not
        /// public; it is exposed through isSensorIndicator.
        /// </summary>
        [JsonProperty]
        bool _isSensorIndicator = false;
        byte _IRSensorIndicatorEnable;
        /// <summary>
        /// The four indicator setters all raise "SensorIndicator", so a listener learns that the
        /// indicator group changed but not which field.
        /// </summary>
        public byte IRSensorIndicatorEnable
        {
            get { return _IRSensorIndicatorEnable; }
            set
            {
                _IRSensorIndicatorEnable = value;
                // Passes the new value rather than this as the first argument; the "SensorEnable",
                // "SensorSimulate" and other groups below follow the same pattern.
                NotifyPropertyChanged(_IRSensorIndicatorEnable, "SensorIndicator");
            }
        }
        byte _ULSensorIndicatorEnable;
        public byte ULSensorIndicatorEnable
        {
            get { return _ULSensorIndicatorEnable; }
            set
            {
                _ULSensorIndicatorEnable = value;
                NotifyPropertyChanged(_ULSensorIndicatorEnable, "SensorIndicator");
            }
        }

        byte _WorkingIndicatorEnable;
        public byte WorkingIndicatorEnable
        {
            get { return _WorkingIndicatorEnable; }
            set
            {
                _WorkingIndicatorEnable = value;
                NotifyPropertyChanged(_WorkingIndicatorEnable, "SensorIndicator");
            }
        }

        byte _WaveIndicatorEnable;
        public byte WaveIndicatorEnable
        {
            get { return _WaveIndicatorEnable; }
            set
            {
                _WaveIndicatorEnable = value;
                NotifyPropertyChanged(_WaveIndicatorEnable, "SensorIndicator");
            }
        }

        byte _TemperatureSensorEnable;
        /// <summary>
        /// First of the per-input enable switches; every setter in this run raises "SensorEnable"
        /// with its new value, so they are told apart only by reading the properties.
        /// </summary>
        public byte TemperatureSensorEnable
        {
            get { return _TemperatureSensorEnable; }
            set
            {
                _TemperatureSensorEnable = value;
                NotifyPropertyChanged(_TemperatureSensorEnable, "SensorEnable");
            }
        }

        byte _HumiditySensorEnable;
        public byte HumiditySensorEnable
        {
            get { return _HumiditySensorEnable; }
            set
            {
                _HumiditySensorEnable = value;
                NotifyPropertyChanged(_HumiditySensorEnable, "SensorEnable");
            }
        }

        byte _LuxSensorEnable;
        public byte LuxSensorEnable
        {
            get { return _LuxSensorEnable; }
            set
            {
                _LuxSensorEnable = value;
                NotifyPropertyChanged(_LuxSensorEnable, "SensorEnable");
            }
        }

        byte _IRSensorEnable;
        public byte IRSensorEnable
        {
            get { return _IRSensorEnable; }
            set
            {
                _IRSensorEnable = value;
                NotifyPropertyChanged(_IRSensorEnable, "SensorEnable");
            }
        }

        byte _ULSensorEnable;
        public byte ULSensorEnable
        {
            get { return _ULSensorEnable; }
            set
            {
                _ULSensorEnable = value;
                NotifyPropertyChanged(_ULSensorEnable, "SensorEnable");
            }
        }

        byte _AirQualitySensorEnable;
        public byte AirQualitySensorEnable
        {
            get { return _AirQualitySensorEnable; }
            set
            {
                _AirQualitySensorEnable = value;
                NotifyPropertyChanged(_AirQualitySensorEnable, "SensorEnable");
            }
        }

        byte _WindSpeedSensorEnable;
        public byte WindSpeedSensorEnable
        {
            get { return _WindSpeedSensorEnable; }
            set
            {
                _WindSpeedSensorEnable = value;
                NotifyPropertyChanged(_WindSpeedSensorEnable, "SensorEnable");
            }
        }

        byte _RainSensorEnable;

        public byte RainSensorEnable
        {
            get { return _RainSensorEnable; }
            set
            {
                _RainSensorEnable = value;
                NotifyPropertyChanged(_RainSensorEnable, "SensorEnable");
            }
        }

        byte _WaveSensorEnable;

        public byte WaveSensorEnable
        {
            get { return _WaveSensorEnable; }
            set
            {
                _WaveSensorEnable = value;
                NotifyPropertyChanged(_WaveSensorEnable, "SensorEnable");
            }
        }

        /// <summary>
        /// Declared private explicitly but behaves like the other enable fields, which are private
        /// by default.
        /// </summary>
        private byte _ButtonSensorEnable;

        public byte ButtonSensorEnable
        {
            get { return _ButtonSensorEnable; }
            set
            {
                _ButtonSensorEnable = value;
                NotifyPropertyChanged(_ButtonSensorEnable, "SensorEnable");
            }
        }

        byte _DryContact1SensorEnable;

        public byte DryContact1SensorEnable
        {
            get { return _DryContact1SensorEnable; }
            set
            {
                _DryContact1SensorEnable = value;
                NotifyPropertyChanged(_DryContact1SensorEnable, "SensorEnable");
            }
        }

        byte _DryContact2SensorEnable;

        public byte DryContact2SensorEnable
        {
            get { return _DryContact2SensorEnable; }
            set
            {
                _DryContact2SensorEnable = value;
                NotifyPropertyChanged(_DryContact2SensorEnable, "SensorEnable");
            }
        }

        byte _UV1SensorEnable;

        public byte UV1SensorEnable
        {
            get { return _UV1SensorEnable; }
            set
            {
                _UV1SensorEnable = value;
                NotifyPropertyChanged(_UV1SensorEnable, "SensorEnable");
            }
        }

        byte _UV2SensorEnable;

        public byte UV2SensorEnable
        {
            get { return _UV2SensorEnable; }
            set
            {
                _UV2SensorEnable = value;
                NotifyPropertyChanged(_UV2SensorEnable, "SensorEnable");
            }
        }

        byte _LogicSensorEnable;

        public byte LogicSensorEnable
        {
            get { return _LogicSensorEnable; }
            set
            {
                _LogicSensorEnable = value;
                NotifyPropertyChanged(_LogicSensorEnable, "SensorEnable");
            }
        }

        /// <summary>
        /// Save flag for the enable group; JsonProperty keeps it in serialized copies and
        /// isSaveSensorEnable raises an empty name when it changes.
        /// </summary>
        [JsonProperty]
        bool _isSaveSensorEnable = false;


        byte _TemperatureCompensation;
        /// <summary>
        /// The three compensation values and the three sensitivity values share the
        /// "SensorCompensationAndSensitivity" group name; sensitivity values are bounded by
        /// MaxSensitivity only where callers check it, since these setters accept any byte.
        /// </summary>
        public byte TemperatureCompensation
        {
            get { return _TemperatureCompensation; }
            set
            {
                _TemperatureCompensation = value;
                NotifyPropertyChanged(_TemperatureCompensation, "SensorCompensationAndSensitivity");
            }
        }

        byte _LuxCompensation;
        public byte LuxCompensation
        {
            get { return _LuxCompensation; }
            set
            {
                _LuxCompensation = value;
                NotifyPropertyChanged(_LuxCompensation, "SensorCompensationAndSensitivity");
            }
        }

        byte _HumidityCompensation;
        public byte HumidityCompensation
        {
            get { return _HumidityCompensation; }
            set
            {
                _HumidityCompensation = value;
                NotifyPropertyChanged(_HumidityCompensation, "SensorCompensationAndSensitivity");
            }
        }

        /// <summary>
        /// Accepts any byte; nothing here clamps it to MaxSensitivity, so 10 and 100 are the
        /// caller's limits, not the setter's.
        /// </summary>
        byte _IRSensitivity;
        public byte IRSensitivity
        {
            get { return _IRSensitivity; }
            set
            {
                _IRSensitivity = value;
                NotifyPropertyChanged(_IRSensitivity, "SensorCompensationAndSensitivity");
            }
        }

        byte _ULSensitivity;
        public byte ULSensitivity
        {
            get { return _ULSensitivity; }
            set
            {
                _ULSensitivity = value;
                NotifyPropertyChanged(_ULSensitivity, "SensorCompensationAndSensitivity");
            }
        }

        byte _WaveSensitivity;
        public byte WaveSensitivity
        {
            get { return _WaveSensitivity; }
            set
            {
                _WaveSensitivity = value;
                NotifyPropertyChanged(_WaveSensitivity, "SensorCompensationAndSensitivity");
            }
        }

        /// <summary>
        /// Save flags for the compensation group and for the simulate group, both kept in JSON
        /// through JsonProperty.
        /// </summary>
        [JsonProperty]
        bool _isSaveSensorCompensationOrSensitivity = false;

        [JsonProperty]
        bool _isSaveSimulate = false;
        /// <summary>
        /// Plain auto-property with no notification, unlike the simulate settings that follow, so
        /// changing it raises no event.
        /// </summary>
        public byte SimulateStatus { get; set; }
        /// <summary>
        /// Simulate settings come in enable/value pairs, all raising "SensorSimulate"; most values
        /// are bytes, while lux and wind use int.
        /// </summary>
        byte _TemperatureSimulateEnable;
        public byte TemperatureSimulateEnable
        {
            get { return _TemperatureSimulateEnable; }
            set
            {
                _TemperatureSimulateEnable = value;
                NotifyPropertyChanged(_TemperatureSimulateEnable, "SensorSimulate");
            }
        }

        byte _TemperatureSimulateValue;
        public byte TemperatureSimulateValue
        {
            get { return _TemperatureSimulateValue; }
            set
            {
                _TemperatureSimulateValue = value;
                NotifyPropertyChanged(_TemperatureSimulateValue, "SensorSimulate");
            }
        }

        byte _LuxSimulateEnable;
        public byte LuxSimulateEnable
        {
            get { return _LuxSimulateEnable; }
            set
            {
                _LuxSimulateEnable = value;
                NotifyPropertyChanged(_LuxSimulateEnable, "SensorSimulate");
            }
        }

        /// <summary>
        /// Int rather than byte, so lux simulate values above 255 can be held.
        /// </summary>
        int _LuxSimulateValue;
        public int LuxSimulateValue
        {
            get { return _LuxSimulateValue; }
            set
            {
                _LuxSimulateValue = value;
                NotifyPropertyChanged(_LuxSimulateValue, "SensorSimulate");
            }
        }

        byte _IRSimulateEnable;
        public byte IRSimulateEnable
        {
            get { return _IRSimulateEnable; }
            set
            {
                _IRSimulateEnable = value;
                NotifyPropertyChanged(_IRSimulateEnable, "SensorSimulate");
            }
        }

        byte _IRSimulateValue;
        public byte IRSimulateValue
        {
            get { return _IRSimulateValue; }
            set
            {
                _IRSimulateValue = value;
                NotifyPropertyChanged(_IRSimulateValue, "SensorSimulate");
            }
        }

        byte _ULSimulateEnable;
        public byte ULSimulateEnable
        {
            get { return _ULSimulateEnable; }
            set
            {
                _ULSimulateEnable = value;
                NotifyPropertyChanged(_ULSimulateEnable, "SensorSimulate");
            }
        }

        byte _ULSimulateValue;
        public byte ULSimulateValue
        {
            get { return _ULSimulateValue; }
            set
            {
                _ULSimulateValue = value;
                NotifyPropertyChanged(_ULSimulateValue, "SensorSimulate");
            }
        }

        byte _HumiditySimulateEnable;
        public byte HumiditySimulateEnable
        {
            get { return _HumiditySimulateEnable; }
            set
            {
                _HumiditySimulateEnable = value;
                NotifyPropertyChanged(_HumiditySimulateEnable, "SensorSimulate");
            }
        }

        byte _HumiditySimulateValue;
        public byte HumiditySimulateValue
        {
            get { return _HumiditySimulateValue; }
            set
            {
                _HumiditySimulateValue = value;
                NotifyPropertyChanged(_HumiditySimulateValue, "SensorSimulate");
            }
        }

        byte _WaveSimulateEnable;
        public byte WaveSimulateEnable
        {
            get { return _WaveSimulateEnable; }
            set
            {
                _WaveSimulateEnable = value;
                NotifyPropertyChanged(_WaveSimulateEnable, "SensorSimulate");
            }
        }

        byte _WaveSimulateValue;
        public byte WaveSimulateValue
        {
            get { return _WaveSimulateValue; }
            set
            {
                _WaveSimulateValue = value;
                NotifyPropertyChanged(_WaveSimulateValue, "SensorSimulate");
            }
        }

        byte _AirQualitySimulateEnable;
        public byte AirQualitySimulateEnable
        {
            get { return _AirQualitySimulateEnable; }
            set
            {
                _AirQualitySimulateEnable = value;
                NotifyPropertyChanged(_AirQualitySimulateEnable, "SensorSimulate");
            }
        }

        byte _AirQualitySimulateValue;
        public byte AirQualitySimulateValue
        {
            get { return _AirQualitySimulateValue; }
            set
            {
                _AirQualitySimulateValue = value;
                NotifyPropertyChanged(_AirQualitySimulateValue, "SensorSimulate");
            }
        }

        byte _RainSimulateEnable;
        public byte RainSimulateEnable
        {
            get { return _RainSimulateEnable; }
            set
            {
                _RainSimulateEnable = value;
                NotifyPropertyChanged(_RainSimulateEnable, "SensorSimulate");
            }
        }

        byte _RainSimulateValue;
        public byte RainSimulateValue
        {
            get { return _RainSimulateValue; }
            set
            {
                _RainSimulateValue = value;
                NotifyPropertyChanged(_RainSimulateValue, "SensorSimulate");
            }
        }

        byte _WindSimulateEnable;
        public byte WindSimulateEnable
        {
            get { return _WindSimulateEnable; }
            set
            {
                _WindSimulateEnable = value;
                NotifyPropertyChanged(_WindSimulateEnable, "SensorSimulate");
            }
        }

        /// <summary>
        /// Int like the lux value, allowing wind values beyond the byte range.
        /// </summary>
        int _WindSimulateValue;
        public int WindSimulateValue
        {
            get { return _WindSimulateValue; }
            set
            {
                _WindSimulateValue = value;
                NotifyPropertyChanged(_WindSimulateValue, "SensorSimulate");
            }
        }



        /// <summary>
        /// The isSave flags below raise an empty property name with the flag as the first argument,
        /// unlike the grouped settings.
        /// </summary>
        public bool isSensorIndicator
        {
            get { return _isSensorIndicator; }
            set
            {
                _isSensorIndicator = value;
                NotifyPropertyChanged(_isSensorIndicator, "");
            }
        }

        public bool isSaveSensorEnable
        {
            get { return _isSaveSensorEnable; }
            set
            {
                _isSaveSensorEnable = value;
                NotifyPropertyChanged(_isSaveSensorEnable, "");
            }
        }

        public bool isSaveSensorCompensationOrSensitivity
        {
            get { return _isSaveSensorCompensationOrSensitivity; }
            set
            {
                _isSaveSensorCompensationOrSensitivity = value;
                NotifyPropertyChanged(_isSaveSensorCompensationOrSensitivity, "");
            }
        }

        public bool isSaveSimulate
        {
            get { return _isSaveSimulate; }
            set
            {
                _isSaveSimulate = value;
                NotifyPropertyChanged(_isSaveSimulate, "");
            }
        }

        /// <summary>
        /// Constant-lux settings all raise "ConstantLux"; value, KP and KI are ints while the
        /// enable, cycle and low limit are bytes.
        /// </summary>
        byte _ConstantLuxEnable;
        public byte ConstantLuxEnable
        {
            get { return _ConstantLuxEnable; }
            set
            {
                _ConstantLuxEnable = value;
                NotifyPropertyChanged(_ConstantLuxEnable, "ConstantLux");
            }
        }

        int _ConstantLuxValue;
        public int ConstantLuxValue
        {
            get { return _ConstantLuxValue; }
            set
            {
                _ConstantLuxValue = value;
                NotifyPropertyChanged(_ConstantLuxValue, "ConstantLux");
            }
        }

        /// <summary>
        /// Int field, so gains above 255 fit; the setter stores whatever it receives.
        /// </summary>
        int _ConstantLuxKP;
        public int ConstantLuxKP
        {
            get { return _ConstantLuxKP; }
            set
            {
                _ConstantLuxKP = value;
                NotifyPropertyChanged(_ConstantLuxKP, "ConstantLux");
            }
        }

        int _ConstantLuxKI;
        public int ConstantLuxKI
        {
            get { return _ConstantLuxKI; }
            set
            {
                _ConstantLuxKI = value;
                NotifyPropertyChanged(_ConstantLuxKI, "ConstantLux");
            }
        }

        byte _ConstantLuxCycle;
        public byte ConstantLuxCycle
        {
            get { return _ConstantLuxCycle; }
            set
            {
                _ConstantLuxCycle = value;
                NotifyPropertyChanged(_ConstantLuxCycle, "ConstantLux");
            }
        }

        byte _ConstantLuxLowLimit;
        public byte ConstantLuxLowLimit
        {
            get { return _ConstantLuxLowLimit; }
            set
            {
                _ConstantLuxLowLimit = value;
                NotifyPropertyChanged(_ConstantLuxLowLimit, "ConstantLux");
            }
        }

        /// <summary>
        /// Save flag for the constant-lux group, kept in JSON via JsonProperty.
        /// </summary>
        [JsonProperty]
        bool _isSaveConstantLux = false;
        public bool isSaveConstantLux
        {
            get { return _isSaveConstantLux; }
            set
            {
                _isSaveConstantLux = value;
                NotifyPropertyChanged(_isSaveSimulate, "");
            }
        }

        /// <summary>
        /// Save flags for logic enable and for logic power-on recovery, each raising an empty name
        /// when set.
        /// </summary>
        [JsonProperty]
        bool _isSaveLogicEnable = false;
        public bool isSaveLogicEnable
        {
            get { return _isSaveLogicEnable; }
            set
            {
                _isSaveLogicEnable = value;
                NotifyPropertyChanged(_isSaveLogicEnable, "");
            }
        }

        [JsonProperty]
        bool _isSaveLogicPowerOnRecovery = false;
        public bool isSaveLogicPowerOnRecovery
        {
            get { return _isSaveLogicPowerOnRecovery; }
            set
            {
                _isSaveLogicPowerOnRecovery = value;
                NotifyPropertyChanged(_isSaveLogicPowerOnRecovery, "");
            }
        }

        /// <summary>
        /// Shares the "EnableAndRecovery" group with SensorLogic.PowerONRecovery.
        /// </summary>
        byte _SensorPowerOnDelay;
        public byte SensorPowerOnDelay
        {
            get { return _SensorPowerOnDelay; }
            set
            {
                _SensorPowerOnDelay = value;
                // Passes the sensor itself rather than the byte value as the first argument.
                NotifyPropertyChanged(this, "EnableAndRecovery");
            }
        }

        /// <summary>
        /// Reads only the common basic configuration through the inherited
        /// ReadDeviceBasciCommonConfig; PageIndex is passed through and its result decides the
        /// return value.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!ReadDeviceBasciCommonConfig(PageIndex)) return false;
            return true;
        }

        /// <summary>
        /// Saves through the base implementation first; OnProcess(1) runs only when that save
        /// succeeded, and a failed base save returns false without it.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            return true;
        }



        /// <summary>
        /// One UV entry with text, an auto-off setting and a status; notifications carry only a
        /// name, which SensorBasic prefixes with "MyUVRemark_".
        /// </summary>
        [Serializable()]
        public class UVRemark : INotifyPropertyChanged
        {
            /// <summary>
            /// Key used by ReadLogicUVRemark to find the entry; setting it raises no event.
            /// </summary>
            public byte UVID { get; set; }
            /// <summary>
            /// Starts as an empty string so the remark is non-null before any read.
            /// </summary>
            string _Remark = "";

            public string Remark
            {
                get { return _Remark; }
                set
                {
                    _Remark = value;
                    // Remark, AutoOFFEnable and AutoOFFTime all raise "Config", so a listener
                    // cannot tell which of the three changed from the name alone.
                    NotifyPropertyChanged("Config");
                }
            }
            /// <summary>
            /// JsonProperty keeps this private flag in Clone and in any JSON copy;
            /// ReadLogicUVRemark sets it to false after filling the entry.
            /// </summary>
            [JsonProperty]
            bool _isSaveUVInfo = false;
            public bool isSaveUVInfo
            {
                get { return _isSaveUVInfo; }
                set
                {
                    _isSaveUVInfo = value;
                    // Raises an empty property name.
                    NotifyPropertyChanged("");
                }
            }

            byte _AutoOFFEnable;
            public byte AutoOFFEnable
            {
                get { return _AutoOFFEnable; }
                set
                {
                    _AutoOFFEnable = value;
                    NotifyPropertyChanged("Config");
                }
            }

            /// <summary>
            /// Filled by ReadLogicUVRemark from two reply bytes, high byte first, and forced to 0
            /// when AutoOFFEnable is not 1.
            /// </summary>
            int _AutoOFFTime;
            public int AutoOFFTime
            {
                get { return _AutoOFFTime; }
                set
                {
                    _AutoOFFTime = value;
                    NotifyPropertyChanged("Config");
                }
            }

            /// <summary>
            /// Auto-property without notification, so status changes are not forwarded to the
            /// sensor.
            /// </summary>
            public byte CurrentStatus { get; set; }

            #region INotifyPropertyChanged 成员

            /// <summary>
            /// Copies the entry through a JSON round trip, so public properties and the
            /// JsonProperty field are carried over, while the event is not serialized and the copy
            /// has no subscribers.
            /// </summary>
            public UVRemark Clone()
            {
                string json = JsonConvert.SerializeObject(this);
                UVRemark u = JsonConvert.DeserializeObject<UVRemark>(json);
                return u;
            }

            /// <summary>
            /// SensorBasic attaches to this when the entry is added to myUVRemark.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises nothing when no handler is attached, such as on a cloned copy.
            /// </summary>
            protected virtual void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }

        /// <summary>
        /// Requests the UV entry with the given ID and stores the reply in myUVRemark; returns
        /// false when the send fails, leaving myUVRemark unchanged.
        /// </summary>
        public bool ReadLogicUVRemark(byte ID, bool isShowTimeOut = true)
        {
            // Default command tag; the 12In1 and 8In1 sensor classes use a different one.
            ushort CommandTag = 0x160A;
            // Decided by the runtime class of this object, not by DeviceType.
            if (this is Sensor_12In1 || this is Sensor_8In1)
            {
                CommandTag = 0x164C;
            }
            // One-byte payload holding the UV ID; buf is passed by ref and the code below reads
            // reply bytes from it at offsets 27 to 49.
            byte[] buf = new byte[1] { ID };
            // The wireless flag is true only when DeviceType is in
            // CsConst.minAllWirelessDeviceType; isShowTimeOut is passed through from the caller.
            if (HDLUDP.AddBufToSndList(ref buf, CommandTag, this.SubnetID, this.DeviceID,
                false, isShowTimeOut, true, CsConst.minAllWirelessDeviceType.Contains(this.DeviceType), DeviceIP: this.DeviceIP, myDevice: this,isWriteCommand:true,Data:ID))
            {
                UVRemark u = null;
                // Reuses an existing entry for this ID; if several share the ID, the first one is
                // the one updated.
                if (myUVRemark.Where(p => p.UVID == ID).Count() > 0)
                {
                    u = myUVRemark.Where(p => p.UVID == ID).FirstOrDefault();
                }
                else
                {
                    // A new entry is added before its fields are set, so the collection handler
                    // has already subscribed it and the assignments below are forwarded as
                    // "MyUVRemark_Config".
                    u = new UVRemark();
                    u.UVID = ID;
                    myUVRemark.Add(u);
                }
                // The remark is the 20 bytes at buf[27] through buf[46], converted by
                // CommonFunction.Byte2String.
                byte[] bufremark = new byte[20];
                for (int i = 0; i < 20; i++)
                {
                    bufremark[i] = buf[27 + i];
                }
                u.Remark = CommonFunction.Byte2String(bufremark);
                u.AutoOFFEnable = buf[47];
                // Only the value 1 counts as enabled; for example buf[48]=1 and buf[49]=44 give
                // 1*256+44 = 300, while an enable byte of 0 or 2 gives 0.
                if (u.AutoOFFEnable == 1)
                    u.AutoOFFTime = buf[48] * 256 + buf[49];
                else
                    u.AutoOFFTime = 0;
                // Cleared last because the setters above each raised "Config"; the entry now
                // matches what was read.
                u.isSaveUVInfo = false;
                // Called after each successful read, before the true result is returned.
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// One logic block: condition switches and thresholds, true and false target lists, and two
        /// UV conditions; its changes are raised under the names "LogicConfig", "Targets" and
        /// "EnableAndRecovery".
        /// </summary>
        [Serializable()]
        public class SensorLogic : FunctionBasic
        {
            /// <summary>
            /// Two UV conditions per block; their changes other than "Name" are re-raised as
            /// "LogicConfig".
            /// </summary>
            public LogicUVInfo myLogicUVInfo1 = new LogicUVInfo();
            public LogicUVInfo myLogicUVInfo2 = new LogicUVInfo();
            /// <summary>
            /// Targets run when the logic is true or false respectively; an edit inside an added
            /// target is raised as "Targets".
            /// </summary>
            public ObservableCollection<ControlTargets> TrueTarget = new ObservableCollection<ControlTargets>();
            public ObservableCollection<ControlTargets> FalseTarget = new ObservableCollection<ControlTargets>();
            /// <summary>
            /// Both constructors call SetEvent so every block, including one made by Clone, has its
            /// collections and UV infos wired.
            /// </summary>
            public SensorLogic()
            {
                SetEvent();
            }

            /// <summary>
            /// Hooks only the objects created by the field initializers; replacing myLogicUVInfo1,
            /// myLogicUVInfo2 or either target list later leaves the new object unwired.
            /// </summary>
            void SetEvent()
            {
                this.TrueTarget.CollectionChanged += TrueTarget_CollectionChanged;
                this.FalseTarget.CollectionChanged += FalseTarget_CollectionChanged;
                myLogicUVInfo1.PropertyChanged += MyLogicUVInfo1_PropertyChanged;
                myLogicUVInfo2.PropertyChanged += MyLogicUVInfo2_PropertyChanged;
            }

            /// <summary>
            /// A "Name" change on a UV info is dropped; any other change marks the logic config as
            /// changed, with the UV info as sender.
            /// </summary>
            void MyLogicUVInfo2_PropertyChanged(object obj, object propervalue, string propertyname)
            {
                if (propertyname != "Name")
                    NotifyPropertyChanged(obj, "LogicConfig");
            }

            void MyLogicUVInfo1_PropertyChanged(object obj, object propervalue, string propertyname)
            {
                if (propertyname != "Name")
                    NotifyPropertyChanged(obj, "LogicConfig");
            }

            /// <summary>
            /// Subscribes each ControlTargets added to FalseTarget; only Add is handled.
            /// </summary>
            void FalseTarget_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (object item in e.NewItems)
                    {
                        if (item != null && item is ControlTargets)
                        {
                            (item as ControlTargets).PropertyChanged += SensorLogic_PropertyChanged;
                        }
                    }
                }
            }

            /// <summary>
            /// Shared by both target lists, so a change raises "Targets" without saying which list
            /// it came from.
            /// </summary>
            void SensorLogic_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "Targets");
            }


            /// <summary>
            /// Same as the false-list handler, for targets added to TrueTarget.
            /// </summary>
            void TrueTarget_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (object item in e.NewItems)
                    {
                        if (item != null && item is ControlTargets)
                        {
                            (item as ControlTargets).PropertyChanged += SensorLogic_PropertyChanged;
                        }
                    }
                }
            }

            /// <summary>
            /// Passes the Guid to the base FunctionBasic, then wires events the same way as the
            /// parameterless constructor.
            /// </summary>
            public SensorLogic(Guid guid)
                : base(guid)
            {
                SetEvent();
            }

            /// <summary>
            /// Raises "EnableAndRecovery" with the block itself as the first argument, the same
            /// group SensorBasic.SensorPowerOnDelay uses.
            /// </summary>
            byte _PowerONRecovery;
            public byte PowerONRecovery
            {
                get { return _PowerONRecovery; }
                set
                {
                    _PowerONRecovery = value;
                    NotifyPropertyChanged(this, "EnableAndRecovery");
                }
            }

            /// <summary>
            /// Stored and reported as "LogicConfig"; the setter does not check its range.
            /// </summary>
            byte _LogicRelation;
            public byte LogicRelation
            {
                get { return _LogicRelation; }
                set
                {
                    _LogicRelation = value;
                    NotifyPropertyChanged(_LogicRelation, "LogicConfig");
                }
            }

            /// <summary>
            /// Bit field behind all the condition-enable properties below; JsonProperty keeps the
            /// private field in JSON, and every bool setter writes through the public property so
            /// each toggle raises "LogicConfig".
            /// </summary>
            [JsonProperty]
            int _LogicConditionEnable;
            public int LogicConditionEnable
            {
                get { return _LogicConditionEnable; }
                set
                {
                    _LogicConditionEnable = value;
                    NotifyPropertyChanged(_LogicConditionEnable, "LogicConfig");
                }
            }

            /// <summary>
            /// Bit 0 (mask 0x0001) for every device type; for example LogicConditionEnable = 0x0021
            /// reads as true here.
            /// </summary>
            public bool TemperatureSensorEnable
            {
                get
                {
                    if ((this.LogicConditionEnable & 0x0001) == 0x0001)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                // SetBit and ClearBit take a bit index, matching the mask the getter tests (index
                // 0 for 0x0001).
                set
                {
                    if (value)
                        this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 0);
                    else
                        this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 0);
                }
            }

            /// <summary>
            /// Bit 1 (mask 0x0002) for every device type.
            /// </summary>
            public bool LuxSensorEnable
            {
                get
                {
                    if ((this.LogicConditionEnable & 0x0002) == 0x0002)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                set
                {
                    if (value)
                        this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 1);
                    else
                        this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 1);
                }
            }

            /// <summary>
            /// Bit 3 (mask 0x0008) for every device type.
            /// </summary>
            public bool WaveSensorEnable
            {
                get
                {
                    if ((this.LogicConditionEnable & 0x0008) == 0x0008)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                set
                {
                    if (value)
                        this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 3);
                    else
                        this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 3);
                }
            }

            /// <summary>
            /// Bit 2 (mask 0x0004) for every device type; on 12in1 and 8in1 types IRSensorEnable
            /// uses the same bit.
            /// </summary>
            public bool HumiditySensorEnable
            {
                get
                {
                    if ((this.LogicConditionEnable & 0x0004) == 0x0004)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                set
                {
                    if (value)
                        this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 2);
                    else
                        this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 2);
                }
            }

            /// <summary>
            /// Uses bit 3 (mask 0x0008), the same bit as WaveSensorEnable, so setting one changes
            /// what the other reads.
            /// </summary>
            public bool AirSensorEnable
            {
                get
                {
                    if ((this.LogicConditionEnable & 0x0008) == 0x0008)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                set
                {
                    if (value)
                        this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 3);
                    else
                        this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 3);
                }
            }

            /// <summary>
            /// The bit depends on the device type: bit 2 for 12in1 and 8in1 types, bit 5 for all
            /// others.
            /// </summary>
            public bool IRSensorEnable
            {
                get
                {
                    // Uses the inherited DeviceType; for example LogicConditionEnable = 0x0020
                    // reads true on a type outside both lists but false on a 12in1 type.
                    if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(this.DeviceType) ||
                        Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0004) == 0x0004)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Bit 5 (mask 0x0020) for every type not in the 12in1 or 8in1 lists.
                        if ((this.LogicConditionEnable & 0x0020) == 0x0020)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                // Writes the same bit the getter reads for the current DeviceType, so changing
                // DeviceType afterwards makes the getter look at a different bit.
                set
                {
                    if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(this.DeviceType) ||
                        Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 2);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 2);
                    }
                    else
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 5);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 5);
                    }
                }
            }

            /// <summary>
            /// Bit 3 for 12in1 types and bit 11 (mask 0x0800) for all others; 8in1 types fall into
            /// the second case here, unlike IRSensorEnable.
            /// </summary>
            public bool ULSensorEnable
            {
                get
                {
                    // For 12in1 this is mask 0x0008, the bit also read by WaveSensorEnable and
                    // AirSensorEnable.
                    if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0008) == 0x0008)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Bit 11 is the highest bit used by these properties; LogicConditionEnable
                        // is an int, so it fits.
                        if ((this.LogicConditionEnable & 0x0800) == 0x0800)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                set
                {
                    if (Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 3);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 3);
                    }
                    else
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 11);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 11);
                    }
                }
            }

            /// <summary>
            /// Three device families map to bits 4, 3 and 6; a type in none of them always reads
            /// false and its setter changes nothing.
            /// </summary>
            public bool DryContact1SensorEnable
            {
                get
                {
                    // Checked first, so a type in this group and also in a later list takes bit 4.
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                                          Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0010) == 0x0010)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        // 8in1 types use bit 3 (mask 0x0008), the bit also read by
                        // WaveSensorEnable.
                        if ((this.LogicConditionEnable & 0x0008) == 0x0008)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(this.DeviceType))
                    {
                        // Humidity mini, MASLA mini and 7in1 types use bit 6 (mask 0x0040).
                        if ((this.LogicConditionEnable & 0x0040) == 0x0040)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    // Reached only by types outside every group above.
                    return false;
                }
                // Same three-way split as the getter; with no group matched the value is ignored
                // and LogicConditionEnable stays as it was.
                set
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 4);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 4);
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 3);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 3);
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 6);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 6);
                    }
                }
            }

            /// <summary>
            /// Same device groups as DryContact1SensorEnable with each bit one higher: 5, 4 and 7;
            /// unmatched types read false and ignore writes.
            /// </summary>
            public bool DryContact2SensorEnable
            {
                get
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0020) == 0x0020)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0010) == 0x0010)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0080) == 0x0080)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    return false;
                }
                set
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 5);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 5);
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 4);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 4);
                    }
                    else if (Sensor_MiniDeviceTypeList.SensorsWithHumidityDeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_MiniDeviceTypeList.SensorMASLADeviceTypeList.Contains(this.DeviceType) ||
                        Sensor_7In1DeviceTypeList.RENVETO7in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 7);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 7);
                    }
                }
            }

            /// <summary>
            /// Bits 6, 5 and 8 for the three branches; unlike the dry contacts, every other device
            /// type falls into the last branch instead of reading false.
            /// </summary>
            public bool UV1SensorEnable
            {
                get
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0040) == 0x0040)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0020) == 0x0020)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Bit 8 (mask 0x0100) for every type outside the first two groups.
                        if ((this.LogicConditionEnable & 0x0100) == 0x0100)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                set
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 6);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 6);
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 5);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 5);
                    }
                    else
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 8);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 8);
                    }
                }
            }

            /// <summary>
            /// Bits 7, 6 and 9 for the three branches, one above UV1SensorEnable in each case.
            /// </summary>
            public bool UV2SensorEnable
            {
                get
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0080) == 0x0080)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0040) == 0x0040)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        if ((this.LogicConditionEnable & 0x0200) == 0x0200)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                set
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 7);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 7);
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 6);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 6);
                    }
                    else
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 9);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 9);
                    }
                }
            }

            /// <summary>
            /// Bits 8, 7 and 10 for the three branches; for example on a microwave mini type,
            /// 0x0100 set means this condition is enabled.
            /// </summary>
            public bool LogicConditionSensorEnable
            {
                get
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0100) == 0x0100)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if ((this.LogicConditionEnable & 0x0080) == 0x0080)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        if ((this.LogicConditionEnable & 0x0400) == 0x0400)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                set
                {
                    if (Sensor_MiniDeviceTypeList.SensorsHasMicrowaveDeviceTypeList.Contains(DeviceType) ||
                        Sensor_12In1DeviceTypeList.RENVETO12in1DeviceType.Contains(DeviceType) ||
                        Sensor_MSOUTDeviceTypeList.HDLMSOUTDeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 8);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 8);
                    }
                    else if (Sensor_8In1DeviceTypeList.RENVETO8in1DeviceType.Contains(this.DeviceType))
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 7);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 7);
                    }
                    else
                    {
                        if (value)
                            this.LogicConditionEnable = CommonFunction.SetBit(this.LogicConditionEnable, 10);
                        else
                            this.LogicConditionEnable = CommonFunction.ClearBit(this.LogicConditionEnable, 10);
                    }
                }
            }

            /// <summary>
            /// The true and false delay times are ints, so values above 255 can be held; both raise
            /// "LogicConfig".
            /// </summary>
            int _TureDelayTime;
            public int TureDelayTime
            {
                get { return _TureDelayTime; }
                set
                {
                    _TureDelayTime = value;
                    NotifyPropertyChanged(_TureDelayTime, "LogicConfig");
                }
            }

            int _FalseDelayTime;
            public int FalseDelayTime
            {
                get { return _FalseDelayTime; }
                set
                {
                    _FalseDelayTime = value;
                    NotifyPropertyChanged(_FalseDelayTime, "LogicConfig");
                }
            }

            /// <summary>
            /// Each low/high limit pair is stored as given; nothing here checks that the low limit
            /// stays below the high one.
            /// </summary>
            byte _TemperatureLowLimit;
            public byte TemperatureLowLimit
            {
                get { return _TemperatureLowLimit; }
                set
                {
                    _TemperatureLowLimit = value;
                    NotifyPropertyChanged(_TemperatureLowLimit, "LogicConfig");
                }
            }

            byte _TemperatureHighLimit;
            public byte TemperatureHighLimit
            {
                get { return _TemperatureHighLimit; }
                set
                {
                    _TemperatureHighLimit = value;
                    NotifyPropertyChanged(_TemperatureHighLimit, "LogicConfig");
                }
            }

            /// <summary>
            /// Lux limits are ints, unlike the byte limits for temperature, humidity and air
            /// quality.
            /// </summary>
            int _LuxLowLimit;
            public int LuxLowLimit
            {
                get { return _LuxLowLimit; }
                set
                {
                    _LuxLowLimit = value;
                    NotifyPropertyChanged(_LuxLowLimit, "LogicConfig");
                }
            }

            int _LuxHighLimit;
            public int LuxHighLimit
            {
                get { return _LuxHighLimit; }
                set
                {
                    _LuxHighLimit = value;
                    NotifyPropertyChanged(_LuxHighLimit, "LogicConfig");
                }
            }

            byte _HumidityLowLimit;
            public byte HumidityLowLimit
            {
                get { return _HumidityLowLimit; }
                set
                {
                    _HumidityLowLimit = value;
                    NotifyPropertyChanged(_HumidityLowLimit, "LogicConfig");
                }
            }

            byte _HumidityHighLimit;
            public byte HumidityHighLimit
            {
                get { return _HumidityHighLimit; }
                set
                {
                    _HumidityHighLimit = value;
                    NotifyPropertyChanged(_HumidityHighLimit, "LogicConfig");
                }
            }

            byte _AirQualityLowLimit;
            public byte AirQualityLowLimit
            {
                get { return _AirQualityLowLimit; }
                set
                {
                    _AirQualityLowLimit = value;
                    NotifyPropertyChanged(_AirQualityLowLimit, "LogicConfig");
                }
            }

            byte _AirQualityHighLimit;
            public byte AirQualityHighLimit
            {
                get { return _AirQualityHighLimit; }
                set
                {
                    _AirQualityHighLimit = value;
                    NotifyPropertyChanged(_AirQualityHighLimit, "LogicConfig");
                }
            }

            /// <summary>
            /// Per-input condition bytes stored as received and raised under "LogicConfig".
            /// </summary>
            byte _IRSesnroCondition;
            public byte IRSesnroCondition
            {
                get { return _IRSesnroCondition; }
                set
                {
                    _IRSesnroCondition = value;
                    NotifyPropertyChanged(_IRSesnroCondition, "LogicConfig");
                }
            }

            byte _ULSesnroCondition;
            public byte ULSesnroCondition
            {
                get { return _ULSesnroCondition; }
                set
                {
                    _ULSesnroCondition = value;
                    NotifyPropertyChanged(_ULSesnroCondition, "LogicConfig");
                }
            }

            byte _WaveSesnroCondition;
            public byte WaveSesnroCondition
            {
                get { return _WaveSesnroCondition; }
                set
                {
                    _WaveSesnroCondition = value;
                    NotifyPropertyChanged(_WaveSesnroCondition, "LogicConfig");
                }
            }

            byte _ButtonSesnroCondition;
            public byte ButtonSesnroCondition
            {
                get { return _ButtonSesnroCondition; }
                set
                {
                    _ButtonSesnroCondition = value;
                    NotifyPropertyChanged(_ButtonSesnroCondition, "LogicConfig");
                }
            }

            byte _DryContact1SesnroCondition;
            public byte DryContact1SesnroCondition
            {
                get { return _DryContact1SesnroCondition; }
                set
                {
                    _DryContact1SesnroCondition = value;
                    NotifyPropertyChanged(_DryContact1SesnroCondition, "LogicConfig");
                }
            }

            byte _DryContact2SesnroCondition;
            public byte DryContact2SesnroCondition
            {
                get { return _DryContact2SesnroCondition; }
                set
                {
                    _DryContact2SesnroCondition = value;
                    NotifyPropertyChanged(_DryContact2SesnroCondition, "LogicConfig");
                }
            }

            /// <summary>
            /// Number and status of the logic condition, stored without range checks.
            /// </summary>
            byte _LogicConditionNumber;
            public byte LogicConditionNumber
            {
                get { return _LogicConditionNumber; }
                set
                {
                    _LogicConditionNumber = value;
                    NotifyPropertyChanged(_LogicConditionNumber, "LogicConfig");
                }
            }

            byte _LogicConditionStatus;
            public byte LogicConditionStatus
            {
                get { return _LogicConditionStatus; }
                set
                {
                    _LogicConditionStatus = value;
                    NotifyPropertyChanged(_LogicConditionStatus, "LogicConfig");
                }
            }

            #region Clone
            /// <summary>
            /// JSON round trip copy; the parameterless constructor runs during deserialization and
            /// wires the new collections, while handlers attached to the original are not copied.
            /// </summary>
            public SensorLogic Clone()
            {
                string json = JsonConvert.SerializeObject(this);
                SensorLogic l = JsonConvert.DeserializeObject<SensorLogic>(json);
                return l;
            }
            #endregion
            #region class UVInfo

            /// <summary>
            /// One UV condition of a logic block: an ID and a condition byte, plus a test action
            /// that switches that UV on or off.
            /// </summary>
            [Serializable()]
            public class LogicUVInfo : UniversalFunction
            {
                /// <summary>
                /// Private fields marked JsonProperty so Clone keeps them; both setters raise
                /// "LogicUVInfo" with the object itself.
                /// </summary>
                [JsonProperty]
                byte _ID;
                public byte ID
                {
                    get { return _ID; }
                    set
                    {
                        _ID = value;
                        NotifyPropertyChanged(this, "LogicUVInfo");
                    }
                }

                [JsonProperty]
                byte _Condition;
                public byte Condition
                {
                    get { return _Condition; }
                    set
                    {
                        _Condition = value;
                        NotifyPropertyChanged(this, "LogicUVInfo");
                    }
                }
                #region
                /// <summary>
                /// Toggles the UV with this ID on the given device and shows the new state in the
                /// grid cell; the state is kept in the inherited TestStatus.
                /// </summary>
                public override void TestChannel(DeviceBasic temp, System.Windows.Forms.DataGridViewCell cell)
                {
                    byte[] buf = new byte[2];

                    // Only 0 counts as off, so any other TestStatus value leads to sending 0 and
                    // resetting the status to 0.
                    if (TestStatus == 0)
                    {
                        buf[1] = 0xff;
                        TestStatus = 1;
                        cell.Value = Properties.Resources.ON;
                    }
                    else
                    {
                        buf[1] = 0;
                        TestStatus = 0;
                        cell.Value = Properties.Resources.OFF;
                    }
                    // Payload is the UV ID followed by 0xFF for on or 0 for off.
                    buf[0] = this.ID;
                    // The request goes to the device passed in as temp, not to a device held by
                    // this object, and its result is ignored.
                    ushort CommandTag = 0xE01C;
                    HDLUDP.AddBufToSndList(ref buf, CommandTag, temp.SubnetID, temp.DeviceID, false, false, false, false
                        , DeviceIP: temp.DeviceIP, myDevice: temp);
                }
                #endregion
            }
            /// <summary>
            /// Save flag for this block's logic config, kept in JSON through JsonProperty and
            /// raising an empty name when set.
            /// </summary>
            [JsonProperty]
            bool _isSaveLogicLogicConfig = false;
            public bool isSaveLogicLogicConfig
            {
                get { return _isSaveLogicLogicConfig; }
                set
                {
                    _isSaveLogicLogicConfig = value;
                    NotifyPropertyChanged(_isSaveLogicLogicConfig, "");
                }
            }
            #endregion
        }


    }
}
