/*
 * Models a networked music device. It reads and writes the device's settings with HDLUDP requests
 * and keeps its music settings in the first MusicModule of myMusicModule, which
 * SetMusicModuleObject creates when the collection is empty. Changes raised by that module are
 * passed on to this device's listeners under a "myMusicModule_" prefix. ReadDeviceConfig and
 * SaveDeviceConfig step through per-feature reads or writes chosen by device type and page index,
 * report progress through OnProcess and stop at the first failed step. The KNX tables are moved as
 * blocks of device memory, read with command 0x4002 and written with 0x4000 in small
 * offset-and-length packets, and the module's KNX list is rebuilt from the templates in
 * CsConst.myMusicKNXInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Specialized;
using static DeviceCommon.CommonEnum;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DeviceCommon
{
    /// <summary>
    /// Marked [Serializable] and partly shaped for Newtonsoft JSON: the private mark field below is
    /// written out, while the formatted size strings are excluded.
    /// </summary>
    [Serializable]
    public class Music : NetworkDeviceBasic
    {
        /// <summary>
        /// Serialized although private because of [JsonProperty]; its fixed value "Music" is
        /// exposed read-only through MusicJsonMark.
        /// </summary>
        [JsonProperty]
        private string _MusicJsonMark = "Music";
        
        /// <summary>
        /// Only Add actions are handled by the collection handler, so a module is subscribed when
        /// it enters the collection and the subscription is left in place on any other change.
        /// </summary>
        public ObservableCollection<MusicModule> myMusicModule = new ObservableCollection<MusicModule>();
        /// <summary>
        /// Attaching the handler here, before any module exists, means every module added later is
        /// subscribed, including the one SetMusicModuleObject creates.
        /// </summary>
        public Music()
        {
            myMusicModule.CollectionChanged += MyMusicModule_CollectionChanged;
        }

        private void MyMusicModule_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Null entries and objects of other types in NewItems are skipped by the check below.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object obj in e.NewItems)
                {
                    if (obj != null && obj is MusicModule)
                    {
                        (obj as MusicModule).PropertyChanged += Music_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Passes a module's change on to this device's listeners with the name prefixed, so a
        /// property "Volume" would arrive as "myMusicModule_Volume" and can be told apart from the
        /// device's own properties.
        /// </summary>
        void Music_PropertyChanged(object obj, object propervalue, string propertyname)
        {
            NotifyPropertyChanged(obj, propervalue, "myMusicModule_" + propertyname);
        }


        public string MusicJsonMark
        {
            get { return _MusicJsonMark; }
        }

        /// <summary>
        /// Raw values decoded by ReadSDCardSpace; the str properties format the two sizes.
        /// </summary>
        private long _SDUsedSpace;
        private long _SDUnusedSpace;
        private byte _SourceTest;

        [JsonIgnore]
        public string strSDUsedSpace
        {
            // Divides the raw count by 1024 twice and rounds to one decimal, e.g. 1572864 gives
            // "1.5"; ToString uses the current culture, so the separator may be a comma.
            get { return Math.Round(SDUsedSpace / 1024f / 1024, 1).ToString(); }
        }

        [JsonIgnore]
        public string strSDUnusedSpace
        {
            get { return Math.Round(SDUnusedSpace / 1024f / 1024, 1).ToString(); }
        }

        public long SDUsedSpace
        {
            get { return _SDUsedSpace; }
            set
            {
                _SDUsedSpace = value;
                // Each setter raises the base class change notification with the new value and an
                // empty name.
                NotifyPropertyChanged(_SDUsedSpace, "");
            }
        }

        public long SDUnusedSpace
        {
            get { return _SDUnusedSpace; }
            set
            {
                _SDUnusedSpace = value;
                NotifyPropertyChanged(_SDUnusedSpace, "");
            }
        }

        public byte SourceTest
        {
            get { return _SourceTest; }
            set
            {
                _SourceTest = value;
                NotifyPropertyChanged(_SourceTest, "");
            }
        }

        /// <summary>
        /// Sends command 0x1364 with the single data byte 11. Because buf is passed by ref, on
        /// success the reply is read from it at fixed offsets from 28 onward. True is returned in
        /// both cases; when no reply arrives the stored sizes keep their old values.
        /// </summary>
        public bool ReadSDCardSpace()
        {
            byte[] buf = new byte[1];
            buf[0] = 11;
            if (HDLUDP.AddBufToSndList(ref buf, 0x1364, SubnetID, DeviceID, true, true, true, false, DeviceIP, this))
            {
                // Each of bytes 28-31 becomes a two-digit hex string and the four are joined into
                // one big-endian value, e.g. 00 10 00 00 gives "00100000" = 1048576. Byte 32 is
                // skipped and bytes 33-36 form a second value in the same way.
                string temp1 = CommonFunction.AddLeftZero(buf[28].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[29].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[30].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[31].ToString("X"), 2);
                string temp2 = CommonFunction.AddLeftZero(buf[33].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[34].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[35].ToString("X"), 2) + CommonFunction.AddLeftZero(buf[36].ToString("X"), 2);

                // The first value is the unused space. The second is a total from which the unused
                // part is subtracted, e.g. total 4000 and unused 1000 give used 3000.
                SDUnusedSpace = Convert.ToInt64(temp1, 16);
                SDUsedSpace = Convert.ToInt64(temp2, 16) - SDUnusedSpace;
            }
            return true;
        }

        /// <summary>
        /// Reads the KNX tables. Each request carries a 16-bit start offset (high byte, low byte)
        /// and a byte count, and the reply data begins at buf[28]. The order matters: the group
        /// table must be decoded into GroupList before association entries can be resolved against
        /// it. A failed request returns false at once and leaves the module partly filled.
        /// </summary>
        public bool ReadKNXInfo(MusicModule MusicModuleTmp)
        {
            byte[] buf = new byte[3];
            buf[0] = 0;
            buf[1] = 0;
            buf[2] = 10;
            // Offset 0, length 10: the start of the group table, of which only the physical
            // address at buf[30] and buf[31] is used here.
            if (HDLUDP.AddBufToSndList(ref buf, 0x4002, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
            {
                // buf[30] holds two 4-bit fields, high then low, e.g. 0x11 with buf[31] = 5 gives
                // "1.1.5". SaveKNXInfo writes this byte back as (first << 4) + second.
                string temp1 = CommonFunction.AddLeftZero(Convert.ToString(buf[30], 2), 8);
                string group = temp1.Substring(0, 4);
                string subnet = temp1.Substring(4, 4);
                int groupTmp = Convert.ToInt32(group, 2);
                int subnetTmp = Convert.ToInt32(subnet, 2);

                MusicModuleTmp.PhysicalAddress = groupTmp.ToString() + "." + subnetTmp.ToString() + "." + buf[31].ToString();
                // Each successful request in this method is followed by TimeBetwnNext before the
                // next one is sent.
                CommonFunction.TimeBetwnNext(10, this);
            }
            else
                return false;

            OnProcess(22);
            // The list is rebuilt from the templates, copying only the descriptive fields and not
            // their group lists; the groups are then filled in from the device's association
            // table.
            MusicModuleTmp.myKNXInfoList.Clear();
            // Byte sizes read for the group table and the association table.
            int AddrCnt = 400;
            int ObjCnt = 800;
            foreach (MusicModule.KNXInfo info in CsConst.myMusicKNXInfo)
            {
                MusicModule.KNXInfo infoTmp = new MusicModule.KNXInfo();
                infoTmp.ID = info.ID;
                infoTmp.NoteInChn = info.NoteInChn;
                infoTmp.NoteInEng = info.NoteInEng;
                infoTmp.Length = info.Length;
                infoTmp.DataType = info.DataType;
                MusicModuleTmp.myKNXInfoList.Add(infoTmp);
            }

            // AddrUnitCnt = 400 / 2 - 1 = 199 two-byte group slots. PackCnt = 400 / 10 = 40
            // requests of 10 bytes, plus one only if the size were not a multiple of 10.
            int AddrUnitCnt = AddrCnt / 2 - 1;
            int PackCnt = AddrCnt / 10;
            if (AddrCnt % 10 != 0)
                PackCnt++;

            List<string> GroupList = new List<string>();
            for (int PackIndex = 0; PackIndex < PackCnt; PackIndex++)
            {
                buf = new byte[3];
                // Request p starts at offset p * 10, e.g. p = 26 gives 260, sent as high 1, low 4.
                buf[0] = Convert.ToByte(PackIndex * 10 / 256);
                buf[1] = Convert.ToByte(PackIndex * 10 % 256);
                buf[2] = 10;

                if (HDLUDP.AddBufToSndList(ref buf, 0x4002, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, buf[0], buf[1]))
                {
                    // The first 10 bytes of the table hold a 2-byte length and the 2-byte physical
                    // address ahead of three group slots. Packet 0 therefore yields three groups
                    // starting at buf[32], and each later packet yields five starting at buf[28].
                    if (PackIndex == 0)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // A group slot is two bytes. The first byte, masked to 7 bits, holds
                            // the main group in bits 3-6 and the middle group in bits 0-2; the
                            // second byte is the sub group. For example 0x0A, 0x14 decodes to
                            // "1/2/20". Empty slots decode to "0/0/0" and are still added, so list
                            // positions match slot numbers.
                            Byte groupTmp = buf[32 + 2 * i];
                            groupTmp = (Byte)(groupTmp & 0x7F);
                            string group = ((groupTmp & 0x78) >> 3).ToString() + "/" + (groupTmp & 0x07).ToString() + "/"
                                + buf[33 + 2 * i].ToString();
                            GroupList.Add(group);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            // i + PackIndex * 5 - 2 is the slot's position in GroupList: 3 slots
                            // from packet 0, then 5 per packet. With 40 packets the list ends at 3
                            // + 39 * 5 = 198 entries.
                            if (i + PackIndex * 5 - 2 >= AddrUnitCnt)
                                break;
                            Byte groupTmp = buf[28 + 2 * i];
                            groupTmp = (Byte)(groupTmp & 0x7F);
                            string group = ((groupTmp & 0x78) >> 3).ToString() + "/" + (groupTmp & 0x07).ToString() + "/"
                                + buf[29 + 2 * i].ToString();
                            GroupList.Add(group);
                        }
                    }
                    CommonFunction.TimeBetwnNext(10, this);
                }
                else
                    return false;
                // Progress rises from 22 to 31 across the group requests.
                OnProcess(22 + PackIndex * 10 / PackCnt);
            }

            OnProcess(32);
            // ObjPackCnt = 800 / 4 = 200 four-byte association entries. PackCnt = 800 / 8 = 100,
            // and since 100 % 8 is 4 it becomes 101 requests.
            int ObjPackCnt = ObjCnt / 4;
            PackCnt = ObjCnt / 8;
            if (PackCnt % 8 != 0)
                PackCnt++;

            for (int PackIndex = 0; PackIndex < PackCnt; PackIndex++)
            {
                buf = new byte[3];
                if (PackIndex == 0)
                {
                    // The association table starts at AddrCnt + 2 = 402. Packet 0 reads 10 bytes:
                    // a 2-byte length followed by two entries.
                    buf[0] = Convert.ToByte((AddrCnt + 2) / 256);
                    buf[1] = Convert.ToByte((AddrCnt + 2) % 256);
                    buf[2] = 10;
                }
                else
                {
                    // Later packets read 8 bytes (two entries) at 400 + 8p + 4, so packet 1 starts
                    // at 412, right after the 402-411 span of packet 0.
                    buf[0] = Convert.ToByte((AddrCnt + PackIndex * 8 + 4) / 256);
                    buf[1] = Convert.ToByte((AddrCnt + PackIndex * 8 + 4) % 256);
                    buf[2] = 8;
                }

                if (HDLUDP.AddBufToSndList(ref buf, 0x4002, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, buf[0], buf[1]))
                {
                    if (PackIndex == 0)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            // Each entry is a 16-bit address number and a 16-bit object number.
                            // The address number is one-based, so 0 marks an empty entry; it
                            // becomes -1 and is skipped. For example 00 01 00 05 links
                            // GroupList[0] to the KNXInfo with ID 6.
                            int AddrIndex = buf[30 + 4 * i] * 256 + buf[31 + 4 * i] - 1;
                            int ObjectID = buf[32 + 4 * i] * 256 + buf[33 + 4 * i];
                            if (AddrIndex < 0)
                                continue;
                            // Only object numbers 0-97 and addresses that were actually decoded
                            // are used, and a group already on an object's list is not added
                            // twice.
                            if (0 <= ObjectID && ObjectID < 98 && AddrIndex < GroupList.Count)
                            {
                                MusicModule.KNXInfo infoTmp = MusicModuleTmp.myKNXInfoList.Where(p => p.ID == ObjectID + 1).FirstOrDefault();
                                if (!infoTmp.GroupList.Contains(GroupList[AddrIndex]))
                                    infoTmp.GroupList.Add(GroupList[AddrIndex]);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            // i + PackIndex * 2 is the entry's number: 2 from packet 0, then 2 per
                            // packet. Parsing stops after 200 entries, so packet 100 is still
                            // requested but none of its data is used.
                            if (i + PackIndex * 2 > ObjPackCnt - 1)
                                break;
                            int AddrIndex = buf[28 + 4 * i] * 256 + buf[29 + 4 * i] - 1;
                            int ObjectID = buf[30 + 4 * i] * 256 + buf[31 + 4 * i];
                            if (AddrIndex < 0)
                                continue;
                            if (0 <= ObjectID && ObjectID < 98 && AddrIndex < GroupList.Count)
                            {
                                MusicModule.KNXInfo infoTmp = MusicModuleTmp.myKNXInfoList.Where(p => p.ID == ObjectID + 1).FirstOrDefault();
                                if (!infoTmp.GroupList.Contains(GroupList[AddrIndex]))
                                    infoTmp.GroupList.Add(GroupList[AddrIndex]);
                            }
                        }
                    }
                    CommonFunction.TimeBetwnNext(15, this);
                }
                else
                    return false;
                OnProcess(32 + PackIndex * 10 / PackCnt);
            }

            // With the flag cleared, SaveDeviceConfig skips writing the KNX tables until the flag
            // is set again.
            MusicModuleTmp.isSaveKNXInfo = false;

            return true;
        }

        /// <summary>
        /// Writes the KNX tables as three consecutive regions of device memory: the group table at
        /// offset 0 (4 + 199 * 2 = 402 bytes), the association table at 402 (200 * 4 + 2 = 802
        /// bytes) and the object list at 1204 (98 * 2 + 2 = 198 bytes). Each write holds the offset
        /// (2 bytes), a byte count, then the data, and slots with nothing to fill stay zero. A
        /// failed write returns false at once and leaves isSaveKNXInfo set.
        /// </summary>
        public bool SaveKNXInfo(MusicModule MusicModuleTmp)
        {
            int AddrCnt = 199;
            int ObjCnt = 200;
            int KNXObjCnt = 98;
            // PhysicalAddress must be three dot-separated byte values such as "1.1.5", the form
            // ReadKNXInfo produces; any other form makes the conversion throw.
            byte Group = Convert.ToByte(MusicModuleTmp.PhysicalAddress.Split('.')[0]);
            byte Subnet = Convert.ToByte(MusicModuleTmp.PhysicalAddress.Split('.')[1]);
            byte Device = Convert.ToByte(MusicModuleTmp.PhysicalAddress.Split('.')[2]);


            // 402 bytes at 10 per write gives 40 full writes plus one for the remaining 2 bytes,
            // so PackCnt = 41 and LeftLength = 2.
            int AddrFirstLength = AddrCnt * 2 + 4;
            int PackCnt = AddrFirstLength / 10;
            int LeftLength = 0;
            if (AddrFirstLength % 10 != 0)
            {
                PackCnt++;
                LeftLength = AddrFirstLength % 10;
            }
            byte[] buf = null;
            List<string> GroupList = new List<string>();
            List<KNXUnitTmp> ObjList = new List<KNXUnitTmp>();
            // GroupList takes each distinct group once, in order of first use. ObjList gets one
            // entry per (object, group) pair, so a group shared by two objects is stored once and
            // referenced twice.
            for (int i = 0; i < MusicModuleTmp.myKNXInfoList.Count; i++)
            {
                for (int j = 0; j < MusicModuleTmp.myKNXInfoList[i].GroupList.Count; j++)
                {
                    if (!GroupList.Contains(MusicModuleTmp.myKNXInfoList[i].GroupList[j]))
                    {
                        GroupList.Add(MusicModuleTmp.myKNXInfoList[i].GroupList[j]);
                    }
                    KNXUnitTmp ObjTmp = new KNXUnitTmp();
                    ObjTmp.ObjectID = MusicModuleTmp.myKNXInfoList[i].ID - 1;
                    // Addresses are stored one-based and objects zero-based, matching the decoding
                    // in ReadKNXInfo. For example, the first group used by the object with ID 3
                    // gives AddressID 1 and ObjectID 2.
                    ObjTmp.AddressID = GroupList.IndexOf(MusicModuleTmp.myKNXInfoList[i].GroupList[j]) + 1;
                    ObjList.Add(ObjTmp);
                }
            }
            // k1 walks GroupList across all writes and keeps advancing past its end, so unused
            // slots go out as zero bytes.
            int k1 = 0;
            for (int i = 0; i < PackCnt; i++)
            {
                if (i == 0)
                {
                    // Write 0 carries the table length 402, then the physical address packed as
                    // (first << 4) + second followed by the third part, then the first three
                    // groups.
                    buf = new byte[13];
                    buf[0] = 0;
                    buf[1] = 0;
                    buf[2] = 10;
                    buf[3] = Convert.ToByte(AddrFirstLength / 256);
                    buf[4] = Convert.ToByte(AddrFirstLength % 256);
                    buf[5] = Convert.ToByte((Group << 4) + Subnet);
                    buf[6] = Device;
                    for (int j = 0; j < 3; j++)
                    {
                        if (k1 < GroupList.Count)
                        {
                            string temp = GroupList[k1];
                            Byte levelone = Convert.ToByte(temp.Split('/')[0]);
                            Byte leveltwo = Convert.ToByte(temp.Split('/')[1]);
                            Byte levelthree = Convert.ToByte(temp.Split('/')[2]);
                            // Reverses the decoding in ReadKNXInfo: the main group shifted left 3
                            // plus the middle group, then the sub group, so "1/2/20" becomes 0x0A,
                            // 0x14.
                            buf[7 + 2 * j] = Convert.ToByte((levelone << 3) + leveltwo);
                            buf[8 + 2 * j] = levelthree;
                        }
                        k1++;
                    }
                }
                else
                {
                    // The last write carries the LeftLength leftover bytes. For 402 bytes that is
                    // one group at offset 400, giving 3 + 39 * 5 + 1 = 199 slots in total.
                    if (LeftLength != 0 && i == PackCnt - 1)
                    {
                        int GroupCnt = LeftLength / 2;
                        if (GroupCnt == 1)
                        {
                            buf = new byte[5];
                            buf[0] = Convert.ToByte(i * 10 / 256);
                            buf[1] = Convert.ToByte(i * 10 % 256);
                            buf[2] = 2;
                            if (k1 < GroupList.Count)
                            {
                                string temp = GroupList[k1];
                                Byte levelone = Convert.ToByte(temp.Split('/')[0]);
                                Byte leveltwo = Convert.ToByte(temp.Split('/')[1]);
                                Byte levelthree = Convert.ToByte(temp.Split('/')[2]);
                                buf[3] = Convert.ToByte((levelone << 3) + leveltwo);
                                buf[4] = levelthree;
                            }
                            k1++;
                        }
                        else
                        {
                            buf = new byte[GroupCnt * 2 + 3];
                            buf[0] = Convert.ToByte(i * 10 / 256);
                            buf[1] = Convert.ToByte(i * 10 % 256);
                            buf[2] = Convert.ToByte(GroupCnt * 2);
                            for (int j = 0; j < GroupCnt; j++)
                            {
                                if (k1 < GroupList.Count)
                                {
                                    string temp = GroupList[k1];
                                    Byte levelone = Convert.ToByte(temp.Split('/')[0]);
                                    Byte leveltwo = Convert.ToByte(temp.Split('/')[1]);
                                    Byte levelthree = Convert.ToByte(temp.Split('/')[2]);
                                    buf[3 + 2 * j] = Convert.ToByte((levelone << 3) + leveltwo);
                                    buf[4 + 2 * j] = levelthree;
                                }
                                k1++;
                            }
                        }
                    }
                    else
                    {
                        // Middle writes put five groups at offset i * 10.
                        buf = new byte[13];
                        buf[0] = Convert.ToByte(i * 10 / 256);
                        buf[1] = Convert.ToByte(i * 10 % 256);
                        buf[2] = 10;
                        for (int j = 0; j < 5; j++)
                        {
                            if (k1 < GroupList.Count)
                            {
                                string temp = GroupList[k1];
                                Byte levelone = Convert.ToByte(temp.Split('/')[0]);
                                Byte leveltwo = Convert.ToByte(temp.Split('/')[1]);
                                Byte levelthree = Convert.ToByte(temp.Split('/')[2]);
                                buf[3 + 2 * j] = Convert.ToByte((levelone << 3) + leveltwo);
                                buf[4 + 2 * j] = levelthree;
                            }
                            k1++;
                        }
                    }
                }

                // The group and association writes are sent without the extra offset arguments
                // that the reads and the object-list write pass.
                if (HDLUDP.AddBufToSndList(ref buf, 0x4000, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
                OnProcess(22 + i * 10 / PackCnt);
            }

            OnProcess(32);
            int k2 = 0;
            // TmpTmp holds the start offset of the next region: 402 here, then 1204 for the object
            // list.
            int TmpTmp = AddrFirstLength;
            AddrFirstLength = ObjCnt * 4 + 2;
            LeftLength = 0;

            // 802 bytes: 10 in the first write, then 8 per write. (802 - 10) / 8 = 99, plus the
            // first write gives 100. Because 792 % 8 is 0, no remainder write is added and
            // LeftLength stays 0, so the remainder branch below is not taken with these counts.
            PackCnt = (AddrFirstLength - 10) / 8;
            PackCnt++;
            if ((AddrFirstLength - 10) % 8 != 0)
            {
                PackCnt++;
                LeftLength = AddrFirstLength % 10;
            }

            for (int i = 0; i < PackCnt; i++)
            {
                if (i == 0)
                {
                    // The first write, at 402, holds the table length 802 followed by two entries.
                    // Each entry is the address number, then the object number, both as big-endian
                    // 16-bit values.
                    buf = new byte[13];
                    buf[0] = Convert.ToByte(TmpTmp / 256);
                    buf[1] = Convert.ToByte(TmpTmp % 256);
                    buf[2] = 10;
                    buf[3] = Convert.ToByte(AddrFirstLength / 256);
                    buf[4] = Convert.ToByte(AddrFirstLength % 256);
                    for (int j = 0; j < 2; j++)
                    {
                        if (k2 < ObjList.Count)
                        {
                            buf[5 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID / 256);
                            buf[6 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID % 256);
                            buf[7 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID / 256);
                            buf[8 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID % 256);

                        }
                        k2++;
                    }
                }
                else
                {
                    if (LeftLength != 0 && i == PackCnt - 1)
                    {
                        int ObjCntTmp = LeftLength / 4;
                        if (ObjCntTmp == 1)
                        {
                            buf = new byte[7];
                            buf[0] = Convert.ToByte((TmpTmp + i * 8) / 256);
                            buf[1] = Convert.ToByte((TmpTmp + i * 8) % 256);
                            buf[2] = 4;
                            if (k2 < ObjList.Count)
                            {
                                buf[3] = Convert.ToByte(ObjList[k2].AddressID / 256);
                                buf[4] = Convert.ToByte(ObjList[k2].AddressID % 256);
                                buf[5] = Convert.ToByte(ObjList[k2].ObjectID / 256);
                                buf[6] = Convert.ToByte(ObjList[k2].ObjectID % 256);
                            }
                            k2++;
                        }
                        else
                        {
                            buf = new byte[ObjCntTmp * 4 + 3];
                            buf[0] = Convert.ToByte((TmpTmp + i * 8) / 256);
                            buf[1] = Convert.ToByte((TmpTmp + i * 8) % 256);
                            buf[2] = Convert.ToByte(ObjCntTmp * 4);
                            for (int j = 0; j < ObjCntTmp; j++)
                            {
                                if (k2 < ObjList.Count)
                                {
                                    buf[3 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID / 256);
                                    buf[4 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID % 256);
                                    buf[5 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID / 256);
                                    buf[6 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID % 256);
                                }
                                k2++;
                            }
                        }
                    }
                    else
                    {
                        // Write i lands at 402 + 8i + 2, so write 1 starts at 412, after the ten
                        // bytes of write 0. Two entries per write makes 2 + 99 * 2 = 200 entries
                        // in total.
                        buf = new byte[11];
                        buf[0] = Convert.ToByte((TmpTmp + i * 8 + 2) / 256);
                        buf[1] = Convert.ToByte((TmpTmp + i * 8 + 2) % 256);
                        buf[2] = 8;
                        for (int j = 0; j < 2; j++)
                        {
                            if (k2 < ObjList.Count)
                            {
                                buf[3 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID / 256);
                                buf[4 + 4 * j] = Convert.ToByte(ObjList[k2].AddressID % 256);
                                buf[5 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID / 256);
                                buf[6 + 4 * j] = Convert.ToByte(ObjList[k2].ObjectID % 256);
                            }
                            k2++;
                        }
                    }
                }

                if (HDLUDP.AddBufToSndList(ref buf, 0x4000, SubnetID, DeviceID, false, true, true, false, DeviceIP, this))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
                OnProcess(32 + i * 10 / PackCnt);
            }

            OnProcess(42);
            int k3 = 0;
            // The object list follows the association table, at 402 + 802 = 1204.
            TmpTmp = TmpTmp + AddrFirstLength;
            AddrFirstLength = KNXObjCnt * 2 + 2;
            LeftLength = 0;
            // 198 bytes: 19 full writes and one more for the remaining 8 bytes, so PackCnt = 20
            // and LeftLength = 8.
            PackCnt = AddrFirstLength / 10;
            if (AddrFirstLength % 10 != 0)
            {
                PackCnt++;
                LeftLength = AddrFirstLength % 10;
            }
            for (int i = 0; i < PackCnt; i++)
            {
                if (i == 0)
                {
                    // The first write holds the list length 198 and the first four object numbers
                    // (ID - 1), each as a 16-bit value.
                    buf = new byte[13];
                    buf[0] = Convert.ToByte(TmpTmp / 256);
                    buf[1] = Convert.ToByte(TmpTmp % 256);
                    buf[2] = 10;
                    buf[3] = Convert.ToByte(AddrFirstLength / 256);
                    buf[4] = Convert.ToByte(AddrFirstLength % 256);
                    for (int j = 0; j < 4; j++)
                    {
                        if (k3 < MusicModuleTmp.myKNXInfoList.Count)
                        {
                            buf[5 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) / 256);
                            buf[6 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) % 256);
                        }
                        k3++;
                    }
                }
                else
                {
                    // The last write, at 1204 + 19 * 10 = 1394, carries 8 / 2 = 4 numbers. With 4
                    // in the first write and 5 in each of the 18 middle writes, that makes 98.
                    if (LeftLength != 0 && i == PackCnt - 1)
                    {
                        int ObjCntTmp = LeftLength / 2;
                        if (ObjCntTmp == 1)
                        {
                            buf = new byte[5];
                            buf[0] = Convert.ToByte((TmpTmp + i * 10) / 256);
                            buf[1] = Convert.ToByte((TmpTmp + i * 10) % 256);
                            buf[2] = 2;
                            if (k3 < MusicModuleTmp.myKNXInfoList.Count)
                            {
                                buf[3] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) / 256);
                                buf[4] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) % 256);
                            }
                            k3++;
                        }
                        else
                        {
                            buf = new byte[ObjCntTmp * 2 + 3];
                            buf[0] = Convert.ToByte((TmpTmp + i * 10) / 256);
                            buf[1] = Convert.ToByte((TmpTmp + i * 10) % 256);
                            buf[2] = Convert.ToByte(ObjCntTmp * 2);
                            for (int j = 0; j < ObjCntTmp; j++)
                            {
                                if (k3 < MusicModuleTmp.myKNXInfoList.Count)
                                {
                                    buf[3 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) / 256);
                                    buf[4 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) % 256);
                                }
                                k3++;
                            }
                        }
                    }
                    else
                    {
                        buf = new byte[13];
                        buf[0] = Convert.ToByte((TmpTmp + i * 10) / 256);
                        buf[1] = Convert.ToByte((TmpTmp + i * 10) % 256);
                        buf[2] = 10;
                        for (int j = 0; j < 5; j++)
                        {
                            if (k3 < MusicModuleTmp.myKNXInfoList.Count)
                            {
                                buf[3 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) / 256);
                                buf[4 + 2 * j] = Convert.ToByte((MusicModuleTmp.myKNXInfoList[k3].ID - 1) % 256);
                            }
                            k3++;
                        }
                    }
                }

                if (HDLUDP.AddBufToSndList(ref buf, 0x4000, SubnetID, DeviceID, false, true, true, false, DeviceIP, this, true, buf[0], buf[1]))
                {
                    CommonFunction.TimeBetwnNext(20, this);
                }
                else
                    return false;
                OnProcess(42 + i * 10 / PackCnt);
            }

            // Reached only when every write in all three regions succeeded.
            MusicModuleTmp.isSaveKNXInfo = false;

            return true;
        }

        /// <summary>
        /// Runs a full page-0 read with isReadDefaultConfig set for its duration. Exceptions are
        /// written to the debug output and not rethrown, so the flag is cleared afterwards either
        /// way. The read's result is not returned.
        /// </summary>
        public void ReadMusicDefaulConfig()
        {
            isReadDefaultConfig = true;
            try
            {
                ReadDeviceConfig(0);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            isReadDefaultConfig = false;
        }

        /// <summary>
        /// Returns the first module, or creates, types and adds one when the collection is empty;
        /// adding it triggers the property-change subscription. Repeated calls therefore share one
        /// module.
        /// </summary>
        public MusicModule SetMusicModuleObject()
        {
            MusicModule MusicModuleTmp = null;
            if (myMusicModule.Count > 0)
            {
                MusicModuleTmp = myMusicModule[0];
            }
            else
            {
                MusicModuleTmp = new MusicModule(DeviceGuid);
                // Devices listed in AudioBoxD3DeviceType get the ThirdPartMusic type.
                if (AudioDeviceTypeList.AudioBoxD3DeviceType.Contains(DeviceType))
                {
                    MusicModuleTmp.Type = FunctionList.ThirdPartMusic;
                }
                myMusicModule.Add(MusicModuleTmp);
            }
            return MusicModuleTmp;
        }

        /// <summary>
        /// PageIndex 0 reads everything, 1 the network and module settings, and 2 the KNX tables;
        /// any other value runs only the common and base reads. Each step returns false at once on
        /// failure, so later settings keep their old values. The base class read runs last, after
        /// the music-specific reads.
        /// </summary>
        public override bool ReadDeviceConfig(byte PageIndex)
        {
            if (!ReadDeviceBasciCommonConfig(PageIndex))
                return false;

            MusicModule MusicModuleTmp = SetMusicModuleObject();

            if (PageIndex == 0 || PageIndex == 1)
            {
                if (!ReadNetworkInfo())
                    return false;
                OnProcess(1);
                // Types outside AudioBoxD3DeviceType read the full feature set. DIN-rail types
                // skip the group from S/PDIF through dry-contact output, and only the 906 and 910
                // special types read PA master info.
                if (!AudioDeviceTypeList.AudioBoxD3DeviceType.Contains(DeviceType))
                {
                    if (!MusicModuleTmp.ReadSDEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(2);
                    if (!MusicModuleTmp.ReadFTPEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(3);
                    if (!MusicModuleTmp.ReadFMEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(4);
                    if (!MusicModuleTmp.ReadAudioInEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(5);
                    if (!AudioDeviceTypeList.DinRailAudioDeviceType.Contains(DeviceType))
                    {
                        if (!MusicModuleTmp.ReadSPDIFEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(6);
                        if (!MusicModuleTmp.ReadBlueToothEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(7);
                        if (!MusicModuleTmp.ReadTouchEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(8);
                        if (!MusicModuleTmp.ReadBuzzEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(9);
                        if (!MusicModuleTmp.ReadDryContactOutputEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(10);
                    }

                    if (!MusicModuleTmp.ReadPAGroupInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(11);
                    if (AudioDeviceTypeList.AudioBoxDeviceTypeSpecial906.Contains(DeviceType) || AudioDeviceTypeList.AudioBoxDeviceTypeSpecial910.Contains(DeviceType))
                    {
                        if (!MusicModuleTmp.ReadPAMasterInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                        OnProcess(12);
                    }
                    if (!MusicModuleTmp.ReadFTPInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(13);
                    if (!MusicModuleTmp.ReadFTPFilePathInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(14);
                    if (!MusicModuleTmp.ReadFMListInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(15);
                }
                // Types in AudioBoxD3DeviceType5 also read Bluetooth and audio-input settings.
                if (AudioDeviceTypeList.AudioBoxD3DeviceType5.Contains(DeviceType))
                {
                    if (!MusicModuleTmp.ReadBlueToothEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(16);
                    if (!MusicModuleTmp.ReadAudioInEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                        return false;
                    OnProcess(17);
                }
            }

            if (PageIndex == 0 || PageIndex == 2)
            {
                if (AudioDeviceTypeList.HasKNXSettingDeviceType.Contains(DeviceType))
                {
                    // The KNX templates are loaded from the database on first use, because
                    // ReadKNXInfo builds the module's list from them.
                    if (CsConst.myMusicKNXInfo.Count == 0)
                        MusicModule.KNXInfo.LoadListFromDatabase();
                    OnProcess(21);
                    if (!ReadKNXInfo(MusicModuleTmp))
                        return false;
                    OnProcess(42);
                }
            }

            if (!base.ReadDeviceConfig(PageIndex))
                return false;

            OnProcess(100);
            return true;
        }

        /// <summary>
        /// Writes the base settings first. Then, for each module, each setting is written when
        /// PageIndex is 0 or that setting's save flag is set, and SaveFMListInfo receives PageIndex
        /// to decide for itself. The KNX tables are written only when isSaveKNXInfo is set, even
        /// for page 0. Network info is written last, and any failure returns false before
        /// isDeviceInfoChanged is cleared.
        /// </summary>
        public override bool SaveDeviceConfig(byte PageIndex)
        {
            if (!base.SaveDeviceConfig(PageIndex))
                return false;
            OnProcess(1);
            for (int i = 0; i < myMusicModule.Count; i++) 
            {
                MusicModule MusicModuleTmp = myMusicModule[i];
                if (!AudioDeviceTypeList.AudioBoxD3DeviceType.Contains(DeviceType))
                {
                    if (PageIndex == 0 || MusicModuleTmp.isSaveSDCardEnable)
                        if (!MusicModuleTmp.SaveSDEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(2);
                    if (PageIndex == 0 || MusicModuleTmp.isSaveFTPEnable)
                        if (!MusicModuleTmp.SaveFTPEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(3);
                    if (PageIndex == 0 || MusicModuleTmp.isSaveFMEnable)
                        if (!MusicModuleTmp.SaveFMEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(4);
                    if (PageIndex == 0 || MusicModuleTmp.isSaveAudioInEnable)
                        if (!MusicModuleTmp.SaveAudioInEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(5);
                    if (!AudioDeviceTypeList.DinRailAudioDeviceType.Contains(DeviceType))
                    {
                        if (PageIndex == 0 || MusicModuleTmp.isSaveSPDIFEnable)
                            if (!MusicModuleTmp.SaveSPDIFEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(6);
                        if (PageIndex == 0 || MusicModuleTmp.isSaveBlueToothEnable)
                            if (!MusicModuleTmp.SaveBlueToothEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(7);
                        if (PageIndex == 0 || MusicModuleTmp.isSaveTouchEnable)
                            if (!MusicModuleTmp.SaveTouchEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(8);
                        if (PageIndex == 0 || MusicModuleTmp.isSaveBuzzEnable)
                            if (!MusicModuleTmp.SaveBuzzEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(9);
                        // On two bools, | evaluates both sides but gives the same result as ||.
                        if (PageIndex == 0 | MusicModuleTmp.isSaveDryContactOutputEnable)
                            if (!MusicModuleTmp.SaveDryContactOutputEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(10);
                    }
                    if (PageIndex == 0 || MusicModuleTmp.myPAInfo.isSavePAGroupInfo)
                        if (!MusicModuleTmp.SavePAGroupInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(11); 
                    if (AudioDeviceTypeList.AudioBoxDeviceTypeSpecial906.Contains(DeviceType) || AudioDeviceTypeList.AudioBoxDeviceTypeSpecial910.Contains(DeviceType))
                    {
                        if (PageIndex == 0 || MusicModuleTmp.myPAInfo.isSavePAMasterInfo)
                            if (!MusicModuleTmp.SavePAMasterInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                                return false;
                        OnProcess(12);
                    }
                    if (PageIndex == 0 || MusicModuleTmp.myFTPInfo.isSaveFTPInfo)
                        if (!MusicModuleTmp.SaveFTPInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(13);
                    if (PageIndex == 0 || MusicModuleTmp.myFTPInfo.isSaveFilePathInfo)
                        if (!MusicModuleTmp.SaveFTPFilePathInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(14);
                    if (!MusicModuleTmp.SaveFMListInfo(SubnetID, DeviceID, DeviceType, DeviceIP, this, PageIndex))
                        return false;
                    OnProcess(15);                    
                }
                if (AudioDeviceTypeList.AudioBoxD3DeviceType5.Contains(DeviceType))
                {
                    if (PageIndex == 0 || MusicModuleTmp.isSaveBlueToothEnable)
                        if (!MusicModuleTmp.SaveBlueToothEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(16);
                    if (PageIndex == 0 || MusicModuleTmp.isSaveAudioInEnable)
                        if (!MusicModuleTmp.SaveAudioInEnable(SubnetID, DeviceID, DeviceType, DeviceIP, this))
                            return false;
                    OnProcess(17);
                }
                if (AudioDeviceTypeList.HasKNXSettingDeviceType.Contains(DeviceType))
                {
                    if (MusicModuleTmp.isSaveKNXInfo)
                    {
                        if (!SaveKNXInfo(MusicModuleTmp))
                            return false;
                    }
                }
            }
            if (PageIndex == 0 || isSaveNetworkInfo)
            {
                if (!SaveNetworkInfo(PageIndex))
                    return false;
            }
            isDeviceInfoChanged = false;
            OnProcess(100);
            return true;
        }

        /// <summary>
        /// One association pair built by SaveKNXInfo: a one-based index into its GroupList and a
        /// zero-based object number.
        /// </summary>
        [Serializable]
		class KNXUnitTmp
        {
            public int AddressID
            { get; set; }
            public int ObjectID
            { get; set; }
        }
    }
}
