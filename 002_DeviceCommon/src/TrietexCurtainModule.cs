/*
 * Reads and writes the motor and drag settings of a curtain module that holds a single
 * TrietexCurtain entry. ReadDeviceConfig runs the base read, then ReadChannelInfo, then the remark
 * and page read. SaveDeviceConfig runs the base save and sends one packet per entry. DeviceType
 * selects the exchange. Types in RENVETOMotorCurtainDeviceType carry rotation, power-on behaviour,
 * drag mode and three drag lengths, types in ChuangMingCurtainDeviceType carry one motor byte, and
 * other types exchange nothing. Drag lengths are multiplied by 100 in the packets and sent as
 * 16-bit big-endian values.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class TrietexCurtainModule : CurtainBasic
    {
        #region 设备属性
        /// <summary>
        /// 设备专属标志
        /// </summary>
        [JsonProperty]
        private string _TrietexCurtainModuleJsonMark = "TrietexCurtainModule";    //必须这么命名restore转换时会在内部找到
        public ObservableCollection<TrietexCurtain> myCurtainTrietex = new ObservableCollection<TrietexCurtain>();
        public TrietexCurtainModule()
        {
            myCurtainTrietex.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyCurtainTrietex_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions hook new TrietexCurtain items, whose changes are then re-raised under a
        /// myCurtainTrietex_ prefix.
        /// </summary>
        private void MyCurtainTrietex_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object o in e.NewItems)
                {
                    if (o is TrietexCurtain)
                    {
                        (o as TrietexCurtain).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myCurtainTrietex_PropertyChanged);
                    }
                }
            }
        }

        void myCurtainTrietex_PropertyChanged(object sender, Object propervalue, string propertyname)
        {
            NotifyPropertyChanged(sender, "myCurtainTrietex_" + propertyname);
        }
        #endregion

        #region 公共属性

        public String TrietexCurtainModuleJsonMark
        {
            get
            {
                return _TrietexCurtainModuleJsonMark;
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 读取德国窗帘默认出厂设置
        /// </summary>
        public void ReadTrietexCurtainDefaulConfig()
        {
            // While ReadDeviceConfig(0) runs, the flag makes ReadChannelInfo replace the drag
            // settings and motor byte with fixed values. Exceptions are only logged, so the flag
            // is lowered even when the read throws.
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception error)
            {
                Debug.WriteLine(error.ToString());
            }
            isReadDefaultConfig = false;
        }
        public bool ReadChannelInfo()
        {
            // Only index 0 is used. An empty collection gets a new entry before any request, so
            // the entry stays even if the read fails.
            TrietexCurtain curTemp = new TrietexCurtain(DeviceGuid);
            if (myCurtainTrietex.Count > 0)
            {
                curTemp = myCurtainTrietex[0];
            }
            else
            {
                myCurtainTrietex.Add(curTemp);
            }
            byte[] bufTemp = null;
            if (CurtainDeviceTypeList.RENVETOMotorCurtainDeviceType.Contains(DeviceType))
            {
                if (HDLUDP.AddBufToSndList(ref bufTemp, 7938, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // Reply fields start at offset 25. Rotation, power-on behaviour and drag mode
                    // take one byte each, followed by three 16-bit big-endian lengths at offsets
                    // 28-29, 30-31 and 32-33.
                    curTemp.MotorRotation = bufTemp[25];
                    curTemp.AutoOffWhenPowerON = bufTemp[26];
                    curTemp.DragMode = bufTemp[27];
                    // Integer division by 100 drops the remainder: bytes 1 and 244 give 500 and a
                    // length of 5, and 550 also gives 5.
                    curTemp.LongDragLength = (bufTemp[28] * 256 + bufTemp[29]) / 100;
                    curTemp.ShortDragLength = (bufTemp[30] * 256 + bufTemp[31]) / 100;
                    curTemp.SafeDragLength = (bufTemp[32] * 256 + bufTemp[33]) / 100;
                    // When defaults are being read, the drag mode and all three lengths from the
                    // reply are replaced by fixed values. Rotation and power-on behaviour keep the
                    // device's values.
                    if (isReadDefaultConfig)
                    { 
                        curTemp.DragMode = 1;
                        curTemp.LongDragLength = 5;
                        curTemp.ShortDragLength = 5;
                        curTemp.SafeDragLength = 5;                
                    }
                    curTemp.isSaveBasicInfo = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            else if (CurtainDeviceTypeList.ChuangMingCurtainDeviceType.Contains(DeviceType))
            {
                if (HDLUDP.AddBufToSndList(ref bufTemp, 28722, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    curTemp.isSaveChuangMingInfo = false;
                    curTemp.ChuangMingMotorInfo = bufTemp[25];
                    // When defaults are being read, the motor byte from the reply is replaced by
                    // 1.
                    if (isReadDefaultConfig) curTemp.ChuangMingMotorInfo = 1;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            OnProcess(2);
            return true;
        }
        /// <summary>
        /// GUI调用读取配置项
        /// </summary>
        /// <returns></returns>
        public override bool ReadDeviceConfig(Byte PageIndex)
        {
            //必须调用,基类对部分属性重新初始化
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            if (!ReadChannelInfo()) return false;
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, true)) return false;
            OnProcess(100);
            return true;
        }
        /// <summary>
        /// GUI调用保存设备配置
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(Byte PageIndex)
        {
            byte[] bufTemp = null;
            //必须调用,监测设备IP子网ID段号是否改变
            if (!base.SaveDeviceConfig(PageIndex)) return false;
            OnProcess(1);
          
            for (int i = 0; i < myCurtainTrietex.Count; i++)
            {
                TrietexCurtain curTemp = myCurtainTrietex[i];
                if (CurtainDeviceTypeList.RENVETOMotorCurtainDeviceType.Contains(DeviceType))
                {
                    bufTemp = new byte[9];
                    bufTemp[0] = curTemp.MotorRotation;
                    bufTemp[1] = curTemp.AutoOffWhenPowerON;
                    bufTemp[2] = curTemp.DragMode;
                    // Lengths are scaled back up by 100 and split into high and low bytes, so 5
                    // gives 500 and is sent as 1 and 244. Each part must parse as a byte from 0 to
                    // 255, or byte.Parse throws.
                    bufTemp[3] = byte.Parse((curTemp.LongDragLength * 100 / 256).ToString());
                    bufTemp[4] = byte.Parse((curTemp.LongDragLength * 100 % 256).ToString());
                    //暂时如此处理 485电机管理7-15无法调整保护拉力拉力长 和 拉力短
                    if (CurtainDeviceTypeList.NormalMotorCurtainSpecialDeviceType715.Contains(DeviceType))
                    {
                        // For types in NormalMotorCurtainSpecialDeviceType715 the short and safe
                        // lengths are overwritten on the entry itself before packing. This changes
                        // the stored values as well as the packet.
                        curTemp.ShortDragLength = 5;
                        curTemp.SafeDragLength = 5;
                    }
                    bufTemp[5] = byte.Parse((curTemp.ShortDragLength * 100 / 256).ToString());
                    bufTemp[6] = byte.Parse((curTemp.ShortDragLength * 100 % 256).ToString());
                    bufTemp[7] = byte.Parse((curTemp.SafeDragLength*100 / 256).ToString());
                    bufTemp[8] = byte.Parse((curTemp.SafeDragLength * 100 % 256).ToString());
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 7936, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveBasicInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                else if (CurtainDeviceTypeList.ChuangMingCurtainDeviceType.Contains(DeviceType))
                {
                    // Only the first of the three bytes is set; the other two are sent as zero.
                    bufTemp = new byte[3];
                    bufTemp[0] = curTemp.ChuangMingMotorInfo;
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 28720, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveChuangMingInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // Progress is 2 plus the entry index, reported only after that entry's send
                // succeeded.
                OnProcess(2 + i);
            }
            // This point is reached only if every entry was sent, so the changed marker is cleared
            // only after a complete save.
            isDeviceInfoChanged = false;
            bufTemp = null;
            OnProcess(100);
            return true;
        }
        #endregion
    }
}
