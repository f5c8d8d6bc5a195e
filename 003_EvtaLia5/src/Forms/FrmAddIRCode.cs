/*
 * Adds infrared codes one at a time to the caller's IR grid, each with type, numeric ID, remark
 * and hex code. The Add click checks the ID text and parses the hex. AddCode then checks the ID
 * through IrCodeClass.CheckIRIDValue and rejects a type-and-ID pair already in the grid. With
 * chbSave checked each code is written to the database at once; otherwise IsNeedSave tells the
 * caller a later save is needed. IsAdd reports whether any row was added, and the form stays open
 * for further codes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 增加一个红外码（类型、ID、备注、十六进制码）到红外学习窗口的列表
    /// </summary>
    public partial class FrmAddIRCode : Form
    {
        private string strSection = "FrmAddIRCode";
        private DataGridView dgvIRList;         //红外列表
        private int DeviceID;                   //设备在DB中的ID值
        private int DeviceType;                 // 1=FT400 ,4=EV6440 Air
        private List<IRCodeType> irCodeTypes;   //红外类型
        private bool isAdd = false;
        private bool isNeedSave = false;

        /// <summary>
        /// 是否增加了红外码
        /// </summary>
        public bool IsAdd
        {
            get { return isAdd; }
        }

        /// <summary>
        /// 增加的红外码是否还需要保存到DB
        /// </summary>
        public bool IsNeedSave
        {
            get { return isNeedSave; }
        }

        public FrmAddIRCode(DataGridView dgv, int deviceid, int devicetype)
        {
            InitializeComponent();
            dgvIRList = dgv;
            DeviceID = deviceid;
            DeviceType = devicetype;
            irCodeTypes = IrCodeClass.GetIRCodeType();
        }

        private void FrmAddIRCode_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                IrCodeClass.AddIRTypeToCombobox(cboType, irCodeTypes);
                // Proposes the next row number as the ID; the user may change it.
                txtID.Text = (dgvIRList.RowCount + 1).ToString();
            }
            catch
            {
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                int iID = 0;
                // The text is trimmed before parsing, so surrounding spaces are accepted.
                if (txtID.Text.Trim() == "" || !int.TryParse(txtID.Text.Trim(), out iID))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtID.SelectAll();
                    txtID.Focus();
                    return;
                }
                byte[] arayCode = null;
                // A parse exception and an empty result are handled alike, both showing the
                // invalid-code message.
                try
                {
                    arayCode = PublicFunction.HexToByte(txtCode.Text.Trim());
                }
                catch
                {
                    arayCode = null;
                }
                if (arayCode == null || arayCode.Length == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCode.Focus();
                    return;
                }
                AddCode(iID, arayCode);
            }
            catch
            {
            }
        }

        private void AddCode(int iID, byte[] arayCode)
        {
            IrCodeValue irCodeValue = new IrCodeValue();
            // Throws when no type is selected, and the catch in btnAdd_Click then ignores the
            // click.
            irCodeValue.Type = irCodeTypes[cboType.SelectedIndex].ID;
            irCodeValue.ID = iID;
            irCodeValue.Remark = txtRemark.Text.Trim();
            // The parsed bytes are written back out as space-separated hex, so the stored code has
            // one format whatever spacing the user typed.
            irCodeValue.Code = PublicFunction.ByteToHex(arayCode, 0, arayCode.Length, " ").Trim();
            // CodeLength comes from the code just assigned; when the check fails only the ID box
            // is selected and nothing is added.
            if (!IrCodeClass.CheckIRIDValue(irCodeValue.Type, irCodeValue.CodeLength, irCodeValue.ID, DeviceType))
            {
                txtID.SelectAll();
                txtID.Focus();
                return;
            }
            //同类型同ID已存在
            for (int i = 0; i < dgvIRList.RowCount; i++)
            {
                // Column 1 holds the type name, turned back into a type ID for comparison, and
                // column 5 the plain ID; both must keep the layout written below.
                if (irCodeValue.GetTypeIDForString(dgvIRList[1, i].Value.ToString(), irCodeTypes) == irCodeValue.Type
                    && dgvIRList[5, i].Value.ToString() == irCodeValue.ID.ToString())
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtID.SelectAll();
                    txtID.Focus();
                    return;
                }
            }
            //直接保存到DB
            if (chbSave.Checked)
            {
                // When the database write fails no row is added and isNeedSave keeps its previous
                // value.
                if (!IrCodeClass.SaveIRCodeListToDB(irCodeValue, DeviceID))
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("FrmIRLearner", "00006"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                isNeedSave = true;
            }
            // Columns: row number, type name, type remark plus ID, remark, hex code, ID, code
            // length.
            dgvIRList.Rows.Add(dgvIRList.RowCount + 1,
                irCodeValue.GetTypeNameForID(irCodeValue.Type, irCodeTypes),
                irCodeValue.GetTypeRemarkForID(irCodeValue.Type, irCodeTypes) + irCodeValue.ID.ToString(),
                irCodeValue.Remark, irCodeValue.Code, irCodeValue.ID, irCodeValue.CodeLength);
            isAdd = true;
            //准备下一个
            txtID.Text = (iID + 1).ToString();
            txtRemark.Text = "";
            txtCode.Text = "";
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
