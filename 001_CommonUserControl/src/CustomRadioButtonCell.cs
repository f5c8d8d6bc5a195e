/*
 * A check-box cell that paints as a radio-button image, with a disabled look and an invalid look
 * added. EditType is null, so no editing control is hosted and toggling is left to the base
 * check-box cell. Paint lets the base cell draw, then covers it with the back colour and draws
 * into a 14x14 mark area. That area is either centred or placed at the left padding.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace CommonUserControl
{
    /// <summary>
    /// 用于表格中显示的单选按钮单元格
    /// </summary>
    public class CustomRadioButtonCell : DataGridViewCheckBoxCell
    {
        static Type cellType = typeof(CustomRadioButtonCell);
        static Type valueType = typeof(bool);

        /// <summary>
        /// A null editor type tells the grid there is no editing control to host for this cell.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return null;
            }
        }

        public override Type ValueType
        {
            get
            {
                return valueType;
            }
        }


        public CustomRadioButtonCell()
        {


        }

        public override object Clone()
        {
            CustomRadioButtonCell dataGridViewCell = base.Clone() as CustomRadioButtonCell;

            return dataGridViewCell;

        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append("CustomRadioButtonCell { ColumnIndex=");
            sb.Append(this.ColumnIndex.ToString(CultureInfo.CurrentCulture));
            sb.Append(", RowIndex=");
            sb.Append(this.RowIndex.ToString(CultureInfo.CurrentCulture));
            sb.Append(" }");
            return sb.ToString();
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            return base.SetValue(rowIndex, value);
        }


        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
        }



        /// <summary>
        /// The base drawing is painted over by the fill below, so only this method's image or dash
        /// remains visible.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {


            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts);

            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            Brush backBrush = new SolidBrush(cellStyle.BackColor);

            // Selection is read from the row state, so a selected row gives the cell the selection
            // back colour.
            if ((DataGridView.Rows.GetRowState(rowIndex) & DataGridViewElementStates.Selected) != 0)
            {
                backBrush = new SolidBrush(cellStyle.SelectionBackColor);
            }
            graphics.FillRectangle(backBrush, cellBounds);


            // The mark starts one pixel plus the left padding in from the cell edge, or is centred
            // for MiddleCenter alignment; in a 60-wide cell that is 23 pixels in. Vertically it is
            // always centred.
            int startx = cellBounds.X + 1 + cellStyle.Padding.Left;
            if (cellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
            {
                startx = cellBounds.X + (cellBounds.Width - 14) / 2;
            }
            Rectangle bounds = new Rectangle(startx, cellBounds.Y + (cellBounds.Height - 14) / 2, 14, 14);

            // The disabled look takes precedence over isInvalidCell. The area moves one pixel
            // right, is filled with DisableColor, and gets the unchecked image centred across and
            // 2 pixels from the top.
            if (isShowDisable)
            {
                bounds.Offset(1,0);
                System.Drawing.Drawing2D.GraphicsPath p = ControlCommonFunction.GetRoundRectPath(bounds, 2);
                using (Brush backColor = new SolidBrush(ControlCommonCscont.DisableColor))
                {
                    graphics.FillPath(backColor, p);
                }
                graphics.DrawImage(global::CommonUserControl.Properties.Resources.RadioUnCheck, bounds.X  +(  bounds.Width-Properties.Resources.RadioUnCheck.Width)/2, bounds.Y + 2);
            }

            else if (isInvalidCell)
            {
                using (Brush forBrush = new SolidBrush(cellStyle.ForeColor))
                {
                    graphics.DrawString("-", cellStyle.Font, forBrush, bounds.X, bounds.Y);
                }
            }
            else
            {
                // A value that is not a bool, such as null, gets no image and shows only the
                // background.
                if (value is bool)
                {
                    bool bl = (bool)value;
                    if (bl)
                    {
                        graphics.DrawImage(global::CommonUserControl.Properties.Resources.RadioCheck, bounds.X + 1, bounds.Y);
                    }
                    else
                    {
                        graphics.DrawImage(global::CommonUserControl.Properties.Resources.RadioUnCheck, bounds.X + 1, bounds.Y);
                    }
                }
            }
            // Smoothing is reset so later drawing on the same Graphics is not antialiased by this
            // cell.
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
        }

       



        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = DataGridView;
            if (dataGridView != null && dataGridView.EditingControl == null && Type.GetType("Mono.Runtime") != null) return; // Mono's EndEdit also detaches cells that edit without a control
            // Apart from the case above, detaching without a grid or without an editing control
            // throws InvalidOperationException.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException();
            }
            base.DetachEditingControl();
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

        }
        /// <summary>
        /// When true, Paint shows the disabled look in place of the value.
        /// </summary>
        public bool isShowDisable
        {
            get { return _isShowDisable; }
            set { _isShowDisable = value; }
        }
        [DefaultValue(false)]
        private bool _isShowDisable = false;
        [DefaultValue(false)]
        public bool isInvalidCell { get; set; }
    }
}
