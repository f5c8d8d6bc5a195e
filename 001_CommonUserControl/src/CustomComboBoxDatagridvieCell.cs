/*
 * Provides a DataGridView text-box cell that can draw itself as a rounded drop-down box and be
 * edited through CustomComboBoxDatagridvieControl. It also carries per-cell settings for percent,
 * number, minute/second, time-range and colour input. The display modes are exclusive flags:
 * turning one on through its setter calls SetOtherTypeFalse to clear the others, and the four
 * minute/second sub-flags are kept exclusive the same way through SetMinuteInput. Paint draws a
 * dash for an invalid cell, a hand-drawn box for a drop-down cell, and otherwise defers to the
 * text-box cell. When editing starts, InitializeEditingControl can swap the initial text for a
 * stored minute or second value, and PositionEditingControl places the editor inside the cell's
 * padding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace CommonUserControl
{
    /// <summary>
    /// CustomComboboxDatagridviecell
    /// </summary>
    public class CustomComboBoxDatagridvieCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Index into Items of the chosen entry. Setting it also updates Value, but only when the
        /// cell sits in a real row (RowIndex &gt;= 0). A negative index clears Value to null, and
        /// an index below Items.Count stores that item's text. An index at or past Items.Count
        /// leaves Value as it was. With Items {"A","B"}, setting 1 makes Value "B", while setting 5
        /// changes only the stored index.
        /// </summary>
        public int CurrentSelectIndex
        {
            get
            {
              return   _CurrentSelectIndex;
            }
            set
            {
                _CurrentSelectIndex = value;
                if (this.RowIndex >= 0)
                {
                    if (_CurrentSelectIndex < 0)
                        this.Value = null;
                    else
                    {
                        if (Items.Count > _CurrentSelectIndex)
                            this.Value = Items[_CurrentSelectIndex];
                    }
                }
            }
        }
        /// <summary>
        /// -1 means no item is selected.
        /// </summary>
        int _CurrentSelectIndex = -1;

        /// <summary>
        /// Setting this true clears the percent, number, minute/second and time-range flags.
        /// Setting it false clears nothing else. EditType and Paint read it to choose the drop-down
        /// editor and look.
        /// </summary>
        public bool isDropDown
        {
            get
            {
                return _isDropDown;
            }
            set
            {
                _isDropDown = value ;
                if (_isDropDown)
                    SetOtherTypeFalse(DisplayType.isDropDown);
            }
        }

        bool _isDropDown = false;

        /// <summary>
        /// When true, the drop-down box and its editor sit at the style's top padding instead of a
        /// fixed 7 pixels below the cell top.
        /// </summary>
        public bool isAutoMiddleHeight
        {
            get
            {
                return _isAutoMiddleHeight;
            }
            set
            {
                _isAutoMiddleHeight = value;
            }
        }

        bool _isAutoMiddleHeight = false;

        static Type cellType = typeof(CustomComboBoxDatagridvieCell);
        /// <summary>
        /// Reported by ValueType, so the grid formats and parses this cell's value as a string.
        /// </summary>
        static Type valueType = typeof(string);
        /// <summary>
        /// Editor type handed to the grid by EditType when the cell is in drop-down mode.
        /// </summary>
        static Type editorType = typeof(CustomComboBoxDatagridvieControl);

        public CustomComboBoxDatagridvieCell()
        {
        }

        /// <summary>
        /// The grid creates an editor of this type when editing begins; cells that are not
        /// drop-downs get the ordinary text-box editor from the base class.
        /// </summary>
        public override Type EditType
        {
            get
            {
               
                if (this.isDropDown)
                    return editorType;
                else
                    return base.EditType;
            }
        }

        /// <summary>
        /// base.Clone copies only the grid's own cell state, so the custom settings are copied by
        /// hand here; rows built from a column's template depend on this.
        /// </summary>
        public override object Clone()
        {
            CustomComboBoxDatagridvieCell dataGridViewCell = base.Clone() as CustomComboBoxDatagridvieCell;
            // Items are added one by one, so the clone gets its own list instead of sharing this
            // cell's list.
            foreach (string s in Items)
                dataGridViewCell.Items.Add(s);

            // isDropDown goes through its setter, which may clear other mode flags on the clone;
            // the backing fields assigned next then restore the source values.
            dataGridViewCell.isDropDown = this.isDropDown;
                dataGridViewCell.isAutoMiddleHeight = this.isAutoMiddleHeight;
            // Backing fields are set directly, so copying one flag cannot clear another through
            // SetOtherTypeFalse or SetMinuteInput.
            dataGridViewCell._isPercentInput = this._isPercentInput;
            dataGridViewCell._isSingleNumberInput = this._isSingleNumberInput;
            dataGridViewCell._isMinuteAndSecondsInput = this._isMinuteAndSecondsInput;
            dataGridViewCell._isTimeRange = this._isTimeRange;
            dataGridViewCell._isRGBInput = this._isRGBInput;
            dataGridViewCell._isRGBWInput = this._isRGBWInput;
            dataGridViewCell._isMinuteInput = this._isMinuteInput;
            dataGridViewCell._isSecondsInput = this._isSecondsInput;
            dataGridViewCell._isMinuteInput2 = this._isMinuteInput2;
            dataGridViewCell._isSecondsInput2 = this._isSecondsInput2;
            dataGridViewCell.isInvalidCell = this.isInvalidCell;
            // The index is copied through its field, which skips the Value update the property
            // setter would make.
            dataGridViewCell._CurrentSelectIndex = this._CurrentSelectIndex;
            dataGridViewCell.Minute = this.Minute;
            dataGridViewCell.Seconds = this.Seconds;
            dataGridViewCell.Minute2 = this.Minute2;
            dataGridViewCell.Seconds2 = this.Seconds2;
            dataGridViewCell.MinValue = this.MinValue;
            dataGridViewCell.MaxValue = this.MaxValue;
            dataGridViewCell.R = this.R;
            dataGridViewCell.G = this.G;
            dataGridViewCell.B = this.B;
            dataGridViewCell.W = this.W;
            return dataGridViewCell;

        }
        /// <summary>
        /// A single StringFormat is reused across paints. Paint sets its alignment the first time
        /// it draws drop-down text, and the invalid-cell dash uses whatever settings it holds at
        /// that point.
        /// </summary>
        StringFormat sf = new StringFormat();

        public override Type ValueType
        {
            get
            {
                return valueType;
            }
        }

        /// <summary>
        /// Corner radius of the drop-down frame in pixels; each corner arc is drawn in a square
        /// twice this size.
        /// </summary>
        float CornerRadius = 4;
        /// <summary>
        /// Left offset of the drop-down text inside the frame.
        /// </summary>
        int MargeeLeft = 10;
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append("CustomComboBoxDatagridvieCell { ColumnIndex=");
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

        /// <summary>
        /// Choices for this cell, filled from the column's Items and copied into the editor by its
        /// ApplyCellStyleToEditingControl.
        /// </summary>
        public List<string> Items = new List<string>();

        /// <summary>
        /// Paints one of three renderings: a dash for an invalid cell, a rounded box with arrow
        /// image and text for a drop-down cell, or the standard text-box cell. The first two fill
        /// the whole cell with the back colour first.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            Brush backBrush = new SolidBrush(cellStyle.BackColor);
            Brush moveBrush = new SolidBrush(cellStyle.ForeColor);
            Brush backColor = new SolidBrush(Color.White);
            // Selection is read from the row state, not from cellState, so a selected row gives
            // every one of these cells the selection colours.
            if ((DataGridView.Rows.GetRowState(rowIndex) & DataGridViewElementStates.Selected) != 0)
            {
                backBrush = new SolidBrush(cellStyle.SelectionBackColor);
                 moveBrush = new SolidBrush(cellStyle.SelectionForeColor);
            }

            Rectangle boundsrect = cellBounds;
            //背景
            graphics.FillRectangle(backBrush, boundsrect);
            backBrush.Dispose();

            if (isInvalidCell)
            {
                RectangleF rc = cellBounds;
                // The dash is inset by the left padding, and vertically by the top padding or a
                // fixed 7 pixels, matching where the drop-down box would be.
                rc.Offset(cellStyle.Padding.Left, isAutoMiddleHeight?cellStyle.Padding.Top:7);


                using (Brush forBrush = new SolidBrush(cellStyle.ForeColor))
                {
                    graphics.DrawString("-", cellStyle.Font, forBrush, rc, sf);
                }
            }
            else if (isDropDown)
            {
                RectangleF rectangle = cellBounds;
                rectangle.Offset(cellStyle.Padding.Left, isAutoMiddleHeight ? cellStyle.Padding.Top : 7);
                // The box leaves the left padding free on both sides, or 5 pixels per side when
                // there is no left padding, and its height is fixed at 26. A 120-pixel cell with
                // padding 4 gives a box 112 wide.
                rectangle.Width = cellBounds.Width - (cellStyle.Padding.Left > 0 ? cellStyle.Padding.Left : 5) * 2;
                rectangle.Height = 26;

                
                   
                    // Outer outline: four quarter arcs placed clockwise from the top-left corner
                    // and joined by CloseFigure. The extra -1 pulls the right and bottom arcs one
                    // pixel inward.
                    System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
                    p.AddArc(rectangle.X, rectangle.Y, CornerRadius * 2, CornerRadius * 2, 180, 90);
                    p.AddArc(rectangle.X + rectangle.Width - CornerRadius * 2-1, rectangle.Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
                    p.AddArc(rectangle.X + rectangle.Width - CornerRadius * 2-1, rectangle.Y + rectangle.Height - CornerRadius * 2-1, CornerRadius * 2, CornerRadius * 2, 0, 90);
                    p.AddArc(rectangle.X, rectangle.Y + rectangle.Height - CornerRadius * 2-1, CornerRadius * 2, CornerRadius * 2, 90, 90);
                    p.CloseFigure();

                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    using (Pen pen = new Pen(Color.FromArgb(187, 187, 187)))
                    {
                        graphics.DrawPath(pen, p);
                    }

                    // A path one pixel smaller on every side is filled white, leaving the grey
                    // outline drawn above visible around the fill.
                    RectangleF rectangle2= rectangle;
                    rectangle2.Offset(1, 1);
                    rectangle2.Width=rectangle2.Width-2;
                    rectangle2.Height=rectangle2.Height-2;
                    p = new System.Drawing.Drawing2D.GraphicsPath();
                    p.AddArc(rectangle2.X, rectangle2.Y, CornerRadius * 2, CornerRadius * 2, 180, 90);
                    p.AddArc(rectangle2.X + rectangle2.Width - CornerRadius * 2 - 1, rectangle2.Y, CornerRadius * 2, CornerRadius * 2, 270, 90);
                    p.AddArc(rectangle2.X + rectangle2.Width - CornerRadius * 2 - 1, rectangle2.Y + rectangle2.Height - CornerRadius * 2 - 1, CornerRadius * 2, CornerRadius * 2, 0, 90);
                    p.AddArc(rectangle2.X, rectangle2.Y + rectangle2.Height - CornerRadius * 2 - 1, CornerRadius * 2, CornerRadius * 2, 90, 90);
                    p.CloseFigure();
                    graphics.FillPath(backColor, p);

                    // The arrow image is placed 24 pixels in from the box's right edge and centred
                    // for a 20-pixel height; for the 26-high box that is 3 pixels below its top.
                    RectangleF arraowImageBounds = new RectangleF(rectangle.X + rectangle.Width - 24, rectangle.Y + (rectangle.Height - 20) / 2,20,20);
                    graphics.DrawImage(global::CommonUserControl.Properties.Resources.Drop1, arraowImageBounds.X, arraowImageBounds.Y);

                // Text is drawn only for a non-blank value. It starts MargeeLeft pixels inside the
                // box, and its layout width is the box width minus 24.
                if (value != null && value.ToString().Trim() != "")
                {
                    String s = value.ToString();
                    // Alignment is only written when it differs, giving vertically centred,
                    // left-aligned text; LineLimit keeps only lines that fit fully in the layout
                    // box.
                    if (sf.LineAlignment != StringAlignment.Center)
                        sf.LineAlignment = StringAlignment.Center;
                    if (sf.Alignment != StringAlignment.Near)
                        sf.Alignment = StringAlignment.Near;

                    sf.FormatFlags = StringFormatFlags.LineLimit;

                    RectangleF rf = rectangle;
                    rf.Offset(MargeeLeft, 0);
                    rf.Width = rectangle.Width - 24;
                    graphics.DrawString(s, cellStyle.Font, moveBrush, rf, sf); 
                }

                moveBrush.Dispose();
                backColor.Dispose();
                // Smoothing is reset so later drawing on the same Graphics is not antialiased by
                // this cell.
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                    formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when the cell is not in a grid or the grid has no
        /// editing control; otherwise the base class detaches the editor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {

            DataGridView dataGridView = DataGridView;
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException();
            }
            base.DetachEditingControl();
        }

        /// <summary>
        /// The base class places the editor first. For drop-down cells the combo box is then moved:
        /// top at the top padding or 7 pixels, left at 0, width reduced by twice the left padding.
        /// Any exception is written to debug output and not passed on to the grid.
        /// </summary>
        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            try
            {
                base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
                if (isDropDown == false) return;

                CustomComboBoxDatagridvieControl ctl = DataGridView.EditingControl as CustomComboBoxDatagridvieControl;
                if (ctl != null) // ctl will be null if editor is inherited from DataDridViewTextBoxEditingControl
                {

                  

                    if (isAutoMiddleHeight)
                    {
                        ctl.Top =  cellStyle.Padding.Top;
                    }
                    else
                    {
                        ctl.Top = 7;
                    }
                    ctl.Left = 0;
                    if (Type.GetType("Mono.Runtime") != null) ctl.Location = new Point(cellBounds.X + ctl.Left, cellBounds.Y + ctl.Top); // Mono has no editing panel: the control sits in grid coordinates
                    ctl.Width = cellBounds.Width - 2 * cellStyle.Padding.Left;
                    // The font comes from the grid's row template style, not from the cellStyle
                    // passed in.
                    ctl.Font = DataGridView.RowTemplate.DefaultCellStyle.Font;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// For minute/second and time-range cells, the starting text is replaced by the stored byte
        /// of whichever sub-flag is set, before the base editor setup runs. A minute/second cell
        /// without isMinuteInput uses Seconds. A time-range cell with none of the four sub-flags
        /// set uses Seconds2.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (isMinuteAndSecondsInput)
            {
                if (isMinuteInput)
                    initialFormattedValue = Minute.ToString();
                else
                    initialFormattedValue = Seconds.ToString();
            }
            else
                if (isTimeRange)
            {
                 if (isMinuteInput)
                    initialFormattedValue = Minute.ToString();
                 else  if (isMinuteInput2)
                    initialFormattedValue = Minute2.ToString();
                else if (isSecondsInput)
                    initialFormattedValue = Seconds.ToString();
                else 
                    initialFormattedValue = Seconds2.ToString();
            }


                if (!isDropDown || Type.GetType("Mono.Runtime") == null) // Mono's text-box cell would put its own text box in place of the drop-down
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                // Cells that are not drop-downs stop here, with the base text-box editor already
                // set up.
                if (isDropDown == false)
                    return;

            CustomComboBoxDatagridvieControl ctl = DataGridView.EditingControl as CustomComboBoxDatagridvieControl;
            if (ctl != null) // ctl will be null if editor is inherited from DataDridViewTextBoxEditingControl
            {
                // Fixed item height of 21 pixels for the drop-down list.
                ctl.ItemHeight =21;
            }
        }


        /// <summary>
        ///  百分比限制可输出浮点数
        /// </summary>
        public bool isPercentInput
        {
            get
            {
                return _isPercentInput;
            }
            set
            {
                _isPercentInput = value;
                // Turning this on clears the drop-down, number, minute/second and time-range
                // flags.
                if (_isPercentInput)
                    SetOtherTypeFalse(DisplayType.isPercentInput);
            }
        }
        /// <summary>
        /// 单个可输入整数
        /// </summary>
        public bool isSingleNumberInput
        {
            get
            {
                return _isSingleNumberInput;
            }
            set
            {
                _isSingleNumberInput = value;
                // Turning this on clears the drop-down, percent, minute/second and time-range
                // flags.
                if (_isSingleNumberInput)
                    SetOtherTypeFalse(DisplayType.isSingleNumberInput);
            }
        }
        /// <summary>
        /// 分秒输入
        /// </summary>
        public bool isMinuteAndSecondsInput
        {
            get
            {
                return _isMinuteAndSecondsInput;
            }
            set
            {
                _isMinuteAndSecondsInput = value;
                // Turning this on clears the drop-down, percent, number and time-range flags.
                if (_isMinuteAndSecondsInput)
                    SetOtherTypeFalse(DisplayType.isMinuteAndSecondsInput);
            }
        }
        public bool isTimeRange
        {
            get
            {
                return _isTimeRange;
            }
            set
            {
                _isTimeRange = value;
                // Turning this on clears the drop-down, percent, number and minute/second flags.
                if (_isTimeRange)
                    SetOtherTypeFalse(DisplayType.isTimeRange);
            }
        }
        public bool isRGBInput
        {
            get
            {
                return _isRGBInput;
            }
            set
            {
                _isRGBInput = value;
                if (_isRGBInput)
                    SetOtherTypeFalse(DisplayType.RGB);
            }
        }
        public bool isRGBWInput
        {
            get
            {
                return _isRGBWInput;
            }
            set
            {
                _isRGBWInput = value;
                if (_isRGBWInput)
                    SetOtherTypeFalse(DisplayType.RGBW);
            }
        }

        /// <summary>
        /// Backing fields for the display-mode flags; Clone copies them directly so that no setter
        /// side effects run.
        /// </summary>
        bool _isPercentInput = false;
        bool _isSingleNumberInput = false;
        bool _isMinuteAndSecondsInput = false;
        bool _isTimeRange = false;
        bool _isRGBInput = false;
        bool _isRGBWInput = false;

        /// <summary>
        /// The four sub-flags choose which stored value InitializeEditingControl shows. Setting one
        /// true clears the other three through SetMinuteInput, while setting one false leaves the
        /// others alone.
        /// </summary>
        bool _isMinuteInput = false;
        public bool isMinuteInput
        {
            get
            {
                return _isMinuteInput;
            }
            set
            {
                _isMinuteInput = value;
                if (_isMinuteInput)
                    SetMinuteInput(MinuteOrSeconds.Minute);
            }
        }
        bool _isSecondsInput = false;
        public bool isSecondsInput
        {
            get
            {
                return _isSecondsInput;
            }
            set
            {
                _isSecondsInput = value;
                if (_isSecondsInput)
                    SetMinuteInput(MinuteOrSeconds.Seconds);
            }
        }

        bool _isMinuteInput2 = false;
        public bool isMinuteInput2
        {
            get
            {
                return _isMinuteInput2;
            }
            set
            {
                _isMinuteInput2 = value;
                if (_isMinuteInput2)
                    SetMinuteInput(MinuteOrSeconds.Minute2);
            }
        }
        bool _isSecondsInput2 = false;
        public bool isSecondsInput2
        {
            get
            {
                return _isSecondsInput2;
            }
            set
            {
                _isSecondsInput2 = value;
                if (_isSecondsInput2)
                    SetMinuteInput(MinuteOrSeconds.Seconds2);
            }
        }
        /// <summary>
        /// When true, Paint shows only a dash. It is checked before isDropDown, so it wins over the
        /// drop-down look.
        /// </summary>
        [DefaultValue(false)]
        public bool isInvalidCell { get; set; }

        /// <summary>
        /// Tags passed to SetOtherTypeFalse naming the mode being turned on.
        /// </summary>
        enum DisplayType
        {
            isDropDown =0,
            isPercentInput=1,
            isSingleNumberInput=2,
            isMinuteAndSecondsInput=3,
            isTimeRange =4,
            CheckBoxInput =5,
            RGB=6,
            RGBW=7,
        }
        /// <summary>
        /// Tags passed to SetMinuteInput naming the sub-field being turned on.
        /// </summary>
        enum MinuteOrSeconds
        {
            Minute=0,
            Seconds=1,
            Minute2=2,
            Seconds2=3,
        }
        /// <summary>
        /// Stored time parts that InitializeEditingControl uses as starting text; as bytes each
        /// holds 0 to 255.
        /// </summary>
        public byte Minute
        {
            get;
            set;
        }
        public byte Seconds
        {
            get;
            set;
        }

        public byte Minute2
        {
            get;
            set;
        }
        public byte Seconds2
        {
            get;
            set;
        }

        /// <summary>
        /// Range bounds carried with the cell and copied by Clone.
        /// </summary>
        public int MinValue
        {
            get;
            set;
        }
        public int MaxValue
        {
            get;
            set;
        }

        /// <summary>
        /// Colour components carried with the cell and copied by Clone, each 0 to 255.
        /// </summary>
        public byte R
        {
            get;
            set;
        }
        public byte G
        {
            get;
            set;
        }
        public byte B
        {
            get;
            set;
        }
        public byte W
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the three sub-flags other than the one named. The cleared setters receive false,
        /// so they do not call back here and the chain stops after one level.
        /// </summary>
        private void SetMinuteInput(MinuteOrSeconds minuteOrSeconds)
        {
            if (minuteOrSeconds == MinuteOrSeconds.Minute)
            {
                isSecondsInput = false;
                isMinuteInput2 = false;
                isSecondsInput2 = false;
            }
            else if (minuteOrSeconds == MinuteOrSeconds.Seconds)
            {
                isMinuteInput = false;
                isMinuteInput2 = false;
                isSecondsInput2 = false;
            }
            else if (minuteOrSeconds == MinuteOrSeconds.Minute2)
            {
                isMinuteInput = false;
                isSecondsInput = false;
                isSecondsInput2 = false;
            }
            else if (minuteOrSeconds == MinuteOrSeconds.Seconds2)
            {
                isMinuteInput = false;
                isMinuteInput2 = false;
                isSecondsInput = false;
            }
        }

        /// <summary>
        /// Clears, through their setters, the four display-mode flags other than the one named.
        /// Each setter only calls back when set true, so passing false cannot recurse. Values with
        /// no branch here (CheckBoxInput, RGB, RGBW) change no flag.
        /// </summary>
        private void SetOtherTypeFalse(DisplayType displayType)
        {
            if (displayType == DisplayType.isDropDown)
            {
                this.isPercentInput = false;
                this.isSingleNumberInput = false;
                this.isMinuteAndSecondsInput = false;
                this.isTimeRange = false;
            }
            else if (displayType == DisplayType.isPercentInput)
            {
                this.isDropDown = false;
                this.isSingleNumberInput = false;
                this.isMinuteAndSecondsInput = false;
                this.isTimeRange = false;
            }
            else if (displayType == DisplayType.isSingleNumberInput)
            {
                this.isDropDown = false;
                this.isPercentInput = false;
                this.isMinuteAndSecondsInput = false;
                this.isTimeRange = false;
            }
            else if (displayType == DisplayType.isMinuteAndSecondsInput)
            {

                this.isDropDown = false;
                this.isPercentInput = false;
                this.isSingleNumberInput = false;
                this.isTimeRange = false;
            }

            else if (displayType == DisplayType.isTimeRange)
            {

                this.isDropDown = false;
                this.isPercentInput = false;
                this.isSingleNumberInput = false;
                this.isMinuteAndSecondsInput = false;
            }
          
            
        
        }

    }


}
