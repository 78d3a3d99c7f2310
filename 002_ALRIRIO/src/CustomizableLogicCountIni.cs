namespace ALRIRIO
{
    /// <summary>
    /// Iniファイルのキー選択肢数ベース
    /// </summary>
    public abstract class CustomizableLogicCountIni
    {
        /// <summary>
        /// キー選択肢数
        /// </summary>
        protected const string KEY_COUNT = "Count";

        /// <summary>
        /// 選択肢数
        /// </summary>
        private int m_nCount = 0;

        /// <summary>
        /// セクション名
        /// </summary>
        protected abstract string Section { get; }

        /// <summary>
        /// キー選択肢数
        /// </summary>
        protected virtual string ConutKey
        {
            // Derived classes override this to read the count from a different key name.
            get
            {
                return KEY_COUNT;
            }
        }

        /// <summary>
        /// ファイルから読み込み
        /// </summary>
        /// <param name="reader">iniファイルリーダー</param>
        internal virtual void ReadFromFile(CIniReadCustom reader)
        {
            // The count comes from the key given by ConutKey in Section, with 0 passed as the
            // fallback. Each call replaces the previous count.
            this.m_nCount = reader.GetIniInt(Section, ConutKey, 0);

            // ReadOneKey is called in order, for example 0, 1, 2 when Count is 3. A count of 0 or
            // less reads no keys.
            for (int nIndex = 0; nIndex < this.m_nCount; nIndex++)
            {
                this.ReadOneKey(reader, nIndex);
            }
        }

        /// <summary>
        /// Iniファイルから１キー分読み込み。
        /// </summary>
        /// <param name="reader">iniファイルリーダー</param>
        /// <param name="nIndex">キー番号</param>
        internal abstract void ReadOneKey(CIniReadCustom reader, int nIndex);
    }
}
