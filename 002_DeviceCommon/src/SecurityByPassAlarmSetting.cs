/*
 * Covers two kinds of bypass data for an area. myByPassSettingArmingSetting is a list of 16
 * sensors, each with an ID, a subnet and device address and a 20-byte remark; it is read with
 * command 5589 and written with 5587. myAlarmByPassParameters holds 32 alarm bypass entries keyed
 * by their inherited LoopID. Each entry carries a parameter block with an embedded sensor, a name
 * from FunctionBasic and eight control targets, and each part has its own read and write commands.
 * Changes inside an entry are raised as ByPassParameters or Target and forwarded by SecurityArea
 * under the myAlarmByPassParameters_ prefix.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    public partial class SecurityArea : FunctionBasic
    {
        /// <summary>
        /// Derives from FunctionBasic so it can use LoopID as its alarm number 1 to 32, and Name
        /// with isSaveName as its label.
        /// </summary>
        [Serializable]
        public class AlarmByPassParameters : FunctionBasic
        {
            /// <summary>
            /// The sensor's address, channel and enable byte are part of the parameter block. Its
            /// isSaveSensorInfo flag serves as the dirty flag for the whole block.
            /// </summary>
            public PanelAC.SensorInfo AlarmByPassSensorInfo = new PanelAC.SensorInfo();
            public ObservableCollection<ControlTargets> Target = new ObservableCollection<ControlTargets>();

            public AlarmByPassParameters()
            {
                SetEvent();
            }

            /// <summary>
            /// Unlike the parameterless constructor, this one stamps the project guid onto the
            /// embedded sensor; both then run SetEvent.
            /// </summary>
            public AlarmByPassParameters(Guid ProjectGuid)
            {
                AlarmByPassSensorInfo.ProjectGuid = ProjectGuid;
                SetEvent();
            }

            /// <summary>
            /// Any change on the embedded sensor is reported as ByPassParameters on this entry, so
            /// listeners see the block as a single property.
            /// </summary>
            private void SetEvent()
            {
                AlarmByPassSensorInfo.PropertyChanged += new PropertyChangedEventHandler(AlarmByPassSensorInfo_PropertyChanged);
                Target.CollectionChanged += Target_CollectionChanged;
            }

            /// <summary>
            /// Only Add attaches handlers, which is enough because each read clears Target and
            /// re-adds fresh targets.
            /// </summary>
            private void Target_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item != null && item is ControlTargets)
                        {
                            (item as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(AlarmByPassParameters_PropertyChanged);
                        }
                    }
                }
            }

            private void AlarmByPassParameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "Target");
            }

            /// <summary>
            /// The sensor's own property name is dropped; this entry is passed as sender.
            /// </summary>
            private void AlarmByPassSensorInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(this, "ByPassParameters");
            }

            /// <summary>
            /// Each notifying setter in the block raises ByPassParameters with this entry as
            /// sender.
            /// </summary>
            private byte _AlarmByPassAlarmEnable;
            public byte AlarmByPassAlarmEnable
            {
                get
                {
                    return _AlarmByPassAlarmEnable;
                }
                set
                {
                    _AlarmByPassAlarmEnable = value;
                    NotifyPropertyChanged(this, "ByPassParameters");
                }
            }
            private byte _AlarmByPassTrigger;
            public byte AlarmByPassTrigger
            {
                get
                {
                    return _AlarmByPassTrigger;
                }
                set
                {
                    _AlarmByPassTrigger = value;
                    NotifyPropertyChanged(this, "ByPassParameters");
                }
            }
            /// <summary>
            /// AlarmByPassStatus has no notifying setter, so editing it alone raises nothing. It is
            /// still read and written with the block.
            /// </summary>
            public byte AlarmByPassStatus { get; set; }
            private byte _AlarmByPassAlarmMode;
            public byte AlarmByPassAlarmMode
            {
                get
                {
                    return _AlarmByPassAlarmMode;
                }
                set
                {
                    _AlarmByPassAlarmMode = value;
                    NotifyPropertyChanged(this, "ByPassParameters");
                }
            }
            private byte _AlarmByPassNormalSetting;
            public byte AlarmByPassNormalSetting
            {
                get
                {
                    return _AlarmByPassNormalSetting;
                }
                set
                {
                    _AlarmByPassNormalSetting = value;
                    NotifyPropertyChanged(this, "ByPassParameters");
                }
            }
            private byte _AlarmByPassEntryDelayTimes;
            public byte AlarmByPassEntryDelayTimes
            {
                get
                {
                    return _AlarmByPassEntryDelayTimes;
                }
                set
                {
                    _AlarmByPassEntryDelayTimes = value;
                    NotifyPropertyChanged(this, "ByPassParameters");
                }
            }
        }

        /// <summary>
        /// This list is rebuilt on every read, while myAlarmByPassParameters keeps its entries
        /// across reads.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> myByPassSettingArmingSetting = new ObservableCollection<PanelAC.SensorInfo>();
        public ObservableCollection<AlarmByPassParameters> myAlarmByPassParameters = new ObservableCollection<AlarmByPassParameters>();

        /// <summary>
        /// Clears the list, then requests ids 0x01 to 0x10, that is 16 sensors, each with payload
        /// LoopID, id. The sensor's ID comes from reply byte 26 rather than from the requested id.
        /// Bytes 27 and 28 are its subnet and device, and bytes 29 to 48 its remark. A failed
        /// exchange returns false with only the sensors read so far in the list.
        /// </summary>
        public bool ReadByPassArmingSetting(DeviceBasic device)
        {
            myByPassSettingArmingSetting.Clear();
            for (byte id = 0x01; id <= 0x10; id++)
            {
                PanelAC.SensorInfo bypass = new PanelAC.SensorInfo(ProjectStructGuid);
                byte[] buffer = new byte[] { (byte)LoopID, id };

                if (HDLUDP.AddBufToSndList(ref buffer, 5589,
                    device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                {
                    bypass.ID = buffer[26];
                    bypass.SetSubnetIDAndDeviceIDManual(buffer[27], buffer[28]);
                    byte[] btRemark = new byte[20];
                    Array.Copy(buffer, 29, btRemark, 0, 20);
                    bypass.Remark = CommonFunction.Byte2String(btRemark);

                    // Cleared before the sensor is added, so it enters the list unflagged.
                    bypass.isSaveSensorInfo = false;
                    myByPassSettingArmingSetting.Add(bypass);

                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// set bypass
        /// </summary>
        /// <param name="PageIndex">0代表不判斷isSave都送出、送滿</param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SaveByPassArmingSetting(byte PageIndex, DeviceBasic device)
        {
            // Each chosen sensor goes out as a 24-byte payload: LoopID, ID, subnet, device, then
            // the remark copied into bytes 4 to 23, sent as command 5587. PageIndex 0 sends all
            // sensors; otherwise only those with isSaveSensorInfo set are sent. The first failure
            // returns false and leaves later sensors flagged.
            for (byte i = 0; i < myByPassSettingArmingSetting.Count; i++)
            {
                PanelAC.SensorInfo bypass = myByPassSettingArmingSetting[i];
                if (0 == PageIndex || bypass.isSaveSensorInfo)
                {
                    byte[] buffer = new byte[24];
                    buffer[0] = (byte)LoopID;
                    buffer[1] = bypass.ID;
                    buffer[2] = bypass.SubnetID;
                    buffer[3] = bypass.DeviceID;
                    byte[] remarkbyte = CommonFunction.StringToByte(bypass.Remark);
                    CommonFunction.CopyRemarkBufferToSendBuffer(remarkbyte, buffer, 4, 20);

                    if (HDLUDP.AddBufToSndList(ref buffer, 5587,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                    {
                        bypass.isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// For alarms 1 to 32, reads the parameter block with command 302, the name with 5598 and
        /// eight targets with 4864, making 32 × 10 = 320 requests. The first failure returns false.
        /// Entries are found by LoopID and created with the project guid on the first read. New
        /// entries are added before their setters run, so the loaded values are forwarded as
        /// changes.
        /// </summary>
        public bool ReadAlarmByPassParameters(DeviceBasic device)
        {
            for (byte alarmID = 1; alarmID <= 32; alarmID++)
            {
                AlarmByPassParameters bypass = null;
                if (myAlarmByPassParameters.Where(p => p.LoopID == alarmID).Count() == 0)
                {
                    bypass = new AlarmByPassParameters(ProjectStructGuid);
                    bypass.LoopID = alarmID;
                    myAlarmByPassParameters.Add(bypass);
                }
                else
                {
                    bypass = myAlarmByPassParameters.Where(p => p.LoopID == alarmID).FirstOrDefault();
                }

                byte[] buffer = new byte[] { (byte)LoopID, alarmID };

                if (HDLUDP.AddBufToSndList(ref buffer, 302,
                    device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                {
                    // Reply byte 28 + k matches save payload byte 2 + k. For example, reply byte
                    // 33 and payload byte 7 both hold the trigger, so the block keeps one order
                    // both ways.
                    bypass.AlarmByPassAlarmEnable = buffer[28];
                    bypass.AlarmByPassSensorInfo.SetSubnetIDAndDeviceIDManual(buffer[29], buffer[30]);
                    bypass.AlarmByPassSensorInfo.ChannelID = buffer[31];
                    bypass.AlarmByPassSensorInfo.Enable = buffer[32];
                    bypass.AlarmByPassTrigger = buffer[33];
                    bypass.AlarmByPassStatus = buffer[34];
                    bypass.AlarmByPassAlarmMode = buffer[35];
                    bypass.AlarmByPassNormalSetting = buffer[36];
                    bypass.AlarmByPassEntryDelayTimes = buffer[37];

                    // Only the sensor's flag is cleared here, since it is the block's dirty flag;
                    // the name flag is cleared after the name read.
                    bypass.AlarmByPassSensorInfo.isSaveSensorInfo = false;
 
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }

                // 讀報警名稱
                {
                    byte[] writebuf = new byte[] { (byte)LoopID, alarmID };

                    if (HDLUDP.AddBufToSndList(ref writebuf, 5598,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1]))
                    {
                        // The name occupies reply bytes 27 to 46 of command 5598.
                        byte[] btName = new byte[20];
                        Array.Copy(writebuf, 27, btName, 0, 20);
                        bypass.Name = CommonFunction.Byte2String(btName);
                        bypass.isSaveName = false;
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                    {
                        return false;
                    }
                }

                // 讀受本報警控制的target
                bypass.Target.Clear();
                for (byte id = 1; id <= 8; id++)
                {
                    byte[] buffer3 = new byte[] { (byte)LoopID, alarmID, id };

                    if (HDLUDP.AddBufToSndList(ref buffer3, 4864,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer3[0], buffer3[1], buffer3[2]))
                    {
                        // For command 4864, the target fields sit at reply bytes 29 to 35.
                        byte panelType = buffer3[29];
                        byte subnetID = buffer3[30];
                        byte deviceID = buffer3[31];
                        byte param1 = buffer3[32];
                        byte param2 = buffer3[33];
                        byte param3 = buffer3[34];
                        byte param4 = buffer3[35];
                        ControlTargets ct = new ControlTargets(device.DeviceGuid, FunctionGuid);
                        ct.ID = id;
                        ct.isNeedChangeType = true;
                        ct.Type = ControlTargets.ChangeTypeAsPanelType(panelType);
                        ct.SetSubnetIDAndDeviceID(subnetID, deviceID, device);
                        ct.Param1 = param1;
                        ct.Param2 = param2;
                        ct.Param3 = param3;
                        ct.Param4 = param4;
                        ct.isSaveTargets = false;
                        bypass.Target.Add(ct);
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// For each entry, sends up to three parts, each behind its own gate. The 12-byte block
        /// goes via 304 when the embedded sensor is flagged. The 22-byte name goes via 5591 when
        /// isSaveName is set. Each target goes via 4866 when isSaveTargets is set. PageIndex 0
        /// opens every gate but still skips targets of Type 0 or 0xff. Byte 0 is always the area's
        /// LoopID and byte 1 the entry's own LoopID.
        /// </summary>
        public bool SaveAlarmByPassParameters(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {
            byte[] writebuf = null;

            for (byte i = 0; i < myAlarmByPassParameters.Count; i++)
            {
                SecurityArea.AlarmByPassParameters bypass = myAlarmByPassParameters[i];
                // The block's setters only raise ByPassParameters. With a non-zero PageIndex, the
                // block is sent only if the embedded sensor's isSaveSensorInfo is set.
                if (0 == PageIndex || bypass.AlarmByPassSensorInfo.isSaveSensorInfo)
                {
                    writebuf = new byte[12];
                    writebuf[0] = (byte)LoopID;
                    writebuf[1] = (byte)(bypass.LoopID);
                    writebuf[2] = bypass.AlarmByPassAlarmEnable;
                    writebuf[3] = bypass.AlarmByPassSensorInfo.SubnetID;
                    writebuf[4] = bypass.AlarmByPassSensorInfo.DeviceID;
                    writebuf[5] = bypass.AlarmByPassSensorInfo.ChannelID;
                    writebuf[6] = bypass.AlarmByPassSensorInfo.Enable;
                    writebuf[7] = bypass.AlarmByPassTrigger;
                    writebuf[8] = bypass.AlarmByPassStatus;
                    writebuf[9] = bypass.AlarmByPassAlarmMode;
                    writebuf[10] = bypass.AlarmByPassNormalSetting;
                    writebuf[11] = bypass.AlarmByPassEntryDelayTimes;

                    
                    if (HDLUDP.AddBufToSndList(ref writebuf, 304,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true,writebuf[0], writebuf[1]))
                    {
                        bypass.AlarmByPassSensorInfo.isSaveSensorInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {
                        return false;
                    }
                }

                // The name is gated separately, so a renamed entry can be saved without resending
                // its block.
                if (0 == PageIndex || bypass.isSaveName)
                {
                    writebuf = new byte[22];
                    writebuf[0] = (byte)LoopID;
                    writebuf[1] = (byte)(bypass.LoopID);
                    byte[] remarkbyte = CommonFunction.StringToByte(bypass.Name);
                    // The name goes into the 20-byte window starting at payload byte 2, matching
                    // the 20 bytes read back by command 5598.
                    CommonFunction.CopyRemarkBufferToSendBuffer(remarkbyte, writebuf, 2, 20);

                    if (HDLUDP.AddBufToSndList(ref writebuf, 5591,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true,writebuf[0], writebuf[1]))
                    {
                        bypass.isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {
                        return false;
                    }
                }

                for (byte j = 0; j < bypass.Target.Count; j++)
                {
                    ControlTargets target = bypass.Target[j];
                    if (0 == PageIndex || target.isSaveTargets)
                    {
                        if (0 == PageIndex && (0 == target.Type || 0xff == target.Type))
                        {
                            // 如果PageIndex是0但是沒有選擇類型，則不需要發送
                            target.isSaveTargets = false;
                            continue;
                        }

                        writebuf = new byte[10];
                        writebuf[0] = (byte)LoopID;
                        writebuf[1] = (byte)(bypass.LoopID);
                        writebuf[2] = target.ID;
                        writebuf[3] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[4] = target.SubnetID;
                        writebuf[5] = target.DeviceID;
                        writebuf[6] = target.Param1;
                        writebuf[7] = target.Param2;
                        writebuf[8] = target.Param3;
                        writebuf[9] = target.Param4;

                        if (HDLUDP.AddBufToSndList(ref writebuf, 4866,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true,writebuf[0], writebuf[1], writebuf[2]))
                        { // 送出成功
                            target.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, device);
                        } else {// 送出失敗
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
