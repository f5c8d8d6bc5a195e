/*
 * Describes a FunctionBasic of type UV whose configuration is the byte collection
 * FourChannelIRUVConfig. Replacing an element of that collection raises PropertyChanged, so edits
 * by index reach listeners, while adds and removals do not. GetFourChannelIRSenderUVRemark turns
 * the configuration into a display label using a FourChannelIRSender's code lists. TestChannel
 * toggles the test output on a device, and Clone copies the object through JSON.
 */
using System;
using System.Linq;

using System.Collections.ObjectModel;
using CommonUserControl;
using System.Windows.Forms;

namespace DeviceCommon
{
    public class UniversalFunction : FunctionBasic
    {
        /// <summary>
        /// Leaves Type unset, unlike the guid constructor, but still attaches the collection
        /// handler.
        /// </summary>
        public UniversalFunction()
        {
            SetEvent();
        }

        public UniversalFunction(Guid guid)
            : base(guid)
        {
            Type = CommonEnum.FunctionList.UV;
            SetEvent();
        }
        private void FourChannelIRUVConfig_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
                NotifyPropertyChanged(FourChannelIRUVConfig,"FourChannelIRUVConfig");
        }

        private void SetEvent()
        {
            FourChannelIRUVConfig.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FourChannelIRUVConfig_CollectionChanged);
        }
        public byte FourChannelIRUVStatus
        {
            get;
            set;
        }
        public ObservableCollection<byte> FourChannelIRUVConfig = new ObservableCollection<byte>();
        /// <summary>
        /// Needs at least six entries in FourChannelIRUVConfig, because indexes 3 to 5 are read.
        /// Index 3 chooses the IR command branch when it is 1, index 4 is a code number, and index
        /// 5 is matched against LoopID or KeyID. Returns an empty string when no branch finds a
        /// valid code.
        /// </summary>
        public string GetFourChannelIRSenderUVRemark(FourChannelIRSender temp)
        {
            string strTmp = "";
            if (FourChannelIRUVConfig[3] == 1) //红外遥控指令
            {
                // Example: code number 3, within intMaxValue, gives the localized label plus "-3",
                // which is replaced by NewIRCodes[2].Name when that name is not blank.
                if (FourChannelIRUVConfig[4] <= temp.intMaxValue)
                {
                    strTmp = ControlCommonCscont.myLanguageList[126].CurrentDisplay + "-" + FourChannelIRUVConfig[4].ToString();
                    if (FourChannelIRUVConfig[4] > 0 && temp.NewIRCodes.Count > FourChannelIRUVConfig[4] - 1 && temp.NewIRCodes[FourChannelIRUVConfig[4] - 1].Name.Trim() != "")
                    {
                        strTmp = temp.NewIRCodes[FourChannelIRUVConfig[4] - 1].Name;
                    }
                }
            }
            else
            {
                // A code number one past MaxIRDevice selects temp.IRCodes, and the first code
                // whose LoopID equals entry 5 supplies the name.
                if (FourChannelIRUVConfig[4] == temp.MaxIRDevice + 1) //数据库遥控指令
                {
                    strTmp = ControlCommonCscont.myLanguageList[863].CurrentDisplay + "-" + FourChannelIRUVConfig[5].ToString();
                    if (temp.IRCodes.Where(p => p.LoopID == FourChannelIRUVConfig[5]).Count() > 0)
                    {
                        IRCode ir = temp.IRCodes.Where(p => p.LoopID == FourChannelIRUVConfig[5]).FirstOrDefault();
                        if (ir.Name.Trim() != "") strTmp = ir.Name;
                    }
                }
                else
                {
                    // The code is read at an offset from entry 4: plus 2 for device types in
                    // RENVETONewIRModuleDevuceType6100 and plus 3 for others, so a code number of
                    // 1 reads NewIRCodes[3] or NewIRCodes[4]. The key name is appended from the
                    // definition whose DeviceID is that code's IRDeviceID plus 1 and whose KeyID
                    // is entry 5.
                    if (HDLIRSenderDeviceType.RENVETONewIRModuleDevuceType6100.Contains(temp.DeviceType))
                    {
                        if (FourChannelIRUVConfig[4] + 3 < temp.NewIRCodes.Count)
                        {
                            strTmp = temp.NewIRCodes[FourChannelIRUVConfig[4] + 2].Name;
                            IRDeviceLirbraryKeyDefine defineItem = CsConst.myIRDeviceLirbraryKeyDefine.Where
                                (p => p.DeviceID == temp.NewIRCodes[FourChannelIRUVConfig[4] + 2].IRDeviceID + 1 && p.KeyID == FourChannelIRUVConfig[5]).FirstOrDefault();
                            if (defineItem != null)
                            {
                                strTmp += "-" + defineItem.CurrentName;
                            }
                        }
                    }
                    else
                    {
                        if (FourChannelIRUVConfig[4] + 4 < temp.NewIRCodes.Count)
                        {
                            strTmp = temp.NewIRCodes[FourChannelIRUVConfig[4] + 3].Name;
                            IRDeviceLirbraryKeyDefine defineItem = CsConst.myIRDeviceLirbraryKeyDefine.Where
                                (p => p.DeviceID == temp.NewIRCodes[FourChannelIRUVConfig[4] + 3].IRDeviceID + 1 && p.KeyID == FourChannelIRUVConfig[5]).FirstOrDefault();
                            if (defineItem != null)
                            {
                                strTmp += "-" + defineItem.CurrentName;
                            }
                        }
                    }
                }
            }
            return strTmp;
        }
        [Newtonsoft.Json.JsonPropertyAttribute]
        private bool _isSaveFourChannelIRUVConfig = false;
        public bool isSaveFourChannelIRUVConfig
        {
            get { return _isSaveFourChannelIRUVConfig; }
            set { _isSaveFourChannelIRUVConfig = value; NotifyPropertyChanged(_isSaveFourChannelIRUVConfig,""); }
        }

        /// <summary>
        /// Flips TestStatus between 0 and 1, shows the ON or OFF image in the cell, and sends
        /// LoopID with 255 for on or 0 for off. The cell and TestStatus change before sending, and
        /// the send result is not checked.
        /// </summary>
        public virtual void TestChannel(DeviceBasic temp, DataGridViewCell cell)
        {
            byte[] sendPacket = new byte[2];
            if (TestStatus == 0)
            {
                sendPacket[1] = 255;
                TestStatus = 1;
                cell.Value =  DeviceCommon.Properties.Resources.ON;
            }
            else
            {
                sendPacket[1] = 0;
                TestStatus = 0;
                cell.Value =  DeviceCommon.Properties.Resources.OFF;
            }
            // The cast keeps only the low byte of LoopID.
            sendPacket[0] = (byte)LoopID;
            HDLUDP.AddBufToSndList(ref sendPacket, 0xE01C, temp.SubnetID, temp.DeviceID, false, false, false, false, temp.DeviceIP,temp);
        }

        /// <summary>
        /// Deep copy by JSON round trip through the public parameterless constructor.
        /// </summary>
        public UniversalFunction Clone()
        {
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            UniversalFunction ss = Newtonsoft.Json.JsonConvert.DeserializeObject<UniversalFunction>(s);
            return ss;
        }



    }
}
