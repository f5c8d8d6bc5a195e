using System;

namespace DeviceCommon
{
    /// <summary>
    /// 干接点的一路输入（按键）：模式、延时、目标继承自ButtonBasic，另有使能、调光方式、输入输出类型和电平
    /// </summary>
    [Serializable]
    public class DryContactKey : ButtonBasic
    {
        /// <summary>
        /// Raw bytes as exchanged with the device. No field is checked against another, so Min/Max
        /// levels stay exactly as assigned.
        /// </summary>
        private byte _KeyEnable;
        private byte _ControlEnable;
        private byte _DryContactDimmingWays;
        private byte _DryContactDimmingMemoryEnable;
        private byte _InputOutputType;
        private byte _MaxOutputInputLevel;
        private byte _MinOutputInputLevel;

        /// <summary>
        /// Leaves Type and the base identity at their defaults.
        /// </summary>
        public DryContactKey()
        {
        }

        /// <summary>
        /// Only this form marks the key as a dry-contact function. Code that branches on Type needs
        /// an object built this way.
        /// </summary>
        public DryContactKey(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.DryContact;
        }

        /// <summary>
        /// 该路干接点是否启用
        /// </summary>
        public byte KeyEnable
        {
            get { return _KeyEnable; }
            // Every setter raises a change carrying the new value and the property name as a
            // literal string. Renaming a property means editing that string as well.
            set { _KeyEnable = value; NotifyPropertyChanged(_KeyEnable, "KeyEnable"); }
        }

        /// <summary>
        /// 是否允许控制目标
        /// </summary>
        public byte ControlEnable
        {
            get { return _ControlEnable; }
            set { _ControlEnable = value; NotifyPropertyChanged(_ControlEnable, "ControlEnable"); }
        }

        /// <summary>
        /// 调光方式
        /// </summary>
        public byte DryContactDimmingWays
        {
            get { return _DryContactDimmingWays; }
            set { _DryContactDimmingWays = value; NotifyPropertyChanged(_DryContactDimmingWays, "DryContactDimmingWays"); }
        }

        /// <summary>
        /// 调光记忆使能
        /// </summary>
        public byte DryContactDimmingMemoryEnable
        {
            get { return _DryContactDimmingMemoryEnable; }
            set { _DryContactDimmingMemoryEnable = value; NotifyPropertyChanged(_DryContactDimmingMemoryEnable, "DryContactDimmingMemoryEnable"); }
        }

        /// <summary>
        /// 作为输入还是输出
        /// </summary>
        public byte InputOutputType
        {
            get { return _InputOutputType; }
            set { _InputOutputType = value; NotifyPropertyChanged(_InputOutputType, "InputOutputType"); }
        }

        /// <summary>
        /// 输入输出的最高电平
        /// </summary>
        public byte MaxOutputInputLevel
        {
            get { return _MaxOutputInputLevel; }
            set { _MaxOutputInputLevel = value; NotifyPropertyChanged(_MaxOutputInputLevel, "MaxOutputInputLevel"); }
        }

        /// <summary>
        /// 输入输出的最低电平
        /// </summary>
        public byte MinOutputInputLevel
        {
            get { return _MinOutputInputLevel; }
            set { _MinOutputInputLevel = value; NotifyPropertyChanged(_MinOutputInputLevel, "MinOutputInputLevel"); }
        }
    }
}
