/*
 * Runs a picture export on a BackgroundWorker behind a borderless marquee bar, then closes itself
 * when the work ends. When type is 1, the pictures are loaded through DeviceInfo for the given
 * index. Otherwise a PicInfo is built from each row of the caller's grid, reading columns 1 to 5.
 * In both cases the list is written by DeviceInfo.BagPictureToIni to the target file name.
 * ExportResult is settled before Close runs, so the caller can read it once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace EvtaLia._5
{
    public class FrmExportShow : Form
    {
        private int type;
        private int index;
        private string fileName;
        private DataGridView dgvPicList;
        private BackgroundWorker calculationWorkerExport;
        private ProgressBar proImport;

        /// <summary>
        /// 0 means the export finished and 1 means it threw. The value is set either by the
        /// worker's catch or from e.Error on completion.
        /// </summary>
        public int ExportResult = 0;

        private IContainer components = null;

        public FrmExportShow(int type, int index, string fileName, DataGridView dgvPicList)
        {
            InitializeComponent();
            this.type = type;
            this.index = index;
            this.fileName = fileName;
            this.dgvPicList = dgvPicList;

            this.FormBorderStyle = FormBorderStyle.None;
        }

        private void FrmExportShow_Load(object sender, EventArgs e)
        {
            // The worker is created and started on Load, so the export begins only as the form is
            // shown, and its completion event is raised back on the UI thread that started it.
            calculationWorkerExport = new BackgroundWorker();
            calculationWorkerExport.DoWork += new DoWorkEventHandler(calculationWorkerExport_DoWork);
            calculationWorkerExport.ProgressChanged += new ProgressChangedEventHandler(calculationWorkerExport_ProgressChanged);
            calculationWorkerExport.WorkerReportsProgress = true;
            calculationWorkerExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorkerExport_RunWorkerCompleted);
            calculationWorkerExport.RunWorkerAsync();
        }

        private void calculationWorkerExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // This branch has no try/catch, so an exception here reaches RunWorkerCompleted as
            // e.Error instead.
            if (type == 1)
            {
                //bag
                List<PicInfo> picList = DeviceInfo.ShowBagFileForDatabase(index, type, true);
                DeviceInfo.BagPictureToIni(fileName, picList.ToArray());
            }
            else
            {
                //device
                try
                {
                    List<PicInfo> picList = new List<PicInfo>();
                    for (int i = 0; i < dgvPicList.RowCount; i++)
                    {
                        PicInfo pic = new PicInfo();
                        // Column 1 holds an encoded position, and its range picks the mode: below
                        // 1000, 1000 to 4999, or 5000 and up.
                        int position = Convert.ToInt32(dgvPicList[1, i].Value);
                        if (position < 1000)
                        {
                            pic.ImagPosition = position;
                            pic.Mode = 0;
                            pic.ButtonID = 0;
                            pic.ButtonModeStr = dgvPicList[2, i].Value.ToString();
                        }
                        else if (position >= 1000 && position < 5000)
                        {
                            pic.Mode = 1;
                            pic.ButtonID = (position - 1000) / 100;
                            pic.ImagPosition = position - pic.ButtonID * 100;
                            pic.ButtonModeStr = dgvPicList[2, i].Value.ToString();
                        }
                        else
                        {
                            // From 5000 up, the position is stored unchanged, and Mode and
                            // ButtonModeStr are not assigned here.
                            pic.ImagPosition = position;
                            pic.ButtonID = 0;
                            pic.ButtonMode = 0;
                        }
                        pic.ImgSizeStr = dgvPicList[3, i].Value.ToString();
                        // Column 4 must hold an Image or null; anything else makes the cast throw,
                        // and the catch sets ExportResult to 1.
                        pic.Img = (Image)dgvPicList[4, i].Value;
                        pic.Remark = dgvPicList[5, i].Value.ToString();
                        picList.Add(pic);
                    }
                    DeviceInfo.BagPictureToIni(fileName, picList.ToArray());
                    ExportResult = 0;
                }
                catch
                {
                    ExportResult = 1;
                }
            }
        }

        private void calculationWorkerExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
        }

        private void calculationWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Close runs whether or not the export failed, and ExportResult is updated first so it
            // is final when the form closes.
            if (e.Error != null)
                ExportResult = 1;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.proImport = new ProgressBar();
            this.SuspendLayout();
            // 
            // proImport
            // 
            this.proImport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proImport.Location = new Point(-3, 0);
            this.proImport.Name = "proImport";
            this.proImport.Size = new Size(413, 16);
            this.proImport.Style = ProgressBarStyle.Marquee;
            this.proImport.TabIndex = 1;
            this.proImport.Tag = "9999";
            // 
            // FrmExportShow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(407, 17);
            this.Controls.Add(this.proImport);
            this.Font = new Font("Calibri", 10F);
            this.Name = "FrmExportShow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmExportShow";
            this.Load += new EventHandler(this.FrmExportShow_Load);
            this.ResumeLayout(false);
        }
    }
}
