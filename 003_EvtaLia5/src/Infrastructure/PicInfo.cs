/*
 * Describes one image for panel download and gives string views of its numeric fields for grids
 * and files. The text properties convert through ID/Name tables that are read once from the
 * template database and cached per table. Unknown IDs show as numbers, and unknown names are
 * parsed as numbers or otherwise ignored. The image itself travels as Base64 PNG text.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace EvtaLia._5
{
    /// <summary>
    /// 一张按键/页面图片（DLP、MPT 面板下载用）
    /// 文字属性与数字属性互相对应：ModeStr↔Mode（ImageShowMode），ButtonModeStr↔ButtonMode（WorkMode），
    /// ButtonIDStr↔ButtonID（ButtonList），ImgStr↔Img（PNG 的 Base64 文字），ImgSizeStr↔Width*Height
    /// </summary>
    [Serializable]
    public class PicInfo
    {
        public int Type = 0;                //0 普通，1 静电容电池（Fineline），2 类型 11/12
        public int Mode = 0;                //ImageShowMode.ID：0 页面图片，1 按键图片，20 MPT-LC，32 同步下载
        public int ButtonID = 0;            //ButtonList.ID
        public int ButtonMode = 0;          //WorkMode.ID
        public string ButtonStatus = "";    //ImagePosition.ImageName
        public int PageID = 0;              //页号，从 0 开始
        public int LeftorRight = 0;         //0 左按键，1 右按键
        public int SingleorCombin = 0;      //0 单键，1 组合键
        public int ImagPosition = 0;
        public int ImageID = 0;
        /// <summary>
        /// Held as an Image object; ImgStr converts it to and from text.
        /// </summary>
        public Image Img = null;
        public int Width = 0;
        public int Height = 0;
        public string Remark = "";

        public string ModeStr
        {
            // NameOf falls back to the number as text; for example, a Mode of 7 missing from
            // ImageShowMode shows "7".
            get { return NameOf("ImageShowMode", Mode); }
            // IdOf takes the ID of the first matching name, then a number parsed from the text,
            // and otherwise keeps the current value, so "abc" leaves Mode unchanged.
            set { Mode = IdOf("ImageShowMode", value, Mode); }
        }

        public string ButtonModeStr
        {
            get { return NameOf("WorkMode", ButtonMode); }
            set { ButtonMode = IdOf("WorkMode", value, ButtonMode); }
        }

        public string ButtonIDStr
        {
            get { return NameOf("ButtonList", ButtonID); }
            set { ButtonID = IdOf("ButtonList", value, ButtonID); }
        }

        //页号显示为 1 开始的数字
        public string PageIDStr
        {
            get { return (PageID + 1).ToString(); }
            // For example, "3" sets PageID to 2; non-numeric text is ignored.
            set { int i; if (int.TryParse(value, out i)) PageID = i - 1; }
        }

        public string LeftorRightStr
        {
            // Chooses the Chinese or English label array by program language and indexes it with
            // LeftorRight.
            get { return PublicVariable.ProgramLanguage == PublicVariable.constChanese ? PublicVariable.strButtonChoose[LeftorRight] : PublicVariable.strButtonChooseEng[LeftorRight]; }
            // The index-1 text in either language sets 1; any other text sets 0.
            set { LeftorRight = (value == PublicVariable.strButtonChoose[1] || value == PublicVariable.strButtonChooseEng[1]) ? 1 : 0; }
        }

        //[Public] 00080 单键，00081 组合键
        public string SingleorCombinStr
        {
            get { return PublicVariable.iniOthers.ReadValue("Public", SingleorCombin == 1 ? "00081" : "00080"); }
            // Only the current language's 00081 text means combined; any other text sets 0.
            set { SingleorCombin = value == PublicVariable.iniOthers.ReadValue("Public", "00081") ? 1 : 0; }
        }

        public string ImgSizeStr
        {
            get { return Width.ToString() + "*" + Height.ToString(); }
            set
            {
                // Expects width*height; for example, "320*240" sets Width 320 and Height 240. Text
                // without "*", or with non-numbers, throws.
                string[] wh = value.Split('*');
                Width = Convert.ToInt32(wh[0].Trim());
                Height = Convert.ToInt32(wh[1].Trim());
            }
        }

        public string ImgStr
        {
            get
            {
                if (Img == null)
                    return "";
                using (MemoryStream ms = new MemoryStream())
                {
                    // Encodes as PNG on every call, whatever format the image came from.
                    Img.Save(ms, ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            set
            {
                // The stream is left open because a Bitmap built from a stream needs that stream
                // for as long as the image lives.
                Img = (value == null || value == "") ? null : new Bitmap(new MemoryStream(Convert.FromBase64String(value)));
            }
        }

        //模板库中 ID 与名称的对应（读取一次）
        private static Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();

        /// <summary>
        /// Loads a table's ID/Name pairs once under a lock and keeps them for the rest of the
        /// process, so later database changes are not seen. Duplicate IDs keep the last name read,
        /// and the table name goes into the SQL text as given.
        /// </summary>
        private static Dictionary<int, string> Table(string table)
        {
            lock (names)
            {
                if (!names.ContainsKey(table))
                {
                    Dictionary<int, string> d = new Dictionary<int, string>();
                    OleDbDataReader reader = OledbHelper.ExecuteReader("select ID,[Name] from " + table + " order by ID", OledbHelper.DbConnString);
                    while (reader.Read())
                        d[Convert.ToInt32(reader.GetValue(0))] = reader.GetValue(1).ToString();
                    reader.Close();
                    names[table] = d;
                }
                return names[table];
            }
        }

        private static string NameOf(string table, int id)
        {
            string name;
            return Table(table).TryGetValue(id, out name) ? name : id.ToString();
        }

        private static int IdOf(string table, string name, int old)
        {
            // Enumerates the cached pairs, so when names repeat, the first one found wins.
            foreach (KeyValuePair<int, string> kv in Table(table))
            {
                if (kv.Value == name)
                    return kv.Key;
            }
            int i;
            return int.TryParse(name, out i) ? i : old;
        }
    }
}
