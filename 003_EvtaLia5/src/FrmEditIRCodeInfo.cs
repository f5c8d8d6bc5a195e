/*
 * Lets the user edit the IR type, ID and remark of the grid row that is current when the form
 * loads. The constructor loads the type list and stores the grid, the position and the device
 * type. Load places the form and fills the controls from that row. OK checks the ID and writes the
 * values back into the same row, and callers read IsAlter after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmEditIRCodeInfo : Form
    {
        private string DeviceAddress;   //本页显示所需的查询标记
        private bool isAlter;           //修改与否标识
        private List<IRCodeType> irCodeTypes;   //红外类型
        private int loadLeft;           //窗体将要出现的位置
        private int loadTop;            //窗体将要出现的位置
        private DataGridView dgvIRList; //要编辑的红外项
        private string strSeciton = "FrmEditIRCodeInfo";//资源文件 语言switch
        private int irCodeLength;       //编辑时要判断是否合法的长度
        /// <summary>
        /// Passed to CheckIRIDValue, which has range rules only for 1 and 4 and accepts every ID
        /// for any other value.
        /// </summary>
        private int DeviceType;         // 1=FT400 ,4=EV6440 Air

        /// <summary>
        /// 用来获取其是否已经修改过
        /// </summary>
        public bool IsAlter
        {
            // Becomes true only after OK writes the row; Exit or closing the window leaves it
            // false.
            get { return isAlter; }
        }

        /// <summary>
        /// 编辑IP485-4的红外码
        /// </summary>
        /// <param name="loadLeft">要将窗体转移的位置</param>
        /// <param name="loadTop">要将窗体转移的位置</param>
        /// <param name="dgvIRList">红外详细列表</param>
        public FrmEditIRCodeInfo(int loadLeft, int loadTop, DataGridView dgvIRList, string address, int devicetype)
        {
            InitializeComponent();
            // The order of this list must match the combo items, because btnOK_Click indexes it by
            // the combo's SelectedIndex.
            irCodeTypes = IrCodeClass.GetIRCodeType();
            this.loadLeft = loadLeft;
            this.loadTop = loadTop;
            this.dgvIRList = dgvIRList;
            this.DeviceAddress = address;
            this.DeviceType = devicetype;
            isAlter = false;
        }

        private void FrmEditIRCodeInfo_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);	//多语言加载
            this.Left = loadLeft;
            this.Top = loadTop;
            IrCodeClass.AddIRTypeToCombobox(cboTypeValue, irCodeTypes);
            int index = dgvIRList.CurrentRow.Index;
            // IndexOf returns -1 when the row's type name is not in the list, which clears the
            // selection, so the next line falls back to the first type.
            cboTypeValue.SelectedIndex = cboTypeValue.Items.IndexOf(dgvIRList[1, index].Value);       //IRTypeC
            if (cboTypeValue.SelectedIndex < 0) cboTypeValue.SelectedIndex = 0;
            // Column 6 is read as an integer and passed to CheckIRIDValue as the code length;
            // non-numeric text here makes Convert.ToInt32 throw.
            irCodeLength = Convert.ToInt32(dgvIRList[6, index].Value);                              //IRCode
            txtIDValue.Text = dgvIRList[5, index].Value.ToString();                                 //IrID

            txtRemarkValue.Text = dgvIRList[3, index].Value.ToString();                             //IrRemark
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtIDValue.Text.Trim() == "")
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSeciton, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtIDValue.Text = "";
                txtIDValue.Focus();
                return;
            }
            else
            {
                // Text that is not an integer, such as "12a", gets an error here; an integer goes
                // to CheckIRIDValue, which shows its own message when it fails.
                int iDValue = 0;
                if (int.TryParse(txtIDValue.Text.Trim(), out iDValue))
                {
                    int dtype = DeviceInfo.GetDeviceTypeByAddress(DeviceAddress);
                    if (IrCodeClass.CheckIRIDValue(cboTypeValue.SelectedIndex, irCodeLength, iDValue, DeviceType))
                    {
                    }
                    else
                    {
                        txtIDValue.SelectAll();
                        txtIDValue.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSeciton, "00004"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtIDValue.SelectAll();
                    txtIDValue.Focus();
                    return;
                }
                // Column 2 gets the type's Remark, which already ends in a space, followed by the
                // ID; remark "TV" and ID 12 give "TV 12".
                int index = dgvIRList.CurrentRow.Index;
                dgvIRList[1, index].Value = irCodeTypes[cboTypeValue.SelectedIndex].Name;       //IRTypeC
                dgvIRList[2, index].Value = irCodeTypes[cboTypeValue.SelectedIndex].Remark + txtIDValue.Text.Trim(); //IRType
                dgvIRList[3, index].Value = txtRemarkValue.Text.Trim();                         //Remark
                dgvIRList[5, index].Value = txtIDValue.Text.Trim();
                isAlter = true;
                this.Close();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
