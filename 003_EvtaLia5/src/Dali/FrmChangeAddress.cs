/*
 * Sends one DALI address-management command for a source and a target short address, then waits
 * for the gateway's answer. The command code decides which of two shared PublicVariable flags
 * counts as the answer. Both flags are cleared before sending, so an answer left over from earlier
 * cannot satisfy the wait. When the command is answered, the local address table is swapped and
 * the dialog closes. When it is not, a localized error is shown and the dialog stays open.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //把一个DALI短地址改到空的地址
    public partial class FrmChangeAddress : Form
    {
        private DALI DL;
        private int OrgAddress;
        private int TargetAddress;
        private string strSection = "FrmChangeAddress";
        //50 改地址(应答置 IsAddressManageSuccess), 52 交换地址(应答置 IsAddressManageSuccess2)
        private int Command;

        /// <summary>
        /// The public constructor always uses command 50.
        /// </summary>
        public FrmChangeAddress(DALI dl, int orgAddress, int targetAddress) : this(dl, orgAddress, targetAddress, 50)
        {
        }

        /// <summary>
        /// This constructor is protected so that a subclass can pass another command, as
        /// FrmReplaceAddress does with 52.
        /// </summary>
        protected FrmChangeAddress(DALI dl, int orgAddress, int targetAddress, int command)
        {
            InitializeComponent();
            DL = dl;
            OrgAddress = orgAddress;
            TargetAddress = targetAddress;
            Command = command;
            PublicVariable.IsAddressManageSuccess = false;
            PublicVariable.IsAddressManageSuccess2 = false;
        }

        /// <summary>
        /// This is the polling predicate handed to SendAndWait. Any command other than 50 is judged
        /// by the second flag.
        /// </summary>
        private bool IsAnswered()
        {
            return Command == 50 ? PublicVariable.IsAddressManageSuccess : PublicVariable.IsAddressManageSuccess2;
        }

        private void FrmChangeAddress_Load(object sender, EventArgs e)
        {
            strSection = Name;
            Localization.ReadLanguage(this);
            // The ini text 00000 is a format string: {0} receives the original address and {1} the
            // target address.
            lbInfo.Text = string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00000"), OrgAddress, TargetAddress);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                PublicVariable.IsAddressManageSuccess = false;
                PublicVariable.IsAddressManageSuccess2 = false;
                // The command has 14 space-separated fields. Example: command 50, original 3 and
                // target 7 give "0 50 255 255 1 3 7 0 0 0 0 0 0 0".
                string strData = "0 " + Command.ToString() + " 255 255 1 " + OrgAddress.ToString() + " " + TargetAddress.ToString() + " 0 0 0 0 0 0 0";
                if (DL.SendAndWait(strData, IsAnswered))
                {
                    // The local table is changed only after SendAndWait returns true.
                    DL.SwapAddress(OrgAddress, TargetAddress);
                    this.Enabled = true;    //Mono 不关闭已禁用的窗体
                    Close();
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
            }
            // Reached after a failure or a swallowed exception, so the form becomes usable again.
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
