/*
 * Asks for a device's physical address and checks it with PublicFunction.CheckPhAddress. Only an
 * address that passes opens FrmCurrentAdjust as a modal dialog, given the trimmed text. This form
 * closes once that dialog returns. A rejected address shows a localized message and selects the
 * text for retyping.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 电压电流功率校准：输入设备物理地址，再打开校准窗口
    /// </summary>
    public partial class FrmInputAddress : Form
    {
        private string strSection = "FrmInputAddress";

        public FrmInputAddress()
        {
            InitializeComponent();
        }

        private void FrmInputAddress_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
            }
            catch
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string strAddress = txtAddress.Text.Trim();
                int iAddress = 0;
                if (!PublicFunction.CheckPhAddress(strAddress, ref iAddress))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtAddress.SelectAll();
                    txtAddress.Focus();
                    return;
                }
                //校准窗口加载时隐藏本窗口
                FrmCurrentAdjust frm = new FrmCurrentAdjust(strAddress);
                // ShowDialog blocks, so the Close below runs only after the calibration window has
                // been closed, with this form as its owner.
                frm.ShowDialog(this);
                this.Close();
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
