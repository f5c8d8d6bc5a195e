/*
 * Static helpers for a device configuration tool: they convert between strings and protocol byte
 * buffers, compute a nibble-table CRC and a brute-force password built on it, sign requests and
 * run MD5/AES, clamp user input for group addresses, colours, coordinates and grid cells, format
 * times and dates, flip bits and look devices up in a project. Apart from ConvertDateTimeLong,
 * which remembers its last result in a static field, the methods keep no state of their own.
 * LoadCommonIni must call getNetworkDeviceIPs before it reads CommonHelper.mstrActiveIPs, and both
 * write shared CommonHelper fields. Every Check* validator sends each component through
 * IsNumStringMode, which does the clamping. Many methods catch exceptions, write them to Debug
 * output and return a default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using CommonUserControl;
using Newtonsoft.Json;
using DeviceCommon;
using System.Text;
using System.Web.Script.Serialization;

namespace DeviceCommon
{
    /// <summary>
    /// All members are static; the only field is LastTime.
    /// </summary>
    public class CommonFunction
    {
        public static byte[] StringToByte(string InString)
        {
            // A null or empty input gives a zero-length array rather than null, so callers can
            // always read Length.
            byte[] bytTemp = new byte[0];
            if (InString == null || InString == "")
                return bytTemp;
            else
            {
                // Encoding.Default is the system ANSI code page on .NET Framework, so the bytes
                // depend on the machine's locale; Byte2String decodes with the same encoding.
                bytTemp = System.Text.Encoding.Default.GetBytes(InString);
                return bytTemp;
            }
        }

        /// <summary>
        /// Writes into SendBuffer in place and returns that same array. At most intLenght bytes are
        /// copied, starting at StartPosition. For example, a 25-byte remark with the default length
        /// of 20 copies only its first 20 bytes, while a 5-byte remark is copied whole and the
        /// other 15 bytes keep their old values.
        /// </summary>
        public static byte[] CopyRemarkBufferToSendBuffer(byte[] RemarkBuffer,byte[] SendBuffer,byte StartPosition=0, byte intLenght=20 )
        {
            // A null remark leaves SendBuffer untouched. If SendBuffer is too short for the copy,
            // the array copy throws an ArgumentException.
            if (RemarkBuffer != null)
            {
                if (RemarkBuffer.Length <= intLenght)
                    RemarkBuffer.CopyTo(SendBuffer, StartPosition);
                else
                    Array.Copy(RemarkBuffer, 0, SendBuffer, StartPosition, intLenght);
            }
            return SendBuffer;
        }



        /// <summary>
        /// 计算对应MAC地址
        /// </summary>
        /// <param name="ArayMAC"></param>
        /// <param name="ArayRandom"></param>
        /// <returns></returns>
        public static byte[] AddressNewPWDSetup(byte[] ArayMAC, byte[] ArayRandom)
        {
            // Builds a 14-byte result. Bytes 0–5 are the MAC, bytes 6–7 stay zero, and bytes 8–13
            // are filled by searching for the two-byte inputs whose PackCRCNew matches pairs taken
            // from ArayRandom. ArayRandom must have at least 15 bytes and ArayMAC at most 14.
            int crc = 0;
            byte[] Password = new byte[6 + 8];
            ArayMAC.CopyTo(Password, 0);

            // Three passes. Each pass picks a target CRC, with its high byte a1 and low byte a2,
            // from two ArayRandom bytes, and writes the matching input pair into two fixed
            // Password slots.
            for (byte pos = 1; pos < 4; pos++)
            {
                bool find = false;
                byte a1 = 0, a2 = 0;
                switch (pos)
                {
                    case 1:
                        a1 = ArayRandom[11];
                        a2 = ArayRandom[10];
                        break;
                    case 2:
                        a1 = ArayRandom[9];
                        a2 = ArayRandom[14];
                        break;
                    case 3:
                        a1 = ArayRandom[13];
                        a2 = ArayRandom[12];
                        break;
                }

                byte[] temp = { 0, 0 };
                // An exhaustive search over all 65,536 two-byte inputs, so one pass can cost up to
                // 65,536 CRC calls. The first match in i-then-j order wins.
                for (int i = 0; i < 256; i++)
                {
                    temp[0] = (byte)i;
                    for (int j = 0; j < 256; j++)
                    {
                        temp[1] = (byte)j;
                        crc = (int)PackCRCNew(temp, 2);
                        // crc / 256 is the high byte and crc % 256 the low byte. For example, a
                        // CRC of 0x1234 matches a1 = 0x12 and a2 = 0x34.
                        if (crc / 256 == a1 && crc % 256 == a2)
                        {
                            find = true;
                            switch (pos)
                            {
                                case 1:
                                    Password[10] = temp[0];
                                    Password[9] = temp[1];
                                    break;
                                case 2:
                                    Password[8] = temp[0];
                                    Password[13] = temp[1];
                                    break;
                                case 3:
                                    Password[12] = temp[0];
                                    Password[11] = temp[1];
                                    break;
                            }
                            // This break leaves only the j loop; the find check below then leaves
                            // the i loop.
                            break;
                        }
                    }
                    if (find)
                        break;
                }
            }

            // If a pass found no match, its slots stay 0 and become 0xAA after this XOR.
            for (byte i = 8; i <= 13; i++)
            {
                Password[i] = (byte)(Password[i] ^ 0xAA);
            }

            return Password;
        }

        /// <summary>
        /// A table-driven CRC over the first intBufLen bytes that handles each byte as two nibbles,
        /// low nibble first, starting from 0. The top nibble of the running value, XORed with the
        /// data nibble, picks the table entry, so the index is always 0–15. Example for the single
        /// byte 0x00: index 0 gives 0xE1CE; its top nibble is 0xE, so the shifted value 0x1CE0 is
        /// XORed with entry 14 (0xF1EF), giving 0xED0F. An empty buffer returns 0.
        /// </summary>
        public static ushort PackCRCNew(byte[] arayPtrBuf, int intBufLen)
        {
            ushort[] CRCTable = { 0xE1CE, 0x1021, 0x3063, 0xC18C, 0x50A5, 0xA14A, 0x70E7, 0x8108, 0x60C6, 0x9129,0x4084, 0xB16B, 0x2042, 0xD1AD, 0xF1EF, 0x0000 };
            ushort temp1 = 0;
            ushort temp2 = 0;

            for (int i = 0; i < intBufLen; i++)
            {
                temp2 = (ushort)(temp1 >> 12);
                // A ushort compound shift is truncated back to 16 bits, so the nibble shifted out
                // here is the one saved in temp2.
                temp1 <<= 4;
                temp1 ^= (ushort)(CRCTable[temp2 ^ (arayPtrBuf[i] & 0X0F)]);

                temp2 = (ushort)(temp1 >> 12);
                temp1 <<= 4;
                temp1 ^= (ushort)(CRCTable[temp2 ^ (byte)(arayPtrBuf[i] >> 4)]);
            }

            return (temp1);
        }

        /// <summary>
        /// Returns the Week-th day of the current year's Month that falls on weekday DayWeek, with
        /// 0 for Sunday. When Week is outside 1–4, the loop runs to the month's end and returns the
        /// last such day. For example, if the first Sunday is the 3rd, DayWeek 0 with Week 2 gives
        /// 10, and with Week 0 it gives the last Sunday.
        /// </summary>
        public static byte GetDayofMonth(byte Month, byte DayWeek, byte Week)
        {
            byte DayOfMonth = 1;
            try
            {
                int year = DateTime.Now.Year;
                // Going to the 1st of the next month and back one day gives the month's length. An
                // invalid Month throws here, and the catch leaves the result at 1.
                DateTime dt = new DateTime(year, Month, 1);
                dt = dt.AddMonths(1);
                dt = dt.AddDays(-1);
                byte dayOfMonthInThisMonth = Convert.ToByte(dt.Day);

                byte daylatestbefore = 0;
                for (byte i = 1; i <= dayOfMonthInThisMonth; i++)
                {
                    dt = new DateTime(year, Month, i);
                    // GetHashCode on a DayOfWeek value returns its enum number, with Sunday as 0.
                    // A DayWeek above 6 never matches, and the method returns 1.
                    if (Convert.ToByte(dt.DayOfWeek.GetHashCode().ToString()) == DayWeek)
                    {
                        daylatestbefore=Convert.ToByte(daylatestbefore+1);
                        DayOfMonth = i;
                    }
                    // The count changes only on a matching day, so it first equals Week on the day
                    // that was just recorded.
                    if ((Week >= 1) && (Week <= 4) &&(Week ==daylatestbefore))
                        break;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return DayOfMonth;
        }




        /// <summary>
        /// Round-trips requestObj through JSON into a dictionary and sorts it by key with the
        /// default string comparer. It joins non-null entries as key=value pairs separated by
        /// '&amp;', appends a fixed suffix and returns the lowercase MD5 hex of the result. For
        /// example, {b = 1, a = true} becomes "a=true&amp;b=1" plus the suffix.
        /// </summary>
        public static string GetLoginSign(object requestObj)
        {
            //原文 转JSON 
            Dictionary<string, object> sortedData = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(requestObj));
            //排序
            sortedData = sortedData.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value);
            // If every value is null or the object has no properties, this stays empty and the
            // trailing-& Substring below throws ArgumentOutOfRangeException.
            string joinedParamStr = string.Empty;
            //拼接query
            foreach (KeyValuePair<string, object> item in sortedData)
            {
                if (item.Value == null)
                    continue;

                // bool.ToString gives "True" or "False", so booleans are lowercased to "true" or
                // "false".
                if (item.Value is Boolean)
                {
                    joinedParamStr += item.Key + "=" + item.Value.ToString().ToLower() + "&";
                }
                else
                {
                    // Nested objects and arrays come back from the deserializer as JSON token
                    // objects and are written using their own ToString.
                    joinedParamStr += item.Key + "=" + item.Value.ToString() + "&";
                }
            }
            //去掉&符号
            joinedParamStr = joinedParamStr.Substring(0, joinedParamStr.Length - 1);
            //加密
            joinedParamStr += "YOUR_SIGN_SECRET";
            string hashRes = SignMD5Encrypt(joinedParamStr);
            return hashRes;
        }

        /// <summary>
        /// Returns 32 lowercase hex characters of the MD5 of the UTF-8 bytes. It is the same hash
        /// as UserMd5, which returns it in uppercase.
        /// </summary>
        public static string SignMD5Encrypt(string s)
        {
            byte[] hash = MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(s));
            string signStr = string.Empty;
            foreach (var item in hash)
            {
                signStr += item.ToString("X2");
            }
            return signStr.ToLower();
        }



        /// <summary>
        /// Returns the MD5 of the UTF-8 text as 32 uppercase hex characters.
        /// </summary>
        public static string UserMd5(string str)
        {

            string cl = str;
            string pwd = "";
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] s = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cl));
            for (int i = 0; i < s.Length; i++)
            {
                // 将得到的字节转换为两位大写十六进制字符
                pwd += s[i].ToString("X2");
            }
            return pwd;
        }


        /// <summary>
        /// Treats the name as relative to the image folder under the application's startup
        /// directory.
        /// </summary>
        public static Image GetImageFromFileStream(string strName)
        {
            return GetImageFromFileStream(true, strName);
        }
        public static Image GetImageFromFileStream(bool isLocal, string strPath)
        {
            // When isLocal is false, strPath is used exactly as given. A missing file throws from
            // FileStream, because nothing here catches it.
            if(isLocal)
                strPath = System.Windows.Forms.Application.StartupPath + "\\BusProStudio_Image\\" + strPath;
            FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
            Image img = Image.FromStream(fs);
            fs.Close();
            return img;
        }

        /// <summary>
        /// Both sides are in local time, so the zone offset cancels and the result is whole seconds
        /// since the Unix epoch, with the fraction truncated.
        /// </summary>
        public static long GetTimestampInt()
        {
            System.DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (long)(DateTime.Now - time).TotalSeconds;
        }

        public static long ConvertDateTimeLong13()
        {
            DateTime utcNow = DateTime.Now;
            utcNow = utcNow.ToUniversalTime();

            // 621355968000000000 is the tick count of the Unix epoch, and a tick is 100 ns, so
            // dividing by 10,000 gives UTC milliseconds since the epoch. Current dates give 13
            // digits.
            long ret = (utcNow.Ticks - 621355968000000000) / 10000;
            return ret;
        }

        public static void ShowMainControProjectUpgrade(Form form)
        {
            try
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                // Briefly setting TopMost and activating the form forces it in front of other
                // windows. Clearing TopMost straight afterwards keeps it from staying above them.
                form.TopMost = true;
                form.Activate();
                form.TopMost = false;
                form.BringToFront();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Same bring-to-front sequence as ShowMainControProjectUpgrade, but it does not restore a
        /// minimized form and does not catch exceptions.
        /// </summary>
        public static void ActiveForm(Form frm)
        {
            frm.BringToFront();
            frm.TopMost = true;
            frm.Activate();
            frm.TopMost = false;
        }


        public static void PaintLine(Graphics g, Rectangle rect)
        {
            using (Pen p = new Pen(Color.FromArgb(204, 204, 204)))
            {
                // A one-pixel light-grey vertical line on the rectangle's rightmost column, X +
                // Width − 1, running from top to bottom.
                g.DrawLine(p, rect.X + rect.Width - 1, rect.Y, rect.X + rect.Width - 1, rect.Y + rect.Height);
            }

        }

        public static int Compare(DateTime dt1,DateTime dt2)
        {
            // Milliseconds from dt2 to dt1, truncated to int. The result is positive when dt1 is
            // later.
            return (int)(dt1 - dt2).TotalMilliseconds;
        }

        public static void getNetworkDeviceIPs()
        {
            try
            {
                // The shared list is replaced before the lookup, so it is never null afterwards,
                // even when name resolution throws.
                CommonHelper.mstrActiveIPs = new List<string>();
                IPHostEntry localhost = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress tmpIp in localhost.AddressList)
                {
                    // Only IPv4 addresses are kept, each at most once, in the order DNS returns
                    // them.
                    if (tmpIp.AddressFamily.Equals(AddressFamily.InterNetwork))
                    {
                        if (!CommonHelper.mstrActiveIPs.Contains(tmpIp.ToString()))
                        {
                            CommonHelper.mstrActiveIPs.Add(tmpIp.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }
        public static void LoadCommonIni()
        {
            try
            {
                // This must run first: the fallback below checks the stored IP against the list it
                // fills.
                getNetworkDeviceIPs();

                // A non-numeric LanguageID throws here, and the catch then skips the IP setup
                // below.
                ControlCommonCscont.LanguageID = Convert.ToInt32(ControlCommonCscont.DefaultIni.IniReadValue("LanguageID", "Value", "0"));
                CommonHelper.myLocalIP = ControlCommonCscont.DefaultIni.IniReadValue("ProgramMode", "IP", "");
                if (CommonHelper.mstrActiveIPs.Count == 0)
                    CommonHelper.myLocalIP = "127.0.0.1";

                // An empty stored IP, or one no longer on any local adapter, is replaced by the
                // first detected IPv4 address.
                if(CommonHelper.myLocalIP ==""||!CommonHelper.mstrActiveIPs.Contains(CommonHelper.myLocalIP))
                    CommonHelper.myLocalIP = CommonHelper.mstrActiveIPs[0];
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        public static void SetDataGridViewColumnHeader(DataGridView dgv, float FontSize = 12)
        {
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(241, 241, 241);
            // The size is given in pixels rather than points.
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft YaHei", FontSize, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);
            // Selection colours are the same as the normal ones, so a selected header does not
            // look highlighted.
            dgv.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(241, 241, 241);
            dgv.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.FromArgb(51, 51, 51);
            dgv.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }
        /// <summary>
        /// 创建最终发送的报文内容，请求头：请求包长度Length，内容使用UTF-8没有BOM
        /// </summary>
        /// <param name="sTopic"></param>
        /// <param name="sJson"></param>
        /// <returns></returns>
        public static string CreatFinalSendContent(string sTopic, string sJson)
        {
            string value = "";
            byte[] sendbuffer = System.Text.Encoding.UTF8.GetBytes(sJson);
            // Length counts UTF-8 bytes, not characters. For example, {"a":"中"} is 9 characters
            // but 11 bytes, because 中 takes 3 bytes. The blank line after the headers separates
            // them from the JSON body.
            value = "Topic:" + sTopic + "\r\n" +
                    "Length:" + sendbuffer.Length.ToString() + "\r\n\r\n" +
                    sJson;
            return value;
        }



        /// <summary>
        /// The UTF-8 bytes of key are used as both the key and the IV, with CBC mode and PKCS7
        /// padding. The IV must be 16 bytes, so key must encode to exactly 16 bytes or setting the
        /// properties throws CryptographicException. A wrong key or damaged data usually throws
        /// during unpadding.
        /// </summary>
        public static byte[] AesDecryptByte(byte[] toEncryptArray, string key)
        {
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                IV = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return resultArray;
        }
        /// <summary>
        /// Inverse of AesDecryptByte with the same key and IV rule. The output length is the input
        /// rounded up to the next multiple of 16, and an exact multiple gains a full extra padding
        /// block.
        /// </summary>
        public static byte[] AesEncryptByte(byte[] toEncryptArray, string key)
        {
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                IV = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return resultArray;
        }

        public static string[] GetDomainFromUrl(string sUrl)
        {
            string[] ret = { "", "" };
            if (sUrl.Contains("//"))
            {
                // Any string containing "//" splits into at least three parts, so index 2 always
                // exists. It holds the text between the second and third slash.
                string[] sSplit = sUrl.Split('/').ToArray();
                //例：http://www.baidu.com:80/index.html
                if (sSplit[2].Contains(":"))
                {
                    ret = sSplit[2].Split(':').ToArray();
                }
            }
            return ret;
        }


        /// <summary>
        /// Normalises a group address to main/middle/sub, clamping each part to 0–31, 0–7 and
        /// 0–255. '/' takes precedence over space as the separator, and parts after the third are
        /// ignored. For example, "40/3/300" becomes "31/3/255", "1 2" becomes "1/2/0", and a lone
        /// "9" becomes "0/0/9".
        /// </summary>
        public static string CheckGroupAddress(string strTmp)
        {
            string strValue = "0/0/0";
            if (strTmp.Contains('/'))
            {
                string[] strs = strTmp.Split('/');
                // A string containing a separator always splits into at least two parts, so one of
                // these two branches always runs.
                if (strs.Length >= 3)
                {
                    strValue = IsNumStringMode(strs[0], 0, 0x1F) + "/" + IsNumStringMode(strs[1], 0, 7) + "/" + IsNumStringMode(strs[2], 0, 0xFF);
                }
                else if (strs.Length >= 2)
                {
                    strValue = IsNumStringMode(strs[0], 0, 0x1F) + "/" + IsNumStringMode(strs[1], 0, 7) + "/0";
                }
            }
            else if (strTmp.Contains(' '))
            {
                string[] strs = strTmp.Split(' ');
                if (strs.Length >= 3)
                {
                    strValue = IsNumStringMode(strs[0], 0, 0x1F) + "/" + IsNumStringMode(strs[1], 0, 7) + "/" + IsNumStringMode(strs[2], 0, 0xFF);
                }
                else if (strs.Length >= 2)
                {
                    strValue = IsNumStringMode(strs[0], 0, 0x1F) + "/" + IsNumStringMode(strs[1], 0, 7) + "/0";
                }
            }
            else
            {
                strValue = "0/0/" + IsNumStringMode(strTmp, 0, 0xFF);
            }
            return strValue;
        }


        /// <summary>
        /// Packs the normalised address into two bytes: main &lt;&lt; 3 plus middle, then sub. For
        /// example, "1/2/3" gives 0x0A and 0x03, so the result is "0A03". Clamping to 31 and 7
        /// first keeps the first byte at 255 or below.
        /// </summary>
        public static string GetKNXGroupAddressAsHex(string strValue)
        {
            string hex = "0000";
            strValue = CommonFunction.CheckGroupAddress(strValue);
            byte gp1 = Convert.ToByte(strValue.Split('/')[0]);
            byte gp2 = Convert.ToByte(strValue.Split('/')[1]);
            byte gp3 = Convert.ToByte(strValue.Split('/')[2]);
            byte value1 = Convert.ToByte((gp1 << 3) + gp2);
            byte value2 = Convert.ToByte(gp3);
            hex = value1.ToString("X2") + value2.ToString("X2");
            return hex;
        }


        /// <summary>
        /// Min and Max are in tenths. The parsed value, times 10 and rounded, is compared against
        /// them. For example, with Max 305 the input "31.2" gives 312 and returns "30.5", while
        /// "12.34" is in range and returns "12.3". Text that cannot be parsed returns "0.0".
        /// </summary>
        public static string isFloatType(string sf, int Min, int Max)
        {
            string fval = "0.0";
            float fv;
            if (float.TryParse(sf, out fv))
            {
                fval = fv.ToString("f1");
                int ival = Convert.ToInt32(fv * Math.Pow(10, 1));
                if (ival < Min)
                    return (Min / 10.0).ToString("f1");
                else if (ival > Max)
                    return (Max / 10).ToString() + "." + (Max % 10).ToString();
                else
                    return fval;

            }
            return fval;
        }



        /// <summary>
        /// The integer part is clamped to Min–Max and the fraction to 0–99, and the fraction is
        /// kept as typed. For example, "12.5" stays "12.5" and "12.123" becomes "12.99". A dot with
        /// an empty side gives "0.00". Without a dot, for example "200" with Max 180, the result is
        /// "180.00".
        /// </summary>
        public static string CheckLatitudeAndLongitude(string strTmp, int Min, int Max)
        {
            string strValue = "0.00";
            if (strTmp.Contains('.'))
            {
                string[] strs = strTmp.Split('.');
                if (strs.Length >= 2 && strs[0] != null && strs[0].Trim() != "" && strs[1] != null && strs[1].Trim() != "")
                {
                    string IntNum = IsNumStringMode(strs[0], Min, Max);
                    string FloatNum = IsNumStringMode(strs[1], 0, 99);
                    strValue = IntNum + "." + FloatNum;
                }
            }
            else
            {
                strValue = Convert.ToInt32(IsNumStringMode(strTmp, Min, Max)) + ".00";
            }
            return strValue;

        }

        /// <summary>
        /// Returns the text unchanged when it is numeric and within range, so "007" stays "007".
        /// Otherwise it returns the bound as a string. Empty, null and non-numeric input all give
        /// intStart.
        /// </summary>
        public static string IsNumStringMode(string strTmp, long intStart, long intEnd, DataGridViewCell cell = null)
        {
            if (strTmp == null || strTmp == "")
                return intStart.ToString();

            string str = strTmp.ToString();
            if (!ControlCommonFunction.IsNumeric(strTmp))
            {
                str = intStart.ToString();
                // When a grid cell is given, the corrected value is written back and the editing
                // control refreshed so the user sees the clamped value. The cell must belong to a
                // grid.
                if (cell != null)
                {
                    cell.Value = str;
                    cell.DataGridView.RefreshEdit();
                }
            }
            else if (Convert.ToInt64(strTmp) < intStart)
            {
                str = intStart.ToString();
                if (cell != null)
                {
                    cell.Value = str;
                    cell.DataGridView.RefreshEdit();
                }
            }
            else if (Convert.ToInt64(strTmp) > intEnd)
            {
                str = intEnd.ToString();
                if (cell != null)
                {
                    cell.Value = str;
                    cell.DataGridView.RefreshEdit();
                }
            }
            else
            {
                str = strTmp.ToString();
            }
            return str;
        }

        /// <summary>
        /// Pads on the left with zeros or truncates to keep the leftmost characters. For example,
        /// ("5", 3) gives "005" and ("12345", 3) gives "123". Null is treated as empty.
        /// </summary>
        public static string AddLeftZero(string data, int length)
        {
            if (data == null) data = "";
            while (data.Length < length)
            {
                data = "0" + data;
            }
            if (data.Length > length)
            {
                data = data.Substring(0, length);
            }
            return data;
        }

        /// <summary>
        /// Pads on the right instead. For example, ("5", 3) gives "500". Longer input is cut to its
        /// first length characters.
        /// </summary>
        public static string AddRightZero(string data, int length)
        {
            if (data == null) data = "";
            while (data.Length < length)
            {
                data = data + "0";
            }
            if (data.Length > length)
            {
                data = data.Substring(0, length);
            }
            return data;
        }

        /// <summary>
        /// Reads characters 16–17 of sid as a hex code and returns the matching localized text from
        /// entries 1036–1049. For example, "0D" is 13 and maps to entry 1045. Codes not listed, and
        /// ids shorter than 18 characters, give "". Non-hex characters there throw FormatException.
        /// </summary>
        public static string GetFunctionType(string sid)
        {
            string ret = "";
            if (sid != null && sid.Length >= 18)
            {
                int ftype = Convert.ToInt16(sid.Substring(16, 2), 16);
                if(ftype == 1) ret = ControlCommonCscont.myLanguageList[1036].CurrentDisplay;
                else if (ftype == 2) ret = ControlCommonCscont.myLanguageList[1037].CurrentDisplay;
                else if (ftype == 3) ret = ControlCommonCscont.myLanguageList[1038].CurrentDisplay;
                else if (ftype == 4) ret = ControlCommonCscont.myLanguageList[1039].CurrentDisplay;
                else if (ftype == 5) ret = ControlCommonCscont.myLanguageList[1040].CurrentDisplay;
                else if (ftype == 7) ret = ControlCommonCscont.myLanguageList[1041].CurrentDisplay;
                else if (ftype == 8) ret = ControlCommonCscont.myLanguageList[1042].CurrentDisplay;
                else if (ftype == 9) ret = ControlCommonCscont.myLanguageList[1043].CurrentDisplay;
                else if (ftype == 10) ret = ControlCommonCscont.myLanguageList[1044].CurrentDisplay;
                else if (ftype == 13) ret = ControlCommonCscont.myLanguageList[1045].CurrentDisplay;
                else if (ftype == 16) ret = ControlCommonCscont.myLanguageList[1046].CurrentDisplay;
                else if (ftype == 19) ret = ControlCommonCscont.myLanguageList[1047].CurrentDisplay;
                else if (ftype == 20) ret = ControlCommonCscont.myLanguageList[1048].CurrentDisplay;
                else if (ftype == 21) ret = ControlCommonCscont.myLanguageList[1049].CurrentDisplay;
            }
            return ret;
        }

        /// <summary>
        /// Writes the low 32 bits of m as eight hex digits, least significant byte first, into
        /// strTmp. For example, 0x12345678 gives "78563412". Higher bits are dropped, and the
        /// method always returns true.
        /// </summary>
        public static Boolean ConvertIntToByteArray(long m, ref string strTmp)
        {
            strTmp = "00000000";
            byte[] s = new byte[4];
            s[0] = (byte)(m & 0xFF);
            s[1] = (byte)((m & 0xFF00) >> 8);
            s[2] = (byte)((m & 0xFF0000) >> 16);
            s[3] = (byte)((m & 0xFF000000) >> 24);
            strTmp = s[0].ToString("X2") + s[1].ToString("X2") + s[2].ToString("X2") + s[3].ToString("X2");
            return true;
        }
        /// <summary>
        /// The last value ConvertDateTimeLong returned. It is kept so that every later call returns
        /// a larger value.
        /// </summary>
        static long LastTime = 0;
        /// <summary>  
        /// 获取当前时间戳  
        /// </summary>  
        /// <returns></returns>  
        public static long ConvertDateTimeLong()
        {
            // Counts tenths of a second since the fixed local-time epoch built here. Two calls
            // within the same tenth return t and then t + 1, so results strictly increase even
            // when the clock stalls or moves back.
            System.DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(2020, 1, 1));
            long t = (long)(Math.Round((DateTime.Now - time).TotalSeconds, 1) * 10);
            if (t <= LastTime)
                t = LastTime + 1;
            LastTime = t;
            return t;
        }

        /// <summary>
        /// Each channel is clamped to 0–255 and missing channels become 0. For example, "300,10"
        /// gives "255,10,0". A single value without commas goes into the third slot: "7" gives
        /// "0,0,7".
        /// </summary>
        public static string CheckRGBFormat(string strTmp)
        {
            string rgbstr = "0,0,0";
            if (strTmp.Contains(','))
            {
                string[] str_strip = strTmp.Split(',');
                if (str_strip.Length >= 3)
                {
                    rgbstr = IsNumStringMode(str_strip[0], 0, 0xFF) + "," + IsNumStringMode(str_strip[1], 0, 0xFF) + "," + IsNumStringMode(str_strip[2], 0, 0xFF);
                }
                else if (str_strip.Length >= 2)
                {
                    rgbstr = IsNumStringMode(str_strip[0], 0, 0xFF) + "," + IsNumStringMode(str_strip[1], 0, 0xFF) + ",0";
                }
            }
            else
            {
                rgbstr = "0,0," + IsNumStringMode(strTmp, 0, 0xFF);
            }
            return rgbstr;
        }
        /// <summary>
        /// Same as CheckRGBFormat with a fourth channel clamped to 0–100. For example, "1,2,3,150"
        /// gives "1,2,3,100", and a lone value goes into that fourth slot.
        /// </summary>
        public static string CheckRGBWFormat(string strTmp)
        {
            string rgbstr = "0,0,0,0";
            if (strTmp.Contains(','))
            {
                string[] str_strip = strTmp.Split(',');
                if (str_strip.Length >= 4)
                {
                    rgbstr = IsNumStringMode(str_strip[0], 0, 0xFF) + "," + IsNumStringMode(str_strip[1], 0, 0xFF) + "," + IsNumStringMode(str_strip[2], 0, 0xFF) + "," + IsNumStringMode(str_strip[3], 0, 100);
                }
                else if (str_strip.Length >= 3)
                {
                    rgbstr = IsNumStringMode(str_strip[0], 0, 0xFF) + "," + IsNumStringMode(str_strip[1], 0, 0xFF) + "," + IsNumStringMode(str_strip[2], 0, 0xFF) + ",0";
                }
                else if (str_strip.Length >= 2)
                {
                    rgbstr = IsNumStringMode(str_strip[0], 0, 0xFF) + "," + IsNumStringMode(str_strip[1], 0, 0xFF) + ",0,0";
                }
            }
            else
            {
                rgbstr = "0,0,0," + IsNumStringMode(strTmp, 0, 100);
            }
            return rgbstr;
        }




        /// <summary>
        /// time is in tenths of a second, capped at 36,000, which is one hour. The output is
        /// mm:ss.t; for example, 754 gives "01:15.4" and anything over the cap gives "60:00.0".
        /// </summary>
        public static string GetStringFrmTimeMs(int time)
        {
            string str = null;
            if (time > 36000)
                time = 36000;
            str = (time / 600).ToString("D2") + ":" + ((time / 10) % 60).ToString("D2") + "." + (time % 10).ToString();

            return str;
        }

        /// <summary>
        /// With ':', time is in seconds, capped at 3,600, and shown as minutes:seconds. For
        /// example, 125 gives "2:5", or "02:05" when isD2 is set. With '.', time is in tenths, and
        /// 125 gives "12.5". Any other separator returns "0", the separator and "0".
        /// </summary>
        public static string GetStringFromTime(int time, char strSplit = ':', bool isD2 = false)
        {
            string str = "0" + strSplit + "0";

            try
            {
                if (strSplit == ':')
                {
                    if (time > 3600)
                        time = 3600;
                    str = (time / 60).ToString(isD2 ? "D2" : "") + strSplit.ToString() + (time % 60).ToString(isD2 ? "D2" : "");
                }
                else if (strSplit == '.')
                {
                    str = (time / 10).ToString(isD2 ? "D2" : "") + strSplit.ToString() + (time % 10).ToString(isD2 ? "D2" : "");
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }

            return str;
        }




        /// <summary>
        /// Busy-waits on the calling thread for bytLen milliseconds, which can pace consecutive
        /// device requests. It returns at once when the device is reading its default configuration
        /// or bytLen is 0 or less.
        /// </summary>
        public static void TimeBetwnNext(int bytLen, DeviceBasic device)
        {
            try
            {
                if (device != null && device.isReadDefaultConfig)
                    return;
                DateTime dt1 = System.DateTime.Now;
                DateTime dt2 = System.DateTime.Now;

                // dt2 stays at the start time while dt1 advances, so Compare gives the elapsed
                // milliseconds. The loop spins the CPU without sleeping.
                while (Compare(dt1, dt2) < bytLen)
                {
                    dt1 = System.DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }

        }


        /// <summary>
        /// Changes the caller's array in place: everything from the first 0x00, and from the first
        /// run of three 0xFF bytes, is zeroed before decoding. For example, the bytes of "AB", a
        /// 0x00, then "C" give "AB". A leading 0x00 zeroes everything, so the result is "".
        /// </summary>
        public static string Byte2String(byte[] bytTmp)
        {
            string str = null;
            if (bytTmp == null || bytTmp.Length == 0)
                return "";

            try
            {
                for (int i = 0; i < bytTmp.Length; i++)
                {
                    if (bytTmp[i] == 0x00)
                    {
                        for (int j = i; j < bytTmp.Length; j++)
                        {
                            bytTmp[j] = 0x00;
                        }
                        break;
                    }
                }
                //针对KNX组地址设置名称处理，组地址名称是定长21字节，如果名称字符串小于21字节，则后面都填充FF(KeyString.AddressNameUpgrade)
                int i1 = 0;
                bool b1 = false;
                // Arrays shorter than three bytes skip this scan.
                for (int i = 0; i < bytTmp.Length - 2; i++)
                {
                    if (bytTmp[i] == 0xFF && bytTmp[i + 1] == 0xFF && bytTmp[i + 2] == 0xFF)
                    {
                        b1 = true;
                        i1 = i;
                        break;
                    }
                }
                if (b1 == true)
                {
                    for (int j = i1; j < bytTmp.Length; j++)
                    {
                        bytTmp[j] = 0x00;
                    }
                }
                // Decodes with the same ANSI code page that StringToByte encodes with, then strips
                // NULs and surrounding whitespace.
                str = System.Text.Encoding.Default.GetString(bytTmp);
                str = str.TrimStart('\0');
                str = str.TrimEnd('\0');
            }
            catch
            {

            }
            return str.Trim();
        }

        /// <summary>
        /// Returns 1 if bit index of b is set, otherwise 0. For example, GetBit(0x05, 2) gives 1.
        /// </summary>
        public static byte GetBit(int b, int index)
        {
            return (byte)(((b & (1 << index)) > 0) ? 1 : 0);
        }
        public static byte SetBit(byte b, int index)
        {
            return (byte)(b | (1 << index));
        }
        public static int SetBit(int b, int index)
        {
            return b | (1 << index);
        }
        public static byte ClearBit(byte b, int index)
        {
            // The mask is 0xFF without the chosen bit. For example, ClearBit(0x0F, 1) gives 0x0D.
            return (byte)(b & (0xff - (1 << index)));
        }

        public static int ClearBit(int b, int index)
        {
            // The mask is only 16 bits wide, so bits 16 and above of b are cleared as well. For
            // example, ClearBit(0x10001, 0) gives 0.
            return b & (0xffff - (1 << index));
        }

        public static byte ReverseBit(byte b, int index)
        {
            // XOR toggles the bit. For example, ReverseBit(0x05, 0) gives 0x04.
            return (byte)(b ^ (0x1 << index));
        }



        /// <summary>
        /// The first match wins. When both ids are non-zero, the current SubnetID/DeviceID is tried
        /// first, then the old pair. When either id is 0, a lookup happens only with a non-empty
        /// guid, which must also match. In every other case the result is null.
        /// </summary>
        public static DeviceBasic GetDeviceBySubnetIDAndDeviceID(byte SubnetID, byte DeviceID, ProjectStruct Project, System.Guid deviceguid)
        {
            DeviceBasic dev = null;
            if (SubnetID != 0 && DeviceID != 0)
            {
                dev = Project.myDeviceList.Where(d => d.SubnetID == SubnetID && d.DeviceID == DeviceID).FirstOrDefault();
                if (dev == null)
                {
                    dev = Project.myDeviceList.Where(d => d.OldSubnetID == SubnetID && d.OldDeviceID == DeviceID).FirstOrDefault();
                }

            }
            else
            {
                if (deviceguid != Guid.Empty)
                {
                    dev = Project.myDeviceList.Where(d => d.SubnetID == SubnetID && d.DeviceID == DeviceID && d.DeviceGuid == deviceguid).FirstOrDefault();
                    if (dev == null)
                    {
                        dev = Project.myDeviceList.Where(d => d.OldSubnetID == SubnetID && d.OldDeviceID == DeviceID && d.DeviceGuid == deviceguid).FirstOrDefault();
                    }
                }
            }


            return dev;
        }


        public static byte[] HexToByte(string hexStr)
        {
            byte[] sendBytes = null;
            // Commas and spaces are both treated as separators and removed. For example, "01,AB
            // ff" gives { 0x01, 0xAB, 0xFF }. A null string throws before the try.
            if (hexStr.Contains(","))
                hexStr = hexStr.Replace(",", " ");
            try
            {
                hexStr = hexStr.Replace(" ", "");
                if (hexStr.Length % 2 != 0)
                    hexStr += " ";
                sendBytes = new byte[hexStr.Length / 2];
                for (int i = 0; i < sendBytes.Length; i++)
                {
                    sendBytes[i] = Convert.ToByte(hexStr.Substring(i * 2, 2), 16);
                }
            }
            catch
            {
                return sendBytes;
            }
            return sendBytes;
        }

        /// <summary>
        /// Decodes UTF-16. With blnVerse, each byte pair of the caller's array is swapped in place
        /// first, so big-endian input can be decoded. NULs and surrounding whitespace are trimmed.
        /// </summary>
        public static string Byte22String(byte[] bytTmp, bool blnVerse)
        {
            string str = null;

            try
            {
                if (blnVerse == true)
                {
                    for (int i = 0; i < bytTmp.Length / 2; i++)
                    {
                        byte bytTemp = bytTmp[i * 2];
                        bytTmp[i * 2] = bytTmp[i * 2 + 1];
                        bytTmp[i * 2 + 1] = bytTemp;
                    }
                }

                System.Text.UnicodeEncoding AE = new System.Text.UnicodeEncoding();
                str = AE.GetString(bytTmp);
                str = str.TrimStart('\0');
                str = str.TrimEnd('\0');
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return str.Trim();


        }

        /// <summary>
        /// Encodes as UTF-16 little-endian. With blnVerse, each byte pair is swapped, giving
        /// big-endian order. A null string is caught, and the method returns null.
        /// </summary>
        public static byte[] StringTo2Byte(string InString, bool blnVerse)
        {
            byte[] bytTemp = null;
            try
            {
                bytTemp = System.Text.Encoding.Unicode.GetBytes(InString);
                if (blnVerse == true)
                {
                    for (int i = 0; i < bytTemp.Length / 2; i++)
                    {
                        byte bytTemp1 = bytTemp[i * 2];
                        bytTemp[i * 2] = bytTemp[i * 2 + 1];
                        bytTemp[i * 2 + 1] = bytTemp1;

                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            return bytTemp;

        }

        /// <summary>
        /// 获取指定年月周几在当月是第几个
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="WeekDay"></param>
        /// <param name="Weeks"></param>
        /// <returns></returns>
        public static byte GetData(int year, int month, int WeekDay, int Weeks)
        {
            try
            {
                DateTime dt = new DateTime(year, month, 1);
                int iDay = DateTime.DaysInMonth(year, month);//返回某年某月最大天数
                int data = 1;
                int weeks = 0;
                string Weekstr = "";
                // DayOfWeek 枚举型,表示星期.  Sunday 表示星期天,依此类推. 
                switch (WeekDay)
                {
                    case 0:
                        Weekstr = DayOfWeek.Sunday.ToString();
                        break;
                    case 1:
                        Weekstr = DayOfWeek.Monday.ToString();
                        break;
                    case 2:
                        Weekstr = DayOfWeek.Tuesday.ToString();
                        break;
                    case 3:
                        Weekstr = DayOfWeek.Wednesday.ToString();
                        break;
                    case 4:
                        Weekstr = DayOfWeek.Thursday.ToString();
                        break;
                    case 5:
                        Weekstr = DayOfWeek.Friday.ToString();
                        break;
                    case 6:
                        Weekstr = DayOfWeek.Saturday.ToString();
                        break;
                }

                for (int i = 0; i < iDay; i++)
                {
                    DateTime dt2 = dt.AddDays(i);//得到某年某月的每一天，例如11月5号。
                    DayOfWeek week = dt2.DayOfWeek;//得到某年某月某天的星期几。
                    if (week.ToString().Equals(Weekstr))
                    {
                        if (weeks == Weeks)
                        {
                            data = i + 1;
                            break;
                        }
                    }
                    // The counter moves up after the Sunday has been checked, so a Sunday belongs
                    // to the week that ends on it.
                    if (week == DayOfWeek.Sunday)
                        weeks++;
                }
                return Convert.ToByte(data);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                return 1;
            }
        }
    }
}
