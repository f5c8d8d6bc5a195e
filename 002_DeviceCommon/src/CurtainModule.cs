/*
 * Reads and writes the per-channel settings of a multi-channel curtain module through
 * HDLUDP.AddBufToSndList, and keeps them in an observable collection of CurtainChannel objects.
 * ReadDeviceConfig runs the base read first and then ReadChannelInfo. ReadChannelInfo queries each
 * channel twice, once per direction, and fills the matching channel or creates it.
 * SaveDeviceConfig walks the same collection and sends each setting whose save flag is set, or
 * every setting when PageIndex is 0, clearing each flag as its send succeeds. GetLoopID turns a
 * channel number and a direction into the same odd/even index the reads use, and changes inside
 * added channels are re-raised on the module under a prefixed name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
namespace DeviceCommon
{
    [Serializable]
    public class CurtainModule : CurtainBasic
    {
        #region 设备属性
        /// <summary>
        /// 设备专属标志
        /// </summary>
        [JsonProperty]
        private string _CurtainModuleJsonMark = "CurtainModule";    //必须这么命名restore转换时会在内部找到
        /// <summary>
        /// Holds one CurtainChannel per loop. ReadChannelInfo reuses an entry whose LoopID matches
        /// instead of adding a duplicate, and SaveDeviceConfig walks the entries in order.
        /// </summary>
        public ObservableCollection<CurtainChannel> myCurtainChannel = new ObservableCollection<CurtainChannel>();
        public CurtainModule()
        {
            // Hooking the collection in the constructor means every channel added later, including
            // those added by ReadChannelInfo, has its PropertyChanged forwarded to the module.
            myCurtainChannel.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myCurtainChannel_CollectionChanged);
        }
        /// <summary>
        /// Only Add actions are handled. Each new CurtainChannel item gets
        /// myCurtainChannel_PropertyChanged attached, and items of any other type are ignored.
        /// </summary>
        void myCurtainChannel_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object o in e.NewItems)
                {
                    if (o is CurtainChannel)
                    {
                        (o as CurtainChannel).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myCurtainChannel_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a channel change on the module with the channel as sender and the name
        /// prefixed, so a change to Name is reported as myCurtainChannel_Name. The value argument
        /// is not passed on.
        /// </summary>
        void myCurtainChannel_PropertyChanged(object sender, Object property, string propertyname)
        {
            NotifyPropertyChanged(sender, "myCurtainChannel_" + propertyname);
        }
        #endregion
        #region 公共属性

        public String CurtainModuleJsonMark
        {
            get
            {
                return _CurtainModuleJsonMark;
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 读取窗帘默认出厂设置
        /// </summary>
        public void ReadCurtainDefaulConfig()
        {
            // The flag stays raised only while ReadDeviceConfig(0) runs; the bool result of that
            // read is discarded.
            isReadDefaultConfig = true;
            // Any exception is caught and only written to the debug output, so the flag below is
            // lowered even when the read throws.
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
        /// <summary>
        /// GUI调用读取配置项
        /// </summary>
        /// <returns></returns>
        public override bool ReadDeviceConfig(Byte PageIndex)
        {
            //必须调用,基类对部分属性重新初始化
            if (!base.ReadDeviceConfig(PageIndex)) return false;
            OnProcess(1);
            // Channel data is fetched only for page 0 or 1. Other pages go straight to the remark
            // and page read and leave the channel collection as it was.
            if (PageIndex == 0 || PageIndex == 1)
                if (!ReadChannelInfo()) return false;
            if (!ReadDeviceRemarkAddSetReadPages(PageIndex, false)) return false;
            // Every failing step above returns false at once, so 100 is reported only after all of
            // them succeed.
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

            // Each channel is written field by field. A failed send returns false immediately and
            // leaves that field's flag and all later flags set, so a later save with a non-zero
            // page resends only what did not go out.
            for (int i = 0; i < myCurtainChannel.Count; i++)
            {
                CurtainChannel curTemp = myCurtainChannel[i];
                // Page 0 forces every field to be sent; any other page sends only fields whose
                // isSave flag is set. The 21-byte packet is the odd loop index followed by up to
                // 20 name bytes. Longer names are cut to 20, and shorter ones leave the rest of
                // the zero-filled array as zero.
                if (PageIndex == 0 || curTemp.isSaveName)
                {
                    bufTemp = new byte[21];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, true);
                    Byte[] bufName = CommonFunction.StringToByte(curTemp.Name);
                    if (bufName.Length <= 20)
                        bufName.CopyTo(bufTemp, 1);
                    else
                        Array.Copy(bufName, 0, bufTemp, 1, 20);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 61456, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // The backward name uses the same layout but takes the even index from GetLoopID
                // with false, so channel 2 is sent as index 4 instead of 3.
                if (PageIndex == 0 || curTemp.isSaveBackwardName)
                {
                    bufTemp = new byte[21];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, false);
                    Byte[] bufName = CommonFunction.StringToByte(curTemp.BackwardName);
                    if (bufName.Length <= 20)
                        bufName.CopyTo(bufTemp, 1);
                    else
                        Array.Copy(bufName, 0, bufTemp, 1, 20);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 61456, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveBackwardName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                if (PageIndex == 0 || curTemp.isSaveForwardRunTime)
                {
                    bufTemp = new byte[3];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, true);
                    // Run times are sent as a big-endian 16-bit value: 300 becomes high byte 1
                    // (300 / 256) and low byte 44 (300 % 256). ReadChannelInfo reverses this split
                    // with bufTemp[26] * 256 + bufTemp[27].
                    bufTemp[1] = (Byte)(curTemp.ForwardRunTime / 256);
                    bufTemp[2] = (Byte)(curTemp.ForwardRunTime % 256);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 59394, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveForwardRunTime = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                if (PageIndex == 0 || curTemp.isSaveBackwardRunTime)
                {
                    bufTemp = new byte[3];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, false);
                    bufTemp[1] = (Byte)(curTemp.BackwardRunTime / 256);
                    bufTemp[2] = (Byte)(curTemp.BackwardRunTime % 256);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 59394, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveBackwardRunTime = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                // Momentary times are sent only for device types in NormalCurtainHasjoggletime. ON
                // is sent with the odd loop index and OFF with the even one, matching how
                // ReadChannelInfo assigns them.
                if (CurtainDeviceTypeList.NormalCurtainHasjoggletime.Contains(DeviceType))
                {
                    if (PageIndex == 0 || curTemp.isSaveONMomentaryTime)
                    {
                        bufTemp = new byte[3];
                        bufTemp[0] = GetLoopID(curTemp.LoopID,true);
                        bufTemp[1] = (Byte)(curTemp.ONMomentaryTime / 256);
                        bufTemp[2] = (Byte)(curTemp.ONMomentaryTime % 256);
                        if (HDLUDP.AddBufToSndList(ref bufTemp, 7284, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            curTemp.isSaveONMomentaryTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    if (PageIndex == 0 || curTemp.isSaveOFFMomentaryTime)
                    {
                        bufTemp = new byte[3];
                        bufTemp[0] = GetLoopID(curTemp.LoopID,false);
                        bufTemp[1] = (Byte)(curTemp.OFFMomentaryTime / 256);
                        bufTemp[2] = (Byte)(curTemp.OFFMomentaryTime % 256);
                        if (HDLUDP.AddBufToSndList(ref bufTemp, 7284, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            curTemp.isSaveOFFMomentaryTime = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
                //开合开延时
                if (PageIndex == 0 || curTemp.isSaveForwardOnDelay)
                {
                    // The ON delays are sent for every device type, with the forward value on the
                    // odd index and the backward value on the even index.
                    bufTemp = new byte[3];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, true);
                    bufTemp[1] = (Byte)(curTemp.ForwardOnDelay / 256);
                    bufTemp[2] = (Byte)(curTemp.ForwardOnDelay % 256);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 59399, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveForwardOnDelay = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }


                if (PageIndex == 0 || curTemp.isSaveBackwardONDelay)
                {
                    bufTemp = new byte[3];
                    bufTemp[0] = GetLoopID(curTemp.LoopID, false);
                    bufTemp[1] = (Byte)(curTemp.BackwardONDelay / 256);
                    bufTemp[2] = (Byte)(curTemp.BackwardONDelay % 256);
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 59399, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        curTemp.isSaveBackwardONDelay = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else return false;
                }
                //开合关延时707无这两条命令
                if (!(CurtainDeviceTypeList.NormalCurtainSpecialDeviceType707.Contains(DeviceType)))
                {
                    // The OFF delays are skipped for device types in
                    // NormalCurtainSpecialDeviceType707, and ReadChannelInfo does not query them
                    // for those types either.
                    if (PageIndex == 0 || curTemp.isSaveForwardOFFDelay)
                    {
                        bufTemp = new byte[3];
                        bufTemp[0] = GetLoopID(curTemp.LoopID, true);
                        bufTemp[1] = (Byte)(curTemp.ForwardOFFDelay / 256);
                        bufTemp[2] = (Byte)(curTemp.ForwardOFFDelay % 256);
                        if (HDLUDP.AddBufToSndList(ref bufTemp, 59403, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            curTemp.isSaveForwardOFFDelay = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                    if (PageIndex == 0 || curTemp.isSaveBackwardOFFDelay)
                    {
                        bufTemp = new byte[3];
                        bufTemp[0] = GetLoopID(curTemp.LoopID, false);
                        bufTemp[1] = (Byte)(curTemp.BackwardOFFDelay / 256);
                        bufTemp[2] = (Byte)(curTemp.BackwardOFFDelay % 256);
                        if (HDLUDP.AddBufToSndList(ref bufTemp, 59403, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            curTemp.isSaveBackwardOFFDelay = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else return false;
                    }
                }
            }
            // This point is reached only when every queued send succeeded, so the changed marker
            // is cleared only after a complete save.
            isDeviceInfoChanged = false;
            bufTemp = null;
            OnProcess(100);
            return true;
        }
        /// <summary>
        /// 读取窗帘模块内属性
        /// </summary>
        /// <returns>成功返回true</returns>
        public bool ReadChannelInfo()
        {
            byte[] bufTemp = null;
            //第1,2,3,4通道的所有属性
            for (byte i = 1; i <= intMaxValue * 2; i++)
            {
                // Indexes run from 1 to intMaxValue * 2, two per channel. Odd i is the first
                // direction and even i the second, so i = 3 and i = 4 both belong to channel 2.
                bufTemp = new byte[] { i };
                CurtainChannel curTemp = new CurtainChannel(DeviceGuid);
                bool AddToModule = true;
                for (int j = 0; j < myCurtainChannel.Count; j++)
                {
                    // Both halves of the test reduce to LoopID == (i + 1) / 2: for i = 4 it checks
                    // 4 / 2 = 2, and for i = 3 it checks 3 / 2 + 1 = 2. A matching channel is
                    // filled in place and not added again.
                    if (i % 2 == 0 && myCurtainChannel[j].LoopID == i / 2 || i % 2 != 0 && (myCurtainChannel[j].LoopID == i / 2 + 1))
                    {
                        AddToModule = false;
                        curTemp = myCurtainChannel[j];
                        break;
                    }
                }
                // Sets the loop number on a newly created channel; a reused channel already holds
                // the same value.
                curTemp.LoopID = (i + 1) / 2;
                bufTemp = new byte[] { i };
                //读取通道名称
                if (HDLUDP.AddBufToSndList(ref bufTemp, 61454, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    // After the call the code reads the reply out of bufTemp, which the ref
                    // argument replaced. The 20 name bytes start at offset 26.
                    Byte[] bufName = new byte[20];
                    for (int p = 0; p < 20; p++)
                    {
                        bufName[p] = bufTemp[26 + p];
                    }
                    // (i - 1) % 2 == 0 holds for odd i, so odd indexes fill Name and even ones
                    // fill BackwardName. The matching save flag is cleared because the value now
                    // equals what the device reported.
                    if ((i - 1) % 2 == 0)
                    {
                        curTemp.Name = CommonFunction.Byte2String(bufName);
                        curTemp.isSaveName = false;
                    }
                    else
                    {
                        curTemp.BackwardName = CommonFunction.Byte2String(bufName);
                        curTemp.isSaveBackwardName = false;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                //读取正转走时时间
                bufTemp = new byte[] { i };
                if (HDLUDP.AddBufToSndList(ref bufTemp, 59392, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    if ((i - 1) % 2 == 0)
                    { 
                        // Reads a big-endian 16-bit value from offsets 26 and 27; bytes 1 and 44
                        // give 300.
                        curTemp.ForwardRunTime = bufTemp[26] * 256 + bufTemp[27];
                        curTemp.isSaveForwardRunTime = false;
                    }
                    else
                    {
                        curTemp.BackwardRunTime = bufTemp[26] * 256 + bufTemp[27];
                        curTemp.isSaveBackwardRunTime = false;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                bufTemp = new byte[] { i };
                //读取开合开延时
                if (HDLUDP.AddBufToSndList(ref bufTemp, 59397, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    if ((i - 1) % 2 == 0)
                    {
                        curTemp.ForwardOnDelay = bufTemp[26] * 256 + bufTemp[27];
                        curTemp.isSaveForwardOnDelay = false;
                    }
                    else
                    {
                        curTemp.BackwardONDelay = bufTemp[26] * 256 + bufTemp[27];
                        curTemp.isSaveBackwardONDelay = false;
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else return false;
                //读取开合关延时707无这两条命令
                if (!(CurtainDeviceTypeList.NormalCurtainSpecialDeviceType707.Contains(DeviceType)))
                {
                    bufTemp = new byte[] { i };
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 59401, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        if ((i - 1) % 2 == 0)
                        {
                            curTemp.ForwardOFFDelay = bufTemp[26] * 256 + bufTemp[27];
                            curTemp.isSaveForwardOFFDelay = false;
                        }
                        else
                        {
                            curTemp.BackwardOFFDelay = bufTemp[26] * 256 + bufTemp[27];
                            curTemp.isSaveBackwardOFFDelay = false;
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                // ONMomentaryTime is filled from odd indexes and OFFMomentaryTime from even ones,
                // and only for types in NormalCurtainHasjoggletime.
                if (CurtainDeviceTypeList.NormalCurtainHasjoggletime.Contains(DeviceType))
                {
                    bufTemp = new byte[] { i };
                    if (HDLUDP.AddBufToSndList(ref bufTemp, 7286, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        if ((i - 1) % 2 == 0)
                        {
                            curTemp.ONMomentaryTime = bufTemp[26] * 256 + bufTemp[27];
                            curTemp.isSaveONMomentaryTime = false;
                        }
                        else
                        {
                            curTemp.OFFMomentaryTime = bufTemp[26] * 256 + bufTemp[27];
                            curTemp.isSaveOFFMomentaryTime = false;
                        }

                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else return false;
                }
                // A new channel is appended only after every read for its odd index succeeded. On
                // an earlier failure the method returns false and the new object is dropped.
                if (AddToModule)
                {
                    myCurtainChannel.Add(curTemp);
                 }
                // Progress is reported with the raw index i, so it climbs from 1 to intMaxValue *
                // 2 before ReadDeviceConfig reports 100.
                OnProcess(i);
            }
            return true;
        }
        



        /// <summary>
        /// Maps a channel number to the index used in the packets. Channels 1 to 4 become 1, 3, 5,
        /// 7 for the first direction and 2, 4, 6, 8 for the second, that is 2n - 1 and 2n. Any
        /// other number misses the switch and yields 1, whatever IsFisrt is.
        /// </summary>
        private byte GetLoopID(int Temp, bool IsFisrt)
        {
            Byte LoopTemp = 1;
            if (IsFisrt)
            {
                switch (Temp)
                {
                    case 1:
                        LoopTemp = 1;
                        break;
                    case 2:
                        LoopTemp = 3;
                        break;
                    case 3:
                        LoopTemp = 5;
                        break;
                    case 4:
                         LoopTemp =7;
                        break;
                }
            }
            else 
            {
               switch (Temp)
                {
                    case 1:
                        LoopTemp = 2;
                        break;
                    case 2:
                        LoopTemp = 4;
                        break;
                    case 3:
                        LoopTemp = 6;
                        break;
                    case 4:
                         LoopTemp = 8;
                        break;
                }
            }
            return LoopTemp;

        }
        #endregion
    }
}
