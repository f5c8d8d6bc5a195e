/*
 * Dialog that builds a three-part address from three numeric spinners, checks it and registers a
 * device through DeviceInfo, appending the new row to the grid passed to the constructor. On load
 * it fills the type dropdown from DeviceInfo lists, putting dashed separator items between groups,
 * and a PublicVariable flag can swap in a different list. Choosing a separator moves the selection
 * on to the next item. The spinners' TextChanged handlers keep the caret after the digits, and
 * their Leave handlers rewrite the text from the integer value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmAddDevice : Form
    {
        /// <summary>
        /// Grid that receives the new row; the same reference is returned by Dgv.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// Section name for the ini lookups of message texts.
        /// </summary>
        string strSection = "FrmAddDevice";

        public FrmAddDevice(DataGridView dgv)
        {
            InitializeComponent();
            // Called after InitializeComponent, once the controls exist.
            Localization.ReadLanguage(this);

            // Wired here rather than in the designer; each handler puts the caret after the
            // spinner's digits, as the summary below describes.
            nuAddress1.TextChanged += new EventHandler(nuAddress1_TextChanged);
            nuAddress2.TextChanged += new EventHandler(nuAddress2_TextChanged);
            nuAddress3.TextChanged += new EventHandler(nuAddress3_TextChanged);
            this.dgv = dgv;
        }
        
        /// <summary>
        /// TextBox的IME后无法定位光标
        /// 替换TextBox的以下几个事件实现IME后定位光标
        /// </summary>
        private void nuAddress3_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress3.Value);
            // A zero-length selection at the end places the caret: value 123 gives length 3, so
            // the caret lands after the third character.
            nuAddress3.Select(nuAddress3.Value.ToString().Length, 0);
        }
        private void nuAddress2_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Select(nuAddress2.Value.ToString().Length, 0);
        }
        private void nuAddress1_TextChanged(object sender, EventArgs e)
        {
            int a = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Select(nuAddress1.Value.ToString().Length, 0);
        }

        public DataGridView Dgv
        {
            get { return dgv; }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Spinner ranges are 0–15, 0–15 and 0–254, so values 3, 12 and 200 give
                // "3.12.200".
                string strAddress = nuAddress1.Value.ToString() + "." + nuAddress2.Value.ToString() + "." + nuAddress3.Value.ToString();
                // This exact address is refused before the duplicate check, with the text stored
                // under key 00000.
                if (strAddress == "15.15.251")
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (DeviceInfo.Exists(strAddress))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Trims the remark and strips every hyphen, so " a-b " becomes "ab".
                string strRemark = txtRemark.Text.Trim().Replace("-", "");
                // A result of -1 or below counts as failure; any other value goes, with the
                // address, type and remark, to the grid helper. The dialog stays open after a
                // success, so several devices can be added.
                int intRows = DeviceInfo.Add(strAddress, cboDeviceType.Text, strRemark);   
                if (intRows > -1)
                {
                    DeviceInfo.AddDeviceInfoToDatagridview(strAddress, cboDeviceType.Text, strRemark, intRows, dgv);
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrError,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks or the add is shown as its message, and the dialog
                // stays open.
                MessageBox.Show(ex.Message, PublicVariable.StrError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmAddDevice_Load(object sender, EventArgs e)
        {
            // Also drops the designer's "DLP Panel" item.
            cboDeviceType.Items.Clear();
            // Read by fixed index, so the list needs at least 14 entries; fewer throws
            // ArgumentOutOfRangeException from Load.
            List<string> strDevice = DeviceInfo.ReadDeviceType();

            cboDeviceType.Items.Add(strDevice[0]);
            cboDeviceType.Items.Add(strDevice[3]);

            // Dashed separators group the types; the selection handler steps past them.
            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[5]);

            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[6]);

            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[8]);

            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[1]);
            cboDeviceType.Items.Add(strDevice[4]);

            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[2]);
            cboDeviceType.Items.Add(strDevice[9]);
            cboDeviceType.Items.Add(strDevice[13]);

            cboDeviceType.Items.Add("------------------------------------");
            cboDeviceType.Items.Add(strDevice[12]);

            // Flags are checked in order, and the first true one replaces the whole default list.
            if (PublicVariable.isSELDEREN)
            {
                cboDeviceType.Items.Clear();
                cboDeviceType.Items.AddRange(DeviceInfo.ReadDeviceTypeForSELDEREN().ToArray());
            }
            else if (PublicVariable.isObvovik)
            {
                cboDeviceType.Items.Clear();
                // This list needs at least 8 entries for the indexes below.
                strDevice = DeviceInfo.ReadDeviceTypeForAcematic();
                cboDeviceType.Items.Add(strDevice[3]);
                cboDeviceType.Items.Add(strDevice[5]);
                cboDeviceType.Items.Add(strDevice[6]);
                cboDeviceType.Items.Add("------------------------------------");
                cboDeviceType.Items.Add(strDevice[0]);
                cboDeviceType.Items.Add(strDevice[2]);
                cboDeviceType.Items.Add("------------------------------------");
                cboDeviceType.Items.Add(strDevice[1]);
                cboDeviceType.Items.Add(strDevice[4]);
                cboDeviceType.Items.Add(strDevice[7]);
            }
            else if (PublicVariable.isPelvevel)
            {
                cboDeviceType.Items.Clear();
                cboDeviceType.Items.AddRange(DeviceInfo.ReadDeviceTypeForPelvevel().ToArray());
            }

            // In the default and Obvovik lists, item 0 is a real type; with an empty list this
            // assignment throws.
            cboDeviceType.SelectedIndex = 0;
        }

        #region 此部分为处理nuAddress控件的办法
        /// <summary>
        /// nuAddress1控件变化时
        /// </summary>
        private void nuAddress1_Leave(object sender, EventArgs e)
        {
            // When focus leaves, the text is rewritten from the committed Value as a plain
            // integer.
            int x = Convert.ToInt32(nuAddress1.Value);
            nuAddress1.Text = x.ToString();
        }

        /// <summary>
        /// nuAddress2控件变化时
        /// </summary>
        private void nuAddress2_Leave(object sender, EventArgs e)
        {
            int x = Convert.ToInt32(nuAddress2.Value);
            nuAddress2.Text = x.ToString();
        }

        /// <summary>
        /// nuAddress3控件变化时
        /// </summary>
        private void nuAddress3_Leave(object sender, EventArgs e)
        {
            int x = Convert.ToInt32(nuAddress3.Value);
            nuAddress3.Text = x.ToString();
        }
        #endregion

        private void nuAddress1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void cboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each separator in the default and Obvovik lists is followed by a real type, so one
            // step is enough: picking index 2 selects index 3. The reassignment raises this
            // handler again, but the new item has no dashes, so it stops.
            if (cboDeviceType.Text.Contains("----"))
                cboDeviceType.SelectedIndex = cboDeviceType.SelectedIndex + 1;
        }

        private void nuAddress3_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
