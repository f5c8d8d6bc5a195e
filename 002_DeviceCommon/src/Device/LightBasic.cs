/*
 * Base model for a lighting channel. It holds load type, dimming limits, power-up and
 * power-failure levels, on/off and protection delays, staircase mode, channel link and zone, plus
 * flags for combining the channel with curtain, doorbell or air-conditioner behaviour. Most byte
 * settings pair a notifying setter with a read-only str property that renders the value as text
 * for display. That text is a decimal number, or for delays the output of
 * CommonFunction.GetStringFromTime. LightDimmer and LightRelay derive from this class, and
 * TestChannel sends a plain on/off brightness command for checking a channel.
 */
using System;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
namespace DeviceCommon
{
    /// <summary>
    /// 灯基础类
    /// </summary>
    [Serializable]
    public class LightBasic : FunctionBasic
    {
        #region 构造函数
        public LightBasic() { }
        public LightBasic(Guid guid ): base(guid)  { }
        #endregion

        #region 属性赋值
        /// <summary>
        /// Setters in this class store the value first and then call NotifyPropertyChanged with the
        /// property's name, so a listener reading the property during the notice sees the new
        /// value.
        /// </summary>
        private byte _LoadType =0;
        /// <summary>
        /// 负载类型
        /// </summary>
        /// <returns></returns>
        public byte LoadType
        {
            get { return _LoadType; }
            set
            {
                _LoadType = value;
                NotifyPropertyChanged(_LoadType, "LoadType");
            }
        }

        private byte _Minimum;
        /// <summary>
        /// 调光最小值
        /// </summary>
        /// <returns></returns>
        public byte Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                NotifyPropertyChanged(_Minimum, "Minimum");
            }
        }
        /// <summary>
        /// Read-only decimal text of Minimum; a byte of 5 becomes "5". Having no setter, it is
        /// written by Json.NET but never read back, and it is always recomputed from the byte.
        /// </summary>
        public string strMinimum
        {
            get
            {
                return Minimum.ToString();
            }
        }
        /// <summary>
        /// 当前调光值
        /// </summary>
        /// <returns></returns>
        public byte CurrentBrightness { get; set; }

        private byte _MaxLimit;
        /// <summary>
        /// 最大可调光值
        /// </summary>
        /// <returns></returns>
        public byte MaxLimit
        {
            get { return _MaxLimit; }
            set
            {
                _MaxLimit = value;
                NotifyPropertyChanged(_MaxLimit, "MaxLimit");
            }
        }
        public string strMaxLimit
        {
            get
            {
                return MaxLimit.ToString();
            }
        }
        private byte _MaxLevel;
        /// <summary>
        /// 最大级别
        /// </summary>
        /// <returns></returns>
        public byte MaxLevel
        {
            get { return _MaxLevel; }
            set
            {
                _MaxLevel = value;
                NotifyPropertyChanged(_MaxLevel, "MaxLevel");
            }
        }

        public string strMaxLevel
        {
            get
            {
                return MaxLevel.ToString();
            }
        }
        private byte _MinnumWhenComDimming;
        /// <summary>
        /// 通信调光参数设置
        /// </summary>
        /// <returns></returns>
        public byte MinnumWhenComDimming
        {
            get { return _MinnumWhenComDimming; }
            set
            {
                _MinnumWhenComDimming = value;
                NotifyPropertyChanged(_MinnumWhenComDimming, "MinnumWhenComDimming");
            }
        }

        /// <summary>
        /// Reads the backing field directly, which gives the same text as
        /// MinnumWhenComDimming.ToString().
        /// </summary>
        public string strMinnumWhenComDimming
        {
            get
            {
                return _MinnumWhenComDimming.ToString();
            }
        }

        private byte _PowerFailureLevel;
        /// <summary>
        /// 断电记忆的等级
        /// </summary>
        /// <returns></returns>
        public byte PowerFailureLevel
        {
            get { return _PowerFailureLevel; }
            set
            {
                _PowerFailureLevel = value;
                NotifyPropertyChanged(_PowerFailureLevel, "PowerFailureLevel");
            }
        }
        /// <summary>
        /// Same pattern as strMinimum: the power-failure level byte rendered as decimal text, for
        /// example 80 gives "80".
        /// </summary>
        public string strPowerFailureLevel
        {
            get
            {
                return _PowerFailureLevel.ToString();
            }
        }

        private byte _PowerOnLevel;
        /// <summary>
        /// 上电开启亮度
        /// </summary>
        /// <returns></returns>
        public byte PowerOnLevel
        {
            get { return _PowerOnLevel; }
            set
            {
                _PowerOnLevel = value;
                NotifyPropertyChanged(_PowerOnLevel, "PowerOnLevel");
            }
        }
        public string strPowerOnLevel
        {
            get
            {
                return _PowerOnLevel.ToString();
            }
        }
        private byte _ONDelay;
        /// <summary>
        /// 开延时
        /// </summary>
        /// <returns></returns>
        public byte OnDelay
        {
            get { return _ONDelay; }
            set
            {
                _ONDelay = value;
                NotifyPropertyChanged(_ONDelay, "OnDelay");
            }
        }
        /// <summary>
        /// The raw delay byte goes to CommonFunction.GetStringFromTime unchanged; no unit
        /// conversion happens here.
        /// </summary>
        public string strOnDelay
        {
            get
            {
                return CommonFunction.GetStringFromTime(_ONDelay);
            }
        }
        private byte _OFFDelay;
        /// <summary>
        /// 关延时
        /// </summary>
        /// <returns></returns>
        public byte OFFDelay
        {
            get { return _OFFDelay; }
            set
            {
                _OFFDelay = value;
                NotifyPropertyChanged(_OFFDelay, "OFFDelay");
            }
        }

        public string strOFFDelay
        {
            get
            {
                return CommonFunction.GetStringFromTime(_OFFDelay);
            }
        }
        /// <summary>
        /// ProtectDelay and OFFProtectDelay have no str companion, unlike OnDelay and OFFDelay.
        /// </summary>
        private byte _ProtectDelay;
        /// <summary>
        /// 强制开始保护延时
        /// </summary>
        /// <returns></returns>
        public byte ProtectDelay
        {
            get { return _ProtectDelay; }
            set
            {
                _ProtectDelay = value;
                NotifyPropertyChanged(_ProtectDelay, "ProtectDelay");
            }
        }

        private byte _OFFProtectDelay;
        /// <summary>
        /// 强制关闭保护延时
        /// </summary>
        /// <returns></returns>
        public byte OFFProtectDelay
        {
            get { return _OFFProtectDelay; }
            set
            {
                _OFFProtectDelay = value;
                NotifyPropertyChanged(_OFFProtectDelay, "OFFProtectDelay");
            }
        }


        /// <summary>
        /// The setter stores any byte without a range check, so values beyond the 0, 1 and 2 listed
        /// in the summary pass through.
        /// </summary>
        private byte _StairsEnable;
        /// <summary>
        /// 是否启用楼梯灯效果 ;0是关闭，1是楼梯灯效果，2是连续吸合效果
        /// </summary>
        /// <returns></returns>
        public byte StairsEnable
        {
            get { return _StairsEnable; }
            set
            {
                _StairsEnable = value;
                NotifyPropertyChanged(_StairsEnable, "StairsEnable");
            }
        }
        
        /// <summary>
        /// 是否启用楼梯灯效果 ;0是关闭，1是楼梯灯效果，2是连续吸合效果
        /// </summary>
        /// <returns></returns>
        public bool  isStairsLight
        {
            // True only for mode 1. Mode 2 and every other value give false, so the continuous
            // pull-in mode does not count as a staircase light.
            get { return StairsEnable == 1; }
        }
        
        /// <summary>
        /// An int, unlike the byte delays above, so values above 255 fit.
        /// </summary>
        private int _StairLightAutoCloseDelay;
        /// <summary>
        /// 停留多长时间后自动关闭
        /// </summary>
        /// <returns></returns>
        public int StairLightAutoCloseDelay
        {
            get { return _StairLightAutoCloseDelay; }
            set
            {
                _StairLightAutoCloseDelay = value;
                NotifyPropertyChanged(_StairLightAutoCloseDelay, "StairLightAutoCloseDelay");
            }
        }

        /// <summary>
        /// ChannelLink stores the linked channel number as given; strChannelLink renders it in
        /// decimal.
        /// </summary>
        private byte _ChannelLink;
        /// <summary>
        /// 联动哪个通道
        /// </summary>
        /// <returns></returns>
        public byte ChannelLink
        {
            get { return _ChannelLink; }
            set
            {
                _ChannelLink = value;
                NotifyPropertyChanged(_ChannelLink, "ChannelLink");
            }
        }
        public string strChannelLink
        {
            get
            {
                return ChannelLink.ToString();
            }
        }
        /// <summary>
        /// Starts at 0 and accepts any byte, including 0xFF.
        /// </summary>
        private byte _ZoneID = 00;
        /// <summary>
        /// 灯ZoneID:0~3为普通的ZoneID
        /// 如果为0xff以上的生成布置场景的控制ID
        /// </summary>/
        public byte ZoneID
        {
            get { return _ZoneID; }
            set { _ZoneID = value; NotifyPropertyChanged(_ZoneID, "ZoneID"); }
        }
    

        /// <summary>
        /// 记录当前灯的状态信息，在切换设备类型的时候，用来记忆原来灯的状态
        /// </summary>
        public byte CurrentTemperature { get; set; }

        
        /// <summary>
        /// 是否作为窗帘那样保存上次亮度并使用大电流功能；
        /// 作为开关时只需要使用大电流功能并保存最后亮度；
        /// 作为灯光调光时使用1-10V调光及保存上次亮度功能；
        /// </summary>
        ///  <returns></returns>
        public bool isCombineAsCurtain { get; set; }
        /// <summary>
        /// 门铃功能的通道；
        /// 控制门铃打开到一半就可触发门铃功能；该状态会在APP上有标识
        /// </summary>/
        public bool isDoorbellChannel { get; set; }
        /// <summary>
        /// 空调aactag属性
        /// </summary>
        public bool isCombineAsAC { get; set; }
        #endregion

        #region 功能类复制
        /// <summary>
        /// 克隆这个对象，这个克隆实在缓冲区实现的，会直接丢失类的方法
        /// </summary>
        /// <returns></returns>
        public LightBasic Clone()
        {
            // Round-trips through Json.NET into a new LightBasic. The str properties appear in the
            // JSON, but having no setter they are recomputed from the copied bytes rather than
            // read back.
            string strTemp = JsonConvert.SerializeObject(this);
            LightBasic tempClass = JsonConvert.DeserializeObject<LightBasic>(strTemp);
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
            // Four-byte payload: byte 0 is the loop number, byte 1 the brightness, and bytes 2 and
            // 3 stay 0.
            byte[] buf = new byte[4];
            buf[0] = (byte)LoopID;
            // TestStatus 0 turns the channel on at brightness 100, and 1 turns it off at 0. Any
            // other status matches neither branch, so status, brightness and cell stay as they
            // were and the last CurrentBrightness is sent again.
            if (TestStatus == 0)
            {
                TestStatus = 1;
                CurrentBrightness = 100;
                cell.Value = Properties.Resources.ON;
            }
            else if (TestStatus == 1)
            {
                TestStatus = 0;
                CurrentBrightness = 0;
                cell.Value = Properties.Resources.OFF;
            }
            // Brightness is read after the branch, so the sent byte matches the state just chosen.
            buf[1] = CurrentBrightness;
            // Queued with operation code 0x0031 to the device's subnet, device ID and IP, with all
            // four boolean options false.
            HDLUDP.AddBufToSndList(ref buf, 0x0031, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP, temp);
        }
        #endregion
    }
}
