/*
 * Tests that drive the forms behind FrmMain's menus on the UI thread, against the Falcon bus and
 * its telegram log. Helpers find controls by name, call private methods by reflection, pump the
 * message loop while waiting, and act on modal forms from a WinForms timer. The constructor runs
 * before each test and resets the program folder, the ini readers and the interface name. Results
 * are checked in the forms' grids, in the device database through OledbHelper, and in the
 * FalconBus.log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvtaLia._5;
using EIBA.Interop.Falcon;
using KnxCommunication;
using Xunit;

namespace Tests.Part003
{
    // the jobs behind FrmMain's menus run through the program's forms against the Falcon stand-in (FalconBus.txt)
    [Collection("Part003")]
    public class FormsJobsTests
    {
        static string Dir
        {
            get { return Application.StartupPath; }
        }

        public FormsJobsTests()
        {
            // xUnit calls this before each test, so every test starts on Falcon-USB-Sim with fresh
            // ini readers, whatever the previous test changed.
            ProgramFolder.Use();
            PublicVariable.iniDefault = new IniReaderWriter(Dir + "\\ConfigureInfo\\CommunicationMode.ini");
            PublicVariable.iniOthers = new IniReaderWriter(Dir + "\\Language\\Eng.ini");
            KnxFalconCommunicate.strInterface = "Falcon-USB-Sim";
        }

        static T Ctl<T>(Control f, string name) where T : Control
        {
            // The search includes nested controls. A missing name throws on [0], and a control of
            // another type throws on the cast.
            return (T)f.Controls.Find(name, true)[0];
        }

        static object Call(object o, string method, params object[] args)
        {
            // NonPublic is included so that private handlers and methods such as DeleteRecords can
            // be called. A missing method gives a null MethodInfo, and Invoke then throws.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        // pumps messages until done() or the time is up
        static bool Pump(Func<bool> done, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // DoEvents keeps timers, modal forms and UI updates running while the test waits on
            // the same thread.
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // done() is checked once more, so a condition met at the last moment still counts as
            // success.
            return done();
        }

        // acts once on the next open form of type T (shown modally by the code under test)
        static void OnForm<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks on the UI thread, including inside the message loop of a
            // modal ShowDialog, so it can act while the call under test is still blocked.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null)
                    return;
                // Stopped before act runs, so the action happens only once; if no such form ever
                // becomes visible, the timer keeps ticking.
                t.Stop();
                act(f);
            };
            t.Start();
        }

        // SQL on the program's device database through its own (internal) OledbHelper
        internal static object Db(string method, string sql)
        {
            // OledbHelper is internal, so it is reached by reflection through the assembly that
            // holds PublicVariable.
            Type h = typeof(PublicVariable).Assembly.GetType("EvtaLia._5.OledbHelper");
            // Picks the (sql, connStr, params OleDbParameter[]) overload: it has three parameters
            // and its second is a string, which excludes the transaction overload.
            MethodInfo m = h.GetMethods().First(x => x.Name == method && x.GetParameters().Length == 3 && x.GetParameters()[1].ParameterType == typeof(string));
            object conn = h.GetProperty("DbDataConnString").GetValue(null, null);
            // Reflection does not expand params, so an empty OleDbParameter array is passed
            // explicitly; DbDataConnString points at EvtaLiaData.mdb in the startup folder.
            return m.Invoke(null, new object[] { sql, conn, Array.CreateInstance(m.GetParameters()[2].ParameterType.GetElementType(), 0) });
        }

        // the stand-in's telegram log, next to its assembly
        static string LogFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ConnectionManagerClass).Assembly.Location), "FalconBus.log"); }
        }

        static string Log()
        {
            return File.ReadAllText(LogFile);
        }

        static int LogLines(string text)
        {
            // Gives 0 before the log file exists, so a count taken before an action can be
            // compared with one taken after it.
            return File.Exists(LogFile) ? Log().Split('\n').Count(l => l.Contains(text)) : 0;
        }

        [Fact]
        public void ChooseInterfaceAndSetItsAddress()
        {
            FrmCommunication f = new FrmCommunication("Falcon-USB-Sim");
            f.Show();
            Ctl<ComboBox>(f, "cboInterface").SelectedItem = "Falcon-IP-Sim";
            // The handler is registered before the click because btnLocalAddress shows
            // FrmSetLocalAddress modally and returns only once it closes.
            OnForm<FrmSetLocalAddress>(s =>
            {
                Ctl<NumericUpDown>(s, "nuAddress3").Value = 200;
                Ctl<Button>(s, "btnOK").PerformClick();
                s.Close();
            });
            Ctl<Button>(f, "btnLocalAddress").PerformClick();
            Ctl<Button>(f, "btnOK").PerformClick();

            Assert.True(f.IsDisposed);
            Assert.Equal("Falcon-IP-Sim", KnxFalconCommunicate.strInterface);
            Assert.Equal("Falcon-IP-Sim", PublicVariable.iniDefault.ReadValue("Connection", "Name"));
            LocalConfiguration cfg = new FalconClass().GetLocalConfiguration("{7D6B1F5F-3A1C-4D66-8F66-4B2C1D3E5F60}", "127.0.0.1:3671");
            // The individual address packs area.line.device as 4, 4 and 8 bits: 1 << 12 = 0x1000,
            // 1 << 8 = 0x100, and 200 = 0xC8, giving 0x11C8.
            Assert.Equal(0x11C8, cfg.nIndividualAddress);   // 1.1.200
        }

        [Fact]
        public void AddIRCodeAndDownloadIt()
        {
            Db("ExecuteNonQuery", "insert into DeviceList(Address,DeviceType,Remark,Model) values('1.1.10',4,'IR','M/IRAC.1(V1.0)')");
            // The new row's key is the largest Index; the name is bracketed because Index is a
            // reserved word in Jet.
            int index = Convert.ToInt32(Db("ExecuteScalar", "select max([Index]) from DeviceList"));
            DataGridView main = new DataGridView();
            // Six text columns, filled like a main-form row; column 4 holds the device index.
            for (int i = 0; i < 6; i++)
                main.Columns.Add("c" + i, "c" + i);
            main.Rows.Add(1, "1.1.10", "M/IRAC.1(V1.0)", "IR", index, false);
            FrmIRLearner irl = new FrmIRLearner(4, index, "1.1.10", "M/IRAC.1(V1.0)", "IR", main);
            irl.Show();
            OnForm<FrmAddIRCode>(a =>
            {
                Ctl<TextBox>(a, "txtID").Text = "7";
                Ctl<TextBox>(a, "txtRemark").Text = "Power";
                Ctl<TextBox>(a, "txtCode").Text = "0a 1b 2c 3d";
                Ctl<CheckBox>(a, "chbSave").Checked = true;
                Ctl<Button>(a, "btnAdd").PerformClick();
                a.Close();
            });
            Ctl<Button>(irl, "btnAddIR").PerformClick();

            DataGridView list = Ctl<DataGridView>(irl, "dgvDeviceList");
            Assert.Equal(1, list.RowCount);
            // The code is entered in lower case and the list shows it upper-cased, with its spaces
            // kept.
            Assert.Equal("0A 1B 2C 3D", list[4, 0].Value.ToString());
            Assert.Equal(7, Convert.ToInt32(Db("ExecuteScalar", "select IrID from IrCodeList where DeviceIndex=" + index)));

            // Resets are counted before the download; it must add exactly one reset telegram for
            // 1.1.10.
            int resets = LogLines("-> 1.1.10 Reset");
            Ctl<Button>(irl, "btnDownlaodIRCodeAll").PerformClick();
            Assert.True(PublicVariable.DownLoadSuccee);
            Assert.Contains("-> 1.1.10 MemoryWrite @4000", Log());
            Assert.Equal(resets + 1, LogLines("-> 1.1.10 Reset"));
            irl.Close();
        }

        [Fact]
        public void SerialNumberHistoryListDeleteExport()
        {
            // Jet's "delete * from" empties MACList, so the two inserts below are the only rows.
            Db("ExecuteNonQuery", "delete * from MACList");
            Db("ExecuteNonQuery", "insert into MACList(MAC,[Hex],[Address],[Time],[Remark],[Model]) values(1001,'00.00.00.00.03.E9','1.1.11','2026/1/2  3:4','a','M1')");
            Db("ExecuteNonQuery", "insert into MACList(MAC,[Hex],[Address],[Time],[Remark],[Model]) values(1002,'00.00.00.00.03.EA','1.1.12','2026/1/2  3:5','b','M1')");
            FrmMACList f = new FrmMACList();
            f.Show();
            DataGridView list = Ctl<DataGridView>(f, "dgvList");
            Assert.Equal(2, list.RowCount);

            list.ClearSelection();
            list.Rows[0].Selected = true;
            // Deletes only the selected first row; the grid and the table must each keep just MAC
            // 1002.
            Call(f, "DeleteRecords");
            Assert.Equal(1, list.RowCount);
            Assert.Equal("1002", list[0, 0].Value.ToString());
            Assert.Equal(1, Convert.ToInt32(Db("ExecuteScalar", "select count(*) from MACList")));

            string dir = Path.Combine(Path.GetTempPath(), "h003-maclist");
            Directory.CreateDirectory(dir);
            Call(f, "ExportToFile", Path.Combine(dir, "history.xls"));
            // Joined with a backslash as ExcelHelp joins it, not with Path.Combine.
            string file = dir + "\\" + "history.xls";      // ExcelHelp's own path joining
            Assert.Contains("00.00.00.00.03.EA", File.ReadAllText(file));
            f.Close();
        }

        [Fact]
        public void ButtonRGBWriteReadAndSaveUnchanged()
        {
            FrmRGB f = new FrmRGB();
            f.Show();
            // Address 11 and button 5; reading gives one grid row per button, here 5.
            Ctl<NumericUpDown>(f, "nuAddress3").Value = 11;
            Ctl<ComboBox>(f, "cbButton").SelectedItem = "5";
            Ctl<Button>(f, "btnRead").PerformClick();
            DataGridView grid = Ctl<DataGridView>(f, "dgvBalance");
            Assert.Equal(5, grid.RowCount);
            grid.ClearSelection();
            // Columns 1 to 3 of row i get 10+i, 50+i and 90+i, so every row can be told apart
            // after the read-back.
            for (int i = 0; i < 5; i++)
            {
                grid[1, i].Value = (10 + i).ToString();
                grid[2, i].Value = (50 + i).ToString();
                grid[3, i].Value = (90 + i).ToString();
            }
            Ctl<Button>(f, "btnSave").PerformClick();
            Assert.True(PublicVariable.DownLoadSuccee);

            //读回时每行是自己按键的值;不改动再保存,面板内存不变
            for (int pass = 0; pass < 2; pass++)
            {
                // Two passes check that a read after a save gives each row back its own button's
                // values, and that saving them unchanged succeeds again.
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Ctl<Button>(f, "btnRead").PerformClick();
                Assert.Equal(5, grid.RowCount);
                for (int i = 0; i < 5; i++)
                {
                    Assert.Equal((10 + i).ToString(), grid[1, i].Value.ToString());
                    Assert.Equal((50 + i).ToString(), grid[2, i].Value.ToString());
                    Assert.Equal((90 + i).ToString(), grid[3, i].Value.ToString());
                }
                Ctl<Button>(f, "btnSave").PerformClick();
                Assert.True(PublicVariable.DownLoadSuccee);
            }

            //改动一个选中行的值时,其他选中行取同样的值
            grid.Rows[2].Selected = true;
            // Rows 0 and 2 are both selected now, so the edit to row 0 is copied into row 2, while
            // unselected row 1 keeps 11.
            grid[1, 0].Value = "7";
            Assert.Equal("7", grid[1, 2].Value.ToString());
            Assert.Equal("11", grid[1, 1].Value.ToString());
            f.Close();
        }

        [Fact]
        public void VoltageReadAndCalibrateThroughInputAddress()
        {
            FrmInputAddress f = new FrmInputAddress();
            f.Show();
            Ctl<TextBox>(f, "txtAddress").Text = "1.1.20";
            string shown = null;
            OnForm<FrmCurrentAdjust>(c =>
            {
                // Waits up to 5 s for the voltage read from 1.1.20 to show, then enters 220 and
                // 230 for the calibration.
                Pump(() => Ctl<TextBox>(c, "txtV1").Text == "230", 5000);
                shown = Ctl<TextBox>(c, "txtV1").Text;
                Ctl<TextBox>(c, "txtV").Text = "220";
                Ctl<TextBox>(c, "txtV2").Text = "230";
                Ctl<Button>(c, "btnV").PerformClick();
                c.Close();
            });
            // The click shows FrmCurrentAdjust modally, so the asserts run only after the handler
            // above has closed it.
            Ctl<Button>(f, "btnOK").PerformClick();

            Assert.True(f.IsDisposed);
            Assert.Equal("230", shown);
            Assert.Contains("1.1.20 calibrated phase 1 V by 220/230", Log());
        }

        [Fact]
        public void UpgradeDevicesFoundInBootMode()
        {
            string fw = Path.Combine(Path.GetTempPath(), "h003-fw.bin");
            // A 100-byte image of the values 0 to 99.
            File.WriteAllBytes(fw, Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
            PublicVariable.myUpgradeList = new System.Collections.Generic.List<PublicVariable.UpgradeList>
            {
                new PublicVariable.UpgradeList { obj = new object[] { true, "1.1.30", fw } }
            };
            frmUpgrade f = new frmUpgrade();
            f.Show();
            DataGridView list = Ctl<DataGridView>(f, "dgvList");
            // Row 0 is current, so a device found in boot mode gets that row's firmware file.
            list.CurrentCell = list[1, 0];
            OnForm<FrmCheckAddress>(c =>
            {
                // Waits up to 5 s for the check to list 1.1.31 in boot mode, then closes the form
                // so btnCheck can return.
                Pump(() => PublicVariable.OnBootModeDeviceList.Contains("1.1.31"), 5000);
                c.Close();
            });
            Ctl<Button>(f, "btnCheck").PerformClick();
            Assert.Equal(2, list.RowCount);                 // 1.1.31 joined with the current row's firmware
            Assert.Equal(2, PublicVariable.myUpgradeList.Count);

            Ctl<Button>(f, "btnUpgrade").PerformClick();
            // The upgrade runs without blocking the click; row 1's status is polled for up to the
            // default 20 s.
            Assert.True(Pump(() => list[3, 1].Value.ToString() == "Upgrade succeeded"));
            Assert.Equal("Upgrade succeeded", list[3, 0].Value.ToString());
            Assert.Contains("1.1.30 left boot mode", Log());
            Assert.Contains("1.1.31 left boot mode", Log());
            // 100 bytes in 48-byte extended frames: 3 frames of 53 bytes
            Assert.Contains("-> 1.1.30 MemoryWrite @FFD0 (53): 00 02 00 03 04 60 61 62 63 FF", Log());
            f.Close();
        }

        [Fact]
        public void UpgradeIRACCAndReadItsVersion()
        {
            string fw = Path.Combine(Path.GetTempPath(), "h003-iracc.bin");
            // A 60-byte image of zeros for the IRACC device at 1.1.40.
            File.WriteAllBytes(fw, new byte[60]);
            PublicVariable.myIRACCUpgradeList = new System.Collections.Generic.List<PublicVariable.UpgradeList>
            {
                new PublicVariable.UpgradeList { obj = new object[] { true, "1.1.40", fw } }
            };
            FrmUpgradeIRACC f = new FrmUpgradeIRACC();
            f.Show();
            DataGridView list = Ctl<DataGridView>(f, "dgvList");
            Ctl<Button>(f, "btnUpgrade").PerformClick();
            // Waits until column 4 of row 0 is no longer empty, then requires that status to be
            // success.
            Assert.True(Pump(() => list[4, 0].Value.ToString() != ""));
            Assert.Equal("Upgrade succeeded", list[4, 0].Value.ToString());
            Assert.Equal("IRACC V1.02", System.Text.Encoding.ASCII.GetString(PublicVariable.IRACCVersion.ToArray()));
            Assert.Contains("-> 1.1.40 MemoryWrite @FFD8 (53)", Log());
            f.Close();
        }

        [Fact]
        public void EveryMenuOfMainOpensItsForm()
        {
            PublicVariable.isPelvevel = true;
            // DeviceInfo.Add returns the new row's index, which the main grid shows in column 4;
            // that row is made current so the edit menu has a device.
            int index = DeviceInfo.Add("1.1.10", "M/IRAC.1(V1.0)", "menu test");
            FrmMain main = new FrmMain();
            main.Show();
            DataGridView grid = Ctl<DataGridView>(main, "dgvDeviceList");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[4].Value) == index).Cells[1];
            System.Collections.Generic.List<string> opened = new System.Collections.Generic.List<string>();
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            // Every visible form other than main is recorded by type name and closed, including
            // modal ones, so each menu handler returns.
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x != main && x.Visible).ToList())
                {
                    opened.Add(f.GetType().Name);
                    f.Close();
                }
            };
            t.Start();
            string[,] menus = { { "tsiCommunicationMode", "FrmCommunication" }, { "tsiAdd", "FrmAddDevice" }, { "tsiEditDevice", "FrmIRLearner" },
                { "tsSerial", "FrmSequence" }, { "testToolStripMenuItem", "FrmTest" }, { "tsmRGB", "FrmRGB" }, { "tsmUpgrade", "frmUpgrade" },
                { "tsmP1", "FrmProject" }, { "tsmVCP", "FrmInputAddress" }, { "upgradeIRACCToolStripMenuItem", "FrmUpgradeIRACC" } };
            for (int i = 0; i < menus.GetLength(0); i++)
            {
                // Handlers are called directly with a null sender; the failure message names the
                // menu whose form did not appear within 5 s.
                Call(main, menus[i, 0] + "_Click", null, EventArgs.Empty);
                Assert.True(Pump(() => opened.Contains(menus[i, 1]), 5000), menus[i, 0]);
            }
            t.Stop();
            main.Close();
            // Removes the device added above, so the database is left as it was.
            DeviceInfo.Delete(index);
        }
    }
}
