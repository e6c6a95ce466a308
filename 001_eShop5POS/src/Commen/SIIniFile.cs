using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace eShop5POS.Commen
{
    /// <summary>
    /// ini 配置文件读写（托管实现，规则同 Windows 的 GetPrivateProfileString/WritePrivateProfileString：
    /// 节名和键名不分大小写，值去掉首尾空白和成对引号；文件按 GBK 读写，带 BOM 的按 BOM 读）
    /// </summary>
    public static class SIIniFile
    {
        private static readonly object _lock = new object();

        private static Encoding FileEncoding
        {
            get { return Encoding.GetEncoding(936); }
        }

        private static List<string> ReadLines(string filePath, out Encoding encoding)
        {
            List<string> lines = new List<string>();
            encoding = FileEncoding;
            if (!File.Exists(filePath))
            {
                return lines;
            }
            using (StreamReader sr = new StreamReader(filePath, encoding, true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                encoding = sr.CurrentEncoding;
            }
            return lines;
        }

        private static bool IsSection(string line, out string name)
        {
            string t = line.Trim();
            name = null;
            if (t.StartsWith("[") && t.IndexOf(']') > 0)
            {
                name = t.Substring(1, t.IndexOf(']') - 1).Trim();
                return true;
            }
            return false;
        }

        private static bool IsKey(string line, string key, out string value)
        {
            value = null;
            int pos = line.IndexOf('=');
            if (pos < 0 || line.TrimStart().StartsWith(";"))
            {
                return false;
            }
            if (!string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            value = line.Substring(pos + 1).Trim();
            return true;
        }

        /// <summary>
        /// 读取ini参数，节或键不存在时返回默认值
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            lock (_lock)
            {
                Encoding encoding;
                bool inSection = false;
                foreach (string line in ReadLines(filePath, out encoding))
                {
                    string name, value;
                    if (IsSection(line, out name))
                    {
                        inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    }
                    else if (inSection && IsKey(line, key, out value))
                    {
                        if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                        {
                            value = value.Substring(1, value.Length - 2);
                        }
                        return value;
                    }
                }
                return def ?? string.Empty;
            }
        }

        /// <summary>
        /// 写入ini参数，文件、节或键不存在时新建；成功返回1，失败返回0
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            lock (_lock)
            {
                try
                {
                    Encoding encoding;
                    List<string> lines = ReadLines(filePath, out encoding);
                    string newLine = key + "=" + value;
                    int sectionLine = -1;
                    int lastLine = -1;
                    for (int i = 0; i < lines.Count; i++)
                    {
                        string name, old;
                        if (IsSection(lines[i], out name))
                        {
                            if (sectionLine >= 0)
                            {
                                break;
                            }
                            if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
                            {
                                sectionLine = i;
                                lastLine = i;
                            }
                        }
                        else if (sectionLine >= 0)
                        {
                            if (IsKey(lines[i], key, out old))
                            {
                                lines[i] = newLine;
                                sectionLine = -2;
                                break;
                            }
                            if (lines[i].Trim().Length > 0)
                            {
                                lastLine = i;
                            }
                        }
                    }
                    if (sectionLine == -1)
                    {
                        lines.Add("[" + section + "]");
                        lines.Add(newLine);
                    }
                    else if (sectionLine >= 0)
                    {
                        lines.Insert(lastLine + 1, newLine);
                    }
                    File.WriteAllLines(filePath, lines.ToArray(), encoding);
                    return 1;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
