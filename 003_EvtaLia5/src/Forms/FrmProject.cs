/*
 * Shows the devices from the DeviceList table and lets the user name a project. Open copies every
 * grid row into PublicVariable.myCommonList and stores the name, the always-show checkbox and the
 * isLoadProject flag. The grid is filled once at load and read back by LoadProject, so the devices
 * loaded are the ones displayed, not a fresh query. The dialog returns OK only for a non-empty
 * name and a load that did not throw.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 打开项目：给出项目名称，把数据库中的设备加载到内存（PublicVariable.myCommonList）
    /// </summary>
    public partial class FrmProject : Form
    {
        private string strSection = "FrmProject";

        public FrmProject()
        {
            InitializeComponent();
        }

        private void FrmProject_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                txtName.Text = PublicVariable.strProjectName;
                chbAlways.Checked = PublicVariable.isAllwaysShowChooseProject;
                //项目中的设备
                dgvDevice.Rows.Clear();
                // Ordered by [Index] so the in-memory list keeps the same order. LoadProject uses
                // only the first three columns.
                OleDbDataReader reader = OledbHelper.ExecuteReader("select [Index],Address,DeviceType,Model,Remark from DeviceList order by [Index]", OledbHelper.DbDataConnString);
                while (reader.Read())
                {
                    dgvDevice.Rows.Add(reader.GetValue(0).ToString(), reader.GetValue(1).ToString(), reader.GetValue(2).ToString(),
                        reader.GetValue(3).ToString(), reader.GetValue(4).ToString());
                }
                reader.Close();
            }
            catch
            {
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtName.Text.Trim() == "")
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtName.Focus();
                    return;
                }
                LoadProject();
                // OK tells the caller that PublicVariable now holds the project; Cancel only
                // closes.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch
            {
            }
        }

        //加载项目的设备到内存
        private void LoadProject()
        {
            List<Common> commons = new List<Common>();
            // Index is converted to Int64 and DeviceType to Int32. Model and Remark are not
            // carried into Common. A non-numeric cell throws here, before anything is assigned to
            // PublicVariable, so the previous project stays in place.
            foreach (DataGridViewRow row in dgvDevice.Rows)
            {
                Common common = new Common();
                common.DIndex = Convert.ToInt64(row.Cells[0].Value);
                common.strPhysicalAddress = row.Cells[1].Value.ToString();
                common.Type = Convert.ToInt32(row.Cells[2].Value);
                commons.Add(common);
            }
            // The list is replaced as a whole only after every row has converted.
            PublicVariable.myCommonList = commons;
            PublicVariable.strProjectName = txtName.Text.Trim();
            PublicVariable.isAllwaysShowChooseProject = chbAlways.Checked;
            PublicVariable.isLoadProject = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
