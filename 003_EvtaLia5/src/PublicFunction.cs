/*
 * Static helpers shared by the WinForms tool. They cover form resizing that rescales child
 * controls, skin ID storage in an ini file, checks and range clamping of numeric text, hex and
 * code-page conversions, and device image encoders. AutoScale records the form's size in Tag and
 * hooks frm_SizeChanged, which reads and rewrites that Tag on each qualifying resize.
 * ImageToDataBmp and DataToImageBmp share a 1-bit layout behind a 4-byte size header.
 * BackgroundColorfulImageToByte chains an RGBA dump, DXT1 compression through Squish and
 * FT80ICColorReorder, which passes each byte pair through ReverseString. addIR fills an IRCode
 * list and a combo box together from two database tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Data.OleDb;
using System.Timers;
using System.Drawing.Imaging;

namespace EvtaLia._5
{
    /// <summary>
    /// Every member is static, so an instance carries no data of its own.
    /// </summary>
    [Serializable]
    public class PublicFunction
    {

        /// <summary> 
        ///     自适应分辨率可调整大小的窗口 
        /// </summary> 
        /// <param name="frm"></param> 
        public static void AutoScale(Form frm)
        {
            // Tag keeps the last size the controls were scaled for, as "width,height". It is set
            // and the handler attached before the resize below, because changing Width and Height
            // raises SizeChanged and the handler reads this Tag.
            frm.Tag = frm.Width.ToString() + "," + frm.Height.ToString();
            frm.SizeChanged += new System.EventHandler(frm_SizeChanged);
            // Grows the form to 95% of the working area in each dimension but never shrinks it.
            // For example, a 1920-wide working area gives 1824, so a 1000-wide form becomes 1824
            // while a 1900-wide form keeps its width.
            frm.Width = Convert.ToInt32(SystemInformation.WorkingArea.Width * 0.95) > frm.Width ? Convert.ToInt32(SystemInformation.WorkingArea.Width * 0.95) : frm.Width;
            frm.Height = Convert.ToInt32(SystemInformation.WorkingArea.Height * 0.95) > frm.Height ? Convert.ToInt32(SystemInformation.WorkingArea.Height * 0.95) : frm.Height;
            frm.Left = (SystemInformation.WorkingArea.Width - frm.Width) / 2;
            frm.Top = (SystemInformation.WorkingArea.Height - frm.Height) / 2;
        }

        /// <summary>
        /// Scales only when the form is at least 1020 by 720. Smaller sizes leave both the controls
        /// and Tag untouched, so the next qualifying resize scales relative to the last recorded
        /// size.
        /// </summary>
        public static void frm_SizeChanged(object sender, EventArgs e)
        {
            //当宽度不小于1020像素时    
            if (((Form)sender).Width >= 1020 && ((Form)sender).Height >= 720)
            {
                //读取窗体缩放比例    
                string[] tag = ((Form)sender).Tag.ToString().Split(new char[] { ',' });
                // Each factor is the new size over the size stored in Tag: Tag "1000,700" and a
                // new size of 1824x1026 give about 1.824 and 1.466. Tag is then rewritten, so
                // consecutive resizes compound instead of rescaling from the first size.
                float wScale = (float)((Form)sender).Width / (float)Convert.ToInt16(tag[0]);
                float hScale = (float)((Form)sender).Height / (float)Convert.ToInt16(tag[1]);
                ((Form)sender).Tag = ((Form)sender).Width.ToString() + "," + ((Form)sender).Height;
                //缩放控件大小
                foreach (Control con in ((Form)sender).Controls)
                {
                    // Only the form's direct children are visited; Control.Scale also scales each
                    // child's own children.
                    con.Scale(new SizeF(wScale, hScale));
                }
            }
        }

        /// <summary>
        /// Reads SkinID from the Default section of Skin\Default.ini under the startup folder. A
        /// missing or non-integer value leaves TryParse's result at 0.
        /// </summary>
        public static int ReadSkinID()
        {
            IniReaderWriter iniSkin = new IniReaderWriter(System.Windows.Forms.Application.StartupPath + "\\Skin\\Default.ini");
            int tmp = 0;
            int.TryParse(iniSkin.ReadValue("Default", "SkinID"), out tmp);
            return tmp;
        }


        /// <summary>
        /// Writes the same file, section and key that ReadSkinID reads, so the next ReadSkinID
        /// returns the saved ID.
        /// </summary>
        public static void SaveSkinID(int skinID)
        {
            IniReaderWriter iniSkin = new IniReaderWriter(System.Windows.Forms.Application.StartupPath + "\\Skin\\Default.ini");
            iniSkin.WriteValue("Default", "SkinID", skinID.ToString());
         }


        /// <summary>
        /// Accepts "a.b.c" where a and b run from 0 to 15 (optionally with one leading zero) and c
        /// runs from 0 to 255. When the match fails it returns false and leaves phAdd unchanged.
        /// </summary>
        public static bool CheckPhAddress(string phAddress,ref int phAdd)
        {
            string re1 = "^([0-9]|0[0-9]|1[0-5])\\.([0-9]|0[0-9]|1[0-5])\\.(\\d{1,2}|[0-1]\\d{2}|2[0-4]\\d|25[0-5])$";
            if (!Regex.IsMatch(phAddress, re1))
            {
                return false;
            }

            string[] strab = phAddress.Split('.');
            // a and b each become one hex digit and c becomes two, so the result is a*4096 + b*256
            // + c. For example, "1.1.10" gives "1"+"1"+"0A" = 0x110A = 4362.
            phAdd = Convert.ToInt32((int.Parse(strab[0]).ToString("X") + int.Parse(strab[1]).ToString("X") + AddLeftZero(int.Parse(strab[2]).ToString("X"), 2)),16);
            return true;
        }

        /// <summary>
        /// Left-pads with '0' up to length, and keeps only the first length characters of longer
        /// text. For example, ("A",2) gives "0A" and ("123",2) gives "12".
        /// </summary>
        public static string AddLeftZero(string data,int length)
        {
            while (data.Length < length)
            {
                data = '0' + data;
            }
            if (data.Length > length)
            {
                data = data.Substring(0, length);
            }
            return data;
        }

        /// <summary>
        /// Encodes one bit per pixel, row by row, after a header of width and height as two
        /// big-endian bytes each.
        /// </summary>
        public static byte[] ImageToDataBmp(System.Drawing.Image pic)
        {
            Bitmap objBitmap = new Bitmap(pic);
            string str = "";
            for (int i = 0; i < objBitmap.Height; i++)
            {
                for (int j = 0; j < objBitmap.Width; j++)
                {
                    Debug.WriteLine(objBitmap.GetPixel(j, i).R.ToString());
                    // Only the red channel decides: red below 230 gives 1, so a pure blue or green
                    // pixel (red 0) also becomes 1.
                    if (objBitmap.GetPixel(j, i).R < 230)
                    {
                        str = str + "1";
                    }
                    else
                    {
                        str = str + "0";
                    }
                }
            }

            // Eight zero bits pad the last partial byte. For a 10x3 image, 30 bits plus 8 gives
            // 38, so data has 38/8 + 5 = 9 bytes; the loop fills data[4..7] and data[8] stays
            // zero.
            str = str + "00000000";
            byte[] data = new byte[str.Length / 8 + 5];
            data[0] = Convert.ToByte(objBitmap.Width / 256);
            data[1] = Convert.ToByte(objBitmap.Width % 256);

            data[2] = Convert.ToByte(objBitmap.Height / 256);
            data[3] = Convert.ToByte(objBitmap.Height % 256);
               


             // Each byte is the next eight characters read in base 2, most significant bit first.
             for (int i = 0; i < data.Length -5; i++)
                    {
                        data[i+4] = Convert.ToByte(str.Substring(i * 8, 8), 2);
            
            }

            return data;
        }

        /// <summary>
        /// Reads back the ImageToDataBmp layout. It takes the big-endian width and height, spells
        /// every later byte as eight bits, and paints pixel (j,i) black when bit i*width+j is 1 and
        /// white otherwise.
        /// </summary>
        public static System.Drawing.Image DataToImageBmp(byte[] data)
        {
            int w = data[0] * 256 + data[1];
            int h = data[2] * 256 + data[3];
            string str = "";
            for ( int j = 0; j < data.Length-4; j++) 
            { 
				// AddLeftZero restores the leading zeros that base-2 conversion drops: 5 becomes
				// "00000101".
				str += AddLeftZero(Convert.ToString(data[j+4], 2),8).ToString();
            }
                Bitmap objBitmap = new Bitmap(w, h);
            if (data == null)
                return objBitmap;

            for (int i = 0; i < objBitmap.Height; i++)
            {
                for (int j = 0; j < objBitmap.Width; j++)
                {
                    if (str.Substring(i * objBitmap.Width + j, 1) == "1")
                    {
                        objBitmap.SetPixel(j, i, System.Drawing.Color.Black);
                    }
                    else
                    {
                        objBitmap.SetPixel(j, i, System.Drawing.Color.White);
                    }
                }
            }
   
            return objBitmap;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits followed by strValue, the last byte
        /// included: {0x0A, 0xFF} with " " gives "0A FF ". startIndex plus length must stay within
        /// data.
        /// </summary>
        public static string ByteToHex(byte[] data,int startIndex, int length,string strValue)
        {
            string str = "";
            for(int i = startIndex;i< startIndex +length;i++)
            {
                if (data[i].ToString("X").Length < 2)
                {
                    str += "0"+ data[i].ToString("X") + strValue;
                }
                else
                {
                    str += data[i].ToString("X") + strValue;
                }
            }
            return str;
        }

        /// <summary>
        /// The shorter overloads default the separator to "", the start to 0 and the length to the
        /// whole array.
        /// </summary>
        public static string ByteToHex(byte[] data, int startIndex, int length)
        {
            return ByteToHex(data,startIndex,length,"");
        }

        public static string ByteToHex(byte[] data, int length)
        {
            return ByteToHex(data, 0, length);
        }

        public static string ByteToHex(byte[] data)
        {
            return ByteToHex(data, 0, data.Length);
        }

        /// <summary>
        /// Removes spaces and parses each pair of characters as one hex byte, so "0A FF" and "0AFF"
        /// both give {0x0A, 0xFF}.
        /// </summary>
        public static byte[] HexToByte(string hexStr)
        {
            hexStr =  hexStr.Replace(" ", "");
            if (hexStr.Length % 2 != 0)
                hexStr += " ";
            byte[] returnBytes = new byte[hexStr.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexStr.Substring(i * 2, 2), 16);
            }

            return returnBytes;
        }

        /// <summary>
        /// Re-encodes the image in its own raw format when that is JPEG, PNG, BMP, GIF or icon, and
        /// as PNG otherwise. Any exception returns null instead of a partial buffer.
        /// </summary>
        public static byte[] ImageToBytes(System.Drawing.Image image)
        {
            try
            {
                System.Drawing.Imaging.ImageFormat format = image.RawFormat;
                using (MemoryStream ms = new MemoryStream())
                {
                    if (format.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (format.Equals(System.Drawing.Imaging.ImageFormat.Png))
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else if (format.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else if (format.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else if (format.Equals(System.Drawing.Imaging.ImageFormat.Icon))
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Icon);
                    }
                    else
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    // The buffer is sized from the stream length after Save, so it holds exactly
                    // the encoded bytes.
                    byte[] buffer = new byte[ms.Length];
                    //Image.Save()会改变MemoryStream的Position，需要重新Seek到Begin
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Read(buffer, 0, buffer.Length);
                    return buffer;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The stream is left open because an Image created by Image.FromStream keeps using its
        /// stream. Data that cannot be decoded returns null.
        /// </summary>
        public static System.Drawing.Image BytesToImage(byte[] buffer)
        {
            try
            {
                MemoryStream ms = new MemoryStream(buffer);
                System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                return image;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the text unchanged when it parses as an int within intStart..intEnd inclusive,
        /// and intStart as text otherwise. With 1..10, "5" stays "5" while "15" and "abc" both give
        /// "1".
        /// </summary>
        public static string IsNumStringMode(string strTmp, int intStart, int intEnd)
        {
            if (strTmp == null)
                return intStart.ToString();

            string strTmp2 = strTmp.ToString();
            if (strTmp != null)
            {
                try
                {
                    Convert.ToInt32(strTmp);
                }
                catch (System.Exception excep)
                {
                    // Non-integer text is swapped for intStart so the range check below can
                    // convert it.
                    strTmp = intStart.ToString();
                }
                if ((Convert.ToInt32(strTmp) < intStart) || (Convert.ToInt32(strTmp) > intEnd))
                {
                    strTmp2 = intStart.ToString(); ;
                }
                else
                {
                    strTmp2 = strTmp.ToString();
                }
            }
            else
            {
                strTmp2 = intStart.ToString();
            }
            return strTmp2;
        }

        /// <summary>
        /// Only the language is read, from the LanguageID key of the Language section in
        /// PublicVariable.iniDefault. An empty value, or any exception such as iniDefault still
        /// being null, falls back to PublicVariable.constEnglish.
        /// </summary>
        public static void ReadProgramNameAndVersion()
        {
            try
            {

                PublicVariable.ProgramLanguage = PublicVariable.iniDefault.ReadValue("Language", "LanguageID");
                if (PublicVariable.ProgramLanguage == "")
                    PublicVariable.ProgramLanguage = PublicVariable.constEnglish;
            }
            catch
            {
                PublicVariable.ProgramLanguage = PublicVariable.constEnglish;
            }

        }

        /// <summary>
        /// Rebuilds ircodes and the combo box together. Each tblRemoteDevice row adds its column 1
        /// text to cb, and that device's tblRemoteCode rows, ordered by ID, become IRCode entries.
        /// Combo items therefore follow device row order.
        /// </summary>
        public static void addIR(ref List<IRCode> ircodes,string strpath,ComboBox cb)
        {
            try
            {
                ircodes = new List<IRCode>();
                cb.Items.Clear();
                string strCmd = "select * from tblRemoteDevice";
                OleDbDataReader myDataReader = OledbHelper.SearchAResultSQLDB(strCmd, strpath);
                ircodes = new List<IRCode>();
                if (myDataReader != null)
                {

                    while (myDataReader.Read())
                    {

                        cb.Items.Add(myDataReader.GetValue(1).ToString());

                        // Column 0 of the device row is the key that selects its codes, and it is
                        // also stored as each IRCode's DeviceID.
                        strCmd = string.Format("select * from tblRemoteCode where RemoteDeviceID ={0} order by ID ", Convert.ToInt32(myDataReader.GetValue(0)));

                        OleDbDataReader myDataReader1 = OledbHelper.SearchAResultSQLDB(strCmd, strpath);
                        if (myDataReader1 != null)
                        {

                            while (myDataReader1.Read())
                            {
                                IRCode ircode = new IRCode();
                                // Code columns are read by position: 0 is the key ID, 2 the key
                                // remark, 3 the code text and 4 the length. Reordering the table's
                                // columns changes these values.
                                ircode.KeyID = Convert.ToInt32(myDataReader1.GetValue(0));
                                ircode.DeviceID = Convert.ToInt32(myDataReader.GetValue(0));
                                ircode.DeviceRemark = myDataReader.GetValue(1).ToString();
                                ircode.KeyRemark = myDataReader1.GetValue(2).ToString();
                                ircode.Codes = myDataReader1.GetValue(3).ToString();
                                // A non-numeric length makes int.Parse throw. The empty catch then
                                // ends loading, and the entries and combo items already added
                                // stay.
                                ircode.IRLength = int.Parse(myDataReader1.GetValue(4).ToString());
                                ircodes.Add(ircode);

                            }
                            myDataReader1.Close();
                        }
                    }

                    myDataReader.Close();
                }
            }
            catch
            {

            }
          

        }

  

 
        /// <summary>
        /// Builds the buffer for a colour background from a clone of the image rotated 270 degrees,
        /// dumped as RGBA, compressed with the DXT1 flag, then split and reordered. noPercessByte
        /// is width*height/2, the DXT1 size at 8 bytes per 4x4 block; for 480x272 that is 65280
        /// bytes in 8160 blocks.
        /// </summary>
        public static byte[] BackgroundColorfulImageToByte(Bitmap pic,int width,int height)
        {
            if (pic == null)
                return null;

            Bitmap objBitmapTmp = new Bitmap(pic.Clone() as Image);
            objBitmapTmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            int noPercessByte = width  * height  / 2;
            byte[] arayBitmapBuffer = ConvertorBackgroundToBufferFirstStep(objBitmapTmp);
            byte[] arayCompressBitmap = new byte[noPercessByte];
   


            Squish.CompressImage(arayBitmapBuffer, width, height, ref arayCompressBitmap, SquishFlags.kDxt1);
            byte[] ColorsOver480Bytes = new byte[noPercessByte / 2];

            byte[] ReordeColors480Bytes = new byte[noPercessByte / 2];
            byte[] ReorderLists960Bytes = new byte[noPercessByte];

            // From each 8-byte block, bytes 0-1 go to the first quarter of the output and bytes
            // 2-3 to the second quarter, both at i*2. Bytes 4-7 are gathered, four per block, into
            // a half-size buffer for FT80ICColorReorder.
            for(int i=0;i< noPercessByte/8;i++)
            {
                Array.Copy(arayCompressBitmap, i*8, ReorderLists960Bytes, i * 2, 2);
                Array.Copy(arayCompressBitmap, i * 8+2, ReorderLists960Bytes, i * 2 + noPercessByte/4, 2);
                Array.Copy(arayCompressBitmap, i * 8 + 4, ColorsOver480Bytes, i * 4, 4);
            }

            ReordeColors480Bytes = FT80ICColorReorder(ColorsOver480Bytes);

            // The reordered bytes fill the second half, so the layout is [bytes 0-1 of every
            // block][bytes 2-3 of every block][reordered bytes 4-7].
            Array.Copy(ReordeColors480Bytes, 0, ReorderLists960Bytes, noPercessByte/2, noPercessByte/2);
            return ReorderLists960Bytes;
        }


        /// <summary>
        ///   @arg myBitmap: Bitmap frim source file;
        /// </summary>
        /// <param name="myBitmap"></param>
        /// <returns></returns>
        public static byte[] ConvertorBackgroundToBufferFirstStep(Bitmap myBitmap)
        {
            // The buffer has a fixed 480x272 RGBA size whatever the bitmap's size. Pixels are
            // written row by row as four bytes in R, G, B, A order, and any tail the bitmap does
            // not reach stays zero.
            byte[] bufferARGB = new byte[480 * 272 * 4];        //ARGB四部分
            int index = 0;
            for (int j = 0; j < myBitmap.Height; j++)           //这里一定要height前边，问题2
            {
                for (int i = 0; i < myBitmap.Width; i++)
                {
                    Color color_pixel = myBitmap.GetPixel(i, j);
                    bufferARGB[index] = color_pixel.R;      //little to big endian  
                    bufferARGB[index + 1] = color_pixel.G;
                    bufferARGB[index + 2] = color_pixel.B;
                    bufferARGB[index + 3] = color_pixel.A;
                    index += 4;
                }
            }
            return bufferARGB;
        }
        //将一个480bytes的颜色值进行排序
        /// <summary>
        /// 这里这几个个数都是来源于bitmap大小
        /// </summary>
        /// <param name="colorOrderLists"></param>
        //data：bitmap中包含颜色ＲＧＢＡ再排序，每一段16bytes都是排序模块中Ｂ或者Ａ等只有一种颜色的值，长度是480，这里是如果我知道颜色顺序，一个方位16bytes，只对应一个颜色BBBB→RRRR 
        public static byte[] FT80ICColorReorder(byte[] colorOrderLists)
        {
            // Works in 480-byte chunks. Chunk i yields 240 bytes at i*240 in the first half of the
            // result and 240 at i*240 + length/2 in the second half. For 480x272 the input is
            // 32640 bytes, exactly 68 chunks; output for bytes past the last whole chunk stays
            // zero.
            if (colorOrderLists == null)
                return null;

            int arrayLength = colorOrderLists.Length;
            byte[] ReorderLists = new byte[arrayLength];
            byte[] data = new byte[480];
            //colorOrderLists分块移动到data
            for (int i = 0; i < colorOrderLists.Length / 480; i++)
            {
                Array.Copy(colorOrderLists, i * 480, data, 0, 480);//这里应该是8组，每组中2段，按1-2-1-2排序；

                // A chunk is four 128-byte groups of 16-byte strides, the last with 6 strides
                // instead of 8 (3*128 + 6*16 = 480). For column offs_index and stride k, bytes +4
                // and +0 go through ReverseString to offset offs_index*60 + block_index*16 + k*2
                // in each half. Bytes +12 and +8 go to the next offset, at most 239, inside the
                // chunk's 240.
                for (int block_index = 0; block_index < 4; block_index++)
                {
                    for (int offs_index = 0; offs_index <= 3; offs_index++)
                    {
                        int block_limit = 8;//奇数部分
                        if (block_index == 3)//第四段只有6个数
                            block_limit = 6;
                        byte[] dataTmp = new byte[2];
                        for (int block_limit_index = 0; block_limit_index < block_limit; block_limit_index++)
                        {
                            // The +4 byte gives the high eight bits and the +0 byte the low eight
                            // bits of the 16-bit value passed to ReverseString.
                            string strTmp = data[block_index * 128 + 4 + block_limit_index * 16 + offs_index].ToString("X2") + data[block_index * 128 + block_limit_index * 16 + offs_index].ToString("X2"); ;
                            byte[] tmp = ReverseString(strTmp);
                            Array.Copy(tmp, 0, ReorderLists, i * 240 + block_index * 16 + offs_index * 60 + block_limit_index * 2, 1);   // read  item 
                            Array.Copy(tmp, 1, ReorderLists, i * 240 + block_index * 16 + offs_index * 60 + block_limit_index * 2 + arrayLength / 2, 1);   // read  item                            

                        }
                        for (int block_limit_index = 0; block_limit_index < block_limit; block_limit_index++)
                        {
                            string strTmp = data[block_index * 128 + 12 + block_limit_index * 16 + offs_index].ToString("X2") + data[block_index * 128 + 8 + block_limit_index * 16 + offs_index].ToString("X2");
                            byte[] tmp = ReverseString(strTmp);
                            Array.Copy(tmp, 0, ReorderLists, i * 240 + block_index * 16 + offs_index * 60 + block_limit_index * 2 + 1, 1);   // read  item 
                            Array.Copy(tmp, 1, ReorderLists, i * 240 + block_index * 16 + offs_index * 60 + block_limit_index * 2 + 1 + arrayLength / 2, 1);   // read  item
                        }
                    }
                }
            }
            return ReorderLists;

        }

        /// <summary>
        /// Takes a hex string of at most four digits; the padding loop only stops at exactly 16
        /// binary digits. Each 2-bit pair maps 00 to 00, 01 to 11, 10 to 01 and 11 to 10, and the
        /// pair order is reversed. The second bit of every pair then forms temp[0] and the first
        /// bit temp[1]; the other six bytes stay zero.
        /// </summary>
        public static byte[] ReverseString(string text)
        {
            string store = Convert.ToString(Convert.ToInt64(text, 16), 2);//16进制转为16位2进制
            byte[] temp = new byte[8];
            while (store.Length != 16)
            {
                store = "0" + store;
            }
            string strdata = "";
            string pre2bits;
            for (int j = 0; j < 8; j++)
            {
                pre2bits = store.Substring(j * 2, 2);
                if (pre2bits == "01")
                    pre2bits = "11";
                else if (pre2bits == "10")
                    pre2bits = "01";
                else if (pre2bits == "11")
                    pre2bits = "10";
                // Prepending reverses the pair order. For "0001", the last pair 01 becomes 11 and
                // moves to the front, giving "1100000000000000", so both output bytes become 0x80.
                strdata = pre2bits + strdata;
            }
            string temp2 = "";
            string temp1 = "";
            char[] strArray = strdata.ToCharArray();
            for (int i = 0; i < 8; i++)
            {
                temp1 += strArray[i * 2 + 1].ToString();
                temp2 += strArray[i * 2 + 0].ToString();
            }

            temp[0] = (byte)Convert.ToInt32(temp1, 2);
            temp[1] = (byte)Convert.ToInt32(temp2, 2);

            return temp;
        }

        /// <summary>
        /// 这里只支持8:12
        /// </summary>
        /// <param name="pic"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>


        public static byte[] ColorfulImageToByte(Bitmap pic, int width, int height)
        {
            // Reads width by height pixels of the rotated clone, so both sizes must fit inside the
            // rotated bitmap. Each pixel keeps the top four bits of each channel in two bytes:
            // first G and B, then A and R.
            if (pic == null)
                return null;

            Bitmap objBitmapTmp = new Bitmap(pic.Clone() as Image);
            objBitmapTmp.RotateFlip(RotateFlipType.Rotate270FlipNone);

            byte[] ImageBuffer = new byte[width * height*2];

            int cout = 0;
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    Color myA_R = objBitmapTmp.GetPixel(j, i);
                    byte A = Convert.ToByte((myA_R.A & 0xF0));
                    byte R = Convert.ToByte(Convert.ToByte(myA_R.R & 0xF0) >> 4);
                    byte G = Convert.ToByte((myA_R.G & 0xF0));
                    byte B = Convert.ToByte(Convert.ToByte(myA_R.B & 0xF0) >> 4);
                    // For A=0xFF, R=0x12, G=0xAB, B=0xCD the bytes are 0xA0+0x0C = 0xAC, then
                    // 0xF0+0x01 = 0xF1.
                    ImageBuffer[cout] = (byte)(G + B);
                    cout++;
                    ImageBuffer[cout] = (byte)(A + R);
                    cout++;
                }
            }
            return ImageBuffer;
        }

        //判断是否为数字
        public static bool IsNumeric(string value)
        {
            // True only for a non-empty run of ASCII digits that also fits in a long. "007"
            // passes, while "-1", "1.5" and a 20-digit number fail.
            long tmp;
            return Regex.IsMatch(value, @"^[0-9]+$") && long.TryParse(value, out tmp);
        }

        /// <summary>
        /// 判断是要输入数字的
        /// </summary>
        /// <param name="strTmp"></param>
        /// <param name="intStart"></param>
        /// <param name="intEnd"></param>
        /// <returns></returns>
        public static string IsNumStringMode(string strTmp, long intStart, long intEnd, bool isEnd)
        {
            // Clamps to intStart..intEnd. Empty or null gives intStart, and non-numeric text gives
            // intEnd when isEnd is set and intStart otherwise. Out-of-range numbers snap to the
            // nearer bound, and in-range text comes back as typed: with 1..100, "250" gives "100",
            // "0" gives "1" and "007" stays "007".
            if (strTmp == "" || strTmp == null)
            {
                return intStart.ToString();
            }
            else
            {
                string strTmp2 = strTmp.ToString();
                if (!IsNumeric(strTmp)) //非数字
                {
                    if (isEnd)
                        return intEnd.ToString();
                    else
                        return intStart.ToString(); ;
                }
                else  //为数字
                {
                    if (Convert.ToInt64(strTmp) < intStart)
                    {
                        return intStart.ToString(); ;
                    }
                    if (Convert.ToInt64(strTmp) > intEnd)
                    {
                        return intEnd.ToString();
                    }
                    strTmp2 = strTmp.ToString();
                }
                return strTmp2;
            }
        }

        /// <summary>
        /// True only when the text passes IsNumeric and lies within intStart..intEnd inclusive;
        /// null, non-numeric and out-of-range text give false.
        /// </summary>
        public static bool IsRightNumStringMode(string strTmp, long intStart, long intEnd)
        {
            if (strTmp == null)
                return false;

            bool blnRightNumber = true;
            if (strTmp != null)
            {

                if (!IsNumeric(strTmp)) //非数字
                {
                    strTmp = intStart.ToString();
                    return false;
                }
                else if ((Convert.ToInt64(strTmp) < intStart) || (Convert.ToInt64(strTmp) > intEnd))
                {
                    blnRightNumber = false;
                }
                else
                {
                    blnRightNumber = true;
                }
            }
            else
            {
                blnRightNumber = false;
            }
            return blnRightNumber;
        }
        //修改表框内的材料
        public static void ModifyMultilinesIfNeeds(string strTmp, int ColumnIndex, DataGridView Dgv)
        {
            // Copies strTmp, with null turned into "", into column ColumnIndex of every selected
            // row. This happens only when more than one row is selected; a single selection writes
            // nothing.
            if (Dgv.SelectedRows == null || Dgv.SelectedRows.Count == 0)
                return;
            if (strTmp == null)
                strTmp = "";

            if (Dgv.SelectedRows.Count > 1)
            {
                for (int i = 0; i < Dgv.SelectedRows.Count; i++)
                {
                    Dgv.SelectedRows[i].Cells[ColumnIndex].Value = strTmp;
                }
            }

        }
        //显示Control在DataGridView中
        public static void addcontrols(int col, int row, Control con, DataGridView oDG)
        {
            // Sizes and moves con over the visible part of the cell, using the rectangle
            // GetCellDisplayRectangle returns in the grid's coordinates.
            con.Show();
            con.Visible = true;
            Rectangle r1 = oDG.GetCellDisplayRectangle(col, row, true);
            con.Size = r1.Size;
            //设置Control的位置
            con.Top = r1.Top;
            con.Left = r1.Left;
        }

        //延时一定时间
        public static void TimeBetwnNext(int bytLen)
        {
            // Spins on the calling thread until bytLen milliseconds have passed by DateTime.Now,
            // doing no other work meanwhile. Zero or negative values return at once.
            try
            {
                DateTime dt1 = System.DateTime.Now;
                DateTime dt2 = System.DateTime.Now;
                while (Compare(dt1, dt2) < bytLen)
                {
                    dt1 = System.DateTime.Now;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Milliseconds from dt2 to dt1, truncated to int.
        /// </summary>
        public static int Compare(DateTime dt1, DateTime dt2)
        {
            return (int)(dt1 - dt2).TotalMilliseconds;
        }

        /// <byte[]>
        /// 数组直接转换成String避免出现□的情况
        /// </byte>
        public static string Byte2String(byte[] bytTmp)
        {
            // Decodes with Encoding.Default, then strips NUL characters from both ends and finally
            // whitespace. Null or empty input gives "".
            string strTmp = "";
            if (bytTmp == null || bytTmp.Length == 0)
                return "";


            try
            {
                strTmp = System.Text.Encoding.Default.GetString(bytTmp);
                strTmp = strTmp.TrimStart('\0');
                strTmp = strTmp.TrimEnd('\0');
            }
            catch
            {
            }
            return strTmp.Trim();
        }

        /// <summary>
        /// 避免出现String到byte[]的时候避免出现□的情况
        /// </summary>
        /// <param name="InString">String类型的</param>
        /// <returns>byte[]</returns>
        public static byte[] StringToByte(string InString)
        {
            // Uses the same Encoding.Default as Byte2String, so text that encoding can represent
            // survives a round trip. Null gives an empty array.
            byte[] byteTmp = new byte[0];
            try
            {
                if (InString == null)
                    return byteTmp;
                byteTmp = System.Text.Encoding.Default.GetBytes(InString);
            }
            catch
            {

            }
            return byteTmp;
        }
    }
}
