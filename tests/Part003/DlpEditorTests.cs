/*
 * Drives the DLP panel and MPT-LC editors end to end. Devices are registered with AddDevice, and
 * the editors are opened with a hand-built main grid; their private handlers and fields are
 * reached by reflection through Call and Field. List loading is awaited with Pump, and downloads
 * are checked against the part of FalconBus.log written after a recorded starting length. The
 * first test carries one picture list through save, reload, bagging, export, import and download,
 * the second checks the save prompt when another panel is chosen, and the third opens the MPT-LC
 * editor from FrmMain's edit command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaLia._5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DLP 面板(类型 5,替身设备 1.1.11)与 MPT-LC(类型 6,替身设备 1.1.12)编辑器的任务;
    /// 品牌字段设为列出全部设备类型的版本
    /// </summary>
    [Collection("WinForms")]
    public class DlpEditorTests
    {
        private static string bin = Path.GetDirectoryName(typeof(EIBA.Interop.Falcon.ClassCreatorClass).Assembly.Location);   // the test output folder, where the stand-in writes FalconBus.log

        private static void Setup()
        {
            Part003.ProgramFolder.Use();
            PublicVariable.iniOthers = new IniReaderWriter(Path.Combine(bin, "Language", "Eng.ini"));
            PublicVariable.isPelvevel = false;
            PublicVariable.isSELDEREN = false;
            PublicVariable.isObvovik = false;
        }

        // the program keeps one device per address (DeviceInfo.Add returns the first id at the address): a device left
        // there by an earlier run in the same program folder is deleted first, with its pictures
        private static int AddDevice(string address, string model, string remark)
        {
            string[] old;
            // Repeats while a device is found at the address with a non-null id and Delete
            // succeeds, so every earlier device there is removed before the new one is added.
            while ((old = DeviceInfo.GetDeviceInfobyAddress(address)) != null && old[0] != null && DeviceInfo.Delete(Convert.ToInt32(old[0]))) { }
            return DeviceInfo.Add(address, model, remark);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name)
        {
            // Passes null for both sender and event args, so only handlers that ignore them can be
            // called this way.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
        }

        private static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Sleep keeps the loop from spinning; the final assertion fails the test after 30
            // seconds instead of returning a result.
            while (!done() && sw.Elapsed.TotalSeconds < 30) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            Assert.True(done());
        }

        private static DataGridView MainGrid(string address, string model, int id)
        {
            DataGridView dgv = new DataGridView { AllowUserToAddRows = false };     // as FrmMain's list
            for (int i = 0; i < 6; i++) dgv.Columns.Add("c" + i, "c" + i);
            // Cells are row number, address, model, remark, device index and a flag; cell 4
            // carries the id.
            dgv.Rows.Add(1, address, model, "test", id, true);
            return dgv;
        }

        private static string LogTail(long from)
        {
            string log = Path.Combine(bin, "FalconBus.log");
            string text = File.Exists(log) ? File.ReadAllText(log) : "";
            // from is the log length recorded before an action; clamping it means a shorter or
            // missing log gives "" rather than throwing, for example from 500 on a 300-character
            // text gives an empty tail.
            return text.Substring((int)Math.Min(from, text.Length));
        }

        private static FrmEditDlpPanel OpenDlp(int id, out DataGridView dgvPics)
        {
            // downIndex is static, so it is reset to keep a previous editor's value out of this
            // one.
            FrmEditDlpPanel.downIndex = 0;
            FrmEditDlpPanel frm = new FrmEditDlpPanel(5, id, "1.1.11", "M/DLP06.1(V1.0)", "dlp", MainGrid("1.1.11", "M/DLP06.1(V1.0)", id));
            frm.Show();
            Call(frm, "tsmiPicDownload_Click");
            dgvPics = (DataGridView)Field(frm, "dgvDeviceList");
            return frm;
        }

        //添加:按键图片、工作模式 1、按键 1 的两个状态
        private static void AddTwoPictures(FrmEditDlpPanel frm, int id, DataGridView dgvPics)
        {
            FrmAddPicList add = new FrmAddPicList(5, id, "1.1.11", "M/DLP06.1(V1.0)", "dlp", frm);
            add.Show();
            ((ComboBox)Field(add, "cboMode")).SelectedIndex = 1;
            ((DataGridView)Field(add, "dgvPic")).SelectAll();
            Call(add, "btnAdd_Click");
            add.Close();
            // Rows reach the editor's grid asynchronously, hence the wait for exactly two.
            Pump(() => dgvPics.RowCount == 2);
        }

        [Fact]
        public void DlpPicturesAddedSavedBaggedExportedImportedDownloaded()
        {
            Setup();
            int id = AddDevice("1.1.11", "M/DLP06.1(V1.0)", "dlp");
            DataGridView dgvPics;
            FrmEditDlpPanel frm = OpenDlp(id, out dgvPics);

            AddTwoPictures(frm, id, dgvPics);

            //保存到数据库:重新打开编辑窗体时读回
            Call(frm, "btnSaveList_Click");
            // Saving clears IsNeedSave; the reopened editor must then show the two rows loaded
            // from the database.
            Assert.False(frm.IsNeedSave);
            frm.Close();
            frm = OpenDlp(id, out dgvPics);
            Pump(() => dgvPics.RowCount == 2);

            //打包
            FrmBagShow bag = new FrmBagShow(2, dgvPics, new List<int> { 0, 1 });
            bag.ShowDialog();
            // A BagResult of 0 marks the bag as made.
            Assert.Equal(0, bag.BagResult);

            //导出该包、再导入为新包,把导入的包加回列表
            FrmBagManage manage = new FrmBagManage(5, frm);
            manage.Show();
            DataGridView dgvBag = (DataGridView)Field(manage, "dgvBag");
            // The new bag is expected in the last row, and column 3 holds the id used to query the
            // database.
            int last = dgvBag.RowCount - 1;
            Assert.Equal(2, DeviceInfo.ShowBagFileForDatabase(Convert.ToInt32(dgvBag[3, last].Value), 5, false).Count);
            string file = Path.Combine(Path.GetTempPath(), "dlpbag" + Guid.NewGuid().ToString("N") + ".ini");
            new FrmExportShow(1, Convert.ToInt32(dgvBag[3, last].Value), file, dgvBag).ShowDialog();
            // The exported ini records the picture count under Default/Count.
            Assert.Equal("2", new IniReaderWriter(file).ReadValue("Default", "Count"));
            new FrmImportShow(file, dgvBag).ShowDialog();
            // Import appends one row, so the imported bag sits at last + 1.
            Assert.Equal(last + 2, dgvBag.RowCount);
            Assert.Equal(2, DeviceInfo.ShowBagFileForDatabase(Convert.ToInt32(dgvBag[3, last + 1].Value), 5, false).Count);
            // The current cell chooses the bag that btnAddToList_Click adds to the picture list.
            dgvBag.CurrentCell = dgvBag[1, last + 1];
            Call(manage, "btnAddToList_Click");
            // Two rows from the saved list plus the imported bag's two make four.
            Pump(() => dgvPics.RowCount == 4);

            //下载到替身设备:芯片检查后从起始地址 0x4000 写入
            long logStart = File.Exists(Path.Combine(bin, "FalconBus.log")) ? new FileInfo(Path.Combine(bin, "FalconBus.log")).Length : 0;
            Call(frm, "btnDownlaodPicAll_Click");
            Assert.True(PublicVariable.DownLoadSuccee);
            Assert.Contains("-> 1.1.11 MemoryWrite @4000", LogTail(logStart));

            // Cleared so that Close finds no unsaved changes.
            frm.IsNeedSave = false;
            frm.Close();
        }

        //改了图片列表再在下拉菜单里选另一个面板:先提示保存,确定后列表存进数据库
        [Fact]
        public void DlpEditedPicturesAreOfferedForSavingWhenAnotherPanelIsChosen()
        {
            Setup();
            int id = AddDevice("1.1.11", "M/DLP06.1(V1.0)", "dlp");
            AddDevice("1.1.13", "M/DLP06.1(V1.0)", "dlp2");
            DataGridView dgvPics;
            FrmEditDlpPanel frm = OpenDlp(id, out dgvPics);
            AddTwoPictures(frm, id, dgvPics);

            int asked = 0;
            // The prompt is modal inside the SelectedItem setter, so this timer presses OK on any
            // open form whose type name contains MessageBox and counts each one.
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                {
                    asked++;
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            };
            ok.Start();
            ((ComboBox)Field(frm, "cboDeviceItems")).SelectedItem = "1.1.13(dlp2)";
            ok.Stop();
            // Exactly one prompt, and confirming it saved the list.
            Assert.Equal(1, asked);
            Assert.False(frm.IsNeedSave);
            frm.Close();

            frm = OpenDlp(id, out dgvPics);
            // The reopened editor shows the two rows that were saved by confirming the prompt.
            Pump(() => dgvPics.RowCount == 2);
            frm.Close();
        }

        [Fact]
        public void MptlcOpenedFromMainPicturesDownloaded()
        {
            Setup();
            int id = AddDevice("1.1.12", "MPTLC", "mptlc");
            FrmMain main = new FrmMain();
            main.Show();
            DataGridView list = (DataGridView)Field(main, "dgvDeviceList");
            // The edit command works on the current row, so the row whose index cell matches the
            // new device is selected.
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[4].Value) == id).Cells[1];
            Exception error = null;
            bool opened = false;
            // tsiEditDevice_Click shows FrmMPTLC modally, so the work runs from this timer's tick
            // inside that modal loop; failures are kept and rethrown after the call returns.
            Timer opener = new Timer { Interval = 100 };
            opener.Tick += delegate
            {
                FrmMPTLC frm = Application.OpenForms.OfType<FrmMPTLC>().FirstOrDefault(f => f.Visible);
                if (frm == null) return;
                opener.Stop();
                opened = true;
                try
                {
                    EditSaveDownload(frm, id);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                frm.Close();
            };
            opener.Start();
            Call(main, "tsiEditDevice_Click");      //FrmMain 的"编辑设备":界面自适应(AutoScale)后模态显示
            opener.Stop();
            main.Close();
            // Fails when the edit form never became visible.
            Assert.True(opened);
            if (error != null) throw error;
        }

        private static void EditSaveDownload(FrmMPTLC frm, int id)
        {
            //自适应放大后按钮仍在窗体内
            foreach (string name in new[] { "btnEdit", "btnSave", "btnDownload", "btnDelete", "btnExit" })
                Assert.True(frm.ClientRectangle.Contains(((Button)Field(frm, name)).Bounds), name);
            DataGridView dgvPic = (DataGridView)Field(frm, "dgvPic");
            Assert.Equal(2, dgvPic.RowCount);

            //在 FrmEditPic 中编辑第一张图片(打开后关闭,图片取回)
            Timer closer = new Timer { Interval = 500 };
            // btnEdit_Click shows FrmEditPic modally; this timer closes each open one so the call
            // can return.
            closer.Tick += delegate { foreach (Form f in Application.OpenForms.OfType<FrmEditPic>().ToList()) f.Close(); };
            closer.Start();
            Call(frm, "btnEdit_Click");
            closer.Stop();
            // After the edit, the image in column 3 of the first row is 32 by 32.
            Assert.Equal(new System.Drawing.Size(32, 32), ((System.Drawing.Image)dgvPic[3, 0].Value).Size);

            ((Button)Field(frm, "btnSave")).PerformClick();
            // Saving stores both picture rows for this device in the database.
            Assert.Equal(2, DeviceInfo.ShowButtonStatusListForMPLC(1, 0, 0, 0, id).Count);

            long logStart = File.Exists(Path.Combine(bin, "FalconBus.log")) ? new FileInfo(Path.Combine(bin, "FalconBus.log")).Length : 0;
            ((Button)Field(frm, "btnDownload")).PerformClick();
            Assert.True(PublicVariable.DownLoadSuccee);
            // Only the log written after logStart is searched, so lines from earlier runs cannot
            // satisfy the assertion.
            Assert.Contains("-> 1.1.12 MemoryWrite @4000 (9): 4D 50 54 4C 43 00 01", LogTail(logStart));
        }
    }
}
