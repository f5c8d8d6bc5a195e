/*
 * Drives the IR learner window (FrmIRLearner) the way a user would, for a type-4 device, and
 * checks the grid, the isNeedSave flag, the IrCodeList table and the .ini files it writes. Each
 * test builds a device and window through Learner, which records both so Dispose can close the
 * window and delete the device afterwards. Modal forms opened by a job (edit dialog, message
 * boxes, file dialogs) are answered by a timer from Answer that must be started before the job and
 * stopped after it. Internal IrCodeClass methods are reached by reflection through Ir, and private
 * click handlers through CallPrivate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvtaLia._5;
using KnxCommunication;
using Xunit;

namespace Tests.Part003
{
    // the IR learner's list jobs (FrmIRLearner): edit one code, save the list, export it to an .ini file and import it back
    [Collection("Part003")]
    public class IrLearnerTests : IDisposable
    {
        const string Model = "M/IRAC.1(V1.0)";
        /// <summary>
        /// Shared by every test; the export test deletes its two files first so an earlier run's
        /// output cannot satisfy the asserts.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "h003-irlearner");
        readonly List<int> devices = new List<int>();
        readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Code types in the order GetIRCodeType returns them; Row and the asserts pick entries by
        /// position, so index 0 and 1 must exist.
        /// </summary>
        readonly List<IRCodeType> types;

        public IrLearnerTests()
        {
            ProgramFolder.Use();
            PublicVariable.iniDefault = new IniReaderWriter(Application.StartupPath + "\\ConfigureInfo\\CommunicationMode.ini");
            PublicVariable.iniOthers = new IniReaderWriter(Application.StartupPath + "\\Language\\Eng.ini");
            KnxFalconCommunicate.strInterface = "Falcon-USB-Sim";
            // Loaded only after the ini readers and the interface name are set, since the static
            // call runs inside the program's assembly.
            types = (List<IRCodeType>)Ir("GetIRCodeType");
            Directory.CreateDirectory(Dir);
        }

        // the program's internal IrCodeClass (IR code types and the IrCodeList table)
        static object Ir(string method, params object[] args)
        {
            // Throws if the type or method name does not match, because GetType and GetMethod
            // return null and the next call dereferences it.
            return typeof(IrCodeValue).Assembly.GetType("EvtaLia._5.IrCodeClass").GetMethod(method).Invoke(null, args);
        }

        static T Ctl<T>(Control f, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; a name that is not
            // found throws instead of returning null.
            return (T)f.Controls.Find(name, true)[0];
        }

        static bool Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Polls up to 10 seconds, pumping the message loop so posted callbacks and timers can
            // run on this thread.
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more after the loop, so a condition met right at the timeout still
            // counts as success.
            return done();
        }

        // hands each form that shows up (modal ones too; a file dialog's reused form each time it is shown) to answer();
        // posted, because Mono's timer doesn't tick while its handler runs and an answer may open a nested modal loop
        static System.Windows.Forms.Timer Answer(Action<Form> answer)
        {
            // Forms already open when the timer starts are never answered, so only windows opened
            // by the job under test are handled.
            List<Form> seen = Application.OpenForms.Cast<Form>().ToList();
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !seen.Contains(x)).ToList())
                {
                    seen.Add(f);
                    EventHandler hidden = null;
                    // Once the form is hidden it leaves seen, so the next time it becomes visible
                    // the timer hands it to answer again.
                    hidden = (o, a) =>
                    {
                        f.VisibleChanged -= hidden;
                        seen.Remove(f);
                    };
                    f.VisibleChanged += hidden;
                    f.BeginInvoke(answer, f);
                }
            };
            t.Start();
            return t;
        }

        // Mono's file dialog form: type the full path into its file name box and press Save/Open
        static void ChooseFile(Form dialog, string file)
        {
            // Exact-type match skips ComboBox subclasses on the dialog; the editable DropDown one
            // is taken as the file name box.
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            dialog.AcceptButton.PerformClick();
        }

        // the text of Mono's message box form
        static string MessageText(Form box)
        {
            FieldInfo fi = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // Gives null when the form has no msgbox_text field, so a non-message form yields null
            // rather than throwing.
            return fi == null ? null : (string)fi.GetValue(box);
        }

        // a type-4 (IR) device in the database, its row in a main grid and its learner window, with the given codes in the list
        FrmIRLearner Learner(string address, params object[][] rows)
        {
            bool pelvevel = PublicVariable.isPelvevel;
            // The flag is forced on only for DeviceInfo.Add and restored right after, so other
            // tests see their own setting.
            PublicVariable.isPelvevel = true;
            int index = DeviceInfo.Add(address, Model, "IR");
            PublicVariable.isPelvevel = pelvevel;
            Assert.True(index > 0);
            devices.Add(index);
            // Clears any codes left in the table for this device index, so the list and database
            // start empty.
            Ir("DeleteIRCodeListToDB", index);
            DataGridView main = new DataGridView();
            for (int i = 0; i < 6; i++)
                main.Columns.Add("c" + i, "c" + i);
            // Six cells filled in the order: number, address, model, "IR", device index, false.
            main.Rows.Add(1, address, Model, "IR", index, false);
            FrmIRLearner f = new FrmIRLearner(4, index, address, Model, "IR", main);
            f.Show();
            forms.Add(f);
            DataGridView list = Ctl<DataGridView>(f, "dgvDeviceList");
            foreach (object[] r in rows)
                list.Rows.Add(r);
            return f;
        }

        // a list row as FrmIRLearner shows it: No, type name, type remark + ID, remark, code, ID, code length
        object[] Row(int no, int type, int id, string remark, string code)
        {
            // Code length counts space-separated bytes: "0A 1B 2C" splits into three parts, so the
            // last cell is 3.
            return new object[] { no, types[type].Name, types[type].Remark + id, remark, code, id, code.Split(' ').Length };
        }

        public void Dispose()
        {
            // Windows are closed before their devices are deleted.
            foreach (Form f in forms)
                f.Close();
            foreach (int index in devices)
                DeviceInfo.Delete(index);
        }

        static object CallPrivate(object o, string method)
        {
            // Calls a non-public instance event handler with a null sender and empty event args,
            // as a click would but without a visible menu.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void EditIRCodeAndSaveList()
        {
            FrmIRLearner irl = Learner("1.1.31", Row(1, 0, 5, "Power", "0A 1B 2C"));
            DataGridView list = Ctl<DataGridView>(irl, "dgvDeviceList");
            // The edit acts on the current row, so row 0 is made current before the menu handler
            // runs.
            list.CurrentCell = list[1, 0];
            string shown = null;
            System.Windows.Forms.Timer t = Answer(f =>
            {
                if (!(f is FrmEditIRCodeInfo))
                    return;
                // Records the dialog's starting values before changing them, to prove it was
                // filled from the selected row.
                shown = Ctl<TextBox>(f, "txtIDValue").Text + "/" + Ctl<TextBox>(f, "txtRemarkValue").Text;
                Ctl<ComboBox>(f, "cboTypeValue").SelectedIndex = 1;
                Ctl<TextBox>(f, "txtIDValue").Text = "9";
                Ctl<TextBox>(f, "txtRemarkValue").Text = "Volume";
                Ctl<Button>(f, "btnOK").PerformClick();
            });
            // Opens the edit dialog modally; the posted answer fills it and presses OK inside that
            // modal loop, so this call returns only after the dialog closes.
            CallPrivate(irl, "tsmiEditIRInfo_Click");
            t.Stop();

            Assert.Equal("5/Power", shown);
            Assert.True(irl.isNeedSave);
            // Column 1 holds the type name, 2 the type remark followed by the ID, 3 the remark, 5
            // the ID.
            Assert.Equal(types[1].Name, list[1, 0].Value);
            Assert.Equal(types[1].Remark + "9", list[2, 0].Value);
            Assert.Equal("Volume", list[3, 0].Value);
            Assert.Equal("9", list[5, 0].Value.ToString());

            Ctl<Button>(irl, "btnSaveList").PerformClick();
            Assert.False(irl.isNeedSave);
            // Single also proves the save left exactly one row for this device.
            IrCodeValue saved = ((List<IrCodeValue>)Ir("ReadIRCodeListForDB", irl.DeviceID)).Single();
            Assert.Equal(types[1].ID, saved.Type);
            Assert.Equal(9, saved.ID);
            Assert.Equal("Volume", saved.Remark);
            Assert.Equal("0A 1B 2C", saved.Code);
        }

        // a save that the database refuses partway (here at its second code, the one saved before) keeps the list saved before, and says it failed
        [Fact]
        public void SaveFailingPartwayKeepsTheSavedList()
        {
            FrmIRLearner irl = Learner("1.1.32", Row(1, 0, 5, "Power", "0A 1B 2C"));
            // First save stores the Power code with ID 5; the later insert at row 0 makes that
            // code the second one saved.
            Ctl<Button>(irl, "btnSaveList").PerformClick();
            Ctl<DataGridView>(irl, "dgvDeviceList").Rows.Insert(0, Row(2, 0, 6, "Mute", "0D"));
            // The trigger aborts any insert whose IrID is 5, so the second save fails partway
            // through.
            FormsJobsTests.Db("ExecuteNonQuery", "create trigger RefuseFive before insert on IrCodeList when NEW.IrID = 5 begin select raise(abort, 'refused'); end");
            string error = null;
            System.Windows.Forms.Timer t = Answer(f =>
            {
                // Any form opened during the save is treated as the failure message: its text is
                // kept and the form closed.
                error = MessageText(f);
                f.Close();
            });
            try
            {
                Ctl<Button>(irl, "btnSaveList").PerformClick();
            }
            finally
            {
                t.Stop();
                // Dropped in finally so a failing assert or exception never leaves the trigger
                // blocking other tests.
                FormsJobsTests.Db("ExecuteNonQuery", "drop trigger RefuseFive");
            }

            Assert.NotNull(error);
            // Still a single row with ID 5: the Power code saved earlier, with no Mute row from
            // the failed save.
            Assert.Equal(5, ((List<IrCodeValue>)Ir("ReadIRCodeListForDB", irl.DeviceID)).Single().ID);
        }

        [Fact]
        public void EditRefusesEmptyOrNonNumericID()
        {
            FrmIRLearner irl = Learner("1.1.32", Row(1, 0, 5, "Power", "0A 1B 2C"));
            DataGridView list = Ctl<DataGridView>(irl, "dgvDeviceList");
            list.CurrentCell = list[1, 0];
            List<string> messages = new List<string>();
            System.Windows.Forms.Timer t = Answer(f =>
            {
                if (f is FrmEditIRCodeInfo)
                {
                    Ctl<TextBox>(f, "txtRemarkValue").Text = "Volume";
                    // A blank ID and then a non-numeric "9a" are each rejected with a message, and
                    // Exit closes the dialog without applying anything, including the remark typed
                    // above.
                    Ctl<TextBox>(f, "txtIDValue").Text = " ";
                    Ctl<Button>(f, "btnOK").PerformClick();
                    Ctl<TextBox>(f, "txtIDValue").Text = "9a";
                    Ctl<Button>(f, "btnOK").PerformClick();
                    Ctl<Button>(f, "btnExit").PerformClick();
                }
                else if (f.GetType().Name.Contains("MessageBox"))
                {
                    messages.Add(MessageText(f));
                    f.Close();
                }
            });
            CallPrivate(irl, "tsmiEditIRInfo_Click");
            t.Stop();

            // The two messages must come in this order: the blank-ID text (00000) first, then the
            // non-numeric one (00004).
            Assert.Equal(new[] { PublicVariable.iniOthers.ReadValue("FrmEditIRCodeInfo", "00000"), PublicVariable.iniOthers.ReadValue("FrmEditIRCodeInfo", "00004") }, messages);
            Assert.False(irl.isNeedSave);
            Assert.Equal("Power", list[3, 0].Value);
            // Row unchanged: the remark typed in the dialog was not applied and the ID is still 5.
            Assert.Equal("5", list[5, 0].Value.ToString());
        }

        [Fact]
        public void ExportListToIniFileAndImportItBack()
        {
            FrmIRLearner irl = Learner("1.1.33", Row(1, 0, 5, "Power", "0A 1B 2C"), Row(2, 1, 12, "Mute", "FF 00"));
            DataGridView list = Ctl<DataGridView>(irl, "dgvDeviceList");
            string sel = Path.Combine(Dir, "select.ini"), all = Path.Combine(Dir, "all.ini");
            File.Delete(sel);
            File.Delete(all);
            // The answer closure reads file each time a dialog opens, so changing it later points
            // the next export at a different path.
            string file = sel;
            System.Windows.Forms.Timer t = Answer(f =>
            {
                if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                    ChooseFile(f, file);
            });
            // Only row 1 (Mute) is selected, so the selected-rows export writes a single section.
            list.ClearSelection();
            list.Rows[1].Selected = true;
            CallPrivate(irl, "tsmiExportSelectToFile_Click");
            // Blank lines are filtered out; the file stores the type ID, while the grid shows the
            // type name.
            Assert.Equal(new[] { "[Default]", "Count=1", "[IR1]", "Type=" + types[1].ID, "ID=12", "Remark=Mute", "Code=FF 00" },
                File.ReadAllLines(sel).Where(l => l.Trim() != ""));

            file = all;
            Ctl<Button>(irl, "btnExportFile").PerformClick();
            // Sections are numbered from IR1 in grid order, under a Default section that gives the
            // count.
            Assert.Equal(new[] { "[Default]", "Count=2", "[IR1]", "Type=" + types[0].ID, "ID=5", "Remark=Power", "Code=0A 1B 2C",
                "[IR2]", "Type=" + types[1].ID, "ID=12", "Remark=Mute", "Code=FF 00" }, File.ReadAllLines(all).Where(l => l.Trim() != ""));

            // A second device with no rows receives the import; the timer still running answers
            // its open dialog with all.ini.
            FrmIRLearner empty = Learner("1.1.34");
            DataGridView imported = Ctl<DataGridView>(empty, "dgvDeviceList");
            Assert.Equal(0, imported.RowCount);
            Ctl<Button>(empty, "btnImportFile").PerformClick();
            // The import may complete through the message loop, so the test pumps until two rows
            // appear or 10 seconds pass.
            Assert.True(Pump(() => imported.RowCount == 2));
            t.Stop();
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 7; c++)
                    Assert.Equal(list[c, r].Value.ToString(), imported[c, r].Value.ToString());
            Assert.True(empty.isNeedSave);
        }
    }
}
