/*
 * Defines up to eight vacation periods for an area and moves them to and from the device. Each
 * period holds an enable byte, a start and end hour, minute and second, and two lists of 32
 * control targets, OnTarget and OffTarget. Both lists share one command pair and are told apart by
 * a selector byte: 0 for OnTarget, 1 for OffTarget. Time edits raise VacationTimeInfo and target
 * edits raise Target, and SecurityArea forwards both under the mySecurityVacationAlarmSetting_
 * prefix. Reads fill periods in place, and saves send only flagged parts unless PageIndex is 0.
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
        [Serializable]
        public class SecurityVacationAlarmSetting : INotifyPropertyChanged
        {
            /// <summary>
            /// Period number 1 to 8. It is sent as payload byte 1 and used to match entries when
            /// rereading.
            /// </summary>
            public byte ID { get; set; }
            /// <summary>
            /// Each of the seven time setters raises VacationTimeInfo with this period as sender,
            /// so listeners see one property for all of them.
            /// </summary>
            private byte _Enable;
            public byte Enable
            {
                get
                {
                    return _Enable;
                }
                set
                {
                    _Enable = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _StartHour;
            public byte StartHour
            {
                get
                {
                    return _StartHour;
                }
                set
                {
                    _StartHour = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _StartMinute;
            public byte StartMinute
            {
                get
                {
                    return _StartMinute;
                }
                set
                {
                    _StartMinute = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _StartSecond;
            public byte StartSecond
            {
                get
                {
                    return _StartSecond;
                }
                set
                {
                    _StartSecond = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _EndHour;
            public byte EndHour
            {
                get
                {
                    return _EndHour;
                }
                set
                {
                    _EndHour = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _EndMinute;
            public byte EndMinute
            {
                get
                {
                    return _EndMinute;
                }
                set
                {
                    _EndMinute = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            private byte _EndSecond;
            public byte EndSecond
            {
                get
                {
                    return _EndSecond;
                }
                set
                {
                    _EndSecond = value;
                    NotifyPropertyChanged(this, "VacationTimeInfo");
                }
            }
            /// <summary>
            /// Marks only the seven time bytes and Enable as pending; targets carry their own
            /// isSaveTargets flags. The setter's event has the boxed flag value as sender and an
            /// empty name.
            /// </summary>
            [JsonProperty]
            private bool _isSaveVacationTimeInfo = false;
            public bool isSaveVacationTimeInfo
            {
                get
                {
                    return _isSaveVacationTimeInfo;
                }
                set
                {
                    _isSaveVacationTimeInfo = value;
                    NotifyPropertyChanged(_isSaveVacationTimeInfo, "");
                }
            }
            /// <summary>
            /// Slots read and written with selector 0.
            /// </summary>
            public ObservableCollection<ControlTargets> OnTarget = new ObservableCollection<ControlTargets>();
            /// <summary>
            /// Slots read and written with selector 1.
            /// </summary>
            public ObservableCollection<ControlTargets> OffTarget = new ObservableCollection<ControlTargets>();

            /// <summary>
            /// Both lists share one handler, so a Target change does not say which list it came
            /// from. The target itself is the only clue, as sender.
            /// </summary>
            public SecurityVacationAlarmSetting()
            {
                OnTarget.CollectionChanged += Target_CollectionChanged;
                OffTarget.CollectionChanged += Target_CollectionChanged;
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

            /// <summary>
            /// Any change on a target in either list is reported as Target.
            /// </summary>
            private void Target_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                NotifyPropertyChanged(sender, "Target");
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void NotifyPropertyChanged(object property, String propertyName)
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(property, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        /// <summary>
        /// Periods are matched by ID, so rereads reuse existing objects and their subscriptions.
        /// </summary>
        public ObservableCollection<SecurityVacationAlarmSetting> mySecurityVacationAlarmSetting = new ObservableCollection<SecurityVacationAlarmSetting>();

        /// <summary>
        /// For each period, makes one time request with command 274 and 64 target requests with
        /// command 278. That is 8 × 65 = 520 requests in all, and the first failure returns false.
        /// A new period is added before its setters run, so each loaded time byte is forwarded as a
        /// change. isSaveVacationTimeInfo is cleared only after all seven bytes are set.
        /// </summary>
        public bool ReadVacationSetting(DeviceBasic device)
        {
            // read 8 vacation time  
            for (byte id = 0x01; id <= 0x08; id++)
            {
                SecurityVacationAlarmSetting vacation = null;

                if (mySecurityVacationAlarmSetting.Where(p => p.ID == id).Count() == 0)
                {
                    vacation = new SecurityVacationAlarmSetting();
                    vacation.ID = id;
                    mySecurityVacationAlarmSetting.Add(vacation);
                }
                else
                {
                    vacation = mySecurityVacationAlarmSetting.Where(p => p.ID == id).FirstOrDefault();
                }

                byte[] buffer = new byte[] { (byte)LoopID, id };

                if (HDLUDP.AddBufToSndList(ref buffer, 274,
                    device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                {
                    // Reply bytes 27 to 33 hold Enable, start h:m:s and end h:m:s, in the same
                    // order as payload bytes 2 to 8 on save.
                    vacation.Enable = buffer[27];
                    vacation.StartHour = buffer[28];
                    vacation.StartMinute = buffer[29];
                    vacation.StartSecond = buffer[30];
                    vacation.EndHour = buffer[31];
                    vacation.EndMinute = buffer[32];
                    vacation.EndSecond = buffer[33];
                    vacation.isSaveVacationTimeInfo = false;
                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }

                // The old OnTarget slots are dropped so each read yields slots 1 to 32 once.
                vacation.OnTarget.Clear();
                for (byte id2 = 1; id2 <= 32; id2++)
                {
                    // The payload is LoopID, period, selector 0, slot, and all four bytes are also
                    // passed as trailing arguments.
                    byte[] buffer2 = new byte[] { (byte)LoopID, id, 0, id2 };

                    if (HDLUDP.AddBufToSndList(ref buffer2, 278,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer2[0], buffer2[1], buffer2[2], buffer2[3]))
                    {
                        // For command 278, the target fields start at reply byte 30, and the
                        // parameters occupy bytes 33 to 36.
                        byte panelType = buffer2[30];
                        byte subnetID = buffer2[31];
                        byte deviceID = buffer2[32];
                        byte param1 = buffer2[33];
                        byte param2 = buffer2[34];
                        byte param3 = buffer2[35];
                        byte param4 = buffer2[36];
                        ControlTargets ct = new ControlTargets(device.DeviceGuid, FunctionGuid);
                        ct.ID = id2;
                        ct.isNeedChangeType = true;
                        ct.Type = ControlTargets.ChangeTypeAsPanelType(panelType);
                        ct.SetSubnetIDAndDeviceID(subnetID, deviceID, device);
                        ct.Param1 = param1;
                        ct.Param2 = param2;
                        ct.Param3 = param3;
                        ct.Param4 = param4;
                        ct.isSaveTargets = false;
                        vacation.OnTarget.Add(ct);
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                    {
                        return false;
                    }
                }

                // OffTarget is refilled the same way, after the OnTarget pass has fully succeeded.
                vacation.OffTarget.Clear();
                for (byte id3 = 1; id3 <= 32; id3++)
                {
                    // Same request as the OnTarget loop, but with selector 1.
                    byte[] buffer3 = new byte[] { (byte)LoopID, id, 1, id3 };

                    if (HDLUDP.AddBufToSndList(ref buffer3, 278,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer3[0], buffer3[1], buffer3[2], buffer3[3]))
                    {
                        byte panelType = buffer3[30];
                        byte subnetID = buffer3[31];
                        byte deviceID = buffer3[32];
                        byte param1 = buffer3[33];
                        byte param2 = buffer3[34];
                        byte param3 = buffer3[35];
                        byte param4 = buffer3[36];
                        ControlTargets ct = new ControlTargets(device.DeviceGuid, FunctionGuid);
                        ct.ID = id3;
                        ct.isNeedChangeType = true;
                        ct.Type = ControlTargets.ChangeTypeAsPanelType(panelType);
                        ct.SetSubnetIDAndDeviceID(subnetID, deviceID, device);
                        ct.Param1 = param1;
                        ct.Param2 = param2;
                        ct.Param3 = param3;
                        ct.Param4 = param4;
                        ct.isSaveTargets = false;
                        vacation.OffTarget.Add(ct);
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
        /// Sends the nine-byte time block via command 276 when it is flagged. Then sends the
        /// OnTarget and OffTarget slots as eleven-byte payloads via command 280, with selector 0 or
        /// 1 in byte 2. PageIndex 0 sends every time block and every typed target, and unflags and
        /// skips targets of Type 0 or 0xff. The first failed send returns false, leaving the rest
        /// flagged.
        /// </summary>
        public bool SaveVacationSetting(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {
            byte[] writebuf = null;

            for (byte i = 0; i < mySecurityVacationAlarmSetting.Count; i++)
            {
                SecurityVacationAlarmSetting vacation = mySecurityVacationAlarmSetting[i];
                if (0 == PageIndex || vacation.isSaveVacationTimeInfo)
                {
                    // Payload: LoopID, ID, Enable, StartHour, StartMinute, StartSecond, EndHour,
                    // EndMinute, EndSecond.
                    writebuf = new byte[9];
                    writebuf[0] = (byte)LoopID;
                    writebuf[1] = vacation.ID;
                    writebuf[2] = vacation.Enable;
                    writebuf[3] = vacation.StartHour;
                    writebuf[4] = vacation.StartMinute;
                    writebuf[5] = vacation.StartSecond;
                    writebuf[6] = vacation.EndHour;
                    writebuf[7] = vacation.EndMinute;
                    writebuf[8] = vacation.EndSecond;

                    if (HDLUDP.AddBufToSndList(ref writebuf, 276,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true,writebuf[0], writebuf[1]))
                    { // 送出成功
                        vacation.isSaveVacationTimeInfo = false;
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {// 送出失敗
                        return false;
                    }
                }

                for (byte j = 0; j < vacation.OnTarget.Count; j++)
                {
                    ControlTargets target = vacation.OnTarget[j];
                    if (0 == PageIndex || target.isSaveTargets)
                    {
                        if (0 == PageIndex && (0 == target.Type || 0xff == target.Type))
                        {
                            // 如果PageIndex是0但是沒有選擇類型，則不需要發送
                            target.isSaveTargets = false;
                            continue;
                        }

                        writebuf = new byte[11];
                        writebuf[0] = (byte)LoopID;
                        writebuf[1] = vacation.ID;
                        // Selector 0 marks an OnTarget slot; the OffTarget loop below writes 1
                        // here.
                        writebuf[2] = 0;
                        writebuf[3] = target.ID;
                        // Type is mapped back with GetValueAfterChangeType, the counterpart of the
                        // ChangeTypeAsPanelType call used when reading.
                        writebuf[4] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[5] = target.SubnetID;
                        writebuf[6] = target.DeviceID;
                        writebuf[7] = target.Param1;
                        writebuf[8] = target.Param2;
                        writebuf[9] = target.Param3;
                        writebuf[10] = target.Param4;

                        // The first four payload bytes (area, period, selector and slot) are also
                        // passed as trailing arguments.
                        if (HDLUDP.AddBufToSndList(ref writebuf, 280,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1], writebuf[2], writebuf[3]))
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

                for (byte j = 0; j < vacation.OffTarget.Count; j++)
                {
                    ControlTargets target = vacation.OffTarget[j];
                    if (0 == PageIndex || target.isSaveTargets)
                    {
                        if (0 == PageIndex && (0 == target.Type || 0xff == target.Type))
                        {
                            // 如果PageIndex是0但是沒有選擇類型，則不需要發送
                            target.isSaveTargets = false;
                            continue;
                            }

                        writebuf = new byte[11];
                        writebuf[0] = (byte)LoopID;
                        writebuf[1] = vacation.ID;
                        // Selector 1 sends this slot to the OffTarget list on the device.
                        writebuf[2] = 1;
                        writebuf[3] = target.ID;
                        writebuf[4] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[5] = target.SubnetID;
                        writebuf[6] = target.DeviceID;
                        writebuf[7] = target.Param1;
                        writebuf[8] = target.Param2;
                        writebuf[9] = target.Param3;
                        writebuf[10] = target.Param4;

                        if (HDLUDP.AddBufToSndList(ref writebuf, 280,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1], writebuf[2], writebuf[3]))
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
