/*
 * Saves every row of the picture list into the device's own bag and shows progress. On show it
 * gathers all rows through owner.GetPicList and starts a BackgroundWorker. The worker finds or
 * creates the BagLink row whose Address is the device index, stamps the current date and deletes
 * that bag's BagFileList entries. It then writes each picture with
 * DeviceInfo.BagPictureToDatabase. A worker error is shown in a message box before the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 保存设备的图片列表到数据库(设备包:BagLink.BagType=1, Address=设备索引),带进度
    /// </summary>
    public partial class FrmProgressShow : Form
    {
        private int curIndex;               //设备索引(DeviceList.Index)
        private DataGridView dgvPicList;    //图片列表
        private FrmEditDlpPanel owner;      //图片编辑窗体
        private List<PicInfo> picInfos;     //要保存的图片
        private BackgroundWorker calculationWorkerSave;

        public FrmProgressShow(int curIndex, DataGridView dgvPicList, FrmEditDlpPanel owner)
        {
            InitializeComponent();
            this.curIndex = curIndex;
            this.dgvPicList = dgvPicList;
            this.owner = owner;
        }

        private void FrmProgressShow_Shown(object sender, EventArgs e)
        {
            try
            {
                List<int> rows = new List<int>();
                for (int i = 0; i < dgvPicList.RowCount; i++) { rows.Add(i); }
                picInfos = owner.GetPicList(rows);
                // One step more than the picture count: step 1 is clearing the old list and step
                // i+2 is picture i, so 4 pictures give Maximum 5 and a last report of 5.
                proSave.Maximum = picInfos.Count + 1;

                calculationWorkerSave = new BackgroundWorker();
                calculationWorkerSave.WorkerReportsProgress = true;
                calculationWorkerSave.DoWork += new DoWorkEventHandler(calculationWorkerSave_DoWork);
                calculationWorkerSave.ProgressChanged += new ProgressChangedEventHandler(calculationWorkerSave_ProgressChanged);
                calculationWorkerSave.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorkerSave_RunWorkerCompleted);
                calculationWorkerSave.RunWorkerAsync();
            }
            catch
            {
                this.Close();
            }
        }

        private void calculationWorkerSave_DoWork(object sender, DoWorkEventArgs e)
        {
            //设备包不存在时新建
            string fileDate = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
            string strSql = "select * from BagLink where Address=@Address and BagType=1";
            object ret = OledbHelper.ExecuteScalar(strSql, OledbHelper.DbDataConnString, new OleDbParameter("@Address", curIndex.ToString()));
            // A null scalar means the device has no bag yet.
            if (ret == null)
            {
                OledbHelper.ExecuteNonQuery("insert into BagLink(Address,BagType,FileDate) values(@Address,1,'" + fileDate + "')", OledbHelper.DbDataConnString, new OleDbParameter("@Address", curIndex.ToString()));
                // Queried again after inserting so the bag ID comes from the database row just
                // created.
                ret = OledbHelper.ExecuteScalar(strSql, OledbHelper.DbDataConnString, new OleDbParameter("@Address", curIndex.ToString()));
            }
            int bagIndex = Convert.ToInt32(ret);
            // Also runs for an existing bag, so FileDate always records the latest save.
            OledbHelper.ExecuteNonQuery("update BagLink set FileDate='" + fileDate + "' where [ID]=@ID", OledbHelper.DbDataConnString, new OleDbParameter("@ID", bagIndex));

            //清空旧列表后逐项写入
            OledbHelper.ExecuteNonQuery("delete from BagFileList where [Index]=@Index", OledbHelper.DbDataConnString, new OleDbParameter("@Index", bagIndex));
            calculationWorkerSave.ReportProgress(1);
            for (int i = 0; i < picInfos.Count; i++)
            {
                DeviceInfo.BagPictureToDatabase(bagIndex, picInfos[i]);
                calculationWorkerSave.ReportProgress(i + 2);
            }
        }

        private void calculationWorkerSave_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            proSave.Value = Math.Min(proSave.Maximum, e.ProgressPercentage);
        }

        private void calculationWorkerSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }
    }
}
