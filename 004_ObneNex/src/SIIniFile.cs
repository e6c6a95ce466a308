using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObneNex
{
    /// <summary>
    /// ini 文件读写（[section] key=value），托管实现
    /// </summary>
    public static class SIIniFile
    {
        public static string GetLocalSysParam(string section, string key, string defValue, string fileName)
        {
            if (!File.Exists(fileName))
            {
                return defValue;
            }
            string cur = null;
            foreach (string raw in File.ReadAllLines(fileName, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    cur = line.Substring(1, line.Length - 2).Trim();
                }
                else if (cur != null && string.Equals(cur, section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                {
                    int p = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, p).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(p + 1).Trim();
                    }
                }
            }
            return defValue;
        }

        public static void SetLocalSysParam(string section, string key, string value, string fileName)
        {
            List<string> lines = File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName, Encoding.Default)) : new List<string>();
            int secAt = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (secAt >= 0) { end = i; break; }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase)) secAt = i;
                }
                else if (secAt >= 0 && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(fileName, lines.ToArray(), Encoding.Default);
                    return;
                }
            }
            if (secAt < 0)
            {
                lines.Add("[" + section + "]");
                end = lines.Count;
            }
            lines.Insert(end, key + "=" + value);
            File.WriteAllLines(fileName, lines.ToArray(), Encoding.Default);
        }
    }
}
