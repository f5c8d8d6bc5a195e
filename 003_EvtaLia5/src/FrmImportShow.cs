/*
 * Imports a picture file into the database on a BackgroundWorker, pausing the worker whenever a
 * step needs the UI thread. The worker parses the file with DeviceInfo.ShowBagFile, then reports
 * progress code 0, 1 or 2. The ProgressChanged handler performs the matching UI step and signals
 * resetEvent, which the worker waits on after every report. Code 0 asks FrmInputBagName for a name
 * and database index, code 1 appends the new row to the caller's grid, and code 2 shows a format
 * error. The form closes itself when the worker ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Threading;

namespace EvtaLia._5
{
    public class FrmImportShow : Form
    {
        private string strSection = "FrmImportShow";

        private BackgroundWorker calculationWorkerImport;
        private string fileName;
        private DataGridView dgvPicList;
        private ProgressBar proImport;
        /// <summary>
        /// Written on the UI thread by the naming step and read by the worker only after WaitOne
        /// returns. It stays -1 until then.
        /// </summary>
        private int index = -1;
        private string bagName = "";
        /// <summary>
        /// Starts unsignaled, and each Set releases exactly one WaitOne in the worker, so every
        /// report is paired with its finished UI step.
        /// </summary>
        AutoResetEvent resetEvent = new AutoResetEvent(false);

        private IContainer components = null;

        public FrmImportShow(string fileName, DataGridView dgvPicList)
        {
            InitializeComponent();

            this.fileName = fileName;
            this.dgvPicList = dgvPicList;

            this.FormBorderStyle = FormBorderStyle.None;
        }

        private void FrmImportShow_Load(object sender, EventArgs e)
        {
            //初始化后台线程
            calculationWorkerImport = new BackgroundWorker();
            calculationWorkerImport.DoWork += new DoWorkEventHandler(calculationWorkerImport_DoWork);
            calculationWorkerImport.ProgressChanged += new ProgressChangedEventHandler(calculationWorkerImport_ProgressChanged);
            calculationWorkerImport.WorkerReportsProgress = true;
            calculationWorkerImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculationWorkerImport_RunWorkerCompleted);
            calculationWorkerImport.RunWorkerAsync();

        }

        private void calculationWorkerImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                //modify name bag
                string strTemp = e.UserState.ToString();
                // Type 2 makes the dialog try to store the name at once from its Load. Opacity 0
                // keeps it invisible unless the name is already taken and it reveals itself for
                // editing.
                FrmInputBagName frmInput = new FrmInputBagName(strTemp, 2, 0);
                frmInput.Opacity = 0;
                frmInput.ShowDialog();
                // If the dialog is cancelled, Index comes back as the 0 passed in, and the worker
                // then skips the import.
                index = frmInput.Index;
                bagName = frmInput.BagName;
                resetEvent.Set();
            }
            else if (e.ProgressPercentage == 1)
            {
                //add bag
                List<object> objNew = new List<object>();
                // The first cell is a running number one past the current row count. It is
                // followed by the name, date and index sent by the worker.
                objNew.Add((int)(dgvPicList.RowCount + 1));
                objNew.AddRange((object[])e.UserState);
                dgvPicList.Rows.Add(objNew.ToArray());

                resetEvent.Set();
            }
            else if (e.ProgressPercentage == 2)
            {
                //file format error
                MessageBox.Show(PublicVariable.iniOthers.ReadValue(strSection, "00000"), PublicVariable.StrError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                resetEvent.Set();
            }
        }

        private void calculationWorkerImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        private void calculationWorkerImport_DoWork(object sender, DoWorkEventArgs e)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            int retValue = 0;
            List<PicInfo> listPic = DeviceInfo.ShowBagFile(fileName, out retValue);
            if (retValue == 0)
            {
                // The suggested name is the file name up to its first dot, so "a.b.pic" gives "a".
                calculationWorkerImport.ReportProgress(0, fileInfo.Name.Split('.')[0]);
                resetEvent.WaitOne();
                if (index > 0)
                {
                    // Pictures are stored only after a positive index comes back; otherwise the
                    // worker ends without touching the grid.
                    DeviceInfo.BagPictureToDatabase(index, listPic.ToArray());

                    // The date string is year-month-day without zero padding.
                    object[] obj = { bagName, DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString(), index };
                    calculationWorkerImport.ReportProgress(1, obj);
                    resetEvent.WaitOne();
                }
            }
            else if (retValue == 1)
            {
                // Code 1 from ShowBagFile means a format error, and the worker still waits so it
                // ends only after the message is dismissed. Any other non-zero code reports
                // nothing, and the form just closes.
                calculationWorkerImport.ReportProgress(2);
                resetEvent.WaitOne();
            }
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
            this.proImport.Location = new Point(-5, 0);
            this.proImport.Name = "proImport";
            this.proImport.Size = new Size(416, 16);
            this.proImport.Style = ProgressBarStyle.Marquee;
            this.proImport.TabIndex = 0;
            this.proImport.Tag = "9999";
            // 
            // FrmImportShow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(409, 16);
            this.Controls.Add(this.proImport);
            this.Font = new Font("Calibri", 10F);
            this.Name = "FrmImportShow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmImportShow";
            this.Load += new EventHandler(this.FrmImportShow_Load);
            this.ResumeLayout(false);
        }
    }
}
