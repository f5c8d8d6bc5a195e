using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonUserControl
{
    /// <summary>
    /// 自繪下拉框：選中項用藍底白字，外框顏色 BorderColorOut
    /// </summary>
    public class ImageCombo : ComboBox
    {
        private const int WM_PAINT = 0x000F;

        private Color _BorderColorOut = ControlCommonCscont.BorderColor;

        public ImageCombo()
        {
            // OwnerDrawFixed makes Windows route every item through OnDrawItem. Without it the
            // override below is never called.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// 外框顏色
        /// </summary>
        public Color BorderColorOut
        {
            get
            {
                return _BorderColorOut;
            }
            set
            {
                _BorderColorOut = value;
                // Invalidate so that a new border colour appears without waiting for some other
                // repaint.
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the edit area is drawn with nothing selected; only the background
            // is painted then.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                if (selected)
                {
                    using (Brush b = new SolidBrush(ControlCommonCscont.SelectedColorBlue))
                        e.Graphics.FillRectangle(b, e.Bounds);
                }
                // The text starts 2 pixels in from the left edge of the item.
                Rectangle textBounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, textBounds, selected ? Color.White : ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            base.OnDrawItem(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The border is painted after the base paint so it lands on top of the native frame.
            // Drawing it first would let the base paint cover it.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && IsHandleCreated)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                using (Pen pen = new Pen(Enabled ? BorderColorOut : ControlCommonCscont.DisableColor))
                {
                    // Width - 1 and Height - 1 are used because a 1-pixel DrawRectangle covers one
                    // pixel beyond the given width and height.
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
