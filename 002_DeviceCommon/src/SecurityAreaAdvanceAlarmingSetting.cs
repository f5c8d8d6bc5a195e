/*
 * Defines the advanced alarm entries of an area and moves their control targets to and from the
 * device. Each entry holds an AlarmType and up to 32 ControlTargets. The entry hooks targets as
 * they are added and reports any target change as Target, which SecurityArea forwards under its
 * own prefix. ReadSecurityAdvanceAlarmingSetting fills the list for AlarmType 1 to 14.
 * SaveSecurityAdvanceAlarmingSetting writes targets back, either every typed one or only those
 * flagged for saving.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DeviceCommon
{
    public partial class SecurityArea:FunctionBasic
    {
        /// <summary>
        /// Whatever object is passed to NotifyPropertyChanged becomes the event sender, so a target
        /// change arrives with the target, not this entry, as sender.
        /// </summary>
        [Serializable]
        public class SecurityAdvanceAlarmingSetting : INotifyPropertyChanged
        {
            public byte AlarmType { get; set; }
            public ObservableCollection<ControlTargets> Target = new ObservableCollection<ControlTargets>();

            public SecurityAdvanceAlarmingSetting()
            {
                Target.CollectionChanged += Target_CollectionChanged;
            }

            /// <summary>
            /// Only Add attaches handlers, which is enough because each read clears Target and
            /// re-adds fresh targets.
            /// </summary>
            void Target_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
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
        /// Entries are matched by AlarmType rather than by position, so a reread reuses the
        /// existing objects and their subscriptions.
        /// </summary>
        public ObservableCollection<SecurityAdvanceAlarmingSetting> mySecurityAdvanceAlarmingSetting = new ObservableCollection<SecurityAdvanceAlarmingSetting>();

        /// <summary>
        /// Makes 14 × 32 = 448 requests of command 620, one per AlarmType and slot, each with
        /// payload LoopID, AlarmType, slot. Reply byte 28 is the panel-side type, converted through
        /// ChangeTypeAsPanelType. Bytes 29 to 34 are the subnet, the device and four parameters.
        /// The first failed exchange returns false and leaves the current entry holding only the
        /// slots read so far.
        /// </summary>
        public bool ReadSecurityAdvanceAlarmingSetting(DeviceBasic device)
        {
            for (byte AlarmType = 1;
                AlarmType <= 14; AlarmType++)
            {
                SecurityAdvanceAlarmingSetting v = null;
                // The entry is created on the first read for this AlarmType; later reads find and
                // reuse it.
                if (mySecurityAdvanceAlarmingSetting.Where(p => p.AlarmType == AlarmType).Count() == 0)
                {
                    v = new SecurityAdvanceAlarmingSetting();
                    v.AlarmType = AlarmType;
                    mySecurityAdvanceAlarmingSetting.Add(v);
                }
                else
                {
                    v = mySecurityAdvanceAlarmingSetting.Where(p => p.AlarmType == AlarmType).FirstOrDefault();
                }

                // The old targets are dropped so each read yields slots 1 to 32 exactly once.
                v.Target.Clear();
                for (byte id = 1; id <= 32; id++)
                {
                    byte[] buffer = new byte[] { (byte)LoopID, AlarmType, id };

                    if (HDLUDP.AddBufToSndList(ref buffer, 620,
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
                        ct.isNeedChangeType = true;
                        ct.Type = ControlTargets.ChangeTypeAsPanelType(panelType);
                        ct.SetSubnetIDAndDeviceID(subnetID, deviceID, device);
                        ct.Param1 = param1;
                        ct.Param2 = param2;
                        ct.Param3 = param3;
                        ct.Param4 = param4;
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
        /// With PageIndex 0, every target is sent except those whose Type is 0 or 0xff, which are
        /// only unflagged. With any other PageIndex, only targets with isSaveTargets set are sent,
        /// whatever their Type. The ten-byte payload goes out as command 622. The first failed send
        /// returns false and leaves later targets still flagged.
        /// </summary>
        public bool SaveSecurityAdvanceAlarmingSetting(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {
            for (byte i = 0; i < mySecurityAdvanceAlarmingSetting.Count; i++)
            {
                SecurityAdvanceAlarmingSetting Alarm = mySecurityAdvanceAlarmingSetting[i];

                for (byte j = 0; j < Alarm.Target.Count; j++)
                {
                    ControlTargets target = Alarm.Target[j];
                    if (0 == PageIndex || target.isSaveTargets)
                    {
                        if (0 == PageIndex && (0 == target.Type || 0xff == target.Type))
                        {
                            // 如果PageIndex是0但是沒有選擇類型，則不需要發送
                            target.isSaveTargets = false;
                            continue;
                        }

                        byte[] writebuf = new byte[10];
                        writebuf[0] = (byte)LoopID;
                        writebuf[1] = Alarm.AlarmType;
                        writebuf[2] = target.ID;
                        // Type is mapped back with GetValueAfterChangeType, the counterpart of the
                        // ChangeTypeAsPanelType call used when reading.
                        writebuf[3] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[4] = target.SubnetID;
                        writebuf[5] = target.DeviceID;
                        writebuf[6] = target.Param1;
                        writebuf[7] = target.Param2;
                        writebuf[8] = target.Param3;
                        writebuf[9] = target.Param4;

                        if (HDLUDP.AddBufToSndList(ref writebuf, 622,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[ 0], writebuf[1],writebuf[ 2]))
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
