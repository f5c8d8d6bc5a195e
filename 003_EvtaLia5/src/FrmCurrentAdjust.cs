/*
 * Opens a connectionless link to the device at strDeviceAddress and, on a BackgroundWorker, reads
 * twelve bytes about once a second for the phase chosen in cbPhase. It decodes them as big-endian
 * floats for voltage, current and power and marshals each onto the UI thread. The five Adjust
 * buttons each pack the phase number and two big-endian floats into one write at their own
 * address. myListentemp is shared by the worker's reads and the buttons' writes. Load creates it
 * and starts the worker, and FormClosed sets isStop and calls stopReceive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.ComponentModel;

namespace EvtaLia._5
{
    public partial class FrmCurrentAdjust : Form
    {
        /// <summary>
        /// Created in Load and stopped in FormClosed; both the polling thread and the button
        /// handlers go through this one instance.
        /// </summary>
        myConnectionlessClass myListentemp;

        /// <summary>
        /// Runs calculationWorker_DoWork; the loop ends through isStop rather than CancelAsync.
        /// </summary>
        BackgroundWorker MyBackGroup;

        /// <summary>
        /// Stays at this default only when the parameterless constructor is used; Load shows it in
        /// lbAddress and passes it to Run.
        /// </summary>
        string strDeviceAddress = "1.1.1";

        /// <summary>
        /// Set only by FormClosed; the polling loop tests it before each pass.
        /// </summary>
        bool isStop = false;

        public FrmCurrentAdjust()
        {
            InitializeComponent();
        }

        public FrmCurrentAdjust(string strdeviceaddress)
        {
            InitializeComponent();

            strDeviceAddress = strdeviceaddress;
        }

        private void txtV_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8 || e.KeyChar == '.')
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void FrmCurrentAdjust_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
            // Expects the form to be shown with an owner, which is hidden while this form is open;
            // nothing in this class shows it again.
            Owner.Hide();
            lbAddress.Text = strDeviceAddress;

            // Starts on phase A, so the first poll reads at 0xfff0 and writes carry phase byte 1.
            cbPhase.SelectedIndex = 0;

            myListentemp = new myConnectionlessClass();

            myListentemp.isCheckUpgrad = true;


            // If Run returns false, the ini message 00056 is shown with the address filled into
            // its placeholder and Close is requested.
            if (!myListentemp.Run(strDeviceAddress))
            {

                MessageBox.Show(string.Format(PublicVariable.iniOthers.ReadValue("Public", "00056"), strDeviceAddress), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }

            MyBackGroup = new BackgroundWorker();

            MyBackGroup.DoWork += new DoWorkEventHandler(calculationWorker_DoWork);

            MyBackGroup.ProgressChanged += new ProgressChangedEventHandler(calculationWorker_ProgressChanged);

            MyBackGroup.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorker_RunWorkerCompleted);

            MyBackGroup.WorkerSupportsCancellation = true;

            MyBackGroup.RunWorkerAsync();
        }


        /// <summary>
        /// Used to marshal a decoded float onto the UI thread through Invoke.
        /// </summary>
        private delegate void FlushClient(object obj);     //代理
        private delegate void FlushClient2();
        private delegate void FlushClient3();



        /// <summary>
        /// Busy-waits on the clock rather than sleeping; Compare's result is tested against 1000,
        /// which the inline note ties to one read per second.
        /// </summary>
        void calculationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception in the loop, such as a null or short tempdata or Invoke failing once
            // the form is gone, exits through this catch, and polling stops for the rest of the
            // form's life.
            try
            {
                DateTime datenow = DateTime.Now;
                DateTime datenow2 = DateTime.Now;
                while (!isStop)
                {
                    datenow2 = DateTime.Now;
                    if (PublicFunction.Compare(datenow2, datenow) > 1000){ //reading is done every second
                        datenow = DateTime.Now;
                        byte[] tempdata = null;
                        // SelectedIndex 0, 1 or 2 picks 0xfff0, 0xfff1 or 0xfff2 with length 0x0C,
                        // which holds three 4-byte fields. Any other index leaves tempdata null,
                        // and the Array.Copy below throws.
                        if (cbPhase.SelectedIndex == 0){
                            tempdata = myListentemp.ReadMemory(0x0C, 0xfff0);
                        }
                        else if (cbPhase.SelectedIndex == 1){
                            tempdata = myListentemp.ReadMemory(0x0C, 0xfff1);
                        }
                        else if (cbPhase.SelectedIndex == 2){
                            tempdata = myListentemp.ReadMemory(0x0C, 0xfff2);
                        }

                        byte[] measuredV = new byte[4];
                        byte[] measuredC = new byte[4];
                        byte[] measuredP = new byte[4];

                        // Field offsets are fixed: voltage at bytes 0–3, current at 4–7, power at
                        // 8–11.
                        Array.Copy(tempdata, 0, measuredV, 0, 4);
                        Array.Copy(tempdata, 4, measuredC, 0, 4);
                        Array.Copy(tempdata, 8, measuredP, 0, 4);

                        // Reversal turns the big-endian field into the order BitConverter.ToSingle
                        // reads on a little-endian machine; bytes 43 5C 00 00 become 00 00 5C 43
                        // and decode to 220.
                        measuredV = measuredV.Reverse().ToArray();
                        measuredC = measuredC.Reverse().ToArray();
                        measuredP = measuredP.Reverse().ToArray();

                        // Invoke blocks the worker until the UI thread has set the text box, so
                        // the three updates land in order.
                        FlushClient fc = new FlushClient(ThreadFunction1);
                        this.Invoke(fc, new Object[] { BitConverter.ToSingle(measuredV, 0) });

                        FlushClient fc1 = new FlushClient(ThreadFunction2);
                        this.Invoke(fc1, new Object[] { BitConverter.ToSingle(measuredC, 0) });


                        FlushClient fc2 = new FlushClient(ThreadFunction3);
                        this.Invoke(fc2, new Object[] { BitConverter.ToSingle(measuredP, 0) });

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the read-only voltage box with the float's default ToString form; ThreadFunction2
        /// and ThreadFunction3 do the same for current and power.
        /// </summary>
        private void ThreadFunction1(object obj)
        {
            txtV1.Text = obj.ToString();
        }

        private void ThreadFunction2(object obj)
        {
            txtC1.Text = obj.ToString();
        }


        private void ThreadFunction3(object obj)
        {
            txtP1.Text = obj.ToString();
        }

        void calculationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void calculationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Builds a 9-byte packet: the phase byte (SelectedIndex+1, so A=1, B=2, C=3), then txtV as
        /// a big-endian float, then txtV2 likewise. Phase B with 220 and 218.5 gives 02 43 5C 00 00
        /// 43 5A 80 00, which is written at 0xFFF0.
        /// </summary>
        private void btnV_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // If either box does not parse as a float, the empty catch skips the write with no
                // message, and the cursor is still reset below.
                byte[] adjustV = BitConverter.GetBytes(float.Parse(txtV.Text));
                byte[] adjustVH = BitConverter.GetBytes(float.Parse(txtV2.Text));


                adjustV = adjustV.Reverse().ToArray();
                adjustVH = adjustVH.Reverse().ToArray();

                byte[] tempdata = new byte[adjustV.Length + adjustVH.Length + 1];
                tempdata[0] = Convert.ToByte(cbPhase.SelectedIndex+1);
                Array.Copy(adjustV, 0, tempdata, 1, adjustV.Length);
                Array.Copy(adjustVH, 0, tempdata, 1 + adjustV.Length, adjustVH.Length);


                // A false result from WriteMemory shows ini message 00057; exceptions are
                // swallowed instead.
                if (!myListentemp.WriteMemory(0xFFF0, tempdata))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00057"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch { }



            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Same packet layout as btnV_Click, built from the current boxes and written at 0xFFF1.
        /// </summary>
        private void btnC_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                byte[] adjustV = BitConverter.GetBytes(float.Parse(txtC.Text));
                byte[] adjustVH = BitConverter.GetBytes(float.Parse(txtC2.Text));


                adjustV = adjustV.Reverse().ToArray();
                adjustVH = adjustVH.Reverse().ToArray();

                byte[] tempdata = new byte[adjustV.Length + adjustVH.Length + 1];
                tempdata[0] = Convert.ToByte(cbPhase.SelectedIndex+1);
                Array.Copy(adjustV, 0, tempdata, 1, adjustV.Length);
                Array.Copy(adjustVH, 0, tempdata, 1 + adjustV.Length, adjustVH.Length);


                if (!myListentemp.WriteMemory(0xFFF1, tempdata))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00057"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch { }



            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same packet layout, built from the power boxes and written at 0xFFF2.
        /// </summary>
        private void btnP_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                byte[] adjustV = BitConverter.GetBytes(float.Parse(txtP.Text));
                byte[] adjustVH = BitConverter.GetBytes(float.Parse(txtP2.Text));


                adjustV = adjustV.Reverse().ToArray();
                adjustVH = adjustVH.Reverse().ToArray();

                byte[] tempdata = new byte[adjustV.Length + adjustVH.Length + 1];
                tempdata[0] = Convert.ToByte(cbPhase.SelectedIndex+1);
                Array.Copy(adjustV, 0, tempdata, 1, adjustV.Length);
                Array.Copy(adjustVH, 0, tempdata, 1 + adjustV.Length, adjustVH.Length);


                if (!myListentemp.WriteMemory(0xFFF2, tempdata))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00057"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch { }



            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Same packet layout, built from the small-power boxes and written at 0xFFF3.
        /// </summary>
        private void btnS_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                byte[] adjustV = BitConverter.GetBytes(float.Parse(txtS.Text));
                byte[] adjustVH = BitConverter.GetBytes(float.Parse(txtS2.Text));


                adjustV = adjustV.Reverse().ToArray();
                adjustVH = adjustVH.Reverse().ToArray();

                byte[] tempdata = new byte[adjustV.Length + adjustVH.Length + 1];
                tempdata[0] = Convert.ToByte(cbPhase.SelectedIndex+1);
                Array.Copy(adjustV, 0, tempdata, 1, adjustV.Length);
                Array.Copy(adjustVH, 0, tempdata, 1 + adjustV.Length, adjustVH.Length);


                if (!myListentemp.WriteMemory(0xFFF3, tempdata))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00057"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch { }



            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same packet layout, built from the high-power boxes and written at 0xFFF4.
        /// </summary>
        private void btnH_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                byte[] adjustV = BitConverter.GetBytes(float.Parse(txtH.Text));
                byte[] adjustVH = BitConverter.GetBytes(float.Parse(txtH2.Text));


                adjustV = adjustV.Reverse().ToArray();
                adjustVH = adjustVH.Reverse().ToArray();

                byte[] tempdata = new byte[adjustV.Length + adjustVH.Length + 1];
                tempdata[0] = Convert.ToByte(cbPhase.SelectedIndex+1);
                Array.Copy(adjustV, 0, tempdata, 1, adjustV.Length);
                Array.Copy(adjustVH, 0, tempdata, 1 + adjustV.Length, adjustVH.Length);


                if (!myListentemp.WriteMemory(0xFFF4, tempdata))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00057"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch { }



            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Shared KeyUp handler for the five adjust boxes; it handles Ctrl+V and Ctrl+C itself,
        /// because the KeyPress filter above passes only digits, backspace and '.'.
        /// </summary>
        private void txtV_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.V | Keys.Control))//为粘贴
            {
                if (Clipboard.ContainsText())
                {
                    try
                    {
                        // Clipboard text is inserted only if Convert.ToInt64 accepts it; text like
                        // "1.5" throws and is caught, so decimals cannot be pasted this way.
                        Convert.ToInt64(Clipboard.GetText());
                        ((TextBox)sender).SelectedText = Clipboard.GetText().Trim();
                        // Cuts the result back to MaxLength (10). Pasting "12345678901234" into an
                        // empty box leaves "1234567890".
                        if(((TextBox)sender).TextLength>((TextBox)sender).MaxLength)
                        {
                            ((TextBox)sender).Text = ((TextBox)sender).Text.Remove(((TextBox)sender).MaxLength);
                        }
                    }
                    catch (Exception)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (e.KeyData == (Keys.C | Keys.Control))//为复制
            {
                // Copies the whole box text, not just the selection.
                Clipboard.SetDataObject(((TextBox)sender).Text.ToString());
            }
        }

        private void FrmCurrentAdjust_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the polling loop at its next check; stopReceive then shuts down the shared
            // link.
            isStop = true;
            myListentemp.stopReceive();
        }

        }
    }
