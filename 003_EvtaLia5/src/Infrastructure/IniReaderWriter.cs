/*
 * Reads and writes key=value settings in a UTF-8 INI text file, reading the whole file on each
 * call and rewriting it whole on each write. Section and key names compare without case, and lines
 * starting with ";" are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EvtaLia._5
{
    /// <summary>
    /// INI 文件读写（替代 Win32 GetPrivateProfileString / WritePrivateProfileString）
    /// 路径中的 "\" 转换为当前平台的目录分隔符；键不存在时返回 ""
    /// </summary>
    public class IniReaderWriter
    {
        private readonly string path;

        public IniReaderWriter(string iniPath)
        {
            path = iniPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string ReadValue(string section, string key)
        {
            return ReadValue(section, key, "");
        }

        public string ReadValue(string section, string key, string def)
        {
            // A missing file gives the default value instead of an error.
            if (!File.Exists(path))
                return def;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    // The name is taken between "[" and any trailing "]". A later header with the
                    // same name turns matching back on, so repeated sections are searched too, and
                    // the first matching key wins.
                    inSection = string.Equals(line.TrimEnd(']').Substring(1).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.Contains("=") && !line.StartsWith(";"))
                {
                    int pos = line.IndexOf('=');
                    string value = line.Substring(pos + 1).Trim();
                    //与 GetPrivateProfileString 相同：去掉两端的引号
                    if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
                        value = value.Substring(1, value.Length - 2);
                    // The value is trimmed and unquoted before the key is compared; for example,
                    // name = "A B" returns A B.
                    if (string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return value;
                }
            }
            return def;
        }

        public void WriteValue(string section, string key, string value)
        {
            // The loop finds the target section and its last key line. insertAt ends on the header
            // or on that last key, so a new key goes right after the section's existing keys.
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            int sectionLine = -1, insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Stops at the first header after the target section, so only the first
                    // section with that name is searched or changed.
                    if (sectionLine >= 0)
                        break;
                    if (string.Equals(line.TrimEnd(']').Substring(1).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        sectionLine = insertAt = i;
                }
                else if (sectionLine >= 0 && line.Contains("=") && !line.StartsWith(";"))
                {
                    insertAt = i;
                    if (string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The replaced line loses its original spacing, and the value is written
                        // as given, without quotes.
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
                        return;
                    }
                }
            }
            // If the section is missing, its header is appended and the key goes right after it.
            // For example, writing Count=3 to a file without [Default] adds [Default] and Count=3
            // as the last two lines.
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count - 1;
            }
            lines.Insert(insertAt + 1, key + "=" + value);
            // Creates the folder only on this path, where the file may not exist yet.
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }
    }
}
