/*
 * Holds one infrared code entry of a device function: the installing device ID, the code's index
 * under that infrared device, its length, the code text, a temperature ID and save/delete flags.
 * Only Codes, CodesTemperatureID and the two flags call NotifyPropertyChanged, so changes to the
 * other values do not reach listeners. Clone copies the object through Json.NET. TestChannel flips
 * TestStatus, updates a grid cell image and queues one UDP frame for the owning device.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
//以下是用于判断字符的类
//treeview,tree
using System.Windows.Forms;
//MessageBox.Show
//图片
using System.Web.Script.Serialization;

namespace DeviceCommon
{
    /// <summary>
    /// 红外码类
    /// </summary>
    [Serializable]
    public class IRCode : FunctionBasic
    {
        #region 构造函数
        public IRCode()
        {
        }
        /// <summary>
        /// Only this constructor assigns Type. The parameterless one, which Json.NET uses when it
        /// rebuilds an object, leaves Type to the base default or to the JSON being read.
        /// </summary>
        public IRCode(Guid gui)
            : base(gui)
        {
            this.Type = CommonEnum.FunctionList.UV;
        }
        #endregion

        #region 属性赋值
        private int _IRDeviceID;
        /// <summary>
        /// 红外安装的DeviceID
        /// </summary>
        public int IRDeviceID
        {
            get { return _IRDeviceID; }
            set
            {
                _IRDeviceID = value;
            }
        }
     
        private int _IRDeviceCodeIndex=0;
        /// <summary>
        /// 该码在该红外下面的序号
        /// </summary>
        public int IRDeviceCodeIndex
        {
            get { return _IRDeviceCodeIndex; }
            set { _IRDeviceCodeIndex = value; }
        }
        
        
        private int _IRLength=0;
        /// <summary>
        /// 该红外码的长度
        /// </summary>
        public int IRLength
        {
            get { return _IRLength; }
            set { _IRLength = value; }
        }

        private string _Codes;
        /// <summary>
        /// 该红外码的顺序码
        /// </summary>
        /// <returns></returns>
        public string Codes
        {
            get { return _Codes; }
            set { _Codes = value; NotifyPropertyChanged(_Codes, "Codes"); }
        }   
        /// <summary>
        /// Starts at -1, so a code that was never given a temperature ID differs from one given ID
        /// 0.
        /// </summary>
        private int _CodesTemperatureID = -1;
        /// <summary>
        /// 该红外码生成时候的温度
        /// </summary>
        /// <returns></returns>
        public int CodesTemperatureID
        {
            get { return _CodesTemperatureID; }
            set { _CodesTemperatureID = value; NotifyPropertyChanged(_Codes, "Name"); }
        }
        /// <summary>
        /// With JsonProperty on the private field, Json.NET writes the value under the field name
        /// and also under the public isSaveCodes property.
        /// </summary>
        [JsonProperty]
        private bool _isSaveCodes = false;
        /// <summary>
        ///红外码存储标志位  
        /// </summary>
        /// <returns></returns>
        public bool isSaveCodes
        {
            get { return _isSaveCodes; }
            set
            {
                _isSaveCodes = value;
                NotifyPropertyChanged(_isSaveCodes, "");
            }
        }
        [JsonProperty]
        private bool _isDeleteCodes = false;
        /// <summary>
        /// 红外码删除标志位
        /// </summary>
        /// <returns></returns>
        public bool isDeleteCodes
        {
            get { return _isDeleteCodes; }
            set
            {
                _isDeleteCodes = value;
                NotifyPropertyChanged(_isDeleteCodes, "");
            }
        }
        #endregion

        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public IRCode Clone()
        {
            // Serializes through Json.NET and reads the text back into a new IRCode. Only members
            // Json.NET reads and writes are carried over, and event subscriptions on this object
            // are not copied.
            string strTemp = JsonConvert.SerializeObject(this);
            IRCode tempClass = JsonConvert.DeserializeObject<IRCode>(strTemp);
            return tempClass;
        }
        #endregion

        #region 测试用
        /// <summary>
        /// 测试通道
        /// </summary>
        /// <param name="temp"></param>
        public void TestChannel(DeviceBasic temp, System.Windows.Forms.DataGridViewCell cell)
        {
            // Payload layout: byte 0 is the loop number and byte 1 the state, 0xFF for on and 0x00
            // for off.
            byte[] buf = new byte[2];
            // Only 0 counts as off here. Any other TestStatus, such as 1 or 2, is treated as on
            // and resets to 0, so repeated calls alternate 0xFF, 0x00, 0xFF.
            if (TestStatus == 0)
            {
                buf[1] = 0xFF;
                TestStatus = 1;
                cell.Value = Properties.Resources.ON;
            }
            else
            {
                buf[1] = 0x00;
                TestStatus = 0;
                cell.Value = Properties.Resources.OFF;
            }
            // LoopID is cast to a byte, so a loop number above 255 keeps only its low 8 bits; for
            // example, 257 becomes 1.
            buf[0] = (byte)LoopID;
            // The frame is queued, not sent inline. It carries operation code 0xE01C to the
            // device's subnet, device ID and IP, with all four boolean options false.
            HDLUDP.AddBufToSndList(ref buf, 0xE01C, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
        }
        #endregion
    }
}
