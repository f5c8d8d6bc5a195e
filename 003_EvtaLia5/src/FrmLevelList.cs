/*
 * Shows each existing entry of a DALI object's address list in a grid with its minimum, maximum,
 * power-on and failure levels, and writes edited levels back out. Each level cell holds text of
 * the form percent(raw), built by getPercentValue. Clicking a row parses the raw numbers into four
 * custom scroll bars laid over that row, and moving a bar rewrites its cell. The Modify button
 * runs a BackgroundWorker behind a modal progress dialog. The worker parses every row again,
 * compares it with the cached address list and sends only changed levels through
 * dali._ptrGroupDataTransfer, waiting on shared PublicVariable success flags with timed resends.
 * After each confirmed write it updates the cache, so the grid text and the DALI object's list are
 * the shared state that ties loading, editing and sending together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EIBA.Interop.Falcon;

namespace EvtaLia._5
{
    public class FrmLevelList : Form
    {
        /// <summary>
        /// Modal progress dialog shown while the worker runs; it is created on each Modify click
        /// and closed from RunWorkerCompleted.
        /// </summary>
        private FrmProgress frmProgressTmp;
        private BackgroundWorker MyBackGroup;
        private Panel panel1;
        private Panel panel2;
        private DataGridView dgvAddress;
        private Button btnModify;
        private DataGridViewTextBoxColumn cl1;
        private DataGridViewTextBoxColumn cl2;
        private DataGridViewTextBoxColumn cl3;
        private DataGridViewTextBoxColumn cl4;
        private DataGridViewTextBoxColumn cl5;
        private DataGridViewTextBoxColumn cl6;
        private DataGridViewTextBoxColumn clID;
        /// <summary>
        /// Ini section name used with PublicVariable.iniOthers to look up the error messages shown
        /// when a write gets no confirmation.
        /// </summary>
        private string strSection = "FrmEditDlpPanel";
        /// <summary>
        /// There is one overlay scroll bar per editable level column: mySB1 to mySB4 edit grid
        /// columns 2 to 5 (min, max, power-on, failure) of the current row.
        /// </summary>
        private myScrollBar mySB1 = new myScrollBar(0, 0xfe, 0);
        private myScrollBar mySB2 = new myScrollBar(0, 0xfe, 0);
        private myScrollBar mySB3 = new myScrollBar(0, 0xfe, 0);
        private myScrollBar mySB4 = new myScrollBar(0, 0xfe, 0);
        /// <summary>
        /// The constructor replaces this instance with its argument, so the form reads and updates
        /// the caller's object and its addressinfo list.
        /// </summary>
        private DALI dali = new DALI();
        private IContainer components = null;

        public FrmLevelList(DALI dl)
        {
            this.InitializeComponent();
            // This is a static Control setting, so it lifts the cross-thread check for every
            // control; that lets calculationWorker_DoWork read grid cells and show message boxes
            // from the worker thread without an InvalidOperationException.
            CheckForIllegalCrossThreadCalls = false;
            Localization.ReadLanguage(this);
            this.dali = dl;
            // The bars become children of the grid so PublicFunction.addcontrols can place them
            // over a row's cells; they start hidden until a row is clicked.
            this.dgvAddress.Controls.Add(this.mySB1);
            this.dgvAddress.Controls.Add(this.mySB2);
            this.dgvAddress.Controls.Add(this.mySB3);
            this.dgvAddress.Controls.Add(this.mySB4);
            this.mySB1.UserControlValueChanged += mySB1_UserControlValueChanged;
            this.mySB2.UserControlValueChanged += mySB2_UserControlValueChanged;
            this.mySB3.UserControlValueChanged += mySB3_UserControlValueChanged;
            this.mySB4.UserControlValueChanged += mySB4_UserControlValueChanged;
            this.setVisible(false);
        }

        /// <summary>
        /// Writes the failure-level bar's value into column 5 of the current row as percent(raw),
        /// e.g. 254 becomes "100%(254)", the exact format that the click handler and the worker
        /// parse back. Any exception, such as a null CurrentRow when nothing is selected, is
        /// swallowed.
        /// </summary>
        private void mySB4_UserControlValueChanged(object sender, myScrollBar.ScrollBarValueChangeEventArgs e)
        {
            try
            {
                string text;
                int index;
                if (this.dgvAddress.CurrentRow.Index < 0)
                {
                    return;
                }
                if (this.dgvAddress.RowCount <= 0)
                {
                    return;
                }
                // CellClick sets Value on the bars while they are hidden; this check keeps those
                // programmatic loads from writing back into the grid, so only moves on a visible
                // bar change the cell.
                if (this.mySB4.Visible)
                {
                    index = this.dgvAddress.CurrentRow.Index;
                    text = this.getPercentValue(this.mySB4.Value) + "(" + this.mySB4.Value.ToString() + ")";
                    this.dgvAddress[5, index].Value = text;
                    PublicFunction.ModifyMultilinesIfNeeds(text, 5, this.dgvAddress);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps as the failure-level handler, but for the power-on bar and column 4.
        /// </summary>
        private void mySB3_UserControlValueChanged(object sender, myScrollBar.ScrollBarValueChangeEventArgs e)
        {
            try
            {
                string text;
                int index;
                if (this.dgvAddress.CurrentRow.Index < 0)
                {
                    return;
                }
                if (this.dgvAddress.RowCount <= 0)
                {
                    return;
                }
                if (this.mySB3.Visible)
                {
                    index = this.dgvAddress.CurrentRow.Index;
                    text = this.getPercentValue(this.mySB3.Value) + "(" + this.mySB3.Value.ToString() + ")";
                    this.dgvAddress[4, index].Value = text;
                    PublicFunction.ModifyMultilinesIfNeeds(text, 4, this.dgvAddress);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps for the max-level bar and column 3.
        /// </summary>
        private void mySB2_UserControlValueChanged(object sender, myScrollBar.ScrollBarValueChangeEventArgs e)
        {
            try
            {
                string text;
                int index;
                if (this.dgvAddress.CurrentRow.Index < 0)
                {
                    return;
                }
                if (this.dgvAddress.RowCount <= 0)
                {
                    return;
                }
                if (this.mySB2.Visible)
                {
                    index = this.dgvAddress.CurrentRow.Index;
                    text = this.getPercentValue(this.mySB2.Value) + "(" + this.mySB2.Value.ToString() + ")";
                    this.dgvAddress[3, index].Value = text;
                    PublicFunction.ModifyMultilinesIfNeeds(text, 3, this.dgvAddress);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same steps for the min-level bar and column 2.
        /// </summary>
        private void mySB1_UserControlValueChanged(object sender, myScrollBar.ScrollBarValueChangeEventArgs e)
        {
            try
            {
                string text;
                int index;
                if (this.dgvAddress.CurrentRow.Index < 0)
                {
                    return;
                }
                if (this.dgvAddress.RowCount <= 0)
                {
                    return;
                }
                if (this.mySB1.Visible)
                {
                    index = this.dgvAddress.CurrentRow.Index;
                    text = this.getPercentValue(this.mySB1.Value) + "(" + this.mySB1.Value.ToString() + ")";
                    this.dgvAddress[2, index].Value = text;
                    PublicFunction.ModifyMultilinesIfNeeds(text, 2, this.dgvAddress);
                }
            }
            catch
            {
            }
        }

        private void FrmLevelList_Load(object sender, System.EventArgs e)
        {
            this.setValue();
        }

        /// <summary>
        /// Rebuilds the grid from dali.addressinfo, but only when the list holds exactly 64
        /// entries; a null list or any other count returns before Rows.Clear, leaving any existing
        /// rows untouched.
        /// </summary>
        private void setValue()
        {
            try
            {
                if (this.dali.addressinfo == null)
                {
                    return;
                }
                if (this.dali.addressinfo.Count != 0x40)
                {
                    return;
                }
                this.dgvAddress.Rows.Clear();
                if (this.dali.addressinfo.Count == 0x40)
                {
                    for (int i = 0; i < this.dali.addressinfo.Count; i++)
                    {
                        DALI.AddressInfo addressInfo = this.dali.addressinfo[i];
                        // Only entries marked IsExsit get a row, so grid row numbers can differ
                        // from list positions; the label "A" plus i and the hidden column 6 keep
                        // the list index i for each row. Column 1 shows the raw physical minimum
                        // without a percentage.
                        if (addressInfo.IsExsit)
                        {
                            object[] values = new object[]
							{
								"A" + System.Convert.ToString(i), 
								addressInfo.PHYSICAL_MIN_LEVEL_POS.ToString(), 
								this.getPercentValue(addressInfo.MIN_LEVEL_POS) + "(" + addressInfo.MIN_LEVEL_POS.ToString() + ")", 
								this.getPercentValue(addressInfo.MAX_LEVEL_POS) + "(" + addressInfo.MAX_LEVEL_POS.ToString() + ")", 
								this.getPercentValue(addressInfo.POWER_ON_LEVEL_POS) + "(" + addressInfo.POWER_ON_LEVEL_POS.ToString() + ")", 
								this.getPercentValue(addressInfo.SYSTEM_FAILURE_LEVEL_POS) + "(" + addressInfo.SYSTEM_FAILURE_LEVEL_POS.ToString() + ")", 
								i.ToString()
							};
                            this.dgvAddress.Rows.Add(values);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a raw level n to a percentage string as 10^((3n - 3)/253 - 1), rounded to two
        /// decimals. Worked: n = 1 gives 10^-1 = "0.1%"; n = 254 gives (762 - 3)/253 = 3, minus 1
        /// is 2, and 10^2 = "100%". n = 0 is forced to "0%", where the formula alone would round to
        /// 0.1.
        /// </summary>
        private string getPercentValue(int bytValue)
        {
            string str = "0%";
            try
            {
                int num = System.Convert.ToInt32(bytValue);
                double num2 = (3 * num - 3) / 253.0 - 1.0;
                double num3 = System.Math.Round(System.Math.Pow(10.0, num2), 2);
                if (num == 0)
                {
                    num3 = 0.0;
                }
                str = num3.ToString() + "%";
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Wired to the Modify button. Starts the worker first and then blocks in ShowDialog on the
        /// progress form; RunWorkerCompleted is raised on this UI thread, so it can only run once
        /// ShowDialog pumps messages, by which time frmProgressTmp is set and closing it ends the
        /// modal wait.
        /// </summary>
        private void btnMin_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.MyBackGroup = new BackgroundWorker();
                this.MyBackGroup.DoWork += calculationWorker_DoWork;
                this.MyBackGroup.ProgressChanged += calculationWorker_ProgressChanged;
                this.MyBackGroup.WorkerReportsProgress = true;
                this.MyBackGroup.RunWorkerCompleted += calculationWorker_RunWorkerCompleted;
                this.MyBackGroup.RunWorkerAsync();
                this.MyBackGroup.WorkerSupportsCancellation = true;
                this.frmProgressTmp = new FrmProgress();
                this.frmProgressTmp.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing the dialog returns control from ShowDialog in btnMin_Click. This runs whether
        /// the worker finished all rows or aborted, because DoWork catches its own exceptions.
        /// </summary>
        private void calculationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.frmProgressTmp != null)
                {
                    this.frmProgressTmp.Close();
                }
            }
            catch
            {
            }
        }

        private void calculationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. For each grid row it recovers the four raw levels from the
        /// percent(raw) text, finds the cached entry whose ID matches the hidden column-6 value,
        /// and marks which levels differ. A row whose ID has no match sends nothing. Any exception,
        /// such as a raw value outside 0 to 255 for Convert.ToByte, ends the whole loop through the
        /// outer catch and skips the remaining rows.
        /// </summary>
        private void calculationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                for (int i = 0; i < this.dgvAddress.RowCount; i++)
                {
                    string value = this.dgvAddress[2, i].Value.ToString();
                    string value2 = this.dgvAddress[3, i].Value.ToString();
                    string value3 = this.dgvAddress[4, i].Value.ToString();
                    string value4 = this.dgvAddress[5, i].Value.ToString();
                    // Parsing example: "100%(254)" splits at '(' into "100%" and "254)"; removing
                    // ")" leaves "254", which is converted to a byte.
                    byte nMINLEVEL = System.Convert.ToByte(value.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    byte nMaxLevel = System.Convert.ToByte(value2.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    byte nPowerOnLevel = System.Convert.ToByte(value3.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    byte nFailLevel = System.Convert.ToByte(value4.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    byte address = System.Convert.ToByte(this.dgvAddress[6, i].Value.ToString());
                    // Success flags are cleared before each row so that a confirmation left over
                    // from an earlier row cannot count for this one; this method only reads them
                    // afterwards and never sets them to true.
                    PublicVariable.IsModifyMinLevelSuccess = false;
                    PublicVariable.IsModifyMaxLevelSuccess = false;
                    PublicVariable.IsModifyPowerOnLevelSuccess = false;
                    PublicVariable.IsModifyFaiLureLevelSuccess = false;
                    bool flag = false;
                    bool flag2 = false;
                    bool flag3 = false;
                    bool flag4 = false;
                    for (int j = 0; j < this.dali.addressinfo.Count; j++)
                    {
                        if (address == this.dali.addressinfo[j].ID)
                        {
                            if (this.dali.addressinfo[j].MIN_LEVEL_POS != (int)nMINLEVEL)
                            {
                                flag = true;
                            }
                            if (this.dali.addressinfo[j].MAX_LEVEL_POS != (int)nMaxLevel)
                            {
                                flag2 = true;
                            }
                            if (this.dali.addressinfo[j].POWER_ON_LEVEL_POS != (int)nPowerOnLevel)
                            {
                                flag3 = true;
                            }
                            if (this.dali.addressinfo[j].SYSTEM_FAILURE_LEVEL_POS != (int)nFailLevel)
                            {
                                flag4 = true;
                            }
                            break;
                        }
                    }
                    // num counts timeouts for the whole row and is shared by all four levels, so
                    // timeouts on one level leave fewer retries for the next. abort leaves the row
                    // loop entirely, so no later rows are sent.
                    int num = 0;
                    bool abort = false;
                    bool resend;
                    if (flag)
                    {
                        resend = true;
                        while (resend)
                        {
                            resend = false;
                            DateTime start = DateTime.Now;
                            // Sends a command string built from the address and the new level,
                            // then pauses through TimeBetwnNext before polling.
                            this.dali._ptrGroupDataTransfer.Write(this.dali.Requeststring, Priority.prty_low, 6, false,
                                                                  "0 35 255 255 1 " + address.ToString() + " " + nMINLEVEL.ToString() + " 0 0 0 0 0 0 0");
                            PublicFunction.TimeBetwnNext(50);
                            // Busy-waits on the flag. Each time PublicFunction.Compare of now and
                            // the send time exceeds 3000, it counts a timeout and resends. Once
                            // num exceeds 3, after four timeouts, the next pass shows the
                            // localized error and aborts. Trace: sends 1 to 4 time out (num
                            // becomes 1 to 4), and send 5 gets only the TimeBetwnNext pause before
                            // the abort check.
                            while (!PublicVariable.IsModifyMinLevelSuccess)
                            {
                                if (num > 3)
                                {
                                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(this.strSection, "00024"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    abort = true;
                                    break;
                                }
                                DateTime now = DateTime.Now;
                                if (PublicFunction.Compare(now, start) > 3000)
                                {
                                    num++;
                                    resend = true;
                                    break;
                                }
                            }
                        }
                        if (abort)
                        {
                            // This break exits the row loop, not just this level, so the remaining
                            // levels and rows are skipped.
                            break;
                        }
                        // After confirmation the cached entry is updated, so a second Modify click
                        // finds no difference and does not resend this level.
                        if (PublicVariable.IsModifyMinLevelSuccess)
                        {
                            for (int k = 0; k < this.dali.addressinfo.Count; k++)
                            {
                                if (this.dali.addressinfo[k].ID == (int)address)
                                {
                                    this.dali.addressinfo[k].MIN_LEVEL_POS = (int) nMINLEVEL;
                                    break;
                                }
                            }
                        }
                    }
                    // Max, power-on and failure levels follow the same send, wait, resend and
                    // cache-update steps in this fixed order after the minimum. Each uses its own
                    // success flag and command number.
                    if (flag2)
                    {
                        resend = true;
                        while (resend)
                        {
                            resend = false;
                            DateTime start2 = DateTime.Now;
                            this.dali._ptrGroupDataTransfer.Write(this.dali.Requeststring, Priority.prty_low, 6, false,
                                                                  "0 37 255 255 1 " + address.ToString() + " " + nMaxLevel.ToString() + " 0 0 0 0 0 0 0");
                            PublicFunction.TimeBetwnNext(50);
                            while (!PublicVariable.IsModifyMaxLevelSuccess)
                            {
                                if (num > 3)
                                {
                                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(this.strSection, "00025"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    abort = true;
                                    break;
                                }
                                DateTime now2 = DateTime.Now;
                                if (PublicFunction.Compare(now2, start2) > 3000)
                                {
                                    num++;
                                    resend = true;
                                    break;
                                }
                            }
                        }
                        if (abort)
                        {
                            break;
                        }
                        if (PublicVariable.IsModifyMaxLevelSuccess)
                        {
                            for (int l = 0; l < this.dali.addressinfo.Count; l++)
                            {
                                if (this.dali.addressinfo[l].ID == (int)address)
                                {
                                    this.dali.addressinfo[l].MAX_LEVEL_POS = (int)nMaxLevel;
                                    break;
                                }
                            }
                        }
                    }
                    if (flag3)
                    {
                        resend = true;
                        while (resend)
                        {
                            resend = false;
                            DateTime start3 = DateTime.Now;
                            this.dali._ptrGroupDataTransfer.Write(this.dali.Requeststring, Priority.prty_low, 6, false,
                                                                  "0 31 255 255 1 " + address.ToString() + " " + nPowerOnLevel.ToString() + " 0 0 0 0 0 0 0");
                            PublicFunction.TimeBetwnNext(50);
                            while (!PublicVariable.IsModifyPowerOnLevelSuccess)
                            {
                                if (num > 3)
                                {
                                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(this.strSection, "00026"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    abort = true;
                                    break;
                                }
                                DateTime now3 = DateTime.Now;
                                if (PublicFunction.Compare(now3, start3) > 3000)
                                {
                                    num++;
                                    resend = true;
                                    break;
                                }
                            }
                        }
                        if (abort)
                        {
                            break;
                        }
                        if (PublicVariable.IsModifyPowerOnLevelSuccess)
                        {
                            for (int m = 0; m < this.dali.addressinfo.Count; m++)
                            {
                                if (this.dali.addressinfo[m].ID == (int)address)
                                {
                                    this.dali.addressinfo[m].POWER_ON_LEVEL_POS = (int)nPowerOnLevel;
                                    break;
                                }
                            }
                        }
                    }
                    if (flag4)
                    {
                        resend = true;
                        while (resend)
                        {
                            resend = false;
                            DateTime start4 = DateTime.Now;
                            this.dali._ptrGroupDataTransfer.Write(this.dali.Requeststring, Priority.prty_low, 6, false,
                                                                  "0 33 255 255 1 " + address.ToString() + " " + nFailLevel.ToString() + " 0 0 0 0 0 0 0");
                            PublicFunction.TimeBetwnNext(50);
                            while (!PublicVariable.IsModifyFaiLureLevelSuccess)
                            {
                                if (num > 3)
                                {
                                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(this.strSection, "00026"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    abort = true;
                                    break;
                                }
                                DateTime now4 = DateTime.Now;
                                if (PublicFunction.Compare(now4, start4) > 3000)
                                {
                                    num++;
                                    resend = true;
                                    break;
                                }
                            }
                        }
                        if (abort)
                        {
                            break;
                        }
                        if (PublicVariable.IsModifyFaiLureLevelSuccess)
                        {
                            for (int n = 0; n < this.dali.addressinfo.Count; n++)
                            {
                                if (this.dali.addressinfo[n].ID == (int)address)
                                {
                                    this.dali.addressinfo[n].SYSTEM_FAILURE_LEVEL_POS = (int)nFailLevel;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Resets the cursor after the loop, whether it completed, aborted or threw.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows or hides all four overlay bars together; while hidden, their value handlers ignore
        /// changes.
        /// </summary>
        private void setVisible(bool TF)
        {
            this.mySB1.Visible = TF;
            this.mySB2.Visible = TF;
            this.mySB3.Visible = TF;
            this.mySB4.Visible = TF;
        }

        /// <summary>
        /// Hides the bars, parses the clicked row's four raw levels from its percent(raw) cells and
        /// loads them into the bars while hidden. PublicFunction.addcontrols then places each bar
        /// over columns 2 to 5 of that row. A header click (row -1) only hides the bars. A parse
        /// failure happens before addcontrols and is caught, so the bars stay hidden.
        /// </summary>
        private void dgvAddress_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.setVisible(false);
                if (e.RowIndex >= 0)
                {
                    string value = this.dgvAddress[2, e.RowIndex].Value.ToString();
                    string value2 = this.dgvAddress[3, e.RowIndex].Value.ToString();
                    string value3 = this.dgvAddress[4, e.RowIndex].Value.ToString();
                    string value4 = this.dgvAddress[5, e.RowIndex].Value.ToString();
                    int num = System.Convert.ToInt32(value.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    int num2 = System.Convert.ToInt32(value2.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    int num3 = System.Convert.ToInt32(value3.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    int num4 = System.Convert.ToInt32(value4.Split(new char[]
					{
						'('
					})[1].ToString().Replace(")", ""));
                    this.mySB1.Value = num;
                    this.mySB2.Value = num2;
                    this.mySB3.Value = num3;
                    this.mySB4.Value = num4;
                    PublicFunction.addcontrols(2, e.RowIndex, this.mySB1, this.dgvAddress);
                    PublicFunction.addcontrols(3, e.RowIndex, this.mySB2, this.dgvAddress);
                    PublicFunction.addcontrols(4, e.RowIndex, this.mySB3, this.dgvAddress);
                    PublicFunction.addcontrols(5, e.RowIndex, this.mySB4, this.dgvAddress);
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a bottom panel whose Modify button calls btnMin_Click, and a grid
        /// filling the rest with seven columns (address, physical min, min, max, power-on, failure,
        /// hidden ID). The grid's CellClick and the form's Load event drive editing and loading.
        /// Every column is read-only, so despite EditOnEnter the level cells change only through
        /// the scroll bars.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.btnModify = new Button();
            this.panel2 = new Panel();
            this.dgvAddress = new DataGridView();
            this.cl1 = new DataGridViewTextBoxColumn();
            this.cl2 = new DataGridViewTextBoxColumn();
            this.cl3 = new DataGridViewTextBoxColumn();
            this.cl4 = new DataGridViewTextBoxColumn();
            this.cl5 = new DataGridViewTextBoxColumn();
            this.cl6 = new DataGridViewTextBoxColumn();
            this.clID = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.dgvAddress).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnModify);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 340);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(984, 30);
            this.panel1.TabIndex = 0;
            // 
            // btnModify
            // 
            this.btnModify.Location = new Point(859, 1);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new Size(117, 26);
            this.btnModify.TabIndex = 13;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new EventHandler(this.btnMin_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvAddress);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(984, 340);
            this.panel2.TabIndex = 1;
            // 
            // dgvAddress
            // 
            this.dgvAddress.AllowUserToAddRows = false;
            this.dgvAddress.AllowUserToDeleteRows = false;
            this.dgvAddress.AllowUserToResizeRows = false;
            this.dgvAddress.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAddress.BackgroundColor = SystemColors.ButtonHighlight;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.LightSkyBlue;
            headerStyle.Font = new Font("Calibri", 10f);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvAddress.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvAddress.ColumnHeadersHeight = 22;
            this.dgvAddress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAddress.Columns.AddRange(new DataGridViewColumn[]
            {
                this.cl1,
                this.cl2,
                this.cl3,
                this.cl4,
                this.cl5,
                this.cl6,
                this.clID
            });
            this.dgvAddress.Dock = DockStyle.Fill;
            this.dgvAddress.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvAddress.EnableHeadersVisualStyles = false;
            this.dgvAddress.Location = new Point(0, 0);
            this.dgvAddress.Name = "dgvAddress";
            this.dgvAddress.RowHeadersVisible = false;
            this.dgvAddress.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Peru;
            this.dgvAddress.RowTemplate.Height = 20;
            this.dgvAddress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAddress.Size = new Size(984, 340);
            this.dgvAddress.TabIndex = 5;
            this.dgvAddress.CellClick += new DataGridViewCellEventHandler(this.dgvAddress_CellClick);
            // 
            // cl1
            // 
            this.cl1.FillWeight = 55.62356f;
            this.cl1.HeaderText = "Address";
            this.cl1.Name = "cl1";
            this.cl1.ReadOnly = true;
            this.cl1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cl2
            // 
            this.cl2.FillWeight = 88.35465f;
            this.cl2.HeaderText = "Physical min level";
            this.cl2.Name = "cl2";
            this.cl2.ReadOnly = true;
            // 
            // cl3
            // 
            this.cl3.FillWeight = 117.5799f;
            this.cl3.HeaderText = "Min level";
            this.cl3.Name = "cl3";
            this.cl3.ReadOnly = true;
            this.cl3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cl4
            // 
            this.cl4.FillWeight = 113.4903f;
            this.cl4.HeaderText = "Max level";
            this.cl4.Name = "cl4";
            this.cl4.ReadOnly = true;
            this.cl4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cl5
            // 
            this.cl5.FillWeight = 110.1085f;
            this.cl5.HeaderText = "Power on level";
            this.cl5.Name = "cl5";
            this.cl5.ReadOnly = true;
            this.cl5.Resizable = DataGridViewTriState.True;
            this.cl5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cl6
            // 
            this.cl6.FillWeight = 107.9596f;
            this.cl6.HeaderText = "Failure level";
            this.cl6.Name = "cl6";
            this.cl6.ReadOnly = true;
            this.cl6.Resizable = DataGridViewTriState.True;
            this.cl6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clID
            // 
            this.clID.HeaderText = "ID";
            this.clID.Name = "clID";
            this.clID.ReadOnly = true;
            this.clID.Visible = false;
            // 
            // FrmLevelList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(984, 370);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Calibri", 10f);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLevelList";
            this.Text = "Modify address level";
            this.Load += new EventHandler(this.FrmLevelList_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.dgvAddress).EndInit();
            this.ResumeLayout(false);
        }
    }
}
