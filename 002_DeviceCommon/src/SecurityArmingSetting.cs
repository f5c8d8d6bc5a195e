/*
 * Defines the arming settings of an area, one per ArmingType 1 to 6, and moves them to and from
 * the device. Each setting has a leave-trigger byte and up to 32 control targets. ArmingType 6 has
 * no leave-trigger exchange: read and save both skip commands 612 and 614 for it but still handle
 * its targets. Target edits bubble up as Target and leave-trigger edits as
 * ArmingTriggerEnableWhenLeaving, and SecurityArea forwards both under the
 * mySecurityArmingSetting_ prefix.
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
        public class SecurityArmingSetting : INotifyPropertyChanged
        {
            /// <summary>
            /// Holds target slots 1 to 32 after a read, in slot order.
            /// </summary>
            public ObservableCollection<ControlTargets> Target = new ObservableCollection<ControlTargets>();
            public byte ArmingType { get; set; }
            /// <summary>
            /// The setter raises ArmingTriggerEnableWhenLeaving with this setting as sender.
            /// </summary>
            private byte _ArmingTriggerEnableWhenLeaving;
            public byte ArmingTriggerEnableWhenLeaving
            {
                get
                {
                    return _ArmingTriggerEnableWhenLeaving;
                }
                set
                {
                    _ArmingTriggerEnableWhenLeaving = value;
                    NotifyPropertyChanged(this, "ArmingTriggerEnableWhenLeaving");
                }
            }
            /// <summary>
            /// Marks only the leave-trigger byte as pending. Targets carry their own isSaveTargets
            /// flags, so the two parts of a setting are saved independently.
            /// </summary>
            [JsonProperty]
            private bool _isSaveArmingTriggerEnableWhenLeaving = false;
            /// <summary>
            /// The setter raises a change with an empty name, and its sender is the boxed flag
            /// value, not the setting.
            /// </summary>
            public bool isSaveArmingTriggerEnableWhenLeaving
            {
                get
                {
                    return _isSaveArmingTriggerEnableWhenLeaving;
                }
                set
                {
                    _isSaveArmingTriggerEnableWhenLeaving = value;
                    NotifyPropertyChanged(_isSaveArmingTriggerEnableWhenLeaving, "");
                }
            }
            public SecurityArmingSetting()
            {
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
                            (item as ControlTargets).PropertyChanged += new PropertyChangedEventHandler(Target_PropertyChanged);
                        }
                    }
                }
            }

            /// <summary>
            /// Any change on a target is reported as Target, with the target as sender.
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
        /// Entries are matched by ArmingType, so rereads reuse the existing objects.
        /// </summary>
        public ObservableCollection<SecurityArmingSetting> mySecurityArmingSetting = new ObservableCollection<SecurityArmingSetting>();

        /// <summary>
        /// For each ArmingType, reads the leave-trigger byte from reply byte 27 of command 612,
        /// skipping this for type 6. It then reads 32 targets through command 616. That makes 5 + 6
        /// × 32 = 197 requests, and the first failure returns false. A new setting is added before
        /// its leave-trigger byte is set, so the loaded value is also forwarded on the area.
        /// </summary>
        public bool ReadSecurityArmingSetting(DeviceBasic device)
        {
            for (byte ArmingType = 1;
                ArmingType <= 6; ArmingType++)
            {
                SecurityArmingSetting Arming = null;
                if (mySecurityArmingSetting.Where(p => p.ArmingType == ArmingType).Count() == 0)
                {
                    Arming = new SecurityArmingSetting();
                    Arming.ArmingType = ArmingType;
                    mySecurityArmingSetting.Add(Arming);
                }
                else
                {
                    Arming = mySecurityArmingSetting.Where(p => p.ArmingType == ArmingType).FirstOrDefault();
                }

                // Type 6 has no leave-trigger request; its ArmingTriggerEnableWhenLeaving keeps
                // whatever value it already had.
                if (ArmingType != 6)
                {
                    byte[] buffer = new byte[] { (byte)LoopID, ArmingType };

                    if (HDLUDP.AddBufToSndList(ref buffer, 612,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1]))
                    {
                        byte isEnable = buffer[27];

                        Arming.ArmingTriggerEnableWhenLeaving = isEnable;
                        Arming.isSaveArmingTriggerEnableWhenLeaving = false;
                        CommonFunction.TimeBetwnNext(10, device);
                    }
                    else
                    {
                        return false;
                    }
                }

                // The previous targets are dropped so each read yields slots 1 to 32 once.
                Arming.Target.Clear();
                for (byte id = 1; id <= 32; id++)
                {
                    byte[]
                        buffer = new byte[] { (byte)LoopID, ArmingType, id };

                    if (HDLUDP.AddBufToSndList(ref buffer, 616,
                        device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, buffer[0], buffer[1], buffer[2]))
                    {
                        // Reply bytes 28 to 34 hold the panel type, subnet, device and four
                        // parameters for this command.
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
                        // Cleared after every field is assigned, so the new target starts
                        // unflagged.
                        ct.isSaveTargets = false;
                        Arming.Target.Add(ct);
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
        /// First sends the leave-trigger byte as the three-byte payload LoopID, type, value via
        /// command 614, for types other than 6. Then sends each target as a ten-byte payload via
        /// command 618. PageIndex 0 sends everything except targets of Type 0 or 0xff, which are
        /// unflagged and skipped. Any other value sends only the parts whose flag is set. The first
        /// failed send returns false.
        /// </summary>
        public bool SaveSecurityArmingSetting(byte PageIndex, DeviceBasic device) // PageIndex=0代表不判斷isSave都送出、送滿
        {
            byte[] writebuf = null;

            for (byte i = 0; i < mySecurityArmingSetting.Count; i++)
            {
                SecurityArmingSetting Arming = mySecurityArmingSetting[i];

                if (Arming.ArmingType != 6)
                {
                    if (0 == PageIndex || Arming.isSaveArmingTriggerEnableWhenLeaving)
                    {
                        writebuf = new byte[] { 
                            (byte)LoopID, 
                            Arming.ArmingType, 
                            Arming.ArmingTriggerEnableWhenLeaving
                        };

                        if (HDLUDP.AddBufToSndList(ref writebuf, 614,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true, writebuf[0], writebuf[1]))
                        {
                            Arming.isSaveArmingTriggerEnableWhenLeaving = false;
                            CommonFunction.TimeBetwnNext(20, device);
                        }
                        else{
                            return false;
                        }
                    }
                }

                for (byte j = 0; j < Arming.Target.Count; j++)
                {
                    ControlTargets target = Arming.Target[j];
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
                        writebuf[1] = Arming.ArmingType;
                        writebuf[2] = target.ID;
                        writebuf[3] = ControlTargets.GetValueAfterChangeType(target.Type);
                        writebuf[4] = target.SubnetID;
                        writebuf[5] = target.DeviceID;
                        writebuf[6] = target.Param1;
                        writebuf[7] = target.Param2;
                        writebuf[8] = target.Param3;
                        writebuf[9] = target.Param4;

                        if (HDLUDP.AddBufToSndList(ref writebuf, 618,
                            device.SubnetID, device.DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(device.DeviceType), device.DeviceIP, device, true,writebuf[ 0], writebuf[1],writebuf[ 2]))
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
