/*
 * Drives the flicker mode of the group editor. A timer calls twinkleForUSB for the selected device
 * or group on each tick. That method alternates a maximum and minimum level taken from cbMax and
 * cbMin, paints a randomly coloured frame behind the selected button, and writes a request with
 * type, address and level through DL._ptrGroupDataTransfer. The toolbar buttons act as exclusive
 * modes whose state is kept in their Tag, and each handler switches the other modes off under the
 * isCheckChange guard. Shared flags such as isStopFlicker, isStopTimer, isChangedAddresWhenFlicker
 * and SelAddressBeforFlicker tie the timer to selection changes, while PublicVariable arrays hold
 * the per-address and per-group on/off states and flicker phases.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmGroupEdit : Form
    {
        /// <summary>
        /// flickerForUSB
        /// </summary>
        /// <param name="type"></param>
        /// <param name="address"></param>
        private void twinkleForUSB(byte type, byte address)
        {
            // Runs once per timer tick for the current target (type 1 is a device, type 2 a
            // group). Every statement sits inside this try, so a failed control lookup, image load
            // or out-of-range index abandons the whole tick silently, including the request write
            // at the end.
            try
            {
                string value = "254";//the default output is 100%,so the "off" is value is 255

                # region select device but not select group

                // First phase: flip the target's flicker phase between 0 and 1 and pick the level
                // for that phase, so consecutive ticks alternate cbMax and cbMin. A phase other
                // than 0 or 1 leaves the level at 254 and the phase unchanged, and with both or
                // neither selection flag set neither branch runs.
                if (isSelectDevice && !isSelectGroup)
                {
                    //hashtable the  flickering
                    if (PublicVariable.LampFlickerStatue[address] == 0)
                    {
                        // Phase 0 sends the maximum level and arms phase 1 for the next tick;
                        // phase 1 does the reverse.
                        value = getValueByPerson(cbMax.SelectedIndex);
                        PublicVariable.LampFlickerStatue[address] = 1;
                    }
                    else if(PublicVariable.LampFlickerStatue[address] == 1)
                    {
                        value = getValueByPerson(cbMin.SelectedIndex);
                        PublicVariable.LampFlickerStatue[address] = 0;
                    }
                }
                else if (isSelectGroup && !isSelectDevice)
                {
                    // Groups keep their own phase array indexed by group number, separate from the
                    // per-address array, so a lamp and a group with the same number alternate
                    // independently.
                    if (PublicVariable.GroupFlickerStatue[address] == 0)
                    {
                        value = getValueByPerson(cbMax.SelectedIndex);
                        PublicVariable.GroupFlickerStatue[address] = 1;
                    }
                    else if (PublicVariable.GroupFlickerStatue[address] == 1)
                    {
                        value = getValueByPerson(cbMin.SelectedIndex);
                        PublicVariable.GroupFlickerStatue[address] = 0;
                    }
                }

                # endregion

                //stop flicker and set the value (the "on" button toggle )
                if (Convert.ToInt32(tsl6.Tag) == 1 || isStopFlicker)//this is not a actual stop,third "if" it is a actual stop,so the timer is not stop
                {
                    //hashtable all page flickering
                    picFlickerA.Visible = false;
                    picFlickerG.Visible = false;

                    // Stop path, taken when the flicker button is off (Tag 1) or isStopFlicker is
                    // set. Only the Tag 1 case disables the timer; with isStopFlicker alone the
                    // timer keeps running and is idled afterwards through isStopTimer.
                    if (Convert.ToInt32(tsl6.Tag) == 1)
                        timerFlicker.Enabled = false;

                    // The phase level chosen above is replaced by the target's steady on/off state
                    // (1 uses cbMax, 0 uses cbMin), so the lamp is left at its real level rather
                    // than mid-flicker, and its button image is restored.
                    if (isSelectDevice && !isSelectGroup)
                    {
                        // Buttons are found by name; if no pnlA button matches, [0] throws and the
                        // outer catch ends the tick without sending anything.
                        Button pnlTemp = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressTag), true)[0];
                        DALI.AddressInfo info = DL.addressinfo[SelAddressTag];

                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 1)
                        {
                            value = getValueByPerson(cbMax.SelectedIndex);
                        }
                        else if(PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                        {
                            value = getValueByPerson(cbMin.SelectedIndex);
                        }
                        //if is on
                        if (PublicVariable.DALIAddressStatue[SelAddressTag] == 1)
                        {
                            if (info.IsExsit)
                            {
                                // Later assignments win, so the isLampBreak image overrides the
                                // isBarretterBreak image, which overrides the normal on image.
                                // Image.Tag 4 marks the button as on.
                                pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\14.png");

                                if (info.isBarretterBreak)
                                {
                                    pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                                }
                                if (info.isLampBreak)
                                {
                                    pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                                }
                                pnlTemp.Image.Tag = 4;
                            }
                        }
                        else if(PublicVariable.DALIAddressStatue[SelAddressTag] == 0)
                        {
                            if (info.IsExsit)
                            {
                                // Same precedence for the off state, where Image.Tag 1 marks the
                                // button as off.
                                pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\2.png");

                                if (info.isBarretterBreak)
                                {
                                    pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                                }
                                if (info.isLampBreak)
                                {
                                    pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                                }
                                pnlTemp.Image.Tag = 1;
                            }
                        }
                    }
                    else if (isSelectGroup && !isSelectDevice)
                    {
                        // Group target: restore the group button, then every existing address that
                        // groupAddressInfo lists as a member of this group.
                        Button pnlTemp = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];

                        if (PublicVariable.DALIGroupStatue[GroupID] == 1)
                        {
                            value = getValueByPerson(cbMax.SelectedIndex);
                        }
                        else if(PublicVariable.DALIGroupStatue[GroupID] == 0 )
                        {
                            value = getValueByPerson(cbMin.SelectedIndex);
                        }

                        //if is on
                        if (PublicVariable.DALIGroupStatue[GroupID] == 1)
                        {
                            //group open
                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\15.png");
                            pnlTemp.Image.Tag = 4;

                            for (int i = 0; i < 64; i++)
                            {
                                // Only addresses flagged IsExsit are touched, so non-existing
                                // addresses keep their state and image.
                                DALI.AddressInfo info = DL.addressinfo[i];
                                if (info.IsExsit)
                                {
                                    Button pnlA_Temp = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                                    //lamp open
                                    if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                                    {
                                        // Members are forced to the group's state in
                                        // DALIAddressStatue, so later device operations see them
                                        // as on.
                                        PublicVariable.DALIAddressStatue[i] = 1;
                                        pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\16.png");
                                        if (info.isBarretterBreak)
                                        {
                                            pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                        }
                                        if (info.isLampBreak)
                                        {
                                            pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                        }
                                        pnlA_Temp.Image.Tag = 4;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any group state other than 1 takes this branch for the images, but
                            // the level above changes only for state 0. Member lamps are set to
                            // off with Image.Tag 2.
                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\5.png");
                            pnlTemp.Image.Tag = 1;

                            for (int i = 0; i < 64; i++)
                            {
                                DALI.AddressInfo info = DL.addressinfo[i];
                                if (info.IsExsit)
                                {
                                    Button pnlA_Temp = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                                    if (PublicVariable.groupAddressInfo[GroupID, i] == 1)
                                    {
                                        PublicVariable.DALIAddressStatue[i] = 0;
                                        pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\8.png");
                                        if (info.isBarretterBreak)
                                        {
                                            pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                        }
                                        if (info.isLampBreak)
                                        {
                                            pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                        }
                                        pnlA_Temp.Image.Tag = 2;
                                    }
                                }
                            }
                        }
                    }
                }
                else //is not stop  
                {
                    //flicker mode
                    {
                        // Non-stop path. When the selection moved during flickering, this tick
                        // restores the previous target instead of flashing the new one. type and
                        // address are overwritten from SelAddressBeforFlicker, so the request
                        // below goes to the old device or group.
                        if (isChangedAddresWhenFlicker)//the flicker object address is changed when flickering
                        {
                            // isSelDeviceOrGroupBeforClick tells whether that old target was a
                            // device (1) or a group (2). Any other value restores nothing, and the
                            // request keeps the incoming type and address with the phase level.
                            if (isSelDeviceOrGroupBeforClick == 1)
                            {
                                type = 1;
                                address = Convert.ToByte(SelAddressBeforFlicker);

                                Button pnlTemp = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressBeforFlicker), true)[0];
                                DALI.AddressInfo info = DL.addressinfo[(int)SelAddressBeforFlicker];

                                // The level follows the old target's steady state, as in the stop
                                // path, so the lamp left behind is not stuck at a flicker level.
                                if (PublicVariable.DALIAddressStatue[SelAddressBeforFlicker] == 1)
                                {
                                    value = getValueByPerson(cbMax.SelectedIndex);
                                }
                                else if (PublicVariable.DALIAddressStatue[SelAddressBeforFlicker] == 0)
                                {
                                    value = getValueByPerson(cbMin.SelectedIndex);
                                }
                                //if is on
                                if (PublicVariable.DALIAddressStatue[SelAddressBeforFlicker] == 1)
                                {
                                    if (info.IsExsit)
                                    {
                                        pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\13.png");

                                        if (info.isBarretterBreak)
                                        {
                                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                                        }
                                        if (info.isLampBreak)
                                        {
                                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                                        }
                                        pnlTemp.Image.Tag = 4;
                                    }
                                }
                                else if (PublicVariable.DALIAddressStatue[SelAddressBeforFlicker] == 0)
                                {
                                    if (info.IsExsit)
                                    {
                                        pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\1.png");

                                        if (info.isBarretterBreak)
                                        {
                                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\20.png");
                                        }
                                        if (info.isLampBreak)
                                        {
                                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\21.png");
                                        }
                                        pnlTemp.Image.Tag = 1;
                                    }
                                }

                            }
                            else if (isSelDeviceOrGroupBeforClick == 2)
                            {

                                type = 2;
                                address = Convert.ToByte(SelAddressBeforFlicker);
                                // SelAddressBeforFlicker serves as the group number here, because
                                // the timer stores GroupID in it while a group is flickering.
                                Button pnlTemp = (Button)this.Controls.Find("pnlG" + Convert.ToString(SelAddressBeforFlicker), true)[0];

                                if (PublicVariable.DALIGroupStatue[SelAddressBeforFlicker] == 1)
                                {
                                    value = getValueByPerson(cbMax.SelectedIndex);
                                }
                                else if (PublicVariable.DALIGroupStatue[SelAddressBeforFlicker] == 0)
                                {
                                    value = getValueByPerson(cbMin.SelectedIndex);
                                }
                                //if is on
                                if (PublicVariable.DALIGroupStatue[SelAddressBeforFlicker] == 1)
                                {
                                    //group open
                                    pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\12.png");
                                    pnlTemp.Image.Tag = 4;

                                    // Members of the old group get state 1 and on images,
                                    // mirroring the stop path's group handling.
                                    for (int i = 0; i < 64; i++)
                                    {
                                        DALI.AddressInfo info = DL.addressinfo[i];
                                        if (info.IsExsit)
                                        {
                                            Button pnlA_Temp = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                                            //lamp open
                                            if (PublicVariable.groupAddressInfo[SelAddressBeforFlicker, i] == 1)
                                            {
                                                PublicVariable.DALIAddressStatue[i] = 1;
                                                pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\13.png");
                                                if (info.isBarretterBreak)
                                                {
                                                    pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                                }
                                                if (info.isLampBreak)
                                                {
                                                    pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                                }
                                                pnlA_Temp.Image.Tag = 4;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Convert.ToInt32 turns a null Tag into 0, so a group button
                                    // whose image was never tagged is skipped together with its
                                    // members.
                                    if (Convert.ToInt32(pnlTemp.Image.Tag) != 0)
                                    {
                                        pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\4.png");
                                        pnlTemp.Image.Tag = 1;

                                        for (int i = 0; i < 64; i++)
                                        {
                                            DALI.AddressInfo info = DL.addressinfo[i];
                                            if (info.IsExsit)
                                            {
                                                Button pnlA_Temp = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];
                                                if (PublicVariable.groupAddressInfo[SelAddressBeforFlicker, i] == 1)
                                                {
                                                    PublicVariable.DALIAddressStatue[i] = 0;
                                                    pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                                                    if (info.isBarretterBreak)
                                                    {
                                                        pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\22.png");
                                                    }
                                                    if (info.isLampBreak)
                                                    {
                                                        pnlA_Temp.Image = Image.FromFile(Application.StartupPath + "\\23.png");
                                                    }
                                                    pnlA_Temp.Image.Tag = 2;
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                            // With close-others active, the restored target is sent level 0
                            // instead of its steady level.
                            if (isCloseOthers)
                                value = "0";
                            // Clearing the flag lets the next tick flash the newly selected target
                            // normally.
                            isChangedAddresWhenFlicker = false;
                        }
                        else
                        {
                            // Normal flicker tick: show only the frame picture box that matches
                            // the selection and paint a fresh colour on it. The initial graphics
                            // and rectangle belong to picFlickerA and are used as they are when
                            // neither selection branch matches.
                            Graphics gA = picFlickerA.CreateGraphics();
                            Point pFlicker = new Point(1000, 1000);
                            // The third and fourth Rectangle arguments are width and height, so
                            // with a client origin of 0 the rectangle is the client size plus 5.
                            Rectangle r = new Rectangle(picFlickerA.ClientRectangle.X,
                                                   picFlickerA.ClientRectangle.Y,
                                                   picFlickerA.ClientRectangle.X + picFlickerA.ClientRectangle.Width + 5,
                                                   picFlickerA.ClientRectangle.Y + picFlickerA.ClientRectangle.Height + 5);
                            if (isSelectDevice && !isSelectGroup)
                            {
                                Button pnlTemp = (Button)this.Controls.Find("pnlA" + Convert.ToString(SelAddressTag), true)[0];
                                // The frame is moved 3 pixels up and left of the button so that it
                                // surrounds the button.
                                pFlicker = new Point(pnlTemp.Location.X - 3, pnlTemp.Location.Y - 3);

                                picFlickerG.Visible = false;
                                picFlickerA.Visible = true;
                                picFlickerA.Location = pFlicker;
                                gA = picFlickerA.CreateGraphics();
                                r = new Rectangle(picFlickerA.ClientRectangle.X,
                                                  picFlickerA.ClientRectangle.Y,
                                                  picFlickerA.ClientRectangle.X + picFlickerA.ClientRectangle.Width + 5,
                                                  picFlickerA.ClientRectangle.Y + picFlickerA.ClientRectangle.Height + 5);
                            }
                            else if (!isSelectDevice && isSelectGroup)
                            {
                                Button pnlTemp = (Button)this.Controls.Find("pnlG" + Convert.ToString(GroupID), true)[0];
                                pFlicker = new Point(pnlTemp.Location.X - 3, pnlTemp.Location.Y - 3);


                                picFlickerA.Visible = false;
                                picFlickerG.Visible = true;
                                picFlickerG.Location = pFlicker;
                                gA = picFlickerG.CreateGraphics();
                                r = new Rectangle(picFlickerG.ClientRectangle.X,
                                                  picFlickerG.ClientRectangle.Y,
                                                  picFlickerG.ClientRectangle.X + picFlickerG.ClientRectangle.Width + 5,
                                                  picFlickerG.ClientRectangle.Y + picFlickerG.ClientRectangle.Height + 5);
                            }
                            // A 75-pixel pen drawn around this rectangle covers the small picture
                            // box, so each tick refills it with a new colour.
                            Pen p = new Pen(GetRandomColor(), 75);
                            gA.DrawRectangle(p, r);
                        }
                    }

                }

                // The request is a space-separated string. For example, type 2, address 3 and
                // level "0" give "0 13 255 255 2 3 1 0 0 0 0 0 0 0". It is written on every path,
                // so stopping also sends the steady level.
                string Req = "0 13 255 255 " + type.ToString() + " " + address.ToString() + " 1 " + value + " 0 0 0 0 0 0";
                DL._ptrGroupDataTransfer.Write(DL.Requeststring, EIBA.Interop.Falcon.Priority.PriorityLow, (int)0x6, false, Req);


                // Setting isStopTimer after the final write makes timerFlicker_Tick skip its calls
                // for as long as the flag stays set.
                if (isStopFlicker)
                {
                    isStopTimer = true;
                    
                }

            }
            catch
            {
            }
        }

        //Random get  random color (r,g,b)
        public System.Drawing.Color GetRandomColor()
        {
            // Two generators are seeded from the clock. The PublicFunction.TimeBetwnNext call sits
            // between them, taking a value from 0 to 49 from the first generator, so the second
            // seed is read only after that call returns.
            System.Random RandomNum_First = new Random((int)DateTime.Now.Ticks);
            PublicFunction.TimeBetwnNext(RandomNum_First.Next(50));
            System.Random RandomNum_Sencond = new Random((int)DateTime.Now.Ticks);
            // Red comes from the first generator and green from the second.
            int int_Red = RandomNum_First.Next(256);
            int int_Green = RandomNum_Sencond.Next(256);
            // Blue makes up the rest of 400, clamped to 0–255. Red 100 and green 50 give 250; red
            // 50 and green 20 give 330, clamped to 255; red 250 and green 200 give 0.
            int int_Blue = (int_Red + int_Green > 400) ? 0 : 400 - int_Red - int_Green;
            int_Blue = (int_Blue > 255) ? 255 : int_Blue;
            return System.Drawing.Color.FromArgb(int_Red, int_Green, int_Blue);
        }

        private void tscbOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While isOpen is true, the selection change is ignored.
            if(isOpen)
                 return;
            string print="";
            // The index is read from tslcbAll rather than from the sender and is passed as text
            // together with DeviceIndex. The boolean result is not acted on.
            print = tslcbAll.SelectedIndex.ToString();
            //write to the hex  whitch is send
            if(DeviceInfo.UpdataDALIPersonIndex(print,DeviceIndex))
            {
            }
        }

        //fla  check the flicker show status  

        private void chbFlicker_CheckedChanged(object sender, EventArgs e)
        {
            // Toggle for the flicker button. Afterwards Tag 0 means flicker is on (isFlicker true)
            // and Tag 1 means off, and imgs supplies the button image for each Tag value.
            Cursor.Current = Cursors.WaitCursor;
            // The sender must be a ToolStripButton; any other sender makes the as-cast null and
            // the Tag access throws.
            int tag = Convert.ToInt32((sender as ToolStripButton).Tag);
            if (tag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isFlicker = false;
            }
            else if (tag == 1)
            {
                (sender as ToolStripButton).Tag = 0;
                isFlicker = true;
            }
            (sender as ToolStripButton).Image = imgs.Images[Convert.ToInt32((sender as ToolStripButton).Tag)];
            // Turning this mode on or off switches the other modes off: their Tags are set to 0
            // and their handlers toggle them to 1. isCheckChange stops those handlers from calling
            // back into this one and looping.
            if (!isCheckChange)
            {
                isCheckChange = true;
                tsl5.Tag = 0;
                chbClick_CheckedChanged(tsl5, null);
                tsl7.Tag = 0;
                chbOther_CheckedChanged(tsl7, null);
                tsl8.Tag = 0;
                tsbDimming_Click(tsl8, null);
                isCheckChange = false;
            }
            // Flicker is now off: record the current device or group in SelAddressBeforFlicker.
            // The timer itself is disabled by the next tick through the stop path in
            // twinkleForUSB.
            if (Convert.ToInt32(tsl6.Tag) == 1)
            {
                if (isSelectDevice && !isSelectGroup)
                {
                    SelAddressBeforFlicker = SelAddressTag;
                }
                else if (isSelectGroup && !isSelectDevice)
                {
                    SelAddressBeforFlicker = GroupID;
                }
            }
            else
            {
                // Flicker is now on: the timer is enabled but starts idle, because isStopTimer is
                // set and ticks call twinkleForUSB only while it is false.
                isStopTimer = true;
                isStopFlicker = false;
                timerFlicker.Enabled = true;
            }
            // ReFlicker mirrors whether flicker is now on.
            if (Convert.ToInt32(tsl6.Tag) == 0)
                ReFlicker = true;
            else
                ReFlicker = false;
            Cursor.Current = Cursors.Default;
        }

        private void timerFlicker_Tick(object sender, EventArgs e)
        {
            
            // Each tick flickers the single selected target and then records it in
            // SelAddressBeforFlicker. Because the record is made after the call, twinkleForUSB
            // sees the previous tick's target there, which is how it restores the old target after
            // a selection change.
            if (!isStopTimer)
            {
                if (isSelectDevice && !isSelectGroup)
                {
                    twinkleForUSB(1, Convert.ToByte(SelAddressTag));// type 1 device ;2 group
                    SelAddressBeforFlicker = SelAddressTag;
                }
                else if (isSelectGroup && !isSelectDevice)
                {
                    twinkleForUSB(2, Convert.ToByte(GroupID));
                    SelAddressBeforFlicker = GroupID;
                }
            }
        }

        //check the close othre lamp to flicker status
        private void chbOther_CheckedChanged(object sender, EventArgs e)
        {

            // Same toggle pattern: Tag 0 means close-others is on (isCloseOthers true), which
            // makes twinkleForUSB send level 0 when it restores a previous target.
            int tag = Convert.ToInt32((sender as ToolStripButton).Tag);
            if (tag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isCloseOthers = false;
            }
            else if (tag == 1)
            {
                (sender as ToolStripButton).Tag = 0;
                isCloseOthers = true;
            }
            (sender as ToolStripButton).Image = imgs.Images[Convert.ToInt32((sender as ToolStripButton).Tag)];
            // Switches off the click, flicker and dimming modes under the isCheckChange guard.
            if (!isCheckChange)
            {
                isCheckChange = true;
                tsl5.Tag = 0;
                chbClick_CheckedChanged(tsl5, null);
                tsl6.Tag = 0;
                chbFlicker_CheckedChanged(tsl6, null);
                tsl8.Tag = 0;
                tsbDimming_Click(tsl8, null);
                isCheckChange = false;
            }
        }

        //getvalue by percent list
        private string getValueByPerson(int SelectIndex)
        {
            // Falls back to 254 when the lookup fails.
            string value = "254";
            try
            {
                // The combo index is scaled from 0–100 to 0–255 with integer division. Index 100
                // reads entry 255, index 50 reads entry 127 (12750 / 100), and index 0 reads entry
                // 0. A SelectedIndex of -1 gives -2, and any exception from the lookup returns the
                // 254 default.
                value = PublicVariable.ArayDALIPercent[SelectIndex * 255 / 100].ToString();
            }
            catch
            {
            }
            return value;
        }

        //select all group's add
        private void tsm1_Click(object sender, EventArgs e)
        {
            // Ticks the chbA checkbox of every address that exists in DL.addressinfo; checkboxes
            // of non-existing addresses keep their current state.
            for (int i = 0; i < 64; i++)
            {
                //change the col of lamp when select group or device
                CheckBox pnlTemp = (CheckBox)this.Controls.Find("chbA" + Convert.ToString(i), true)[0];


                DALI.AddressInfo info = DL.addressinfo[i];
                if (info.IsExsit)
                {
                    pnlTemp.Checked = true;
                }
            }
        }

        //no select the group's add
        private void tsm2_Click(object sender, EventArgs e)
        {
            // Clears all 64 address checkboxes, whether or not the address exists.
            for (int i = 0; i < 64; i++)
            {
                //change the col of lamp when select group or device
                CheckBox pnlTemp = (CheckBox)this.Controls.Find("chbA" + Convert.ToString(i), true)[0];

                pnlTemp.Checked = false;
            }
        }
        //close  this pages
        private void FrmGroupEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            //if all  lamp light up ,before close it must "on" all lamps
            if (Convert.ToInt32(tsl6.Tag) == 0)
            {
                // If flicker is on when the form closes, running the handler once toggles it to
                // Tag 1, records the current target and switches the other modes off.
                chbFlicker_CheckedChanged(tsl6, null);
            }
            
        }

        //dimming output chage
        private void tsbDimming_Click(object sender, EventArgs e)
        {
            // Dimming toggle. Afterwards Tag 0 means dimming is on (isChooseDimming true) and Tag
            // 1 means off.
            int tag = Convert.ToInt32((sender as ToolStripButton).Tag);
            if (tag == 0)
            {
                (sender as ToolStripButton).Tag = 1;
                isChooseDimming = false;
                // Leaving dimming hides the percentage label of all 64 addresses.
                for (int i = 0; i < 64; i++)
                //hashtable the process bar
                {
                    Label lbTemp = (Label)this.Controls.Find("lbPercent" + Convert.ToString(i), true)[0];
                    lbTemp.Visible = false;
                }
            }
            else if (tag == 1)
            {
                //select output  the percent
                for (int i = 0; i < PublicVariable.DALIGroupStatue.Length; i++)
                    //when slelct this button , cancle the on and off
                    PublicVariable.DALIGroupStatue[i] = 0;
                // Together with the group loop above, entering dimming resets every entry of both
                // state arrays to off, using their full Length rather than a fixed 64. The flicker
                // stop path therefore treats all targets as off afterwards.
                for (int i = 0; i < PublicVariable.DALIAddressStatue.Length; i++)
                //when slelct this button , cancle the on and off
                    PublicVariable.DALIAddressStatue[i] = 0;

                (sender as ToolStripButton).Tag = 0;
                isChooseDimming = true;
                // Each existing address shows its stored percentage (bytPercent 40 reads "40%").
                // Its button goes back to the plain image, overridden by the isBarretterBreak and
                // then the isLampBreak image, and is tagged 1 as off.
                for (int i = 0; i < 64; i++)
                //show process  bar
                {
                    Label lbTemp = (Label)this.Controls.Find("lbPercent" + Convert.ToString(i), true)[0];
                    Button pnlTemp = (Button)this.Controls.Find("pnlA" + Convert.ToString(i), true)[0];

                    DALI.AddressInfo info = DL.addressinfo[i];
                    if (info.IsExsit)
                    {
                        lbTemp.Visible = true;
                        lbTemp.Text = info.bytPercent.ToString() + "%";
                        {
                            pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\1.png");
                            if (info.isBarretterBreak)
                            {
                                pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\18.png");
                            }
                            if (info.isLampBreak)
                            {
                                pnlTemp.Image = Image.FromFile(Application.StartupPath + "\\19.png");
                            }
                            pnlTemp.Image.Tag = 1;
                        }
                    }
                }
            }
            (sender as ToolStripButton).Image = imgs.Images[Convert.ToInt32((sender as ToolStripButton).Tag)];

            //to let the others button change too
            if (!isCheckChange)
            {
                // Switches off the click, flicker and close-others modes; calling the flicker
                // handler with Tag 0 turns flicker off.
                isCheckChange = true;
                tsl5.Tag = 0;
                chbClick_CheckedChanged(tsl5, null);
                tsl6.Tag = 0;
                chbFlicker_CheckedChanged(tsl6, null);
                tsl7.Tag = 0;
                chbOther_CheckedChanged(tsl7, null);
                isCheckChange = false;
            }
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base Form dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
