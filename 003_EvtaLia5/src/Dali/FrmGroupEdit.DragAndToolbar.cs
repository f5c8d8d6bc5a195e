/*
 * Handles the pointer, drag-and-drop and toolbar events of a group editor with 64 address buttons
 * and 16 group buttons. Group membership lives in PublicVariable.groupAddressInfo, indexed as
 * [group, address]. Button images are reloaded from numbered PNG files under the startup path, and
 * each image's Tag holds a small state number that later handlers read to decide how to redraw or
 * clear. Dragging one address onto another opens a replace or change-address dialog, while a drop
 * whose source is a group button adds the target address to that group in memory. Toolbar commands
 * build a space-separated data string and write it through DL._ptrGroupDataTransfer, and many of
 * them refuse to run while isLock is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    public partial class FrmGroupEdit : Form
    {
        /// <summary>
        /// Redraws the address buttons and then the current selection. Every Controls.Find(...)[0]
        /// here expects the named pnlA or pnlG button to exist, because indexing an empty result
        /// array throws.
        /// </summary>
        private void pnlG0_MouseLeave(object sender, EventArgs e)
        {
            int i = 0;
            for (; i < 64; i++)
            {
                Button btnAtest = (this.Controls.Find("pnlA" + System.Convert.ToString(i), true)[0] as Button);
                // An address image tagged 3 goes back to the plain state, tag 1. The break flags
                // are applied in order, so isLampBreak, checked last, picks 19.png when both flags
                // are set.
                if (System.Convert.ToInt32(btnAtest.Image.Tag) == 3)
                {
                    btnAtest.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                    DALI.AddressInfo ad = DL.addressinfo[i];
                    if (ad.isBarretterBreak)
                    {
                        btnAtest.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                    }
                    if (ad.isLampBreak)
                    {
                        btnAtest.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                    }
                    btnAtest.Image.Tag = 1;
                }

                // Existing addresses whose DALIAddressStatue entry is 1 get 13.png or a break
                // image and tag 4. This overrides the reset above for the same button.
                if (DL.addressinfo[i].IsExsit == true)
                {
                    if (PublicVariable.DALIAddressStatue[i] == 1)
                    {
                        btnAtest.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                        if (DL.addressinfo[i].isBarretterBreak)
                        {
                            btnAtest.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (DL.addressinfo[i].isLampBreak)
                        {
                            btnAtest.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        btnAtest.Image.Tag = 4;
                    }
                }
            }
            // Only one selection mode is drawn: a device when isSelectDevice alone is set, or a
            // group when isSelectGroup alone is set. With both flags or neither set, nothing more
            // is redrawn.
            if (isSelectDevice == true && isSelectGroup == false)
            {
                // SelAddressTag is used both in the pnlA control name and as the index into
                // DL.addressinfo and DALIAddressStatue.
                Button button = (Button)(this.Controls.Find("pnlA" + System.Convert.ToString(SelAddressTag), true)[0] as Button);
                DALI.AddressInfo ad = DL.addressinfo[SelAddressTag];
                if (ad.IsExsit)
                {
                    // For the selected address a break image wins over the normal one, and here
                    // isBarretterBreak is checked last, so 20.png shows when both flags are set.
                    // With no break, 2.png is loaded only when the status entry is 0; otherwise
                    // the previous image stays.
                    if (ad.isLampBreak || ad.isBarretterBreak)
                    {
                        if (ad.isLampBreak)
                        {
                            button.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                        }
                        if (ad.isBarretterBreak)
                        {
                            button.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                        }
                    }
                    else
                    {
                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                            button.Image = Image.FromFile(Application.StartupPath + "\\2.png");
                    }
                    // Tag 1 is set for any existing selected address, even when its image was left
                    // unchanged above.
                    button.Image.Tag = 1;
                }
                // A status of 1 overrides the images above with 14.png or a break image, and here
                // isLampBreak is checked last, so 21.png wins; the tag becomes 4. This block runs
                // whether or not the address exists.
                if (PublicVariable.DALIAddressStatue[SelAddressTag] == 1)
                {
                    button.Image = Image.FromFile(Application.StartupPath + "\\14.png");
                    if (ad.isBarretterBreak)
                    {
                        button.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                    }
                    if (ad.isLampBreak)
                    {
                        button.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                    }
                    button.Image.Tag = 4;
                }
            }
            else if (isSelectDevice == false && isSelectGroup == true)
            {
                Button button = (Button)(this.Controls.Find("pnlG" + System.Convert.ToString(GroupID), true)[0] as Button);
                // The group button keeps its tag but switches image: tag 1 shows 5.png and tag 0
                // shows 6.png. Any other tag leaves the button as it is.
                if (System.Convert.ToInt32(button.Image.Tag) == 1)
                {
                    button.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                    button.Image.Tag = 1;
                }
                else if (System.Convert.ToInt32(button.Image.Tag) == 0)
                {
                    button.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    button.Image.Tag = 0;
                }
                // Each existing address with groupAddressInfo[GroupID, i] equal to 1 is then drawn
                // as a member, using 8.png or a break image and tag 2. Non-members are not touched
                // by this loop.
                i = 0;
                for (; i < 64; i++)
                {
                    Button pnl = (this.Controls.Find("pnlA" + System.Convert.ToString(i), true)[0] as Button);
                    DALI.AddressInfo ad = DL.addressinfo[i];
                    if (ad.IsExsit)
                    {
                        bool flag = false;
                        if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                        {
                            flag = true;
                        }
                        if (flag == true)
                        {
                            pnl.Image = Image.FromFile(Application.StartupPath + "\\8.png");
                            if (ad.isBarretterBreak)
                            {
                                pnl.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                            }
                            if (ad.isLampBreak)
                            {
                                pnl.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                            }
                            pnl.Image.Tag = 2;
                            // A member whose status entry is 1 is redrawn with 16.png and tag 4,
                            // so tag 4 takes precedence over tag 2.
                            if (PublicVariable.DALIAddressStatue[i] == 1)
                            {
                                pnl.Image = Image.FromFile(Application.StartupPath + "\\16.png");
                                if (ad.isBarretterBreak)
                                {
                                    pnl.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                }
                                if (ad.isLampBreak)
                                {
                                    pnl.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                }
                                pnl.Image.Tag = 4;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts a drop only when the payload is a Button, which is what pnlA0_MouseDown passes
        /// to DoDragDrop. Any other payload gets DragDropEffects.None, and no DragDrop event
        /// follows.
        /// </summary>
        private void pnlA0_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Button)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void pnlA0_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. The button's Tag is read as an index into
            // DL.addressinfo, so each pnlA button's Tag must hold its address number.
            if (e.Button == MouseButtons.Left)
            {
                // While locked, the message keyed 00004 in strSection is shown and no drag starts.
                if (isLock == true)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                else
                {
                    // When isDrag is false, a left press does nothing here.
                    if (isDrag == true)
                    {
                        Button btn = sender as Button;
                        if (btn == null) return;
                        int addressindex = System.Convert.ToInt32((sender as Button).Tag);
                        DALI.AddressInfo adr = DL.addressinfo[addressindex];
                        if (adr.IsExsit == true)
                        {
                            // myButton is stored before DoDragDrop because that call does not
                            // return until the drop ends. pnlA0_DragDrop reads the source from
                            // this field rather than from the drag data. Addresses whose IsExsit
                            // is false never start a drag.
                            this.myButton = btn;
                            (sender as Button).DoDragDrop(btn, DragDropEffects.Copy);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Chooses the action from the dragged button's name. A drop from a pnlA button moves or
        /// swaps addresses through a dialog. A drop from a pnlG button adds the target address to a
        /// group, reading the source's Tag as the group number.
        /// </summary>
        private void pnlA0_DragDrop(object sender, DragEventArgs e)
        {
            if (myButton != null)
            {
                int orgAddress = System.Convert.ToInt32(this.myButton.Tag);
                int targetAddress = System.Convert.ToInt32((sender as Button).Tag);
                DALI.AddressInfo adr;
                if (this.myButton.Name.Contains("pnlA") == true)
                {
                    adr = DL.addressinfo[targetAddress];
                    // Dropping an address onto itself is handled as an ordinary click on that
                    // address.
                    if (orgAddress == targetAddress)
                    {
                        pnlA0_Click(sender, null);
                        return;
                    }
                    // An occupied target opens FrmReplaceAddress, and an empty one opens
                    // FrmChangeAddress, whose FormClosed handler reloads the view. Dragging
                    // address 5 onto 9 passes 5 and 9 to either dialog, each in its own
                    // constructor order.
                    if (adr.IsExsit == true)
                    {
                        FrmReplaceAddress re = new FrmReplaceAddress(orgAddress, targetAddress, DL);
                        re.ShowDialog();
                    }
                    else
                    {
                        FrmChangeAddress frmChangeAddress = new FrmChangeAddress(DL, orgAddress, targetAddress);
                        frmChangeAddress.FormClosed += new FormClosedEventHandler(frmChangeAddress_FormClosed);
                        frmChangeAddress.ShowDialog();
                    }
                    // The effect is set only after the modal dialog has closed, because ShowDialog
                    // blocks until then.
                    e.Effect = DragDropEffects.Copy;
                }
                else if (this.myButton.Name.Contains("pnlG") == true)
                {
                    // Only existing target addresses join the group. The change is made in memory
                    // and is copied into DL.addressinfo only by tsbWrite_Click. A group tagged 0
                    // switches to 4.png and tag 1, so tag 1 on a group button marks it as having
                    // members.
                    adr = DL.addressinfo[targetAddress];
                    if (adr.IsExsit == true)
                    {
                        PublicVariable.groupAddressInfo[orgAddress, targetAddress] = 1;
                        if (System.Convert.ToInt32(myButton.Image.Tag) == 0)
                        {
                            myButton.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            myButton.Image.Tag = 1;
                        }
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }
        private void frmChangeAddress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reloads only after a successful address change. Both selection flags are cleared
            // before LoadInfomation, so a selection that pointed at the old address number is
            // dropped.
            if (PublicVariable.IsAddressManageSuccess == true)
            {
                isSelectDevice = false;
                isSelectGroup = false;
                LoadInfomation();
            }
        }
        private void tsl1_Click(object sender, EventArgs e)
        {
            // Sends one level to the current group: from cbMin when the sender's Tag is 0, from
            // cbMax when it is 1, and "0" for any other Tag. It needs an unlocked form and a
            // selected group.
            try
            {
                if (isLock == true)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                if (isSelectGroup == false)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                // Flickering is stopped first: tsl6's Tag is set to 0, its CheckedChanged handler
                // is invoked directly, and both flicker pictures are hidden.
                if (isFlicker == true)
                {
                    tsl6.Tag = 0;
                    chbFlicker_CheckedChanged(tsl6, null);
                    picFlickerA.Visible = false;
                    picFlickerG.Visible = false;
                }
                PublicFunction.TimeBetwnNext(500);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // getValueByPerson turns the combo index into the value text placed in the data
                // string.
                string value = "0";
                if (System.Convert.ToInt32((sender as ToolStripButton).Tag) == 0)
                    value = getValueByPerson(cbMin.SelectedIndex);
                if (System.Convert.ToInt32((sender as ToolStripButton).Tag) == 1)
                    value = getValueByPerson(cbMax.SelectedIndex);

                // GroupID is the sixth space-separated field and the value is the eighth. With
                // GroupID 3 and value 200 the string is "0 13 255 255 2 3 1 200 0 0 0 0 0 0".
                string strData = "0 13 255 255 2 " + GroupID.ToString() + " 1 " + value + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.Priority_Low, 6, false, strData);
            }
            catch
            {

            }
            // Any exception from the lookups or the write is swallowed. The cursor reset sits
            // outside the try, so it runs on both paths.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        private void GroupOutput_Click(int SwitchID)
        {
            try
            {
                // Sends the same command as tsl1_Click, with the level chosen by SwitchID instead
                // of a toolbar Tag. It returns silently when neither isOutput nor isCloseOthers is
                // set, and while flickering it returns instead of stopping the flicker.
                if (isOutput == false && isCloseOthers == false) return;
                if (isFlicker == true) return;
                if (isLock == true)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                if (isSelectGroup == false)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00003"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                string value = "0";
                if (SwitchID == 0)
                    value = getValueByPerson(cbMin.SelectedIndex);
                if (SwitchID == 1)
                    value = getValueByPerson(cbMax.SelectedIndex);

                string strData = "0 13 255 255 2 " + GroupID.ToString() + " 1 " + value + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.Priority_Low, 6, false, strData);
            }
            catch
            {

            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void chbRemarkvalue_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the toolbar button's Tag between 0 and 1 and shows imgs.Images at that
            // index; afterwards, Tag 0 means drag mode is on. A Tag other than 0 or 1 changes no
            // flag, but it is still used as the image index.
            int tag = System.Convert.ToInt32((sender as ToolStripButton).Tag);
            if (tag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isDrag = false;
            }
            else if (tag == 1)
            {
                (sender as ToolStripButton).Tag = 0;
                isDrag = true;
            }
            (sender as ToolStripButton).Image = this.imgs.Images[System.Convert.ToInt32((sender as ToolStripButton).Tag)];
            // Entering drag mode resets each address button. Existing ones keep their image with
            // tag 1 and show a cleared checkbox; absent ones get 3.png with tag 0 and a hidden
            // checkbox. Every btnA and btnG button is hidden, and any selection is dropped.
            if (isDrag == true)
            {
                for (int i = 0; i < 64; i++)
                {
                    Button pnl = (this.Controls.Find("pnlA" + System.Convert.ToString(i), true)[0] as Button);
                    Button btn = (this.Controls.Find("btnA" + System.Convert.ToString(i), true)[0] as Button);
                    CheckBox chb = (this.Controls.Find("chbA" + System.Convert.ToString(i), true)[0] as CheckBox);
                    DALI.AddressInfo ad = DL.addressinfo[i];
                    if (ad.IsExsit)
                    {
                        pnl.Image.Tag = 1;
                        chb.Visible = true;
                        chb.Checked = false;
                    }
                    else
                    {
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnl.Image.Tag = 0;
                        chb.Visible = false;
                        chb.Checked = false;
                    }
                    btn.Visible = false;
                }
                for (int i = 0; i < 16; i++)
                {
                    Button btnG = (this.Controls.Find("btnG" + System.Convert.ToString(i), true)[0] as Button);
                    btnG.Visible = false;
                }
                isSelectDevice = false;
                isSelectGroup = false;
                tsm1.Visible = true;
                tsm2.Visible = true;
            }
            else
            {
                // Leaving drag mode only hides the checkboxes, tsm1 and tsm2. The images set on
                // entering are left as they are.
                for (int i = 0; i < 64; i++)
                {
                    CheckBox chb = (this.Controls.Find("chbA" + System.Convert.ToString(i), true)[0] as CheckBox);
                    chb.Visible = false;
                }
                tsm1.Visible = false;
                tsm2.Visible = false;
            }
        }
        private void GetCurrentClick()
        {
            // Writes the current selection into the form title and tslCurrentGroup. Groups are
            // shown one-based, so GroupID 0 appears as 1. Addresses are shown as SelAddressTag
            // itself, so address 0 appears as 0.
            if (isSelectGroup == true && isSelectDevice == false)
            {
                this.Text = PublicVariable.iniOthers.ReadValue("Public", "00029") + ":" + System.Convert.ToString(GroupID + 1);
                tslCurrentGroup.Text = PublicVariable.iniOthers.ReadValue("Public", "00029") + ":" + System.Convert.ToString(GroupID + 1);
            }
            else if (isSelectDevice == true && isSelectGroup == false)
            {
                this.Text = PublicVariable.iniOthers.ReadValue("Public", "00030") + ":" + System.Convert.ToString(SelAddressTag);
                tslCurrentGroup.Text = PublicVariable.iniOthers.ReadValue("Public", "00030") + ":" + System.Convert.ToString(SelAddressTag);
            }
            else if (isSelectGroup == false && isSelectGroup == false)
            {
                // When neither flag is set, both texts are cleared. When both are set, none of the
                // branches runs and the texts stay as they were.
                this.Text = "";
                tslCurrentGroup.Text = "";
            }
        }

        private void tsbLock_Click(object sender, EventArgs e)
        {
            // Flips isLock and swaps the icon and tooltip. While isLock is true, the commands in
            // this file that check it show the 00004 message and return.
            if (isLock == false)
            {
                tsbLock.Image = Image.FromFile(Application.StartupPath + "\\unlock.png");
                isLock = true;
                tsbLock.ToolTipText = PublicVariable.iniOthers.ReadValue(strSection, "00001");
            }
            else
            {
                tsbLock.Image = Image.FromFile(Application.StartupPath + "\\lock.png");
                tsbLock.ToolTipText = PublicVariable.iniOthers.ReadValue(strSection, "00000");
                isLock = false;
            }
        }

        private void tsbWrite_Click(object sender, EventArgs e)
        {
            if (isLock == true)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                return;
            }
            else
            {
                // IsUploadCurrentGroup stays true while the download dialog is open. It is reset
                // afterwards whether or not the dialog was shown.
                PublicVariable.IsUploadCurrentGroup = true;
                bool flag = false;
                // Compares the edited matrix with groupCheckNeedSendAddress. The break leaves only
                // the inner loop, so scanning continues, but once flag is true it stays true. If
                // the matrices match, the message keyed 00002 is shown instead.
                for (int i = 0; i < 64; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        if (PublicVariable.groupAddressInfo[j, i] != PublicVariable.groupCheckNeedSendAddress[j, i])
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag == true)
                {
                    if (isFlicker == true)
                    {
                        tsl6.Tag = 0;
                        chbFlicker_CheckedChanged(tsl6, null);
                        picFlickerA.Visible = false;
                        picFlickerG.Visible = false;
                    }
                    PublicFunction.TimeBetwnNext(500);
                    // Copies column i of groupAddressInfo into address i's GroupInclude, so
                    // GroupInclude[j] is 1 when that address is in group j. FrmDownloadShow then
                    // receives DL with these values, an empty byte array and the number 1.
                    for (int i = 0; i < 64; i++)
                    {
                        DALI.AddressInfo ad = DL.addressinfo[i];
                        for (int j = 0; j < 16; j++)
                        {
                            ad.GroupInclude[j] = PublicVariable.groupAddressInfo[j, i];
                        }
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    byte[] searchinformation = new byte[0];
                    FrmDownloadShow frm = new FrmDownloadShow(address, searchinformation, DL, 1);
                    frm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
                PublicVariable.IsUploadCurrentGroup = false;
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // Stops any flicker the same way tsl1_Click does, then broadcasts the level selected
            // in tslcbAll.
            if (isFlicker == true)
            {
                tsl6.Tag = 0;
                chbFlicker_CheckedChanged(tsl6, null);
                picFlickerA.Visible = false;
                picFlickerG.Visible = false;
            }
            PublicFunction.TimeBetwnNext(500);
            broacaseAll(tslcbAll.SelectedIndex);
        }
        private void broacaseAll(int SelectIndex)
        {
            // Scales the combo index to the ArayDALIPercent index using integer arithmetic. For
            // example, index 50 gives 50 * 255 / 100 = 127, and index 100 gives 255. The string
            // has 3 and 0 where the group command has 2 and the group number.
            try
            {
                if (isLock == true)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // btnAll is disabled during the write and re-enabled after the try, so an
                // exception does not leave it disabled.
                btnAll.Enabled = false;
                string value = "FE";
                value = PublicVariable.ArayDALIPercent[SelectIndex * 255 / 100].ToString();
                string strData = "0 13 255 255 3 0 1 " + value + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.Priority_Low, 6, false, strData);
                // iniStatue receives true only when tslcbAll's index is 0. This test reads the
                // combo box directly, not the SelectIndex argument.
                if (tslcbAll.SelectedIndex > 0)
                {
                    iniStatue(false);
                }
                else
                {
                    iniStatue(true);
                }
            }
            catch
            {
            }
            btnAll.Enabled = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        private void tslcbAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while isOpen is set. Otherwise it saves the three indices as
            // "all-max-min" (for example "50-10-0") through DeviceInfo.UpdataDALIPersonIndex for
            // DeviceIndex, ignoring the result. It then caches the max and min indices and
            // broadcasts at once. The null arguments to btnAll_Click are fine because it uses
            // neither.
            if (isOpen == true) return;
            string PersonalValue = "";
            PersonalValue = tslcbAll.SelectedIndex.ToString() + "-" + cbMax.SelectedIndex.ToString() + "-" + cbMin.SelectedIndex.ToString();
            if (DeviceInfo.UpdataDALIPersonIndex(PersonalValue, DeviceIndex))
            {
            }
            MaxOutputIndex = cbMax.SelectedIndex;
            MinOutputIndex = cbMin.SelectedIndex;
            btnAll_Click(null, null);
        }

        private void chbHint_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same Tag toggle as chbRemarkvalue_CheckedChanged but drives isShowRemark;
            // Tag 0 after the click means remarks are shown.
            int tag = System.Convert.ToInt32((sender as ToolStripButton).Tag);
            if (tag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isShowRemark = false;
            }
            else if (tag == 1)
            {
                (sender as ToolStripButton).Tag = 0;
                isShowRemark = true;
            }
            (sender as ToolStripButton).Image = this.imgs.Images[System.Convert.ToInt32((sender as ToolStripButton).Tag)];
        }

        private void tslOff_Click(object sender, EventArgs e)
        {
            // When locked, shows 00004. With a device selected it returns without doing anything;
            // otherwise it shows the message keyed 00005.
            if (isLock == true)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                return;
            }
            else
            {
                if (isSelectDevice == true)
                {
                    return;
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00005"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
        }
        private void btnClearGroup_Click(object sender, EventArgs e)
        {
            // Removes group memberships for the current selection after confirmation. In device
            // mode it first checks whether the selected address is in any of the 16 groups. An
            // absent address, or one in no group, gets the 00006 message.
            if (isSelectDevice == true && isSelectGroup == false)
            {
                DALI.AddressInfo ad = DL.addressinfo[SelAddressTag];
                if (ad.IsExsit)
                {
                    bool flag = false;
                    for (int i = 0; i < 16; i++)
                    {
                        if (PublicVariable.groupAddressInfo[i, SelAddressTag] == 1)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag == true)
                    {
                        if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00008"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            ClearSelectedAddressGroupMembers();
                        }
                    }
                    else
                    {
                        MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00006"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    }
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00006"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
            else if (isSelectGroup == true && isSelectDevice == false)
            {
                // In group mode the group button's image tag decides the action. Tag 0 means no
                // members and shows 00007; tag 1 asks for confirmation with 00009; other tags do
                // nothing.
                Button button = (Button)(this.Controls.Find("pnlG" + System.Convert.ToString(GroupID), true)[0] as Button);
                if (System.Convert.ToInt32(button.Image.Tag) == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00007"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
                else if (System.Convert.ToInt32(button.Image.Tag) == 1)
                {
                    if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00009"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        ClearSetectedGroupAddressMembers();
                    }
                }
            }
        }
        private void ClearSetectedGroupAddressMembers()
        {
            // Removes each existing address from the current group. For each one it resets the
            // btnA text to "+" and the panel to 1.png or a break image with tag 1. Entries for
            // addresses whose IsExsit is false are left as they are. Finally the group button gets
            // 3.png and tag 0.
            for (int i = 0; i < 64; i++)
            {
                DALI.AddressInfo ad = DL.addressinfo[i];
                if (ad.IsExsit)
                {
                    if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                    {
                        Button btn = (Button)(this.Controls.Find("btnA" + System.Convert.ToString(i), true)[0] as Button);
                        btn.Text = "+";
                        Button pnl = (Button)(this.Controls.Find("pnlA" + System.Convert.ToString(i), true)[0] as Button);
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                        if (ad.isBarretterBreak)
                        {
                            pnl.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (ad.isLampBreak)
                        {
                            pnl.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        pnl.Image.Tag = 1;
                        PublicVariable.groupAddressInfo[GroupID, i] = 0;
                    }
                }
            }
            Button button = (Button)(this.Controls.Find("pnlG" + System.Convert.ToString(GroupID), true)[0] as Button);
            button.Image = Image.FromFile(Application.StartupPath + "\\3.png");
            button.Image.Tag = 0;
        }
        private void ClearSelectedAddressGroupMembers()
        {
            // Removes the selected address from all 16 groups and sets every btnG text to "+".
            // Group buttons tagged 2 are redrawn from their remaining members: none left gives
            // 3.png and tag 0, otherwise 4.png and tag 1. Buttons with other tags keep their
            // image.
            for (int i = 0; i < 16; i++)
            {
                PublicVariable.groupAddressInfo[i, SelAddressTag] = 0;
                Button btn = (Button)(this.Controls.Find("btnG" + System.Convert.ToString(i), true)[0] as Button);
                Button pnl = (Button)(this.Controls.Find("pnlG" + System.Convert.ToString(i), true)[0] as Button);
                btn.Text = "+";
                if (System.Convert.ToInt32(pnl.Image.Tag) == 2)
                {
                    bool flag = true;
                    for (int j = 0; j < 64; j++)
                    {
                        if (PublicVariable.groupAddressInfo[i, j] == 1)
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag == true)
                    {
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnl.Image.Tag = 0;
                    }
                    else
                    {
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                        pnl.Image.Tag = 1;
                    }
                }
            }
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // After confirmation, resets the whole editor in memory. Existing addresses go to
            // 1.png or a break image with tag 1, absent ones go to 3.png with tag 0, and every
            // btnA is hidden.
            if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00010"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                for (int i = 0; i < 64; i++)
                {
                    Button pnl = (Button)(this.Controls.Find("pnlA" + System.Convert.ToString(i), true)[0] as Button);
                    Button btn = (Button)(this.Controls.Find("btnA" + System.Convert.ToString(i), true)[0] as Button);
                    DALI.AddressInfo ad = DL.addressinfo[i];
                    if (ad.IsExsit)
                    {
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                        if (ad.isBarretterBreak)
                        {
                            pnl.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (ad.isLampBreak)
                        {
                            pnl.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        pnl.Image.Tag = 1;
                    }
                    else
                    {
                        pnl.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnl.Image.Tag = 0;
                    }
                    btn.Visible = false;
                }
                for (int i = 0; i < 16; i++)
                {
                    // Each group button is reset and its 64 entries in groupAddressInfo are
                    // zeroed. The tag is set before the image is replaced; Convert.ToInt32 reads
                    // the new image's null Tag as 0, which matches the empty state.
                    Button pnlG = (Button)(this.Controls.Find("pnlG" + System.Convert.ToString(i), true)[0] as Button);
                    Button btnG = (Button)(this.Controls.Find("btnG" + System.Convert.ToString(i), true)[0] as Button);
                    pnlG.Image.Tag = 0;
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                    btnG.Visible = false;
                    for (int j = 0; j < 64; j++)
                    {
                        PublicVariable.groupAddressInfo[i, j] = 0;
                    }
                }
                // The selection is cleared along with dgvState's rows, and btnClearGroup is
                // disabled because nothing is selected.
                isSelectDevice = false;
                isSelectGroup = false;
                dgvState.Rows.Clear();
                btnClearGroup.Enabled = false;
            }

        }
        private void btnClearGroup_MouseHover(object sender, EventArgs e)
        {
            // Both hover handlers read their tooltip text from the Public section at hover time,
            // under keys 00031 and 00032.
            toolTip1.SetToolTip(btnClearGroup, PublicVariable.iniOthers.ReadValue("Public", "00031"));
        }

        private void btnClearAll_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(btnClearAll, PublicVariable.iniOthers.ReadValue("Public", "00032"));
        }

        private void chbDrag_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void pnlG0_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only Button payloads, like pnlA0_DragEnter, and also turns the group
            // button's flat border red to mark it as the drop target. This handler does not
            // restore the colour.
            if (e.Data.GetDataPresent(typeof(Button)))
            {
                e.Effect = DragDropEffects.Copy;
                Button pannel = sender as Button;
                pannel.FlatAppearance.BorderColor = Color.Red;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
