/*
 * Loads a settings section that holds a Count key and the keys Block1…BlockCount into a list of
 * fixed-width string arrays. Each array has one function code per slot. Derived classes supply the
 * section name and the width, then look codes up by 1-based block number and 0-based slot.
 * ReadFromFile rebuilds the list from scratch on each call, so lookups reflect only the last read.
 * Lookups outside the loaded range return null or false rather than throwing.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// 機種設定ファイルの1セクションで指定するファンクションコードグループ。
    /// キー Count:ブロック数、Block{n}(n=1～Count):ブロックnのファンクションコードをカンマ区切りで並べたもの
    /// (1ブロックにコード数分)。ブロック番号はステップ番号・出力選択番号など派生クラスが決める
    /// </summary>
    public abstract class CustomizableLogicFunctionCodeGroup
    {
        /// <summary>キー:Count</summary>
        private const string INI_KEY_COUNT = "Count";

        /// <summary>キー:Block{n}</summary>
        private const string INI_KEY_BLOCK_FORMAT = "Block{0}";

        /// <summary>1ブロック内のコード数</summary>
        private readonly int m_nCodeInGroup;

        /// <summary>ブロックごとのファンクションコード(インデックス=ブロック番号-1)</summary>
        private readonly List<string[]> m_blockList = new List<string[]>();

        /// <summary>
        /// セクション
        /// </summary>
        protected abstract string IniSection { get; }

        /// <summary>
        /// ブロック数
        /// </summary>
        public int BlockNum
        {
            // This equals the Count read from the file, or 0 when Count is missing, zero or
            // negative, because the read loop then never runs.
            get { return m_blockList.Count; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nCodeInGroup">1ブロック内のコード数</param>
        protected CustomizableLogicFunctionCodeGroup(int nCodeInGroup)
        {
            // This is the fixed number of slots in every block array, whatever the file line
            // contains.
            m_nCodeInGroup = nCodeInGroup;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="reader">IniFileReader</param>
        internal virtual void ReadFromFile(CIniReadCustom reader)
        {
            // Clearing first means a second read replaces the blocks instead of appending after
            // the old ones.
            m_blockList.Clear();
            int nCount = reader.GetIniInt(IniSection, INI_KEY_COUNT, 0);
            for (int nBlockNo = 1; nBlockNo <= nCount; nBlockNo++)
            {
                // The block line is split on commas only, and each piece is trimmed when it is
                // copied below.
                string[] arrValue = reader.GetIniString(IniSection, string.Format(INI_KEY_BLOCK_FORMAT, nBlockNo)).Split(',');
                // Every block gets exactly m_nCodeInGroup slots. With width 3, "A1, B2" becomes
                // ["A1","B2",""], and "A,B,C,D" keeps only A, B and C.
                string[] arrCode = new string[m_nCodeInGroup];
                for (int i = 0; i < m_nCodeInGroup; i++)
                {
                    arrCode[i] = (i < arrValue.Length) ? arrValue[i].Trim() : string.Empty;
                }
                m_blockList.Add(arrCode);
            }
        }

        /// <summary>
        /// 指定の位置のファンクションコードを取得する
        /// </summary>
        /// <param name="nBlockNo">ブロック番号(1～)</param>
        /// <param name="nIndex">ブロック内の位置(0～)</param>
        /// <returns>ファンクションコード 範囲外:null</returns>
        protected string GetFunctionCode(int nBlockNo, int nIndex)
        {
            // Any block number outside 1…BlockNum, or any slot outside 0…width-1, yields null
            // instead of an index exception. An empty string means a slot that is present but
            // empty in the file.
            if (nBlockNo < 1 || nBlockNo > m_blockList.Count || nIndex < 0 || nIndex >= m_nCodeInGroup)
            {
                return null;
            }
            // Block numbers are 1-based, but the list is 0-based, so block 1 is element 0.
            return m_blockList[nBlockNo - 1][nIndex];
        }

        /// <summary>
        /// ブロックがあるかどうか
        /// </summary>
        /// <param name="nBlockNo">ブロック番号(1～)</param>
        protected bool ContainsBlock(int nBlockNo)
        {
            return nBlockNo >= 1 && nBlockNo <= m_blockList.Count;
        }
    }
}
