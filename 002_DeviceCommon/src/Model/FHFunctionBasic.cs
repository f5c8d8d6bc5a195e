/*
 * Holds ten byte-sized configuration values for an FH function on top of FunctionBasic: a work
 * speed and cycle, start and end times split into hour and minute, a PWM minimum and maximum, and
 * two enable flags. Every setter stores the value and then calls the base NotifyPropertyChanged
 * with that value and the shared tag "FHConfig". A change to any one of them is therefore reported
 * under the same group name rather than under its own property name.
 */
using System;

namespace DeviceCommon
{
    [Serializable]
    public class FHFunctionBasic : FunctionBasic
    {
        /// <summary>
        /// Passes the identifier through to FunctionBasic; no field here depends on it.
        /// </summary>
        public FHFunctionBasic(Guid guid)
            : base(guid)
        { }
        /// <summary>
        /// Leaves every setting at zero, the default for byte fields.
        /// </summary>
        public FHFunctionBasic()
        {

        }
        private byte _WorkSpeed;
        private byte _WorkCycle;

        /// <summary>
        /// Hours and minutes are kept as separate bytes with no range check, so a value such as 25
        /// or 61 is stored as given.
        /// </summary>
        private byte _StartTimeH;
        private byte _StartTimeM;
        private byte _EndTimeH;
        private byte _EndTimeM;

        /// <summary>
        /// Nothing keeps MinPWM at or below MaxPWM; each is set independently.
        /// </summary>
        private byte _MinPWM;
        private byte _MaxPWM;

        /// <summary>
        /// Held as a byte rather than a bool, so any value from 0 to 255 is accepted.
        /// </summary>
        private byte _PIDEnable;

        private byte _TempAndModeSysEnable;

        public byte WorkSpeed
        {
            get
            {
                return this._WorkSpeed;
            }
            set
            {
                this._WorkSpeed = value;
                // The notification fires even when the new value equals the old one, since the
                // setter does not compare them.
                this.NotifyPropertyChanged(this._WorkSpeed, "FHConfig");
            }
        }
        public byte WorkCycle
        {
            get
            {
                return this._WorkCycle;
            }
            set
            {
                this._WorkCycle = value;
                this.NotifyPropertyChanged(this._WorkCycle, "FHConfig");
            }
        }

        public byte StartTimeH
        {
            get
            {
                return this._StartTimeH;
            }
            set
            {
                this._StartTimeH = value;
                this.NotifyPropertyChanged(this._StartTimeH, "FHConfig");
            }
        }
        public byte StartTimeM
        {
            get
            {
                return this._StartTimeM;
            }
            set
            {
                this._StartTimeM = value;
                this.NotifyPropertyChanged(this._StartTimeM, "FHConfig");
            }
        }
        public byte EndTimeH
        {
            get
            {
                return this._EndTimeH;
            }
            set
            {
                this._EndTimeH = value;
                this.NotifyPropertyChanged(this._EndTimeH, "FHConfig");
            }
        }
        public byte EndTimeM
        {
            get
            {
                return this._EndTimeM;
            }
            set
            {
                this._EndTimeM = value;
                this.NotifyPropertyChanged(this._EndTimeM, "FHConfig");
            }
        }

        public byte MinPWM
        {
            get
            {
                return this._MinPWM;
            }
            set
            {
                this._MinPWM = value;
                this.NotifyPropertyChanged(this._MinPWM, "FHConfig");
            }
        }
        public byte MaxPWM
        {
            get
            {
                return this._MaxPWM;
            }
            set
            {
                this._MaxPWM = value;
                this.NotifyPropertyChanged(this._MaxPWM, "FHConfig");
            }
        }

        public byte PIDEnable
        {
            get
            {
                return this._PIDEnable;
            }
            set
            {
                this._PIDEnable = value;
                this.NotifyPropertyChanged(this._PIDEnable, "FHConfig");
            }
        }

        public byte TempAndModeSysEnable
        {
            get
            {
                return this._TempAndModeSysEnable;
            }
            set
            {
                this._TempAndModeSysEnable = value;
                this.NotifyPropertyChanged(this._TempAndModeSysEnable, "FHConfig");
            }
        }
    }
}
