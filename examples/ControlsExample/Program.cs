/*
 * Builds a demo window with a CustomButton that runs a 2-second task, a status label, and a
 * three-column grid. The grid's Value column holds the combo/typed-input cells and its Enabled
 * column holds radio buttons. The button's events, the combo's selection change and the end of a
 * cell edit all report back through the status label. With --demo, the window clicks the button
 * and opens the first combo for editing once it is shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonUserControl;

namespace ControlsExample
{
    /// <summary>
    /// Example of part 001: a CustomButton running a background task, and a grid with the
    /// combo/typed-input column and the radio-button column. "--demo" clicks the button at start.
    /// </summary>
    public class MainForm : Form
    {
        readonly CustomButton btnRun = new CustomButton();
        readonly Label lblStatus = new Label();
        readonly DataGridView dgv = new DataGridView();

        public MainForm(bool demo)
        {
            Text = "CommonUserControl example";
            ClientSize = new Size(520, 300);

            btnRun.Text = "Run task";
            btnRun.Bounds = new Rectangle(12, 12, 120, 32);
            btnRun.isStarTaskTmp = true;
            // The 2 s sleep is the task body. The label update in TaskFinishEvent goes through
            // BeginInvoke, so it runs on the UI thread even if the event is raised from the task's
            // thread.
            btnRun.TaskEventWithoutParam += () => Thread.Sleep(2000);
            btnRun.Click += (s, e) => lblStatus.Text = "Task running...";
            btnRun.TaskFinishEvent += (s, e) => BeginInvoke((Action)(() => lblStatus.Text = "Task finished at " + DateTime.Now.ToString("HH:mm:ss")));

            lblStatus.Bounds = new Rectangle(145, 20, 360, 20);
            lblStatus.Text = "Click the button to run a 2 s task";

            dgv.Bounds = new Rectangle(12, 56, 496, 230);
            dgv.AllowUserToAddRows = false;
            // This is set before any row is added, so both rows get the 40-pixel height.
            dgv.RowTemplate.Height = 40;
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Setting", Width = 120 });
            // Column order matters: 0 is Setting, 1 is Value and 2 is Enabled. The casts below
            // take Cells[1], so they rely on the Value column staying second.
            CustomComboBoxDatagridvieColumn colValue = new CustomComboBoxDatagridvieColumn(new[] { "Off", "On", "Toggle" }.ToList());
            colValue.HeaderText = "Value";
            colValue.Width = 180;
            dgv.Columns.Add(colValue);
            CustomRadioButtonColumn colEnabled = new CustomRadioButtonColumn { HeaderText = "Enabled", Width = 80 };
            colEnabled.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;   // the radio is drawn where Mono takes the click: the centre
            dgv.Columns.Add(colEnabled);
            // The Value cell starts as null and is filled below; the third value sets the radio in
            // the Enabled column.
            dgv.Rows.Add("Mode (drop-down)", null, true);
            dgv.Rows.Add("Delay minutes (mm:ss)", null, false);

            CustomComboBoxDatagridvieCell modeCell = (CustomComboBoxDatagridvieCell)dgv.Rows[0].Cells[1];
            modeCell.isDropDown = true;
            modeCell.CurrentSelectIndex = 1;
            CustomComboBoxDatagridvieCell delayCell = (CustomComboBoxDatagridvieCell)dgv.Rows[1].Cells[1];
            delayCell.isMinuteAndSecondsInput = true;
            delayCell.isMinuteInput = true;
            delayCell.Minute = 2;
            delayCell.Seconds = 30;
            // The text is set to match Minute 2 and Seconds 30, so the cell shows the same time
            // the fields hold.
            delayCell.Value = "02:30";

            dgv.EditingControlShowing += (s, e) =>
            {
                CustomComboBoxDatagridvieControl combo = e.Control as CustomComboBoxDatagridvieControl;
                if (combo != null)
                {
                    // The editing control can be shown again for another edit. Removing the
                    // handler before adding it keeps one subscription, so one selection change
                    // gives one label update.
                    combo.CustomSelectIndexChangeEnvent -= Combo_CustomSelectIndexChangeEnvent;
                    combo.CustomSelectIndexChangeEnvent += Combo_CustomSelectIndexChangeEnvent;
                }
            };
            // the minute cell takes a whole number 0..59, else keeps the old minutes
            dgv.CellEndEdit += (s, e) =>
            {
                // Only the delay cell (row 1, column 1) is checked; edits of any other cell pass
                // through unchanged.
                if (e.RowIndex != 1 || e.ColumnIndex != 1) return;
                string typed = Convert.ToString(delayCell.Value);
                // "45" passes and sets Minute to 45, giving "45:30". "75" or "ab" is refused,
                // Minute stays 2, and the cell is reset to "02:30".
                if (ControlCommonFunction.IsNumeric(typed) && Convert.ToInt64(typed) >= 0 && Convert.ToInt64(typed) <= 59)
                    delayCell.Minute = Convert.ToByte(typed);
                else
                    lblStatus.Text = "Refused \"" + typed + "\": minutes are 0..59";
                // The cell is rewritten on every edit of this cell, so it always shows mm:ss built
                // from Minute and Seconds, whatever was typed.
                delayCell.Value = delayCell.Minute.ToString("00") + ":" + delayCell.Seconds.ToString("00");
            };
            Controls.Add(btnRun);
            Controls.Add(lblStatus);
            Controls.Add(dgv);
            if (demo)
                Shown += (s, e) =>
                {
                    btnRun.PerformClick();
                    // Making the mode cell current first lets BeginEdit(true) open its drop-down
                    // editor rather than some other cell's.
                    dgv.CurrentCell = modeCell;
                    dgv.BeginEdit(true);
                };
        }

        void Combo_CustomSelectIndexChangeEnvent(object sender, int rowindex, int selectindex)
        {
            lblStatus.Text = "Row " + rowindex + " chose item " + selectindex;
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Contains("--demo")));
        }
    }
}
