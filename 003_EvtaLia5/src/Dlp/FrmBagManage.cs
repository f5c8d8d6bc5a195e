/*
 * Manages picture bags stored in the BagLink (BagType 0) and BagFileList tables. Grid columns are
 * row number, name, date and bag ID, and every row action reads the bag ID from column 3 of the
 * current row found by SelectRow. New and rename go through FrmInputBagName, and import and export
 * go through their own forms, which receive the grid. When SetType is 0, a bag's pictures can be
 * handed to the owner's list, after which the window closes.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 图片包管理:新建、重命名、删除、导入、导出,把包内图片加入编辑窗体的列表
    /// </summary>
    public partial class FrmBagManage : Form
    {
        private const string strSection = "FrmBagManage";
        private int DeviceType;             //设备类型
        private FrmEditDlpPanel owner;      //图片编辑窗体
        /// <summary>
        /// Load reads this value, so it must be set before the form is shown.
        /// </summary>
        private int setType = 0;            //0=从图片下载页打开(可加入列表),1=从基本信息页打开(只管理)

        public FrmBagManage(int devType, FrmEditDlpPanel owner)
        {
            InitializeComponent();
            DeviceType = devType;
            this.owner = owner;
        }

        /// <summary>
        /// 打开方式:0=可将包加入图片列表,1=只管理包
        /// </summary>
        public int SetType
        {
            get { return setType; }
            set { setType = value; }
        }

        private void FrmBagManage_Load(object sender, EventArgs e)
        {
            try
            {
                Localization.ReadLanguage(this);
                btnAddToList.Visible = setType == 0;
                ReadBagList();
            }
            catch { }
        }

        /// <summary>
        /// 从数据库读取包列表(BagType=0)
        /// </summary>
        private void ReadBagList()
        {
            dgvBag.Rows.Clear();
            // Row numbers come from RowCount + 1 and follow ID order, starting at 1.
            OleDbDataReader oleReader = OledbHelper.ExecuteReader("select ID,Address,FileDate from BagLink where BagType=0 order by ID", OledbHelper.DbDataConnString, null);
            while (oleReader.Read())
            {
                dgvBag.Rows.Add(dgvBag.RowCount + 1, oleReader.GetValue(1).ToString(), oleReader.GetValue(2).ToString(), Convert.ToInt32(oleReader.GetValue(0)));
            }
            oleReader.Close();
        }

        /// <summary>
        /// 当前选中包的行号,没有时提示
        /// </summary>
        private int SelectRow()
        {
            // CurrentRow is null when no row is current, e.g. in an empty grid. Callers stop on
            // -1.
            if (dgvBag.CurrentRow == null)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
            return dgvBag.CurrentRow.Index;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                FrmInputBagName frmInput = new FrmInputBagName("", 0, 0);
                frmInput.ShowDialog();
                // An Index above 0 counts as a new bag. Only a grid row is added here, dated
                // year-month-day without zero padding.
                if (frmInput.Index > 0)
                {
                    string fileDate = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
                    dgvBag.Rows.Add(dgvBag.RowCount + 1, frmInput.BagName, fileDate, frmInput.Index);
                }
            }
            catch { }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            try
            {
                int row = SelectRow();
                if (row < 0) return;
                // Mode 1 passes the current name and bag ID. The grid then shows whatever BagName
                // holds after the dialog closes.
                FrmInputBagName frmInput = new FrmInputBagName(dgvBag[1, row].Value.ToString(), 1, Convert.ToInt32(dgvBag[3, row].Value));
                frmInput.ShowDialog();
                dgvBag[1, row].Value = frmInput.BagName;
            }
            catch { }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int row = SelectRow();
                if (row < 0) return;
                // Cancel is the default button, so pressing Enter does not delete.
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00001"), PublicVariable.StrInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.OK) return;
                OleDbParameter para = new OleDbParameter("@Index", Convert.ToInt32(dgvBag[3, row].Value));
                // The bag's file rows are deleted before its link row, both keyed by the same bag
                // ID.
                OledbHelper.ExecuteNonQuery("delete from BagFileList where [Index]=@Index", OledbHelper.DbDataConnString, para);
                para = new OleDbParameter("@ID", Convert.ToInt32(dgvBag[3, row].Value));
                OledbHelper.ExecuteNonQuery("delete from BagLink where [ID]=@ID", OledbHelper.DbDataConnString, para);
                dgvBag.Rows.RemoveAt(row);
                // Renumbers the rows so the first column stays 1..n after the removal.
                for (int i = 0; i < dgvBag.RowCount; i++) { dgvBag[0, i].Value = i + 1; }
            }
            catch { }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdBag.ShowDialog() != DialogResult.OK) return;
                FrmImportShow frmImport = new FrmImportShow(ofdBag.FileName, dgvBag);
                frmImport.ShowDialog();
            }
            catch { }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                int row = SelectRow();
                if (row < 0) return;
                // The save dialog proposes the bag name as the file name. FrmExportShow receives
                // 1, the bag ID, the chosen path and the grid.
                sfdBag.FileName = dgvBag[1, row].Value.ToString();
                if (sfdBag.ShowDialog() != DialogResult.OK) return;
                FrmExportShow frmExport = new FrmExportShow(1, Convert.ToInt32(dgvBag[3, row].Value), sfdBag.FileName, dgvBag);
                frmExport.ShowDialog();
            }
            catch { }
        }

        private void btnAddToList_Click(object sender, EventArgs e)
        {
            try
            {
                int row = SelectRow();
                if (row < 0) return;
                // Loads the bag's pictures for this device type and passes them to the owner, then
                // closes the window.
                List<PicInfo> picInfos = DeviceInfo.ShowBagFileForDatabase(Convert.ToInt32(dgvBag[3, row].Value), DeviceType, false);
                owner.AddPicToListForBagManage(picInfos);
                this.Close();
            }
            catch { }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
