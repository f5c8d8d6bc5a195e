/*
 * Lets the user set four DALI levels (minimum, maximum, power-on and system-failure) for one short
 * address, one group or every device by broadcast. The constructor takes the DALI object plus a
 * starting address type and selection. Load and cbType_SelectedIndexChanged fill cbSel, and
 * cbSel_SelectedIndexChanged copies the chosen address's cached levels into the four scrollbars,
 * whose ValueChanged handlers show each level as a percentage. Each Modify button builds a
 * space-separated request, sends it through DL._ptrGroupDataTransfer, and blocks while it resends
 * until a PublicVariable success flag turns true or the retries run out. Only a short-address
 * success writes the new level back into DL.addressinfo.
 */
using System;
using System.Windows.Forms;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    public partial class FrmLevel : Form
    {
        /// <summary>
        /// Shared DALI object. Its addressinfo array (indexed 0–63 by short address) supplies the
        /// list entries and cached levels, and its transfer object sends every request.
        /// </summary>
        DALI DL = null;
        /// <summary>
        /// INI section from which the Modify handlers read their error message texts.
        /// </summary>
        string strSection = "FrmEditDlpPanel";
        /// <summary>
        /// Address kind, matching the cbType index: 0 short address, 1 group, 2 broadcast. It is
        /// kept in step with cbType and read by every Modify handler as this.Type.
        /// </summary>
        int Type = 0;
        /// <summary>
        /// Preferred selection: a short address number when Type is 0, or a zero-based group index
        /// when Type is 1.
        /// </summary>
        int SelectNum = 0;

        /// <summary>
        /// The three cbType entries are added in this order so that their indexes equal the Type
        /// codes 0, 1 and 2.
        /// </summary>
        public FrmLevel(DALI dl, int type, int selectnum)
        {
            InitializeComponent();

            DL = dl;
            Type = type;
            SelectNum = selectnum;

            cbType.Items.Clear();
            cbType.Items.Add("Short address");
            cbType.Items.Add("Group address");
            cbType.Items.Add("Broadcast address");
        }

        /// <summary>
        /// Builds the address selector for the Type passed to the constructor. cbType is disabled
        /// in the designer, so the address kind cannot change after this.
        /// </summary>
        private void FrmLevel_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
            // Setting SelectedIndex from its initial -1 raises cbType_SelectedIndexChanged, which
            // fills cbSel as well; the lines below then clear cbSel and build it again.
            cbType.SelectedIndex = Type;
            cbSel.Items.Clear();

            int i;

            if (Type == 0) 
            {
                lbSel.Visible = true;
                cbSel.Visible = true;
                // Only short addresses whose IsExsit flag is true get an entry. The list text is
                // "A" plus the address number, for example "A12", and later handlers parse that
                // number back out.
                for (i = 0; i < 64; i++)
                {
                    DALI.AddressInfo addressinfo = DL.addressinfo[i];
                    if (addressinfo.IsExsit == true)
                    {
                        cbSel.Items.Add("A" + i.ToString());
                    }
                }
                // IndexOf returns -1 when address SelectNum is not in the list, which leaves cbSel
                // with no selection; unlike the change handler, Load has no fallback to the first
                // entry.
                cbSel.SelectedIndex = cbSel.Items.IndexOf("A" + SelectNum.ToString()); ;
                lbSel.Text = PublicVariable.iniOthers.ReadValue("Public", "00019") + ":";
            }
            else if (Type == 1)
            {
                lbSel.Visible = true;
                cbSel.Visible = true; 
                for (i = 0; i < 16; i++)
                {
                    cbSel.Items.Add("Group" + (i + 1).ToString());
                }
                // SelectNum is used directly as a zero-based index here, so 0 selects "Group1".
                cbSel.SelectedIndex = SelectNum;
                lbSel.Text = PublicVariable.iniOthers.ReadValue("Public", "00020") + ":";
            }
            else
            {
                // Broadcast needs no target, so the selector and its caption are hidden.
                lbSel.Visible = false;
                cbSel.Visible = false; 
            }
        }

        //选择Address或者Group
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;

            // Rebuilds cbSel for the newly chosen address kind, using the same list texts as Load.
            // Clearing first keeps short-address and group entries from mixing.
            cbSel.Items.Clear();
            if (cbType.SelectedIndex == 0)
            {
                lbSel.Visible = true;
                cbSel.Visible = true;
                for(i = 0; i < 64; i++)
                {
                    DALI.AddressInfo addressinfo = DL.addressinfo[i];
                    if (addressinfo.IsExsit == true)
                    {
                        cbSel.Items.Add("A" + i.ToString());
                    }
                }
                cbSel.SelectedIndex = cbSel.Items.IndexOf("A" + SelectNum.ToString());
                lbSel.Text = PublicVariable.iniOthers.ReadValue("Public", "00019") + ":";
                // If SelectNum is not an existing address, the first listed address is selected
                // instead. This only happens when the list has at least one entry.
                if (cbSel.SelectedIndex < 0 && cbSel.Items.Count > 0) cbSel.SelectedIndex = 0;
            }
            else if(cbType.SelectedIndex == 1)
            {
                lbSel.Visible = true;
                cbSel.Visible = true;
                for (i = 0; i < 16; i++)
                {
                    cbSel.Items.Add("Group" + (i + 1).ToString());
                }
                cbSel.SelectedIndex = SelectNum;
                lbSel.Text = PublicVariable.iniOthers.ReadValue("Public", "00020") + ":";
                if (cbSel.SelectedIndex < 0) cbSel.SelectedIndex = 0;
            }
            else
            {
                lbSel.Visible = false;
                cbSel.Visible = false;
            }

            // Stores the new kind last, so the Modify handlers and the next call both see the
            // current cbType choice.
            Type = cbType.SelectedIndex;
        }

        //设置Min值
        private void btnMin_Click(object sender, EventArgs e)
        {
            // Local Type and Sel below hide the field names; this.Type is the form's 0/1/2 kind,
            // and the local Type is the 1/2/3 code sent in the request.
            try 
            {
                byte Type = 0;
                byte Sel = 0;
                int Level = 0;

                Level = Convert.ToInt32(sbmin.Value);

                // For groups and broadcast, Sel is still 0 at this point, so the floor comes from
                // entry 0's physical minimum.
                if (this.Type != 0 && Level < DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS) Level = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;

                // Maps the kind to the request's target fields. "A12" gives type 1 and Sel 12;
                // "Group3" gives type 2 and Sel 2, because group text is 1-based; broadcast gives
                // type 3 and Sel 0.
                if (this.Type == 0)
                {
                    Type = 1;
                    string strAdr = cbSel.Text;
                    strAdr = strAdr.Replace("A", "");
                    Sel = byte.Parse(strAdr);
                    // A short address's level is raised to that device's own physical minimum
                    // before sending.
                    if (Level < DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS) Level = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;
                }
                else if (this.Type == 1)
                {
                    Type = 2;
                    string strGroup = cbSel.Text;
                    strGroup = strGroup.Replace("Group", "");
                    Sel = Convert.ToByte(Convert.ToInt32(strGroup) - 1);
                }
                else
                {
                    Type = 3;
                    Sel = 0;
                }
               
                // Cleared before the first send, so a success left over from an earlier request
                // cannot end the wait at once.
                PublicVariable.IsModifyMinLevelSuccess = false;
                int Count = 0;
                
                // The form is disabled and the wait cursor is shown because the loop below keeps
                // the UI thread busy until it finishes.
                this.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                DateTime SendTimer = DateTime.Now;
                DateTime RecvTimer = DateTime.Now;

                // Fourteen space-separated decimal fields. Only the second field differs between
                // the four Modify handlers (35, 37, 31 and 33). Short address 5 at level 128 gives
                // "00 35 255 255 1 5 128 0 0 0 0 0 0 0".
                string DataStr = "00 35 255 255 " + Type.ToString() + " " + Sel.ToString() + " " + Level.ToString() + " 0 0 0 0 0 0 0"; ;
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                
                // Spins until the success flag becomes true. Count goes up on every resend, and
                // the next pass after the fourth resend reports the error, so the request is
                // written five times in all.
                while (false == PublicVariable.IsModifyMinLevelSuccess)
                {
                    if (Count > 3)//time out , and exit
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00024"), PublicVariable.StrError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.Enabled = true;
                        break;
                    }
                    //recoder the time  when get back the message
                    RecvTimer = DateTime.Now;
                    // Resends whenever PublicFunction.Compare of the current time against the last
                    // send time is greater than 3000, then restarts that interval from now.
                    if (PublicFunction.Compare(RecvTimer, SendTimer) > 3000)
                    {
                        Count++;
                        SendTimer = DateTime.Now;
                        DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                    }
                }
                // On success only a short address updates the local cache; group and broadcast
                // changes are not copied into any addressinfo entry.
                if (PublicVariable.IsModifyMinLevelSuccess == true)
                {
                    //修改软件参数
                    if (Type == 1) DL.addressinfo[Sel].MIN_LEVEL_POS = Convert.ToByte(Level);
                }
                
            }
            catch
            {
            }

            // Runs after both success and failure, and also after any exception the empty catch
            // swallows, so the form is always usable again.
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        //设置Max值
        private void btnMax_Click(object sender, EventArgs e)
        {
            try
            {
                byte Type = 0;
                byte Sel = 0;
                int Level = 0;

               Level = Convert.ToInt32(sbmax.Value);
                // Sel is still 0 here whatever is selected, so the floor comes from entry 0's
                // physical minimum; there is no extra per-address clamp after the address is
                // parsed.
                if (Level < DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS) Level = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;

                if (this.Type == 0) 
                {
                    Type = 1;
                    string strAdr = cbSel.Text;
                    strAdr = strAdr.Replace("A", "");
                    Sel = byte.Parse(strAdr);
                }
                else if (this.Type == 1) 
                {
                    Type = 2;
                    string strGroup = cbSel.Text;
                    strGroup = strGroup.Replace("Group", "");
                    Sel = Convert.ToByte(Convert.ToInt32(strGroup) - 1);
                }
                else
                {
                    Type = 3;
                    Sel = 0;
                }

                PublicVariable.IsModifyMaxLevelSuccess = false;
                int Count = 0;
                
                this.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                DateTime SendTimer = DateTime.Now;
                DateTime RecvTimer = DateTime.Now;

                // Same layout as the minimum request, but the second field is 37 and the level
                // comes from sbmax.
                string DataStr = "0 37 255 255 " + Type.ToString() + " " + Sel.ToString() + " " + Level.ToString() + " 0 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                // Same retry scheme as btnMin_Click: resend after each interval of more than 3000,
                // and give up after the fourth resend, waiting on IsModifyMaxLevelSuccess.
                while (false == PublicVariable.IsModifyMaxLevelSuccess)
                {
                    if (Count > 3)//time out , and exit
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00025"), PublicVariable.StrError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.Enabled = true;
                        break;
                    }
                    //recoder the time  when get back the message
                    RecvTimer = DateTime.Now;
                    if (PublicFunction.Compare(RecvTimer, SendTimer) > 3000)
                    {
                        Count++;
                        SendTimer = DateTime.Now;
                        DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                    }
                }
                if (PublicVariable.IsModifyMaxLevelSuccess == true)
                {
                    //修改软件参数
                    if (Type == 1) DL.addressinfo[Sel].MAX_LEVEL_POS = Convert.ToByte(Level);
                }
               
            }
            catch
            {
            }

            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        //设置poweon值
        private void btnPoweOn_Click(object sender, EventArgs e)
        {
            try
            {
                byte Type = 0;
                byte Sel = 0;
                int Level = 0;

                Level = Convert.ToInt32(sbPoweOn.Value);
                // As in btnMax_Click, this clamp reads entry 0 because Sel has not been set yet.
                if (Level < DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS) Level = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;

                if (this.Type == 0) 
                {
                    Type = 1;
                    string strAdr = cbSel.Text;
                    strAdr = strAdr.Replace("A", "");
                    Sel = byte.Parse(strAdr);
                }
                else if (this.Type == 1) 
                {
                    Type = 2;
                    string strGroup = cbSel.Text;
                    strGroup = strGroup.Replace("Group", "");
                    Sel = Convert.ToByte(Convert.ToInt32(strGroup) - 1);
                }
                else
                {
                    Type = 3;
                    Sel = 0;
                }

                PublicVariable.IsModifyPowerOnLevelSuccess = false;
                int Count = 0;

                this.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                DateTime SendTimer = DateTime.Now;
                DateTime RecvTimer = DateTime.Now;

                // Power-on request: second field 31, level taken from sbPoweOn.
                string DataStr = "0 31 255 255 " + Type.ToString() + " " + Sel.ToString() + " " + Level.ToString() + " 0 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                while (false == PublicVariable.IsModifyPowerOnLevelSuccess)
                {
                    if (Count > 3)//time out , and exit
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00026"), PublicVariable.StrError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        break;
                    }
                    //recoder the time  when get back the message
                    RecvTimer = DateTime.Now;
                    if (PublicFunction.Compare(RecvTimer, SendTimer) > 3000)
                    {
                        Count++;
                        SendTimer = DateTime.Now;
                        DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                    }
                }
                // On success, only a short address's POWER_ON_LEVEL_POS is cached.
                if (PublicVariable.IsModifyPowerOnLevelSuccess == true)
                {
                    //修改软件参数
                    if (Type == 1) DL.addressinfo[Sel].POWER_ON_LEVEL_POS = Convert.ToByte(Level);
                }
                
            }
            catch
            {
            }
            
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sends the system-failure level with the same target mapping, retry loop and cache rule
        /// as the other three Modify handlers.
        /// </summary>
        private void btnFailure_Click(object sender, EventArgs e)
        {
            try
            {
                byte Type = 0;
                byte Sel = 0;
                int Level = 0;

                Level = Convert.ToInt32(sbFailure.Value);

                if (Level < DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS) Level = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;

                if (this.Type == 0)
                {
                    Type = 1;
                    string strAdr = cbSel.Text;
                    strAdr = strAdr.Replace("A", "");
                    Sel = byte.Parse(strAdr);
                }
                else if (this.Type == 1) 
                {
                    Type = 2;
                    string strGroup = cbSel.Text;
                    strGroup = strGroup.Replace("Group", "");
                    Sel = Convert.ToByte(Convert.ToInt32(strGroup) - 1);
                }
                else
                {
                    Type = 3;
                    Sel = 0;
                }

                PublicVariable.IsModifyFaiLureLevelSuccess = false;
                int Count = 0;

                this.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                DateTime SendTimer = DateTime.Now;
                DateTime RecvTimer = DateTime.Now;

                // Failure-level request: second field 33, level taken from sbFailure.
                string DataStr = "0 33 255 255 " + Type.ToString() + " " + Sel.ToString() + " " + Level.ToString() + " 0 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                while (false == PublicVariable.IsModifyFaiLureLevelSuccess)
                {
                    if (Count > 3)//time out , and exit
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00026"), PublicVariable.StrError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        break;
                    }
                    //recoder the time  when get back the message
                    RecvTimer = DateTime.Now;
                    if (PublicFunction.Compare(RecvTimer, SendTimer) > 3000)
                    {
                        Count++;
                        SendTimer = DateTime.Now;
                        DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.PriorityLow, 6, false, DataStr);
                    }
                }
                if (PublicVariable.IsModifyFaiLureLevelSuccess == true)
                {
                    //修改软件参数
                    if (Type == 1) DL.addressinfo[Sel].SYSTEM_FAILURE_LEVEL_POS = Convert.ToByte(Level);
                }
                
            }
            catch
            {
            }
            
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the arc level as light output with 10^((3·L−3)/253 − 1) percent, rounded to 2
        /// decimals. L=1 gives 0.1%, L=128 gives about 3.21%, and L=254 gives 100%. The designer
        /// sets Maximum 254 with LargeChange 1, so 254 can be reached.
        /// </summary>
        private void sbmin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int Level = Convert.ToInt32(sbmin.Value);
                double x = ((3 * Level - 3) / 253.0) - 1;
                double level = Math.Round(Math.Pow(10, x), 2);
                // Level 0 is shown as 0% instead of the curve's value, which would be about 0.1%.
                if( Level == 0 )
                    level = 0;
                lbminvalue.Text = level.ToString() + "%";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same percentage mapping as sbmin_ValueChanged, written to lbmaxvalue.
        /// </summary>
        private void sbmax_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int Level = Convert.ToInt32(sbmax.Value);
                double x = ((3 * Level - 3) / 253.0) - 1;
                double level = Math.Round(Math.Pow(10, x), 2);
                if( Level == 0 )
                    level = 0;
                lbmaxvalue.Text = level.ToString() + "%";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same percentage mapping, written to lbPoweOnValue.
        /// </summary>
        private void sbPoweOn_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int Level = Convert.ToInt32(sbPoweOn.Value);
                double x = ((3 * Level - 3) / 253.0) - 1;
                double level = Math.Round(Math.Pow(10, x), 2);
                if( Level == 0 )
                    level = 0;
                lbPoweOnValue.Text = level.ToString() + "%";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same percentage mapping, written to lbFailureValue.
        /// </summary>
        private void sbFailure_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int Level = Convert.ToInt32(sbFailure.Value);
                double x = ((3 * Level - 3) / 253.0) - 1;
                double level = Math.Round(Math.Pow(10, x), 2);
                if( Level == 0 )
                    level = 0;
                lbFailureValue.Text = level.ToString() + "%";
            }
            catch
            {
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Opens FrmLevelList modally on the same DALI object; this form waits until that dialog
        /// closes.
        /// </summary>
        private void btnModifyAll_Click(object sender, EventArgs e)
        {
            FrmLevelList pFrm = new FrmLevelList(DL);
            pFrm.ShowDialog();
        }

        /// <summary>
        /// Loads the selected address's cached levels into the scrollbars. Only "A"-prefixed text
        /// parses to a number; for "GroupN" entries byte.Parse throws, the catch ignores it, and
        /// the sliders keep their values.
        /// </summary>
        private void cbSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strAdr = cbSel.Text;
                strAdr = strAdr.Replace("A", "");
                byte Sel = byte.Parse(strAdr);

                // Minimums are set before the values so a cached level can never sit below the new
                // scrollbar minimum. An out-of-range value throws, and the catch then skips the
                // remaining assignments.
                sbmin.Minimum = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;
                sbmax.Minimum = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;
                sbPoweOn.Minimum = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;
                sbFailure.Minimum = DL.addressinfo[Sel].PHYSICAL_MIN_LEVEL_POS;

                sbmin.Value = DL.addressinfo[Sel].MIN_LEVEL_POS;
                sbmax.Value = DL.addressinfo[Sel].MAX_LEVEL_POS;
                sbPoweOn.Value = DL.addressinfo[Sel].POWER_ON_LEVEL_POS;
                sbFailure.Value = DL.addressinfo[Sel].SYSTEM_FAILURE_LEVEL_POS;

                // Called directly because ValueChanged does not fire when a scrollbar already
                // holds the same value, and the percentage labels must still match the new
                // address.
                sbmin_ValueChanged(null, null);
                sbmax_ValueChanged(null, null);
                sbPoweOn_ValueChanged(null, null);
                sbFailure_ValueChanged(null, null);
            }
            catch
            {
            }
        }
    }
}
