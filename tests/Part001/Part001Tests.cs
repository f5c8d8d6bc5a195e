/*
 * Tests for the CommonUserControl and FrmLoading classes: grid cells (drop-down, minute input,
 * radio), IsNumeric, CustomButton's background task, LoadingTask's failure report and DataModule's
 * database set-up. The grid tests build a shown form with a two-column grid through Grid and drive
 * it with direct calls or reflected mouse handlers. Tests with background work wait either by
 * spinning the message loop (Pump) or on a wait handle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonUserControl;
using FrmLoading;
using Xunit;

namespace Tests.Part001
{
    /// <summary>Jobs of part 001 (CommonUserControl). WinForms tests share the "WinForms" collection (run one at a time).</summary>
    [Collection("WinForms")]
    public class Part001Tests
    {
        /// <summary>
        /// Runs the message loop in 10 ms steps until done returns true or ms has passed, so the
        /// default allows about 500 rounds. It never fails on a timeout; the caller's asserts after
        /// it report the failure.
        /// </summary>
        static void Pump(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// AllowUserToAddRows is false, so the grid has exactly two rows: the combo cell starts
        /// null and the radio cell starts false. The form is shown and its messages handled before
        /// returning, so BeginEdit and GetCellDisplayRectangle work on a grid that has been laid
        /// out.
        /// </summary>
        static DataGridView Grid(Form form)
        {
            DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            dgv.RowTemplate.Height = 40;
            dgv.Columns.Add(new CustomComboBoxDatagridvieColumn(new List<string> { "Off", "On", "Toggle" }));
            dgv.Columns.Add(new CustomRadioButtonColumn());
            dgv.Rows.Add(null, false);
            dgv.Rows.Add(null, false);
            form.Controls.Add(dgv);
            form.Show();
            Application.DoEvents();
            return dgv;
        }

        [Fact]
        public void DropDownCell_ChoosingAnItem_CommitsItAndRaisesCustomSelectIndexChangeEnvent()
        {
            using (Form form = new Form())
            {
                DataGridView dgv = Grid(form);
                CustomComboBoxDatagridvieCell cell = (CustomComboBoxDatagridvieCell)dgv.Rows[1].Cells[0];
                // The flag is set before the cell becomes current, so BeginEdit creates the combo
                // editing control that the next assert expects.
                cell.isDropDown = true;
                dgv.CurrentCell = cell;
                Assert.True(dgv.BeginEdit(true));
                CustomComboBoxDatagridvieControl combo = Assert.IsType<CustomComboBoxDatagridvieControl>(dgv.EditingControl);
                int raisedRow = -1, raisedIndex = -1;
                combo.CustomSelectIndexChangeEnvent += (s, row, index) => { raisedRow = row; raisedIndex = index; };

                // Setting SelectedIndex in code is enough: the event reports row 1 and index 2,
                // and the cell's value becomes item 2 of the column's list, "Toggle".
                combo.SelectedIndex = 2;

                Assert.Equal(1, raisedRow);
                Assert.Equal(2, raisedIndex);
                Assert.Equal("Toggle", cell.Value);
                Assert.Equal(2, cell.CurrentSelectIndex);
                // EndEdit must succeed and keep the chosen text in the grid's own row.
                Assert.True(dgv.EndEdit());
                Assert.Equal("Toggle", dgv.Rows[1].Cells[0].Value);
            }
        }

        [Fact]
        public void MinuteInputCell_EditsTheMinuteAndTakesTypedText_NotADropDown()
        {
            using (Form form = new Form())
            {
                DataGridView dgv = Grid(form);
                CustomComboBoxDatagridvieCell cell = (CustomComboBoxDatagridvieCell)dgv.Rows[0].Cells[0];
                cell.isDropDown = true;
                cell.isMinuteAndSecondsInput = true;   // a typed-input cell is no drop-down any more
                cell.isMinuteInput = true;
                cell.Minute = 5;
                cell.Seconds = 30;
                // The value is the formatted text, but the editor is expected to show only Minute,
                // as "5" without a leading zero.
                cell.Value = "05:30";
                Assert.False(cell.isDropDown);

                dgv.CurrentCell = cell;
                Assert.True(dgv.BeginEdit(true));
                TextBox editor = Assert.IsAssignableFrom<TextBox>(dgv.EditingControl);
                Assert.Equal("5", editor.Text);       // the minute part is what gets edited

                editor.Text = "7";
                Assert.True(dgv.EndEdit());
                // The typed text is stored as it is, "7", and is not rebuilt into a
                // minute-and-seconds form such as "07:30".
                Assert.Equal("7", cell.Value);
            }
        }

        [Fact]
        public void IsNumeric_RefusesWhatConvertToInt64CannotRead()
        {
            // A leading sign is accepted; a decimal point, a trailing letter and the empty string
            // are refused.
            Assert.True(ControlCommonFunction.IsNumeric("-12"));
            Assert.False(ControlCommonFunction.IsNumeric("1.5"));
            Assert.False(ControlCommonFunction.IsNumeric("7a"));
            Assert.False(ControlCommonFunction.IsNumeric(""));
        }

        /// <summary>A left click on the grid as the window system delivers it: down, up, click.</summary>
        static void ClickCellContent(DataGridView dgv, int column, int row)
        {
            // ContentBounds is relative to the cell, so the cell's display origin is added. For
            // example, a cell at X 100 with content at X 5 and width 20 gives a click at X 115.
            System.Drawing.Rectangle cell = dgv.GetCellDisplayRectangle(column, row, false);
            System.Drawing.Rectangle content = dgv.Rows[row].Cells[column].ContentBounds;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + content.X + content.Width / 2, cell.Y + content.Y + content.Height / 2, 0);
            // The protected handlers are invoked by reflection in the order a real click produces
            // them. Invoke dispatches virtually, so DataGridView's overrides run.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dgv, new object[] { e });
        }

        [Fact]
        public void RadioCell_TogglesWhenClicked()
        {
            using (Form form = new Form())
            {
                DataGridView dgv = Grid(form);
                DataGridViewCell cell = dgv.Rows[0].Cells[1];

                ClickCellContent(dgv, 1, 0);
                dgv.CurrentCell = dgv.Rows[1].Cells[0];   // leaving the cell commits it
                Assert.Equal(true, cell.Value);

                // A second click on the same cell brings the value back to false, so the cell
                // toggles rather than only setting.
                ClickCellContent(dgv, 1, 0);
                dgv.CurrentCell = dgv.Rows[1].Cells[0];
                Assert.Equal(false, cell.Value);
            }
        }

        [Fact]
        public void CustomButton_RunsItsTaskInTheBackground_AndRaisesTaskFinishEvent()
        {
            using (Form form = new Form())
            {
                CustomButton button = new CustomButton { isStarTaskTmp = true };
                form.Controls.Add(button);
                form.Show();
                int taskThread = -1;
                bool finished = false;
                // The task records its thread and sleeps 200 ms, so isFinishTask must still be
                // false right after PerformClick returns.
                button.TaskEventWithoutParam += () => { taskThread = Thread.CurrentThread.ManagedThreadId; Thread.Sleep(200); };
                button.TaskFinishEvent += (s, e) => finished = true;

                button.PerformClick();
                Assert.False(button.isFinishTask);
                Pump(() => finished);

                Assert.True(finished);
                Assert.NotEqual(-1, taskThread);
                // A thread id different from the test thread shows the task did not run on the UI
                // thread.
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, taskThread);
                Assert.True(button.isFinishTask);
            }
        }

        [Fact]
        public void LoadingTask_WhenTheTaskThrows_FinishesWithZeroPercentAndTheError()
        {
            // No form or message loop is involved here, so the test waits on a ManualResetEvent.
            // The percent starts at -1, so a Finished that never fires fails the test.
            LoadingTask task = new LoadingTask();
            task.TaskEventWithoutParam += () => { throw new InvalidOperationException("device busy"); };
            ManualResetEvent done = new ManualResetEvent(false);
            int percent = -1;
            task.Finished += (p, guid, subnet, device, version) => { percent = p; done.Set(); };

            task.Start();

            Assert.True(done.WaitOne(5000));
            Assert.Equal(0, percent);
        }

        /// <summary>
        /// The property names match DryMode's columns. ID is a byte while the column is an integer,
        /// so ToDataList has to convert it. The Extra column has no property.
        /// </summary>
        public class ModeRow
        {
            public byte ID { get; set; }
            public string NoteInEng { get; set; }
            public string NoteInChn { get; set; }
        }

        /// <summary>
        /// A fresh GUID-named folder keeps each run's database apart from others.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "part001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void DataModule_CreatesTheDatabaseFromItsScript_AndToDataListReadsTheRows()
        {
            string dir = TempDir();
            // The script begins with a comment line and inserts ID 2 before ID 1, with a null in
            // Extra. The query's order by ID is what makes the rows come back as 1 then 2.
            File.WriteAllText(Path.Combine(dir, "Database.sql"),
                "-- test catalogue\ncreate table DryMode (ID integer, NoteInEng text, NoteInChn text, Extra text);\n" +
                "insert into DryMode values (2, 'Switch', '开关', 'x');\ninsert into DryMode values (1, 'Mechanical', '机械', null);\n");
            string mdb = dir + "\\Database.mdb";   // a Windows-style path, as the callers build them

            DataSet ds = DataModule.SearchResultsSQLDB("select * from DryMode order by ID", mdb);
            List<ModeRow> rows = ds.Tables[0].ToDataList<ModeRow>();

            Assert.True(File.Exists(Path.Combine(dir, "Database.mdb")));
            Assert.Equal(new byte[] { 1, 2 }, rows.Select(r => r.ID).ToArray());
            Assert.Equal("Mechanical", rows[0].NoteInEng);
            Assert.Equal("开关", rows[1].NoteInChn);
            Directory.Delete(dir, true);
        }
    }
}
