/*
 * Hosts one HScrollBar filling the control and re-raises its value changes as
 * UserControlValueChanged with empty args, so handlers read Value.
 */
using System;
using System.Windows.Forms;

namespace EvtaLia._5
{
    //亮度滑条（0-254），放在DataGridView单元格上
    public class myScrollBar : UserControl
    {
        public class ScrollBarValueChangeEventArgs : EventArgs
        {
        }

        public event EventHandler<ScrollBarValueChangeEventArgs> UserControlValueChanged;

        private HScrollBar sbValue = new HScrollBar();

        public myScrollBar(int min, int max, int value)
        {
            sbValue.Minimum = min;
            sbValue.Maximum = max;
            // A step of 1 lets the user drag the thumb all the way to Maximum.
            sbValue.LargeChange = 1;
            // Set before the handler is attached, so the starting value raises no event.
            sbValue.Value = value;
            sbValue.Dock = DockStyle.Fill;
            sbValue.ValueChanged += sbValue_ValueChanged;
            this.Controls.Add(sbValue);
        }

        public int Value
        {
            get { return sbValue.Value; }
            // Clamps instead of letting the bar throw; with range 0–254, setting 300 stores 254.
            set { sbValue.Value = Math.Max(sbValue.Minimum, Math.Min(sbValue.Maximum, value)); }
        }

        private void sbValue_ValueChanged(object sender, EventArgs e)
        {
            if (UserControlValueChanged != null)
                UserControlValueChanged(this, new ScrollBarValueChangeEventArgs());
        }
    }
}
