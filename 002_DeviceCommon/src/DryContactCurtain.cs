/*
 * Reads and writes the curtain channel settings of a dry-contact device, on top of the base
 * DryContact read and save. The constructor hooks myCurtainChannel so that each CurtainChannel
 * added later forwards its property changes as notifications prefixed with myCurtainChannel_.
 * ReadDeviceConfig, for page 0 or 5, finds or creates the channel with LoopID 1 and fills its
 * name, forward on and off delays and both run times from device replies. SaveDeviceConfig writes
 * each channel's items back on a full save or when the item's isSave flag is set. Types in
 * WirelessMS04WithOneCurtainG2 use other command numbers or a leading channel byte, and any failed
 * exchange returns false at once.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// 干接点窗帘类
    /// </summary>
    [Serializable]
    public class DryContactCurtain : DryContact
    {
        #region 窗帘结构体数组
        /// <summary>
        /// Only Add actions on this collection attach the property handler; other collection
        /// changes attach or detach nothing.
        /// </summary>
        public ObservableCollection<CurtainChannel> myCurtainChannel = new ObservableCollection<CurtainChannel>();
        #endregion
        #region Json反序列化用
        /// <summary>
        ///  类名(JSON反序列化用)
        /// </summary>
        [JsonProperty]
        private string _DryContactCurtainJsonMark = "DryContactCurtain";

        /// <summary>
        /// 类名(JSON反序列化用)
        /// </summary>
        public string DryContactCurtainJsonMark
        {
            get { return _DryContactCurtainJsonMark; }
        }

        public DryContactCurtain()
        {
            // Subscribed in the constructor, so channels added by ReadDeviceConfig or by other
            // code get the property hook.
            myCurtainChannel.CollectionChanged += new NotifyCollectionChangedEventHandler(MyCurtainChan_CollectionChanged);

        }

        /// <summary>
        /// 集合变化后的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyCurtainChan_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //对添加的窗帘通道增加属性变化事件
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Each non-null CurtainChannel in NewItems gets the handler; items of other types
                // are ignored.
                foreach (object x in e.NewItems)
                {
                    if (x != null && x is CurtainChannel)
                    {
                        (x as CurtainChannel).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(DryContactCurtain_PropertyChanged);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 属性变化后增加集合变化属性变化的通知
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propervalue"></param>
        /// <param name="propertyname"></param>
        private void DryContactCurtain_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            // Re-raises the change through NotifyPropertyChanged with the channel object as
            // sender, and a propertyname X becomes myCurtainChannel_X.
            NotifyPropertyChanged(obj, propervalue, "myCurtainChannel_" + propertyname);
        }

        /// <summary>
        /// 读取设备缺省配置
        /// </summary>
        public void ReadDryContactCurtainDefaulConfig()
        {
            // Same default-read wrapper as the relay classes; exceptions are only logged to debug
            // output, and this class's own read code does not consult the flag.
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// 读取设备配置
        /// </summary>
        /// <param name="PageIndex">需要读取的项目索引</param>
        /// <returns></returns>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            byte[] myBuffer = null;
            if ((!base.ReadDeviceConfig(PageIndex)))
                return false;
            OnProcess(50);
            #region 读取窗帘通道设置
            // Curtain settings are read only for the full read (0) or page 5.
            if (PageIndex == 0 || PageIndex == 5)
            {
                // The loop covers only LoopID 1, so a single channel is read, and its requests
                // name channel 0x01.
                for (byte i = 1; i <= 1; i++)
                {
                    CurtainChannel myCurtain = null;
                    // Reuses the channel with this LoopID if present, otherwise creates and
                    // appends it, which also triggers the property hook.
                    if (myCurtainChannel.Count > 0 && myCurtainChannel.Where(p => p.LoopID == i).Count() > 0)
                    {
                        myCurtain = myCurtainChannel.Where(p => p.LoopID == i).FirstOrDefault();
                    }
                    else
                    {
                        myCurtain = new CurtainChannel(this.DeviceGuid);
                        myCurtain.LoopID = i;
                        myCurtainChannel.Add(myCurtain);
                    }
                    //读取窗帘通道的名称
                    myBuffer = new byte[1] { 0x01 };
                    int idd = 13098;
                    // Types in WirelessMS04WithOneCurtainG2 use a different command number for the
                    // name read.
                    if (DryContactDeviceType.WirelessMS04WithOneCurtainG2.Contains(DeviceType))
                        idd = 61454;
                    if (HDLUDP.AddBufToSndList(ref myBuffer, idd, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        byte[] myCopyBuffer = new byte[20];
                        Array.Copy(myBuffer, 26, myCopyBuffer, 0, myCopyBuffer.Length);
                        myCurtain.Name = CommonFunction.Byte2String(myCopyBuffer);
                        myCurtain.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    myBuffer = new byte[1] { 0x01 };
                    if (HDLUDP.AddBufToSndList(ref myBuffer, 61517, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        // Both delays come as high and low byte pairs at reply offsets 25 to 28,
                        // e.g. 0x01 and 0x2C at 25 and 26 give a ForwardOnDelay of 300.
                        myCurtain.ForwardOnDelay = myBuffer[25] * 256 + myBuffer[26];
                        myCurtain.ForwardOFFDelay = myBuffer[27] * 256 + myBuffer[28];
                        myCurtain.isSaveForwardOnDelay = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    //读取正转运行时间
                    myBuffer = new byte[0] { };
                    // tmp shifts the reply offsets by one for WirelessMS04WithOneCurtainG2, whose
                    // request carries the channel byte. Other types send no payload and read the
                    // time at 25 and 26.
                    int tmp = 0;
                    if (DryContactDeviceType.WirelessMS04WithOneCurtainG2.Contains(DeviceType))
                    {
                        myBuffer = new byte[1] { 0x01 };
                        tmp = 1;
                    }
                    if (HDLUDP.AddBufToSndList(ref myBuffer, 13090, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.ForwardRunTime = myBuffer[25 + tmp] * 256 + myBuffer[26 + tmp];
                        myCurtain.isSaveForwardRunTime = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;

                    myBuffer = null;
                    tmp = 0;
                    if (DryContactDeviceType.WirelessMS04WithOneCurtainG2.Contains(DeviceType))
                    {
                        myBuffer = new byte[1] { 0x01 };
                        tmp = 1;
                    }
                    if (HDLUDP.AddBufToSndList(ref myBuffer, 13094, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.BackwardRunTime = myBuffer[25 + tmp] * 256 + myBuffer[26 + tmp];
                        myCurtain.isSaveBackwardRunTime = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                    // Progress after the single channel is 51.
                    OnProcess((50 + i));
                }
            }
            #endregion
            // The remark step runs for every page, and its failure fails the read.
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false))
                return false;

            OnProcess(100);
            myBuffer = null;
            return true;
        }


        /// <summary>
        /// 保存设备设置
        /// </summary>
        /// <param name="PageIndex">需要设置的项目索引</param>
        /// <returns></returns>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            byte[] myBuffer = null;
            if (!base.SaveDeviceConfig(PageIndex))
            {
                return false;
            }
            OnProcess(50);
            #region 保存窗帘通道设置
            // Per channel, items are sent in the order name, delays, forward run time, backward
            // run time. A failure stops with false and leaves the later flags set.
            foreach (CurtainChannel myCurtain in myCurtainChannel)
            {
                if (PageIndex == 0 || myCurtain.isSaveName)
                {
                    // 21 bytes: byte 0 is fixed at channel 1 rather than the LoopID, and bytes 1
                    // to 20 hold the name.
                    myBuffer = new byte[21];
                    myBuffer[0] = 1;
                    int idd = 13096;
                    if (DryContactDeviceType.WirelessMS04WithOneCurtainG2.Contains(DeviceType))
                        idd = 61456;
                    byte[] myRetRemark = CommonFunction.StringToByte(myCurtain.Name);

                    CommonFunction.CopyRemarkBufferToSendBuffer(myRetRemark, myBuffer, 1, 20);
                    if (HDLUDP.AddBufToSndList(ref myBuffer, idd, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }

                if (PageIndex == 0 || myCurtain.isSaveForwardOnDelay)
                {
                    // Both delays travel in one 4-byte high/low message, so isSaveForwardOnDelay
                    // also covers ForwardOFFDelay.
                    myBuffer = new byte[4];
                    myBuffer[0] = System.Convert.ToByte((myCurtain.ForwardOnDelay / 256));
                    myBuffer[1] = System.Convert.ToByte((myCurtain.ForwardOnDelay % 256));

                    myBuffer[2] = System.Convert.ToByte((myCurtain.ForwardOFFDelay / 256));
                    myBuffer[3] = System.Convert.ToByte((myCurtain.ForwardOFFDelay % 256));

                    if (HDLUDP.AddBufToSndList(ref myBuffer, 61519, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.isSaveForwardOnDelay = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                //正向运行时间
                byte tmp = 0;
                // For WirelessMS04WithOneCurtainG2 the run-time payload gains a leading channel
                // byte of 1, e.g. 300 is sent as {1,1,44} instead of {1,44}.
                if (DryContactDeviceType.WirelessMS04WithOneCurtainG2.Contains(DeviceType))
                {
                    tmp = 1;
                }
                if (PageIndex == 0 || myCurtain.isSaveForwardRunTime)
                {
                    myBuffer = new byte[2 + tmp];
                    // byte.Parse throws if the high part of the run time exceeds 255.
                    myBuffer[tmp] = byte.Parse((myCurtain.ForwardRunTime / 256).ToString());
                    myBuffer[1 + tmp] = byte.Parse((myCurtain.ForwardRunTime % 256).ToString());

                    if (tmp == 1)
                    {
                        myBuffer[0] = 1;
                    }
                    if (HDLUDP.AddBufToSndList(ref myBuffer, 13088, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.isSaveForwardRunTime = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                //反向运行时间
                if (PageIndex == 0 || myCurtain.isSaveBackwardRunTime)
                {
                    myBuffer = new byte[2 + tmp];
                    myBuffer[tmp] = byte.Parse((myCurtain.BackwardRunTime / 256).ToString());
                    myBuffer[1 + tmp] = byte.Parse((myCurtain.BackwardRunTime % 256).ToString());
                    if (tmp == 1)
                    {
                        myBuffer[0] = 1;
                    }
                    if (HDLUDP.AddBufToSndList(ref myBuffer, 13092, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        myCurtain.isSaveBackwardRunTime = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else
                        return false;
                }
                // Reports 50 plus the LoopID, so the single channel gives 51.
                OnProcess(50 + myCurtain.LoopID);
                #endregion
            }
            // The changed flag is cleared only when every channel saved without failure.
            isDeviceInfoChanged = false;
            myBuffer = null;
            OnProcess(100);
            return true;
        }

    }
}
