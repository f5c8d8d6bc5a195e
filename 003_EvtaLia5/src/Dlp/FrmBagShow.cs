/*
 * Packs a chosen set of picture-list rows into a new bag and shows progress while doing so. When
 * the form is first shown it asks FrmInputBagName for a bag ID. It then fetches the pictures for
 * the given rows from the owning FrmEditDlpPanel and hands them to a BackgroundWorker, which
 * stores them one by one with DeviceInfo.BagPictureToDatabase. BagResult becomes 0 only when the
 * worker finishes without an error, so every early exit leaves it at 1 for the caller to read
 * after the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// 将图片列表中选中的行打包(BagLink/BagFileList),带进度
    /// </summary>
    public partial class FrmBagShow : Form
    {
        private int type;                   //包名输入方式(FrmInputBagName的type,2=自动命名)
        private DataGridView dgvPicList;    //图片列表
        private List<int> rows;             //要打包的行
        private List<PicInfo> picInfos;     //要打包的图片
        private int bagIndex = -1;          //包ID(BagLink.ID)
        private BackgroundWorker calculationWorkerBag;

        /// <summary>
        /// 打包结果:0=成功,1=取消或失败
        /// </summary>
        public int BagResult = 1;

        public FrmBagShow(int type, DataGridView dgvPicList, List<int> rows)
        {
            InitializeComponent();
            this.type = type;
            this.dgvPicList = dgvPicList;
            this.rows = rows;
        }

        private void FrmBagShow_Shown(object sender, EventArgs e)
        {
            try
            {
                //输入包名,新建包
                FrmInputBagName frmInput = new FrmInputBagName(DateTime.Now.ToString("yyyyMMddHHmmss"), type, 0);
                // Opacity 0 makes the name dialog invisible while it still runs modally.
                if (type == 2) frmInput.Opacity = 0;
                frmInput.ShowDialog();
                bagIndex = frmInput.Index;
                // The dialog's Index stays 0 or below when no bag was created, so nothing is
                // packed and BagResult stays 1.
                if (bagIndex <= 0)
                {
                    this.Close();
                    return;
                }
                //读取选中行的图片
                picInfos = ((FrmEditDlpPanel)dgvPicList.FindForm()).GetPicList(rows);
                // At least 1 so an empty selection still gives a valid bar; with no pictures the
                // worker loop does nothing and completion still sets BagResult to 0.
                proBag.Maximum = Math.Max(1, picInfos.Count);

                calculationWorkerBag = new BackgroundWorker();
                calculationWorkerBag.WorkerReportsProgress = true;
                calculationWorkerBag.DoWork += new DoWorkEventHandler(calculationWorkerBag_DoWork);
                calculationWorkerBag.ProgressChanged += new ProgressChangedEventHandler(calculationWorkerBag_ProgressChanged);
                calculationWorkerBag.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorkerBag_RunWorkerCompleted);
                calculationWorkerBag.RunWorkerAsync();
            }
            catch
            {
                this.Close();
            }
        }

        private void calculationWorkerBag_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < picInfos.Count; i++)
            {
                DeviceInfo.BagPictureToDatabase(bagIndex, picInfos[i]);
                // Reports a picture count rather than a percentage, matching the bar's Maximum;
                // e.g. the third of five pictures reports 3.
                calculationWorkerBag.ReportProgress(i + 1);
            }
        }

        private void calculationWorkerBag_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            proBag.Value = Math.Min(proBag.Maximum, e.ProgressPercentage);
        }

        private void calculationWorkerBag_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null) BagResult = 0;
            this.Close();
        }
    }
}
