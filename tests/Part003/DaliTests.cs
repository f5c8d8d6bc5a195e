/*
 * Drives DALI gateway jobs through the program's own forms. OpenGateway registers the gateway if
 * it is missing, builds a device grid, opens frmDALI on the gateway's row, confirms the group
 * addresses and reads the bus. Modal dialogs are handled by a WinForms timer that ticks inside the
 * modal loop started by the opening call, finds the shown dialog and acts on it (WithDialog,
 * DropAndConfirm). Each test checks its result by reading the gateway back through a fresh DALI
 * object or by counting lines in FalconBus.log. The brand flags are captured when the test class
 * is constructed and restored in Dispose, because OpenGateway clears them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaLia._5;
using Xunit;

namespace Tests
{
    // DALI gateway jobs through frmDALI and the forms it opens. The Falcon stand-in's bus (FalconBus.txt) holds
    // the gateway 1.1.50 (request 1/0/1, response 1/0/2) with lamps A0, A1, A2, A5.
    // The brand fields are set to the generic build, which lists the DALI types (2, 9, 13).
    [Collection("Part003")]
    public class DaliTests : IDisposable
    {
        private const string Gateway = "1.1.50";

        /// <summary>
        /// The field initializer runs before any test clears the static flags, so Dispose can put
        /// the original values back.
        /// </summary>
        private readonly bool[] brand = { PublicVariable.isPelvevel, PublicVariable.isSELDEREN, PublicVariable.isObvovik };

        public void Dispose()
        {
            PublicVariable.isPelvevel = brand[0];
            PublicVariable.isSELDEREN = brand[1];
            PublicVariable.isObvovik = brand[2];
        }

        public DaliTests()
        {
            Part003.ProgramFolder.Use();
        }

        private static frmDALI OpenGateway()
        {
            PublicVariable.isPelvevel = false;
            PublicVariable.isSELDEREN = false;
            PublicVariable.isObvovik = false;
            PublicVariable.iniOthers = new IniReaderWriter(Application.StartupPath + "\\Language\\Eng.ini");
            // The device list persists in the program folder, so the gateway is added only when an
            // earlier run hasn't left it there.
            if (!DeviceInfo.Exists(Gateway))
                DeviceInfo.Add(Gateway, "M/DALI.1(V1.0)", "DALI test");
            DataGridView dgv = new DataGridView { AllowUserToAddRows = false };
            // Six columns because ReadDeviceListToDatagridView fills the row; cells 1 to 4 hold
            // the address, model, remark and device index read below.
            for (int i = 0; i < 6; i++)
                dgv.Columns.Add("c" + i, "");
            DeviceInfo.ReadDeviceListToDatagridView(dgv);
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == Gateway);
            string model = row.Cells[2].Value.ToString();
            int type = DeviceInfo.GetDevieTypeIDFromName(model);
            // Type 2 is one of the DALI types that the generic build lists, so the model name must
            // resolve to it with all three brand flags cleared.
            Assert.Equal(2, type);
            frmDALI frm = new frmDALI(type, Convert.ToInt32(row.Cells[4].Value), Gateway, model, row.Cells[3].Value.ToString(), dgv);
            frm.Show();
            // Processes the messages queued by Show before the form's controls are filled in.
            Application.DoEvents();
            Find<TextBox>(frm, "txtRequest").Text = "1/0/1";
            Find<TextBox>(frm, "txtResponse").Text = "1/0/2";
            // The addresses are confirmed before btnRead so that the read runs on 1/0/1 and 1/0/2.
            Find<Button>(frm, "btnGroupAddressOK").PerformClick();
            Find<Button>(frm, "btnRead").PerformClick();
            return frm;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; indexing [0] throws when no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void ClickTool(Form frm, string name)
        {
            // ToolStrip items are not controls, so each ToolStrip in the tree is searched by item
            // name and the first match is clicked.
            foreach (ToolStrip ts in AllControls(frm).OfType<ToolStrip>())
            {
                // The collection's string indexer returns null when no item has that name, so the
                // search moves on to the next ToolStrip.
                ToolStripItem item = ts.Items[name];
                if (item != null)
                {
                    item.PerformClick();
                    return;
                }
            }
            throw new ArgumentException(name);
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first: each control is yielded before its children.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        // opens a modal dialog and runs act on it once it is shown, then closes it
        private static void WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            // The timer runs on the UI thread and keeps ticking while open() is blocked in the
            // dialog's modal loop; it stops on the first tick that finds a visible T.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                    return;
                timer.Stop();
                try
                {
                    act(dlg);
                }
                catch (Exception ex)
                {
                    // The exception is kept rather than thrown from the Tick handler, so the test
                    // sees it after open() returns.
                    error = ex;
                }
                // Closing ends the modal loop even when act failed, so open() returns.
                dlg.Close();
            };
            timer.Start();
            open();
            timer.Stop();
            if (error != null)
                throw error;
        }

        private static DALI ReadBack(int address)
        {
            // A separate DALI connection on the same addresses as OpenGateway reads what the
            // gateway now holds, independent of what the forms have cached.
            DALI dl = new DALI { Requeststring = "1/0/1", Responsestring = "1/0/2" };
            Assert.True(dl.Open());
            Assert.True(dl.ReadAddressInfo(address));
            dl.Close();
            return dl;
        }

        private static int BusLogCount(string text)
        {
            // The log sits beside the Falcon interop assembly; a missing log counts as zero, so
            // before/after comparisons still work.
            string log = Path.Combine(Path.GetDirectoryName(typeof(EIBA.Interop.Falcon.ClassCreatorClass).Assembly.Location), "FalconBus.log");
            return File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains(text)) : 0;
        }

        [Fact]
        public void GroupsAreEditedAndWrittenToTheGateway()
        {
            frmDALI frm = OpenGateway();
            WithDialog<FrmGroupEdit>(() => Find<Button>(frm, "btnGroupEdit").PerformClick(), ge =>
            {
                Find<Button>(ge, "pnlG7").PerformClick();           // select group 8
                Button btnA = Find<Button>(ge, "btnA2");
                Assert.True(btnA.Visible);                          // A2 exists, A3 doesn't
                Assert.False(Find<Button>(ge, "btnA3").Visible);
                btnA.PerformClick();                                // add A2 to group 8
                Assert.Equal("-", btnA.Text);
                ClickTool(ge, "tsbWrite");                          // FrmDownloadShow writes the changed address
                Assert.True(PublicVariable.DownLoadSuccee);
                // Row 7 is group 8 (pnlG7) and column 2 is address A2.
                Assert.Equal(1, PublicVariable.groupCheckNeedSendAddress[7, 2]);
            });
            frm.Close();
            // GroupInclude[7] of address 2 is read back from the gateway itself, so it shows that
            // the write reached the bus.
            Assert.Equal(1, ReadBack(2).addressinfo[2].GroupInclude[7]);
        }

        // drops the address from onto the address to (what pnlA0_MouseDown's drag ends in), presses OK in the dialog
        // of type T that opens and tells whether that dialog closed itself
        private static bool DropAndConfirm<T>(FrmGroupEdit ge, int from, int to) where T : Form
        {
            // Sets the private field that the MouseDown handler would set when a drag starts, so
            // the drop handler finds pnlA+from as the dragged button.
            typeof(FrmGroupEdit).GetField("myButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ge, Find<Button>(ge, "pnlA" + from));
            int ticks = 0;
            bool closedByTest = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The exact type check leaves out subclasses of T, which OfType would also return.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.GetType() == typeof(T) && f.Visible);
                if (dlg == null)
                    return;
                // The first tick that finds the dialog presses OK. If the dialog is still visible
                // when ticks passes 100 (about 10 seconds at 100 ms), the test closes it, and the
                // method returns false.
                if (ticks++ == 0)
                    Find<Button>(dlg, "btnOK").PerformClick();
                else if (ticks > 100)
                {
                    timer.Stop();
                    closedByTest = true;
                    dlg.Close();
                }
            };
            timer.Start();
            typeof(FrmGroupEdit).GetMethod("pnlA0_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ge, new object[] { Find<Button>(ge, "pnlA" + to), new DragEventArgs(null, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None) });
            timer.Stop();
            // True only when the dialog appeared and then closed on its own after OK.
            return ticks > 0 && !closedByTest;
        }

        [Fact]
        public void AddressesAreChangedAndSwappedThroughTheirDialogs()
        {
            frmDALI frm = OpenGateway();
            WithDialog<FrmGroupEdit>(() => Find<Button>(frm, "btnGroupEdit").PerformClick(), ge =>
            {
                Assert.True(DropAndConfirm<FrmChangeAddress>(ge, 5, 6));     // A6 is empty: change the address
                Assert.Equal(1, Find<Button>(ge, "pnlA6").Image.Tag);        // the editor reloads (IsAddressManageSuccess)
                Assert.Equal(0, Find<Button>(ge, "pnlA5").Image.Tag);
                Assert.True(DropAndConfirm<FrmReplaceAddress>(ge, 6, 1));    // both exist: swap them
            });
            frm.Close();
            Assert.False(ReadBack(5).addressinfo[5].IsExsit);
            Assert.True(ReadBack(1).addressinfo[1].isLampBreak);            // lamp 5 (lamp failure) went to A6, then to A1
            Assert.Equal(1, ReadBack(6).addressinfo[6].GroupInclude[1]);    // lamp 1 (groups 0 and 1) went to A6
        }

        [Fact]
        public void LevelIsModifiedAndAcknowledgedByTheGateway()
        {
            frmDALI frm = OpenGateway();
            WithDialog<FrmLevel>(() => Find<Button>(frm, "btnLevel").PerformClick(), lv =>
            {
                Assert.Equal("A0", Find<ComboBox>(lv, "cbSel").Text);
                Find<HScrollBar>(lv, "sbmin").Value = 60;
                // Reset before the click so the assertion reflects this click's answer, not a
                // value left from an earlier test.
                PublicVariable.IsModifyMinLevelSuccess = false;
                Find<Button>(lv, "btnMin").PerformClick();          // waits for the gateway's answer
                Assert.True(PublicVariable.IsModifyMinLevelSuccess);
            });
            frm.Close();
            // The 60 set on sbmin comes back as A0's MIN_LEVEL_POS from the gateway.
            Assert.Equal(60, ReadBack(0).addressinfo[0].MIN_LEVEL_POS);
        }

        [Fact]
        public void ScenesAreUploadedToTheGateway()
        {
            frmDALI frm = OpenGateway();
            string answer = null;
            int before = 0;
            WithDialog<FrmGloableScene>(() => Find<Button>(frm, "btnScene").PerformClick(), sc =>
            {
                Find<ComboBox>(sc, "cbType").SelectedIndex = 1;    // the 16 scenes of one address (A0)
                Control p1 = Find<Control>(sc, "P1");
                DateTime start = DateTime.Now;
                // Scene controls appear as replies arrive, so messages are pumped until all 16
                // exist or 10 seconds have passed.
                while (p1.Controls.OfType<UserScene>().Count() < 16 && (DateTime.Now - start).TotalSeconds < 10)
                    Application.DoEvents();
                // ItemIndex is zero-based, so 2 is scene 3.
                UserScene scene3 = p1.Controls.OfType<UserScene>().First(u => u.ItemIndex == 2);
                // The handler is private, so it is invoked by reflection with the scene as sender.
                typeof(UserScene).GetMethod("lbID_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scene3, new object[] { scene3, EventArgs.Empty });
                // A level different from the current one makes the scroll bar change register as
                // an edit: 100 becomes 50, and any other value becomes 100.
                int level = scene3.mySceneInfo.ScenePercent == 100 ? 50 : 100;
                // The level ends the expected line as two hex digits, for example 50 gives 32 and
                // 100 gives 64.
                answer = "1.1.50 -> 1/0/2 GroupWrite (14): 00 49 FF FF 01 00 02 " + level.ToString("X2");   // answer 73: A0 scene 3
                // Counted before the upload because the log keeps lines from earlier runs.
                before = BusLogCount(answer);
                Find<HScrollBar>(sc, "sbScene").Value = level;
                Assert.True(scene3.mySceneInfo.isSaveScenePercent);
                ClickTool(sc, "tsbUpload");                         // FrmDownloadShow uploads the changed scene
                Assert.True(PublicVariable.DownLoadSuccee);
                // A successful upload clears the scene's changed flag.
                Assert.False(scene3.mySceneInfo.isSaveScenePercent);
            });
            frm.Close();
            Assert.True(BusLogCount(answer) > before);
        }
    }
}
