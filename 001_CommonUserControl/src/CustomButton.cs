/*
 * Draws a flat, rounded button by hand and, when isStarTaskTmp is set, runs a LoadingTask on click
 * while showing a wait cursor and, optionally, an animated loading image. Most setters store a
 * value and call Invalidate, so visual changes go through OnPaint. OnPaint builds two rounded
 * paths, picks text and fill brushes from Enabled and the hover flag, then draws the image, the
 * animation frame or the text. OnClick clears isFinishTask before starting the task.
 * LoadingTask_Finished sets it back on the UI thread and then raises TaskFinishEvent, so clicks
 * made while isFinishTask is false start no new task.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FrmLoading;

namespace CommonUserControl
{
    public partial class CustomButton : Button
    {
        #region 自定義事件

        /// <summary>
        /// Entered at the top of OnPaint and left at its end, bracketing the drawing steps of each
        /// paint pass.
        /// </summary>
        private SimpleThReadLock SimpleThReadLockTmp = new SimpleThReadLock();

        /// <summary>
        /// Backing field for CornerRadius. Each arc in OnPaint uses a box of twice this value, so
        /// the default 4 gives 8-pixel arc boxes.
        /// </summary>
        private int roundCorner = 4;

        /// <summary>
        /// _SelectedColor has no setter, so this initial value is the only hover fill, used when
        /// isShowMouseEnterColor is true.
        /// </summary>
        private Color _BorderColor = ControlCommonCscont.BorderColor;
        private Color _SelectedColor = ControlCommonCscont.SelectedColorBlue;

        private bool _BorderVisiable = true;

        private Color DisableColor = ControlCommonCscont.DisableColor;

        /// <summary>
        /// Despite its name, this is set true by OnMouseEnter and false by OnMouseLeave, and the
        /// mouse-down handler does not touch it. OnPaint reads it to choose the hover fill and to
        /// skip the border stroke.
        /// </summary>
        private bool isMouseDown = false;

        public int RowIndex = 0;//標記是那行數據


        /// <summary>
        /// 標題至左邊框的距離
        /// </summary>
        private int _TextMargeeLeft = 0;
        /// <summary>
        /// Added to the centred text x only in the image branch of OnPaint; the no-image branch
        /// ignores it.
        /// </summary>
        [Browsable(false)]
        [Category("RENVETO Buspro Library")]
        [DefaultValue(typeof(int), "0")]
        [Description("TextMargeeLeft")]
        public int TextMargeeLeft
        {
            get
            {
                return _TextMargeeLeft;
            }
            set
            {
                _TextMargeeLeft = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 邊框顏色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Body fill while Enabled and not showing the hover fill; a disabled button uses
        /// DisableColor instead.
        /// </summary>
        private Color _PathColor = Color.White;
        public Color PathColor
        {
            get
            {
                return _PathColor;
            }
            set
            {
                _PathColor = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 按鈕顯示文本
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // Repaints on change because OnPaint draws the text itself instead of leaving it to
            // Button.
            set
            {
                base.Text = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 按鈕提示文本
        /// </summary>
        private string _ToolTipText = "";
        public string ToolTipText
        {
            get
            {
                return _ToolTipText;
            }
            set
            {
                _ToolTipText = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 紅外鍵ID
        /// </summary>
        [Browsable(false)]
        public int IRDeviceKeyID { get; set; }


        /// <summary>
        /// 圖片與文本的距離
        /// </summary>
        private int _ImageAndTextDistance = 5;
        /// <summary>
        /// Used only when an image is shown and isDrawImageWhenMouseDown is false: the text top is
        /// image height plus this gap. A 32-pixel image with the default 5 puts the text at y = 37.
        /// </summary>
        public int ImageAndTextDistance
        {
            get
            {
                return _ImageAndTextDistance;
            }
            set
            {
                _ImageAndTextDistance = value;
                Invalidate();
            }
        }



        /// <summary>
        /// 文本離頂部的距離
        /// </summary>
        private int _TextTopDeviation = 0;
        /// <summary>
        /// Added to the vertically centred text y only in the image branch when
        /// isDrawImageWhenMouseDown is true.
        /// </summary>
        public int TextTopDeviation
        {
            get
            {
                return _TextTopDeviation;
            }
            set
            {
                _TextTopDeviation = value;
                Invalidate();
            }
        }


        /// <summary>
        /// OnClick adds the handlers present at click time to each new LoadingTask, so a handler
        /// attached later does not reach a task already started.
        /// </summary>
        public event ControlCommonCscont.TaskDelegate TaskEventWithoutParam;
        public event ControlCommonCscont.TaskDelegateWithobject TaskEventWithObject;

        /// <summary>
        /// 任務完成時通知外面
        /// </summary>
        public event EventHandler TaskFinishEvent;

        #endregion

        /// <summary>
        /// UserPaint makes OnPaint the only drawing, and ResizeRedraw repaints after each resize.
        /// Double buffering with AllPaintingInWmPaint keeps the repeated animation repaints from
        /// flickering.
        /// </summary>
        public CustomButton()
        {
            InitializeComponent();


            //去掉button按下時產生的藍色虛框
            FlatAppearance.BorderSize = 0;
            //設置Button樣式為非標准件
            FlatStyle = FlatStyle.Flat;

            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // picLoading is created by InitializeComponent but not added to Controls; only its
            // Image is used as the frame source. Play is started here, independent of
            // isShowAnimateImage, and OnPaint decides whether a frame is drawn.
            this.gif = new AnimateImage(this.picLoading.Image);
            // 每次事件触发，重绘图像帧
            this.gif.OnFrameChanged += new EventHandler<EventArgs>(this.image_OnFrameChanged);
            // 开始播放动画
            this.gif.Play();

        }

        // 事件处理方法
        private void image_OnFrameChanged(object sender, EventArgs e)
        {
            // Repaints so the next OnPaint draws gif.Image's current frame. The catch keeps an
            // exception from Invalidate from escaping the frame event; it is written only to debug
            // output.
            try
            {

                Invalidate();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }

        private bool _isShowMouseEnterColor = true;
        public bool isShowMouseEnterColor
        {
            // No Invalidate here, so the change appears only at the next repaint.
            set
            {
                _isShowMouseEnterColor = value;
            }
            get
            {
                return _isShowMouseEnterColor;
            }
        }
        private bool _isSelected = false;
        [DefaultValue(typeof(bool), "false")]
        [Browsable(false)]
        public bool isSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                Invalidate();
            }
        }

        private bool _isCentreImage = false;
        [DefaultValue(typeof(bool), "false")]
        public bool isCentreImage
        {
            get
            {
                return _isCentreImage;
            }
            // The setter does not repaint. True centres the image both ways; false centres it
            // horizontally against the top edge.
            set
            {
                _isCentreImage = value;
            }
        }




        #region Visual properties

        /// <summary>
        /// 表尾邊角弧度
        /// </summary>
        [Category("RENVETO Buspro Library"),
        DefaultValue(typeof(int), "4"),
        Description("Corner Radius")]
        public int CornerRadius
        {
            get
            {
                return roundCorner;
            }
            set
            {
                roundCorner = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 選中時顏色
        /// </summary>
        [Browsable(false)]
        [Category("RENVETO Buspro Library"),
        DefaultValue(typeof(Color), "AliceBlue"),
        Description("Selected Color")]
        public Color SelectedColor
        {
            get
            {
                return _SelectedColor;
            }
        }

        /// <summary>
        /// 邊框是否可見
        /// </summary>
        [Browsable(true)]
        [Category("RENVETO Buspro Library"),
        DefaultValue(typeof(bool), "true"),
        Description("Border Visible")]
        public bool BorderVisiable
        {
            get
            {
                return _BorderVisiable;
            }
            set
            {
                _BorderVisiable = value;

                Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// base.OnClick raises Click before any task starts, so Click handlers run first. A task
        /// starts only when isStarTaskTmp is set and no earlier task is running (isFinishTask
        /// true).
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Cleared before base.OnClick raises Click, so a Click handler that sets
            // isClickAndReturn to true skips the task for this click.
            isClickAndReturn = false;

            base.OnClick(e);
            if (isStarTaskTmp && isFinishTask && !isClickAndReturn)
            {

                // A new LoadingTask is built per run and wired to Finished and to the event
                // handlers present now.
                LoadingTaskTmp = new LoadingTask();
                LoadingTaskTmp.Finished += LoadingTaskTmp_Finished;

                if (TaskEventWithoutParam != null)
                {
                    LoadingTaskTmp.TaskEventWithoutParam += TaskEventWithoutParam;
                }

                if (TaskEventWithObject != null)
                {
                    LoadingTaskTmp.TaskEventWithObject += TaskEventWithObject;
                }

                Cursor = Cursors.WaitCursor;

                // Cleared before Start: the repaint from this setter can already show the
                // animation, and further clicks are refused until Finished fires.
                isFinishTask = false;

                LoadingTaskTmp.Start();
            }
        }

        private LoadingTask LoadingTaskTmp;
        /// <summary>
        /// Handles LoadingTask.Finished and ignores all of its arguments. Invoke waits for the UI
        /// thread, so the cursor and isFinishTask are restored before TaskFinishEvent is raised on
        /// the thread that raised Finished.
        /// </summary>
        void LoadingTaskTmp_Finished(int percentFinished, string guid, byte SubnetID, byte DeviceID, string UpgradeVersion)
        {
            this.Invoke((Action)delegate()
            {
                Cursor = Cursors.Default;
                isFinishTask = true;
            });
         
            if (TaskFinishEvent != null) TaskFinishEvent(this, new EventArgs());
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            SimpleThReadLockTmp.Enter();

            // Only the background comes from the base; base.OnPaint is not called, so Button's own
            // text and image drawing never appear.
            base.OnPaintBackground(e);

            #region 使用 Graphics 元件

            // 定義銳利度，當中 GraphicsGeneratePath 為最銳利
            // AntiAlias: 為中等銳利度
            // HighQuality: 較低銳利度，愈能適合圖片轉換
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // 定義文字呈現模式 
            // ClearTypeGridFit: TextRenderingHintClearTypeGridFit 提供了最佳化後的文字渲染銳利度
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // 定義影像品質，當中圖片改大後所產生的失真程度
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // 定義顏色呈現模式 HighQuality 為高品質模式
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            #endregion

            // 取得按鈕的大小
            Rectangle gr = new Rectangle(0, 0, Width, Height);

            // 建立 GraphicsPath 元件來產生外框 GraphicsPath
            GraphicsPath OutSidePath = new GraphicsPath();

            // 加入外框的弧形角度
            OutSidePath.AddArc(1, 1, (CornerRadius * 2), (CornerRadius * 2), 180, 90);
            // The outer path sits 1 pixel in from left and top and 2 from right and bottom. For a
            // 100x30 button with radius 4, the right arcs start at x = 100 - 8 - 2 = 90 and the
            // bottom arcs at y = 30 - 8 - 2 = 20.
            OutSidePath.AddArc(((gr.Width - (CornerRadius * 2)) - 2), 1, (CornerRadius * 2), (CornerRadius * 2), 270, 90);
            OutSidePath.AddArc(((gr.Width - (CornerRadius * 2)) - 2), ((gr.Height - (CornerRadius * 2)) - 2), (CornerRadius * 2), (CornerRadius * 2), 0, 90);
            OutSidePath.AddArc(1, ((gr.Height - (CornerRadius * 2)) - 2), (CornerRadius * 2), (CornerRadius * 2), 90, 90);
            OutSidePath.CloseFigure();

            // 建立 GraphicsPath 元件來產生自身 GraphicsPath
            GraphicsPath SelfPath = new GraphicsPath();

            // 自身控制項的弧形角度
            SelfPath.AddArc(0, 0, (CornerRadius * 2), (CornerRadius * 2), 180, 90);
            // SelfPath has the same shape shifted out by one pixel, so the right arcs for 100x30
            // with radius 4 start at x = 91. It is stroked as the border or filled when no border
            // is shown.
            SelfPath.AddArc(((gr.Width - (CornerRadius * 2)) - 1), 0, (CornerRadius * 2), (CornerRadius * 2), 270, 90);
            SelfPath.AddArc(((gr.Width - (CornerRadius * 2)) - 1), ((gr.Height - (CornerRadius * 2)) - 1), (CornerRadius * 2), (CornerRadius * 2), 0, 90);
            SelfPath.AddArc(0, ((gr.Height - (CornerRadius * 2)) - 1), (CornerRadius * 2), (CornerRadius * 2), 90, 90);
            SelfPath.CloseFigure();

            Pen pn = new Pen(BorderColor);

            // 建立畫刷：sb 為文字畫刷，fillBrush 為背景畫刷
            SolidBrush sb;
            SolidBrush fillBrush;
            // Enabled: ForeColor text on PathColor, or white text on SelectedColor while hovered
            // with isShowMouseEnterColor on. Disabled: grey (102,102,102) text on DisableColor.
            if (this.Enabled)
            {
                sb = new SolidBrush(this.ForeColor);
                if (isMouseDown && isShowMouseEnterColor)
                {
                    sb = new SolidBrush(Color.White);
                    fillBrush = new SolidBrush(SelectedColor);
                }
                else
                {
                    fillBrush = new SolidBrush(PathColor);
                }
            }
            else
            {
                sb = new SolidBrush(Color.FromArgb(102, 102, 102));

                fillBrush = new SolidBrush(DisableColor);
            }

            // With a border, the fill covers the inset outer path and SelfPath is stroked around
            // it, except while hovered, when the stroke is left off. Without a border, the fill
            // covers SelfPath.
            if (BorderVisiable)
            {
                e.Graphics.FillPath(fillBrush, OutSidePath);

                if (!isMouseDown)
                {
                    e.Graphics.DrawPath(pn, SelfPath);
                }
            }
            else
            {
                e.Graphics.FillPath(fillBrush, SelfPath);
            }

            // Taken only when enabled: a disabled button with an image falls to the else branch
            // and shows centred text with no image.
            if (this.Image != null && this.Enabled)
            {
                int imgWidth = this.Image.Width;
                int imgHight = this.Image.Height;

                if (isCentreImage)
                    e.Graphics.DrawImage(this.Image,
                    (this.Bounds.Width - imgWidth) / 2,
                    (this.Bounds.Height - imgHight) / 2
                    );
                else
                    e.Graphics.DrawImage(this.Image,
                    (this.Bounds.Width - imgWidth) / 2,
                    0
                    );

                // While a task runs with the animation on, the current frame is stretched over the
                // whole button on top of the image and the text is skipped.
                if (isStarTaskTmp && isShowAnimateImage && !isFinishTask)//顯示加載動畫
                {
                    e.Graphics.DrawImage(this.gif.Image, new Rectangle(0, 0, this.Width, this.Height));
                }
                else
                {

                    // Whitespace-only text draws nothing. The centred x for a 100-wide button and
                    // text measuring 40 is (100 - 40) / 2 = 30, before _TextMargeeLeft is added.
                    if (Text.Trim() != "")
                    {
                        // True centres the text vertically over the image, offset by
                        // TextTopDeviation. False places it below the image at image height plus
                        // ImageAndTextDistance.
                        if (isDrawImageWhenMouseDown)
                        {

                            e.Graphics.DrawString(Text,
                            Font,
                             sb,
                             (this.Width - e.Graphics.MeasureString(Text, Font).Width) / 2 + _TextMargeeLeft,
                             (this.Height - e.Graphics.MeasureString(Text, Font).Height) / 2 + TextTopDeviation
                             );
                        }
                        else
                        {
                            e.Graphics.DrawString(Text,
                            Font,
                             sb,
                             (this.Width - e.Graphics.MeasureString(Text, Font).Width) / 2 + _TextMargeeLeft,
                             imgHight + ImageAndTextDistance
                             );
                        }

                    }

                  
                }
            }
            else
            {
                // The animation rule matches the image branch. Otherwise the text is centred both
                // ways with no margin or deviation offsets.
                if (isStarTaskTmp && isShowAnimateImage && !isFinishTask)//顯示加載動畫
                {
                    e.Graphics.DrawImage(this.gif.Image, new Rectangle(0, 0, this.Width, this.Height));
                }
                else
                {
                    //文本
                    if (Text.Trim() != "")
                    {
                        e.Graphics.DrawString(Text,
                        Font,
                        sb,
                        (this.Width - e.Graphics.MeasureString(Text, Font).Width) / 2,
                         (this.Height - e.Graphics.MeasureString(Text, Font).Height) / 2
                         );
                    }
                }

            }

            // 釋放記憶體
            sb.Dispose();
            fillBrush.Dispose();
            pn.Dispose();
            SelfPath.Dispose();

            SimpleThReadLockTmp.Leave();
        }

        /// <summary>
        /// Left-button releases and presses only repaint; the hover look set on enter and leave is
        /// unchanged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool isMouseLeftClick = (e.Button == MouseButtons.Left);
            if (isMouseLeftClick)
            {
                Invalidate();
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Drives the SelectedColor fill and hides the border stroke while the pointer is over
            // the button.
            isMouseDown = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // This class sets Active only here, to false.
            toolTip1.Active = false;
            isMouseDown = false;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            bool isMouseLeftClick = (e.Button == MouseButtons.Left);
            if (isMouseLeftClick)
            {
                Invalidate();
            }
        }
    }
}
