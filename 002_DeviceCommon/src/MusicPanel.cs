/*
 * Holds a music panel function's settings and moves them between this object and a device through
 * HDLUDP. Each Read method sends a request with AddBufToSndList and then reads the reply fields
 * out of the same buffer, starting at offset 25 or later, into properties or new collection
 * entries. Each Save method packs the properties into a payload and sends it. Device types listed
 * in EnviroNewPanelDeviceTypeList get LoopID added to every request. The isSave flags mark which
 * parts still need writing; a successful read or write of a part clears its flag. Changes to the
 * collections and their items are passed on through the base class NotifyPropertyChanged, so
 * listeners also hear of values written by reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Media;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DeviceCommon;
using CommonUserControl;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace DeviceCommon
{
    [Serializable]
    public class MusicPanel : MusicBasicFunction
    {
        /// <summary>
        /// Backing fields for the three basic-info values; each of their setters raises the same
        /// name, "MusicBasicInfo", so one listener name covers all three.
        /// </summary>
        private byte _Enable = 0;
        private byte _CurrentZoneID = 0;
        private byte _MusicType = 0;

        /// <summary>
        /// The attribute marks this private field for Json.NET serialization, so it takes part in
        /// the JSON round trip that Clone performs.
        /// </summary>
        [JsonProperty]
        private Boolean _isSavePlaySourceChoose = false;
        public ObservableCollection<byte> PlaySourceChoose = new ObservableCollection<byte>();

        public byte IconID { get; set; }

        public byte PageID { get; set; }


        /// <summary>
        /// When PageIndex is not 0, SaveMusicZoneInfo checks ZoneInfo1 and ZoneInfo2, which cover
        /// zones 1–12 and 13–24, the two pages used by the zone read and save methods. A page's
        /// flag is cleared after that page is read or sent successfully.
        /// </summary>
        private Boolean _isSaveMusicBasicInfo = false;
        private Boolean _isSaveMusicZoneInfo1 = false;
        private Boolean _isSaveMusicZoneInfo2 = false;
        /// <summary>
        /// Filled by ReadMusicZoneInfo with zone IDs 1–24; property changes on its entries are
        /// passed on with a "myMusicZoneInfo_" prefix.
        /// </summary>
        public ObservableCollection<PanelAC.SensorInfo> myMusicZoneInfo = new ObservableCollection<PanelAC.SensorInfo>();
        /// <summary>
        /// Filled by ReadMusicTarget with one entry per page read, each entry's ID equal to its
        /// page index.
        /// </summary>
        public ObservableCollection<ControlTargets> AdvTargets = new ObservableCollection<ControlTargets>();
        /// <summary>
        /// Only this constructor sets Type; both constructors hook the collection handlers.
        /// </summary>
        public MusicPanel(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.MusicPanel;
            SetEvent();
        }

        public MusicPanel()
            : base()
        {
            SetEvent();
        }

        /// <summary>
        /// Called by both constructors, so every instance passes on changes to its three
        /// collections, copies made by Clone included.
        /// </summary>
        private void SetEvent()
        {
            this.myMusicZoneInfo.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(myMusicZoneInfo_CollectionChanged);
            this.AdvTargets.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AdvTargets_CollectionChanged);
            this.PlaySourceChoose.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PlaySourceChoose_CollectionChanged);
        }

        /// <summary>
        /// Only Add, Replace and Reset raise "PlaySourceChoose"; removals and moves raise nothing.
        /// </summary>
        private void PlaySourceChoose_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if ((e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add) ||
                (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace) ||
                (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset))
            {
                this.NotifyPropertyChanged(null, "PlaySourceChoose");
            }
        }

        /// <summary>
        /// Copies by serializing this object to JSON with Json.NET and deserializing it into a new
        /// MusicPanel.
        /// </summary>
        public MusicPanel Clone()
        {
            String strData = JsonConvert.SerializeObject(this);
            MusicPanel temp=  JsonConvert.DeserializeObject<MusicPanel>(strData);
            return temp;
        }




        /// <summary>
        /// On Add, each new ControlTargets is subscribed to KeyTargets_PropertyChanged and
        /// "KeyTargets" is raised once per item. On Remove, "KeyTargets" is raised per item and the
        /// subscription is left in place. Clear produces a Reset, which matches neither branch, so
        /// AdvTargets.Clear in ReadMusicTarget raises nothing.
        /// </summary>
        void AdvTargets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object tempItem in e.NewItems)
                {
                    if (tempItem != null)
                    {
                        if (tempItem is ControlTargets)
                        {
                            ((ControlTargets)tempItem).PropertyChanged += new PropertyChangedEventHandler(KeyTargets_PropertyChanged);
                            NotifyPropertyChanged(tempItem, "KeyTargets"); 
                        }
                    }
                }
            }
            else if(e.Action==System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (Object tempItem in e.OldItems)
                {
                    if (tempItem != null)
                    {
                        if (tempItem is ControlTargets)
                        {
                            NotifyPropertyChanged(tempItem, "KeyTargets");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any property change on any target, whatever its name, is raised again under the single
        /// name "KeyTargets" with the target as sender.
        /// </summary>
        void KeyTargets_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(sender, "KeyTargets");
        }

        /// <summary>
        /// Only Add is handled. Each added SensorInfo is subscribed, then "Read Device Config" is
        /// raised once per Add event, so a full ReadMusicZoneInfo raises it 24 times.
        /// </summary>
        void myMusicZoneInfo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Object tempItem in e.NewItems)
                {
                    if (tempItem != null)
                    {
                        if (tempItem is PanelAC.SensorInfo)
                        {
                            ((PanelAC.SensorInfo)tempItem).PropertyChanged += new PropertyChangedEventHandler(MusicZoneInfo_PropertyChanged);
                        }
                    }
                }
                this.NotifyPropertyChanged(null, "Read Device Config"); 
            }
        }

        /// <summary>
        /// A change to property P on a zone entry is raised again as "myMusicZoneInfo_P" with that
        /// entry as sender.
        /// </summary>
        void MusicZoneInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanged(sender, "myMusicZoneInfo_"+e.PropertyName);
        }






        public Boolean isSavePlaySourceChoose
        {
            get
            {
                return _isSavePlaySourceChoose;
            }
            set
            {
                _isSavePlaySourceChoose = value;
                this.NotifyPropertyChanged(_isSavePlaySourceChoose);
            }
        }
        public byte Enable
        {
            get
            {
                return _Enable;
            }
            set
            {
                _Enable = value;
                this.NotifyPropertyChanged(_Enable, "MusicBasicInfo");
            }
        }
        public byte CurrentZoneID
        {
            get
            {
                return _CurrentZoneID;
            }
            set
            {
                _CurrentZoneID = value;
                this.NotifyPropertyChanged(_CurrentZoneID, "MusicBasicInfo");
            }
        }
        public byte MusicType
        {
            get
            {
                return _MusicType;
            }
            set
            {
                _MusicType = value;
                this.NotifyPropertyChanged(_MusicType, "MusicBasicInfo");
            }
        }

        public Boolean isSaveMusicBasicInfo
        {
            get
            {
                return _isSaveMusicBasicInfo;
            }
            set
            {
                _isSaveMusicBasicInfo = value;
                this.NotifyPropertyChanged(_isSaveMusicBasicInfo);
            }
        }
        public Boolean isSaveMusicZoneInfo1
        {
            get
            {
                return _isSaveMusicZoneInfo1;
            }
            set
            {
                _isSaveMusicZoneInfo1 = value;
                this.NotifyPropertyChanged(_isSaveMusicZoneInfo1);
            }
        }

        public Boolean isSaveMusicZoneInfo2
        {
            get
            {
                return _isSaveMusicZoneInfo2;
            }
            set
            {
                _isSaveMusicZoneInfo2 = value;
                this.NotifyPropertyChanged(_isSaveMusicZoneInfo2);
            }
        }
        #region 
        /// <summary>
        /// Asks the device for its remark and stores it as Name. Only types in
        /// EnviroNewPanelDeviceTypeList get a payload, whose first byte is LoopID + 1; other types
        /// pass buffer as null. Any exception, such as a reply too short for the 20-byte copy,
        /// returns false.
        /// </summary>
        public Boolean ReadEnviroRemark(byte SubnetID,
                        byte DeviceID,
                        int DeviceType,
                        String DeviceIP,DeviceBasic device)
        {
            try
            {
                byte[] buffer = null;
                Int32 Command = 0xe004;

                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    // Convert.ToByte throws when LoopID + 1 does not fit in a byte, and the catch
                    // below turns that into false.
                    buffer = new byte[4] { Convert.ToByte(this.LoopID + 1), 0x07, 0x00, 0x09 };
                }

                if (HDLUDP.AddBufToSndList(ref buffer,
                                                    Command,
                                                    SubnetID,
                                                    DeviceID,
                                                    false,
                                                    true,
                                                    true,
                                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                                   DeviceIP, device))
                {
                    // The 20 reply bytes from offset 26 are turned into the name. Clearing
                    // isSaveName marks the name as matching the device.
                    Byte[] temp = new byte[20];
                    Array.Copy(buffer, 26, temp, 0, 20);
                    this.Name = CommonFunction.Byte2String(temp);
                    this.isSaveName = false;


                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Reads enable, current zone and music type from reply bytes 25, 26 and 27. New-type
        /// panels send LoopID as the only payload byte; other types pass a null buffer. A failed
        /// send returns false and leaves the properties and the flag unchanged.
        /// </summary>
        public Boolean ReadMusicBasicInfo(byte SubnetID,
                       byte DeviceID,
                       int DeviceType,
                       String DeviceIP,DeviceBasic device)
        {
            byte[] buffer = null;

            Int32 Command = 0x1930;

            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                buffer = new byte[1] { (byte)this.LoopID };
            }


            if (HDLUDP.AddBufToSndList(ref buffer,
                                                Command,
                                                SubnetID,
                                                DeviceID,
                                                false,
                                                true,
                                                true,
                                                CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                               DeviceIP, device))
            {

                Enable = buffer[25];
                CurrentZoneID = buffer[26];
                MusicType = buffer[27];

                CommonFunction.TimeBetwnNext(10, device);
                // When default config is being read, Enable and CurrentZoneID are overwritten with
                // 1 after the device values are stored; MusicType keeps the device value.
                if (device.isReadDefaultConfig)
                {
                    Enable = 0x01;
                    CurrentZoneID = 0x01;
                }
            }
            else
            {
                return false;
            }

            // Cleared after the setters above have run, so the values just read count as
            // unchanged.
            isSaveMusicBasicInfo = false;
            buffer = null;
            return true;
        }

        /// <summary>
        /// Writes the three basic-info bytes. New-type panels add LoopID as a fourth byte, at the
        /// end, whereas the read request sends LoopID first and alone. On a failed send the flag
        /// stays as it was.
        /// </summary>
        public Boolean SaveMusicBasicInfo(byte SubnetID,
                               byte DeviceID,
                               int DeviceType,
                               String DeviceIP,DeviceBasic device)
        {
            byte[] buffer = new byte[3] { Enable, CurrentZoneID, MusicType };

            if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
            {
                buffer = new byte[4] { Enable, CurrentZoneID, MusicType, (byte)this.LoopID };
            }

            Int32 Command = 0x1932;

            if (HDLUDP.AddBufToSndList(ref buffer,
                                                Command,
                                                SubnetID,
                                                DeviceID,
                                                false,
                                                true,
                                                true, CsConst.minAllWirelessDeviceType.Contains(DeviceType),DeviceIP,device))
            {
                // Across this class, writes are followed by TimeBetwnNext(20) and reads by
                // TimeBetwnNext(10).
                CommonFunction.TimeBetwnNext(20, device);
            }
            else
            {
                return false;
            }
            isSaveMusicBasicInfo = false;
            buffer = null;
            return true;
        }

        /// <summary>
        /// Reads the 24 zone entries as two pages of 12. The list is emptied first, so a failure on
        /// page 1 returns false with page 0's 12 entries already in the list and ZoneInfo1 already
        /// cleared.
        /// </summary>
        public Boolean ReadMusicZoneInfo(byte SubnetID,
                      byte DeviceID,
                      int DeviceType,
                      String DeviceIP, DeviceBasic device)
        {
            myMusicZoneInfo.Clear();

            for (byte Current_i = 0; Current_i < 2; Current_i++)
            {
                // The payload is the page number, followed by LoopID for new-type panels; the page
                // number is also passed as the last argument to AddBufToSndList.
                byte[] buffer = new byte[1] {Current_i};

                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    buffer = new byte[2] { Current_i, (byte)this.LoopID };
                }

                Int32 Command = 0x1934;

                if (HDLUDP.AddBufToSndList(ref buffer,
                                                    Command,
                                                    SubnetID,
                                                    DeviceID,
                                                    false,
                                                    true,
                                                    true,
                                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                                    DeviceIP, device,true,Current_i))
                {
                    for (Int32 UI_i = 1; UI_i <= 12; UI_i++)
                    {
                        PanelAC.SensorInfo temp = new PanelAC.SensorInfo(this.ProjectStructGuid);
                        // Zone IDs run 1–12 on page 0 and 13–24 on page 1: UI_i 5 on page 1 gives
                        // 5 + 12 = 17.
                        temp.ID = (byte)(UI_i + Current_i * 12);

                        // Each zone takes two reply bytes after offset 26. Slot 1 reads its subnet
                        // from byte 27 and its device from byte 28; slot 12 reads bytes 49 and 50.
                        var SubnetID_temp = buffer[26 + ((UI_i - 1) * 2 + 1)];
                        var DeviceID_temp = buffer[26 + ((UI_i - 1) * 2 + 2)];

                        temp.SetSubnetIDAndDeviceIDManual(SubnetID_temp, DeviceID_temp);

                        this.myMusicZoneInfo.Add(temp);

                    }

                    CommonFunction.TimeBetwnNext(10, device);
                }
                else
                {
                    return false;
                }
                // A page's flag is cleared only after that page's read has succeeded.
                if (Current_i == 0)
                    isSaveMusicZoneInfo1 = false;
                else if (Current_i == 1)
                    isSaveMusicZoneInfo2 = false;
            }
            return true;
        }

        /// <summary>
        /// Sends the zone pages. PageIndex 0 sends both pages whatever the flags say; any other
        /// value sends only the pages whose flag is set. The payload is the page number, then 12
        /// subnet/device pairs in bytes 1–24, plus LoopID at byte 25 for new-type panels.
        /// </summary>
        public Boolean SaveMusicZoneInfo(byte SubnetID,
                      byte DeviceID,
                      int DeviceType,
                      String DeviceIP, DeviceBasic device,byte PageIndex)
        {
            for (byte Current_i = 0; Current_i < 2; Current_i++)
            {
                if( ( PageIndex==0 ||(Current_i==0 && isSaveMusicZoneInfo1 )||(Current_i==1&&isSaveMusicZoneInfo2))
                    )
                {

                    byte[] buffer = new byte[25];
                    if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        buffer = new byte[26];
                        buffer[25] = (byte)this.LoopID;
                    }
                    buffer[0] = Current_i;
                    // On page 0 the loop stops after the first 12 list entries. On page 1 it
                    // visits every entry: IDs 1–12 fill slots at ID - 1, then IDs 13–24 overwrite
                    // the same slots at ID - 13 (ID 13 goes to bytes 1 and 2, ID 24 to bytes 23
                    // and 24). The sent page therefore holds the 13–24 values when those entries
                    // come after the first twelve, which is the order ReadMusicZoneInfo adds them
                    // in.
                    for (Int32 BUFI_i = 0; BUFI_i < this.myMusicZoneInfo.Count; BUFI_i++)
                    {
                        if (Current_i == 0 && BUFI_i >= 12)
                        {
                            break;
                        }
                        if (this.myMusicZoneInfo[BUFI_i].ID <= 12)
                        {
                            buffer[(this.myMusicZoneInfo[BUFI_i].ID - 1) * 2 + 1] = myMusicZoneInfo[BUFI_i].SubnetID;
                            buffer[(this.myMusicZoneInfo[BUFI_i].ID - 1) * 2 + 2] = myMusicZoneInfo[BUFI_i].DeviceID;
                        }
                        else
                        {
                            buffer[(this.myMusicZoneInfo[BUFI_i].ID - 13) * 2 + 1] = myMusicZoneInfo[BUFI_i].SubnetID;
                            buffer[(this.myMusicZoneInfo[BUFI_i].ID - 13) * 2 + 2] = myMusicZoneInfo[BUFI_i].DeviceID;

                        }

                    }

                    Int32 Command = 0x1936;

                    if (HDLUDP.AddBufToSndList(ref buffer,
                                                        Command,
                                                        SubnetID,
                                                        DeviceID,
                                                        false,
                                                        true,
                                                        true,
                                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                                        DeviceIP, device,true,Current_i))
                    {
                        CommonFunction.TimeBetwnNext(20, device);
                    }
                    else
                    {
                        // A failed send returns at once; a failure on page 0 leaves both flags
                        // untouched.
                        return false;
                    }
                    if (Current_i == 0)
                        isSaveMusicZoneInfo1 = false;
                    else if (Current_i == 1)
                        isSaveMusicZoneInfo2 = false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears AdvTargets, then reads one target per page. Pages 4–7 are always skipped: with
        /// TotalPageCount 8 the pages read are 0–3, and with 12 they are 0–3 and 8–11.
        /// </summary>
        public Boolean ReadMusicTarget(byte SubnetID,
                        byte DeviceID,
                        int DeviceType,
                        String DeviceIP,DeviceBasic device)
        {

            ProjectStruct project = (from p in CsConst.myProjectList where p.ProjectGuid == this.ProjectStructGuid select p).FirstOrDefault();
            byte TotalPageCount = 8;

            if (DLPPanelDeviceTypeList.DLPWithNewMusicSources.Contains(DeviceType))
            {
                TotalPageCount = 12;
            }

            AdvTargets.Clear();
            for (byte Current_i = 0; Current_i < TotalPageCount; Current_i++)
            {
                if ((Current_i >= 4) && (Current_i <= 7))
                    continue;
                byte[] buffer = new byte[1] {Current_i};

                if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                {
                    buffer = new byte[2] { Current_i, (byte)this.LoopID };
                    // For new-type panels the bound becomes 12 on the first pass, so pages 8–11
                    // are read even when the type is not in DLPWithNewMusicSources.
                    TotalPageCount = 12;
                }
                Int32 Command = 0x195A;

                if (HDLUDP.AddBufToSndList(ref buffer,
                                                    Command,
                                                    SubnetID,
                                                    DeviceID,
                                                    false,
                                                    true,
                                                    true,
                                                    CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                                   DeviceIP, device,true,Current_i))
                {

                        // Reply byte 27 holds Type, bytes 28 and 29 the subnet and device, and
                        // bytes 30–33 Param1 to Param4. isSaveTargets is cleared before the Add,
                        // and the Add subscribes the target and raises "KeyTargets".
                        ControlTargets temp = new ControlTargets(this.DeviceGuid, this.FunctionGuid);
                        temp.ID = Current_i;
                        temp.Type = buffer[26 + 1];

                        temp.SetSubnetIDAndDeviceID(buffer[26 + 2],buffer[26 + 3], device);
                        temp.Param1 = buffer[26 + 4];
                        temp.Param2 = buffer[26 + 5];
                        temp.Param3 = buffer[26 + 6];
                        temp.Param4 = buffer[26 + 7];
                        temp.isSaveTargets = false;

                        CommonFunction.TimeBetwnNext(10, device);
                        this.AdvTargets.Add(temp);
                }
                else
                {
                    // A failed page returns false and keeps the targets already added.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends targets in list order. PageIndex 0 sends every target except those with Type 0x00
        /// or 0xFF, whose flags are cleared without sending. Any other PageIndex sends only flagged
        /// targets, whatever their Type. The first failed send returns false and leaves that target
        /// and all later ones flagged.
        /// </summary>
        public Boolean SaveMusicTarget(byte SubnetID,
                      byte DeviceID,
                      int DeviceType,
                      String DeviceIP, DeviceBasic device,byte PageIndex)
        {
            for (byte Current_i = 0; Current_i < this.AdvTargets.Count; Current_i++)
            {
                var temp = AdvTargets[Current_i];
                if (PageIndex == 0 || temp.isSaveTargets)
                {
                    if (PageIndex == 0 && (temp.Type == 0x00 || temp.Type == 0xFF))
                    {
                        temp.isSaveTargets = false;
                        continue;
                    }

                    // The payload follows the read reply layout: ID, Type, subnet, device, then
                    // Param1 to Param4, with LoopID added as byte 8 for new-type panels.
                    byte[] buffer = new byte[8];
                    if (EnviroPanelDeviceTypeList.EnviroNewPanelDeviceTypeList.Contains(DeviceType))
                    {
                        buffer = new byte[9];
                        buffer[8] = (byte)this.LoopID;
                    }

                    buffer[0] = temp.ID;
                    buffer[1] = temp.Type;

                    buffer[2] = temp.SubnetID;
                    buffer[3] = temp.DeviceID;
                    buffer[4] = temp.Param1;
                    buffer[5] = temp.Param2;

                    buffer[6] = temp.Param3;
                    buffer[7] = temp.Param4;

                    Int32 Command = 0x195C;

                    if (HDLUDP.AddBufToSndList(ref buffer,
                                                        Command,
                                                        SubnetID,
                                                        DeviceID,
                                                        false,
                                                        true,
                                                        true,
                                                        CsConst.minAllWirelessDeviceType.Contains(DeviceType),
                                                        DeviceIP, device))
                    {
                        temp.isSaveTargets = false;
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
        /// Toggles a channel test. From TestStatus 0 it sends 0x03 in byte 1, sets TestStatus to 1
        /// and shows the ON image; otherwise it sends 0x04, sets TestStatus to 0 and shows OFF.
        /// Bytes 2 and 3 stay zero. TestStatus and the cell change whatever the send returns.
        /// </summary>
        public void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            byte[] buffer = new byte[4];
            buffer[0] = 0x04;
            buffer[1] = 0x02;
            if (TestStatus == 0)
            {
                buffer[1] = 0x03;
                TestStatus = 1;
                cell.Value = DeviceCommon.Properties.Resources.ON;
            }
            else
            {
                buffer[1] = 0x04;
                TestStatus = 0;
                cell.Value = DeviceCommon.Properties.Resources.OFF;
            }
            HDLUDP.AddBufToSndList(ref buffer, 0x0218, temp.SubnetID,
                                                temp.DeviceID,
                                                false,
                                                false,
                                                false,
                                                false, temp.DeviceIP,temp);
        }

    }
}
