using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //交换两个已有的DALI短地址
    public partial class FrmReplaceAddress : Form
    {
        private DALI DL;
        private int OrgAddress;
        private int TargetAddress;
        private string strSection = "FrmReplaceAddress";

        public FrmReplaceAddress(int orgAddress, int targetAddress, DALI dl)
        {
            InitializeComponent();
            DL = dl;
            OrgAddress = orgAddress;
            TargetAddress = targetAddress;
            PublicVariable.IsAddressManageSuccess2 = false;
        }

        private void FrmReplaceAddress_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);
            lbInfo.Text = string.Format(PublicVariable.iniOthers.ReadValue(strSection, "00000"), OrgAddress, TargetAddress);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                PublicVariable.IsAddressManageSuccess2 = false;
                string strData = "0 52 255 255 1 " + OrgAddress.ToString() + " " + TargetAddress.ToString() + " 0 0 0 0 0 0 0";
                if (DL.SendAndWait(strData, () => PublicVariable.IsAddressManageSuccess2))
                {
                    DL.SwapAddress(OrgAddress, TargetAddress);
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
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
