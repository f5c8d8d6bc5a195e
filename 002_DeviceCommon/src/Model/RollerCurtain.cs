/*
 * Models a roller curtain channel on top of CurtainChannelBasic, keeping motor rotation, a packed
 * motor-info byte, speed, progress and two save flags. ChuangMingMotorWard and
 * ChuangMingMotorDragEnable are bool views onto single bits of ChuangMingMotorInfo. They route
 * writes through that property's setter, so they raise the same notification. Clone copies through
 * JSON, and TestChannel toggles TestStatus, updates a grid cell and queues a two-byte packet for
 * the owning device.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class RollerCurtain: CurtainChannelBasic
    {
        private byte _ChuangMingMotorInfo;
        public double Speed;
        public byte CurtainProress;
        private byte _MotorRotation=0;
        private bool _isSaveBasicInfo= false;
        private bool _isSaveChuangMingInfo = false;
        public RollerCurtain()
        {
        }
        public RollerCurtain(Guid guid)
            : base(guid)
        {
            // Only this constructor sets Type; the parameterless one leaves Type to the base
            // class.
            this.Type = CommonEnum.FunctionList.CurtainRoller;
        }
        public byte MotorRotation
        {
            get { return _MotorRotation; }
            set
            {
                this._MotorRotation = value;
                this.NotifyPropertyChanged(this._MotorRotation, "BasicInfo");
            }
        }
        public byte ChuangMingMotorInfo
        {
            get { return _ChuangMingMotorInfo; }
            set
            {
                this._ChuangMingMotorInfo = value;
                this.NotifyPropertyChanged(this._ChuangMingMotorInfo, "ChuangMingMotorInfo");
            }
        }
        /// <summary>
        /// Excluded from JSON because its state already lives in bit 1 of ChuangMingMotorInfo,
        /// which is serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool ChuangMingMotorWard
        {
            get
            {
                return CommonFunction.GetBit(this.ChuangMingMotorInfo, 1) == 1;
            }
            set
            {
                if (value)
                    this.ChuangMingMotorInfo = CommonFunction.SetBit(this.ChuangMingMotorInfo, 1);
                else
                    this.ChuangMingMotorInfo = CommonFunction.ClearBit(this.ChuangMingMotorInfo, 1);
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public bool ChuangMingMotorDragEnable
        {
            get
            {
                return CommonFunction.GetBit(this.ChuangMingMotorInfo, 0) == 1;
            }
            set
            {
                if (value)
                    this.ChuangMingMotorInfo = CommonFunction.SetBit(this.ChuangMingMotorInfo, 0);
                else
                    this.ChuangMingMotorInfo = CommonFunction.ClearBit(this.ChuangMingMotorInfo, 0);
            }
        }
        public bool isSaveBasicInfo
        {
            get { return this._isSaveBasicInfo; }
            set
            {
                this._isSaveBasicInfo = value; 
                // Passes an empty tag instead of a group name such as "BasicInfo".
                this.NotifyPropertyChanged(this._isSaveBasicInfo, ""); 
            }
        }
        public bool isSaveChuangMingInfo
        {
            get { return this._isSaveChuangMingInfo; }
            set
            {
                this._isSaveChuangMingInfo = value;
                this.NotifyPropertyChanged(this._isSaveChuangMingInfo, "");
            }
        }
        public RollerCurtain Clone()
        {
            // Members marked JsonIgnore are not written, but they read from ChuangMingMotorInfo,
            // so the copy reports the same bits.
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            RollerCurtain a = Newtonsoft.Json.JsonConvert.DeserializeObject<RollerCurtain>(s);
            return a;
        }
        /// <summary>
        /// Example: with TestStatus 0 the call sets it to 1, shows ON in the cell and queues {0x11,
        /// 100}; the next call sets it back to 0, shows OFF and queues {0x11, 0}.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            byte state = 0;
            if (this.TestStatus == 0)
            {
                state = 100;
                this.TestStatus = 1;
                cell.Value = Properties.Resources.ON;
            }
            else
            {
                state = 0;
                this.TestStatus = 0; 
                cell.Value = Properties.Resources.OFF;
            }
            byte[] sendBuf = { 0x11, state};
            // Addressed with temp's SubnetID, DeviceID and DeviceIP, so temp must be non-null and
            // describe the device that owns this channel.
            HDLUDP.AddBufToSndList(ref sendBuf, 0xE3E0, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
        }

    }
}
