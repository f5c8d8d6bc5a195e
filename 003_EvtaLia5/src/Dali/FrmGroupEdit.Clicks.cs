/*
 * Drives the group-editing form's grid of 64 address buttons (pnlA0–pnlA63, each with an
 * add/remove button btnA) and 16 group buttons (pnlG0–pnlG15, each with a btnG). Clicks, hovers
 * and mouse-leaves redraw these buttons from the shared tables PublicVariable.groupAddressInfo,
 * DALIAddressStatue and DALIGroupStatue and from DL.addressinfo. Clicking an address makes it the
 * selection, loads its group memberships and may send an on/off command or open a dimming dialog.
 * The +/− buttons edit groupAddressInfo directly. Each button's drawing state lives in its
 * Image.Tag as an integer: 0 empty or absent, 1 normal, 2 selection or membership mark, 3 hover
 * highlight, and 4 lit; later handlers read that Tag back to choose the next picture.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using EIBA.Interop.Falcon;
using System.Drawing;
using System.Diagnostics;

namespace EvtaLia._5
{
    public partial class FrmGroupEdit : Form
    {
        private DALI DL;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnClearGroup;
        private System.Windows.Forms.ComboBox cbMax;
        private System.Windows.Forms.ComboBox cbMin;

        /// <summary>
        /// Per-address remark text, indexed by address 0–63; a null or empty entry adds no remark
        /// line to the hover tooltip.
        /// </summary>
        private string[] StrDeviceRemark;
        private int GroupID = 0;//保存该组ID 编组用到

        private int SelAddressTag = 0;//保存上次点击的按钮Tag，此Tag就相等于Address ；选中某一组时，置为-1
        /// <summary>
        /// With isSelectDevice, says whether a group or a single address is the current selection;
        /// the click handler sets exactly one of the two.
        /// </summary>
        private bool isSelectGroup = false;
        private bool isSelectDevice = false;//是否选中一个组/设备
        /// <summary>
        /// When true, the click and toggle handlers show the localized message "00004" and return
        /// without changing anything.
        /// </summary>
        private bool isLock = false;
        /// <summary>
        /// INI section used to look up this form's messages.
        /// </summary>
        private string strSection = "Group";
        /// <summary>
        /// Gates the hover tooltips; when false they are set to an empty string.
        /// </summary>
        private bool isShowRemark;
        /// <summary>
        /// With isCloseOthers, decides whether TurnOnAndOffAddress sends anything; if both are
        /// false it returns at once.
        /// </summary>
        private bool isOutput;
        /// <summary>
        /// When set, an address click redraws the grid through returnFilckerStatue and may start
        /// twinkleForUSB, and TurnOnAndOffAddress sends nothing.
        /// </summary>
        private bool isFlicker;
        private bool isCloseOthers;
        /// <summary>
        /// When set, clicking an existing address opens FrmDALIDimming instead of sending an on/off
        /// command.
        /// </summary>
        private bool isChooseDimming;
        //当点击闪烁后，有左键点击闪烁灯，那么就停止所有闪烁
        private bool isStopFlicker = false;
        /// <summary>
        /// Only ever reset to false in these handlers.
        /// </summary>
        private bool isStopTimer = false;
        /// <summary>
        /// Records the address or GroupID that was selected before the click, so the previous
        /// selection can be recalled.
        /// </summary>
        private int SelAddressBeforFlicker = 0;
        /// <summary>
        /// Set when a click lands on a different address than the current one, or whenever a group
        /// was selected; cleared when the same address is clicked again.
        /// </summary>
        private bool isChangedAddresWhenFlicker = false;
        /// <summary>
        /// Records what was selected before the current click: 1 for an address, 2 for a group;
        /// otherwise left unchanged.
        /// </summary>
        private int isSelDeviceOrGroupBeforClick = 0;
        /// <summary>
        /// When true, the next address click clears isStopFlicker, isStopTimer and this flag
        /// itself, so flicker handling starts over.
        /// </summary>
        private bool ReFlicker = false;
        #region 点击单个设备
        /// <summary>
        /// Handles clicks on an address button or its label. A label is mapped to its button by
        /// finding "pnlA" plus the label's Tag. The handler first updates the flicker flags, then
        /// makes the address the selection and redraws the address and all 16 group buttons.
        /// Afterwards it may switch the device, redraw for flicker, twinkle the address, or open
        /// the dimming dialog. Any exception, including one from a sender that is neither a Button
        /// nor a Label, is written to Debug and swallowed.
        /// </summary>
        private void pnlA0_Click(object sender, EventArgs e)
        {
            try
            {
                #region 如果锁定则无法选中设备
                if (isLock)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                                            MessageBoxDefaultButton.Button2);
                    return;
                }
                #endregion
                Button btn = null;
                if (sender is Button)
                {
                    btn = sender as Button;
                }
                else if (sender is Label)
                {
                    btn = this.Controls.Find("pnlA" + (sender as Label).Tag.ToString(), true)[0] as Button;
                }
                // Flicker toggle: clicking the address that is already selected sets
                // isStopFlicker, and a twinkle is sent further down. Example: SelAddressTag is 5
                // and the flag is false; clicking 5 sets it true and sends twinkleForUSB(1, 5).
                // Clicking 5 again takes the else branch and clears the flag, so no twinkle is
                // sent.
                if (!isStopFlicker)
                {
                    if (SelAddressTag == Convert.ToInt32(btn.Tag))
                    {
                        isStopFlicker = true;
                    }
                    else
                    {
                        isStopFlicker = false;
                    }
                    //如果所选不是当前在闪的灯，那么就设置状态为需要改变
                    if (!isStopFlicker)
                    {
                        isChangedAddresWhenFlicker = true;
                        if (isSelectDevice)
                        {
                            SelAddressBeforFlicker = SelAddressTag;
                        }
                        else if (isSelectGroup)
                        {
                            SelAddressBeforFlicker = GroupID;
                        }
                    }
                    else
                    {
                        isChangedAddresWhenFlicker = false;
                    }
                }
                else
                {
                    //如果点击状态是已经点击闪烁后的灯，那么就停止闪烁
                    isStopTimer = false;
                    isStopFlicker = false;
                }
                if (isSelectDevice)
                {
                    isSelDeviceOrGroupBeforClick = 1;
                }
                else if (isSelectGroup)
                {
                    isSelDeviceOrGroupBeforClick = 2;
                    isStopFlicker = false;
                    isChangedAddresWhenFlicker = true;
                }
                if (ReFlicker)
                {
                    isStopFlicker = false;
                    isStopTimer = false;
                    ReFlicker = false;
                }
                // broacaseAll(0) runs before the new address is stored, so it acts while the old
                // selection is still in place.
                if (isCloseOthers)
                {
                    broacaseAll(0);
                }
                btnClearGroup.Enabled = true;
                //设备被选中，灯灭
                SelAddressTag = Convert.ToInt32(btn.Tag);
                isSelectDevice = true;
                isSelectGroup = false;
                DALI.AddressInfo ai = DL.addressinfo[Convert.ToInt32(btn.Tag)];
                // For an existing address, a lamp or ballast fault picture replaces the normal
                // one. The barretter image is assigned last, so it wins when both fault flags are
                // set. With no fault, the picture changes only if the stored status is 0.
                if (ai.IsExsit)//如果设备有，即地址
                {
                    #region 显示地址故障
                    if (ai.isBarretterBreak || ai.isLampBreak)
                    {
                        if (ai.isLampBreak)
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                        }
                        if (ai.isBarretterBreak)
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                        }

                    }
                    else
                    {
                        //地址亮 灄
                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                            btn.Image = Image.FromFile(Application.StartupPath + "\\2.png");
                    }
                    #endregion
                    // Tag 1 is set even when the image above was left unchanged, in which case it
                    // is written onto the button's existing image.
                    btn.Image.Tag = 1;//1 表示Down，可以Up
                }
                else
                {
                    btn.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    btn.Image.Tag = 0;
                }
                //刷新组
                int i = 0;
                Button bb;
                // Rebuilds the 16 group buttons for the chosen address. The btnG toggles are shown
                // only when the address exists. Any pnlG still marked 2 from an earlier selection
                // is reset to 1 first, and then groups whose groupAddressInfo[group, address] is 1
                // get a "-" and a Tag 2 mark. When the address is absent, the pnlG pictures are
                // left as they were.
                for (; i < 16; i++)
                {
                    bb = (Button)this.Controls.Find("btnG" + Convert.ToString(i), true)[0];
                    Button bb2 = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                    if (ai.IsExsit)
                    {
                        bb.Visible = true;
                    }
                    else
                    {
                        bb.Visible = false;
                    }
                    if (ai.IsExsit)//如果设备DEVICE存在
                    {
                        //处理地址选择状态被恢复
                        if (Convert.ToInt32(bb2.Image.Tag) == 2)
                        {
                            bb2.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            bb2.Image.Tag = 1;
                        }
                        //判断组中是否有该地址
                        bool isHaveAddress = false;
                        if (PublicVariable.groupAddressInfo[i, SelAddressTag] == 1)
                        {
                            isHaveAddress = true;
                        }
                        if (isHaveAddress)
                        {
                            bb.Text = "-";
                            bb2.Image = Image.FromFile(Application.StartupPath + "\\9.png");
                            bb2.Image.Tag = 2;
                        }
                        else
                        {
                            bb.Text = "+";
                        }
                    }
                }
                //清空下面的设备调光按钮
                i = 0;
                // Hides the btnA add/remove button of every existing address, because those are
                // only meaningful while a group is selected.
                for (; i < 64; i++)
                {
                    bb = (Button)this.Controls.Find("btnA" + Convert.ToString(i), true)[0];
                    DALI.AddressInfo ai2 = DL.addressinfo[i];
                    if (ai2.IsExsit)
                    {
                        bb.Visible = false;
                    }
                }
                // GetCurrentClick and showDgv run after the selection fields have been updated, so
                // they see the new SelAddressTag.
                GetCurrentClick();
                showDgv();
                if (!isChooseDimming)
                {
                    if (ai.IsExsit)
                    {
                        TurnOnAndOffAddress();
                    }
                }
                OutPutClickState();
                if (isFlicker)//如果是闪烁，那么就只显示设备的状态
                {
                    returnFilckerStatue();
                }

                // Twinkles only when flicker mode is on and the same address was clicked twice.
                // SelAddressBeforFlicker then takes the new address.
                if (isStopFlicker && isFlicker)
                {
                    twinkleForUSB(1, Convert.ToByte(this.SelAddressTag));
                    SelAddressBeforFlicker = SelAddressTag;
                }
                // Dimming mode passes the address's lbPercent label to the dialog. The dialog is
                // modal, so the handler does not return until it is closed.
                if (isChooseDimming)
                {
                    if (ai.IsExsit)
                    {
                        Label lbPercent = (Label)this.Controls.Find("lbPercent" + btn.Tag.ToString(), true)[0];
                        FrmDALIDimming fg = new FrmDALIDimming(lbPercent, DL, Convert.ToInt32(btn.Tag));
                        fg.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Redraws the whole grid from the stored on/off status, for use in flicker mode. Every
        /// existing address is drawn lit (Tag 4) or unlit (Tag 1), and absent addresses are drawn
        /// empty (Tag 0). Groups keep Tag 0 if they were empty and otherwise follow
        /// DALIGroupStatue. Finally the current selection is redrawn on top. It does nothing unless
        /// exactly one of isSelectDevice and isSelectGroup is true.
        /// </summary>
        private void returnFilckerStatue()
        {
            int i;
            Button btn;
            DALI.AddressInfo ai;
            //返回显示设备状态
            if (isSelectDevice && !isSelectGroup)
            {
                #region 分别显示Address点和组点
                //改变Address状态，显示之前状态,其他的灯全部灭掉，只显示之前点击状态
                for (i = 0; i < 64; i++)
                {
                    btn = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    ai = DL.addressinfo[i];
                    //有灯且亮
                    if (ai.IsExsit)
                    {
                        // The fault checks come after the lit picture, and the lamp-break image is
                        // assigned last, so it wins when both fault flags are set.
                        if (PublicVariable.DALIAddressStatue[i] == 1)
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\13.png");

                            if (ai.isBarretterBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (ai.isLampBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            btn.Image.Tag = 4;
                        }
                        else
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                            if (ai.isBarretterBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (ai.isLampBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            btn.Image.Tag = 1;
                        }
                    }
                    else
                    {
                        btn.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        btn.Image.Tag = 0;
                    }
                }
                //此时改变闪烁Group的状态
                for (i = 0; i < 16; i++)
                {
                    Button pnlBtn = (Button)this.Controls.Find("pnlG" + Convert.ToInt32(i), true)[0];
                    // A group button already at Tag 0 stays empty; any other tag becomes 4 if the
                    // group's status is 1, and 1 otherwise.
                    if (Convert.ToInt32(pnlBtn.Image.Tag) != 0)
                    {
                        //亮 Group 12
                        if (PublicVariable.DALIGroupStatue[i] == 1)
                        {
                            pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                            pnlBtn.Image.Tag = 4;
                        }
                        else
                        {
                            pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            pnlBtn.Image.Tag = 1;
                        }
                    }
                    else
                    {
                        pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlBtn.Image.Tag = 0;
                    }
                }
                //将这次点击的设置成之前闪烁状态
                Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressTag), true)[0];
                DALI.AddressInfo aInfo = DL.addressinfo[SelAddressTag];
                if (aInfo.IsExsit)
                {
                    if (PublicVariable.DALIAddressStatue[SelAddressTag] == 1)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\14.png");
                        if (aInfo.isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                        }
                        if (aInfo.isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                        }
                    }
                    else
                    {
                        if (aInfo.isBarretterBreak || aInfo.isLampBreak)
                        {
                            if (aInfo.isLampBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                            }
                            if (aInfo.isBarretterBreak)
                            {
                                pnlA.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                            }
                        }
                        else
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\2.png");
                        }
                    }
                }
                else
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    pnlA.Image.Tag = 0;
                }
                #endregion
            }
            else if (isSelectGroup && !isSelectDevice)
            {
                #region 分别显示Group点和地址点
                //显示Group
                Button btnG = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];
                for (i = 0; i < 64; i++)
                {
                    btn = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                    ai = DL.addressinfo[i];
                    if (ai.IsExsit)
                    {
                        if (PublicVariable.DALIAddressStatue[i] == 1)
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                            if (ai.isBarretterBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (ai.isLampBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            btn.Image.Tag = 4;
                            // Members of GroupID get membership pictures, replacing the plain
                            // pictures set just above. Lit members keep Tag 4, and unlit members
                            // get Tag 2.
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\16.png");
                                if (ai.isBarretterBreak)
                                {
                                    btn.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                }
                                if (ai.isLampBreak)
                                {
                                    btn.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                }
                                btn.Image.Tag = 4;
                            }
                        }
                        else
                        {
                            btn.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                            if (ai.isBarretterBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (ai.isLampBreak)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            btn.Image.Tag = 1;
                            if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                            {
                                btn.Image = Image.FromFile(Application.StartupPath + "\\8.png");
                                if (ai.isBarretterBreak)
                                {
                                    btn.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                }
                                if (ai.isLampBreak)
                                {
                                    btn.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                }
                                btn.Image.Tag = 2;
                            }
                        }
                    }
                    else
                    {
                        btn.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        btn.Image.Tag = 0;
                    }

                }
                //此时改变闪烁Group的状态
                for (i = 0; i < 16; i++)
                {
                    Button pnlBtn = (Button)this.Controls.Find("pnlG" + Convert.ToInt32(i), true)[0];
                    if (Convert.ToInt32(pnlBtn.Image.Tag) != 0)
                    {
                        //亮 Group 12
                        if (PublicVariable.DALIGroupStatue[i] == 1)
                        {
                            pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                            pnlBtn.Image.Tag = 4;
                        }
                        else
                        {
                            pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                            pnlBtn.Image.Tag = 1;
                        }
                    }
                    else
                    {
                        pnlBtn.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                        pnlBtn.Image.Tag = 0;
                    }
                }
                //此时左边灯闪烁状态如果为亮的，那么就亮;否则该为最初状态
                if (Convert.ToInt32(btnG.Image.Tag) != 0)
                {
                    //亮 Group 12
                    if (PublicVariable.DALIGroupStatue[GroupID] == 1)
                    {
                        btnG.Image = Image.FromFile(Application.StartupPath + "\\15.png");
                        btnG.Image.Tag = 4;
                    }
                    else
                    {
                        btnG.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                        btnG.Image.Tag = 1;
                    }
                }
                else
                {
                    btnG.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    btnG.Image.Tag = 0;
                }
                #endregion
            }
        }
        /// <summary>
        /// Sends a switch command for the selected address. If its stored status is 0, the level
        /// comes from cbMax's index; otherwise it comes from cbMin's index, both through
        /// getValueByPerson. The request is a space-separated string holding SelAddressTag and that
        /// level, written at low priority through DL._ptrGroupDataTransfer. Nothing is sent if both
        /// isOutput and isCloseOthers are false, or if flicker mode is on.
        /// </summary>
        private void TurnOnAndOffAddress()
        {
            try
            {
                if (!isOutput && !isCloseOthers)
                {
                    return;
                }
                if (isFlicker)
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                //单地址 且 存在 亮或灭
                string strDot = "0";
                if (PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                    strDot = getValueByPerson(cbMax.SelectedIndex);
                else
                    strDot = getValueByPerson(cbMin.SelectedIndex);
                string str = "0 13 255 255 1 " + SelAddressTag.ToString() + " 1 " + strDot + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, Priority.priorityLow, 6, false, str);
            }
            catch { }
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region 点Group按钮，添加或去掉
        /// <summary>
        /// Toggles the clicked address (btn.Tag) in or out of the selected group GroupID. It
        /// updates groupAddressInfo, the address picture and the +/- text together, then recomputes
        /// the group button from the group's member count. A button text other than "+" or "-"
        /// changes nothing, but the group check below still runs.
        /// </summary>
        private void btnA0_Click(object sender, EventArgs e)
        {
            if (isLock)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button2);
                return;
            }
            #region 添加或去掉地址
            Button btn = sender as Button;//去掉或添加按钮
            int Address = Convert.ToInt32(btn.Tag);
            Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(Address), true)[0];
            Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];
            if (btn.Text == "+")
            {
                btn.Text = "-";
                pnlA.Image = Image.FromFile(Application.StartupPath + "\\8.png");
                DALI.AddressInfo ai = DL.addressinfo[Address];
                if (ai.isBarretterBreak)
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                }
                if (ai.isLampBreak)
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                }
                // Tag 2 marks the address as a member of the selected group; removing it sets Tag
                // 1.
                pnlA.Image.Tag = 2;
                PublicVariable.groupAddressInfo[GroupID, Address] = 1;
            }
            else if (btn.Text == "-")
            {
                btn.Text = "+";
                pnlA.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                DALI.AddressInfo ai = DL.addressinfo[Address];
                if (ai.isBarretterBreak)
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                }
                if (ai.isLampBreak)
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                }
                pnlA.Image.Tag = 1;
                PublicVariable.groupAddressInfo[GroupID, Address] = 0;
            }
            #endregion
            //查看在组里面是否有灯，和判断这个组的大小点状态
            bool isHaveAddress = true;
            for (int i = 0; i < 64; i++)
            {
                if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                {
                    isHaveAddress = false;
                }
            }
            if (Convert.ToInt32(pnlG.Image.Tag) == 0 && !isHaveAddress)
            {
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                pnlG.Image.Tag = 1;
            }
            if (isHaveAddress)
            {
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                pnlG.Image.Tag = 0;
            }
            showDgv();
        }
        #endregion
        #region 点击编组
        //获得所选择的组
        private void BtnG0_Click(object sender, EventArgs e)
        {
            if (isLock)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00004"), PublicVariable.StrInformation,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button2);
                return;
            }
            Button btn = sender as Button;//Group添加或去掉
            int Group = Convert.ToInt32(btn.Tag);
            Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(Group), true)[0];
            //如果是加号，那么就改成减
            if (btn.Text == "+")
            {
                btn.Text = "-";
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\9.png");
                pnlG.Image.Tag = 2;
                PublicVariable.groupAddressInfo[Group, SelAddressTag] = 1;
            }
            else if (btn.Text == "-")
            {
                btn.Text = "+";
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                pnlG.Image.Tag = 1;
                PublicVariable.groupAddressInfo[Group, SelAddressTag] = 0;
            }
            bool isHaveAddress = true;
            for (int i = 0; i < 64; i++)
            {
                if (PublicVariable.groupAddressInfo[Group, i] == 1)
                {
                    isHaveAddress = false;
                }
            }
            if (Convert.ToInt32(pnlG.Image.Tag) == 0 && !isHaveAddress)
            {
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                pnlG.Image.Tag = 1;
            }
            if (isHaveAddress)
            {
                pnlG.Image = Image.FromFile(Application.StartupPath + "\\3.png");
                pnlG.Image.Tag = 0;
            }
            showDgv();
        }
        #endregion
        #region 地址按钮悬停
        /// <summary>
        /// Hover over an address: highlights with Tag 3 every group that contains it and counts
        /// those groups. It then builds a tooltip from localized INI labels with the count, the
        /// four stored levels as percentages, and the remark if there is one. The tooltip is shown
        /// only when remarks are enabled and the address exists, yet the group highlighting happens
        /// in every case. pnlA0_MouseLeave undoes that highlighting.
        /// </summary>
        private void pnlA0_MouseHover(object sender, EventArgs e)
        {
            Button pnlA = sender as Button;
            int Address = Convert.ToInt32(pnlA.Tag);
            DALI.AddressInfo ai = DL.addressinfo[Address];
            string strRemark = "";
            int n = 0;
            int i = 0;
            for (; i < 16; i++)
            {
                Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                if (PublicVariable.groupAddressInfo[i, Address] == 1)
                {
                    n++;
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\11.png");
                    pnlG.Image.Tag = 3;
                }
            }
            strRemark = Address + "(" + PublicVariable.iniOthers.ReadValue("Public", "00021") + n.ToString() + " " + PublicVariable.iniOthers.ReadValue("Public", "00022") + ")\r\n";

            strRemark += PublicVariable.iniOthers.ReadValue("Public", "00023") + ":" + getPercent(ai.MIN_LEVEL_POS) + "\r\n";
            strRemark += PublicVariable.iniOthers.ReadValue("Public", "00024") + ":" + getPercent(ai.MAX_LEVEL_POS) + "\r\n";
            strRemark += PublicVariable.iniOthers.ReadValue("Public", "00025") + ":" + getPercent(ai.POWER_ON_LEVEL_POS) + "\r\n";
            strRemark += PublicVariable.iniOthers.ReadValue("Public", "00026") + ":" + getPercent(ai.SYSTEM_FAILURE_LEVEL_POS);
            if (StrDeviceRemark[Address] != null && StrDeviceRemark[Address] != "")
            {
                string str = StrDeviceRemark[Address].ToString();
                strRemark += "\r\n";
                strRemark += PublicVariable.iniOthers.ReadValue("Public", "00027") + ":" + str;
            }
            if (isShowRemark && ai.IsExsit)
                toolTip1.SetToolTip(pnlA, strRemark);
            else
                toolTip1.SetToolTip(pnlA, "");
        }
        /// <summary>
        /// Converts a stored level into a percentage on a logarithmic scale: 10 to the power of
        /// ((3·value − 3) / 253 − 1), rounded to 2 decimals. Example: 254 gives (762 − 3) / 253 − 1
        /// = 2, so 10² = "100%", and 1 gives 10⁻¹ = "0.1%". On any exception it returns an empty
        /// string.
        /// </summary>
        private string getPercent(int value)
        {
            try
            {
                int value1 = Convert.ToInt32(value);
                double Step1 = (3 * value1 - 3) / 253.0 - 1;
                double Step2 = Math.Round(Math.Pow(10, Step1), 2);
                return Step2.ToString() + "%";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Clears hover and membership marks (Tag 3 or 2) from every group and address, returning
        /// them to Tag 1. It then reapplies the lit pictures (Tag 4) from DALIGroupStatue and
        /// DALIAddressStatue. Groups at Tag 0 are never marked lit, but lit addresses are drawn
        /// whenever they exist.
        /// </summary>
        private void SelecetOutputWaysBackState()
        {
            //返回显示组
            for (int i = 0; i < 16; i++)
            {
                Button pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                if (Convert.ToInt32(pnlG.Image.Tag) == 3 || Convert.ToInt32(pnlG.Image.Tag) == 2)
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                    pnlG.Image.Tag = 1;
                }
                if (PublicVariable.DALIGroupStatue[i] == 1 && Convert.ToInt32(pnlG.Image.Tag) != 0)// 亮且是Group
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                    pnlG.Image.Tag = 4;
                }
            }
            //使有色显示的Block 恢复最初颜色
            for (int i = 0; i < 64; i++)
            {
                //返回显示地址
                Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                if (Convert.ToInt32(pnlA.Image.Tag) == 3 || Convert.ToInt32(pnlA.Image.Tag) == 2)
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                    DALI.AddressInfo ai = DL.addressinfo[i];
                    if (ai.isBarretterBreak)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                    }
                    if (ai.isLampBreak)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                    }
                    pnlA.Image.Tag = 1;
                }
                if (DL.addressinfo[i].IsExsit)
                {
                    if (PublicVariable.DALIAddressStatue[i] == 1)
                    {
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                        if (DL.addressinfo[i].isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                        }
                        if (DL.addressinfo[i].isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                        }
                        pnlA.Image.Tag = 4;
                    }
                }
            }
        }
        #region 停止获取焦点
        /// <summary>
        /// Undoes the Tag 3 group highlighting from pnlA0_MouseHover, restoring Tag 1 or lit Tag 4.
        /// It then redraws the current selection so that the hover does not erase it. For a
        /// selected group, that group's button is redrawn as empty, lit or plain. For a selected
        /// address, the address picture is redrawn and every group containing it is marked again
        /// with Tag 2, or Tag 4 if the group is lit.
        /// </summary>
        private void pnlA0_MouseLeave(object sender, EventArgs e)
        {
            //返回显示组
            int i = 0;
            Button pnlG;
            for (; i < 16; i++)
            {
                pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                if (Convert.ToInt32(pnlG.Image.Tag) == 3)
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                    pnlG.Image.Tag = 1;
                }
                if (PublicVariable.DALIGroupStatue[i] == 1 && Convert.ToInt32(pnlG.Image.Tag) != 0)// 亮且是Group
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                    pnlG.Image.Tag = 4;
                }
            }
            if (isSelectGroup && !isSelectDevice)
            {
                pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];
                // A group at Tag 0 gets the empty selected picture and stays at 0. A group at Tag
                // 1 gets the plain selected picture. Any other tag is then decided by the group's
                // status below.
                if (Convert.ToInt32(pnlG.Image.Tag) == 0)
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    pnlG.Image.Tag = 0;
                }
                else if (Convert.ToInt32(pnlG.Image.Tag) == 1)
                {
                    pnlG.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                    pnlG.Image.Tag = 1;
                }
                if (Convert.ToInt32(pnlG.Image.Tag) != 0)
                {
                    if (PublicVariable.DALIGroupStatue[GroupID] == 1)
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\15.png");
                        pnlG.Image.Tag = 4;
                    }
                    else
                    {
                        pnlG.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                        pnlG.Image.Tag = 1;
                    }
                }
            }
            else if (!isSelectGroup && isSelectDevice)
            {
                Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressTag), true)[0];
                DALI.AddressInfo ai = DL.addressinfo[Convert.ToInt32(pnlA.Tag)];
                if (ai.IsExsit)
                {
                    if (ai.isBarretterBreak || ai.isLampBreak)
                    {
                        if (ai.isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                        }
                        if (ai.isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                        }

                    }
                    else
                    {
                        //地址亮 灄
                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\2.png");
                    }
                    pnlA.Image.Tag = 1;
                }
                else
                {
                    pnlA.Image = Image.FromFile(Application.StartupPath + "\\6.png");
                    pnlA.Image.Tag = 0;
                }

                if (ai.IsExsit) //如果设备DEVICE存在
                {
                    for (i = 0; i < 16; i++)
                    {
                        Button btn = (Button)this.Controls.Find("btnG" + Convert.ToString(i), true)[0];
                        pnlG = (Button)this.Controls.Find("pnlG" + Convert.ToString(i), true)[0];
                        //判断组中是否有该地址
                        bool isHaveAddress = false;
                        if (PublicVariable.groupAddressInfo[i, SelAddressTag] == 1)
                        {
                            isHaveAddress = true;
                        }
                        //单地址在组中
                        if (isHaveAddress)
                        {
                            pnlG.Image = Image.FromFile(Application.StartupPath + "\\9.png");
                            pnlG.Image.Tag = 2;
                            //如果在组中亮
                            if (PublicVariable.DALIGroupStatue[i] == 1)
                            {
                                pnlG.Image = Image.FromFile(Application.StartupPath + "\\17.png");
                                pnlG.Image.Tag = 4;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region 显示所在组列表
        /// <summary>
        /// Hover over a group: highlights with Tag 3 every existing address that belongs to it,
        /// using fault pictures where flagged. Its tooltip shows the group number counted from 1
        /// (group 0 shows "1") and the member count, or is cleared when remarks are off. The
        /// highlight is not reverted here.
        /// </summary>
        private void pnlG0_MouseHover(object sender, EventArgs e)
        {
            Button pnlG = sender as Button;
            int Group = Convert.ToInt32(pnlG.Tag);
            string strRemark = "";
            int n = 0;
            for (int i = 0; i < 64; i++)
            {
                Button pnlA = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                DALI.AddressInfo ai = DL.addressinfo[i];
                if (ai.IsExsit)
                {
                    if (PublicVariable.groupAddressInfo[Group, i] == 1)
                    {
                        n++;
                        pnlA.Image = Image.FromFile(Application.StartupPath + "\\10.png");
                        if (ai.isBarretterBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\24.png");
                        }
                        if (ai.isLampBreak)
                        {
                            pnlA.Image = Image.FromFile(Application.StartupPath + "\\25.png");
                        }
                        pnlA.Image.Tag = 3;
                    }
                }
            }
            strRemark += (Group + 1).ToString() + "(" + PublicVariable.iniOthers.ReadValue("Public", "00021") + n.ToString() + PublicVariable.iniOthers.ReadValue("Public", "00028") + ")";
            if (isShowRemark)
                toolTip1.SetToolTip(pnlG, strRemark);
            else
                toolTip1.SetToolTip(pnlG, "");
        }
        #endregion
        #endregion
    }
}
