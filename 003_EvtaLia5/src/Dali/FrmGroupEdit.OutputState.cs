/*
 * Keeps the on/off output state of 64 DALI addresses and 16 groups in shared PublicVariable arrays
 * and repaints the form's address buttons (pnlA0..pnlA63) and group buttons (pnlG0..pnlG16 range
 * 0..15) from that state and from DL.addressinfo. Group membership is the matrix
 * PublicVariable.groupAddressInfo[group, address], where 1 means member; dragging an address
 * button onto a group button writes into it, and showDgv lists it for the current selection. Each
 * button image's Tag holds a small code (0 empty or absent, 1 or 2 off, 4 on) that later repaint
 * passes read back to decide whether a group has members. The selection flags isSelectDevice and
 * isSelectGroup, with SelAddressTag or GroupID, decide which branch OutPutClickState and showDgv
 * take.
 */
namespace EvtaLia._5
{
    #region using

    using System;
    using System.Windows.Forms;
    using System.Drawing;

    #endregion

    //==========================================================================

    public partial class FrmGroupEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Drop handler for group buttons; the drag source is not read from e.Data but from
        /// myButton, which pnlG0_MouseDown stores before starting the drag. Only a source whose
        /// Name contains "pnlA" changes membership; the sender must be a Button whose Tag is the
        /// group index.
        /// </summary>
        private void pnlG0_DragDrop(object sender, DragEventArgs e)
        {
            if (myButton != null)
            {
                string buttonName = myButton.Name.ToString();
                if (buttonName.Contains("pnlA"))
                {
                    // The address button's Tag is its address index and the group button's Tag its
                    // group index; for example, dropping the address tagged 5 on the group tagged
                    // 2 makes groupAddressInfo[2, 5] equal 1.
                    int pnlA_id = Convert.ToInt32(myButton.Tag);
                    int pnlG_id = Convert.ToInt32((sender as Button).Tag);

                    // Only a 0 entry is changed to 1, so a drop can add membership but never
                    // removes it.
                    if (PublicVariable.groupAddressInfo[pnlG_id, pnlA_id] == 0)
                    {
                        PublicVariable.groupAddressInfo[pnlG_id, pnlA_id] = 1;
                    }

                    // Every checked chbA box adds its address to the same group as well, so one
                    // drop can add many addresses. Controls.Find(...)[0] throws if any of
                    // chbA0..chbA63 is missing from the form.
                    for (int i = 0; i < 64; i++)
                    {
                        CheckBox chbThis = (CheckBox)this.Controls.Find("chbA" + Convert.ToString(i), true)[0];
                        if (chbThis.Checked)
                        {
                            if (PublicVariable.groupAddressInfo[pnlG_id, i] == 0)
                            {
                                PublicVariable.groupAddressInfo[pnlG_id, i] = 1;
                            }
                        }

                    }


                    // A group button whose image Tag is 0 (no members yet) gets 4.png and Tag 1,
                    // the same image and Tag that iniStatue gives a non-empty group in the off
                    // state.
                    Button pnlGThis = (Button)this.Controls.Find("pnlG" + Convert.ToString(pnlG_id), true)[0];
                    if (Convert.ToInt32(pnlGThis.Image.Tag) == 0)
                    {
                        pnlGThis.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                        pnlGThis.Image.Tag = 1;
                    }
                    // With a group selected, address buttons whose address now belongs to the
                    // selected group GroupID switch from "+" to "-". GroupID need not equal the
                    // drop target pnlG_id, so a drop on another group only changes buttons for
                    // addresses already in GroupID.
                    if (isSelectGroup && !isSelectDevice)
                    {
                        Button btnA = (Button)this.Controls.Find("btnA" + Convert.ToString(pnlA_id), true)[0];
                        if (PublicVariable.groupAddressInfo[GroupID, pnlA_id] == 1)
                        {
                            if (btnA.Text == "+")
                            {
                                btnA.Text = "-";
                            }
                        }

                        for (int i = 0; i < 64; i++)
                        {
                            CheckBox chbThis = (CheckBox)this.Controls.Find("chbA" + Convert.ToString(i), true)[0];
                            if (chbThis.Checked)
                            {
                                btnA = (Button)this.Controls.Find("btnA" + Convert.ToString(i), true)[0];
                                if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                                {
                                    if (btnA.Text == "+")
                                    {
                                        btnA.Text = "-";
                                    }
                                }
                            }
                        }
                    }


                }
                // The Copy effect is set whenever myButton is non-null, whatever kind of button
                // was dragged.
                e.Effect = DragDropEffects.Copy;


            }


        }
        /// <summary>
        /// Toolbar toggle: the ToolStripButton's Tag flips 0 to 1 (isOutput false) or 1 to 0
        /// (isOutput true), and its image is taken from imgs at the new Tag index. A Tag other than
        /// 0 or 1 leaves isOutput unchanged and uses that value as the image index.
        /// </summary>
        private void chbClick_CheckedChanged(object sender, EventArgs e)
        {
            int iTag = Convert.ToInt32((sender as ToolStripButton).Tag);
            if (iTag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isOutput = false;
            }
            else if (iTag == 1)
            {
                (sender as ToolStripButton).Tag = 0;
                isOutput = true;
            }

            (sender as ToolStripButton).Image = imgs.Images[Convert.ToInt32((sender as ToolStripButton).Tag)];
            // The isCheckChange flag is set before calling the handlers of tsl6, tsl7 and tsl8,
            // each with its Tag first reset to 0, and cleared afterwards, so a nested call that
            // reaches this block while the flag is set skips it instead of recursing.
            if (!isCheckChange)
            {
                isCheckChange = true;
                tsl6.Tag = 0;
                chbFlicker_CheckedChanged(tsl6, null);
                tsl7.Tag = 0;
                chbOther_CheckedChanged(tsl7, null);
                tsl8.Tag = 0;
                tsbDimming_Click(tsl8, null);
                isCheckChange = false;
            }

        }
        /// <summary>
        /// Resets the screen: clears both selection flags, hides the two flicker pictures, and sets
        /// every address and group output state to 0 when isOff is true or to 1 otherwise,
        /// repainting all 64 address and 16 group buttons to match.
        /// </summary>
        private void iniStatue(bool isOff)
        {
            isSelectDevice = false;
            isSelectGroup = false;

            picFlickerA.Visible = false;
            picFlickerG.Visible = false;
            if (isOff)
            {
                for (int i = 0; i < 64; i++)
                {

                    Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    Button btnA = (Button)this.Controls.Find("btnA" + Convert.ToString(i), true)[0];
                    DALI.AddressInfo gDali = DL.addressinfo[i];
                    // Addresses that do not exist get 3.png and Tag 0; existing ones get the off
                    // image, then a break image overrides it, with isLampBreak applied last so
                    // 19.png wins when both break flags are set.
                    if (gDali.IsExsit)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                        if (gDali.isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (gDali.isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        // Tag 1 marks an existing address even when a break image is shown.
                        pnlA.Image.Tag = 1;
                    }
                    else
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlA.Image.Tag = 0;
                    }
                    // The +/- buttons are hidden because the selection flags were just cleared.
                    btnA.Visible = false;

                    PublicVariable.DALIAddressStatue[i] = 0;
                }

                for (int i = 0; i < 16; i++)
                {

                    Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                    Button btnG = (Button)this.Controls.Find("btnG" + Convert.ToString(i), true)[0];
                    // A group counts as non-empty as soon as one entry in its row equals 1; the
                    // scan stops there. An empty group gets 3.png and Tag 0, which
                    // OutPutClickState later reads to keep it drawn as empty.
                    bool isHave = false;
                    for (int j = 0; j < 64; j++)
                    {
                        if (PublicVariable.groupAddressInfo[i, j] == 1)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (isHave)
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                        pnlG.Image.Tag = 1;
                    }
                    else
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlG.Image.Tag = 0;
                    }

                    btnG.Visible = false;

                    // The group state is reset even for empty groups.
                    PublicVariable.DALIGroupStatue[i] = 0;
                }
            }
            else
            {
                // The on branch mirrors the off branch with 13.png for addresses, 12.png for
                // groups and state 1, but keeps image Tag 1 rather than the 4 that
                // OutPutClickState uses for on.
                for (int i = 0; i < 64; i++)
                {

                    Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    Button btnA = (Button)this.Controls.Find("btnA" + Convert.ToString(i), true)[0];
                    DALI.AddressInfo gDali = DL.addressinfo[i];
                    if (gDali.IsExsit)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                        if (gDali.isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (gDali.isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        pnlA.Image.Tag = 1;
                    }
                    else
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlA.Image.Tag = 0;
                    }
                    btnA.Visible = false;

                    PublicVariable.DALIAddressStatue[i] = 1;
                }

                for (int i = 0; i < 16; i++)
                {

                    Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                    Button btnG = (Button)this.Controls.Find("btnG" + Convert.ToString(i), true)[0];
                    bool isHave = false;
                    for (int j = 0; j < 64; j++)
                    {
                        if (PublicVariable.groupAddressInfo[i, j] == 1)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (isHave)
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                        pnlG.Image.Tag = 1;
                    }
                    else
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlG.Image.Tag = 0;
                    }

                    btnG.Visible = false;

                    PublicVariable.DALIGroupStatue[i] = 1;
                }
            }

        }
        /// <summary>
        /// Toggles and repaints output state for the current selection; it does nothing while
        /// isFlicker is set, and nothing when both or neither selection flag is set.
        /// </summary>
        private void OutPutClickState()
        {
            if (isFlicker) return;
            if (isSelectDevice && !isSelectGroup)
            {
                if (DL.addressinfo[SelAddressTag].IsExsit)
                {
                    // The selected address's state flips between 0 and 1 only when it exists and
                    // isOutput or isCloseOthers is true; otherwise the method only repaints.
                    if (isOutput || isCloseOthers)
                    {

                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                            PublicVariable.DALIAddressStatue[SelAddressTag] = 1;
                        else
                            PublicVariable.DALIAddressStatue[SelAddressTag] = 0;
                    }
                }
                // Repaints all addresses from DALIAddressStatue: on and existing gives 13.png with
                // Tag 4, off and existing gives 1.png with Tag 1, absent gives 3.png with Tag 0,
                // and break images override the first two.
                for (int i = 0; i < 64; i++)
                {
                    Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    DALI.AddressInfo gDali = DL.addressinfo[i];
                    if (PublicVariable.DALIAddressStatue[i] == 1)
                    {
                        if (gDali.IsExsit)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                            if (gDali.isBarretterBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (gDali.isLampBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            pnlA.Image.Tag = 4;
                        }
                        else
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                            pnlA.Image.Tag = 0;
                        }

                    }
                    else
                    {
                        if (gDali.IsExsit)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                            if (gDali.isBarretterBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (gDali.isLampBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            pnlA.Image.Tag = 1;
                        }
                        else
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                            pnlA.Image.Tag = 0;
                        }
                    }

                }

                // Group images keep their empty state: a Tag of 0 from earlier painting stays
                // 3.png, otherwise the image follows DALIGroupStatue. A single device toggle never
                // changes a group's state.
                for (int i = 0; i < 16; i++)
                {
                    Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                    if (Convert.ToInt32(pnlG.Image.Tag) != 0)
                    {
                        if (PublicVariable.DALIGroupStatue[i] == 1)
                        {
                            pnlG.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                            pnlG.Image.Tag = 4;
                        }
                        else
                        {
                            pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            pnlG.Image.Tag = 1;
                        }
                    }
                    else
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlG.Image.Tag = 0;
                    }
                }

                // The selected address is then drawn with a highlighted variant (14.png on, 2.png
                // off, 20.png or 21.png for breaks); its Tag keeps the value set in the loop
                // above.
                Button pnlA_SelectDevic = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressTag), true)[0];
                DALI.AddressInfo gDali_SelectDevic = DL.addressinfo[SelAddressTag];
                if (gDali_SelectDevic.IsExsit)
                {

                    if (PublicVariable.DALIAddressStatue[SelAddressTag] == 1)
                    {
                        pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\14.png");
                        if (gDali_SelectDevic.isBarretterBreak)
                        {
                            pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                        }
                        if (gDali_SelectDevic.isLampBreak)
                        {
                            pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                        }
                    }


                    else
                    {
                        // In the off case isBarretterBreak is checked last, so 20.png shows when
                        // both flags are set, while in the on case 21.png shows.
                        if (gDali_SelectDevic.isBarretterBreak || gDali_SelectDevic.isLampBreak) {
                            if (gDali_SelectDevic.isLampBreak)
                            {
                                pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                            }
                            if (gDali_SelectDevic.isBarretterBreak)
                            {
                                pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                            }

                        }
                        else
                        {
                            pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\2.png");
                        }
                    }
                }
                else
                {
                    // A selected address that does not exist gets 6.png and Tag 0.
                    pnlA_SelectDevic.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    pnlA_SelectDevic.Image.Tag = 0;
                }
            }
            else if (isSelectGroup && !isSelectDevice)
            {
                // The selected group's button is looked up before the repaint loops, which replace
                // its Image before it is read again.
                Button pnlG_SelectGroup = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];

                if (isOutput || isCloseOthers)
                {
                    // Toggling a group writes the new state to every member address and to the
                    // group; for example, group 3 off with members 1 and 7 leaves addresses 1 and
                    // 7 and group 3 all at 1. Addresses outside the group keep their state.
                    if (PublicVariable.DALIGroupStatue[GroupID] == 0)
                    {
                        for (int i = 0; i < 64; i++)
                        {
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                PublicVariable.DALIAddressStatue[i] = 1;
                            }
                        }
                        PublicVariable.DALIGroupStatue[GroupID] = 1;
                    }

                    else
                    {
                        for (int i = 0; i < 64; i++)
                        {
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                PublicVariable.DALIAddressStatue[i] = 0;
                            }
                        }
                        PublicVariable.DALIGroupStatue[GroupID] = 0;
                    }
                }
                // Addresses in the selected group use member images: on gives 16.png with Tag 4,
                // off gives 8.png with Tag 2, and breaks give 22.png or 23.png; non-members use
                // the same images and Tags as the device branch.
                for (int i = 0; i < 64; i++)
                {
                    Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    DALI.AddressInfo gDali = DL.addressinfo[i];
                    if (gDali.IsExsit)
                    {
                        if (PublicVariable.DALIAddressStatue[i] == 1)
                        {

                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                            if (gDali.isBarretterBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (gDali.isLampBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            pnlA.Image.Tag = 4;
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\16.png");
                                if (gDali.isBarretterBreak)
                                {
                                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                }
                                if (gDali.isLampBreak)
                                {
                                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                }
                                pnlA.Image.Tag = 4;
                            }
                        }
                        else
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                            if (gDali.isBarretterBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (gDali.isLampBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            pnlA.Image.Tag = 1;
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\8.png");
                                if (gDali.isBarretterBreak)
                                {
                                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                }
                                if (gDali.isLampBreak)
                                {
                                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                }
                                pnlA.Image.Tag = 2;
                            }

                        }
                    }
                    else
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlA.Image.Tag = 0;
                    }

                }

                // Groups are repainted as in the device branch, keeping Tag 0 groups empty.
                for (int i = 0; i < 16; i++)
                {
                    Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                    if (Convert.ToInt32(pnlG.Image.Tag) != 0)
                    {
                        if (PublicVariable.DALIGroupStatue[i] == 1)
                        {
                            pnlG.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                            pnlG.Image.Tag = 4;
                        }
                        else
                        {
                            pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            pnlG.Image.Tag = 1;
                        }
                    }
                    else
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlG.Image.Tag = 0;
                    }
                }
                // The selected group's highlight depends on the Tag just set by the loop: 15.png
                // with Tag 4 when on, 5.png with Tag 1 when off, and 6.png with Tag 0 when it has
                // no members.
                if (Convert.ToInt32(pnlG_SelectGroup.Image.Tag) != 0)
                {
                    if (PublicVariable.DALIGroupStatue[GroupID] == 1)
                    {
                        pnlG_SelectGroup.Image = Image.FromFile(Application.StartupPath + "\\15.png");
                        pnlG_SelectGroup.Image.Tag = 4;
                    }
                    else
                    {
                        pnlG_SelectGroup.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                        pnlG_SelectGroup.Image.Tag = 1;
                    }
                }
                else
                {
                    pnlG_SelectGroup.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    pnlG_SelectGroup.Image.Tag = 0;
                }
            }
        }

        /// <summary>
        /// Starts a drag from an address or group button: when isLock is set it only shows a
        /// message read from the ini file under strSection and key "00004"; otherwise, when isDrag
        /// is set, the sender is stored in myButton for pnlG0_DragDrop and a Copy drag begins, and
        /// DoDragDrop returns only once the drag ends.
        /// </summary>
        private void pnlG0_MouseDown(object sender, MouseEventArgs e)
        {
            if (isLock)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            else
            {
                if (isDrag)
                {
                    Button myA = (Button)sender;
                    if (myA == null) return;
                    myButton = myA;
                    ((Button)sender).DoDragDrop(myA, DragDropEffects.Copy);
                }
            }
        }
        /// <summary>
        /// Fills dgvState with the membership of the current selection: for a selected address, one
        /// row per group containing it, labelled from 1 (group 0 is "G1"); for a selected group,
        /// one row per member address, labelled from 0 ("A0").
        /// </summary>
        private void showDgv()
        {
            dgvState.Rows.Clear();
            dgvState.Visible = true;
            if (isSelectDevice && !isSelectGroup)
            {
                for (int i = 0; i < 16; i++)
                {
                    if (PublicVariable.groupAddressInfo[i, SelAddressTag] == 1)
                    {
                        string s = "G";
                        s += (i + 1).ToString();
                        object[] obj = { s };
                        dgvState.Rows.Add(obj);
                    }
                }
                // The header is the ini text followed by "/" and the row count; an address in
                // groups 0 and 5 gives rows G1 and G6 and a header ending in "/2".
                cl1.HeaderText = PublicVariable.iniOthers.ReadValue("Public", "00033") + "/" + dgvState.RowCount;
            }
            else if (isSelectGroup && !isSelectDevice)
            {
                for (int i = 0; i < 64; i++)
                {
                    if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                    {
                        string s = "A";
                        s += i.ToString();
                        object[] obj = { s };
                        dgvState.Rows.Add(obj);
                    }
                }
                // With neither selection branch taken, the grid stays cleared but visible and the
                // header is left unchanged.
                cl1.HeaderText = PublicVariable.iniOthers.ReadValue("Public", "00034") + "/" + dgvState.RowCount;
            }

        }
    }

}
