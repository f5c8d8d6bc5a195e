/*
 * Keeps a dry-contact device's settings and moves them between this object and the device, one
 * request/reply exchange at a time through HDLUDP.AddBufToSndList. ReadDeviceConfig and
 * SaveDeviceConfig drive the work: page 0 covers every group, other page numbers pick the channel,
 * security, temperature, LED panel or current-detection group, and each step returns false at the
 * first failed exchange. Per-channel data lives in myDryContactKey, and list position i is paired
 * with reply or payload byte i of each per-channel command. Each setting group has an isSave flag
 * that a successful read or save clears and that decides whether a save is sent when PageIndex is
 * not 0. Changes inside the observable collections are passed upward through NotifyPropertyChanged
 * with a prefix that names the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// Dry-contact device built on LightDeviceBasic. Its read and save methods return true on
    /// success and false as soon as one exchange fails, and they leave any values already written
    /// to the object in place.
    /// </summary>
    [Serializable]
    public class DryContact : LightDeviceBasic
    {
        /// <summary>
        /// Json.NET serializes this private field because of JsonProperty. DryContactJsonMark
        /// exposes it read-only, and no shown code changes it from its initial text.
        /// </summary>
        [JsonProperty]
        private string _DryContactJsonMark = "DryContact";

        /// <summary>
        /// Backing store for DimmingLowLimit. ReadDryContactDimmingLimit fills it from a single
        /// reply byte and SaveDryContactDimmingLimit sends it back as a one-byte payload.
        /// </summary>
        private byte _DimmingLowLimit;
        public string DryContactJsonMark { get { return _DryContactJsonMark; } }

        /// <summary>
        /// The setter always raises a change notice with the new value and the name
        /// "DimmingLowLimit", even when the value does not change. A read therefore raises notices
        /// too.
        /// </summary>
        public byte DimmingLowLimit
        {
            get { return _DimmingLowLimit; }
            set
            {
                _DimmingLowLimit = value;
                NotifyPropertyChanged(_DimmingLowLimit, "DimmingLowLimit");
            }
        }
        /// <summary>
        /// Only used for device types in MS04IModuleWithTemperature. ReadDryContactLEDVoltageMode
        /// fills it from reply byte 25 and SaveDryContactLEDVoltageMode sends it as a one-byte
        /// payload.
        /// </summary>
        private byte _LEDIndicatorVoltageType;
        public byte LEDIndicatorVoltageType
        {
            get { return _LEDIndicatorVoltageType; }
            set
            {
                _LEDIndicatorVoltageType = value;
                NotifyPropertyChanged(_LEDIndicatorVoltageType, "LEDIndicatorVoltageType");
            }
        }
        /// <summary>
        /// Like the other byte properties here, the setter stores the value and then raises a
        /// change notice that carries the value and the property name.
        /// </summary>
        private byte _RestoreWhenPoweron;
        public byte RestoreWhenPoweron
        {
            get { return _RestoreWhenPoweron; }
            set
            {
                _RestoreWhenPoweron = value;
                NotifyPropertyChanged(_RestoreWhenPoweron, "RestoreWhenPoweron");
            }
        }
        private byte _IOModuleChannelRestore;
        public byte IOModuleChannelRestore
        {
            get { return _IOModuleChannelRestore; }
            set
            {
                _IOModuleChannelRestore = value;
                NotifyPropertyChanged(_IOModuleChannelRestore, "IOModuleChannelRestore");
            }
        }

        /// <summary>
        /// JsonIgnore keeps this list out of serialized output. The getter builds a new array on
        /// every call, so changing the returned array does not affect later calls.
        /// </summary>
        [JsonIgnore]

        public Byte[] SimpleModeList
        {
            get { return new Byte[] { 1, 2, 3, 8 }; }
        }
        /// <summary>
        /// First of the dirty flags. Each isSave flag is serialized as a private field, is cleared
        /// by the matching successful read or save, and, when PageIndex is not 0, decides whether
        /// that group is sent to the device.
        /// </summary>
        [JsonProperty]
        private bool _isRestoreWhenPoweron = false;
        public bool isRestoreWhenPoweron
        {
            get { return _isRestoreWhenPoweron; }
            set
            {
                _isRestoreWhenPoweron = value;
                NotifyPropertyChanged(_isRestoreWhenPoweron);
            }
        }
        /// <summary>
        /// Cleared by ReadDryContactMode and SaveDryContactMode. SaveChannelInfo checks it to
        /// decide whether the per-key Mode bytes are sent.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDryContactMode = false;
        public bool isSaveDryContactMode
        {
            get { return _isSaveDryContactMode; }
            set
            {
                _isSaveDryContactMode = value;
                NotifyPropertyChanged(_isSaveDryContactMode);
            }
        }
        [JsonProperty]
        private bool _isSaveDryContactEnable = false;
        public bool isSaveDryContactEnable
        {
            get { return _isSaveDryContactEnable; }
            set
            {
                _isSaveDryContactEnable = value;
                NotifyPropertyChanged(_isSaveDryContactEnable);
            }
        }
        [JsonProperty]
        private bool _isSaveDryContactControlEnable = false;
        public bool isSaveDryContactControlEnable
        {
            get { return _isSaveDryContactControlEnable; }
            set
            {
                _isSaveDryContactControlEnable = value;
                NotifyPropertyChanged(_isSaveDryContactControlEnable);
            }
        }
        [JsonProperty]
        private bool _isSaveDryContactDimmingWays = false;
        public bool isSaveDryContactDimmingWays
        {
            get { return _isSaveDryContactDimmingWays; }
            set
            {
                _isSaveDryContactDimmingWays = value;
                NotifyPropertyChanged(_isSaveDryContactDimmingWays);
            }
        }
        [JsonProperty]
        private bool _isSaveDryContactDimmingMemoryEnable = false;
        public bool isSaveDryContactDimmingMemoryEnable
        {
            get { return _isSaveDryContactDimmingMemoryEnable; }
            set
            {
                _isSaveDryContactDimmingMemoryEnable = value;
                NotifyPropertyChanged(_isSaveDryContactDimmingMemoryEnable);
            }
        }
        /// <summary>
        /// Checked by SaveDeviceConfig before SaveDryContactDimmingLimit. The read and save of the
        /// low limit both clear it.
        /// </summary>
        [JsonProperty]
        private bool _isSaveDimmingLowLimit = false;
        public bool isSaveDimmingLowLimit
        {
            get { return _isSaveDimmingLowLimit; }
            set
            {
                _isSaveDimmingLowLimit = value;
                NotifyPropertyChanged(_isSaveDimmingLowLimit);
            }
        }
        /// <summary>
        /// The three output/input flags are only checked inside the MS04DryContactWithOutputInput
        /// branch of SaveChannelInfo. Page 0 does not force those saves.
        /// </summary>
        [JsonProperty]
        private bool _isSaveOutputInputType = false;
        public bool isSaveOutputInputType
        {
            get { return _isSaveOutputInputType; }
            set
            {
                _isSaveOutputInputType = value;
                NotifyPropertyChanged(_isSaveOutputInputType);
            }
        }
        [JsonProperty]
        private bool _isSaveOutputInputMaxLevel = false;
        public bool isSaveOutputInputMaxLevel
        {
            get { return _isSaveOutputInputMaxLevel; }
            set
            {
                _isSaveOutputInputMaxLevel = value;
                NotifyPropertyChanged(_isSaveOutputInputMaxLevel);
            }
        }
        [JsonProperty]
        private bool _isSaveOutputInputMinLevel = false;
        public bool isSaveOutputInputMinLevel
        {
            get { return _isSaveOutputInputMinLevel; }
            set
            {
                _isSaveOutputInputMinLevel = value;
                NotifyPropertyChanged(_isSaveOutputInputMinLevel);
            }
        }
        /// <summary>
        /// Checked by SaveDeviceConfig before SaveDryContactLEDVoltageMode. Both the read and the
        /// save of the LED mode clear it.
        /// </summary>
        [JsonProperty]
        private bool _isSaveLEDIndicatorVoltageType = false;
        public bool isSaveLEDIndicatorVoltageType
        {
            get { return _isSaveLEDIndicatorVoltageType; }
            set
            {
                _isSaveLEDIndicatorVoltageType = value;
                NotifyPropertyChanged(_isSaveLEDIndicatorVoltageType);
            }
        }

        /// <summary>
        /// Reads every channel's name and then the per-channel groups, filling myDryContactKey. It
        /// must run before the group reads, because they size their loops by myDryContactKey.Count.
        /// It returns false at the first failed exchange, and the keys it has already updated or
        /// added stay in the list.
        /// </summary>
        public bool ReadChannelInfo()
        {
            Byte[] SendData = null;
            // Channels run from 1 to intMaxValue inclusive. The request index sent to the device
            // is zero-based, so channel 1 is sent as 0.
            for (Byte i = 1; i <= intMaxValue; i++)
            {
                bool isNew = true;
                DryContactKey DryContact = null;
                // An existing key with the same LoopID is reused, so repeated reads update the
                // same objects and keep their event subscriptions. Only a missing LoopID creates a
                // new key for DeviceGuid.
                if (myDryContactKey.Count > 0 && myDryContactKey.Where(p => p.LoopID == i).Count() > 0)
                {
                    isNew = false;
                    DryContact = myDryContactKey.Where(p => p.LoopID == i).FirstOrDefault();
                }
                else
                {
                    DryContact = new DryContactKey(DeviceGuid);
                    DryContact.LoopID = i;
                }

                /*读名字*/
                SendData = new Byte[] { Convert.ToByte(i - 1), 0 };
                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_loopname, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SendData[0]))
                {
                    // The reply replaces SendData through ref. Its 20 name bytes start at offset
                    // 28, so bytes 28 to 47 are turned into text and trimmed.
                    Byte[] n = new Byte[20];
                    for (int j = 0; j < 20; j++)
                    {
                        n[j] = SendData[28 + j];
                    }
                    DryContact.Name = CommonFunction.Byte2String(n).Trim();
                    n = null;
                    // The name now matches the device, so its dirty flag is cleared. Then
                    // TimeBetwnNext is called with 10, as after the other successful reads here.
                    DryContact.isSaveName = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else { return false; }

                // New keys are appended in channel order. When the list starts empty, position i
                // therefore holds LoopID i+1, which the later per-position reads rely on.
                if (isNew)
                {
                    myDryContactKey.Add(DryContact);
                }
                // Progress for the name loop uses integer division. With intMaxValue 4 it reports
                // 2, 5, 7 and 10 for channels 1 to 4.
                OnProcess(i * 10 / intMaxValue);
            }
            // The group reads run in a fixed order, and each one reports the next progress step
            // from 11 to 15. Some of them return true without any exchange for device types they
            // skip.
            if (!ReadDryContactMode()) { return false; }
            OnProcess(11);
            if (!ReadDryContactEnable()) { return false; }
            OnProcess(12);
            if (!ReadDryContactControlEnable()) { return false; }
            OnProcess(13);
            if (!ReadDryContactDimmingWays()) { return false; }
            OnProcess(14);
            if (!ReadDryContactDimmingMemoryEnable()) { return false; }
            OnProcess(15);

            // Reads delays only for keys whose Mode, already read by ReadDryContactMode, is in
            // ModeList. Keys with other modes keep their old Delay and OFFDelay values.
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                DryContactKey mf = myDryContactKey[i];

                Byte[] ModeList = { 0, 11, 12 };
                if (ModeList.Contains(mf.Mode))
                {
                    // Device types in MS04IOModuleDeviceTypeList116 use a one-byte request, and
                    // the reply carries the delay in bytes 27 and 28, high byte first.
                    if (DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                    {
                        SendData = new Byte[] { Convert.ToByte(mf.LoopID - 1) };
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_switchTime,
                                         SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            // Two-byte big-endian value: reply bytes 1 and 44 give 1*256+44 = 300.
                            mf.Delay = Convert.ToInt32(SendData[27] * 256 + SendData[28]);
                            mf.isSaveONDelay = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else { return false; }
                    }
                    else
                    {
                        // Other types send a second request byte. The value 1 fetches the delay
                        // stored in Delay, and the reply carries it one byte later than in the
                        // branch above, at 28 and 29.
                        SendData = new Byte[] { Convert.ToByte(mf.LoopID - 1), 1 };
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_switchTime,
                                         SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            mf.Delay = Convert.ToInt32(SendData[28] * 256 + SendData[29]);
                            mf.isSaveONDelay = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else { return false; }

                        // Only mode 0 also reads OFFDelay, using the same command with the second
                        // byte set to 0. Modes 11 and 12 read only Delay.
                        if (mf.Mode == 0)
                        {
                            SendData = new Byte[] { Convert.ToByte(mf.LoopID - 1), 0 };
                            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_switchTime,
                                SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                mf.OFFDelay = Convert.ToInt32(SendData[28] * 256 + SendData[29]);
                                mf.isSaveOFFDelay = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else { return false; }
                        }
                    }
                }
            }
            OnProcess(16);
            // The output/input group is read only for MS04DryContactWithOutputInput types. Within
            // that group, the minimum level is skipped for types in
            // MS04DryContactMS38DryTypeSpecial.
            if (DryContactDeviceType.MS04DryContactWithOutputInput.Contains(DeviceType))
            {
                if (!ReadDryContactOutputInputType()) { return false; }
                if (!ReadDryContactMaxOutputInputLevel()) { return false; }
                if (!DryContactDeviceType.MS04DryContactMS38DryTypeSpecial.Contains(DeviceType))
                {
                    if (!ReadDryContactMimOutputInputLevel()) { return false; }
                }
            }
            OnProcess(17);

            SendData = null;
            return true;
        }
        /// <summary>
        /// Writes channel names, group settings and delays to the device. PageIndex 0 sends
        /// everything, and any other value sends only items whose dirty flag is set. It returns
        /// false at the first failed exchange, and the flags of items already sent stay cleared.
        /// </summary>
        public bool SaveChannelInfo(int PageIndex)
        {
            Byte[] SendData = null;
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                DryContactKey key = myDryContactKey[i];
                if (PageIndex == 0 || key.isSaveName)
                {
                    // 22-byte name payload: byte 0 is the zero-based channel index, byte 1 stays
                    // 0, and bytes 2 to 21 hold the name. A shorter name leaves the rest zero, and
                    // a longer one is cut to 20 bytes.
                    SendData = new byte[22];
                    SendData[0] = Convert.ToByte(key.LoopID - 1);
                    Byte[] Name = CommonFunction.StringToByte(key.Name);
                    if (Name.Length <= 20)
                        Name.CopyTo(SendData, 2);
                    else
                        Array.Copy(Name, 0, SendData, 2, 20);
                    // Sent with the numeric command 53792 and with the list position i as the
                    // trailing argument. The flag is cleared only after a successful send.
                    if (HDLUDP.AddBufToSndList(ref SendData, 53792,
                                         SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, i))
                    {
                        key.isSaveName = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }

                }
            }
            // Each group save runs when PageIndex is 0 or its own flag is set. Progress then moves
            // from 11 to 15 whether or not a save was sent.
            if (PageIndex == 0 || isSaveDryContactMode)
            {
                if (!SaveDryContactMode()) { return false; }
            }
            OnProcess(11);
            if (PageIndex == 0 || isSaveDryContactEnable)
                if (!SaveDryContactEnable()) { return false; }
            OnProcess(12);
            if (PageIndex == 0 || isSaveDryContactControlEnable)
                if (!SaveDryContactControlEnable()) { return false; }
            OnProcess(13);
            if (PageIndex == 0 || isSaveDryContactDimmingWays)
                if (!SaveDryContactDimmingWays()) { return false; }
            OnProcess(14);
            if (PageIndex == 0 || isSaveDryContactDimmingMemoryEnable)
                if (!SaveDryContactDimmingMemoryEnable()) { return false; }

            OnProcess(15);
            // Delays are written only for keys whose Mode is 0, 11 or 12, mirroring the read. Mode
            // 0 keys also write OFFDelay on the non-116 path.
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                DryContactKey mf = myDryContactKey[i];
                Byte[] ModeList = { 0, 11, 12 };
                if (ModeList.Contains(mf.Mode))
                {
                    if (DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                    {
                        if (PageIndex == 0 || mf.isSaveONDelay)
                        {
                            // Delay is split high byte first: 300 gives 300/256 = 1 and 300%256 =
                            // 44. A Delay above 65535 makes the high byte exceed 255, and
                            // Convert.ToByte then throws OverflowException.
                            SendData = new Byte[3] { Convert.ToByte(mf.LoopID - 1), Convert.ToByte(mf.Delay / 256), Convert.ToByte(mf.Delay % 256) };
                            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_switchTime, SubnetID,
                                        DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                mf.isSaveONDelay = false;
                                CommonFunction.TimeBetwnNext(20, this);
                            }
                            else { return false; }
                        }
                    }
                    else
                    {
                        if (PageIndex == 0 || mf.isSaveONDelay)
                        {
                            // Non-116 types use a 4-byte payload: index, the value 1 for Delay,
                            // then the high and low bytes.
                            SendData = new Byte[4] { Convert.ToByte(mf.LoopID - 1), 1, Convert.ToByte(mf.Delay / 256), Convert.ToByte(mf.Delay % 256) };
                            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_switchTime, SubnetID,
                                        DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                            {
                                mf.isSaveONDelay = false;
                                CommonFunction.TimeBetwnNext(10, this);
                            }
                            else { return false; }
                        }
                        if (mf.Mode == 0)
                        {
                            if (PageIndex == 0 || mf.isSaveOFFDelay)
                            {
                                // The same layout with the value 0 carries OFFDelay. The split
                                // into high and low bytes uses the same rule as Delay.
                                SendData = new Byte[4] { Convert.ToByte(mf.LoopID - 1), 0, Convert.ToByte(mf.OFFDelay / 256), Convert.ToByte(mf.OFFDelay % 256) };
                                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_switchTime, SubnetID,
                                            DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                                {
                                    mf.isSaveOFFDelay = false;
                                    CommonFunction.TimeBetwnNext(10, this);
                                }
                                else { return false; }
                            }
                        }
                    }
                }
            }
            OnProcess(16);
            // These three saves are guarded only by their isSave flags, not by PageIndex. The
            // minimum level is again skipped for the MS38 special type list.
            if (DryContactDeviceType.MS04DryContactWithOutputInput.Contains(DeviceType))
            {
                if (isSaveOutputInputType)
                {
                    if (!SaveDryContactOutputInputType()) { return false; }
                }
                if (isSaveOutputInputMaxLevel)
                {
                    if (!SaveDryContactMaxOutputInputLevel()) { return false; }
                }
                if (!DryContactDeviceType.MS04DryContactMS38DryTypeSpecial.Contains(DeviceType))
                {
                    if (isSaveOutputInputMinLevel)
                        if (!SaveDryContactMimOutputInputLevel()) { return false; }
                }
            }
            OnProcess(17);

            SendData = null;
            return true;
        }



        /// <summary>
        /// One request returns a byte for every channel. Reply byte 25+i goes to the key at list
        /// position i, whatever its LoopID.
        /// </summary>
        public bool ReadDryContactOutputInputType()
        {
            Byte[] SendData = null;

            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_get_UDPInOutPutSet,
                                  SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (Byte i = 0; i < myDryContactKey.Count; i++)
                {
                    myDryContactKey[i].InputOutputType = SendData[25 + i];
                }
                isSaveOutputInputType = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }
        /// <summary>
        /// Payload is one InputOutputType byte for each key, in list order. An empty list sends a
        /// zero-length payload.
        /// </summary>
        public bool SaveDryContactOutputInputType()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].InputOutputType;
            }

            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_UDPInOutPutSet, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveOutputInputType = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }
        /// <summary>
        /// Reply bytes start at offset 25, one per key in list order.
        /// </summary>
        public bool ReadDryContactMaxOutputInputLevel()
        {
            Byte[] SendData = null;

            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_get_UDPInHighLimit,
                        SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (Byte i = 0; i < myDryContactKey.Count; i++)
                {
                    // While default values are being read, every key gets 100 instead of the reply
                    // byte. The request is still sent and must succeed.
                    if (isReadDefaultConfig) myDryContactKey[i].MaxOutputInputLevel = 100;
                    else myDryContactKey[i].MaxOutputInputLevel = SendData[25 + i];
                }
                isSaveOutputInputMaxLevel = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }

        /// <summary>
        /// Sends each key's MaxOutputInputLevel in list order, one byte per key. The flag is
        /// cleared only after a successful send.
        /// </summary>
        public bool SaveDryContactMaxOutputInputLevel()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].MaxOutputInputLevel;
            }
            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_UDPInHighLimit, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveOutputInputMaxLevel = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }
        /// <summary>
        /// Reads the minimum levels from reply byte 25+i into list position i. Unlike the maximum,
        /// it has no default-value branch.
        /// </summary>
        public bool ReadDryContactMimOutputInputLevel()
        {
            Byte[] SendData = null;

            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_get_UDPInLowLimit,
                        SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (Byte i = 0; i < myDryContactKey.Count; i++)
                {
                    myDryContactKey[i].MinOutputInputLevel = SendData[25 + i];
                }
                isSaveOutputInputMinLevel = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }
        /// <summary>
        /// Sends each key's MinOutputInputLevel in list order, one byte per key.
        /// </summary>
        public bool SaveDryContactMimOutputInputLevel()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].MinOutputInputLevel;
            }
            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_UDPInLowLimit, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveOutputInputMinLevel = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }
            return true;

        }
        /// <summary>
        /// The mode reply has its per-channel bytes one position later than most group replies,
        /// starting at offset 26.
        /// </summary>
        public bool ReadDryContactMode()
        {
            Byte[] SendData = null;

            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_relay,
                        SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                for (Byte i = 0; i < myDryContactKey.Count; i++)
                {
                    myDryContactKey[i].Mode = SendData[26 + i];
                    // A reply byte of 255 is stored as mode 0. Such a key then takes the mode-0
                    // path in the delay read and save, including OFFDelay.
                    if (myDryContactKey[i].Mode == 255) myDryContactKey[i].Mode = 0;
                }
                isSaveDryContactMode = false;
                CommonFunction.TimeBetwnNext(10, this);
            }
            else { return false; }

            return true;
        }
        /// <summary>
        /// One Mode byte per key, in list order. A mode that was read as 255 is sent back as 0.
        /// </summary>
        public bool SaveDryContactMode()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].Mode;
            }
            if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_relay, SubnetID, DeviceID, false, true, true,
                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
            {
                isSaveDryContactMode = false;
                CommonFunction.TimeBetwnNext(20, this);
            }
            else { return false; }
            return true;

        }
        /// <summary>
        /// Types in MS04IOModuleDeviceTypeList or MS04WithoutKeyDoorbellEnable skip the exchange
        /// and return true. Their KeyEnable values and dirty flag stay as they were.
        /// </summary>
        public bool ReadDryContactEnable()
        {
            Byte[] SendData = null;
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                if (!DryContactDeviceType.MS04WithoutKeyDoorbellEnable.Contains(DeviceType))
                {
                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_enableKeylock,
                                 SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (Byte i = 0; i < myDryContactKey.Count; i++)
                        {
                            // Default reading sets every key's KeyEnable to 1. Otherwise reply
                            // byte 25+i goes to list position i.
                            if (isReadDefaultConfig) myDryContactKey[i].KeyEnable = 1;
                            else myDryContactKey[i].KeyEnable = SendData[25 + i];
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                        isSaveDryContactEnable = false;
                    }
                    else { return false; }
                }
            return true;
        }
        /// <summary>
        /// Uses the same type exclusions as the read, so a skipped type reports success without
        /// sending anything.
        /// </summary>
        public bool SaveDryContactEnable()
        {
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                if (!DryContactDeviceType.MS04WithoutKeyDoorbellEnable.Contains(DeviceType))
                {
                    byte[] SendData = new byte[myDryContactKey.Count];
                    for (Byte i = 0; i < myDryContactKey.Count; i++)
                    {
                        SendData[i] = myDryContactKey[i].KeyEnable;
                    }

                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_enableKeylock, SubnetID, DeviceID, false, true, true,
                        CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveDryContactEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }
                }
            return true;
        }
        /// <summary>
        /// Same shape and type exclusions as ReadDryContactEnable, but it fills ControlEnable and
        /// uses its own command pair.
        /// </summary>
        public bool ReadDryContactControlEnable()
        {
            Byte[] SendData = null;
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                if (!DryContactDeviceType.MS04WithoutKeyDoorbellEnable.Contains(DeviceType))
                {
                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_enablePhKeylock,
                                 SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (Byte i = 0; i < myDryContactKey.Count; i++)
                        {
                            // Default reading sets every key's ControlEnable to 1. Otherwise reply
                            // byte 25+i goes to list position i.
                            if (isReadDefaultConfig) myDryContactKey[i].ControlEnable = 1;
                            else myDryContactKey[i].ControlEnable = SendData[25 + i];
                        }
                        CommonFunction.TimeBetwnNext(10, this);
                        isSaveDryContactControlEnable = false;
                    }
                    else { return false; }
                }

            return true;
        }
        /// <summary>
        /// The payload is built first, one ControlEnable byte per key. It is sent only for types
        /// outside the two exclusion lists, and it is the same payload the read fills.
        /// </summary>
        public bool SaveDryContactControlEnable()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].ControlEnable;
            }

            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                if (!DryContactDeviceType.MS04WithoutKeyDoorbellEnable.Contains(DeviceType))
                {
                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_enablePhKeylock, SubnetID, DeviceID, false, true, true,
                                CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveDryContactControlEnable = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }
                }
            return true;

        }
        /// <summary>
        /// Skipped, with a true result, for both IO module type lists. The reply bytes start at
        /// offset 26, one per key.
        /// </summary>
        public bool ReadDryContactDimmingWays()
        {
            Byte[] SendData = null;
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                {
                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_phkeyDLightingWays,
                                 SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        for (Byte i = 0; i < myDryContactKey.Count; i++)
                        {
                            // Default reading sets every key's DryContactDimmingWays to 1.
                            // Otherwise reply byte 26+i goes to list position i.
                            if (isReadDefaultConfig) myDryContactKey[i].DryContactDimmingWays = 1;
                            else myDryContactKey[i].DryContactDimmingWays = SendData[26 + i];
                        }
                        isSaveDryContactDimmingWays = false;
                        CommonFunction.TimeBetwnNext(10, this);
                    }
                    else { return false; }
                }
            return true;
        }
        /// <summary>
        /// Uses the same type exclusions as the read and sends one DryContactDimmingWays byte per
        /// key.
        /// </summary>
        public bool SaveDryContactDimmingWays()
        {
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                {
                    byte[] SendData = new byte[myDryContactKey.Count];
                    for (Byte i = 0; i < myDryContactKey.Count; i++)
                    {
                        SendData[i] = myDryContactKey[i].DryContactDimmingWays;
                    }
                    if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_phkeyDLightingWays,
                        SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveDryContactDimmingWays = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }
                }
            return true;

        }
        /// <summary>
        /// Unlike the other group reads, this one runs only for types in one of two allow lists.
        /// Every other type returns true without any exchange.
        /// </summary>
        public bool ReadDryContactDimmingMemoryEnable()
        {
            Byte[] SendData = null;
            if (DryContactDeviceType.MS04HasSaveDimmerFlags.Contains(DeviceType) || DryContactDeviceType.RelayLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_powerDownMemory,
                             SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    for (Byte i = 0; i < myDryContactKey.Count; i++)
                    {
                        // Default reading sets every key's DryContactDimmingMemoryEnable to 1.
                        // Otherwise reply byte 25+i goes to list position i.
                        if (isReadDefaultConfig) myDryContactKey[i].DryContactDimmingMemoryEnable = 1;
                        else myDryContactKey[i].DryContactDimmingMemoryEnable = SendData[25 + i];
                    }
                    isSaveDryContactDimmingMemoryEnable = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else { return false; }

            return true;
        }
        /// <summary>
        /// The payload is always built, but it is sent only for types in MS04HasSaveDimmerFlags or
        /// RelayLowLimitReadE0A3SaveE0A1. Other types return true.
        /// </summary>
        public bool SaveDryContactDimmingMemoryEnable()
        {
            byte[] SendData = new byte[myDryContactKey.Count];
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                SendData[i] = myDryContactKey[i].DryContactDimmingMemoryEnable;
            }
            if (DryContactDeviceType.MS04HasSaveDimmerFlags.Contains(DeviceType) || DryContactDeviceType.RelayLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_powerDownMemory, SubnetID, DeviceID, false, true, true,
                    CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveDryContactDimmingMemoryEnable = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else { return false; }
            return true;

        }
        /// <summary>
        /// Reads one device-wide low limit into DimmingLowLimit from reply byte 26. Both IO module
        /// type lists skip the read and return true.
        /// </summary>
        public bool ReadDryContactDimmingLimit()
        {
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                {
                    Byte[] SendData = null;
                    int cmdValue = CsConst.UDPCmd_get_DLMinMaxfENG;
                    // The command depends on the type. Types in either of the two
                    // ...LowLimitReadE0A3SaveE0A1 lists use UDPCmd_get_DLMAMF, and all others keep
                    // UDPCmd_get_DLMinMaxfENG.
                    if (DryContactDeviceType.DimmerLowLimitReadE0A3SaveE0A1.Contains(DeviceType) || DryContactDeviceType.RelayLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
                    {
                        cmdValue = CsConst.UDPCmd_get_DLMAMF;
                    }
                    if (HDLUDP.AddBufToSndList(ref SendData, cmdValue, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        DimmingLowLimit = SendData[26];
                        isSaveDimmingLowLimit = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }
                }
            return true;
        }
        /// <summary>
        /// Sends DimmingLowLimit as a one-byte payload, choosing the set command with the same type
        /// test as the read.
        /// </summary>
        public bool SaveDryContactDimmingLimit()
        {
            if (!DryContactDeviceType.MS04IOModuleDeviceTypeList116.Contains(DeviceType))
                if (!DryContactDeviceType.MS04IOModuleDeviceTypeList.Contains(DeviceType))
                {
                    byte[] SendData = new byte[] { DimmingLowLimit };
                    int cmdValue = CsConst.UDPCmd_set_DLMinMaxfENG;
                    if (DryContactDeviceType.DimmerLowLimitReadE0A3SaveE0A1.Contains(DeviceType) || DryContactDeviceType.RelayLowLimitReadE0A3SaveE0A1.Contains(DeviceType))
                    {
                        cmdValue = CsConst.UDPCmd_set_DLMAMF;
                    }
                    if (HDLUDP.AddBufToSndList(ref SendData, cmdValue, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                    {
                        isSaveDimmingLowLimit = false;
                        CommonFunction.TimeBetwnNext(20, this);
                    }
                    else { return false; }
                }
            return true;

        }


        /// <summary>
        /// Runs only for MS04IModuleWithTemperature types. Every other type returns true and leaves
        /// LEDIndicatorVoltageType unchanged.
        /// </summary>
        public bool ReadDryContactLEDVoltageMode()
        {
            if (DryContactDeviceType.MS04IModuleWithTemperature.Contains(DeviceType))
            {
                Byte[] SendData = null;
                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_get_ledIndicatorMode,
                             SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    LEDIndicatorVoltageType = SendData[25];
                    isSaveLEDIndicatorVoltageType = false;
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else { return false; }

            }
            return true;
        }
        /// <summary>
        /// Sends LEDIndicatorVoltageType as a one-byte payload, only for the same type list as the
        /// read.
        /// </summary>
        public bool SaveDryContactLEDVoltageMode()
        {
            if (DryContactDeviceType.MS04IModuleWithTemperature.Contains(DeviceType))
            {
                byte[] SendData = new byte[] { LEDIndicatorVoltageType };
                if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_ledIndicatorMod,
                        SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                {
                    isSaveLEDIndicatorVoltageType = false;
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else { return false; }
            }
            return true;
        }

        /// <summary>
        /// Runs a full page-0 read while isReadDefaultConfig is set, so several groups store fixed
        /// values instead of reply bytes and key targets are not read. An exception is written to
        /// the debug output. The flag is reset afterwards on both paths, and the result of
        /// ReadDeviceConfig is not returned.
        /// </summary>
        public void ReadDryContactDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// Field initializers have already created the collections, so the constructor only
        /// subscribes their change handlers. Children added later through Add then forward their
        /// own changes to this device.
        /// </summary>
        public DryContact()
        {
            myAntiDemolition.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myAntiDemolition_CollectionChanged);
            myDryContactKey.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myDryContactKey_CollectionChanged);
            mySensorSecuritySetting.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(mySensorSecuritySetting_CollectionChanged);
            myTemperatureSensor.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myTemperatureSensor_CollectionChanged);
            IOModuleOutputType.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(IOModuleOutputType_CollectionChanged);
            IOModuleRestoreStatus.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(IOModuleRestoreStatus_CollectionChanged);
            myInputRange.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myInputRange_CollectionChanged);
            myLightDimmerList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myLightRelayList_CollectionChanged);
        }

        /// <summary>
        /// Only Add actions are handled, and only items that are LightRelay get a subscription.
        /// Other items in myLightDimmerList add no handler here.
        /// </summary>
        private void myLightRelayList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is LightRelay)
                    {
                        (o as LightRelay).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myLightRelayList_PropertyChanged);
                    }
                }

            }
        }

        /// <summary>
        /// Forwards a relay change with the name prefixed by "myLightDimmerList_". For example, a
        /// relay property named Level becomes "myLightDimmerList_Level".
        /// </summary>
        private void myLightRelayList_PropertyChanged(object sender, object property, string propertyname)
        {
            NotifyPropertyChanged(sender, "myLightDimmerList_" + propertyname);
        }
        /// <summary>
        /// Filled by ReadDeviceConfig on page 2 for tamper-capable types. The list is cleared and
        /// rebuilt with one entry per channel, from 1 to intMaxValue.
        /// </summary>
        public ObservableCollection<AntiDemolition> myAntiDemolition = new ObservableCollection<AntiDemolition>();
        /// <summary>
        /// Per-channel keys, keyed by LoopID. The group commands pair each list position with one
        /// payload or reply byte.
        /// </summary>
        public ObservableCollection<DryContactKey> myDryContactKey = new ObservableCollection<DryContactKey>();
        /// <summary>
        /// Security sensor settings, cleared and rebuilt on page 2 unless the type is in
        /// MS04G1WithoutSecurityDeviceTypeList.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> mySensorSecuritySetting = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Temperature channels, cleared and rebuilt on page 3 for MS04IModuleWithTemperature
        /// types.
        /// </summary>
        public ObservableCollection<TemperatureSensor> myTemperatureSensor = new ObservableCollection<TemperatureSensor>();
        /// <summary>
        /// Byte collections raise a device change notice only when an element is replaced, not when
        /// one is added or removed.
        /// </summary>
        public ObservableCollection<byte> IOModuleOutputType = new ObservableCollection<byte>();
        public ObservableCollection<byte> IOModuleRestoreStatus = new ObservableCollection<byte>();
        public ObservableCollection<DryContact.InputRange> myInputRange = new ObservableCollection<DryContact.InputRange>();

        /// <summary>
        /// Subscribes to each added InputRange so that its changes reach this device through
        /// myInputRange_PropertyChanged.
        /// </summary>
        private void myInputRange_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is DryContact.InputRange)
                    {
                        (o as DryContact.InputRange).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(myInputRange_PropertyChanged);
                    }
                }

            }
        }

        /// <summary>
        /// InputRange already adds its DryContactID to the name. InputType on contact 3 arrives as
        /// "InputType_3" and is forwarded as "myInputRange_InputType_3".
        /// </summary>
        private void myInputRange_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myInputRange_" + e.PropertyName);
        }

        /// <summary>
        /// Only Replace actions, such as assigning by index, raise the notice. The whole collection
        /// is passed with a fixed name.
        /// </summary>
        private void IOModuleRestoreStatus_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(IOModuleRestoreStatus, "IOModuleRestoreStatus");
            }
        }

        private void IOModuleOutputType_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                NotifyPropertyChanged(IOModuleOutputType, "IOModuleOutputType");
            }
        }


        /// <summary>
        /// Subscribes to each added TemperatureSensor. Items added before the constructor ran
        /// cannot exist, because the list starts empty.
        /// </summary>
        private void myTemperatureSensor_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is TemperatureSensor)
                    {
                        (o as TemperatureSensor).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(myTemperatureSensor_PropertyChanged);
                    }
                }

            }
        }

        /// <summary>
        /// Forwards a sensor change with the prefix "myTemperatureSensor_" before the sensor's
        /// property name.
        /// </summary>
        private void myTemperatureSensor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myTemperatureSensor_" + e.PropertyName);
        }
        /// <summary>
        /// Subscribes to each added SensorInfo, the objects ReadDeviceConfig rebuilds on page 2.
        /// </summary>
        private void mySensorSecuritySetting_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is PanelAC.SensorInfo)
                    {
                        (o as PanelAC.SensorInfo).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(mySensorSecuritySetting_PropertyChanged);
                    }
                }

            }
        }

        private void mySensorSecuritySetting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "mySensorSecuritySetting_"+e.PropertyName);
        }
        /// <summary>
        /// Each added DryContactKey is subscribed once when it is added. ReadChannelInfo reuses
        /// existing keys, so rereading adds no second subscription for them.
        /// </summary>
        private void myDryContactKey_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is DryContactKey)
                    {
                        (o as DryContactKey).PropertyChanged += new FunctionBasic.PropertyChangeDelegate(myDryContactKey_PropertyChanged);
                    }
                }

            }
        }

        /// <summary>
        /// Unlike the other forwarders, this one also passes the changed value, and it prefixes the
        /// name with "myDryContactKey_".
        /// </summary>
        private void myDryContactKey_PropertyChanged(object sender, object property, string propetyname)
        {
            NotifyPropertyChanged(sender, property, "myDryContactKey_" + propetyname);
        }
        private void myAntiDemolition_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object o in e.NewItems)
                {
                    if (o != null && o is AntiDemolition)
                    {
                        (o as AntiDemolition).PropertyChanged += new AntiDemolition.PropertyChangeDelegate(DryContact_PropertyChanged);
                    }
                }

            }
        }

        /// <summary>
        /// Forwards AntiDemolition changes with the value and the prefix "myAntiDemolition_". This
        /// is the handler the collection subscribes.
        /// </summary>
        private void DryContact_PropertyChanged(object objDev, object objProperty, string propertyname)
        {
            NotifyPropertyChanged(objDev, objProperty, "myAntiDemolition_" + propertyname);
        }
        private void myAntiDemolition_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "myAntiDemolition_" + e.PropertyName);
        }
        /// <summary>
        /// For each tamper entry, this clears its alarm targets and reads 8 new ones. A failed
        /// exchange returns false. Any exception ends the loop, is written to the debug output, and
        /// the method then returns true.
        /// </summary>
        public bool ReadmyAntiDemolitionAlarmTarget()
        {
            try
            {
                for (int IIndex = 0; IIndex < myAntiDemolition.Count; IIndex++)
                {
                    myAntiDemolition[IIndex].AlarmTarget.Clear();
                    for (Byte i = 1; i <= 8; i++)
                    {
                        Byte[] SendData = new Byte[2];
                        // Request payload: byte 0 is the zero-based contact index and byte 1 is
                        // the zero-based target slot. Contact 2, target 1 sends 1, 0.
                        SendData[0] = (Byte)(myAntiDemolition[IIndex].DryContactID - 1);
                        SendData[1] = (Byte)(i - 1);
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_normalMode, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SendData[0], SendData[1]))
                        {
                            // Each target is tied to the device and to the owning entry's
                            // AntiDemolitionGuid. ID is the one-based slot from 1 to 8.
                            ControlTargets targets = new ControlTargets(DeviceGuid, myAntiDemolition[IIndex].AntiDemolitionGuid);
                            targets.ID = i;
                            targets.Type = SendData[27];
                            // For MS04NormalDeviceTypeList types, the raw type byte is converted
                            // with ChangeTypeAsPanelType and isNeedChangeType is set. The save
                            // then converts it back with GetValueAfterChangeType.
                            if (DryContactDeviceType.MS04NormalDeviceTypeList.Contains(DeviceType))
                            {
                                targets.isNeedChangeType = true;
                                targets.Type = ControlTargets.ChangeTypeAsPanelType(SendData[27]);
                            }
                            // Reply layout after the type byte at 27: subnet and device at 28 and
                            // 29, then four parameters at 30 to 33.
                            Byte tmpSN = SendData[28];
                            Byte tmpDI = SendData[29];
                            targets.SetSubnetIDAndDeviceID(tmpSN, tmpDI, this);
                            targets.Param1 = SendData[30];
                            targets.Param2 = SendData[31];
                            targets.Param3 = SendData[32];
                            targets.Param4 = SendData[33];
                            targets.isSaveTargets = false;
                            myAntiDemolition[IIndex].AlarmTarget.Add(targets);
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else { return false; }
                    }
                    // Progress runs from 55 over 10 steps. With 4 entries it reports 55, 57, 60
                    // and 62.
                    OnProcess(55 + (10 * IIndex) / myAntiDemolition.Count);

                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Writes alarm targets for each tamper entry. PageIndex 0 sends every target, and any
        /// other value sends only those with isSaveTargets set.
        /// </summary>
        public bool SavemyAntiDemolitionAlarmTarget(byte PageIndex)
        {
            for (int dryContactID = 0; dryContactID < myAntiDemolition.Count; dryContactID++)
            {
                foreach (ControlTargets t in myAntiDemolition[dryContactID].AlarmTarget)
                {
                    if (PageIndex == 0 || t.isSaveTargets)
                    {
                        // On page 0, targets whose Type is 0 or 255 are not sent, and only their
                        // flag is cleared. Such a target is sent when PageIndex is not 0 and its
                        // flag is set.
                        if (PageIndex == 0 && (t.Type == 0||t.Type==255)) { t.isSaveTargets = false; }
                        else
                        {
                            Byte[] SD = new Byte[9];
                            SD[0] = (byte)(myAntiDemolition[dryContactID].DryContactID - 1);
                            // The slot byte is ID minus 1. ID 1 sends 0, and an ID outside 1 to
                            // 256 makes byte.Parse throw.
                            SD[1] = byte.Parse((t.ID - 1) + "");
                            SD[2] = t.Type;
                            if (t.isNeedChangeType)
                                SD[2] = ControlTargets.GetValueAfterChangeType(t.Type);
                            SD[3] = t.SubnetID;
                            SD[4] = t.DeviceID;
                            SD[5] = t.Param1;
                            SD[6] = t.Param2;
                            SD[7] = t.Param3;
                            SD[8] = t.Param4;
                            if (!HDLUDP.AddBufToSndList(ref SD, (int)CsConst.UDPCmd_set_normalMode, SubnetID,
                                DeviceID, false, true, true, true, DeviceIP, this)) { return false; }
                            t.isSaveTargets = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Reads device settings by page: 0 reads all, 1 channels, 2 security and tamper, 3
        /// temperature, 7 the LED panel and 8 current detection. The common basic settings are read
        /// first for every page. It returns false at the first failure, with earlier results kept.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!ReadDeviceBasciCommonConfig(PageIndex)) { return false; }

            Byte[] SendData = null;
            if (PageIndex == 0 || PageIndex == 1)
            {
                if (!ReadChannelInfo()) { return false; }
                OnProcess(20);
                // The low limit and LED mode are read after ReadChannelInfo and report progress 21
                // and 22. Both may skip by device type and still return true.
                if (!ReadDryContactDimmingLimit()) { return false; }
                OnProcess(21);
                if (!ReadDryContactLEDVoltageMode()) { return false; }
                OnProcess(22);

                for (Byte i = 0; i < myDryContactKey.Count; i++)
                {
                    DryContactKey mf = myDryContactKey[i];
                    // Target reads are skipped while default values are being read. Progress still
                    // advances from 25 to 34.
                    if (!isReadDefaultConfig)
                    {
                        if (!mf.ReadTargets(this, 0)) { return false; }
                    }
                    OnProcess(i * 10 / myDryContactKey.Count + 25);
                }
            }
            if (PageIndex == 0 || PageIndex == 2)
            {
                if (!DryContactDeviceType.MS04G1WithoutSecurityDeviceTypeList.Contains(DeviceType))
                {
                    // The list is cleared before reading. A failed sensor read returns false and
                    // leaves only the sensors read so far.
                    mySensorSecuritySetting.Clear();
                    for (Byte i = 1; i <= intMaxValue; i++)
                    {
                        SendData = new Byte[2];
                        // Sensor names use loop indexes after the dry contacts: with intMaxValue
                        // 4, sensor 1 asks for index 4. SaveDeviceConfig writes names back with
                        // the same offset.
                        SendData[0] = Convert.ToByte(i + intMaxValue - 1);
                        SendData[1] = 0;
                        PanelAC.SensorInfo info = new PanelAC.SensorInfo(base.ProjectGuid);
                        info.ID = i;
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_fun_loopname, SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            Byte[] tmp = new Byte[20];
                            Array.Copy(SendData, 28, tmp, 0, tmp.Length);
                            info.Remark = (CommonFunction.Byte2String(tmp));
                            info.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else { return false; }
                        SendData = new Byte[2];
                        // The security setup request uses the one-based sensor number, unlike the
                        // zero-based name index above.
                        SendData[0] = i;
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_get_hangSetup,
                                 SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SendData[0]))
                        {
                            // Reply layout: enable at 26, target subnet and device at 27 and 28,
                            // and channel at 29. The sensor is added only after both requests
                            // succeed.
                            info.Enable = SendData[26];
                            Byte sn = SendData[27];
                            Byte di = SendData[28];
                            info.ChannelID = SendData[29];
                            info.SetSubnetIDAndDeviceIDManual(sn, di);
                            info.isSaveSensorInfo = false;
                            mySensorSecuritySetting.Add(info);
                            CommonFunction.TimeBetwnNext(10, this);
                        }
                        else { return false; }
                        OnProcess(i * 10 / intMaxValue + 35);
                    }
                }


                if (DryContactDeviceType.MS04GetTameredDeviceTypeList.Contains(DeviceType))
                {
                    // Tamper entries are rebuilt from scratch. Each entry gets a new Guid, which
                    // its alarm targets then use as their owner.
                    myAntiDemolition.Clear();
                    for (Byte ii = 1; ii <= intMaxValue; ii++)
                    {
                        AntiDemolition anti = new AntiDemolition();
                        anti.AntiDemolitionGuid = Guid.NewGuid();   
                        anti.DryContactID = ii;
                        if (!anti.ReadDryContactTamperSetupInformation(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }
                        // Progress runs from 45 over 10 steps. With intMaxValue 4 it reports 47,
                        // 50, 52 and 55.
                        OnProcess(45 + 10 * ii / intMaxValue);
                        myAntiDemolition.Add(anti);
                    }

                    if (!ReadmyAntiDemolitionAlarmTarget()) { return false; }
                }
            }
            if (PageIndex == 0 || PageIndex == 3)
            {
                if (DryContactDeviceType.MS04IModuleWithTemperature.Contains(DeviceType))
                {
                    myTemperatureSensor.Clear();
                    for (int i = 1; i <= intMaxValue; i++)
                    {
                        TemperatureSensor info = new TemperatureSensor(base.ProjectGuid);
                        info.ChannelID = (byte)i;
                        // Each channel needs both the broadcast and alarm reads to succeed. The
                        // resistance read is added only for MS04DryContactWithTemperatureBroadcast
                        // types.
                        if (!info.ReadTemperatureBroadcastInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }

                        if (!info.ReadTemperatureAlarmInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }
                        if (DryContactDeviceType.MS04DryContactWithTemperatureBroadcast.Contains(DeviceType))
                        {
                            if (!info.ReadResistanceInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }
                        }

                        myTemperatureSensor.Add(info);
                        OnProcess(55 + i);
                    }
                }
            }
            if (PageIndex == 0 || PageIndex == 7)
            {
                if (DryContactDeviceType.WithLed.Contains(DeviceType))
                {
                    // The panel's address and default flag must be copied before its reads,
                    // because it talks to the device on its own.
                    SetmyAdditionalNormalPanle();
                    if (!myAdditionalNormalPanle.ReadPanelBrightness()) { return false; }
                    if (!myAdditionalNormalPanle.ReadStandbySetting()) { return false; }
                    if (!myAdditionalNormalPanle.ReadSleepGroup()) { return false; }
                }
            }
            if (PageIndex == 0 || PageIndex == 8)
            {
                if (DryContactDeviceType.WithCurrentDetection.Contains(DeviceType))
                {

                    if (!ReadCurrentDetact()) { return false; }
                }
            }
            // The base class read runs last, and only for types outside the five listed groups.
            // Those types finish without reaching progress 100 here.
            if (!(DryContactDeviceType.WirelessMS04WithRelayChn.Contains(DeviceType) ||
                DryContactDeviceType.WirelessMS04WithDimmerChn.Contains(DeviceType) ||
                DryContactDeviceType.WirelessMS04WithOneCurtain.Contains(DeviceType) ||
                IOUDeviceTypeList.RENVETOIouDeviceType.Contains(DeviceType) ||
                BusRCUDeviceTypeList.HDLRCUDeviceTypeLists.Contains(DeviceType)))
            {
                if (!base.ReadDeviceConfig(PageIndex)) { return false; }
                OnProcess(100);
            }

            SendData = null;
            return true;
        }

        /// <summary>
        /// Serializable input rule for one dry contact. Its property change names carry
        /// DryContactID, so one handler can tell the contacts apart.
        /// </summary>
        [Serializable]
        public class InputRange
        {
            /// <summary>
            /// Both collections raise a notice only when an element is replaced. Adds and removes
            /// raise nothing.
            /// </summary>
            public ObservableCollection<int> PointData = new ObservableCollection<int>();
            public ObservableCollection<byte> AnalogBroadcastInfo = new ObservableCollection<byte>();

            public InputRange()
            {
                PointData.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PointData_CollectionChanged);
                AnalogBroadcastInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(arayAnalogBroadcastInfo_CollectionChanged);
            }

            private void arayAnalogBroadcastInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
                {
                    NotifyPropertyChanged(AnalogBroadcastInfo, "AnalogBroadcastInfo");
                }
            }

            private void PointData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
                {
                    NotifyPropertyChanged(PointData, "PointData");
                }
            }


            /// <summary>
            /// Plain auto-property with no change notice. It is appended to every notice name this
            /// class raises.
            /// </summary>
            public byte DryContactID
            {
                get;
                set;
            }

            private byte _InputType;
            public byte InputType
            {
                get { return _InputType; }
                set
                {
                    _InputType = value;
                    NotifyPropertyChanged(_InputType, "InputType");
                }
            }

            /// <summary>
            /// Plain auto-property, so setting it raises no change notice.
            /// </summary>
            public byte DryContactStatus
            {
                get;
                set;
            }

            private byte _AnalogType;
            public byte AnalogType
            {
                get { return _AnalogType; }
                set
                {
                    _AnalogType = value;
                    NotifyPropertyChanged(_AnalogType, "AnalogType");
                }
            }

            byte _GetCurveSourceChannel = 0;
            public byte GetCurveSourceChannel
            {
                get { return _GetCurveSourceChannel; }
                set
                {
                    _GetCurveSourceChannel = value;
                    NotifyPropertyChanged(_GetCurveSourceChannel, "GetCurveSourceChannel");
                }
            }

            byte _BroadcastEnable = 0;
            public byte BroadcastEnable
            {
                get { return _BroadcastEnable; }
                set
                {
                    _BroadcastEnable = value;
                    NotifyPropertyChanged(_BroadcastEnable, "BroadcastEnable");
                }
            }

            private int _TrigleRange1;
            public int TrigleRange1
            {
                get { return _TrigleRange1; }
                set
                {
                    _TrigleRange1 = value;
                    NotifyPropertyChanged(_TrigleRange1, "TrigleRange1");
                }
            }
            private int _TrigleRange2;
            public int TrigleRange2
            {
                get { return _TrigleRange2; }
                set
                {
                    _TrigleRange2 = value;
                    NotifyPropertyChanged(_TrigleRange2, "TrigleRange2");
                }
            }
            private int _CurveMinValue;
            public int CurveMinValue
            {
                get { return _CurveMinValue; }
                set
                {
                    _CurveMinValue = value;
                    NotifyPropertyChanged(_CurveMinValue, "CurveMinValue");
                }
            }
            private int _CurveMaxValue;
            public int CurveMaxValue
            {
                get { return _CurveMaxValue; }
                set
                {
                    _CurveMaxValue = value;
                    NotifyPropertyChanged(_CurveMaxValue, "CurveMaxValue");
                }
            }
            private int _PointCount;
            public int PointCount
            {
                get { return _PointCount; }
                set
                {
                    _PointCount = value;
                    NotifyPropertyChanged(_PointCount, "PointCount");
                }
            }

            ///<summary>
            ///克隆开关量设备中输入规则的对象
            ///</summary>
            public InputRange Clone()
            {
                // Json.NET serializes this object and deserializes the text into a new instance.
                // The clone gets its own collections, which its constructor subscribes.
                String serilizationString = Newtonsoft.Json.JsonConvert.SerializeObject(this);
                InputRange clonedInputRange = Newtonsoft.Json.JsonConvert.DeserializeObject<InputRange>(serilizationString);
                return clonedInputRange;
            }

            /// <summary>
            /// Raised by NotifyPropertyChanged. DryContact subscribes to it for each InputRange
            /// added to myInputRange.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The event sender is the property value, not this object. The name is suffixed with
            /// the contact ID, so BroadcastEnable on contact 2 becomes "BroadcastEnable_2".
            /// </summary>
            protected virtual void NotifyPropertyChanged(object porperty, string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(porperty, new System.ComponentModel.PropertyChangedEventArgs(propertyName + "_" + DryContactID.ToString()));
                }
            }
        }
        /// <summary>
        /// Copies this device's address, type and default-read flag into the helper panel before
        /// each use. The panel's identity fields are set only while its ProjectGuid is still empty.
        /// </summary>
        protected void SetmyAdditionalNormalPanle()
        {

            myAdditionalNormalPanle.SubnetID = SubnetID;
            myAdditionalNormalPanle.DeviceID = DeviceID;
            myAdditionalNormalPanle.DeviceType = DeviceType;
            myAdditionalNormalPanle.isReadDefaultConfig = isReadDefaultConfig;
            if (myAdditionalNormalPanle.ProjectGuid == Guid.Empty)
            {
                myAdditionalNormalPanle.DeviceGuid = DeviceGuid;
                myAdditionalNormalPanle.ProjectGuid = ProjectGuid;
                myAdditionalNormalPanle.DeviceAddType = DeviceAddType;
            }
        }
        /// <summary>
        /// Helper panel used for LED settings on WithLed types. It is reused across reads and
        /// saves, so its own dirty flags persist between them.
        /// </summary>
        public NormalPanle myAdditionalNormalPanle = new NormalPanle();

        /// <summary>
        /// Saves the base settings first, then channels, low limit, LED mode, key targets,
        /// security, temperature, LED panel and current detection. PageIndex 0 forces each item,
        /// and other values send dirty items. The page number does not select groups here.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            Byte[] SendData = null;
         
            if (!base.SaveDeviceConfig(PageIndex)) { return false; }
            OnProcess(1);
            if (!SaveChannelInfo(PageIndex)) { return false; }
            OnProcess(20);
            if (PageIndex == 0 || isSaveDimmingLowLimit)
                if (!SaveDryContactDimmingLimit()) { return false; }
            OnProcess(21);
            if (PageIndex == 0 || isSaveLEDIndicatorVoltageType)
                if (!SaveDryContactLEDVoltageMode()) { return false; }
            OnProcess(22);
            // Every key's targets are handed to SaveTargets with PageIndex and 0. Progress moves
            // from 25 to 34 as in the read.
            for (Byte i = 0; i < myDryContactKey.Count; i++)
            {
                DryContactKey mf = myDryContactKey[i];
                if (!mf.SaveTargets(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex, 0)) { return false; }
                OnProcess(i * 10 / myDryContactKey.Count + 25);
            }

            if (!DryContactDeviceType.MS04G1WithoutSecurityDeviceTypeList.Contains(DeviceType))
            {
                for (Byte i = 0; i < mySensorSecuritySetting.Count; i++)
                {
                    PanelAC.SensorInfo info = mySensorSecuritySetting[i];
                    if (PageIndex == 0 || info.isSaveRemark)
                    {
                        SendData = new Byte[22];
                        // Uses the same name offset as the read: with intMaxValue 4, sensor ID 2
                        // writes loop index 5.
                        SendData[0] = Convert.ToByte(info.ID + intMaxValue - 1);
                        SendData[1] = 0;

                        Byte[] Name = CommonFunction.StringToByte(info.Remark);
                        if (Name.Length <= 20)
                            Name.CopyTo(SendData, 2);
                        else
                            Array.Copy(Name, 0, SendData, 2, 20);
                        if (HDLUDP.AddBufToSndList(ref SendData, 53792,
                                             SubnetID, DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this))
                        {
                            info.isSaveRemark = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else { return false; }

                    }
                    if (PageIndex == 0 || info.isSaveSensorInfo)
                    {
                        // Five-byte setup payload: one-based sensor ID, enable, target subnet and
                        // device, and channel. It mirrors the reply offsets the read uses.
                        SendData = new Byte[] { info.ID, info.Enable, info.SubnetID, info.DeviceID, info.ChannelID };
                        if (HDLUDP.AddBufToSndList(ref SendData, (int)CsConst.UDPCmd_set_hangSetup, SubnetID,
                            DeviceID, false, true, true, CsConst.minAllWirelessDeviceType.Contains(DeviceType), DeviceIP, this, true, SendData[0]))
                        {
                            info.isSaveSensorInfo = false;
                            CommonFunction.TimeBetwnNext(20, this);
                        }
                        else { return false; }

                    }
                    OnProcess(i * 10 / intMaxValue + 35);
                }


                if (DryContactDeviceType.MS04GetTameredDeviceTypeList.Contains(DeviceType))
                {
                    for (Byte i = 0; i < myAntiDemolition.Count; i++)
                    {
                        AntiDemolition anti = myAntiDemolition[i];
                        // Each tamper entry saves its own setup with PageIndex. The alarm targets
                        // follow in one pass after all entries.
                        if (!anti.SaveDryContactTamperSetupInformation(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex)) { return false; }
                        OnProcess(45 + 10 * i / intMaxValue);
                    }

                    if (!SavemyAntiDemolitionAlarmTarget(PageIndex)) { return false; }
                }


            }
            // The temperature save is gated by MS04DryContactWithTemperatureBroadcast. Each of its
            // three parts sends when PageIndex is 0 or its own flag is set.
            if (DryContactDeviceType.MS04DryContactWithTemperatureBroadcast.Contains(DeviceType))
            {
                for (Byte i = 0; i < myTemperatureSensor.Count; i++)
                {
                    TemperatureSensor info = myTemperatureSensor[i];
                    if (PageIndex == 0 || info.isSaveBroadcastInfo)
                        if (!info.SaveTemperatureBroadcastInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }

                    if (PageIndex == 0 || info.isSaveAlarmInfo)
                        if (!info.SaveTemperatureAlarmInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }

                    if (PageIndex == 0 || info.isSaveResistanceInfo)
                        if (!info.SaveResistanceInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this)) { return false; }
                    OnProcess(55 + i);
                }
            }
            if (DryContactDeviceType.WithLed.Contains(DeviceType))
            {
                // Refreshes the panel's address before saving. Brightness and standby follow their
                // flags, while the sleep group save is called on every pass with 0.
                SetmyAdditionalNormalPanle();
                if (PageIndex == 0 || myAdditionalNormalPanle.isSavePanelBrightness)
                {
                    if (!myAdditionalNormalPanle.SavePanelBrightness()) { return false; }
                }
                if (PageIndex == 0 || myAdditionalNormalPanle.isSaveStandbySetting)
                {
                    if (!myAdditionalNormalPanle.SaveStandbySetting()) { return false; }

                }

                if (!myAdditionalNormalPanle.SaveSleepGroup(0)) { return false; }
            }
            if (DryContactDeviceType.WithCurrentDetection.Contains(DeviceType))
            {
                // The three alarm saves sit inside the per-light loop. With PageIndex 0, each is
                // sent once for every light in myLightDimmerList.
                foreach (LightBasic light in myLightDimmerList)
                {
                    if (PageIndex == 0 || (light as LightRelay).isSaveCurrentLoadDuration)
                    {
                        if (!SaveCurrentLoadDuration(light)) { return false; }
                    }
                    if (PageIndex == 0 || isSaveLoadshort)
                    {
                        if (!SaveAlarmSetting1()) { return false; }
                    }
                    if (PageIndex == 0 || isSaveExceedload)
                    {
                        if (!SaveAlarmSetting2()) { return false; }
                    }
                    if (PageIndex == 0 || isSaveExceedCurrent)
                    {
                        if (!SaveAlarmSetting3()) { return false; }
                    }
                }

            }
            SendData = null;
            
            // The change marker is cleared, and progress 100 reported, only for types outside
            // MS04WirelessSmallDevicesDeviceTypeList.
            if (!DryContactDeviceType.MS04WirelessSmallDevicesDeviceTypeList.Contains(DeviceType)) { isDeviceInfoChanged = false; OnProcess(100); }

            return true;
        }
    }
}
