using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace CommonUserControl
{
    /// <summary>
    /// 控件公用常量：界面顏色、任務委託、語言與默認配置文件
    /// </summary>
    public static class ControlCommonCscont
    {
        public delegate void TaskDelegate();
        public delegate void TaskDelegateWithobject(object obj);

        public static Color BorderColor = Color.FromArgb(187, 187, 187);
        public static Color SelectedColorBlue = Color.FromArgb(0, 122, 204);
        public static Color DisableColor = Color.FromArgb(230, 230, 230);

        /// <summary>
        /// 語言：1 為中文，其它為英文
        /// </summary>
        public static int LanguageID { get; set; }

        /// <summary>
        /// 默認配置文件（程序目錄下 Default.ini）
        /// </summary>
        public static IniFile DefaultIni = new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default.ini"));

        /// <summary>
        /// 界面文本表，以文本編號為下標
        /// </summary>
        public static IList<LanguageText> myLanguageList = new List<LanguageText>();

        /// <summary>
        /// 讀入文本表：每行 "編號<Tab>英文<Tab>中文"，空行和 # 開頭的行跳過
        /// </summary>
        public static void LoadLanguageList(string path)
        {
            List<LanguageText> list = new List<LanguageText>();
            foreach (string line in File.ReadAllLines(IniFile.LocalPath(path)))
            {
                if (line.Trim() == "" || line.StartsWith("#")) continue;
                string[] parts = line.Split('\t');
                if (parts.Length < 3)
                    throw new FormatException("Language line needs ID, English and Chinese text: " + line);
                int id = Convert.ToInt32(parts[0]);
                while (list.Count <= id) list.Add(new LanguageText(list.Count, "", ""));
                list[id] = new LanguageText(id, parts[1], parts[2]);
            }
            myLanguageList = list;
        }
    }

    /// <summary>
    /// 一條界面文本（中英文）
    /// </summary>
    public class LanguageText
    {
        public LanguageText(int id, string english, string chinese)
        {
            ID = id;
            English = english;
            Chinese = chinese;
        }

        public int ID { get; private set; }
        public string English { get; private set; }
        public string Chinese { get; private set; }

        /// <summary>
        /// 按當前語言顯示的文本
        /// </summary>
        public string CurrentDisplay
        {
            get { return ControlCommonCscont.LanguageID == 1 ? Chinese : English; }
        }

        public override string ToString()
        {
            return CurrentDisplay;
        }
    }

    /// <summary>
    /// ini 配置文件讀取
    /// </summary>
    public class IniFile
    {
        public IniFile(string path)
        {
            FilePath = path;
        }

        public string FilePath { get; private set; }

        /// <summary>
        /// 讀取 [section] 下 key 的值，文件、節或鍵不存在時返回 def
        /// </summary>
        public string IniReadValue(string section, string key, string def)
        {
            string file = LocalPath(FilePath);
            if (!File.Exists(file)) return def;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                    inSection = string.Equals(line.TrimStart('[').TrimEnd(']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.Contains("="))
                {
                    int i = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(i + 1).Trim();
                }
            }
            return def;
        }

        /// <summary>
        /// Windows 路徑的 '\' 換成本機的分隔符
        /// </summary>
        internal static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
