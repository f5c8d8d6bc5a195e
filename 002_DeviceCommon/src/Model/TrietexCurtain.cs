/*
 * Models a Trietex curtain channel on top of CurtainChannelBasic, adding a curtain length,
 * power-on and drag settings, drag lengths, a motor-info byte, speed, progress and two save flags.
 * Most setters store the value and notify the base class with a group tag. The tag is "BasicInfo"
 * for the motor and drag settings and "ChuangMingInfo" for the motor-info byte. Clone copies
 * through a JSON round trip, and TestChannel sends the same toggle packet as the roller curtain.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class TrietexCurtain : CurtainChannelBasic
    {
        /// <summary>
        /// Auto-property with no notification, so listeners are not told when it changes.
        /// </summary>
        public int CurtainLength
        {
            get;
            set;
        }
        private byte _AutoOffWhenPowerON;
        private byte _DragMode;
        private byte _ChuangMingMotorInfo;
        /// <summary>
        /// The three drag lengths start at 5 and are ints, not bytes, with no range check on
        /// assignment.
        /// </summary>
        private int _LongDragLength = 5;
        private int _ShortDragLength = 5;
        private int _SafeDragLength = 5;
        private byte _MotorRotation=0;
        private bool _isSaveBasicInfo=false;
        private bool _isSaveChuangMingInfo=false;
        public double Speed;
        public byte CurtainProress;
        
        public TrietexCurtain()
        {

        }
        public TrietexCurtain(Guid guid)
            : base(guid)
        {
            // Sets Type to CurtainTrietex; objects made by the parameterless constructor, as JSON
            // deserialization does, keep the base default unless the data carries a Type.
            this.Type = CommonEnum.FunctionList.CurtainTrietex;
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
        public byte AutoOffWhenPowerON
        {
            get { return _AutoOffWhenPowerON; }
            set
            {
                this._AutoOffWhenPowerON = value;
                this.NotifyPropertyChanged(this._AutoOffWhenPowerON, "BasicInfo");
            }
        }
        public byte DragMode
        {
            get { return _DragMode; }
            set
            {
                this._DragMode = value;
                this.NotifyPropertyChanged(this._DragMode, "BasicInfo");
            }
        }
        public int LongDragLength
        {
            get { return _LongDragLength; }
            set
            {
                this._LongDragLength = value;
                this.NotifyPropertyChanged(this._LongDragLength, "BasicInfo");
            }
        }
        public int ShortDragLength
        {
            get { return _ShortDragLength; }
            set
            {
                this._ShortDragLength = value;
                this.NotifyPropertyChanged(this._ShortDragLength, "BasicInfo");
            }
        }
        public int SafeDragLength
        {
            get { return _SafeDragLength; }
            set
            {
                this._SafeDragLength = value;
                this.NotifyPropertyChanged(this._SafeDragLength, "BasicInfo");
            }
        }

        public byte ChuangMingMotorInfo
        {
            get { return _ChuangMingMotorInfo; }
            set
            {
                this._ChuangMingMotorInfo = value;
                // The tag differs from RollerCurtain, which reports this byte under
                // "ChuangMingMotorInfo".
                this.NotifyPropertyChanged(this._ChuangMingMotorInfo, "ChuangMingInfo");
            }
        }
        /// <summary>
        /// Unlike RollerCurtain, these save flags raise no notification when set.
        /// </summary>
        public bool isSaveBasicInfo
        {
            get { return this._isSaveBasicInfo; }
            set { this._isSaveBasicInfo = value; }
        }
        public bool isSaveChuangMingInfo
        {
            get { return this._isSaveChuangMingInfo; }
            set { this._isSaveChuangMingInfo = value; }
        }
        public TrietexCurtain Clone()
        {
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            TrietexCurtain a = Newtonsoft.Json.JsonConvert.DeserializeObject<TrietexCurtain>(s);
            return a;
        }
        /// <summary>
        /// Ignores every property above except TestStatus: the packet is {0x11, 100} when switching
        /// on and {0x11, 0} when switching off, addressed to temp's subnet ID, device ID and IP.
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
            byte[] sendBuf = { 0x11, state };
            HDLUDP.AddBufToSndList(ref sendBuf, 0xE3E0, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
        }

    }
}
