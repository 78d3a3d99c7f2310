namespace ALRIRIO {

	/// <summary>
	/// ファンクションコード
	/// </summary>
	public class CustomizableLogicWrapFuncCode {

        /// <summary>
        /// ファンクションコード/モニタ
        /// </summary>
        private ushort	m_usInv_Zokusei;
    
        /// <summary>
        /// ファンクションコード
        /// </summary>
        private string	m_strFunc_No		= string.Empty;
    
        /// <summary>
        /// 項目名
        /// </summary>
        private string	m_strKomoku_Name	= string.Empty;
    
        /// <summary>
        /// 最大値
        /// </summary>
        private double	m_dMax;
    
        /// <summary>
        /// 最小値
        /// </summary>
        private double	m_dMin;
    
        /// <summary>
        /// 初期値
        /// </summary>
        private double	m_dSyoki;
    
        /// <summary>
        /// シークレット
        /// </summary>
        private short	m_sSecretMode;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        /// <param name="funcCode">ファンクションコード</param>
		public CustomizableLogicWrapFuncCode(WrapFuncCode funcCode) {
            // Copies every field once at construction; later changes to the source WrapFuncCode
            // are not reflected here.
            m_strFunc_No = funcCode.getCode();
            m_strKomoku_Name = funcCode.getName();
            m_usInv_Zokusei = funcCode.getDataFormat();
            m_dMax = funcCode.getMaxValue();
            m_dMin = funcCode.getMinValue();
            m_dSyoki = funcCode.getDefaltValue();
            m_sSecretMode = funcCode.getSecret();
		}


        /// <summary>
        /// ファンクションコード/モニタ
        /// </summary>
        public ushort getDataFormat() {
		    return m_usInv_Zokusei;
		}


        /// <summary>
        /// ファンクションコード
        /// </summary>
        public string getCode() {
		    return m_strFunc_No;
		}


        /// <summary>
        /// 項目名
        /// </summary>
        public string getName() {
            return m_strKomoku_Name;
        }


        /// <summary>
        /// 最大値
        /// </summary>
        public double getMaxValue() {
            return m_dMax;
        }
    

        /// <summary>
        /// 最小値
        /// </summary>
        public double getMinValue() {
            return m_dMin;
        }


        /// <summary>
        /// 初期値
        /// </summary>
        public double getDefaltValue() {
            return m_dSyoki;
        }


        /// <summary>
        /// シークレット
        /// </summary>
        public short getSecret () {
		    return m_sSecretMode;
		}

    }
}
