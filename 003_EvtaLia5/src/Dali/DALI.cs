/*
 * Talks to a DALI gateway through KNX group writes using the Falcon COM library. It also keeps a
 * copy of all 64 short addresses in memory and in the DALIAddressInfo table. Open connects and
 * subscribes to incoming group writes. SendAndWait writes a request to Requeststring and polls a
 * PublicVariable flag, which Decode sets when the matching reply arrives on Responsestring. For
 * that reason Open must succeed and both group addresses must be set before anything is sent. The
 * addressinfo list is shared state: Decode fills it from read replies, SwapAddress reorders it,
 * and the database methods load or store it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using EIBA.Interop.Falcon;
using KnxCommunication;

namespace EvtaLia._5
{
    /// <summary>
    /// DALI网关（KNX组地址通讯）
    /// 请求：在 Requeststring 组地址上写14个十进制字节 "0 cmd 255 255 type sel p6 .. p13"
    ///       type 1 短地址A0-63，2 组G0-15，3 广播
    /// 应答：网关在 Responsestring 组地址上写同样格式的14个字节，[1] = 请求cmd + 1，[4] [5] 同请求
    ///   cmd 13 直接亮度, 47 色温              不应答
    ///   cmd 35/37/31/33 最小/最大/上电/故障亮度 [6]=level  应答 36/38/32/34，[6]=level → IsModify*LevelSuccess
    ///   cmd 50 改地址    [5]=原地址 [6]=新地址   应答 51 [5] [6]同请求 → IsAddressManageSuccess
    ///   cmd 52 交换地址  [5]=地址1 [6]=地址2     应答 53 [5] [6]同请求 → IsAddressManageSuccess2
    ///   cmd 60 读地址信息 [4]=1 [5]=地址          应答 61 [6]=bit0存在 bit1镇流器故障 bit2灯故障 bit3色温灯(DT8)
    ///          [7]=物理最小 [8]=最小 [9]=最大 [10]=上电 [11]=故障亮度 [12]=组G0-7位 [13]=组G8-15位 → ResponseEnable
    ///   cmd 70 写组      [4]=1 [5]=地址 [6]=组G0-7位 [7]=组G8-15位  应答 71 同请求 → IsAddressManageSuccess3
    ///   cmd 72 写场景亮度 [4]=1 [5]=地址 [6]=场景0-15 [7]=亮度(255不在场景) 应答 73 同请求 → IsManageScenesInfoSuccess
    ///   cmd 74 写场景色温 [4]=1 [5]=地址 [6]=场景 [7] [8]=色温K(高,低; 255 255无) 应答 75 同请求 → IsManageScenesColorTemperatureValue
    /// 70/72/74 的应答 [5] [6] [7] 须等于发送者设置的 PublicVariable.bytCheckParam1..3
    /// </summary>
    public class DALI
    {
        /// <summary>
        /// This list always has 64 entries and each list index equals its entry's ID. SwapAddress
        /// keeps this by rewriting IDs, and ReadFromDatabase keeps it by storing at
        /// addressinfo[id].
        /// </summary>
        public List<AddressInfo> addressinfo = new List<AddressInfo>();
        public string Requeststring = "";       //请求组地址 a/b/c
        public string Responsestring = "";      //应答组地址 a/b/c
        public string StrPerson = "";           //all-max-min 输出选择序号
        /// <summary>
        /// Open sets this to the same object as ptrGroupData. SendAndWait writes through it, so
        /// Open must have succeeded before sending.
        /// </summary>
        public IGroupDataTransfer _ptrGroupDataTransfer;
        /// <summary>
        /// This is true when any existing address reports light type 0x08. It is recomputed after
        /// each address read and each database load.
        /// </summary>
        public bool isHaveColorTemperature = false;

        private IConnectionCustom3 ptrConnection;
        private ConfirmedGroupDataClass ptrGroupData;
        /// <summary>
        /// This is the only address whose cmd 61 reply Decode accepts. It is -1 outside
        /// ReadAddressInfo, so stray read replies are dropped.
        /// </summary>
        private int ReadAddressID = -1;

        /// <summary>
        /// Pre-fills all 64 short addresses with default entries, so indexing by address works
        /// before any read or load.
        /// </summary>
        public DALI()
        {
            for (int i = 0; i < 64; i++)
            {
                addressinfo.Add(new AddressInfo(i));
            }
        }

        public class AddressInfo
        {
            public int ID;
            public bool IsExsit = false;
            public bool isBarretterBreak = false;   //镇流器故障
            public bool isLampBreak = false;        //灯故障
            public int PHYSICAL_MIN_LEVEL_POS = 1;
            public int MIN_LEVEL_POS = 1;
            public int MAX_LEVEL_POS = 254;
            public int POWER_ON_LEVEL_POS = 254;
            public int SYSTEM_FAILURE_LEVEL_POS = 254;
            public byte bytPercent = 0;
            public byte bytLightType = 0;           //0x08 色温灯
            public byte[] GroupInclude = new byte[16];
            public List<SceneInfo> mySceneInfo = new List<SceneInfo>();

            /// <summary>
            /// Seeds 16 scenes, each not in the scene (0xFF) and with no colour temperature
            /// (0xFFFF).
            /// </summary>
            public AddressInfo(int id)
            {
                ID = id;
                for (int i = 0; i < 16; i++)
                {
                    mySceneInfo.Add(new SceneInfo(i, 0xFF, 0xFFFF));
                }
            }
        }

        public class SceneInfo
        {
            public int SceneID;
            public byte ScenePercent = 0xFF;                //0xFF 不在场景中
            public List<byte> SceneOperation = new List<byte>();
            public int SceneRedoUndoIndex = 0;
            public int ColorTemperature = 0xFFFF;           //0xFFFF 无色温
            public List<int> ColorTemperatureOperation = new List<int>();
            public int ColorTemperatureRedoUndoIndex = 0;
            public bool isSaveScenePercent = false;
            public bool isSaveColorTemperature = false;

            /// <summary>
            /// Each history list starts with the initial value, which matches a redo/undo index of
            /// 0.
            /// </summary>
            public SceneInfo(int id, byte percent, int colorTemperature)
            {
                SceneID = id;
                ScenePercent = percent;
                ColorTemperature = colorTemperature;
                SceneOperation.Add(percent);
                ColorTemperatureOperation.Add(colorTemperature);
            }
        }

        //组地址 a/b/c 转为整数
        public static int GroupAddressToInt(string strGroup)
        {
            // Packs main, middle and sub into 5, 3 and 8 bits. For example, "1/2/3" gives
            // (1<<11)|(2<<8)|3 = 2563. Any other shape or any out-of-range part throws
            // FormatException.
            string[] s = strGroup.Trim().Split('/');
            int main, middle, sub;
            if (s.Length != 3 || !int.TryParse(s[0], out main) || !int.TryParse(s[1], out middle) || !int.TryParse(s[2], out sub)
                || main < 0 || main > 31 || middle < 0 || middle > 7 || sub < 0 || sub > 255)
                throw new FormatException(strGroup);
            return (main << 11) | (middle << 8) | sub;
        }

        #region 连接
        //打开当前接口，写请求组地址，接收应答组地址
        public bool Open()
        {
            // Calls Close first, so a repeated Open drops the old handler and releases the
            // previous connection instead of subscribing a second time.
            Close();
            IConnectionManager ptrConnectionManager = new ConnectionManagerClass();
            ClassCreatorClass ClassCreator = new ClassCreatorClass();
            ptrConnection = (IConnectionCustom3)ClassCreator.CreateInstanceLic("Falcon.ConnectionObject", tagCLSCTX.CLSCTX_LOCAL_SERVER, "", "Demo");
            ptrConnection.Mode = ConnectionMode.KnxNetIp_to_TP1;
            // Starts from the default connection's parameters. The loop replaces them with those
            // of the interface whose name equals KnxFalconCommunicate.strInterface, if one exists.
            object Pars = ptrConnectionManager.GetDefaultConnection().Parameters;
            Guid guidEdi = ptrConnectionManager.GetDefaultConnection().guidEdi;
            for (int i = 0; i < ptrConnectionManager.Count; i++)
            {
                if (KnxFalconCommunicate.strInterface == ptrConnectionManager.Item(i).Name.ToString())
                {
                    Pars = ptrConnectionManager.Item(i).Parameters;
                    guidEdi = ptrConnectionManager.Item(i).guidEdi;
                    break;
                }
            }
            // On failure this returns false and creates no group data object, so no replies will
            // arrive.
            if (ptrConnection.Open2(guidEdi, Pars) != DeviceOpenError.NoError)
            {
                ptrConnection = null;
                return false;
            }
            ptrGroupData = new ConfirmedGroupDataClass();
            ptrGroupData.Connection = (IConnection)ptrConnection;
            // Every group write seen on the connection reaches this handler, which filters for the
            // response address itself.
            ptrGroupData.GroupDataIndicationWrite += OnGroupDataIndicationWrite;
            _ptrGroupDataTransfer = ptrGroupData;
            return true;
        }

        public void Close()
        {
            if (ptrGroupData != null)
            {
                // Unsubscribes before dropping the reference, so no further replies reach Decode.
                ptrGroupData.GroupDataIndicationWrite -= OnGroupDataIndicationWrite;
            }
            ptrGroupData = null;
            if (ptrConnection != null)
            {
                Marshal.ReleaseComObject(ptrConnection);
            }
            ptrConnection = null;
        }

        //网关的应答
        private void OnGroupDataIndicationWrite(int GroupAddress, int RoutingCnt, Priority Prio, object Data)
        {
            try
            {
                // An empty Responsestring ignores all traffic. A malformed one throws inside
                // GroupAddressToInt, and the catch below handles it.
                if (Responsestring == "" || GroupAddress != GroupAddressToInt(Responsestring))
                    return;
                Array aryData = (Array)Data;
                // Shorter frames are ignored because Decode reads indexes up to 13.
                if (aryData.Length < 14)
                    return;
                byte[] d = new byte[aryData.Length];
                for (int i = 0; i < d.Length; i++)
                {
                    // The COM event delivers an untyped array, so each element is converted to a
                    // byte.
                    d[i] = Convert.ToByte(aryData.GetValue(i));
                }
                Decode(d);
            }
            catch (Exception ex)
            {
                // Any exception is written to debug output and swallowed, so a bad frame does not
                // escape the event handler.
                Debug.WriteLine(ex.ToString());
            }
        }

        private void Decode(byte[] d)
        {
            // The echo check compares against values the sender stored in PublicVariable before
            // sending. Only the 71, 73 and 75 replies use it, so a reply to some other write does
            // not set their flags.
            bool isCheck = d[5] == PublicVariable.bytCheckParam1 && d[6] == PublicVariable.bytCheckParam2 && d[7] == PublicVariable.bytCheckParam3;
            switch (d[1])
            {
                // These level replies set their success flags without checking the returned level
                // or address.
                case 36: PublicVariable.IsModifyMinLevelSuccess = true; break;
                case 38: PublicVariable.IsModifyMaxLevelSuccess = true; break;
                case 32: PublicVariable.IsModifyPowerOnLevelSuccess = true; break;
                case 34: PublicVariable.IsModifyFaiLureLevelSuccess = true; break;
                case 51: PublicVariable.IsAddressManageSuccess = true; break;
                case 53: PublicVariable.IsAddressManageSuccess2 = true; break;
                case 61:
                    // Only accepts the address that ReadAddressInfo is currently requesting, and
                    // also keeps the list index within 0-63.
                    if (d[5] != ReadAddressID || d[5] > 63)
                        return;
                    AddressInfo ai = addressinfo[d[5]];
                    ai.IsExsit = (d[6] & 0x01) != 0;
                    ai.isBarretterBreak = (d[6] & 0x02) != 0;
                    ai.isLampBreak = (d[6] & 0x04) != 0;
                    ai.bytLightType = (byte)((d[6] & 0x08) != 0 ? 0x08 : 0);
                    ai.PHYSICAL_MIN_LEVEL_POS = d[7];
                    ai.MIN_LEVEL_POS = d[8];
                    ai.MAX_LEVEL_POS = d[9];
                    ai.POWER_ON_LEVEL_POS = d[10];
                    ai.SYSTEM_FAILURE_LEVEL_POS = d[11];
                    for (int j = 0; j < 16; j++)
                    {
                        // d[13] holds the high bits and d[12] the low bits. For example,
                        // d[12]=0x05 and d[13]=0x80 give 0x8005, so groups 0, 2 and 15 are set to
                        // 1.
                        ai.GroupInclude[j] = (byte)((((d[13] << 8) | d[12]) >> j) & 1);
                    }
                    // The flag is set after the entry is filled, so a polling caller that sees
                    // true reads complete data.
                    PublicVariable.ResponseEnable = true;
                    break;
                case 71: if (isCheck) PublicVariable.IsAddressManageSuccess3 = true; break;
                case 73: if (isCheck) PublicVariable.IsManageScenesInfoSuccess = true; break;
                case 75: if (isCheck) PublicVariable.IsManageScenesColorTemperatureValue = true; break;
            }
        }

        //发送并等待应答标志，3秒重发，4次失败
        public bool SendAndWait(string strData, Func<bool> isAnswered)
        {
            // Makes up to 4 writes, each followed by up to 3000 ms of polling every 5 ms, about 12
            // s in the worst case. It returns true as soon as isAnswered does. The caller must
            // clear its flag beforehand, or a stale true returns at once.
            for (int Count = 0; Count < 4; Count++)
            {
                // The same request string is resent unchanged on every attempt.
                _ptrGroupDataTransfer.Write(Requeststring, Priority.PriorityLow, 6, false, strData);
                DateTime SendTimer = DateTime.Now;
                while ((DateTime.Now - SendTimer).TotalMilliseconds < 3000)
                {
                    if (isAnswered())
                        return true;
                    Thread.Sleep(5);
                }
            }
            return false;
        }

        //从网关读取一个地址的信息
        public bool ReadAddressInfo(int address)
        {
            // Sets the address before sending so Decode accepts its reply, and clears the flag so
            // an earlier reply does not count.
            ReadAddressID = address;
            PublicVariable.ResponseEnable = false;
            // Sends cmd 60 with type 1 (short address), the address as selector and zero
            // parameters. For example, address 5 sends "0 60 255 255 1 5 0 0 0 0 0 0 0 0".
            bool isOK = SendAndWait("0 60 255 255 1 " + address.ToString() + " 0 0 0 0 0 0 0 0", () => PublicVariable.ResponseEnable);
            // Resets to -1 so a reply arriving after a timeout cannot change the entry.
            ReadAddressID = -1;
            // Recomputes the flag over all 64 entries, not just the one read.
            isHaveColorTemperature = addressinfo.Exists(P => P.IsExsit && P.bytLightType == 0x08);
            return isOK;
        }

        //交换两个短地址的数据（目标为空时即为移动），组编辑的数据同时交换
        public void SwapAddress(int address1, int address2)
        {
            // Swaps the two entry objects, then rewrites their IDs so each index still equals its
            // ID. If one slot is empty, this acts as a move.
            AddressInfo ai = addressinfo[address1];
            addressinfo[address1] = addressinfo[address2];
            addressinfo[address2] = ai;
            addressinfo[address1].ID = address1;
            addressinfo[address2].ID = address2;
            // Also swaps the two address columns across all 16 groups in the PublicVariable group
            // tables, and the addresses' status bytes, so pending group edits follow the device.
            for (int j = 0; j < 16; j++)
            {
                byte b = PublicVariable.groupAddressInfo[j, address1];
                PublicVariable.groupAddressInfo[j, address1] = PublicVariable.groupAddressInfo[j, address2];
                PublicVariable.groupAddressInfo[j, address2] = b;
                b = PublicVariable.groupCheckNeedSendAddress[j, address1];
                PublicVariable.groupCheckNeedSendAddress[j, address1] = PublicVariable.groupCheckNeedSendAddress[j, address2];
                PublicVariable.groupCheckNeedSendAddress[j, address2] = b;
            }
            byte s = PublicVariable.DALIAddressStatue[address1];
            PublicVariable.DALIAddressStatue[address1] = PublicVariable.DALIAddressStatue[address2];
            PublicVariable.DALIAddressStatue[address2] = s;
        }
        #endregion

        #region 数据库 DALIAddressInfo
        //[Index]=DeviceList.[Index], Address 0-63, IsExsit, Failure(bit0镇流器 bit1灯), LightType, PhysicalMin, MinLevel, MaxLevel,
        //PowerOnLevel, FailureLevel, Percent, GroupInclude("0101..."16位), ScenePercent / SceneColorTemperature(16个值以逗号分隔)
        public void ReadFromDatabase(int deviceIndex)
        {
            string strql = "select Address,IsExsit,Failure,LightType,PhysicalMin,MinLevel,MaxLevel,PowerOnLevel,FailureLevel,[Percent],GroupInclude,ScenePercent,SceneColorTemperature from DALIAddressInfo where [Index]=@Index";
            OleDbDataReader oleReader = OledbHelper.ExecuteReader(strql, OledbHelper.DbDataConnString, new OleDbParameter("@Index", deviceIndex));
            // Rows with an address outside 0-63 are skipped, and addresses with no row keep their
            // current entry.
            while (oleReader.Read())
            {
                int id = Convert.ToInt32(oleReader.GetValue(0));
                if (id < 0 || id > 63)
                    continue;
                // A fresh entry replaces the old one, so redo/undo histories restart from the
                // loaded values.
                AddressInfo ai = new AddressInfo(id);
                ai.IsExsit = Convert.ToInt32(oleReader.GetValue(1)) == 1;
                int failure = Convert.ToInt32(oleReader.GetValue(2));
                ai.isBarretterBreak = (failure & 1) != 0;
                ai.isLampBreak = (failure & 2) != 0;
                ai.bytLightType = Convert.ToByte(oleReader.GetValue(3));
                ai.PHYSICAL_MIN_LEVEL_POS = Convert.ToInt32(oleReader.GetValue(4));
                ai.MIN_LEVEL_POS = Convert.ToInt32(oleReader.GetValue(5));
                ai.MAX_LEVEL_POS = Convert.ToInt32(oleReader.GetValue(6));
                ai.POWER_ON_LEVEL_POS = Convert.ToInt32(oleReader.GetValue(7));
                ai.SYSTEM_FAILURE_LEVEL_POS = Convert.ToInt32(oleReader.GetValue(8));
                ai.bytPercent = Convert.ToByte(oleReader.GetValue(9));
                string groups = oleReader.GetValue(10).ToString();
                // Character j is group j. A string shorter than 16 leaves the remaining groups at
                // 0, and any character other than '1' counts as 0.
                for (int j = 0; j < 16 && j < groups.Length; j++)
                {
                    ai.GroupInclude[j] = (byte)(groups[j] == '1' ? 1 : 0);
                }
                string[] percents = oleReader.GetValue(11).ToString().Split(',');
                string[] temperatures = oleReader.GetValue(12).ToString().Split(',');
                // Clears the 16 constructor defaults before adding the loaded scenes.
                ai.mySceneInfo.Clear();
                for (int j = 0; j < 16; j++)
                {
                    // Missing or empty list items become 0xFF and 0xFFFF. Non-numeric text throws
                    // from Convert.
                    ai.mySceneInfo.Add(new SceneInfo(j, j < percents.Length && percents[j] != "" ? Convert.ToByte(percents[j]) : (byte)0xFF,
                        j < temperatures.Length && temperatures[j] != "" ? Convert.ToInt32(temperatures[j]) : 0xFFFF));
                }
                addressinfo[id] = ai;
            }
            oleReader.Close();
            isHaveColorTemperature = addressinfo.Exists(P => P.IsExsit && P.bytLightType == 0x08);
        }

        public void SaveToDatabase(int deviceIndex)
        {
            // Deletes all rows for the device, then inserts one row for each of the 64 entries, so
            // the table mirrors the list.
            OledbHelper.ExecuteNonQuery("delete * from DALIAddressInfo where [Index]=@Index", OledbHelper.DbDataConnString, new OleDbParameter("@Index", deviceIndex));
            string strql = "insert into DALIAddressInfo([Index],Address,IsExsit,Failure,LightType,PhysicalMin,MinLevel,MaxLevel,PowerOnLevel,FailureLevel,[Percent],GroupInclude,ScenePercent,SceneColorTemperature) "
                + "values(@Index,@Address,@IsExsit,@Failure,@LightType,@PhysicalMin,@MinLevel,@MaxLevel,@PowerOnLevel,@FailureLevel,@Percent,@GroupInclude,@ScenePercent,@SceneColorTemperature)";
            foreach (AddressInfo ai in addressinfo)
            {
                string groups = "";
                List<string> percents = new List<string>();
                List<string> temperatures = new List<string>();
                for (int j = 0; j < 16; j++)
                {
                    // For example, groups 0 and 2 give "1010000000000000", the format
                    // ReadFromDatabase parses.
                    groups += ai.GroupInclude[j] == 1 ? "1" : "0";
                }
                foreach (SceneInfo si in ai.mySceneInfo)
                {
                    percents.Add(si.ScenePercent.ToString());
                    temperatures.Add(si.ColorTemperature.ToString());
                }
                // Failure packs a ballast fault as 1 and a lamp fault as 2, so both give 3. Scene
                // values are joined with commas in scene order, matching the split in
                // ReadFromDatabase.
                OledbHelper.ExecuteNonQuery(strql, OledbHelper.DbDataConnString,
                    new OleDbParameter("@Index", deviceIndex), new OleDbParameter("@Address", ai.ID),
                    new OleDbParameter("@IsExsit", ai.IsExsit ? 1 : 0),
                    new OleDbParameter("@Failure", (ai.isBarretterBreak ? 1 : 0) | (ai.isLampBreak ? 2 : 0)),
                    new OleDbParameter("@LightType", (int)ai.bytLightType), new OleDbParameter("@PhysicalMin", ai.PHYSICAL_MIN_LEVEL_POS),
                    new OleDbParameter("@MinLevel", ai.MIN_LEVEL_POS), new OleDbParameter("@MaxLevel", ai.MAX_LEVEL_POS),
                    new OleDbParameter("@PowerOnLevel", ai.POWER_ON_LEVEL_POS), new OleDbParameter("@FailureLevel", ai.SYSTEM_FAILURE_LEVEL_POS),
                    new OleDbParameter("@Percent", (int)ai.bytPercent), new OleDbParameter("@GroupInclude", groups),
                    new OleDbParameter("@ScenePercent", string.Join(",", percents.ToArray())),
                    new OleDbParameter("@SceneColorTemperature", string.Join(",", temperatures.ToArray())));
            }
        }
        #endregion
    }
}
