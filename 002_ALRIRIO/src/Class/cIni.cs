/*
 * Reads and writes key=value entries in an INI file by loading every line on each call and
 * locating the entry with FindKey. For writes, the whole file is then rewritten. A missing or
 * unreadable file reads as no lines, so lookups return an empty string and a write creates the
 * file. Section and key names match case-insensitively, and blank lines and lines starting with
 * ';' are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ALRIRIO.Class.CINIread
{
    /// <summary>
    /// INIファイルの読み書きクラス(UTF-8、セクション名・キー名の大文字小文字は区別しない。
    /// GetPrivateProfileString/WritePrivateProfileStringと同じ振る舞い)
    /// </summary>
    public class cIni
    {
        /// <summary>
        /// INIファイルのパス
        /// </summary>
        private readonly string m_strPath;

        public cIni(string strPath)
        {
            m_strPath = strPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 値を読み込みます。セクションかキーがなければ空文字
        /// </summary>
        public string GetIniString(string strSection, string strKey)
        {
            List<string> lines = ReadLines();
            int nLine = FindKey(lines, strSection, strKey, out int nSectionEnd);
            if (nLine < 0)
            {
                return string.Empty;
            }
            // Everything after the first '=' is trimmed and one pair of surrounding quotes is
            // removed: Name = "a b" gives a b.
            string strValue = lines[nLine].Substring(lines[nLine].IndexOf('=') + 1).Trim();
            if (strValue.Length >= 2 && strValue[0] == '"' && strValue[strValue.Length - 1] == '"')
            {
                strValue = strValue.Substring(1, strValue.Length - 2);
            }
            return strValue;
        }

        /// <summary>
        /// 値を書き込みます。セクションやファイルがなければ作成します
        /// </summary>
        public void SetIniString(string strSection, string strKey, string strValue)
        {
            List<string> lines = ReadLines();
            int nLine = FindKey(lines, strSection, strKey, out int nSectionEnd);
            // Written without spaces or quotes; a found line is replaced as a whole.
            string strEntry = strKey + "=" + strValue;
            if (nLine >= 0)
            {
                lines[nLine] = strEntry;
            }
            else if (nSectionEnd >= 0)
            {
                // Example: with lines [A], x=1, a blank line and [B], a new key y is inserted at
                // index 2, after x=1 and before the blank line.
                lines.Insert(nSectionEnd, strEntry);
            }
            else
            {
                lines.Add("[" + strSection + "]");
                lines.Add(strEntry);
            }
            // Saved as UTF-8 without a byte order mark.
            File.WriteAllLines(m_strPath, lines, new UTF8Encoding(false));
        }

        private List<string> ReadLines()
        {
            try
            {
                // A missing file raises FileNotFoundException, which is an IOException, so it
                // reads as empty.
                return new List<string>(File.ReadAllLines(m_strPath, Encoding.UTF8));
            }
            catch (IOException)
            {
                return new List<string>();
            }
            catch (UnauthorizedAccessException)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// キーの行番号を返します(なければ-1)。nSectionEndはセクション最後の値の次の行(セクションがなければ-1)
        /// </summary>
        private static int FindKey(List<string> lines, string strSection, string strKey, out int nSectionEnd)
        {
            nSectionEnd = -1;
            bool bInSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string strLine = lines[i].Trim();
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    // A repeated section header re-enters the section, so later blocks are
                    // searched too and nSectionEnd ends up in the last one.
                    bInSection = string.Equals(strLine.Substring(1, strLine.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                    if (bInSection)
                    {
                        nSectionEnd = i + 1;
                    }
                    continue;
                }
                if (!bInSection || strLine.Length == 0 || strLine[0] == ';')
                {
                    continue;
                }
                // Moved past value lines only, so trailing blank lines and comments stay after an
                // inserted entry.
                nSectionEnd = i + 1;
                int nEqual = strLine.IndexOf('=');
                // The condition nEqual > 0 skips lines that start with '='.
                if (nEqual > 0 && string.Equals(strLine.Substring(0, nEqual).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
