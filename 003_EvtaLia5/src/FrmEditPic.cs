/*
 * Lets the user build a small bitmap with text on it: text typed into txtDIY is drawn over a base
 * image and shown in picDIY, which can be inverted, resized, loaded from a BMP file and exported.
 * picDIYTmp is a hidden second picture box that holds the base image without text.
 * WriteStringToIcons renders that base into a fresh bitmap each time and draws the current text,
 * font, offset and colour on top, so each edit redraws from the base instead of stacking text.
 * FrmEditPic_Load calls DefaulImage first, so both boxes start with a white image.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvtaLia._5
{
    /// <summary>
    /// 自绘厂标Form
    /// </summary>
    /// 
    public partial class FrmEditPic : Form
    {
        //字体
        private Font MyFont = new Font("SimSun", 12);

        //文字左右移动
        private float MyMoveLeft = 0.0f;

        //文字上下移动
        private float MyMoveTop = 0.0f;

        //图标路径
        private string myString = "";


        public FrmEditPic()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 转换一张图片的为反色
        /// </summary>
        /// <param name="img">要处理的图片</param>
        /// <returns>处理好的图片</returns>
        public static Image ConvertToInvert(Image img)
        {
            if (img == null)
                return null;

            // Works on a copy, so the caller's image is left unchanged. Each pixel keeps its alpha
            // and has R, G and B replaced by 255 minus the value; for example (A 255, R 10, G 200,
            // B 255) becomes (255, 245, 55, 0).
            Bitmap bmp = new Bitmap(img);
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    Color newC = System.Drawing.Color.FromArgb(c.A, 255 - c.R,
                            255 - c.G, 255 - c.B);
                    bmp.SetPixel(x, y, newC);
                }
            }

            return bmp;
        }
        private void btnInverse_Click(object sender, EventArgs e)
        {
            // Both boxes are inverted so the hidden base in picDIYTmp matches what is shown.
            // Otherwise the next text redraw would rebuild picDIY from the uninverted base and
            // undo the inversion.
            Image myImg = (this.Controls.Find("picDIY", true)[0] as PictureBox).Image;
            (this.Controls.Find("picDIY", true)[0] as PictureBox).Image = ConvertToInvert(myImg);

            myImg = (this.Controls.Find("picDIYTmp", true)[0] as PictureBox).Image;
            (this.Controls.Find("picDIYTmp", true)[0] as PictureBox).Image = ConvertToInvert(myImg);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Any exception while drawing or saving is swallowed by the empty catch, so the user
            // gets no message.
            try
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog1.FileName.ToString();

                    //使用公共变量图标创建一个新的图片
                    Bitmap bmpImage = new Bitmap(picDIY.Width, picDIY.Height);

                    //创建画板
                    Graphics g = Graphics.FromImage(bmpImage);
                    // Source and destination both use the current box size, so the export crops
                    // picDIY.Image to the width and height set by the scroll bars; for example, a
                    // 220x90 image with the box shrunk to 100x50 saves only its top-left 100x50
                    // pixels.
                    Rectangle rec = new Rectangle(new Point(0, 0), new Size(picDIY.Width, picDIY.Height));
                    Rectangle rec1 = new Rectangle(new Point(0, 0), new Size(picDIY.Width, picDIY.Height));

                    //画图
                    g.DrawImage(picDIY.Image, rec, rec1, GraphicsUnit.Pixel);

                    //保存
                    bmpImage.Save(filePath);
                }
            }
            catch { }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            DefaulImage();
        }

        private void btnClearText_Click(object sender, EventArgs e)
        {
            txtDIY.Text = "";
            // Clearing both the box and myString before redrawing leaves only the base image.
            // Emptying txtDIY also fires TextChanged, which redraws once more.
            myString = "";
            WriteStringToIcons();
        }
        private void btnFont_Click(object sender, EventArgs e)
        {
            if (Fonts.ShowDialog() == DialogResult.OK)
            {
                // The chosen font is stored in MyFont and used for the whole text on every later
                // redraw.
                MyFont = Fonts.Font;
                WriteStringToIcons();
            }
        }

        //画字符串到图标
        private void WriteStringToIcons()
        {
            if (myString == null) { myString = ""; }

            string _myString = myString;
            Font _myFont = MyFont;

            //背景图片
            Image myImg1 = new Bitmap(picDIY.Width, picDIY.Height);
            // The fill colour is the opposite of the text colour: black when pnl1 is white (white
            // text), white otherwise.
            if (this.pnl1.BackColor == Color.White)
            {
                using (Brush myBrush1 = new SolidBrush(Color.Black))
                {
                    Graphics.FromImage(myImg1).FillRectangle(myBrush1, new Rectangle(0, 0, myImg1.Width, myImg1.Height));
                }
            }
            else
            {
                using (Brush myBrush1 = new SolidBrush(Color.White))
                {
                    Graphics.FromImage(myImg1).FillRectangle(myBrush1, new Rectangle(0, 0, myImg1.Width, myImg1.Height));
                }
            }

            // picDIYTmp supplies the base layer, and its rendering is copied into myImg1 at
            // picDIY's size. When picDIY has no image yet, a blank bitmap is created first and
            // shared by both boxes, so the copy still has a source.
            if (picDIY.Image != null)
            {
                picDIYTmp.DrawToBitmap((Bitmap)myImg1, new Rectangle(0, 0, picDIY.Width, picDIY.Height));
            }
            else
            {
                picDIY.Image = new Bitmap(picDIY.Width, picDIY.Height);
                picDIYTmp.Image = (Image)picDIY.Image;

                picDIYTmp.DrawToBitmap((Bitmap)myImg1, new Rectangle(0, 0, picDIY.Width, picDIY.Height));
            }

            Graphics g = Graphics.FromImage(myImg1);
            // Text is centred in a rectangle shifted by MyMoveLeft and MyMoveTop and 10 px
            // narrower than the box. With width 220 and no shift, the text centre sits at x = 105,
            // and each arrow click moves it by 1 px.
            RectangleF MyRect = new RectangleF(MyMoveLeft, MyMoveTop, picDIY.Width - 10, picDIY.Height);
            StringFormat stringFormat = new StringFormat();
            stringFormat.FormatFlags = StringFormatFlags.DisplayFormatControl;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Text colour follows pnl1.Tag: 1 gives white, anything else gives black. pnl1_Click
            // keeps Tag and BackColor in step.
            Brush tmpBrush = Brushes.Black;
            if (Convert.ToInt32(this.pnl1.Tag) == 1)
                tmpBrush = Brushes.White;

            g.DrawString(_myString, _myFont, tmpBrush, MyRect, stringFormat);

            //图标更新
            picDIY.Image = myImg1;
        }
        private void btnTop_Click(object sender, EventArgs e)
        {
            // A negative MyMoveTop moves the text rectangle up. The offsets have no bounds, so
            // text can be pushed fully outside the bitmap.
            MyMoveTop -= 1;
            WriteStringToIcons();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            MyMoveLeft -= 1;
            WriteStringToIcons();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            MyMoveLeft += 1;
            WriteStringToIcons();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MyMoveTop += 1;
            WriteStringToIcons();
        }

        private void FrmEditPic_Load(object sender, EventArgs e)
        {
            // Translation is applied before DefaulImage, which replaces what picDIY showed with a
            // white bitmap at the designer size of 220x90.
            Localization.ReadLanguage((Control)this);
            DefaulImage();
        }
        private void DefaulImage()
        {
            //白色背景
            Bitmap bitmapTmp = new Bitmap(picDIY.Width, picDIY.Height);

            // Every pixel is set to opaque white, one pixel at a time.
            for (int x = 0; x < bitmapTmp.Width; x++)
            {
                for (int y = 0; y < bitmapTmp.Height; y++)
                {
                    //循环给bitmapTmp给像素点赋值
                    Color color = System.Drawing.Color.FromArgb(255, 255, 255);
                    bitmapTmp.SetPixel(x, y, color);
                }
            }
            // The same Bitmap instance goes to both boxes, so they share it until an edit replaces
            // one of them.
            picDIY.Image = (Image)bitmapTmp;
            picDIYTmp.Image = (Image)bitmapTmp;
        }

        private void sbWidth_ValueChanged(object sender, EventArgs e)
        {
            // Only the control sizes change here, and the image is not redrawn. The new size takes
            // effect at the next WriteStringToIcons call or export. LargeChange 1 lets the bar
            // reach its Maximum of 300.
            lbWidthValue.Text = sbWidth.Value.ToString();

            picDIY.Width = sbWidth.Value;
            picDIYTmp.Width = sbWidth.Value;
        }

        private void sbHeight_ValueChanged(object sender, EventArgs e)
        {
            // As with width, the new height of up to 128 only applies at the next redraw or
            // export.
            lbHeightValue.Text = sbHeight.Value.ToString();

            picDIY.Height = sbHeight.Value;
            picDIYTmp.Height = sbHeight.Value;
        }

        private void picDIY_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Any exception while opening or decoding the file is swallowed by the empty catch.
            try
            {
                //文件浏览器
                string PicPath = OpenFileDialog("BMP Image|*.bmp", "Add Icons");
                // A cancelled dialog returns null from OpenFileDialog, and the handler ends here
                // without changes.
                if (PicPath == null || PicPath == "") return;

                FileStream stream = new FileStream(PicPath, FileMode.Open, FileAccess.Read);

                // Images wider than sbWidth.Maximum (300) or taller than sbHeight.Maximum (128)
                // are refused with a localized warning, for example a 320x100 BMP. Assigning that
                // size to the scroll bars below would otherwise throw.
                if (System.Drawing.Image.FromStream(stream).Width > this.sbWidth.Maximum ||
                    System.Drawing.Image.FromStream(stream).Height > this.sbHeight.Maximum)
                {
                    MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00036"), "",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Each box gets its own Bitmap copy, so later edits to picDIY leave the base in
                // picDIYTmp intact. The boxes are then sized to the image and the scroll bars are
                // synced, which fires their ValueChanged handlers and updates the labels.
                picDIY.Image = new Bitmap(System.Drawing.Image.FromStream(stream));
                picDIYTmp.Image = new Bitmap(System.Drawing.Image.FromStream(stream));
                picDIY.Width = picDIY.Image.Width;
                picDIY.Height = picDIY.Image.Height;
                picDIYTmp.Width = picDIYTmp.Image.Width;
                picDIYTmp.Height = picDIYTmp.Image.Height;
                this.sbWidth.Value = picDIY.Width;
                this.sbHeight.Value = picDIY.Height;
                stream.Close();

            }
            catch { }
        }

        /// <summary>
        /// 打开文件浏览窗口
        /// </summary>
        /// <param name="strFilter">文件类型</param>
        /// <param name="strCaption">文字类型</param>
        /// <returns>文件位置</returns>
        public static string OpenFileDialog(string strFilter, string strCaption)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = strFilter;
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.Title = "Project Name";
            string localFilePath = null;
            // Returns the chosen path, or null if the dialog is not closed with OK.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                localFilePath = dlg.FileName.ToString(); //选择文件路径  
                string fileNameExt = localFilePath.Substring(localFilePath.LastIndexOf("\\") + 1); //选择文件名  
                string strDiskPath = localFilePath.Substring(0, localFilePath.LastIndexOf("\\")); //选择文件目录  
            }
            return localFilePath;
        }

        /// <summary>
        /// 编辑TextBox具体值
        /// </summary>
        private void txtDIY_TextChanged(object sender, EventArgs e)
        {
            if (myString == null) { myString = ""; }

            // Each keystroke copies the whole text and redraws from the base image, so edits
            // replace the previous text rather than adding to it.
            myString = txtDIY.Text;
            WriteStringToIcons();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
        }


        private void pnl1_Click(object sender, EventArgs e)
        {
            // Tag toggles between 0 and 1, with BackColor set to black or white to match. Tag
            // starts as the string "0" from the designer and is later stored as an int;
            // Convert.ToInt32 on its string form reads both alike.
            int index = Convert.ToInt32(pnl1.Tag.ToString());
            if (index == 0)
            {
                pnl1.BackColor = Color.White;
                pnl1.Tag = 1;
            }
            else if (index == 1)
            {
                pnl1.BackColor = Color.Black;
                pnl1.Tag = 0;
            }

            // Redrawing applies the new text colour and the opposite background at once.
            WriteStringToIcons();
        }
    }
}
