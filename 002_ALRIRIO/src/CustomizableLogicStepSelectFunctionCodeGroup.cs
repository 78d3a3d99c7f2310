using CommonParts;

namespace ALRIRIO{
	/// <summary>
	/// ステップ指定ファンクションコードグループ
	/// </summary>
	public class CustomizableLogicStepSelectFunctionCodeGroup : CustomizableLogicFunctionCodeGroup {
        /// <summary>
        /// グループ内のコード数
        /// </summary>
        private const int CODE_IN_GROUP = 1;

        /// <summary>セクション:SETPSELECTFUNC</summary>
        private const string INI_SECTION = "SETPSELECTFUNC";			// セクション:SETPSELECTFUNC

        /// <summary>フォーマット</summary>
        private ushort m_usFormat;

        /// <summary>フォーマット</summary>
        public ushort Format{
            get { return m_usFormat; }
        }

        /// <summary>
        /// セクション
        /// </summary>
        protected override string IniSection {
			// Overrides the section name the base group reads from; it must match the section name
			// spelled in the INI file exactly.
			get{return INI_SECTION;}
		}

		/// <summary>
		/// 指定の位置のファンクションコードを取得する
		/// </summary>
		/// <param name="nMonitorIndex">インデックス</param>
		/// <returns>ファンクションコード</returns>
		public string GetFunctionCode(int nMonitorIndex) {
			// Each group entry holds one code (CODE_IN_GROUP is 1), so the position inside the
			// entry is always 0.
			return base.GetFunctionCode(nMonitorIndex, 0);
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicStepSelectFunctionCodeGroup()
            : base(CODE_IN_GROUP){

        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="reader">IniFileReader</param>
        internal override void ReadFromFile(CIniReadCustom reader) {
            // Adds nothing to the base read; Format is never assigned here, so it stays 0.
            base.ReadFromFile(reader);
        }
	}
}
