/*
 * Static helpers that tolerate null input for collections, strings and files, plus Shift_JIS byte
 * counting and numeric parsing. Most helpers return an empty or default result for null arguments
 * instead of throwing. GetByteLength relies on Encoding_ShiftJIS.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace CommonParts
{
    /// <summary>
    /// 汎用のユーティリティクラスです
    /// </summary>
    public static class CommonFunc
    {
        /// <summary>
        /// Shift_JISエンコーディング
        /// </summary>
        public static Encoding Encoding_ShiftJIS
        {
            // Looks up code page 932 on every access.
            get { return Encoding.GetEncoding(932); }
        }

        /// <summary>
        /// リストの末尾に追加します
        /// </summary>
        public static void Concat<T>(List<T> list, IEnumerable<T> addList)
        {
            if (addList != null)
            {
                list.AddRange(addList);
            }
        }

        /// <summary>
        /// 辞書に要素を写します。同じキーはbOverwriteのときだけ上書き
        /// </summary>
        public static void Copy<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IDictionary<TKey, TValue> source, bool bOverwrite)
        {
            if (source == null)
            {
                return;
            }
            foreach (KeyValuePair<TKey, TValue> pair in source)
            {
                // With bOverwrite false, a key already in the dictionary keeps its value; with
                // true, the source value replaces it.
                if (bOverwrite || !dictionary.ContainsKey(pair.Key))
                {
                    dictionary[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>
        /// 要素の型を基底型に変えたリストを返します
        /// </summary>
        public static List<TBase> Downcast<TBase, TDerived>(IEnumerable<TDerived> list) where TDerived : TBase
        {
            // Null gives an empty list; otherwise each element is cast to TBase and copied into a
            // new list.
            return list == null ? new List<TBase>() : list.Select(item => (TBase)item).ToList();
        }

        /// <summary>
        /// 要素を区切り文字で連結します
        /// </summary>
        public static string Join<T>(IEnumerable<T> values, string strSeparator)
        {
            // The argument order differs between the two Join overloads: values come first here,
            // and the separator comes first in the next one.
            return values == null ? string.Empty : string.Join(strSeparator, values);
        }

        /// <summary>
        /// 文字列を区切り文字で連結します
        /// </summary>
        public static string Join(string strSeparator, IEnumerable<string> values)
        {
            return values == null ? string.Empty : string.Join(strSeparator, values);
        }

        /// <summary>
        /// キーがなければ既定値を返します
        /// </summary>
        public static TValue GetValueSafety<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            // A null dictionary or key gives default(TValue), which for a value type cannot be
            // told apart from a stored default value.
            return (dictionary != null && key != null && dictionary.TryGetValue(key, out value)) ? value : default(TValue);
        }

        /// <summary>
        /// nullなら空文字を返します
        /// </summary>
        public static string ToString(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// ファイルの内容を読み込みます
        /// </summary>
        public static StringBuilder ReadStringFromFile(string strFilePath)
        {
            // File.ReadAllText detects a byte order mark and otherwise reads the file as UTF-8.
            return new StringBuilder(File.ReadAllText(strFilePath));
        }

        /// <summary>
        /// 拡張子を除いたパスを返します
        /// </summary>
        public static string GetPathRemoveExtention(string strPath)
        {
            // Only the last extension is removed: dir\a.b.txt becomes dir\a.b.
            return Path.Combine(Path.GetDirectoryName(strPath), Path.GetFileNameWithoutExtension(strPath));
        }

        /// <summary>
        /// Shift_JISでのバイト長を返します
        /// </summary>
        public static int GetByteLength(string strValue)
        {
            // Null counts as 0 bytes; full-width characters take two bytes, so "Aあ" is 3.
            return Encoding_ShiftJIS.GetByteCount(strValue ?? string.Empty);
        }

        /// <summary>
        /// 数値に変換し、小数点以下の桁数を返します
        /// </summary>
        public static bool TryGetDigit(string strValue, out double dValue, out int nDecimals)
        {
            nDecimals = 0;
            string strText = (strValue ?? string.Empty).Trim();
            // Parsed with the invariant culture, so '.' is the decimal separator on every locale;
            // on failure, dValue is 0 and nDecimals is 0.
            if (!double.TryParse(strText, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                return false;
            }
            int nPoint = strText.IndexOf('.');
            if (nPoint >= 0)
            {
                // Counts the characters after the point, trailing zeros included: "1.250" gives
                // 1.25 and 3, while "12" gives 0.
                nDecimals = strText.Length - nPoint - 1;
            }
            return true;
        }
    }
}
