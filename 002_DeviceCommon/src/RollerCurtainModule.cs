/*
 * Reads and writes the motor settings of a roller curtain module that holds a single RollerCurtain
 * entry. ReadDeviceConfig runs the base read, then ReadChannelInfo, then the remark and page read.
 * SaveDeviceConfig runs the base save and then sends one packet per entry. The command and the
 * field it carries depend on whether DeviceType is listed in RENVETORollerCurtainDeviceType or in
 * ChuangMingRollerCurtainDeviceType; types in neither list exchange no motor data. Changes in
 * added entries are re-raised on the module under a myRollerCurtain_ prefix.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class RollerCurtainModule : CurtainBasic
    {
        #region 公共属性

        public String RollerCurtainModuleJsonMark
        {
            get
            {
                return _RollerCurtainModuleJsonMark;
            }
        }
        #endregion
        #region 设备属性
        /// <summary>
        /// 设备专属标志
        /// </summary>
        [JsonProperty]
        private string _RollerCurtainModuleJsonMark = "RollerCurtainModule";    //必须这么命名restore转换时会在内部找到
        public ObservableCollection<RollerCurtain> myRollerCurtain = new ObservableCollection<RollerCurtain>();
        public RollerCurtainModule()
        {
            myRollerCurtain.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MyRollerCurtain_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions hook new RollerCurtain items; other actions and other item types are
        /// ignored.
        /// </summary>
        private void MyRollerCurtain_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object o in e.NewItems)
                {
                    if (o is RollerCurtain)
                    {
                        (o as RollerCurtain).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myRollerCurtain_PropertyChanged);
                    }
                }
            }
        }

        void myRollerCurtain_PropertyChanged(object sender, Object propervalue, string propertyname)
        {
            NotifyPropertyChanged(sender, "myRollerCurtain_" + propertyname);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 读取卷帘默认出厂设置
        /// </summary>
        public void ReadRollerCurtainDefaulConfig()
        {
            // isReadDefaultConfig stays set while ReadDeviceConfig(0) runs, which makes
            // ReadChannelInfo force ChuangMingMotorInfo to 1. Exceptions are only logged, so the
            // flag is lowered even when the read throws.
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
            byte[] bufTemp = null;
            // Only index 0 is used. When the collection is empty a new entry is added before any
            // request, so it stays in the collection even if the read then fails.
            RollerCurtain curTemp = new RollerCurtain(DeviceGuid);
            if (myRollerCurtain.Count > 0)
            {
                curTemp = myRollerCurtain[0];
            }
            else
            {
                myRollerCurtain.Add(curTemp);
            }
            if (CurtainDeviceTypeList.RENVETORollerCurtainDeviceType.Contains(DeviceType))
            {
                // bufTemp starts as null and the ref call supplies the reply; the rotation value
                // is taken from offset 25.
                if (HDLUDP.AddBufToSndList(ref bufTemp, 7938, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    curTemp.MotorRotation = bufTemp[25];
                    curTemp.isSaveBasicInfo = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
            }
            else if (CurtainDeviceTypeList.ChuangMingRollerCurtainDeviceType.Contains(DeviceType))
            {
                if (HDLUDP.AddBufToSndList(ref bufTemp, 28722, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    curTemp.isSaveChuangMingInfo = false;
                    curTemp.ChuangMingMotorInfo = bufTemp[25];
                    // When defaults are being read, the value from the reply is overridden with 1.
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
     
            // Every entry is sent on each save, whatever PageIndex or the isSave flags say.
            for (int i = 0; i < myRollerCurtain.Count; i++)
            {
                RollerCurtain curTemp = myRollerCurtain[i];
                if (CurtainDeviceTypeList.RENVETORollerCurtainDeviceType.Contains(DeviceType))
                {
                    bufTemp = new byte[9];
                    bufTemp[0] = curTemp.MotorRotation;
                    // Bytes 1 and 2 stay zero. The pairs at 3-4, 5-6 and 7-8 each encode
                    // big-endian 1 * 256 + 244 = 500.
                    bufTemp[3] = 1;
                    bufTemp[4] = 244;//四首末前进慢速 =500+上限/2
                    bufTemp[5] = 1;
                    bufTemp[6] = 244;
                    bufTemp[7] = 1;
                    bufTemp[8] = 244;
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 7936, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveBasicInfo = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                else if (CurtainDeviceTypeList.ChuangMingRollerCurtainDeviceType.Contains(DeviceType))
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
                // Progress is 2 plus the entry index. A failed send returns false before this, and
                // isDeviceInfoChanged stays as it was.
                OnProcess(2+i);
            }
            isDeviceInfoChanged = false;
            bufTemp = null;
            OnProcess(100);
            return true;
        }
        #endregion
    }
}
