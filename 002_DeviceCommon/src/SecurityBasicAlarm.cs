/*
 * Defines the basic alarm entries of an area and moves their control targets to and from the
 * device, eight per entry. Regular alarm types 1 to 13 use commands 588 and 590. The outdoor
 * entries sit in the same list as AlarmType 14 to 18 but use commands 4868 and 4870, addressed by
 * OutDoorTypeMode 0 to 4 instead of AlarmType. Target changes are reported as Target and forwarded
 * by SecurityArea under the mySecurityBasicAlarm_ prefix.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DeviceCommon
{
    public partial class SecurityArea : FunctionBasic
    {
        [Serializable]
        public class SecurityBasicAlarm : INotifyPropertyChanged
        {
            /// <summary>
            /// Holds 1 to 13 for regular alarms and 14 + OutDoorTypeMode for outdoor ones, so mode
            /// 3 is stored as 17.
            /// </summary>
            public byte AlarmType { get; set; }
            public ObservableCollection<ControlTargets> Target = new ObservableCollection<ControlTargets>();
            public event PropertyChangedEventHandler PropertyChanged;
            public byte OutDoorTypeMode { get; set; } // 當AlarmType為14~18時，送出時以此值區分室外灑水報警（因為邊界報警的資料結構相同）
            /// <summary>
            /// Hooks the target list once, so targets added by later reads are watched too.
            /// </summary>
            public SecurityBasicAlarm()
            {
                Target.CollectionChanged += Target_CollectionChanged;
            }

            private void Target_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item != null && item is ControlTargets)
                        {
                            (item as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(Target_PropertyChanged);
                        }
                    }
                }
            }

            private void Target_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "Target");
            }

            /// <summary>
            /// Raises with the object passed in as sender, so a target change carries the target
            /// rather than this entry.
            /// </summary>
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(property, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Entries are matched by AlarmType, so regular and outdoor entries coexist in one list
        /// without clashing.
        /// </summary>
        public ObservableCollection<SecurityBasicAlarm> mySecurityBasicAlarm = new ObservableCollection<SecurityBasicAlarm>();

        /// <summary>
        /// Reads 13 regular types and then 5 outdoor modes, eight slots each, for 18 × 8 = 144
        /// requests. The first failure returns false and skips everything after it, including the
        /// whole outdoor part if a regular read fails.
        /// </summary>
        public bool ReadSecurityBasicAlarm(DeviceBasic device)
        {
            for (byte AlarmType = 1; AlarmType <= 13; AlarmType++)
            {
                SecurityBasicAlarm v = null;
                if (mySecurityBasicAlarm.Where(p => p.AlarmType == AlarmType).Count() == 0)
                {
                    v = new SecurityBasicAlarm();
                    v.AlarmType = AlarmType;
                    mySecurityBasicAlarm.Add(v);
                }
                else
                {
                    v = mySecurityBasicAlarm.Where(p => p.AlarmType == AlarmType).FirstOrDefault();
                }

                v.Target.Clear();
                for (byte id = 1; id <= 8; id++)
                {
                    // The payload is LoopID, AlarmType, slot; the same three bytes are also passed
                    // as trailing arguments.
                    byte[] buffer = new byte[] { (byte)LoopID, AlarmType, id };
                
                    if (HDLUDP.AddBufToSndList(ref buffer, 588,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1], buffer[2]))
                    {
                        byte panelType = buffer[28];
                        byte subnetID = buffer[29];
                        byte deviceID = buffer[30];
                        byte param1 = buffer[31];
                        byte param2 = buffer[32];
                        byte param3 = buffer[33];
                        byte param4 = buffer[34];
                        ControlTargets ct = new ControlTargets(device.DeviceGuid, FunctionGuid);
                        ct.ID = id;
                        ct.isNeedChangeType = true; // 此處讀上來的panelType，跟upper傳下去的不一樣
                        ct.Type = ControlTargets.ChangeTypeAsPanelType(panelType);
                        ct.SetSubnetIDAndDeviceID(subnetID, deviceID, device);
                        ct.Param1 = param1;
                        ct.Param2 = param2;
                        ct.Param3 = param3;
                        ct.Param4 = param4;
                        ct.isSaveTargets = false;
                        v.Target.Add(ct);
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // AlarmType 0x0E~0x12室外灑水報警
            for (byte outdoorTypeMode = 0; outdoorTypeMode <= 4; outdoorTypeMode++)
            {
                SecurityBasicAlarm v = null;
                // Entries are looked up by the derived AlarmType 14 + mode. OutDoorTypeMode is set
                // only when an entry is created, so an existing entry keeps its current value.
                if (mySecurityBasicAlarm.Where(p => p.AlarmType == (byte)(14 + outdoorTypeMode)).Count() == 0)
                {
                    v = new SecurityBasicAlarm();
                    v.AlarmType = (byte)(14 + outdoorTypeMode);
                    v.OutDoorTypeMode = outdoorTypeMode;
                    mySecurityBasicAlarm.Add(v);
                }
                else
                {
                    v = mySecurityBasicAlarm.Where(p => p.AlarmType == (byte)(14 + outdoorTypeMode )).FirstOrDefault();
                }

                v.Target.Clear();
                for (byte id = 1; id <= 8; id++)
                {
                    // Payload byte 1 is the outdoor mode 0 to 4, not the stored AlarmType.
                    byte[] buffer = new byte[] { (byte)LoopID, outdoorTypeMode, id };

                    if (HDLUDP.AddBufToSndList(ref buffer, 4868,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1], buffer[2]))
                    {
                        // Outdoor replies place the target one byte later than regular replies:
                        // panel type at 29 instead of 28, and parameters at 32 to 35.
                        byte panelType = buffer[29];
                        byte subnetID = buffer[30];
                        byte deviceID = buffer[31];
                        byte param1 = buffer[32];
                        byte param2 = buffer[33];
                        byte param3 = buffer[34];
                        byte param4 = buffer[35];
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
                        v.Target.Add(ct);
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
        /// Sends every flagged target, or with PageIndex 0 every target whose Type is not 0 or
        /// 0xff, as a ten-byte payload. The command and byte 1 depend on AlarmType: below 14 they
        /// are 590 and AlarmType; from 14 up they are 4870 and OutDoorTypeMode. For example,
        /// AlarmType 16 created by a read has mode 2 and goes out as 4870 with byte 1 = 2.
        /// </summary>
        public bool SaveSecurityBasicAlarm(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {

            for (byte i = 0; i < mySecurityBasicAlarm.Count; i++)
            {
                SecurityBasicAlarm bAlarm = mySecurityBasicAlarm[i];

                for (byte j = 0; j < bAlarm.Target.Count; j++ ) 
                {
                    ControlTargets target = bAlarm.Target[j];
                    if (0 == PageIndex || target.isSaveTargets)
                    {
                        if (0 == PageIndex && (0 == target.Type || 0xff == target.Type))
                        {
                            // 如果PageIndex是0但是沒有選擇類型，則不需要發送
                            target.isSaveTargets = false;
                            continue;
                        }

                        UInt16 sendComponent = 590;
                        byte[] writebuf = new byte[10];
                        writebuf[0] = (byte)LoopID;
                        // Outdoor entries are recognised by AlarmType alone, so a regular entry
                        // has to stay below 14.
                        if (bAlarm.AlarmType >= 14)
                        {
                            writebuf[1] = bAlarm.OutDoorTypeMode;
                            sendComponent = 4870;
                        }
                        else
                            writebuf[1] = bAlarm.AlarmType;
                        writebuf[2] = target.ID;
                        writebuf[3] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[4] = target.SubnetID;
                        writebuf[5] = target.DeviceID;
                        writebuf[6] = target.Param1;
                        writebuf[7] = target.Param2;
                        writebuf[8] = target.Param3;
                        writebuf[9] = target.Param4;

                        if (HDLUDP.AddBufToSndList(ref writebuf, sendComponent,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1], writebuf[2]))
                        { // 送出成功
                            target.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, device);
                        }
                        else
                        {// 送出失敗
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
