/*
 * Holds the program-wide settings and reads and writes single values in an INI file with plain
 * text handling. Both methods read the whole file on every call and track the current section from
 * bracketed header lines. Section and key names match without regard to case. Callers pass
 * API.sIniFile as filePath; DataHelperLocal reads its [Local] connection settings this way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace POS
{
    /// <summary>
    /// 全局设置与 INI 文件读写（按 GetPrivateProfileString 的规则：节名、键名不分大小写，值去掉两边空白；文件按 UTF-8 读写）
    /// </summary>
    public static class API
    {
        /// <summary>Set.Ini 的完整路径</summary>
        public static string sIniFile;
        /// <summary>总部服务器地址（[Remote] Server）</summary>
        public static string strServer;
        /// <summary>数据交换间隔，秒（[Remote] TimeSeq * 60）</summary>
        public static int dTime;

        /// <summary>
        /// 读 INI：[section] key 的值，文件、节或键不存在时得 ""
        /// </summary>
        public static string IniReadValue(string section, string key, string filePath)
        {
            if (!File.Exists(filePath))
                return "";
            string sSection = "";
            foreach (string sLine in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string s = sLine.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    // Header text is trimmed inside the brackets, so " [ Remote ] " names section
                    // "Remote"; lines before any header belong to section "".
                    sSection = s.Substring(1, s.Length - 2).Trim();
                    continue;
                }
                int iPos = s.IndexOf('=');
                if (iPos <= 0 || !string.Equals(sSection, section, StringComparison.OrdinalIgnoreCase))
                    continue;
                // Lines with no '=' or starting with '=' are skipped, and the first matching key
                // wins: "TimeSeq = 5 " gives "5".
                if (string.Equals(s.Substring(0, iPos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return s.Substring(iPos + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// 写 INI：文件、节不存在时建立，键存在时替换，否则加在该节末尾
        /// </summary>
        public static void IniWriteValue(string section, string key, string value, string filePath)
        {
            List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath, Encoding.UTF8)) : new List<string>();
            string sNewLine = key + "=" + value;
            int iSectionEnd = -1;        //本节最后一个非空行
            bool bInSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    bInSection = string.Equals(s.Substring(1, s.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (bInSection) iSectionEnd = i;
                    continue;
                }
                if (!bInSection)
                    continue;
                // Blank lines do not move iSectionEnd, so a new key goes after the last entry and
                // before blank lines: in "[Remote]", "Server=x", "", "[Local]", TimeSeq=5 is
                // inserted at index 2.
                if (s.Length > 0) iSectionEnd = i;
                int iPos = s.IndexOf('=');
                if (iPos > 0 && string.Equals(s.Substring(0, iPos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // An existing key keeps its spelling but loses surrounding whitespace, and the
                    // first match ends the search.
                    lines[i] = s.Substring(0, iPos).Trim() + "=" + value;
                    File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
                    return;
                }
            }
            if (iSectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(sNewLine);
            }
            else
            {
                lines.Insert(iSectionEnd + 1, sNewLine);
            }
            // Written as UTF-8 without a byte order mark; reading with Encoding.UTF8 accepts files
            // with or without one.
            File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
        }
    }
}
