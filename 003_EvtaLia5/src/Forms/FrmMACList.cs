/*
 * Lists the MACList table in a grid, deletes the selected records from the database and exports
 * the grid to an Excel file. The grid links these steps: deletion reads each selected row's MAC
 * from column 0 and then reloads everything through ShowList, and export builds its table from
 * what the grid currently holds. Messages are localized strings read from the ini file under this
 * form's section.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 序列号写入的历史记录（MACList表）：查看、删除、导出到Excel
    /// </summary>
    public partial class FrmMACList : Form
    {
        private string strSection = "FrmMACList";

        public FrmMACList()
        {
            InitializeComponent();
        }

        private void FrmMACList_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                ShowList();
            }
            catch
            {
            }
        }

        //读取数据库中的记录
        private void ShowList()
        {
            // Cleared first so that reloading after a delete replaces the rows instead of
            // appending a second copy.
            dgvList.Rows.Clear();
            string sql = "select [MAC],[Hex],[Address],[Time],[Remark],[Model] from MACList order by [MAC]";
            OleDbDataReader reader = OledbHelper.ExecuteReader(sql, OledbHelper.DbDataConnString);
            while (reader.Read())
            {
                // Cells are added in the same order as the select list. DBNull.ToString() gives an
                // empty string, so missing values show as blank cells.
                dgvList.Rows.Add(reader.GetValue(0).ToString(), reader.GetValue(1).ToString(), reader.GetValue(2).ToString(),
                    reader.GetValue(3).ToString(), reader.GetValue(4).ToString(), reader.GetValue(5).ToString());
            }
            reader.Close();
        }

        //删除选中的记录
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvList.SelectedRows.Count == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The default button is the second one (Cancel), so pressing Enter does not
                // delete.
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    return;
                DeleteRecords();
            }
            catch
            {
            }
        }

        private void DeleteRecords()
        {
            // Issues one delete per selected row. The MAC cell text is parsed back to Int64, so a
            // value that is not a whole number throws; the click handler's catch then ends the
            // loop, and the refresh below is skipped.
            foreach (DataGridViewRow row in dgvList.SelectedRows)
            {
                OleDbParameter op = new OleDbParameter("@MAC", Convert.ToInt64(row.Cells[0].Value));
                OledbHelper.ExecuteNonQuery("delete * from MACList where [MAC]=@MAC", OledbHelper.DbDataConnString, op);
            }
            // The grid is reloaded once, after all deletes, so it matches the table again.
            ShowList();
        }

        //导出到Excel
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvList.RowCount == 0)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00002"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (sfdExport.ShowDialog() == DialogResult.OK)
                {
                    ExportToFile(sfdExport.FileName);
                }
            }
            catch
            {
            }
        }

        private void ExportToFile(string fileName)
        {
            string strPath = Path.GetDirectoryName(fileName);
            string strName = Path.GetFileName(fileName);
            //ExcelHelp不覆盖已存在的文件
            if (File.Exists(strPath + "\\" + strName)) File.Delete(strPath + "\\" + strName);
            // StreamExport takes the file name and the directory separately, which is why the
            // chosen path was split above.
            ExcelHelp.StreamExport(ExcelHelp.GetDgvToTable(dgvList), strName, strPath);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
