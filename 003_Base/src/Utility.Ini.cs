/*
 * Reads string values from UTF-8 INI files and converts local date-time parts to seconds since
 * 1970 UTC. Each file is parsed once into a map keyed by section and key. The map is kept in a
 * shared cache until the file's last write time changes, and then the file is parsed again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public partial class Utility
{
    // 読み込んだ INI ファイル（パスと更新時刻で再読込を判断する）
    private static readonly Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>> s_iniCache =
        new Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>>();

    /// <summary>
    /// INI ファイル（UTF-8）から文字列を読み込む。セクション名・キー名は大文字小文字を区別しない。
    /// ファイル・セクション・キーが無いときは空文字列を返す。
    /// </summary>
    public static string ReadStringFromIniFile(string path, string section, string key)
    {
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }
        // Backslashes become slashes only where the platform separator is '/', and the converted
        // path is also the cache key.
        if (Path.DirectorySeparatorChar == '/')
        {
            path = path.Replace('\\', '/');
        }
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        DateTime time = File.GetLastWriteTimeUtc(path);
        Dictionary<string, string> values;
        // The lock guards the shared cache. A parsed map is never changed afterwards, only
        // replaced, so it is read outside the lock.
        lock (s_iniCache)
        {
            KeyValuePair<DateTime, Dictionary<string, string>> entry;
            if (!s_iniCache.TryGetValue(path, out entry) || entry.Key != time)
            {
                entry = new KeyValuePair<DateTime, Dictionary<string, string>>(time, ParseIni(path));
                s_iniCache[path] = entry;
            }
            values = entry.Value;
        }
        string value;
        // Lookup keys join section and key with a newline, e.g. "LOADER\nKisyuCount", and the map
        // compares them ignoring case.
        return values.TryGetValue(section + "\n" + key, out value) ? value : string.Empty;
    }

    private static Dictionary<string, string> ParseIni(string path)
    {
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string section = string.Empty;
        foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
        {
            string line = raw.Trim();
            // Lines starting with ';' are comments. Lines before any section header are stored
            // under the empty section name.
            if (line.Length == 0 || line[0] == ';')
            {
                continue;
            }
            if (line[0] == '[')
            {
                int end = line.IndexOf(']');
                // The section name is the text up to the first ']', or the rest of the line when
                // there is none; "[]" gives the empty name.
                section = (end > 0 ? line.Substring(1, end - 1) : line.Substring(1)).Trim();
                continue;
            }
            int eq = line.IndexOf('=');
            // Lines with no '=', or with nothing before it, are skipped.
            if (eq <= 0)
            {
                continue;
            }
            string name = section + "\n" + line.Substring(0, eq).Trim();
            string value = line.Substring(eq + 1).Trim();
            // One pair of enclosing double quotes is removed, so "a b" yields a b.
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                value = value.Substring(1, value.Length - 2);
            }
            // When a section and key appear twice, the first value is kept.
            if (!values.ContainsKey(name))
            {
                values.Add(name, value);
            }
        }
        return values;
    }

    /// <summary>
    /// 現地時刻の年月日時分秒を 1970/01/01 からの秒数（UTC）にする
    /// </summary>
    public static long GetTime(int year, int month, int day, int hour, int minute, int second)
    {
        DateTime local = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local);
        // For example, on a machine at UTC+9, 1970/01/01 09:00:00 local gives 0.
        return (long)(local.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
